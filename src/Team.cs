/// <summary>
/// A team of the cup, known by its name.
/// </summary>
public class Team {
	public string nameTeam;
}
