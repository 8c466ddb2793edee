using UnityEngine;

public class LoseButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
		gameObject.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Records a 0-1 home loss so the Result scene treats the cup team as beaten.
	/// </summary>
	void OnClick(){
		PlayerPrefs.SetInt ("ScoreLocal", 0);
		PlayerPrefs.SetInt ("ScoreVisit", 1);
		Application.LoadLevel("Result");
	}
}
