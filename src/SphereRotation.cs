using UnityEngine;

public class SphereRotation : MonoBehaviour {

	public Texture2D textureCursor;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Turns ten degrees per second around y in the negative direction.
		transform.Rotate(0, -10 * Time.deltaTime, 0);
	}
}
