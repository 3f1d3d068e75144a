// Stand-in for NGUI (global namespace), the widgets the game's scripts use: labels keep their text and
// colour, sprites their name, fill and colour; a tween plays forward or in reverse over its duration after
// its delay, moving its own transform, and runs what the scene wired to its finish (onFinished).
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public int depth;
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UIBasicSprite : UIWidget
{
	float fill = 1f;
	public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
}

public class UISprite : UIBasicSprite
{
	public string spriteName;
}

public class UIButton : MonoBehaviour
{
	public string normalSprite;
}

public class UIScrollBar : MonoBehaviour
{
	public float value;
}

/// <summary>A handler wired in the scene: a public method of a script, called by name.</summary>
public class EventDelegate
{
	public MonoBehaviour target;
	public string methodName;
	public EventDelegate(MonoBehaviour target, string methodName)
	{
		this.target = target;
		this.methodName = methodName;
	}
	public void Execute()
	{
		if (target) target.SendMessage(methodName);
	}
}

public abstract class UITweener : MonoBehaviour
{
	public float delay;
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	/// <summary>The tween whose finish handlers are running.</summary>
	public static UITweener current;
	float factor, direction = 1f, startTime;
	bool running;

	public void PlayForward() { Play(1f); }
	public void PlayReverse() { Play(-1f); }

	void Play(float dir)
	{
		direction = dir;
		if (!enabled)
		{
			enabled = true;
			running = false;
		}
		Update();
	}

	void Update()
	{
		if (!running)
		{
			running = true;
			startTime = Time.time + delay;
		}
		if (Time.time < startTime) return;
		factor = duration > 0f ? Mathf.Clamp01(factor + direction * Time.deltaTime / duration) : (direction > 0 ? 1f : 0f);
		Sample(factor);
		if ((factor >= 1f && direction > 0) || (factor <= 0f && direction < 0))
		{
			enabled = false;
			running = false;
			// As NGUI: a tween replayed from its own finish handler does not call that handler again.
			if (current != this)
			{
				UITweener before = current;
				current = this;
				foreach (EventDelegate d in onFinished.ToArray()) d.Execute();
				current = before;
			}
		}
	}

	protected abstract void Sample(float f);

	internal override Component CloneFor(GameObject target)
	{
		UITweener t = (UITweener)base.CloneFor(target);
		t.onFinished = new List<EventDelegate>(onFinished);
		return t;
	}
	internal override void Remap(Func<object, object> remap)
	{
		for (int i = 0; i < onFinished.Count; i++)
			onFinished[i] = new EventDelegate((MonoBehaviour)remap(onFinished[i].target), onFinished[i].methodName);
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	protected override void Sample(float f) { transform.localPosition = Vector3.LerpUnclamped(from, to, f); }
}

public class TweenRotation : UITweener
{
	public Vector3 from, to;
	protected override void Sample(float f) { transform.localRotation = Quaternion.Euler(Vector3.LerpUnclamped(from, to, f)); }
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;
	protected override void Sample(float f) { transform.localScale = Vector3.LerpUnclamped(from, to, f); }
}
