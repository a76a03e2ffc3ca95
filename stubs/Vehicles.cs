// Stand-ins for the plug-ins on the machines: the minimap (bl_MiniMap, bl_MiniMapItem), the
// vehicle physics (RCCCarControllerV2, RCCCarCameraConfig) and the follow camera (VehicleCamera).
// They drive nothing; they keep what the scripts set on them.
using UnityEngine;

public class bl_MiniMap : MonoBehaviour
{
	public GameObject m_Target;
}

public class bl_MiniMapItem : MonoBehaviour
{
	// The item's marker shows while it is enabled.
	public void HideItem ()
	{
		enabled = false;
	}
}

public class RCCCarControllerV2 : MonoBehaviour
{
}

public class RCCCarCameraConfig : MonoBehaviour
{
}

public class VehicleCamera : MonoBehaviour
{
	public Transform target;
}
