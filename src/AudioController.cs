/*
 * Plays the game's background music and one-shot sound effects from one object that persists
 * across scenes. Awake keeps the first instance as the shared Instance and starts BGmusic. Update
 * then re-reads the GameManager music flags every frame to mute or unmute it. Each public Sound
 * method checks the GameManager sound flag and, when it is 1, starts the PlaySound coroutine with
 * one clip field. PlaySound plays that clip on a temporary object and removes the object when the
 * clip has had time to finish.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AudioController : MonoBehaviour
{
    private AudioSource fxSound; 
    /// <summary>
    /// Set by the first instance to run Awake and left unchanged after that; it is null until some
    /// instance has woken up.
    /// </summary>
    public static AudioController Instance { get; private set; }

    /// <summary>
    /// Each Sound method below plays exactly one of these fields, and PlaySound reads the clip's
    /// name and length, so any clip used by a method that gets called must be assigned.
    /// </summary>
    public AudioClip BAtk1, BAtk2, BAtk3, BShowSkill, BSkill1, BSkill2, BSkill3, BSkill4, BJump1, BJump2, BHurt;
    public AudioClip GAtk1, GAtk2, GShowSkill, GSkill1, GSkill2, GSkill3, GSkill4, GJump1, GJump2, GHurt;
    public AudioClip EnemyHurtB, EnemyHurtG, EnemyDie;
    public AudioClip Boss1Die, Boss2Die, Boss3Die, Boss4Die, Boss5Die;
    public AudioClip Trap2, Trap3, Trap4, Trap5;
    public AudioClip lvUP, Coin, buttonAll, Win, Lose,TakeItem;
    /// <summary>
    /// Music plays on this source and is controlled here only by muting; it is started once in
    /// Awake and never stopped in this class.
    /// </summary>
    public AudioSource BGmusic;

    // Start is called before the first frame update
     void Awake()
    {
        // A second controller, for example one placed in a scene loaded later, destroys itself and
        // returns, so it neither replaces Instance nor restarts the music.
        if (Instance != null && Instance != this)
        {
            Destroy(gameObject);
            return;
        }

        Instance = this;
        // Keeps this object, and with it Instance and its running coroutines, alive across scene
        // loads.
        DontDestroyOnLoad(gameObject);
        // Mute is set before Play so the track starts silent when key_music is 0.
        if (GameManager.key_music == 0)
        {
            BGmusic.mute = true;
        }
        else
        {
            BGmusic.mute = false;
        }

        BGmusic.Play();
    }

    // Update is called once per frame
    void Update()
    {
        // Re-applied every frame, so a change to either flag takes effect on the next frame.
        // isMSGamePlay mutes even when music is on, and a key_music value other than 0 or 1
        // matches neither branch and leaves mute as it was.
        if(GameManager.key_music==0 || GameManager.isMSGamePlay)
        {
            BGmusic.mute = true;
        }
        else if (GameManager.key_music==1 && !GameManager.isMSGamePlay)
        {
            BGmusic.mute = false;
        }
    }
    /// <summary>
    /// Every Sound method follows this pattern: only key_sound equal to 1 plays, and any other
    /// value is silent. Each call starts its own coroutine, so repeated calls overlap instead of
    /// cutting each other off.
    /// </summary>
    public void SoundBoyAtk1()
    {
        if (GameManager.key_sound==1)
        {
            StartCoroutine(PlaySound(BAtk1));
        }
    }
    public void SoundBoyAtk2()
    {
        if (GameManager.key_sound == 1)
        {
            StartCoroutine(PlaySound(BAtk2));
        }
    }
    public void SoundBoyAtk3()
    {
        if (GameManager.key_sound == 1)
        {
            StartCoroutine(PlaySound(BAtk3));
        }
    }
    public void SoundBoyShowSkill()
    {
        if (GameManager.key_sound == 1)
        {
            StartCoroutine(PlaySound(BShowSkill));
        }
    }
    public void SoundBoySkill1()
    {
        if (GameManager.key_sound == 1)
        {
            StartCoroutine(PlaySound(BSkill1));
        }
    }
    public void SoundBoySkill2()
    {
        if (GameManager.key_sound == 1)
        {
            StartCoroutine(PlaySound(BSkill2));
        }
    }
    public void SoundBoySkill3()
    {
        if (GameManager.key_sound == 1)
        {
            StartCoroutine(PlaySound(BSkill3));
        }
    }
    public void SoundBoySkill4()
    {
        if (GameManager.key_sound == 1)
        {
            StartCoroutine(PlaySound(BSkill4));
        }
    }
    public void SoundBoyJump1()
    {
        if(GameManager.key_sound==1)
        {
            StartCoroutine(PlaySound(BJump1));
        }
    }
    public void SoundBoyJump2()
    {
        if (GameManager.key_sound == 1)
        {
            StartCoroutine(PlaySound(BJump2));
        }
    }
    public void SoundBoyHurt()
    {
        if(GameManager.key_sound==1)
        {
            StartCoroutine(PlaySound(BHurt));
        }
    }
    public void SoundGirlAtk1()
    {
        if (GameManager.key_sound == 1)
        {
            StartCoroutine(PlaySound(GAtk1));
        }
    }
    public void SoundGirlAtk2()
    {
        if (GameManager.key_sound == 1)
        {
            StartCoroutine(PlaySound(GAtk2));
        }
    }
    public void SoundGirlShowSkill()
    {
        if (GameManager.key_sound == 1)
        {
            StartCoroutine(PlaySound(GShowSkill));
        }
    }
    public void SoundGirlSkill1()
    {
        if (GameManager.key_sound == 1)
        {
            StartCoroutine(PlaySound(GSkill1));
        }
    }
    public void SoundGirlSkill2()
    {
        if (GameManager.key_sound == 1)
        {
            StartCoroutine(PlaySound(GSkill2));
        }
    }
    public void SoundGirlSkill3()
    {
        if (GameManager.key_sound == 1)
        {
            StartCoroutine(PlaySound(GSkill3));
        }
    }
    public void SoundGirlSkill4()
    {
        if (GameManager.key_sound == 1)
        {
            StartCoroutine(PlaySound(GSkill4));
        }
    }
    public void SoundGirlJump1()
    {
        if (GameManager.key_sound == 1)
        {
            StartCoroutine(PlaySound(GJump1));
        }
    }
    public void SoundGirlJump2()
    {
        if (GameManager.key_sound == 1)
        {
            StartCoroutine(PlaySound(GJump2));
        }
    }
    public void SoundGirlHurt()
    {
        if (GameManager.key_sound == 1)
        {
            StartCoroutine(PlaySound(GHurt));
        }
    }

    public void SoundEnemyHurtB()
    {
        if(GameManager.key_sound==1)
        {
            StartCoroutine(PlaySound(EnemyHurtB));
        }
    }
    public void SoundEnemyHurtG()
    {
        if (GameManager.key_sound == 1)
        {
            StartCoroutine(PlaySound(EnemyHurtG));
        }
    }
    public void SoundEnemyDie()
    {
        if(GameManager.key_sound==1)
        {
            StartCoroutine(PlaySound(EnemyDie));
        }
    }

    public void SoundBoss1Die()
    {
        if(GameManager.key_sound==1)
        {
            StartCoroutine(PlaySound(Boss1Die));
        }
    }
    public void SoundBoss2Die()
    {
        if (GameManager.key_sound == 1)
        {
            StartCoroutine(PlaySound(Boss2Die));
        }
    }
    public void SoundBoss3Die()
    {
        if (GameManager.key_sound == 1)
        {
            StartCoroutine(PlaySound(Boss3Die));
        }
    }
    public void SoundBoss4Die()
    {
        if (GameManager.key_sound == 1)
        {
            StartCoroutine(PlaySound(Boss4Die));
        }
    }
    public void SoundBoss5Die()
    {
        if (GameManager.key_sound == 1)
        {
            StartCoroutine(PlaySound(Boss5Die));
        }
    }
    public void SoundWin()
    {
        if (GameManager.key_sound == 1)
        {
            StartCoroutine(PlaySound(Win));
        }
    }
    public void SoundLose()
    {
        if (GameManager.key_sound == 1)
        {
            StartCoroutine(PlaySound(Lose));
        }
    }
    public void SoundLevelUp()
    {
        if (GameManager.key_sound == 1)
        {
            StartCoroutine(PlaySound(lvUP));
        }
    }
    public void SoundCoin()
    {
        if (GameManager.key_sound == 1)
        {
            StartCoroutine(PlaySound(Coin));
        }
    }
    public void SoundTakeItem()
    {
        if (GameManager.key_sound == 1)
        {
            StartCoroutine(PlaySound(TakeItem));
        }
    }
    /// <summary>
    /// Plays the same clip as SoundTakeItem.
    /// </summary>
    public void SoundSell()
    {
        if (GameManager.key_sound == 1)
        {
            StartCoroutine(PlaySound(TakeItem));
        }
    }
    public void SoundButtonAll()
    {
        if(GameManager.key_sound ==1)
        {
            StartCoroutine(PlaySound(buttonAll));
        }
    }
    public void SoundTrap2()
    {
        if (GameManager.key_sound ==1)
        {
            StartCoroutine(PlaySound(Trap2));
        }
    }
    public void SoundTrap3()
    {
        if (GameManager.key_sound==1)
        {
            StartCoroutine(PlaySound(Trap3));
        }
    }
    public void SoundTrap4()
    {
        if(GameManager.key_sound==1)
        {
            StartCoroutine(PlaySound(Trap4));
        }
    }
    public void SoundTrap5() //bom
    {
        if(GameManager.key_sound==1)
        {
            StartCoroutine(PlaySound(Trap5));
        }
    }
    
    /// <summary>
    /// Creates a fresh GameObject with its own AudioSource on every call, so simultaneous effects
    /// never share one source. WaitForSeconds counts scaled time, so with Time.timeScale at 0 the
    /// temporary object stays until time resumes.
    /// </summary>
    private IEnumerator PlaySound(AudioClip clip)
    {
        // Naming the object after the clip makes each live effect identifiable in the scene
        // hierarchy.
        GameObject go = new GameObject("Audio: " + clip.name);
        AudioSource source = go.AddComponent<AudioSource>();
        source.clip = clip;
        
        // PlayOneShot plays the clip passed to it; assigning source.clip does not start playback
        // by itself.
        source.PlayOneShot(clip);
        yield return new WaitForSeconds(clip.length);
        Destroy(go);
    }
}
