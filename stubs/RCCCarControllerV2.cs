// Stand-in for the RCCCarControllerV2 vehicle controller asset (its physics are not rebuilt): only
// the engine sound switch that the scripts call, on the car's engine AudioSource.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
	public void EngineSoundOff()
	{
		transform.Find("Engine Sound AudioSource").GetComponent<AudioSource>().Stop();
	}

	public void EngineSoundOn()
	{
		transform.Find("Engine Sound AudioSource").GetComponent<AudioSource>().Play();
	}
}
