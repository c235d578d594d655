using UnityEngine;

/// <summary>
/// Receives the animation's end event and hands it to cbEnd.
/// </summary>
public class PAnimationEvent : MonoBehaviour
{
	public System.Action cbEnd;

	public void OnAnimationEnd()
	{
		if (null != cbEnd)
		{
			cbEnd();
		}
	}
}
