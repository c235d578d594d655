/*
 * Destroys its own GameObject when the tween end callback calls it.
 */
using UnityEngine;

public class PUIWorldMapHelp : PUIBase
{
	public void OnTweenEndAnimation()
	{
		Destroy(this.gameObject);
	}
}
