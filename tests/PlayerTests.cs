/*
 * Checks how touch, swipes and the joystick turn the two players. Input goes in through LeanTouch
 * and the joystick's OnDrag, and Scene.Frames steps time at 1/60 s. Each player's z angle is read
 * through Scene.Angle, rounded so that it compares as a whole number. Flags on GameController and
 * the players are set directly to choose each case.
 */
using Lean.Touch;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class PlayerTests : SceneTest
{
    [Fact]
    public void TouchSteersThePlayerOnTheTouchedHalf()
    {
        // Touches do nothing before kickoff, as the third test shows, so gameStart must come
        // first.
        GameController.instance.gameStart = true;
        LeanTouch.Down(new Vector2(200, 500));
        Scene.Frames(30);
        // Thirty frames are half a second. The asserted angles mean a turn of 150 degrees in that
        // time: left to 150, then right back to 0.
        Assert.Equal(150, Scene.Angle(PlayerOneController.instance));
        LeanTouch.Move(new Vector2(400, 500));
        Scene.Frames(30);
        Assert.Equal(0, Scene.Angle(PlayerOneController.instance));
        LeanTouch.Up();
        Scene.Frames(30);
        Assert.Equal(0, Scene.Angle(PlayerOneController.instance));
        Assert.Equal(0, Scene.Angle(PlayerTwoController.instance));

        // x 900 is on the right half, so this touch steers player two. Moving right turns it 150
        // degrees the other way, to 210, and Up clears rotate.
        LeanTouch.Down(new Vector2(900, 500));
        LeanTouch.Move(new Vector2(1000, 500));
        Scene.Frames(30);
        LeanTouch.Up();
        Assert.Equal(210, Scene.Angle(PlayerTwoController.instance));
        Assert.False(PlayerTwoController.instance.rotate);
    }

    [Fact]
    public void SwipeSetsTheDirectionWhereTheSlideCannot()
    {
        // A finger down at x 0 is never compared in OnGesture, so only the swipe turns it right.
        GameController.instance.gameStart = true;
        LeanTouch.Down(new Vector2(0, 500));
        // The swipe goes 300 right and 20 up, so it reads as horizontal.
        LeanTouch.Move(new Vector2(300, 520));
        LeanTouch.Up();
        Assert.False(PlayerOneController.instance.rotateLeft);

        // A mostly vertical swipe leaves the direction.
        LeanTouch.Down(new Vector2(0, 500));
        // This swipe is 50 left but 200 up, so it is mostly vertical.
        LeanTouch.Move(new Vector2(-50, 700));
        LeanTouch.Up();
        Assert.False(PlayerOneController.instance.rotateLeft);
    }

    [Fact]
    public void TouchStartsNothingBeforeKickoffOrWhilePaused()
    {
        LeanTouch.Down(new Vector2(200, 500));
        Assert.False(PlayerOneController.instance.rotate);
        LeanTouch.Up();

        GameController.instance.gameStart = true;
        GameController.instance.gamePause = true;
        LeanTouch.Down(new Vector2(900, 500));
        Assert.False(PlayerTwoController.instance.rotate);
    }

    [Fact]
    public void RotatingPlayersTurnInPracticeButNotBeforeKickoff()
    {
        // rotate is set directly, with no touch. Without practic or gameStart the players stay at
        // 0.
        PlayerOneController.instance.rotate = true;
        PlayerOneController.instance.rotateLeft = false;
        PlayerTwoController.instance.rotate = true;
        Scene.Frames(30);
        Assert.Equal(0, Scene.Angle(PlayerOneController.instance));

        GameController.instance.practic = true;
        Scene.Frames(30);
        // The two angles are mirror images, 210 and 150, because player two is turned about y.
        Assert.Equal(210, Scene.Angle(PlayerOneController.instance));
        Assert.Equal(150, Scene.Angle(PlayerTwoController.instance));
    }

    [Fact]
    public void JoystickTurnsPlayerTwoAndIsRecentredOutsidePlay()
    {
        PlayerTwoController player = PlayerTwoController.instance;
        player.joystick = true;
        GameController.instance.gameStart = true;
        // A drag of 40 straight up leaves player two at 180 after two seconds.
        player.P2Joystick.OnDrag(new PointerEventData { delta = new Vector2(0, 40) });
        Scene.Frames(120);
        Assert.Equal(180, Scene.Angle(player));

        GameController.instance.goal = true;
        // One frame with a goal pending puts the stick back at its rest position, and the angle
        // then holds for 60 frames.
        Scene.Frames(1);
        Assert.Equal(new Vector2(0, -50), player.P2Joystick.stick.anchoredPosition);
        GameController.instance.goal = false;
        Scene.Frames(60);
        Assert.Equal(180, Scene.Angle(player));

        GameController.instance.gameStart = false;
        GameController.instance.practic = true;
        player.P2Joystick.OnDrag(new PointerEventData { delta = new Vector2(100, 0) });
        Scene.Frames(1);
        // The 100 dragged to the right is held to 50 from the rest x of 0.
        Assert.Equal(new Vector2(50, -50), player.P2Joystick.stick.anchoredPosition);
        GameController.instance.practic = false;
        Scene.Frames(1);
        // With neither practice nor a started game, the next frame recentres the stick.
        Assert.Equal(new Vector2(0, -50), player.P2Joystick.stick.anchoredPosition);
    }
}
