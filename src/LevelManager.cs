/// <summary>
/// One object for the whole run; it keeps the level being played across scene loads.
/// </summary>
public class LevelManager
{
    public static readonly LevelManager Instance = new LevelManager();

    public Level currentLevel;
}
