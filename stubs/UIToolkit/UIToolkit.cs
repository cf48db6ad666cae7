// Replacement for the UIToolkit sprite UI library: it keeps the state that the game's code sets and
// reads (what is hidden, disabled, which image, which text) and runs the animations on unscaled time.
// The font and atlas files that the game names are not read, and nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>A sprite atlas: owns the UI objects made from it.</summary>
public class UIToolkit : MonoBehaviour
{
	internal List<UIObject> objects = new List<UIObject>();

	/// <summary>
	/// The position and depth arguments are ignored here, so the sprite starts at the origin with
	/// the default 64 by 64 size. UIToolkit's own addSprite places it at xPos and yPos and sizes it
	/// from the atlas image.
	/// </summary>
	public UISprite addSprite(string filename, int xPos, int yPos, int depth)
	{
		return new UISprite(this, new string[] { filename });
	}
	/// <summary>For the host: the UI objects of live, active atlases whose own hidden flag is off and that lie at least partly on the screen, in the order made.</summary>
	public static List<UIObject> Shown()
	{
		List<UIObject> shown = new List<UIObject>();
		foreach (GameObject go in Engine.objects.ToArray())
		{
			UIToolkit toolkit = go.GetComponent<UIToolkit>();
			if (!toolkit || !go.activeInHierarchy) continue;
			foreach (UIObject obj in toolkit.objects)
			{
				if (!obj.hidden && obj.onScreen) shown.Add(obj);
			}
		}
		return shown;
	}
	/// <summary>For the host: touches the index-th shown, enabled button drawn with that image.</summary>
	public static bool Touch(string image, int index)
	{
		foreach (UIObject obj in Shown())
		{
			UIButton button = obj as UIButton;
			if (button != null && !button.disabled && button.image == image && index-- == 0)
			{
				button.Touch();
				return true;
			}
		}
		return false;
	}
}

/// <summary>The UI root.</summary>
public class UI : MonoBehaviour
{
	public static UI instance;
	public static float scaleFactor = 1f;
	public static bool isHD;
	public int maxWidthOrHeightForHD = 1920;
	public int maxWidthOrHeightForSD = 1280;

	void Awake()
	{
		instance = this;
	}
}

public class UIObject
{
	internal UIToolkit manager;
	public Vector3 position;
	public Vector3 localScale = new Vector3(1f, 1f, 1f);
	public Vector3 eulerAngles;
	public Color color = Color.white;
	public bool hidden;
	public float width = 64f, height = 64f;
	public UIObject parentUIObject;

	internal UIObject(UIToolkit manager)
	{
		this.manager = manager;
		manager.objects.Add(this);
	}
	public void destroy()
	{
		manager.objects.Remove(this);
	}

	// A position is relative to the parent (or the screen's top left), so a child moves with its parent.
	internal Vector3 worldPosition { get { return parentUIObject != null ? parentUIObject.worldPosition + position : position; } }
	internal bool onScreen
	{
		get
		{
			Vector3 world = worldPosition;
			return world.x < Screen.width && world.x + width > 0f && -world.y < Screen.height && -world.y + height > 0f;
		}
	}

