using System.Collections.Generic;

/// <summary>
/// Loads the tables one per Load() call, so the intro can show a frame between tables.
/// </summary>
public class PCsvLoader
{
	List<System.Func<bool>> m_listStep = new List<System.Func<bool>>();
	int m_nStep = 0;

	public void Add( System.Func<bool> step )
	{
		m_listStep.Add( step );
	}

	/// <summary>
	/// Loads the next table; true while tables are left, false once the last one is loaded.
	/// </summary>
	public bool Load()
	{
		if( m_nStep < m_listStep.Count )
		{
			m_listStep[m_nStep]();
			++m_nStep;
		}
		return m_nStep < m_listStep.Count;
	}
}
