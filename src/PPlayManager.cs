using UnityEngine;

public class PPlayManager : MonoBehaviour
{
	public enum E_STATE
	{
		Idle,
	}

	public E_STATE state;
	public int score;
	public int moveLimit;

	public void Init() { throw new System.NotImplementedException(); }
	public void Reset() { throw new System.NotImplementedException(); }
	public void Release() { throw new System.NotImplementedException(); }
}
