using UnityEngine;

public class RotationStadiumSelectTeam : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// Moves one unit back on z over ten seconds and ping-pongs forever.
		TweenPosition tween = TweenPosition.Begin (gameObject, 10f, transform.position + new Vector3(0f, 0f, -1f));
		tween.style = UITweener.Style.PingPong;
		tween.method = UITweener.Method.EaseInOut;
	}
	
	// Update is called once per frame
	void Update () {
		// Turns one degree per second around y, independent of frame rate.
		transform.Rotate (new Vector3(0f, 1 * Time.deltaTime, 0f));
	}
}
