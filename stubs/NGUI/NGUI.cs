// Stand-in for the NGUI UI kit: the widgets, button, drag, tweens and NGUITools members that the
// scripts call.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public enum AspectRatioSource
	{
		Free,
		BasedOnWidth,
		BasedOnHeight
	}

	public Color color = Color.white;
	public int width = 100;
	public AspectRatioSource keepAspectRatio;
	protected int mHeight = 100;

	// With the aspect kept from the height, the width follows it.
	public int height
	{
		get { return mHeight; }
		set
		{
			if (keepAspectRatio == AspectRatioSource.BasedOnHeight && mHeight > 0)
				width = width * value / mHeight;
			mHeight = value;
		}
	}
}

public class UITexture : UIWidget
{
	public Texture mainTexture;

	public void MakePixelPerfect()
	{
		if (mainTexture != null)
		{
			width = mainTexture.width;
			mHeight = mainTexture.height;
		}
	}
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UIPanel : MonoBehaviour
{
	public Texture2D clipTexture;
}

public class UIButton : MonoBehaviour
{
	public bool isEnabled = true;
}

// Marks an object the player may drag; the host's drag command moves it while this is enabled.
public class UIDragObject : MonoBehaviour
{
}

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	float elapsed;

	public void PlayForward()
	{
		elapsed = 0f;
		enabled = true;
		Apply(0f);
	}

	void Update()
	{
		if (elapsed >= duration)
			return;
		elapsed += Time.deltaTime;
		Apply(elapsed >= duration ? 1f : elapsed / duration);
	}

	protected abstract void Apply(float factor);
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
	{
		TweenScale tween = go.GetComponent<TweenScale>() ?? go.AddComponent<TweenScale>();
		tween.from = go.transform.localScale;
		tween.to = scale;
		tween.duration = duration;
		tween.PlayForward();
		return tween;
	}

	protected override void Apply(float factor)
	{
		transform.localScale = from + (to - from) * factor;
	}
}

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 0f;
	public float value = 1f;

	protected override void Apply(float factor)
	{
		value = from + (to - from) * factor;
	}
}

public static class NGUITools
{
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = Object.Instantiate(prefab);
		go.transform.parent = parent.transform;
		go.transform.localPosition = Vector3.zero;
		go.transform.localScale = Vector3.one;
		go.transform.localEulerAngles = Vector3.zero;
		return go;
	}

	// Sends the message to every active object, over a copy of the list.
	public static void Broadcast(string funcName)
	{
		foreach (GameObject go in Object.FindObjectsOfType<GameObject>())
		{
			if (go.activeInHierarchy)
				go.SendMessage(funcName);
		}
	}
}
