/*
 * Points the minimap at the truck for the current level. Start looks up the scene object named
 * Truck (n), with n equal to Preferences.Instance.Level, and makes it the minimap target.
 */
using UnityEngine;

public class Maplogic : MonoBehaviour {
	public bl_MiniMap map;
	// Use this for initialization
	void Start () {
        minimap();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void minimap()
    {
        Debug.Log("Level Num: " + Preferences.Instance.Level);
        // Only levels 1 to 6 set a target; any other level keeps the target assigned in the
        // inspector.
        if (Preferences.Instance.Level == 1)
        {
            // GameObject.Find returns null if no active object has that name, which would leave
            // the minimap without a target.
            map.m_Target = GameObject.Find("Truck (1)");
        }
        if (Preferences.Instance.Level == 2)
        {
			map.m_Target = GameObject.Find("Truck (2)").gameObject;
        }
        if (Preferences.Instance.Level == 3)
        {
            map.m_Target = GameObject.Find("Truck (3)");
        }
        if (Preferences.Instance.Level == 4)
        {
			map.m_Target = GameObject.Find("Truck (4)");
        }
        if (Preferences.Instance.Level == 5)
        {
			map.m_Target = GameObject.Find("Truck (5)");
        }
		if (Preferences.Instance.Level == 6)
		{
			map.m_Target = GameObject.Find("Truck (6)");
		}	
    }
}
