using UnityEngine;

/// <summary>
/// One stage's data, read from Resources/Map/&lt;stageID&gt;.txt: key=value lines, e.g.
///   score=1000            score of the top grade
///   move=20               moves the player has
///   mission=PET,10        next mission slot: EMission name and count (up to MISSION_MAX lines)
///   booster=Bomb,Cross    booster slots in order: PItemManager.E_TYPE names (up to BOOSTER_MAX)
/// Blank lines and lines starting with # are skipped; slots not given stay NONE / Total.
/// </summary>
public class PMapData
{
	public const int MISSION_MAX = 3;
	public const int BOOSTER_MAX = 3;

	public int score = 0;
	public int move = 0;
	public EMission[] missionType = new EMission[MISSION_MAX];
	public int[] missionCnt = new int[MISSION_MAX];
	public PMapExtSetting extSetting = new PMapExtSetting();

	public PMapData()
	{
		Clear();
	}

	public void Clear()
	{
		score = 0;
		move = 0;
		for( int i = 0; i < MISSION_MAX; ++i )
		{
			missionType[i] = EMission.NONE;
			missionCnt[i] = 0;
		}
		extSetting.Clear();
	}

	/// <summary>
	/// Loads e.g. "Map/3"; a missing stage leaves the data empty and returns false.
	/// </summary>
	public bool Load( string path )
	{
		Clear();

		TextAsset asset = Resources.Load( path ) as TextAsset;
		if( null == asset )
		{
			Debug.LogError( "PMapData:Load() not found " + path );
			return false;
		}

		int nMission = 0;
		string[] lines = asset.text.Split( '\n' );
		for( int i = 0; i < lines.Length; ++i )
		{
			string line = lines[i].Trim();
			int pos = line.IndexOf( '=' );
			if( 0 == line.Length || line.StartsWith( "#" ) || pos < 0 )
			{
				continue;
			}
			string key = line.Substring( 0, pos ).Trim();
			string[] values = line.Substring( pos + 1 ).Split( ',' );

			switch( key )
			{
			case "score":
				score = GValueParse.IntParse( values[0].Trim() );
				break;

			case "move":
				move = GValueParse.IntParse( values[0].Trim() );
				break;

			case "mission":
				if( nMission < MISSION_MAX && 2 <= values.Length )
				{
					EMission mission;
					if( System.Enum.TryParse<EMission>( values[0].Trim(), out mission ) )
					{
						missionType[nMission] = mission;
						missionCnt[nMission] = GValueParse.IntParse( values[1].Trim() );
						++nMission;
					}
				}
				break;

			case "booster":
				for( int n = 0; n < values.Length && n < BOOSTER_MAX; ++n )
				{
					PItemManager.E_TYPE type;
					if( System.Enum.TryParse<PItemManager.E_TYPE>( values[n].Trim(), out type ) )
					{
						extSetting.booster[n] = type;
					}
				}
				break;
			}
		}
		return true;
	}
}
