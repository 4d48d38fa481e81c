// Stand-in for NGUI, the game's UI library: plain widgets holding what the scripts set (text, color, alpha,
// sprite name), plus the messages NGUI sends - UIButtonMessage on a click, UISlider when its value changes and
// UICheckbox when it is toggled. Not NGUI's code: written from the game's calls.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public float alpha { get { return color.a; } set { color.a = value; } }
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
	public string spriteName = "";
}

public class UIPanel : MonoBehaviour
{
	public float alpha = 1;
}

public class UIButton : MonoBehaviour
{
}

public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;

	void OnClick()
	{
		GameObject receiver = target == null ? gameObject : target;
		if (enabled && !string.IsNullOrEmpty(functionName)) receiver.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}

public class UISlider : MonoBehaviour
{
	public GameObject eventReceiver;
	public string functionName = "OnSliderChange";
	[SerializeField] float rawValue = 1;

	public float sliderValue
	{
		get { return rawValue; }
		set
		{
			float v = Mathf.Clamp(value, 0, 1);
			if (v == rawValue) return;
			rawValue = v;
			if (eventReceiver != null && !string.IsNullOrEmpty(functionName))
				eventReceiver.SendMessage(functionName, v, SendMessageOptions.DontRequireReceiver);
		}
	}
}

public class UICheckbox : MonoBehaviour
{
	public GameObject eventReceiver;
	public string functionName = "OnActivate";
	[SerializeField] bool mChecked;

	public bool isChecked
	{
		get { return mChecked; }
		set
		{
			if (value == mChecked) return;
			mChecked = value;
			if (eventReceiver != null && !string.IsNullOrEmpty(functionName))
				eventReceiver.SendMessage(functionName, value, SendMessageOptions.DontRequireReceiver);
		}
	}

	void OnClick() { if (enabled) isChecked = !isChecked; }
}
