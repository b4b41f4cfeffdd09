// Stand-in for the NGUI widgets (plain): holds what the screens show and draws nothing; the
// tweens run from Update and the sounds have no device to play on.
using UnityEngine;

public class UIWidget : MonoBehaviour {
	public float alpha = 1;
}

public class UILabel : UIWidget {
	public string text = string.Empty;
}

public class UISprite : UIWidget {
	public float fillAmount = 1;
}

public class UIButton : MonoBehaviour {
	public bool isEnabled = true;
}

public abstract class UITweener : MonoBehaviour {
	public float duration = 1;
	float factor;
	bool playing;

	public void ResetToBeginning() {
		factor = 0;
		OnUpdate(0);
	}

	public void PlayForward() => playing = enabled = true;

	void Update() {
		if (!playing) return;
		factor = Mathf.Clamp01(factor + Time.deltaTime / duration);
		OnUpdate(factor);
		if (factor >= 1) playing = enabled = false;
	}

	protected abstract void OnUpdate(float factor);
}

/// <summary>Fades the widget's alpha from 1 to 0.</summary>
public class TweenAlpha : UITweener {
	public float from = 1, to = 0;
	protected override void OnUpdate(float factor) => GetComponent<UIWidget>().alpha = Mathf.Lerp(from, to, factor);
}

public class TweenPosition : UITweener {
	public Vector3 from, to;
	protected override void OnUpdate(float factor) => transform.localPosition = Vector3.Lerp(from, to, factor);
}

public static class NGUITools {
	public static float soundVolume = 1;
	public static void PlaySound(AudioClip clip, float volume = 1) { }
}
