using UnityEngine;

public class PTutorialManager : MonoBehaviour
{
	public bool changed { get; set; }

	public void Show(int id, string name) { throw new System.NotImplementedException(); }
	// Nothing is kept yet.
	public bool Save(bool cloud) { return false; }
	public void Load(bool cloud) { }
}
