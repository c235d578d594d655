using UnityEngine;

/// <summary>
/// The pets' random skills during play. They act on the match-3 board, which is not part of this
/// code, and no stage data names any, so there is nothing to start or clear.
/// </summary>
public class PRandomSkillManager : MonoBehaviour
{
	public void Init()
	{
	}

	public void Release()
	{
	}
}
