/*
 * Lights heart sprites in proportion to how far the current heart recharge has progressed,
 * refreshing every fixed step.
 */
using UnityEngine;

public class PUIHeartShopTimer : PUIBase
{
	public UISprite[] spr;

	private void FixedUpdate()
	{
		UpdateHeartSprite();
	}

	private void UpdateHeartSprite()
	{
		int totalSec = PConfig.HEART_CHARGE_SEC;

		int _step = totalSec / spr.Length;
		// For example, with 5 sprites and a 600-second charge the step is 120; 250 seconds left
		// gives (600-250)/120 = 2.9, so 2 hearts are lit.
		int _litCount = (int)(( totalSec - GSingletonMono<PUserManager>.Inst.HeartExpireSec ) / (float)_step);

		for(int i = 0; i < spr.Length; i++ )
		{
			if( i < _litCount )
			{
				spr[i].spriteName = "Heart-Small";
			}
			else
			{
				spr[i].spriteName = "Heart-Small-(Grey)";
			}
		}
	}

}
