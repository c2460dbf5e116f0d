using UnityEngine;

/// <summary>
/// The bus's damage; GameLogic resets its timebar when a video resumes the game.
/// </summary>
public class damage : MonoBehaviour
{
	public float timebar;
}
