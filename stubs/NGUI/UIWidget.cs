// Stand-in for NGUI (the UI toolkit): the widget side, UIRect, UIWidget, UILabel, UISprite,
// UITexture, UIPanel, UIRoot and UIWidgetContainer, in their plainest form (no drawing).
using UnityEngine;

/// <summary>Base of widgets and panels: what the tweens change.</summary>
public abstract class UIRect : MonoBehaviour
{
	public abstract float alpha { get; set; }
}

/// <summary>Base of the NGUI controls that hold widgets.</summary>
public class UIWidgetContainer : MonoBehaviour
{
}

public class UIWidget : UIRect
{
	public enum Pivot
	{
		TopLeft,
		Top,
		TopRight,
		Left,
		Center,
		Right,
		BottomLeft,
		Bottom,
		BottomRight,
	}

	[SerializeField] protected Color mColor = new Color(1f, 1f, 1f, 1f);
	[SerializeField] protected Pivot mPivot = Pivot.Center;
	[SerializeField] protected int mWidth = 100;
	[SerializeField] protected int mHeight = 100;
	[SerializeField] protected int mDepth = 0;
	protected bool mChanged = true;

	public int width { get { return mWidth; } set { if (mWidth != value) { mWidth = value; MarkAsChanged(); } } }

	public int height { get { return mHeight; } set { if (mHeight != value) { mHeight = value; MarkAsChanged(); } } }

	public int depth { get { return mDepth; } set { if (mDepth != value) { mDepth = value; MarkAsChanged(); } } }

	public Color color { get { return mColor; } set { mColor = value; MarkAsChanged(); } }

	public override float alpha
	{
		get { return mColor.a; }
		set { Color c = mColor; c.a = value; color = c; }
	}

	public Pivot pivot { get { return mPivot; } set { if (mPivot != value) { mPivot = value; MarkAsChanged(); } } }

	/// <summary>Marks the widget for a redraw (the flag stays set: nothing draws here).</summary>
	public virtual void MarkAsChanged()
	{
		mChanged = true;
	}

	/// <summary>Gives the BoxCollider on this object, if any, the widget's size.</summary>
	public void ResizeCollider()
	{
		BoxCollider box = GetComponent<BoxCollider>();
		if (box == null) return;
		box.size = new Vector3(mWidth, mHeight, box.size.z);
	}
}

public class UILabel : UIWidget
{
	/// <summary>Raised each time a label's text is set.</summary>
	public static event System.Action<UILabel> onTextSet;

	[SerializeField] protected string mText = "";

	public string text
	{
		get { return mText; }
		set
		{
			mText = value ?? "";
			MarkAsChanged();
			if (onTextSet != null) onTextSet(this);
		}
	}
}

public class UISprite : UIWidget
{
}

public class UITexture : UIWidget
{
	[SerializeField] Texture mTexture;
	[SerializeField] Rect mRect = new Rect(0f, 0f, 1f, 1f);

	public Texture mainTexture { get { return mTexture; } set { mTexture = value; MarkAsChanged(); } }

	public Rect uvRect { get { return mRect; } set { mRect = value; MarkAsChanged(); } }
}

public class UIPanel : UIRect
{
	[SerializeField] float mAlpha = 1f;
	[SerializeField] int mDepth = 0;
	[SerializeField] Vector2 mClipOffset = Vector2.zero;
	[SerializeField] float mWidth = 640f;
	[SerializeField] float mHeight = 1136f;

	public override float alpha
	{
		get { return mAlpha; }
		set { mAlpha = Mathf.Clamp01(value); }
	}

	public int depth { get { return mDepth; } set { mDepth = value; } }

	/// <summary>Offset of the clipped area, moved by the scroll view against the panel's position.</summary>
	public Vector2 clipOffset { get { return mClipOffset; } set { mClipOffset = value; } }

	/// <summary>Size of the panel's view (the clip region).</summary>
	public float width { get { return mWidth; } set { mWidth = value; } }

	public float height { get { return mHeight; } set { mHeight = value; } }
}

public class UIRoot : MonoBehaviour
{
}
