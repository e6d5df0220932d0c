/*
 * Turns LeanTouch finger events into rotation commands for two on-screen players. A finger down
 * picks a player by the half of the screen it lands on, stores that choice in playerController and
 * turns that player's rotate flag on; a finger up turns it off again. Swipes and drag gestures
 * only set the rotateLeft direction of the player chosen by the last finger down. Every handler
 * reaches the players through their static instance fields.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Lean.Touch
{
    public class PlayerTouchController : MonoBehaviour
    {
        /// <summary>
        /// Stays 0 until a finger down lands while the game is started and not paused; then it is 1
        /// for the left half or 2 for the right half. It keeps its last value between touches.
        /// </summary>
        private int playerController;
        /// <summary>
        /// Screen x of the latest finger down. OnGesture treats 0 as meaning there is no reference
        /// point, so a touch exactly at x = 0 disables drag steering.
        /// </summary>
        private float fingerPosition;


        protected virtual void OnEnable()
        {
            LeanTouch.OnFingerDown += OnFingerDown;
            LeanTouch.OnFingerUp += OnFingerUp;
            LeanTouch.OnGesture += OnGesture;
            LeanTouch.OnFingerSwipe += OnFingerSwipe;

        }

        protected virtual void OnDisable()
        {
            LeanTouch.OnFingerDown -= OnFingerDown;
            LeanTouch.OnFingerUp -= OnFingerUp;
            LeanTouch.OnGesture -= OnGesture;
            LeanTouch.OnFingerSwipe -= OnFingerSwipe;
        }

        public void OnFingerSwipe(LeanFinger finger)
        {
            if (GameController.instance.gameStart && (!GameController.instance.gamePause))
            {
                var swipe = finger.SwipeScreenDelta;

                // Horizontal movement must dominate. A swipe of (-50, 20) gives -50 < -20, so the
                // player rotates left. A swipe of (-10, 40) is mostly vertical and changes
                // nothing.
                if (swipe.x < -Mathf.Abs(swipe.y))
                {
                    if (playerController == 1)
                    {
                        PlayerOneController.instance.rotateLeft = true;
                    }
                    else if (playerController == 2)
                    {
                        PlayerTwoController.instance.rotateLeft = true;
                    }
                }

                if (swipe.x > Mathf.Abs(swipe.y))
                {
                    if (playerController == 1)
                    {
                        PlayerOneController.instance.rotateLeft = false;
                    }
                    else if (playerController == 2)
                    {
                        PlayerTwoController.instance.rotateLeft = false;
                    }
                }
            }
        }

        public void OnFingerDown(LeanFinger finger)
        {
            // Recorded before the game-state check, so a later gesture compares against this x
            // even when this touch chose no player.
            fingerPosition = finger.ScreenPosition.x;

            if (GameController.instance.gameStart && (!GameController.instance.gamePause))
            {
                // Screen.width / 2 is integer division, so a width of 1081 gives 540. A touch
                // exactly on that x matches neither branch and keeps the previous
                // playerController.
                if (finger.ScreenPosition.x < Screen.width / 2)
                {
                    playerController = 1;
                }
                else if (finger.ScreenPosition.x > Screen.width / 2)
                {
                    playerController = 2;
                }

                if (playerController == 1)
                {
                    if (!PlayerOneController.instance.rotate)
                    {
                        PlayerOneController.instance.rotate = true;
                    }
                }
                else if (playerController == 2)
                {
                    if (!PlayerTwoController.instance.rotate)
                    {
                        PlayerTwoController.instance.rotate = true;
                    }
                }
            }
        }

        public void OnGesture(List<LeanFinger> fingers)
        {
            // Unlike the other handlers, this one runs without checking gameStart or gamePause.
            // Only the first finger in the list is compared with the finger-down x. Moving right
            // steers right, moving left steers left, and no movement leaves the direction as it
            // was.
            if (fingerPosition != 0)
            {
                if (fingers[0].ScreenPosition.x > fingerPosition)
                {
                    if (playerController == 1)
                    {
                        PlayerOneController.instance.rotateLeft = false;
                    }
                    else if (playerController == 2)
                    {
                        PlayerTwoController.instance.rotateLeft = false;
                    }
                }
                else if (fingers[0].ScreenPosition.x < fingerPosition)
                {
                    if (playerController == 1)
                    {
                        PlayerOneController.instance.rotateLeft = true;
                    }
                    else if (playerController == 2)
                    {
                        PlayerTwoController.instance.rotateLeft = true;
                    }
                }
            }
        }

        /// <summary>
        /// Clears rotate for whichever player the most recent finger down chose, which is not
        /// necessarily the one this finger touched.
        /// </summary>
        public void OnFingerUp(LeanFinger finger)
        {
            if (GameController.instance.gameStart && (!GameController.instance.gamePause))
            {
                if (playerController == 1)
                {
                    if (PlayerOneController.instance.rotate)
                    {
                        PlayerOneController.instance.rotate = false;
                    }
                }
                else if (playerController == 2)
                {
                    if (PlayerTwoController.instance.rotate)
                    {
                        PlayerTwoController.instance.rotate = false;
                    }
                }
            }
        }
    }
}
