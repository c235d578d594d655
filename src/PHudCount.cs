/*
 * Writes a plain integer into a badge label, without group separators or bold.
 */
using UnityEngine;

public class PHudCount : PUIBase
{
	public UILabel lbCount;

	public void SetCount(int count)
	{
		lbCount.text = count.ToString ();
	}
}
