/*
 * Plays the game's four audio sources one at a time. It keeps an on/off setting in PlayerPrefs,
 * shown by a sprite. The first SoundManager in the scene serves as Instance.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public AudioSource move;
    public AudioSource background;
    public AudioSource gameover;
    public AudioSource nextplayer;
    public SpriteRenderer onOffSound;
    public Sprite onS;
    public Sprite offS;

    private static SoundManager _instance;

    public static SoundManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(SoundManager)) as SoundManager;
            }
            return _instance;
        }
    }

    /// <summary>
    /// 0 means sound on and 1 means off. GetInt returns 0 for a missing key, so sound starts on by
    /// default.
    /// </summary>
    private int isOffSound;

    void Start()
    {
        isOffSound = PlayerPrefs.GetInt(GameContext.PREF_ON_OFF_SOUND);

        if (isOffSound == 0)
        {
            onOffSound.sprite = onS;
            PlayBackground();
        }
        else
        {
            onOffSound.sprite = offS;
        }
    }

    public void StopAll()
    {
        move.Stop();
        background.Stop();
        gameover.Stop();
        nextplayer.Stop();
    }

    /// <summary>
    /// Each Play method does nothing while sound is off, and stops every source first, so at most
    /// one plays.
    /// </summary>
    public void PlayMove()
    {
        if (isOffSound == 0)
        {
            StopAll();
            move.Play();
        }
    }

    public void PlayGameOver()
    {
        if (isOffSound == 0)
        {
            StopAll();
            gameover.Play();
        }
    }

    public void PlayBackground()
    {
        if (isOffSound == 0)
        {
            StopAll();
            background.Play();
        }
    }

    public void PlayNextPlayer()
    {
        if (isOffSound == 0)
        {
            StopAll();
            nextplayer.Play();
        }
    }

    /// <summary>
    /// Switching on only restores the flag and the icon; audio resumes with the next Play call. The
    /// new state is saved at once.
    /// </summary>
    public void ChangeSoundState()
    {
        if (isOffSound == 1)
        {
            isOffSound = 0;
            onOffSound.sprite = onS;
        }
        else
        {
            isOffSound = 1;
            onOffSound.sprite = offS;
            StopAll();
        }

        PlayerPrefs.SetInt(GameContext.PREF_ON_OFF_SOUND, isOffSound);
    }
}
