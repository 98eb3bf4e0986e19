/*
 * Keeps one audio manager alive across scene loads and plays clips on two sources: gameplayAsource
 * for one-shot effects and background2D for continuous music. Awake sets the IsSoundOn preference
 * to 1 if it is missing, registers the first instance and destroys later copies. Start applies the
 * preference by pausing or unpausing the global AudioListener.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public static SoundManager instance = null;
    public AudioSource background2D;
    public AudioSource gameplayAsource;
    public AudioClip bgSound;
    public AudioClip gameplaySound;
    public AudioClip buttonClick;
    public AudioClip Extraclip;
    public AudioClip Failed;
    public AudioClip Complete;
    public AudioClip TurnTrigger;
    public AudioClip[] GpClip;
    public AudioClip enemyDeath;

    void Awake()
    {
        if(PlayerPrefs.HasKey("IsSoundOn")==false)
        {
            PlayerPrefs.SetInt("IsSoundOn",1);
        }
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            // Copies arriving with a reloaded scene are destroyed, so instance stays the first
            // one.
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);
    }

    void Start()
    {
        if (PlayerPrefs.GetInt("IsSoundOn") == 1)
        {
            AudioListener.pause = false;
        }
        else
        {
            AudioListener.pause = true;
        }
        background2D.volume = 1f;
    }

    public void PlaybuttonSound(AudioClip clip)//sound only 
    {
        gameplayAsource.PlayOneShot(clip);
    }
    public void PlayBGSound(AudioClip clip)//bg only //music //continous music
    {
        // Stopping first restarts playback with the new clip even if one was already playing.
        background2D.Stop();
        background2D.clip = clip;
        background2D.Play();
    }
}
