using UnityEngine;

public class PBattleZoneManager : GSingletonMono<PBattleZoneManager>
{
	public bool changed { get; set; }
	public bool isOpenPopup { get; set; }
	public int activity { get { throw new System.NotImplementedException(); } set { throw new System.NotImplementedException(); } }
	public int facebookCount { get { throw new System.NotImplementedException(); } }
	public bool IsPlay { get { throw new System.NotImplementedException(); } }

	public void StartBattle() { throw new System.NotImplementedException(); }
	public string GetRemainBattleTime() { throw new System.NotImplementedException(); }
	public void AddInvite(int pos) { throw new System.NotImplementedException(); }
	public int GetStatusCount() { throw new System.NotImplementedException(); }
	public PBattleZoneStatus GetStatus(int index) { throw new System.NotImplementedException(); }
	public void RemoveStatus(int index) { throw new System.NotImplementedException(); }
	public int GetNewCount() { throw new System.NotImplementedException(); }
	public void HideNew() { throw new System.NotImplementedException(); }
	public void Notification() { throw new System.NotImplementedException(); }
	// Nothing is kept yet.
	public bool Save(bool cloud) { return false; }
	public void Load(bool cloud) { }
}
