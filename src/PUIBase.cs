using UnityEngine;

/// <summary>
/// Base of the UI scripts: Awake and OnEnable for them to extend.
/// </summary>
public class PUIBase : MonoBehaviour
{
	public virtual void Awake()
	{
	}

	public virtual void OnEnable()
	{
	}
}
