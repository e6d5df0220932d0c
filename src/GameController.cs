using UnityEngine;

/// <summary>
/// The match state that the other scripts read; the match flow that sets it is not part of this project.
/// </summary>
public class GameController : MonoBehaviour
{
    public static GameController instance;
    public static int SHOWADCOUNT;

    public bool gameStart;
    public bool gamePause;
    public bool practic;
    public bool goal;

    public GameController()
    {
        instance = this;
    }
}
