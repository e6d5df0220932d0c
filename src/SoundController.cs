/*
 * Plays the game's music through one looping AudioSource and its sound effects as one-shot clips
 * at the camera position. A single saved on/off setting gates all of them. The sound field is
 * loaded from PlayerPrefs in Awake before the background loop starts. SoundOnOff flips and saves
 * it, then restarts whichever loop fits the game state: the stadium crowd during a match and the
 * background track otherwise.
 */
using UnityEngine;

public class SoundController : MonoBehaviour
{
    public static SoundController instance;

    public Camera MainCamera;
    public AudioClip backgroundSound;
    public AudioClip stadiumSound;
    public AudioClip clickSound;
    public AudioClip[] ballKickSound;
    public AudioClip ballBounceSound;
    public AudioClip goalSound;
    public AudioClip gameStartSound;
    public AudioClip gamefailSound;
    public AudioClip gameoverSound;
    public AudioSource this_audioSrc;

    /// <summary>
    /// 0 means sound on and 1 means off; the PlayerPrefs default of 0 makes a first run start with
    /// sound on.
    /// </summary>
    public int sound;

    /// <summary>
    /// The static instance is set here, so it points at the most recently constructed
    /// SoundController.
    /// </summary>
    public SoundController()
    {
        instance = this;
    }

    private void Awake()
    {
        sound = PlayerPrefs.GetInt("SOUND", 0);
        PlayBGSound();
    }

    private void Update()
    {
    }

    public void SoundOnOff()
    {
        if (sound == 0)
        {
            sound = 1;
        }
        else
        {
            sound = 0;
        }

        PlayerPrefs.SetInt("SOUND", sound);

        // Reapplies the loop at once so the toggle takes effect; with sound now off, both methods
        // just stop the source.
        if (GameController.instance.gameStart)
        {
            PlayStadiumCrowdSound();
        }
        else
        {
            PlayBGSound();
        }
    }

    public void ButtonClickSound()
    {
        if (sound == 0)
        {
            // PlayClipAtPoint plays through a temporary source at the camera, so one-shot effects
            // do not interrupt the looping track on this_audioSrc.
            AudioSource.PlayClipAtPoint(clickSound, MainCamera.transform.position);
        }
    }

    public void PlayBallKickSound()
    {
        if (sound == 0)
        {
            // Random.Range with int bounds excludes the upper one, so this picks an index from 0
            // to 3 and the array needs at least four clips.
            AudioSource.PlayClipAtPoint(ballKickSound[Random.Range(0, 4)], MainCamera.transform.position);
        }
    }

    public void PlayBallBounceSound()
    {
        if (sound == 0)
        {
            AudioSource.PlayClipAtPoint(ballBounceSound, MainCamera.transform.position);
        }
    }

    public void PlayGoalSound()
    {
        if (sound == 0)
        {
            AudioSource.PlayClipAtPoint(goalSound, MainCamera.transform.position);
        }
    }

    public void PlayGameStartSound()
    {
        if (sound == 0)
        {
            AudioSource.PlayClipAtPoint(gameStartSound, MainCamera.transform.position);
        }
    }

    public void PlayGameFailSound()
    {
        if (sound == 0)
        {
            AudioSource.PlayClipAtPoint(gamefailSound, MainCamera.transform.position);
        }
    }

    public void PlayGameOverSound()
    {
        if (sound == 0)
        {
            AudioSource.PlayClipAtPoint(gameoverSound, MainCamera.transform.position);
        }
    }

    public void PlayBGSound()
    {
        if (sound == 0)
        {
            this_audioSrc.clip = backgroundSound;
            this_audioSrc.loop = true;
            this_audioSrc.Play();
        }
        else
        {
            this_audioSrc.Stop();
        }
    }

    public void PlayStadiumCrowdSound()
    {
        if (sound == 0)
        {
            // Stops the current loop before the clip is switched to the crowd track, which then
            // loops until it is stopped or replaced.
            if (this_audioSrc.isPlaying)
            {
                this_audioSrc.Stop();
            }

            this_audioSrc.clip = stadiumSound;
            this_audioSrc.loop = true;
            this_audioSrc.Play();
        }
        else
        {
            this_audioSrc.Stop();
        }
    }
}
