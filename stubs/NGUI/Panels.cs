// Stand-in for NGUI's panels and camera as the world map uses them: UIPanel, UIScrollView, SpringPanel, NGUIMath, UICamera.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	/// <summary>The clipped area: centre x, y, width, height.</summary>
	public Vector4 finalClipRegion = new Vector4(0, 0, 1280, 720);
	public Transform cachedTransform { get { return transform; } }
	public GameObject cachedGameObject { get { return gameObject; } }
}

public class UIScrollView : MonoBehaviour
{
	public bool canMoveHorizontally;
	public bool canMoveVertically = true;
	public UIPanel panel { get { return GetComponent<UIPanel>(); } }
}

// Moves the panel to the target at once; the spring's easing is left out.
public class SpringPanel : MonoBehaviour
{
	public Vector3 target;
	public float strength;

	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPanel sp = go.GetComponent<SpringPanel>() ?? go.AddComponent<SpringPanel>();
		sp.target = pos;
		sp.strength = strength;
		go.transform.localPosition = pos;
		return sp;
	}
}

public static class NGUIMath
{
	// The area the widgets under the object cover, from their positions and sizes.
	public static Bounds CalculateRelativeWidgetBounds(Transform tm)
	{
		float minY = float.MaxValue, maxY = float.MinValue, minX = float.MaxValue, maxX = float.MinValue;
		foreach (UIWidget w in tm.GetComponentsInChildren<UIWidget>(true))
		{
			Vector3 p = w.transform.position - tm.position;
			minX = Mathf.Min(minX, p.x - w.width / 2f);
			maxX = Mathf.Max(maxX, p.x + w.width / 2f);
			minY = Mathf.Min(minY, p.y - w.height / 2f);
			maxY = Mathf.Max(maxY, p.y + w.height / 2f);
		}
		if (minY > maxY) return new Bounds(Vector3.zero, Vector3.zero);
		return new Bounds(new Vector3((minX + maxX) / 2, (minY + maxY) / 2, 0), new Vector3(maxX - minX, maxY - minY, 0));
	}
}

public class UICamera : MonoBehaviour
{
	public static UICamera first { get { return (UICamera)Object.FindObjectOfType(typeof(UICamera)); } }
	public Camera cachedCamera { get { return GetComponent<Camera>(); } }
}
