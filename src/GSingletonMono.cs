using UnityEngine;

/// <summary>
/// The live instance of T: the one already known, else the one in the loaded scene, else a new
/// GameObject with T that is kept across scenes.
/// </summary>
public class GSingletonMono<T> : MonoBehaviour where T : MonoBehaviour
{
	static T m_inst;

	public static T Inst
	{
		get
		{
			if (null == m_inst)
			{
				m_inst = (T)FindObjectOfType(typeof(T));
				if (null == m_inst)
				{
					GameObject go = new GameObject(typeof(T).Name);
					DontDestroyOnLoad(go);
					m_inst = go.AddComponent<T>();
				}
			}
			return m_inst;
		}
	}

	public static bool IsValid()
	{
		return null != m_inst || null != FindObjectOfType(typeof(T));
	}

	public virtual void Awake()
	{
		if (null == m_inst) m_inst = this as T;
	}
}