	// Positions are percentages of the parent's size (or the screen's); y grows downwards as negative.
	float parentWidth { get { return parentUIObject != null ? parentUIObject.width : Screen.width; } }
	float parentHeight { get { return parentUIObject != null ? parentUIObject.height : Screen.height; } }
	void place(float fromLeft, float fromTop)
	{
		position = new Vector3(fromLeft, -fromTop, position.z);
	}
	public void positionFromTopLeft(float top, float left) { place(left * parentWidth, top * parentHeight); }
	public void positionFromTopRight(float top, float right) { place(parentWidth - width - right * parentWidth, top * parentHeight); }
	public void positionFromBottomLeft(float bottom, float left) { place(left * parentWidth, parentHeight - height - bottom * parentHeight); }
	public void positionFromBottomRight(float bottom, float right) { place(parentWidth - width - right * parentWidth, parentHeight - height - bottom * parentHeight); }
	public void positionFromTop(float top) { place((parentWidth - width) / 2f, top * parentHeight); }
	public void positionFromBottom(float bottom) { place((parentWidth - width) / 2f, parentHeight - height - bottom * parentHeight); }
	public void positionFromLeft(float left) { place(left * parentWidth, (parentHeight - height) / 2f); }
	public void positionFromRight(float right) { place(parentWidth - width - right * parentWidth, (parentHeight - height) / 2f); }
	public void positionFromCenter(float top, float left) { place((parentWidth - width) / 2f + left * parentWidth, (parentHeight - height) / 2f + top * parentHeight); }
	public void positionCenter() { positionFromCenter(0f, 0f); }

	public UIAnimation alphaTo(float duration, float target, Func<float, float> ease)
	{
		float from = color.a;
		return animate(duration, ease, t => color = new Color(color.r, color.g, color.b, from + (target - from) * t));
	}
	public UIAnimation positionTo(float duration, Vector3 target, Func<float, float> ease)
	{
		Vector3 from = position;
		return animate(duration, ease, t => position = Vector3.Lerp(from, target, t));
	}
	public UIAnimation scaleTo(float duration, Vector3 target, Func<float, float> ease)
	{
		Vector3 from = localScale;
		return animate(duration, ease, t => localScale = Vector3.Lerp(from, target, t));
	}
	public UIAnimation eulerAnglesTo(float duration, Vector3 target, Func<float, float> ease)
	{
		Vector3 from = eulerAngles;
		return animate(duration, ease, t => eulerAngles = Vector3.Lerp(from, target, t));
	}
	public UIAnimation colorFromTo(float duration, Color from, Color target, Func<float, float> ease)
	{
		return animate(duration, ease, t => color = Color.Lerp(from, target, t));
	}
	UIAnimation animate(float duration, Func<float, float> ease, Action<float> apply)
	{
		UIAnimation animation = new UIAnimation { duration = duration, ease = ease, apply = apply };
		manager.StartCoroutine(animation.Run());
		return animation;
	}
}

public class UISprite : UIObject
{
	internal string[] images;
	internal int imageIndex;

	internal UISprite(UIToolkit manager, string[] images) : base(manager)
	{
		this.images = images;
	}
	public string image { get { return images[imageIndex]; } }
	public void setSize(float width, float height)
	{
		this.width = width;
		this.height = height;
	}
	/// <summary>Anchors the sprite at its centre: nothing is drawn, so nothing changes.</summary>
	public void centerize()
	{
	}
}

public class UIStateSprite : UISprite
{
	internal UIStateSprite(UIToolkit manager, string[] images) : base(manager, images) { }
	public int state { get { return imageIndex; } set { imageIndex = value; } }
	public static UIStateSprite create(UIToolkit manager, string filename, int xPos, int yPos, int depth)
	{
		return new UIStateSprite(manager, new string[] { filename });
	}
	public static UIStateSprite create(UIToolkit manager, string[] filenames, int xPos, int yPos, int depth)
	{
		return new UIStateSprite(manager, filenames);
	}
}

public class UIButton : UISprite
{
	public bool disabled;
	public UIEdgeOffsets highlightedTouchOffsets;
	public event Action<UIButton> onTouchDown;
	public event Action<UIButton> onTouchUpInside;

	internal UIButton(UIToolkit manager, string[] images) : base(manager, images) { }
	public static UIButton create(UIToolkit manager, string filename, string highlightedFilename, int xPos, int yPos, int depth)
	{
		// highlightedFilename and the position are ignored in this stub, so the button keeps a
		// single image. UIToolkit's UIButton swaps to the highlighted image while it is held down.
		return new UIButton(manager, new string[] { filename });
	}
	/// <summary>A touch: down, then up inside.</summary>
	internal void Touch()
	{
		if (onTouchDown != null) onTouchDown(this);
		NextState();
		if (onTouchUpInside != null) onTouchUpInside(this);
	}
	internal virtual void NextState() { }
}

