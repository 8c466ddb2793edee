/*
 * Builds each level's scene in code from named objects, sends them Start, then drives them and
 * prints what they left behind. Load clears the scene list through Application.LoadLevel and
 * creates the objects through Add. Start goes out only after every object exists, so any script's
 * Start can find the others by name. Main takes the level from the first argument, Cup by default,
 * prints the objects and PlayerPrefs, then saves the preferences so a later run reads them back.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the Unity player's part: builds a scene's objects in code, sends Start and Update.
/// </summary>
public class Program {

	/// <summary>
	/// Loads the level and builds its objects, then sends Start to each. Returns them by name,
	/// hidden ones included.
	/// </summary>
	public static Dictionary<string, GameObject> Load (string level) {
		Application.LoadLevel (level);
		Dictionary<string, GameObject> objects = new Dictionary<string, GameObject> ();
		if (level == "Cup") {
			// A column a round, a row a slot.
			string[] rounds = {"CuartosFinal", "SemiFinal", "Final"};
			for (int r = 0; r < rounds.Length; r++) {
				// 8 >> r halves the slots each round: 8, 4 and 2 for r 0, 1 and 2.
				for (int i = 1; i <= 8 >> r; i++) {
					// x is the round's column and y the slot, so the shield, slice and label of
					// one slot share a place.
					Vector3 place = new Vector3 (r, i, 0f);
					Add<UISprite> (objects, rounds[r] + "Shield_" + i, place);
					Add<UISprite> (objects, rounds[r] + "Sliced_" + i, place);
					Add<UILabel> (objects, rounds[r] + "Label_" + i, place);
				}
			}
			// x 3 puts the winner's shield one column past the two Final slots.
			Add<UISprite> (objects, "FinalShieldWinner", new Vector3 (3f, 1f, 0f));
			Add<UISprite> (objects, "PlayerOne", new Vector3 ());
			Add<ManageCup> (objects, "ManageCup", new Vector3 ());
		}
		if (level == "Match") {
			Add<LoseButton> (objects, "LoseButton", new Vector3 ());
		}
		if (level == "SelectTeam") {
			Add<RotationStadiumSelectTeam> (objects, "Stadium", new Vector3 ());
			Add<SphereRotation> (objects, "Sphere", new Vector3 ());
		}
		foreach (GameObject go in objects.Values) {
			go.SendMessage ("Start");
		}
		return objects;
	}

	/// <summary>
	/// Names must be unique: a repeated one would replace the dictionary entry while the first
	/// object stays in the scene list.
	/// </summary>
	static void Add<T> (Dictionary<string, GameObject> objects, string name, Vector3 place) where T : Component, new() {
		GameObject go = new GameObject (name);
		go.transform.position = place;
		go.AddComponent<T> ();
		objects[name] = go;
	}

	public static void Main (string[] args) {
		string level = args.Length > 0 ? args[0] : "Cup";
		Dictionary<string, GameObject> objects = Load (level);
		if (level == "Cup") {
			foreach (GameObject go in objects.Values) {
				UILabel label = go.GetComponent<UILabel> ();
				// Labels hidden by the scripts are skipped, so only the rounds shown get printed.
				if (label != null && go.activeSelf) {
					Console.WriteLine (go.name + " " + go.transform.position + ": " + label.text);
				}
			}
			GameObject winner = objects["FinalShieldWinner"];
			if (winner.activeSelf) {
				Console.WriteLine ("Winner: " + winner.GetComponent<UISprite> ().spriteName);
			}
			// Compare this position with the shield positions printed above to see which slot is
			// marked.
			Console.WriteLine ("PlayerOne " + objects["PlayerOne"].transform.position);
			Console.WriteLine ("Local: " + PlayerPrefs.GetString ("Local") + ", Visit: " + PlayerPrefs.GetString ("Visit") + ", CupProgress: " + PlayerPrefs.GetString ("CupProgress"));
		}
		if (level == "Match") {
			GameObject button = objects["LoseButton"];
			// The state after Start is reported before the button is shown for the click.
			Console.WriteLine ("Button shown after Start: " + button.activeSelf);
			button.SetActive (true);
			button.SendMessage ("OnClick");
			Console.WriteLine ("Clicked: ScoreLocal " + PlayerPrefs.GetInt ("ScoreLocal") + ", ScoreVisit " + PlayerPrefs.GetInt ("ScoreVisit") + ", level loaded: " + Application.loadedLevelName);
		}
		if (level == "SelectTeam") {
			Transform stadium = objects["Stadium"].transform;
			Transform sphere = objects["Sphere"].transform;
			// Each Update then counts as one whole second, so frame n is second n.
			Time.deltaTime = 1f;
			for (int second = 1; second <= 20; second++) {
				foreach (GameObject go in objects.Values) {
					go.SendMessage ("Update");
				}
				Console.WriteLine (second + " s: stadium at " + stadium.position + " turned " + stadium.eulerAngles.y + "°, sphere turned " + sphere.eulerAngles.y + "°");
			}
		}
		// Unity saves the preferences on quit.
		PlayerPrefs.Save ();
	}
}
