/// <summary>
/// A row of a game's level table; TelnenexGameLevelExp holds its data and ordering.
/// </summary>
public class ExperienceLevel : TelnenexGameLevelExp
{
	public ExperienceLevel(int level, int experience, string levelName) : base(level, experience, levelName)
	{
	}
}
