// A small replacement for the Lean Touch input asset: one finger on the touchscreen, whose
// Down, Move and Up raise the events that the game's scripts subscribe to.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Lean.Touch
{
    public class LeanFinger
    {
        public Vector2 StartScreenPosition;
        public Vector2 ScreenPosition;

        public Vector2 SwipeScreenDelta
        {
            get { return ScreenPosition - StartScreenPosition; }
        }
    }

    public static class LeanTouch
    {
        // Pixels that a finger must move before its lift counts as a swipe.
        public const float swipeThreshold = 50;

        public static event Action<LeanFinger> OnFingerDown;
        public static event Action<LeanFinger> OnFingerUp;
        public static event Action<LeanFinger> OnFingerSwipe;
        public static event Action<List<LeanFinger>> OnGesture;

        static LeanFinger finger;

        public static void Down(Vector2 position)
        {
            finger = new LeanFinger { StartScreenPosition = position, ScreenPosition = position };
            OnFingerDown?.Invoke(finger);
        }

        public static void Move(Vector2 position)
        {
            finger.ScreenPosition = position;
            OnGesture?.Invoke(new List<LeanFinger> { finger });
        }

        public static void Up()
        {
            if (finger.SwipeScreenDelta.magnitude > swipeThreshold)
            {
                OnFingerSwipe?.Invoke(finger);
            }
            OnFingerUp?.Invoke(finger);
            finger = null;
        }
    }
}
