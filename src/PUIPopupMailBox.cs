/*
 * Lists the mailbox contents as pooled row nodes in a grid and rebuilds the whole list whenever
 * something changes. GridRefresh is the single rebuild path: it releases all rows, then either
 * shows the empty-state objects or creates one row per mail and repositions the grid. Each row
 * receives GridRefresh as its completion callback, so claiming one mail rebuilds the list once the
 * confirm popup closes.
 */
using System.Collections.Generic;
using UnityEngine;

/*
 * PUIPopupMailBox.prefab
 */
public class PUIPopupMailBox : PUIBase
{
	public UIGrid grid;
	public GameObject tmEmptyMessage, tmEmptyBtn, tmGetAllBtn;

	List<PUIPopupMailBoxNode> listNode = new List<PUIPopupMailBoxNode>();

	public override void OnEnable()
	{
		base.OnEnable();
		GSingletonMono<PEscapeManager>.Inst.Push(this.gameObject, "OnClose");

		Debug.Log("PUIPopupMailBox:OnEnable()");
		this.GridRefresh();
	}

	void OnDisable()
	{
		Debug.Log("PUIPopupMailBox:OnDisable()");
		GSingletonMono<PEscapeManager>.Inst.Pop(this.gameObject);
		// Rows go back to the pool whenever the popup is hidden.
		this.CleanNode();
	}

	void CleanNode()
	{
		for (int i = 0; i < listNode.Count; ++i)
		{
			// Each row releases its own pooled icon before the row itself is returned to the pool.
			listNode[i].Term();
			GSingletonMono<GPoolManager>.Inst.Delete(listNode[i].gameObject);
		}
		listNode.Clear();
	}

	void MakeNode()
	{
		// Snapshot of the mail keys; rows follow the dictionary's enumeration order.
		List<int> keys = new List<int>(GSingletonMono<PMailBoxManager>.Inst.dic.Keys);

		Debug.Log("PUIPopupMailBox:MakeNode() keys=" + keys.Count);
		for (int i = 0; i < keys.Count; ++i)
		{
			PMail mail = GSingletonMono<PMailBoxManager>.Inst.dic[keys[i]];

			GameObject go = GSingletonMono<GPoolManager>.Inst.Add("Prefabs/Popup/Worldmap/MailBox List", grid.transform);
			if (null == go)
			{
				Debug.LogError("PUIPopupMailBox:MakeNode() not found prefab");
				// Creation stops at the first missing prefab, and rows already made stay in the
				// list.
				return;
			}
			Transform tm = go.transform;
			tm.parent = grid.transform;
			tm.localPosition = Vector3.zero;
			tm.localScale = Vector3.one;
			go.SetActive(true);

			PUIPopupMailBoxNode node = go.GetComponent<PUIPopupMailBoxNode>();
			node.Init(mail);
			node.onComplete = GridRefresh;
			listNode.Add(node);
		}
	}

	public void OnClose()
	{
		this.gameObject.SetActive(false);
	}

	public void OnGetAll()
	{
		Debug.Log("PUIPopupMailBox:OnGetAll()");
		// ApplyReward deletes each mail from the manager, but listNode is not changed during this
		// loop.
		for (int i = 0; i < listNode.Count; ++i)
		{
			listNode[i].ApplyReward();
		}
		GSingletonMono<PWorldMapUIManager>.Inst.uiPopupMailBoxConfirm.gameObject.SetActive(true);
		GSingletonMono<PWorldMapUIManager>.Inst.uiPopupMailBoxConfirm.Init(true);
		this.GridRefresh();
	}

	public void GridRefresh()
	{
		this.CleanNode();

		// isZero is true when AlertCount is zero or less; then only the empty message and its
		// button show, and no rows are built.
		bool isZero = (0 >= GSingletonMono<PMailBoxManager>.Inst.AlertCount());
		tmEmptyMessage.SetActive(isZero);
		tmEmptyBtn.SetActive(isZero);
		tmGetAllBtn.SetActive(false == isZero);
		if (true == isZero)
		{
			return;
		}

		this.MakeNode();
		this.grid.Reposition();
	}
}
