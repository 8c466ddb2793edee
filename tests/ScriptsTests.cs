/*
 * Checks the scripts through Program.Load, which builds a level and sends Start. The tests then
 * read results back from the returned objects, the scene and PlayerPrefs. Each test first clears
 * PlayerPrefs so that no saved cup or score carries over from another test or from the preferences
 * file. The cup tests trace one tournament from the shuffled quarter-finals to the winner. The
 * others click the lose button and step the team-selection scene frame by frame.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The scripts share static state (PlayerPrefs, the scene, Time), so the tests stay in one class.
public class ScriptsTests {

	static string Text (Dictionary<string, GameObject> objects, string name) {
		return objects[name].GetComponent<UILabel> ().text;
	}

	// PlayerOne stands 0.05 to the right of the shield it marks.
	static void AssertMarked (Dictionary<string, GameObject> objects, string shield) {
		// Vector3 has no Equals of its own, so the default struct comparison checks the floats
		// exactly.
		Assert.Equal (objects[shield].transform.position + new Vector3 (0.05f, 0f, 0f), objects["PlayerOne"].transform.position);
	}

	[Fact]
	public void NewCupShufflesTheTeamsIntoTheQuarterFinals () {
		PlayerPrefs.DeleteAll ();
		PlayerPrefs.SetString ("CupTeam", "Spain");
		Dictionary<string, GameObject> objects = Program.Load ("Cup");
		string[] teams = new string[8];
		for (int i = 0; i < 8; i++) {
			teams[i] = Text (objects, "CuartosFinalLabel_" + (i + 1));
		}
		Assert.Equal (teams, PlayerPrefsX.GetStringArray ("TeamsCuartosFinal"));
		string[] sorted = (string[]) teams.Clone ();
		Array.Sort (sorted);
		// Sorting checks that the eight labels hold each team once, whatever the shuffle.
		Assert.Equal (new[] {"Argentina", "Brazil", "EEUU", "England", "France", "Germany", "Italy", "Spain"}, sorted);
		foreach (GameObject go in objects.Values) {
			// The "Final" prefix also takes FinalShieldWinner; Find sees active objects only, so
			// null means hidden.
			if (go.name.StartsWith ("SemiFinal") || go.name.StartsWith ("Final")) {
				Assert.Null (GameObject.Find (go.name));
			}
		}
		Assert.Equal ("CuartosFinal", PlayerPrefs.GetString ("CupProgress"));
		int slot = Array.IndexOf (teams, "Spain");
		Assert.Equal ("Spain", PlayerPrefs.GetString ("Local"));
		// slot ^ 1 is the other half of the pair: slot 4 plays slot 5, and slot 5 plays slot 4.
		Assert.Equal (teams[slot ^ 1], PlayerPrefs.GetString ("Visit"));
		// Labels and shields are numbered from 1, hence slot + 1.
		AssertMarked (objects, "CuartosFinalShield_" + (slot + 1));
	}

	[Fact]
	public void SavedCupMovesOneRoundOnAtEachLoad () {
		PlayerPrefs.DeleteAll ();
		PlayerPrefs.SetString ("CupTeam", "Spain");
		// This load starts the cup; each later load plays one round.
		Program.Load ("Cup");
		string[] before = PlayerPrefsX.GetStringArray ("TeamsCuartosFinal");
		foreach (string round in new[] {"SemiFinal", "Final"}) {
			Dictionary<string, GameObject> objects = Program.Load ("Cup");
			Assert.Equal (round, PlayerPrefs.GetString ("CupProgress"));
			string[] teams = PlayerPrefsX.GetStringArray ("Teams" + round);
			// 8 quarter-finalists give 4 semi-finalists, then 2 finalists; winner 1 must come from
			// before[2] or before[3].
			Assert.Equal (before.Length / 2, teams.Length);
			for (int i = 0; i < teams.Length; i++) {
				// Each winner comes from its own pair of the round before.
				Assert.Contains (teams[i], new[] {before[2 * i], before[2 * i + 1]});
				Assert.Equal (teams[i], Text (objects, round + "Label_" + (i + 1)));
			}
			int slot = Array.IndexOf (teams, "Spain");
			Assert.True (slot >= 0, "the cup team always goes through");
			Assert.Equal (teams[slot ^ 1], PlayerPrefs.GetString ("Visit"));
			AssertMarked (objects, round + "Shield_" + (slot + 1));
			before = teams;
		}
		// The load after the Final gives the result instead of another round.
		Dictionary<string, GameObject> result = Program.Load ("Cup");
		Assert.Equal ("Result", PlayerPrefs.GetString ("CupProgress"));
		Assert.Equal ("Spain", result["FinalShieldWinner"].GetComponent<UISprite> ().spriteName);
		AssertMarked (result, "FinalShieldWinner");
	}

	[Fact]
	public void LoseButtonRecordsALossAndLoadsResult () {
		PlayerPrefs.DeleteAll ();
		// A 3–2 score beforehand shows that the click overwrites both scores rather than adjusting
		// them.
		PlayerPrefs.SetInt ("ScoreLocal", 3);
		PlayerPrefs.SetInt ("ScoreVisit", 2);
		GameObject button = Program.Load ("Match")["LoseButton"];
		// Start must leave the button hidden.
		Assert.False (button.activeSelf);
		button.SetActive (true);
		button.SendMessage ("OnClick");
		Assert.Equal (0, PlayerPrefs.GetInt ("ScoreLocal"));
		Assert.Equal (1, PlayerPrefs.GetInt ("ScoreVisit"));
		Assert.Equal ("Result", Application.loadedLevelName);
	}

	[Fact]
	public void StadiumDriftsAndTurnsAndSphereTurns () {
		PlayerPrefs.DeleteAll ();
		Dictionary<string, GameObject> objects = Program.Load ("SelectTeam");
		Transform stadium = objects["Stadium"].transform;
		Transform sphere = objects["Sphere"].transform;
		// Maps seconds to the expected z: half-way at 5, the far end at 10, back at the start at
		// 20.
		Dictionary<int, float> drift = new Dictionary<int, float> {{5, -0.5f}, {10, -1f}, {20, 0f}};
		Time.deltaTime = 1f;
		for (int second = 1; second <= 20; second++) {
			foreach (GameObject go in objects.Values) {
				go.SendMessage ("Update");
			}
			// Eased ping-pong over ten seconds: slower than a linear drift at first.
			if (second == 1) {
				// With elapsed 1, t is 0.1 and the eased factor is 0.1·0.1·(3−0.2) = 0.028, so z
				// is about −0.028, where a linear drift would already be at −0.1.
				Assert.InRange (stadium.position.z, -0.099f, -0.001f);
			}
			float z;
			if (drift.TryGetValue (second, out z)) {
				// Precision 4 compares after rounding to four decimals.
				Assert.Equal (z, stadium.position.z, 4);
			}
			// The stadium turns 1° a second and the sphere −10°, so after second n they are at n
			// and −10n.
			Assert.Equal (second, stadium.eulerAngles.y, 4);
			Assert.Equal (-10 * second, sphere.eulerAngles.y, 4);
		}
	}
}
