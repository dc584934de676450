// Stand-in for the NGUI plug-in: widgets, controls, tweens and helpers that the scripts use, holding their values headless.
using System.Collections.Generic;
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	public abstract float alpha { get; set; }
}

public class UIWidget : UIRect
{
	public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

	public Color color = Color.white;
	public int depth;
	public int width = 100;
	public int height = 100;
	public Pivot pivot = Pivot.Center;
	public Texture mainTexture;

	public override float alpha
	{
		get { return color.a; }
		set { Color c = color; c.a = value; color = c; }
	}
}

public abstract class UIBasicSprite : UIWidget
{
	public float fillAmount = 1f;
}

public class UISprite : UIBasicSprite
{
	public string spriteName;
}

public class UITexture : UIBasicSprite { }

public class UI2DSprite : UIBasicSprite { }

public class UILabel : UIWidget
{
	public string text = "";
}

public class UIPanel : UIRect
{
	float mAlpha = 1f;
	/// <summary>
	/// Stores any value here; NGUI's UIPanel clamps alpha to 0-1.
	/// </summary>
	public override float alpha { get { return mAlpha; } set { mAlpha = value; } }
}

public class UISpriteAnimation : MonoBehaviour
{
	public string namePrefix = "";
}

public class UI2DSpriteAnimation : MonoBehaviour { }

public class UIWidgetContainer : MonoBehaviour { }

public class UIProgressBar : UIWidgetContainer
{
	// The bar whose onChange handlers are running, as NGUI sets it while it runs them.
	public static UIProgressBar current;
	// The handlers the scene wires to a change of the value.
	public System.Action onChange;

	float mValue = 1f;
	public float value
	{
		get { return mValue; }
		set
		{
			float v = System.Math.Clamp(value, 0f, 1f);
			if (v == mValue) return;
			mValue = v;
			if (onChange == null) return;
			UIProgressBar old = current;
			current = this;
			onChange();
			current = old;
		}
	}
}

public class UISlider : UIProgressBar { }

public class UIButtonColor : UIWidgetContainer { }

public class UIButton : UIButtonColor
{
	string mNormalSprite;

	// The button's own sprite shows the normal sprite at once.
	public string normalSprite
	{
		get { return mNormalSprite; }
		set
		{
			mNormalSprite = value;
			UISprite sprite = GetComponent<UISprite>();
			if (sprite != null) sprite.spriteName = value;
		}
	}
}

public class UIInput : MonoBehaviour
{
	public string value = "";
	public bool isSelected;
}

public class UIScrollView : MonoBehaviour
{
	/// <summary>
	/// Does nothing here, unlike NGUI, which moves the content back to its start.
	/// </summary>
	public void ResetPosition() { }
}

public class UIGrid : UIWidgetContainer
{
	/// <summary>
	/// Does nothing here, unlike NGUI, which lays the children out in grid cells.
	/// </summary>
	public void Reposition() { }
}

public class UITextList : MonoBehaviour
{
	public List<string> lines = new List<string>();

	/// <summary>
	/// Keeps every line here; NGUI's UITextList also drops the oldest lines past its paragraph
	/// history limit.
	/// </summary>
	public void Add(string text) { lines.Add(text); }
}

public class UIPopupList : UIWidgetContainer
{
	public List<string> items = new List<string>();

	public void AddItem(string text) { items.Add(text); }
}

public class UIEventTrigger : MonoBehaviour { }

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);

	public VoidDelegate onClick;

	void OnClick()
	{
		if (onClick != null) onClick(gameObject);
	}

	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		if (listener == null) listener = go.AddComponent<UIEventListener>();
		return listener;
	}
}

public class UICamera : MonoBehaviour
{
	public static Camera mainCamera
	{
		get
		{
			UICamera ui = FindObjectOfType<UICamera>();
			return ui != null ? ui.GetComponent<Camera>() : Camera.main;
		}
	}
}

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state)
	{
		if (go != null) go.SetActive(state);
	}
}

// Tweens end at once at their target value: the game reads only the end state.
public abstract class UITweener : MonoBehaviour
{
	public float tweenFactor;

	public void Play() { tweenFactor = 1f; Sample(true); }

	public void ResetToBeginning() { tweenFactor = 0f; Sample(false); }

	protected virtual void Sample(bool atEnd) { }

	protected static T Get<T>(GameObject go) where T : UITweener
	{
		T tween = go.GetComponent<T>();
		if (tween == null) tween = go.AddComponent<T>();
		return tween;
	}
}

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	protected override void Sample(bool atEnd)
	{
		UIRect rect = GetComponent<UIRect>();
		if (rect != null) rect.alpha = atEnd ? to : from;
	}

	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha tween = Get<TweenAlpha>(go);
		UIRect rect = go.GetComponent<UIRect>();
		tween.from = rect != null ? rect.alpha : 1f;
		tween.to = alpha;
		tween.Play();
		return tween;
	}
}

public class TweenScale : UITweener
{
	public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
	{
		go.transform.localScale = scale;
		return Get<TweenScale>(go);
	}
}

public class TweenFill : UITweener
{
	public static TweenFill Begin(GameObject go, float duration, float fill)
	{
		UIBasicSprite sprite = go.GetComponent<UIBasicSprite>();
		if (sprite != null) sprite.fillAmount = fill;
		return Get<TweenFill>(go);
	}
}
