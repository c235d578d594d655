using UnityEngine;

/// <summary>
/// The play state of the stage: score and the moves left.
/// </summary>
public class PPlayManager : MonoBehaviour
{
	public enum E_STATE
	{
		Idle,
	}

	public E_STATE state;
	public int score;
	public int moveLimit;

	public void Init()
	{
		Reset();
	}

	/// <summary>
	/// Starts the stage again: no score, the moves of the loaded map.
	/// </summary>
	public void Reset()
	{
		score = 0;
		moveLimit = GSingletonMono<PBlockManager>.Inst.map.move;
		state = E_STATE.Idle;
	}

	public void Release()
	{
		score = 0;
		moveLimit = 0;
	}
}
