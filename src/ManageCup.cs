/*
 * Runs an eight-team knockout cup across scene loads, saving each round's bracket in PlayerPrefs.
 * Start either shuffles a new quarter-final draw or reads the saved rounds and draws one more,
 * with random winners except that the player's team always advances. It then finds the bracket
 * widgets by name, hides rounds not yet reached, fills shields and labels, and stores the player's
 * team and next opponent as Local and Visit.
 */
using UnityEngine;

public class ManageCup : MonoBehaviour {
	
	/// <summary>
	/// The state decides which rounds are drawn and shown.
	/// </summary>
	public enum STATE_CUP{CUARTOSFINAL, SEMIFINAL, FINAL, RESULT};

	public STATE_CUP state;

	private UISprite winner;

	private UISprite playerOne;

	/// <summary>
	/// Slot of the player's team in the latest round holding it, set while filling the bracket and
	/// used to find the paired opponent.
	/// </summary>
	private int indexCupTeam;

	/// <summary>
	/// Shuffled in place when a new cup starts; its order becomes the quarter-final draw.
	/// </summary>
	private string[] teamNames = new string[8]{"Argentina", "EEUU", "England", "France", "Germany", "Italy", "Spain", "Brazil"};
	
	/// <summary>
	/// Slots 2k and 2k+1 form a match whose winner goes to slot k of the next round.
	/// </summary>
	private string[] teamsCuartos = new string[8];
	
	private string[] teamsSemi = new string[4];

	private string[] teamsFinal = new string[2];

	private UISprite[] cuartosFinal = new UISprite[8];

	private UISprite[] semiFinal = new UISprite[4];
	
	private UISprite[] final = new UISprite[2];

	private UISprite[] cuartosFinalSliced = new UISprite[8];
	
	private UISprite[] semiFinalSliced = new UISprite[4];
	
	private UISprite[] finalSliced = new UISprite[2];

	private UILabel[] cuartosFinalLabel = new UILabel[8];
	
	private UILabel[] semiFinalLabel = new UILabel[4];
	
	private UILabel[] finalLabel = new UILabel[2];

