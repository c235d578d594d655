/*
 * Prompt offering to open the quest list: OnYes hides this prompt, activates the quest popup and
 * calls its Init; OnNo and back only hide the prompt.
 */
using UnityEngine;

/*
 * PUIPopupQuestNotify.prefab
 */
public class PUIPopupQuestNotify : PUIBase
{
	public override void OnEnable()
	{
		base.OnEnable();
		GSingletonMono<PEscapeManager>.Inst.Push(this.gameObject, "OnNo");
	}

	void OnDisable()
	{
		GSingletonMono<PEscapeManager>.Inst.Pop(this.gameObject);
	}

	public void OnYes()
	{
		Debug.Log("PUIPopupQuestNotify:OnYes()");

		// 팝업 닫기
		this.gameObject.SetActive(false);

		// 퀘스트 오픈
		GSingletonMono<PWorldMapUIManager>.Inst.uiPopupQuest.gameObject.SetActive(true);
		// Init runs after activation, so the quest popup's OnEnable escape push happens first.
		GSingletonMono<PWorldMapUIManager>.Inst.uiPopupQuest.Init();
	}

	public void OnNo()
	{
		Debug.Log("PUIPopupQuestNotify:OnNo()");
		this.gameObject.SetActive(false);
	}
}