public class UIStateButton : UIButton
{
	internal UIStateButton(UIToolkit manager, string[] images) : base(manager, images) { }
	public int state { get { return imageIndex; } set { imageIndex = value; } }
	public static UIStateButton create(UIToolkit manager, string[] filenames, string[] highlightedFilenames, int xPos, int yPos, int depth)
	{
		return new UIStateButton(manager, filenames);
	}
	internal override void NextState()
	{
		state = (state + 1) % images.Length;
	}
}

public class UIText
{
	UIToolkit manager;

	public UIText(UIToolkit manager, string fontFilename, string textureFilename)
	{
		this.manager = manager;
	}
	public UITextInstance addTextInstance(string text, float xPos, float yPos, float scale, int depth, Color color, UITextAlignMode alignMode, UITextVerticalAlignMode verticalAlignMode)
	{
		// The position and both alignment modes are ignored here, unlike UIToolkit, which places
		// and aligns the text from them.
		return new UITextInstance(manager) { text = text, scale = new Vector3(scale, scale, 1f), color = color };
	}
}

public class UITextInstance : UIObject
{
	public string text;
	public Vector3 scale;
	internal UITextInstance(UIToolkit manager) : base(manager) { }
}

public class UIAnimation
{
	public bool autoreverse;
	public Action onComplete;
	internal float duration;
	internal Func<float, float> ease;
	internal Action<float> apply;

	/// <summary>Runs on unscaled time from the next frame on; onComplete comes at its end.</summary>
	internal IEnumerator Run()
	{
		for (int pass = 0; pass < (autoreverse ? 2 : 1); pass++)
		{
			float elapsed = 0f, t = 0f;
			while (t < 1f)
			{
				yield return null;
				elapsed += Time.unscaledDeltaTime;
				t = duration > 0f ? Mathf.Clamp01(elapsed / duration) : 1f;
				apply(ease(pass == 0 ? t : 1f - t));
			}
		}
		if (onComplete != null) onComplete();
	}
}

public struct UIEdgeOffsets
{
	public int top, left, bottom, right;
	public UIEdgeOffsets(int offset)
	{
		top = left = bottom = right = offset;
	}
}

public enum UITextAlignMode { Left, Center, Right }
public enum UITextVerticalAlignMode { Top, Middle, Bottom }

public static class Easing
{
	public static class Linear
	{
		public static float easeIn(float t) { return t; }
		public static float easeOut(float t) { return t; }
		public static float easeInOut(float t) { return t; }
	}
	public static class Quartic
	{
		public static float easeIn(float t) { return t * t * t * t; }
		public static float easeOut(float t) { return 1f - easeIn(1f - t); }
		public static float easeInOut(float t) { return t < 0.5f ? easeIn(t * 2f) / 2f : 0.5f + easeOut(t * 2f - 1f) / 2f; }
	}
	public static class Bounce
	{
		public static float easeOut(float t)
		{
			if (t < 1f / 2.75f) return 7.5625f * t * t;
			if (t < 2f / 2.75f) return 7.5625f * (t -= 1.5f / 2.75f) * t + 0.75f;
			if (t < 2.5f / 2.75f) return 7.5625f * (t -= 2.25f / 2.75f) * t + 0.9375f;
			return 7.5625f * (t -= 2.625f / 2.75f) * t + 0.984375f;
		}
		public static float easeIn(float t) { return 1f - easeOut(1f - t); }
		public static float easeInOut(float t) { return t < 0.5f ? easeIn(t * 2f) / 2f : 0.5f + easeOut(t * 2f - 1f) / 2f; }
	}
}
