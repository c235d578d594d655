/*
 * Shows the level's mission goals as an animated popup. Create counts the missions, takes each
 * mission icon from the pool into the matching slot of the layout for that count, and writes its
 * target number. When the child animation reports its end, OnEndAnimation returns every spawned
 * icon to the pool and hides the popup. sprMissions is filled by Create and released by
 * OnEndAnimation.
 */
using UnityEngine;

public class PUIPopupMission : PUIBase
{
	GameObject[]	sprMissions;
	
	PAnimationEvent	aniEvent;
	
	public override void Awake()
	{
		base.Awake();
		
		aniEvent = this.GetComponentInChildren<PAnimationEvent>();
		// The animation's end event is routed here, so the popup closes itself when the mission
		// animation finishes.
		aniEvent.cbEnd = this.OnEndAnimation;
	}
	
	public void OnEndAnimation()
	{
		for( int i = 0; i < sprMissions.Length; i++ )
		{
			// Slots whose icon could not be made stay null and are skipped.
			if( null != sprMissions[i] )
			{
				GSingletonMono<GPoolManager>.Inst.Delete( sprMissions[i] );
			}
		}
		gameObject.SetActive( false );
	}
	
	/// <summary>
	/// 미션 목록을 표시
	/// </summary>
	public void Create()
	{
		EMission[] arrMission = GSingletonMono<PBlockManager>.Inst.map.missionType;
		int[] arrMissionCnt = GSingletonMono<PBlockManager>.Inst.map.missionCnt;
		int nMissionCnt = 0;
		// Missions are counted up to the first NONE entry and anything after it is ignored, so {A,
		// B, NONE, C} gives 2.
		for( int i = 0; i < arrMission.Length; i++ )
		{
			if( EMission.NONE == arrMission[i] )
			{
				break;
			}
			nMissionCnt++;
		}
		
		// The layout is chosen by mission count. With 2 missions, the icon holders end in
		// "Mission-2/MissionIcon-2-0" and "MissionIcon-2-1".
		string sObjMissionPosition = string.Format( "Animation/Mission Location/Mission-{0}/MissionIcon-{0}-", nMissionCnt );
		string sLabMissionQty = string.Format( "Animation/Mission Location/Mission-{0}/Label (Mission)-{0}-", nMissionCnt );
		
		sprMissions = new GameObject[nMissionCnt];
		
		// The popup is activated before the GameObject.Find calls, because GameObject.Find only
		// returns active objects.
		gameObject.SetActive( true );
		
		Debug.LogWarning("PUIPopupMission:Create() mission length=" + nMissionCnt );
		
		for( int i = 0; i < nMissionCnt; i++ )
		{
			string sObjMission = string.Format( "{0}{1}", sObjMissionPosition, i );
			Transform tmMission = GameObject.Find( sObjMission ).transform;
			// The count label is filled only for missions whose icon was made.
			if( Make( i, tmMission, arrMission[i] ) )
			{
				GameObject goLabel = GameObject.Find( string.Format( "{0}{1}", sLabMissionQty, i ) );
				UILabel uiLabel = goLabel.GetComponent<UILabel>();
				uiLabel.text = arrMissionCnt[i].ToString();
			} // if
		} // for
	}
	
	bool Make( int pos, Transform holder, EMission mission )
	{
		string sPrefabName = PHudMission.GetMissionPrefabName( mission );
		
		// A mission with no prefab name gets no icon and no count label.
		if( string.IsNullOrEmpty(sPrefabName) )
		{
			return false;
		}
		
		// 풀매니저로 생성
		GameObject obj = GSingletonMono<GPoolManager>.Inst.Add( sPrefabName, holder );
		if( null == obj )
		{
			Debug.LogError(string.Format("PUIPopupMission:Make() pos={0},type={1} not found prefab", pos, mission ) );
			return false;
		}
		
		Transform tm = obj.transform;
		tm.parent        = holder;
		tm.localPosition = Vector3.zero;
		tm.localScale    = Vector3.one;
		obj.SetActive( true );
		
		sprMissions[pos] = obj;
		return true;
	}
}
