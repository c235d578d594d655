/*
 * Mirrors the user's clover count into a bold label and rewrites the label only when the value
 * changes.
 */
using UnityEngine;

public class PHudClover : PUIBase
{
	public UILabel lbCount;
	
	private int cacheCount = -1;
	
	void FixedUpdate()
	{
		int newCount = GSingletonMono<PUserManager>.Inst.Clover;
		if (this.cacheCount == newCount) {
			return;
		}
		this.cacheCount = newCount;
		
		// n0 adds group separators; for example, 12345 becomes 12,345 under an en-US culture.
		lbCount.text = "[b]" + newCount.ToString("n0") + "[/b]";
	}
}
