// Stand-in for the minimap asset, bl_MiniMap and bl_MiniMapItem (its drawing is not rebuilt): the
// target the map follows, and an item whose marker is this component, hidden by disabling it.
using UnityEngine;

public class bl_MiniMap : MonoBehaviour
{
	public GameObject m_Target;
}

public class bl_MiniMapItem : MonoBehaviour
{
	public void HideItem()
	{
		enabled = false;
	}
}
