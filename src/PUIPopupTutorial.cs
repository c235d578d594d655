/*
 * Steps through tutorial pages, showing one goStep object at a time; after the last page, Next
 * shows the confirm object instead. Skipping or confirming logs which ending was chosen and closes
 * the popup, and the back key acts as skip.
 */
using UnityEngine;

public class PUIPopupTutorial : PUIBase
{
	public	GameObject[]	goStep;
	public	GameObject		goConfirm;

	/// <summary>
	/// -1 means no page is shown yet; Start sets the step to 0 to show the first page.
	/// </summary>
	int						m_nStep = -1;

	public int step
	{
		get { return m_nStep; }
		set
		{
			if( m_nStep != value )
			{
				// Only indexes inside goStep are toggled.
				if( 0 <= m_nStep && goStep.Length > m_nStep )
				{
					goStep[m_nStep].SetActive( false );
				}

				m_nStep = value;

				if( 0 <= m_nStep && goStep.Length > m_nStep )
				{
					goStep[m_nStep].SetActive( true );
				}
			}
		}
	}

	void Start()
	{
		step = 0;
	}

	public override void OnEnable()
	{
		base.OnEnable();
		GSingletonMono<PEscapeManager>.Inst.Push( this.gameObject, "OnClickSkip" );
	}
	
	void OnDisable()
	{
		GSingletonMono<PEscapeManager>.Inst.Pop( gameObject );
	}

	public void OnClickNext()
	{
		// Next stops advancing on the last index. With 4 pages, step goes from 0 to 3, and the
		// press after reaching 3 shows the confirm object.
		if( goStep.Length - 1 > m_nStep )
		{
			step++;
		}
		else
		{
			goConfirm.SetActive( true );
		}
	}

	public void OnClickSkip()
	{
		GSingletonMono<GGoogleAnalyticsManager>.Inst.Log( "Tutorial", "Skip", "Skip tutorial", 0 );
		gameObject.SetActive( false );
	}

	/// <summary>
	/// 튜토리얼 끝
	/// </summary>
	public void OnClickConfirm()
	{
		GSingletonMono<GGoogleAnalyticsManager>.Inst.Log( "Tutorial", "Watch", "Saw the tutorial", 1 );
		gameObject.SetActive( false );
	}
}
