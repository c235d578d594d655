using UnityEngine;

/// <summary>
/// One playing sound; an effect that does not loop ends after its frame.
/// </summary>
public class GSound : MonoBehaviour
{
	public string path;
	public bool loop;
	public bool mute;

	void Update()
	{
		if (false == loop)
		{
			Destroy(gameObject);
		}
	}
}
