using UnityEngine;

public class PRandomSkillManager : MonoBehaviour
{
	public void Init() { throw new System.NotImplementedException(); }
	public void Release() { throw new System.NotImplementedException(); }
}
