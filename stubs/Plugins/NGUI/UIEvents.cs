// Stand-in for NGUI (the asset-store UI toolkit): event delegates, listeners and the controls that react to
// clicks (button, toggle, input, progress bar, slider, scroll bar). Written from the game's callers.
// Clicks arrive as the message OnClick() (sent by the host as NGUI's UICamera would send it).
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[Serializable]
public class EventDelegate
{
	public delegate void Callback();

	MonoBehaviour mTarget;
	string mMethodName;
	Callback mCachedCallback;

	public EventDelegate(Callback call)
	{
		mCachedCallback = call;
	}

	public EventDelegate(MonoBehaviour target, string methodName)
	{
		mTarget = target;
		mMethodName = methodName;
	}

	/// <summary>Calls the callback, or the named parameterless method on the target (private ones too).</summary>
	public bool Execute()
	{
		if (mCachedCallback != null)
		{
			mCachedCallback();
			return true;
		}
		if (mTarget == null || string.IsNullOrEmpty(mMethodName)) return false;
		for (Type t = mTarget.GetType(); t != null; t = t.BaseType)
		{
			MethodInfo mi = t.GetMethod(mMethodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
			if (mi != null)
			{
				mi.Invoke(mTarget, null);
				return true;
			}
		}
		return false;
	}

	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		// A callback may change the list; run over a copy of it.
		foreach (EventDelegate del in list.ToArray())
		{
			if (del != null) del.Execute();
		}
	}

	/// <summary>Replaces the list's contents with this callback.</summary>
	public static EventDelegate Set(List<EventDelegate> list, Callback callback)
	{
		if (list == null) return null;
		EventDelegate del = new EventDelegate(callback);
		list.Clear();
		list.Add(del);
		return del;
	}

}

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

public class UIEventTrigger : MonoBehaviour
{
	public static UIEventTrigger current;

	public List<EventDelegate> onClick = new List<EventDelegate>();

	void OnClick()
	{
		if (current != null) return;
		current = this;
		try { EventDelegate.Execute(onClick); }
		finally { current = null; }
	}
}

public class UIWidgetContainer : MonoBehaviour { }

public class UIButtonColor : UIWidgetContainer { }

public class UIButton : UIButtonColor
{
	public static UIButton current;

	public List<EventDelegate> onClick = new List<EventDelegate>();

	[SerializeField] bool mIsEnabled = true;
	[SerializeField] string mNormalSprite;
	[SerializeField] string mHoverSprite;
	[SerializeField] string mPressedSprite;
	[SerializeField] string mDisabledSprite;

	/// <summary>A disabled button ignores clicks and shows its disabled sprite.</summary>
	public bool isEnabled
	{
		get { return enabled && mIsEnabled; }
		set
		{
			mIsEnabled = value;
			ShowSprite(value ? mNormalSprite : mDisabledSprite);
		}
	}

	public string normalSprite { get { return mNormalSprite; } set { mNormalSprite = value; if (isEnabled) ShowSprite(value); } }
	public string hoverSprite { get { return mHoverSprite; } set { mHoverSprite = value; } }
	public string pressedSprite { get { return mPressedSprite; } set { mPressedSprite = value; } }
	public string disabledSprite { get { return mDisabledSprite; } set { mDisabledSprite = value; if (!isEnabled) ShowSprite(value); } }

	void ShowSprite(string name)
	{
		if (string.IsNullOrEmpty(name)) return;
		UISprite sprite = GetComponent<UISprite>();
		if (sprite != null) sprite.spriteName = name;
	}

	protected virtual void OnClick()
	{
		if (current != null || !isEnabled) return;
		current = this;
		try { EventDelegate.Execute(onClick); }
		finally { current = null; }
	}
}

public class UIButtonScale : MonoBehaviour { }

public class UIToggle : UIWidgetContainer
{
	public static List<UIToggle> list = new List<UIToggle>();
	public static UIToggle current;

	public int group = 0;
	public bool optionCanBeNone = false;
	public List<EventDelegate> onChange = new List<EventDelegate>();

	[SerializeField] bool mIsActive = false;

	public bool value
	{
		get { return mIsActive; }
		set { Set(value); }
	}

	public bool isChecked { get { return value; } set { this.value = value; } }

	public static UIToggle GetActiveToggle(int group)
	{
		foreach (UIToggle toggle in list)
		{
			if (toggle != null && toggle.group == group && toggle.mIsActive) return toggle;
		}
		return null;
	}

	protected virtual void OnEnable() { if (!list.Contains(this)) list.Add(this); }
	protected virtual void OnDisable() { list.Remove(this); }

	void OnClick()
	{
		if (!enabled) return;
		// In a group one toggle stays on unless the group allows none.
		if (mIsActive && group != 0 && !optionCanBeNone) return;
		value = !value;
	}

	void Set(bool state)
	{
		if (mIsActive == state) return;
		if (state && group != 0)
		{
			foreach (UIToggle other in list.ToArray())
			{
				if (other != this && other != null && other.group == group && other.mIsActive) other.Set(false);
			}
		}
		mIsActive = state;
		UIToggle prev = current;
		current = this;
		try { EventDelegate.Execute(onChange); }
		finally { current = prev; }
	}
}

public class UIInput : MonoBehaviour
{
	public List<EventDelegate> onSubmit = new List<EventDelegate>();

	[SerializeField] string mValue = "";
	bool mSelected;

	/// <summary>The typed text (the host's "type" command sets it).</summary>
	public string value
	{
		get { return mValue; }
		set { mValue = value ?? ""; }
	}

	public bool isSelected { get { return mSelected; } set { mSelected = value; } }

	/// <summary>The player is done typing (the keyboard's done key): the submit's handlers run.</summary>
	public void Submit()
	{
		EventDelegate.Execute(onSubmit);
	}
}

public class UIProgressBar : UIWidgetContainer
{
	public UIWidget foregroundWidget;

	[SerializeField] protected float mValue = 1f;

	/// <summary>The fill from 0 to 1; the foreground sprite's fill amount follows it.</summary>
	public float value
	{
		get { return mValue; }
		set
		{
			mValue = Mathf.Clamp01(value);
			UIBasicSprite sprite = foregroundWidget as UIBasicSprite;
			if (sprite != null) sprite.fillAmount = mValue;
		}
	}
}

public class UISlider : UIProgressBar { }

public class UIScrollBar : UISlider
{
	[SerializeField] float mSize = 1f;

	public float barSize { get { return mSize; } set { mSize = Mathf.Clamp01(value); } }
}
