/// <summary>
/// One level, as the Inspector fills it: its number (from 1), its start spot and the seconds it
/// allows.
/// </summary>
[System.Serializable]
public class Level
{
    public int LevelNumber;
    public PlayerPosition position;
    public int Time;
}
