using UnityEngine;

public class PLabManager : MonoBehaviour
{
	public bool changed { get; set; }
	public bool isOpenPopup { get; set; }

	public PLabStatus Get(int seq) { throw new System.NotImplementedException(); }
	public void SetStatus(int seq, PLabStatus.E_TYPE type, bool isNew = true) { throw new System.NotImplementedException(); }
	public int GetRemainSeconds(int seq) { throw new System.NotImplementedException(); }
	public void ResetTime(int seq) { throw new System.NotImplementedException(); }
	public int GetBadgeCount() { throw new System.NotImplementedException(); }
	public int IsNewNode() { throw new System.NotImplementedException(); }
	public void ClearNewNode() { throw new System.NotImplementedException(); }
	public void Notification() { throw new System.NotImplementedException(); }
	// Nothing is kept yet.
	public bool Save(bool cloud) { return false; }
	public void Load(bool cloud) { }
}
