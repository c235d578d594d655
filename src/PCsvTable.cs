using UnityEngine;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// A CSV table under Resources/ (first line is the header); it loads itself on first use if the
/// loading loop has not reached it yet.
/// </summary>
public class PCsvTable<T> where T : PCsvRow, new()
{
	string m_sPath;
	bool m_isLoaded = false;
	List<T> m_listRow = new List<T>();

	public PCsvTable( string path )
	{
		m_sPath = path;
	}

	public List<T> list
	{
		get
		{
			if( false == m_isLoaded )
			{
				Load();
			}
			return m_listRow;
		}
	}

	/// <summary>
	/// Reads the whole table again; a missing file leaves it empty and returns false.
	/// </summary>
	public bool Load()
	{
		m_isLoaded = true;
		m_listRow.Clear();

		TextAsset asset = Resources.Load( m_sPath ) as TextAsset;
		if( null == asset )
		{
			Debug.LogError( "PCsvTable:Load() not found " + m_sPath );
			return false;
		}

		string[] lines = asset.text.Split( '\n' );
		bool isHeader = true;
		for( int i = 0; i < lines.Length; ++i )
		{
			string line = lines[i].TrimEnd( '\r' );
			if( 0 == line.Trim().Length )
			{
				continue;
			}
			if( isHeader )
			{
				isHeader = false;
				continue;
			}
			T row = new T();
			row.Parse( SplitLine( line ) );
			m_listRow.Add( row );
		}
		return true;
	}

	protected T Find( System.Predicate<T> match )
	{
		return list.Find( match );
	}

	protected static T PickRandom( List<T> rows )
	{
		if( 0 == rows.Count )
		{
			return null;
		}
		return rows[ Random.Range( 0, rows.Count ) ];
	}

	/// <summary>
	/// Splits one CSV line; a field in double quotes may hold commas, and "" in it is one quote.
	/// </summary>
	static string[] SplitLine( string line )
	{
		List<string> cols = new List<string>();
		StringBuilder sb = new StringBuilder();
		bool isQuoted = false;
		for( int i = 0; i < line.Length; ++i )
		{
			char c = line[i];
			if( isQuoted )
			{
				if( '"' == c && i + 1 < line.Length && '"' == line[i+1] )
				{
					sb.Append( '"' );
					++i;
				}
				else if( '"' == c )
				{
					isQuoted = false;
				}
				else
				{
					sb.Append( c );
				}
			}
			else if( '"' == c )
			{
				isQuoted = true;
			}
			else if( ',' == c )
			{
				cols.Add( sb.ToString() );
				sb.Length = 0;
			}
			else
			{
				sb.Append( c );
			}
		}
		cols.Add( sb.ToString() );
		return cols.ToArray();
	}
}
