using UnityEngine;

public class PUIItemSlot : PUIBase
{
	public void UpdateAmount() { throw new System.NotImplementedException(); }
}
