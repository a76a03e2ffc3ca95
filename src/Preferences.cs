/*
 * Keeps the player's level, score, rate flag, unlocked level and machine as one lazily created
 * instance backed by PlayerPrefs. The private constructor loads the stored values, with defaults
 * for missing keys. Each property setter updates its field and then rewrites and flushes all five
 * keys. Other scripts can therefore read and assign values through Instance without a separate
 * save step. Reset wipes stored data and reloads the defaults.
 */
using UnityEngine;

// Class to handle Preferences of the player
public class Preferences
{

    /// <summary>
    /// Created on the first Instance access; later accesses return the same object.
    /// </summary>
    private static Preferences _instance;

    int _score = 0;
    int _rateUs = 0;
    int _level = 1;
    int _levelUnlock = 1;
    /// <summary>
    /// Plain field, not written by Save, so it is false again on each launch.
    /// </summary>
    public bool reward = false;
    int _machine = 1;
    private Preferences()
    {
        Load();
    }

    public static Preferences Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new Preferences();
            }

            return _instance;
        }
    }

    //Load from PlayerPrefs
    private void Load()
    {
        // Missing keys fall back to level 1, score 0, rateUs 0, levelUnlock 1 and machine 1.
        _level = PlayerPrefs.GetInt("level", 1);
        _score = PlayerPrefs.GetInt("score", 0);
        _rateUs = PlayerPrefs.GetInt("rateUs", 0);
        _levelUnlock = PlayerPrefs.GetInt("levelUnlock", 1);
        _machine = PlayerPrefs.GetInt("machine",1);
    }

    // Save to PlayerPrefs
    private void Save()
    {
        PlayerPrefs.SetInt("level", _level);
        PlayerPrefs.SetInt("score", _score);
        PlayerPrefs.SetInt("rateUs", _rateUs);
        PlayerPrefs.SetInt("levelUnlock", _levelUnlock);
        PlayerPrefs.SetInt("machine",_machine);
        // Flushes to storage on every property set, not only at exit.
        PlayerPrefs.Save();
    }

    // Reset the playerprefs
    public void Reset()
    {
        // DeleteAll clears every PlayerPrefs key of the app, not just the five used here.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.Save();
        // Reloading after the wipe resets the fields to the defaults, since no keys remain.
        Load();
    }

	// Current Level
    public int Level
    {
        get
        {
            return _level;
        }
        set
        {
            _level = value;
            Save();
        }
    }

	// Score for each level
    public int Score
    {
        get
        {
            return _score;
        }
        set
        {
            _score = value;
            Save();
        }
    }

	// Rateus
    public int RateUs
    {
        get
        {
            return _rateUs;
        }
        set
        {
            _rateUs = value;
            Save();
        }
    }

    // Unlock Level
    public int LevelUnlock
    {
        get
        {
            return _levelUnlock;
        }
        set
        {
            _levelUnlock = value;
            Save();
        }
    }
    
    // machine
    public int Machine
    {
        get
        {
            return _machine;
        }
        set
        {
            _machine = value;
            Save();
        }
    }
}
