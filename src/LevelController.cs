using UnityEngine;

/// <summary>
/// Carried by the scene's object named "LevelController": levels[i] is level i+1.
/// </summary>
public class LevelController : MonoBehaviour
{
    public Level[] levels;
}
