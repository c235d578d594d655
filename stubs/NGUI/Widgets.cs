// Stand-in for NGUI's widgets and controls: UILabel, UISprite, UIProgressBar, UISlider, UIToggle, UIInput, UIGrid.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public int width = 100;
	public int height = 100;
}

public class UILabel : UIWidget
{
	public string text = string.Empty;
}

public class UISprite : UIWidget
{
	public string spriteName = string.Empty;
}

public class UIProgressBar : MonoBehaviour
{
	public float value;
}

public class UISlider : UIProgressBar
{
}

public class UIToggle : MonoBehaviour
{
	public bool value;
	public System.Collections.Generic.List<EventDelegate> onChange = new System.Collections.Generic.List<EventDelegate>();

	// A click flips the value and tells onChange, as NGUI's toggle does.
	void OnClick()
	{
		value = !value;
		EventDelegate.Execute(onChange);
	}
}

public class UIInput : MonoBehaviour
{
	public UILabel label;
	public string value
	{
		get { return label.text; }
		set { label.text = value; }
	}
}

// Lays its active children out in a column of cellHeight.
public class UIGrid : MonoBehaviour
{
	public float cellHeight = 100f;
	public bool repositionNow;

	public void Reposition()
	{
		repositionNow = false;
		int n = 0;
		foreach (Transform child in transform)
		{
			if (child.gameObject.activeSelf) child.localPosition = new Vector3(0, -cellHeight * n++, 0);
		}
	}

	void Update()
	{
		if (repositionNow) Reposition();
	}
}
