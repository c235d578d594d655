using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Shows three Facebook invite slots whose state is recomputed every FixedUpdate from
/// PBattleZoneManager's facebookCount and IsPlay.
/// </summary>
public class PUIBattleZoneFb : PUIBase {

	List<PUIBattleZoneFbFriend> listFB = new List<PUIBattleZoneFbFriend> ();

	public override void Awake() {
		base.Awake ();
		// Needs children named "FB Friend-1" to "FB Friend-3"; each one gets a
		// PUIBattleZoneFbFriend with pos 1 to 3.
		for(int i=1; i<=3; ++i)
		{
			PUIBattleZoneFbFriend friend = transform.Find(string.Format("FB Friend-{0}",i)).gameObject.AddComponent<PUIBattleZoneFbFriend>();
			friend.pos = i;
			listFB.Add(friend);
		}
	}


	void FixedUpdate()
	{
		// With facebookCount 1, remain is 2: the first two slots show the Facebook mark and the
		// third shows Invited. During play the add button stays hidden.
		int remain = 3 - PBattleZoneManager.Inst.facebookCount;

		for (int i = 0; i < listFB.Count; i++) {

			bool isBtnShow = remain-- > 0;
			if(PBattleZoneManager.Inst.IsPlay)
			{
				listFB[i].tmBtnAdd.gameObject.SetActive(false);
				listFB[i].tmFB.gameObject.SetActive(isBtnShow);
				listFB[i].tmInvited.gameObject.SetActive(!isBtnShow);

			}
			else
			{
				listFB[i].tmBtnAdd.gameObject.SetActive(isBtnShow);
				listFB[i].tmFB.gameObject.SetActive(isBtnShow);
				listFB[i].tmInvited.gameObject.SetActive(!isBtnShow);
			}
		}
	}

}
