// The Level scene's in-game popups: what PUIManager's popups look up.
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
	static partial void LevelScene(GameObject root)
	{
		PUIManager ui = Build.Add<PUIManager>(root, "InGame");
		foreach (FieldInfo f in typeof(PUIManager).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
		{
			if (f.Name.StartsWith("ui")) ((Component)f.GetValue(ui)).gameObject.SetActive(false);
		}

		// The mission intro: a layout for each mission count, closed by its clip's end event.
		GameObject mission = ui.uiPopupMission.gameObject;
		for (int n = 1; n <= PMapData.MISSION_MAX; n++)
		{
			for (int i = 0; i < n; i++)
			{
				Build.Path(mission, string.Format("Animation/Mission Location/Mission-{0}/MissionIcon-{0}-{1}", n, i));
				Build.Add<UILabel>(mission, string.Format("Animation/Mission Location/Mission-{0}/Label (Mission)-{0}-{1}", n, i));
			}
		}
		Animator ani = Build.Add<Animator>(mission, "Animation");
		ani.playOnEnable = true;
		ani.animationEvent = "OnAnimationEnd";
		Build.Add<PAnimationEvent>(mission, "Animation");

		Build.Add<PlayLogic>(root, "Play");
	}

	/// <summary>
	/// The board's part (not written): `click "UI Root (2D)/Play" METHOD` opens the in-game popups
	/// as the play logic, the pause button and the booster bar would; its labels show the moves
	/// left and the score, as the board's HUD would.
	/// </summary>
	public class PlayLogic : MonoBehaviour
	{
		public UILabel lbMoves;
		public UILabel lbScore;

		static PUIManager UI { get { return GSingletonMono<PUIManager>.Inst; } }

		void Update()
		{
			lbMoves.text = GSingletonMono<PPlayManager>.Inst.moveLimit.ToString();
			lbScore.text = GSingletonMono<PPlayManager>.Inst.score.ToString();
		}

		public void Fail(int score)
		{
			GSingletonMono<PPlayManager>.Inst.score = score;
			UI.uiPopupLevelFail.Show();
		}

		public void Clear(int score, int grade)
		{
			GSingletonMono<PPlayManager>.Inst.score = score;
			UI.uiPopupLevelClear.Init(GetComponent<PScenePlay>().CheckLevel, score, grade);
		}

		public void OutOfMoves() { UI.uiPopupOutOfMoves.gameObject.SetActive(true); }
		public void ZombieDie() { UI.uiPopupZombieDie.gameObject.SetActive(true); }
		public void ZombieDieGift() { UI.uiPopupZombieDieGift.gameObject.SetActive(true); }
		public void Pause() { UI.uiPopupOption.gameObject.SetActive(true); }

		/// <summary>The booster bar's button of a booster: its purchase popup, for that type.</summary>
		public void Booster(int type)
		{
			PUIPopupBossterPurchase popup = GSingletonMono<PWorldMapUIManager>.Inst.GetComponentInChildren<PUIPopupBossterPurchase>(true);
			popup.gameObject.SetActive(true);
			popup.type = (PItemManager.E_TYPE)type;
			popup.uiItemSlot.UpdateAmount();
		}
	}
}
