/*
 * Runs the main menu. On start it clears any leftover time or audio pause, counts visits for a
 * rate prompt and sets up ads. Its public methods are button handlers that swap the menu, level,
 * help, exit and rate panels, start purchases, and open a review request or a feedback mail.
 */
using UnityEngine;

public class MainMenuUI : MonoBehaviour {
	public GameObject menu;
	public GameObject level;
	public GameObject exit;
	public GameObject rateus;
	public GameObject help;

	private Animator animator;

	void Start()
	{
		
		// Resetting these lets a menu reached from a paused game run and play sound.
		Time.timeScale = 1f;
		AudioListener.pause = false;
		animator = gameObject.GetComponent<Animator>();

		Preferences.Instance.RateUs++;

		// The rate panel appears on counts 3, 6, 9 and so on.
		if (Preferences.Instance.RateUs % 3 == 0)
		{
			rateus.SetActive(true);
		}
		// Ads start hidden, and they are re-enabled with an interstitial only when the saved
		// remove-ads flag is false. The same flag gates the interstitials in Play and
		// CloseLevelSelection.
		ConsoliAds.Instance.hideAds = true;
		ConsoliAds.Instance.HideBanner();
		if (!PlayerPrefsX.GetBool ("cts_unlock_remove_ads")) {
			ConsoliAds.Instance.hideAds = false;
			ConsoliAds.Instance.ShowInterstitial (0);
		}
	}


	void Update()
	{
		// GetKey is true on every frame the key is held, so Escape keeps the exit panel open and
		// Space closes it.
		if (Input.GetKey(KeyCode.Escape))
		{
			exit.SetActive(true);
		}
		else if (Input.GetKey(KeyCode.Space))
			exit.SetActive(false);
	}
	public void Play () 
	{
		menu.SetActive(false);
		level.SetActive(true);
		if (!PlayerPrefsX.GetBool ("cts_unlock_remove_ads")) {
			ConsoliAds.Instance.ShowInterstitial (1);
		}
	}
    public void MoreFun()
    {
        Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
    }
	public void RateUs()
	{
		NPBinding.Utility.RateMyApp.AskForReviewNow();
	}
	public void RemoveAdsUp(){
		Debug.Log ("Remove ADs btn pressed");
		GSF_InAppController.Instance.BuyInAppProduct(0);
	} 
	public void Restore(){
        GSF_InAppController.Instance.RestorePurchases();
    }
	public void Help()
	{
		help.SetActive(true);
	}
	public void CloseHelp()
	{
		help.SetActive(false);
	}
	public void Settings()
	{
	}

	public void Exit()
	{
		exit.SetActive(true);
	}
	public void Exitok()
	{
		Application.Quit();
	}
	public void CloseLevelSelection()
	{
        level.SetActive(false);
		menu.SetActive(true);
		if (!PlayerPrefsX.GetBool ("cts_unlock_remove_ads")) {
			ConsoliAds.Instance.ShowInterstitial (0);
		}
	}

	public void NoExit()
	{
		exit.SetActive(false);
	}
	public void RateUsNow()
	{
		NPBinding.Utility.RateMyApp.AskForReviewNow();
		rateus.SetActive(false);
	}
	public void FeedBack()
	{
		string email = ConsoliAds.Instance.supportEmail;

		string subject = MyEscapeURL("Feeback:" + ConsoliAds.Instance.productName+ "|V" + ConsoliAds.Instance.bundleVersion+ "|" + ConsoliAds.Instance.platform);
		string body = MyEscapeURL("");
		Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body);
	}
	/// <summary>
	/// EscapeURL encodes spaces as plus signs, which would appear literally in the mail subject, so
	/// they are replaced with %20.
	/// </summary>
	private string MyEscapeURL (string url)
	{
		return WWW.EscapeURL(url).Replace("+","%20");
	}
	
	public void RateUsLater()
	{
		rateus.SetActive(false);
	}
}
