using UnityEngine;

/// <summary>
/// One row of a CSV table; Parse fills it from the row's columns, and a missing or bad column
/// gives an empty string, 0 or E_TYPE.Total.
/// </summary>
public abstract class PCsvRow
{
	public abstract void Parse( string[] cols );

	protected static string GetString( string[] cols, int index )
	{
		if( null == cols || index < 0 || index >= cols.Length )
		{
			return string.Empty;
		}
		return cols[index];
	}

	protected static int GetInt( string[] cols, int index )
	{
		return GValueParse.IntParse( GetString( cols, index ) );
	}

	/// <summary>
	/// Item types are written by name in the tables, e.g. "Bomb".
	/// </summary>
	protected static PItemManager.E_TYPE GetItemType( string[] cols, int index )
	{
		PItemManager.E_TYPE type;
		if( System.Enum.TryParse<PItemManager.E_TYPE>( GetString( cols, index ).Trim(), out type ) )
		{
			return type;
		}
		return PItemManager.E_TYPE.Total;
	}
}