	// Use this for initialization
	void Start () {
		// A missing key reads as an empty string, so a first visit starts a new cup.
		if (PlayerPrefs.GetString ("ExistCup") == "Yes") {
			if(PlayerPrefsX.GetStringArray("TeamsCuartosFinal").Length > 0)
			{
				teamsCuartos = PlayerPrefsX.GetStringArray("TeamsCuartosFinal");
			}
			if(PlayerPrefsX.GetStringArray("TeamsSemiFinal").Length > 0)
			{
				teamsSemi = PlayerPrefsX.GetStringArray("TeamsSemiFinal");
			}
			if(PlayerPrefsX.GetStringArray("TeamsFinal").Length > 0)
			{
				teamsFinal = PlayerPrefsX.GetStringArray("TeamsFinal");
			}
			// The saved progress names the last round drawn, so the state is set one round ahead;
			// only one of these strings can match.
			if(PlayerPrefs.GetString("CupProgress") == "CuartosFinal")
			{
				state = STATE_CUP.SEMIFINAL;
			}
			if(PlayerPrefs.GetString("CupProgress") == "SemiFinal")
			{
				state = STATE_CUP.FINAL;
			}
			if(PlayerPrefs.GetString("CupProgress") == "Final")
			{
				state = STATE_CUP.RESULT;
			}
			// Draws the next round and saves it with its new progress, so the next load of the
			// scene advances again instead of redrawing this round.
			if(state == STATE_CUP.SEMIFINAL)
			{
				MakeNextRound(teamsCuartos, teamsSemi, PlayerPrefs.GetString("CupTeam"));
				PlayerPrefsX.SetStringArray("TeamsSemiFinal", teamsSemi);
				PlayerPrefs.SetString("CupProgress", "SemiFinal");
			}
			if(state == STATE_CUP.FINAL)
			{
				MakeNextRound(teamsSemi, teamsFinal, PlayerPrefs.GetString("CupTeam"));
				PlayerPrefsX.SetStringArray("TeamsFinal", teamsFinal);
				PlayerPrefs.SetString("CupProgress", "Final");
			}
			// Nothing is drawn here; storing Result means no opponent is picked below.
			if(state == STATE_CUP.RESULT)
			{
				PlayerPrefs.SetString("CupProgress", "Result");
			}
		}else{
			state = STATE_CUP.CUARTOSFINAL;
			PlayerPrefs.SetString("CupProgress", "CuartosFinal");
			RandomTeams ();
			for(int i = 0; i < teamNames.Length; i++)
			{
				Team team = new Team();
				team.nameTeam = teamNames[i];
				teamsCuartos[i] = team.nameTeam;
			}
			PlayerPrefsX.SetStringArray("TeamsCuartosFinal", teamsCuartos);
		}
		string teamInCup = PlayerPrefs.GetString ("CupTeam");
		FindShieldsAndLabels ();
		// Finding must come first, since filling uses the found widgets and also sets
		// indexCupTeam.
		SetShieldsAndLabels (teamInCup);
		PlayerPrefs.SetString ("ExistCup", "Yes");
		PlayerPrefs.SetString ("Local", PlayerPrefs.GetString ("CupTeam"));
		// Even slots meet the next slot, odd slots the previous: slot 4 plays 5, slot 5 plays 4.
		if(indexCupTeam % 2 == 0){
			if(PlayerPrefs.GetString ("CupProgress") == "CuartosFinal")
			{
				PlayerPrefs.SetString ("Visit", teamsCuartos[indexCupTeam + 1]);
			}
			if (PlayerPrefs.GetString ("CupProgress") == "SemiFinal")
			{
				PlayerPrefs.SetString ("Visit", teamsSemi[indexCupTeam + 1]);
			}
			if (PlayerPrefs.GetString ("CupProgress") == "Final")
			{
				PlayerPrefs.SetString ("Visit", teamsFinal[indexCupTeam + 1]);
			}
		}else{
			if(PlayerPrefs.GetString ("CupProgress") == "CuartosFinal")
			{
				PlayerPrefs.SetString ("Visit", teamsCuartos[indexCupTeam - 1]);
			}
			if (PlayerPrefs.GetString ("CupProgress") == "SemiFinal")
			{
				PlayerPrefs.SetString ("Visit", teamsSemi[indexCupTeam - 1]);
			}
			if (PlayerPrefs.GetString ("CupProgress") == "Final")
			{
				PlayerPrefs.SetString ("Visit", teamsFinal[indexCupTeam - 1]);
			}
		}
		
	}

	/// <summary>
	/// Swaps each slot with a random different slot and returns the slot count, 8.
	/// </summary>
	int RandomTeams()
	{
		int index = 0;
		foreach(string s in teamNames)
		{
			int indexToSwap = 0;
			// Redraws until the target differs from the current slot, which needs at least two
			// names to end.
			do{
				indexToSwap = Random.Range(0, teamNames.Length);
			}while(indexToSwap == index); 
			string stringTmp = teamNames[index];
			teamNames[index] = teamNames[indexToSwap];
			teamNames[indexToSwap] = stringTmp;
			index++;
		}
		return index;
	}

