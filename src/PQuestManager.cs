using UnityEngine;

public class PQuestManager : MonoBehaviour
{
	public bool changed { get; set; }

	public PQuestStatus Get(int seq) { throw new System.NotImplementedException(); }
	public void AddCount(string category, string key, int count = 1) { throw new System.NotImplementedException(); }
	public int GetBadgeCount() { throw new System.NotImplementedException(); }
	public int CheckNewQuest() { throw new System.NotImplementedException(); }
	// Nothing is kept yet.
	public bool Save(bool cloud) { return false; }
	public void Load(bool cloud) { }
}
