using UnityEngine;

public class PTutorialManager : MonoBehaviour
{
	public bool changed { get; set; }

	public void Show(int id, string name) { throw new System.NotImplementedException(); }
	public bool Save(bool cloud) { throw new System.NotImplementedException(); }
	public void Load(bool cloud) { throw new System.NotImplementedException(); }
}
