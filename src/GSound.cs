using UnityEngine;

/// <summary>
/// One playing sound.
/// </summary>
public class GSound : MonoBehaviour
{
	public string path;
	public bool loop;
	public bool mute;
}
