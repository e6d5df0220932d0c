using UnityEngine;

/// <summary>
/// Player one, steered by touch only.
/// </summary>
public class PlayerOneController : MonoBehaviour
{
    public static PlayerOneController instance;

    public bool rotate;
    public bool rotateLeft = true;
    public int rotateSpeed = 300;

    public PlayerOneController()
    {
        instance = this;
    }

    void Update()
    {
        if (rotate && (GameController.instance.gameStart || GameController.instance.practic))
        {
            // Degrees per second around z, left or right by rotateLeft.
            transform.Rotate(0, 0, (rotateLeft ? rotateSpeed : -rotateSpeed) * Time.deltaTime);
        }
    }
}