	void SetShieldsAndLabels(string teamInCup)
	{
		// Rounds are filled earliest first, so the marker and indexCupTeam end on the latest round
		// holding the player's team.
		for (int i = 0; i < 8; i++) {
			cuartosFinal[i].spriteName = teamsCuartos[i];
			cuartosFinalLabel[i].text = teamsCuartos[i];
			if(teamsCuartos[i] == teamInCup)
			{
				playerOne.transform.position = cuartosFinal[i].transform.position + new Vector3(0.05f, 0f, 0f);
				indexCupTeam = i;
			}
		}
		if (state == STATE_CUP.SEMIFINAL || state == STATE_CUP.FINAL || state == STATE_CUP.RESULT){
			for (int i = 0; i < 4; i++) {
				semiFinal[i].spriteName = teamsSemi[i];
				semiFinalLabel[i].text = teamsSemi[i];
				if(teamsSemi[i] == teamInCup)
				{
					playerOne.transform.position = semiFinal[i].transform.position + new Vector3(0.05f, 0f, 0f);
					indexCupTeam = i;
				}
			}
		}
		if (state == STATE_CUP.FINAL || state == STATE_CUP.RESULT){
			for (int i = 0; i < 2; i++) {
				final[i].spriteName = teamsFinal[i];
				finalLabel[i].text = teamsFinal[i];
				if(teamsFinal[i] == teamInCup)
				{
					playerOne.transform.position = final[i].transform.position + new Vector3(0.05f, 0f, 0f);
					indexCupTeam = i;
				}
			}
		}
		// The winner shield shows the player's team, which MakeNextRound always advances.
		if (state == STATE_CUP.RESULT) {
			winner.spriteName = teamInCup;
			playerOne.transform.position = winner.transform.position + new Vector3(0.05f, 0f, 0f);
		}
	}

	void FindShieldsAndLabels()
	{
		// Widget names carry 1-based suffixes, hence i - 1 for the array slot.
		for(int i = 1; i <= 8; i++){
			cuartosFinal[i - 1] = GameObject.Find("CuartosFinalShield_" + i).GetComponent<UISprite>();
			cuartosFinalSliced[i - 1] = GameObject.Find("CuartosFinalSliced_" + i).GetComponent<UISprite>();
			cuartosFinalLabel[i - 1] = GameObject.Find("CuartosFinalLabel_" + i).GetComponent<UILabel>();
		}
		for(int i = 1; i <= 4; i++){
			semiFinal[i - 1] = GameObject.Find("SemiFinalShield_" + i).GetComponent<UISprite>();
			semiFinalSliced[i - 1] = GameObject.Find("SemiFinalSliced_" + i).GetComponent<UISprite>();
			semiFinalLabel[i - 1] = GameObject.Find("SemiFinalLabel_" + i).GetComponent<UILabel>();
			// Rounds not reached yet are hidden only after being found, since GameObject.Find
			// returns only active objects.
			if(state == STATE_CUP.CUARTOSFINAL){
				semiFinal[i - 1].gameObject.SetActive(false);
				semiFinalLabel[i - 1].gameObject.SetActive(false);
				semiFinalSliced[i - 1].gameObject.SetActive(false);
			}
		}
		for(int i = 1; i <= 2; i++){
			final[i - 1] = GameObject.Find("FinalShield_" + i).GetComponent<UISprite>();
			finalSliced[i - 1] = GameObject.Find("FinalSliced_" + i).GetComponent<UISprite>();
			finalLabel[i - 1] = GameObject.Find("FinalLabel_" + i).GetComponent<UILabel>();
			if(state == STATE_CUP.CUARTOSFINAL || state == STATE_CUP.SEMIFINAL){
				final[i - 1].gameObject.SetActive(false);
				finalLabel[i - 1].gameObject.SetActive(false);
				finalSliced[i - 1].gameObject.SetActive(false);
			}
		}
		winner = GameObject.Find("FinalShieldWinner").GetComponent<UISprite>();
		playerOne = GameObject.Find ("PlayerOne").GetComponent<UISprite> ();
		if (state != STATE_CUP.RESULT) {
			winner.gameObject.SetActive(false);
		}
	}

	void MakeNextRound(string[] list, string[] results, string playerTeam)
	{
		// Pairs list[2i] with list[2i+1]; results needs at least half the list's length, e.g. 8
		// teams give 4 winners.
		int loop = list.Length / 2;
		for(int i = 0; i < loop; i++)
		{
			// With int bounds the maximum is excluded, so this is 0 or 1, a coin flip between the
			// two teams.
			int index = Random.Range(0, 2);
			if(index == 0)
			{
				results[i] = list[i * 2];
			}else{
				results[i] = list[i * 2 + 1];
			}
			// Overrides the flip so the player's team always advances.
			if(list[i * 2] == playerTeam)
			{
				results[i] = playerTeam;
			}
			if(list[i * 2 + 1] == playerTeam)
			{
				results[i] = playerTeam;
			}
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
