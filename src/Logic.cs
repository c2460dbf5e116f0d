using UnityEngine;

/// <summary>
/// Only holds an animation reference for the inspector and has no behaviour.
/// </summary>
public class Logic : MonoBehaviour
{
	public GameObject animation;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
