/*
 * Rotates the second player around its z axis. It either turns continuously while a touch holds it
 * or eases toward the angle of an on-screen joystick. The joystick flag picks the mode, and both
 * modes run only while the game has started or practice mode is on. JoystickController both
 * returns the target angle and sets rotate, so in joystick mode the stick itself starts and stops
 * the turning.
 */
using UnityEngine;

public class PlayerTwoController : MonoBehaviour
{
    public static PlayerTwoController instance;

    public bool rotate;
    public bool joystick;
    public bool rotateLeft = true;
    public int rotateSpeed = 300;
    public EasyJoystick P2Joystick;

    float tx;
    float ty;
    float retDeg;

    /// <summary>
    /// Each constructed instance overwrites the static instance, which the touch controller uses to
    /// reach this player.
    /// </summary>
    public PlayerTwoController()
    {
        instance = this;
    }

    void Start()
    {
    }

    void Update()
    {
        if (!joystick)
        {
            if (GameController.instance.gameStart || GameController.instance.practic)
            {
                if (rotateLeft && rotate)
                {
                    // rotateSpeed is in degrees per second; at 300 with a 0.02 s frame, this turns
                    // 6 degrees.
                    transform.Rotate(0, 0, rotateSpeed * Time.deltaTime);
                }
                else if (!rotateLeft && rotate)
                {
                    transform.Rotate(0, 0, -rotateSpeed * Time.deltaTime);
                }
            }
        }

        if (joystick)
        {
            if (GameController.instance.gameStart || GameController.instance.practic)
            {
                retDeg = JoystickController();

                if (rotate)
                    transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(0, 180f, retDeg), (rotateSpeed / 50) * Time.deltaTime);

            }
        }

        // Recentres the stick graphic before the game starts and after a goal, except in practice.
        if (!GameController.instance.gameStart || GameController.instance.goal)
        {
            if (!GameController.instance.practic)
            P2Joystick.stick.anchoredPosition = new Vector2(0,-50);
        }
    }

    public float JoystickController()
    {
            tx = P2Joystick.MoveInput().x;
            ty = P2Joystick.MoveInput().y;

        if (tx != 0 || ty != 0)
        {
            rotate = true;
        }
        else
        {
            rotate = false;
        }  
        
        float angle = Mathf.Atan2(ty, tx);
        // Flips the atan2 angle to clockwise degrees and shifts it by 90. Pushing right (1, 0)
        // gives -90, and pushing left (-1, 0) gives -270.
        float angle_in_deg = -angle * 180 / Mathf.PI;
        angle_in_deg -= 90;
        
        // An idle stick keeps the current angle; upward input gives -180.
        if(tx == 0 && ty == 0)
        {
            return transform.eulerAngles.z;
        }

        return angle_in_deg;
    }
}
