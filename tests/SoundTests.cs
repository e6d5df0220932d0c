/*
 * Checks that the sound switch is saved under "SOUND", that it survives Scene.Build, and that it
 * picks the background or stadium loop. It also checks that every effect is logged once, as a
 * one-shot at the camera's position (0, 1, -10), and only while sound is on.
 */
using System;
using UnityEngine;
using Xunit;

public class SoundTests : SceneTest
{
    [Fact]
    public void SoundSwitchIsSavedAndRestartsTheFittingLoop()
    {
        Assert.Contains("AudioSource plays backgroundSound (loop)", log.ToString());
        SoundController.instance.SoundOnOff();
        Assert.False(SoundController.instance.this_audioSrc.isPlaying);
        Assert.Equal(1, PlayerPrefs.GetInt("SOUND", 0));

        // The rebuilt scene reads the saved 1, so the sound stays off.
        Scene.Build();
        Assert.Equal(1, SoundController.instance.sound);
        Assert.False(SoundController.instance.this_audioSrc.isPlaying);

        GameController.instance.gameStart = true;
        // Once the game has started, switching back on plays the stadium loop instead of the
        // background loop.
        SoundController.instance.SoundOnOff();
        Assert.Equal("stadiumSound", SoundController.instance.this_audioSrc.clip.name);
        Assert.True(SoundController.instance.this_audioSrc.isPlaying);
        Assert.Equal(0, PlayerPrefs.GetInt("SOUND", 1));
    }

    [Fact]
    public void EffectsPlayAtTheCameraOnlyWhileSoundIsOn()
    {
        SoundController sound = SoundController.instance;
        Action playAll = sound.ButtonClickSound;
        playAll += sound.PlayBallKickSound;
        playAll += sound.PlayBallBounceSound;
        playAll += sound.PlayGoalSound;
        playAll += sound.PlayGameStartSound;
        playAll += sound.PlayGameFailSound;
        playAll += sound.PlayGameOverSound;

        playAll();
        string[] lines = log.ToString().Split(Environment.NewLine);
        foreach (string clip in new[] { "clickSound", "ballKickSound", "ballBounceSound", "goalSound", "gameStartSound", "gamefailSound", "gameoverSound" })
        {
            // Assert.Single demands exactly one line per clip. The ballKickSound prefix matches
            // whichever of the four numbered kick clips was played.
            Assert.Single(lines, line => line.StartsWith("One-shot " + clip) && line.EndsWith(" at (0, 1, -10)"));
        }

        sound.SoundOnOff();
        log.GetStringBuilder().Clear();
        playAll();
        // After the switch, none of the seven effects logs a one-shot.
        Assert.DoesNotContain("One-shot", log.ToString());
    }
}
