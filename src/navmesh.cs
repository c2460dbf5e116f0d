using UnityEngine;

/// <summary>
/// A child's walk off the bus, started by enabling this component. The walk itself is the engine's
/// navigation, which is not rebuilt here, so it is only told.
/// </summary>
public class navmesh : MonoBehaviour
{
	void OnEnable()
	{
		Debug.Log(name + " walks");
	}
}
