// Stand-in for the NGUI kit, which can't be had here: the widgets and the position tween that
// the scripts use.
using UnityEngine;

public class UISprite : MonoBehaviour {
	public string spriteName;
}

public class UILabel : MonoBehaviour {
	public string text;
}

public class UITweener : MonoBehaviour {
	public enum Style {Once, PingPong};
	public enum Method {Linear, EaseInOut};

	public Style style;
	public Method method;
	public float duration;
	protected float elapsed;

	// Share of the way from the start to the end after the time elapsed.
	protected float Factor () {
		float t = elapsed / duration;
		if (style == Style.Once) {
			t = t > 1f ? 1f : t;
		} else {
			t = t % 2f;
			t = t > 1f ? 2f - t : t;
		}
		// EaseInOut starts and ends slowly and passes the middle at mid-time.
		return method == Method.EaseInOut ? t * t * (3f - 2f * t) : t;
	}
}

public class TweenPosition : UITweener {
	public Vector3 from;
	public Vector3 to;

	public static TweenPosition Begin (GameObject go, float duration, Vector3 pos) {
		TweenPosition tween = go.AddComponent<TweenPosition> ();
		tween.from = go.transform.position;
		tween.to = pos;
		tween.duration = duration;
		return tween;
	}

	void Update () {
		elapsed += Time.deltaTime;
		transform.position = from + (to - from) * Factor ();
	}
}
