// Stand-in for NGUI (the UI toolkit): the controls, UIEventListener, UIButtonColor, UIButton,
// UIProgressBar, UISlider, UIToggle, UIInput, UIScrollView, UIDragScrollView and UIGrid, in their
// plainest form. Clicks come from the host (the Player), which calls onClick itself.
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);

	public VoidDelegate onClick;

	/// <summary>The listener on the object, added when there is none.</summary>
	static public UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		if (listener == null) listener = go.AddComponent<UIEventListener>();
		return listener;
	}
}

public class UIButtonColor : UIWidgetContainer
{
	public enum State
	{
		Normal,
		Hover,
		Pressed,
		Disabled,
	}

	protected State mState = State.Normal;

	public State state { get { return mState; } set { SetState(value, false); } }

	/// <summary>Keeps the state (no colours are drawn here, so instant changes nothing).</summary>
	public virtual void SetState(State state, bool instant)
	{
		mState = state;
	}
}

public class UIButton : UIButtonColor
{
	/// <summary>The button whose onClick is running, null otherwise (set by whoever clicks it).</summary>
	static public UIButton current;

	public delegate void OnClick();

	/// <summary>The game's own tag, telling apart buttons that share one handler.</summary>
	public int m_tagID;

	public OnClick onClick;

	/// <summary>Enabled with its collider on (or with no collider); setting it switches the collider and the state.</summary>
	public bool isEnabled
	{
		get
		{
			if (!enabled) return false;
			Collider col = collider;
			return col == null || col.enabled;
		}
		set
		{
			if (isEnabled == value) return;
			Collider col = collider;
			if (col != null) col.enabled = value;
			else enabled = value;
			SetState(value ? State.Normal : State.Disabled, false);
		}
	}
}

public class UIProgressBar : UIWidgetContainer
{
	[SerializeField] protected float mValue = 1f;

	/// <summary>The bar's fill, kept between 0 and 1.</summary>
	public float value { get { return mValue; } set { mValue = Mathf.Clamp01(value); } }
}

public class UISlider : UIProgressBar
{
	/// <summary>The game's own setter, usable as a TweenAttr2.SetAttr.</summary>
	public void setValue(float v)
	{
		value = v;
	}
}

public class UIToggle : UIWidgetContainer
{
	[SerializeField] protected bool mIsActive = true;

	public bool value { get { return mIsActive; } set { mIsActive = value; } }
}

public class UIInput : MonoBehaviour
{
	[SerializeField] protected string mValue = "";

	public string value { get { return mValue; } set { mValue = value ?? ""; } }
}

public class UIScrollView : MonoBehaviour
{
	public delegate void OnDragNotification();

	public UIProgressBar verticalScrollBar;

	public OnDragNotification onDragFinished;

	UIPanel mPanel;

	UIPanel panel
	{
		get
		{
			if (mPanel == null) mPanel = GetComponent<UIPanel>();
			return mPanel;
		}
	}

	/// <summary>Back to the top: the scroll bar to 0, the panel to where it started.</summary>
	public void ResetPosition()
	{
		if (verticalScrollBar != null) verticalScrollBar.value = 0f;
		MoveTo(0f);
	}

	/// <summary>Moves the content to where the vertical scroll bar says (0 top, 1 bottom).</summary>
	public void UpdatePosition()
	{
		float v = verticalScrollBar != null ? verticalScrollBar.value : 0f;
		MoveTo(Mathf.Max(0f, ContentHeight() - panel.height) * v);
	}

	/// <summary>Tallest widget directly below the scroll view: the content it scrolls.</summary>
	float ContentHeight()
	{
		float h = 0f;
		for (int i = 0; i < transform.childCount; i++)
		{
			UIWidget w = transform.GetChild(i).GetComponent<UIWidget>();
			if (w != null && w.height > h) h = w.height;
		}
		return h;
	}

	/// <summary>Scrolls down by offset: the panel moves up and its clip offset down by the same, as NGUI does.</summary>
	void MoveTo(float offset)
	{
		UIPanel p = panel;
		if (p == null) return;
		float delta = offset + p.clipOffset.y;
		Vector3 pos = p.transform.localPosition;
		p.transform.localPosition = new Vector3(pos.x, pos.y + delta, pos.z);
		p.clipOffset = new Vector2(p.clipOffset.x, p.clipOffset.y - delta);
	}
}

public class UIDragScrollView : MonoBehaviour
{
}

public class UIGrid : UIWidgetContainer
{
}
