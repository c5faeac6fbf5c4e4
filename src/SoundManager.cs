/*
 * Plays sound effects and looping background music through the single AudioSource on this object.
 * Sound and music flags gate playback, and they are read from and written to GameDataPlayControl.
 * Instance lazily clones the Manager/SoundManager prefab from Resources and caches its component.
 * Awake fetches the AudioSource, then pushes the stored flags back through the setters. Each
 * effect method uses a fixed index into Effect_Sound, so the order of the serialized array decides
 * which clip each event plays.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class SoundManager : MonoBehaviour
{
    //플레이 관련 효과음 - 블럭 이동 사운드, 스테이지 클리어 사운드, 스테이지 실패 사운드
    [SerializeField]
    AudioClip[]
        Effect_Sound;
 

    [SerializeField]
    AudioClip sIntroBackgroundMusic;
    [SerializeField]
    AudioClip sInGameBackgroundMusic;
    [SerializeField]
    AudioClip sGameEndingBackgroundMusic;



    /// <summary>
    /// Set only by the Instance getter, so only an object created through Instance is cached.
    /// </summary>
    static SoundManager instance;  // 싱글톤 객체
    //사운드 종류 3가지( 인트로배경음악, 인게임 배경음악,이펙트음악)

    AudioSource Audio; //효과음 사운드  설정
    AudioSource BackGroundMusic;
    bool musicOnOff;
    bool soundOnOff;
    public bool MusicOnOff
    {
        get
        {
            // Each read refreshes the local copy from GameDataPlayControl, so the stored setting
            // always wins.
            musicOnOff = Singleton<GameDataPlayControl>.Instance.MusicOnOff;
            return musicOnOff;
        }
        // Turning music off stops the shared AudioSource at once, which also cuts off any clip it
        // is playing.
        set
        {
            //  종료 사운드
            if (value == false)
                Audio.Stop();
            Singleton<GameDataPlayControl>.Instance.MusicOnOff = value;
            musicOnOff = value;
        }
    }
    public bool SoundOnOff
    {
        get
        {
            soundOnOff = Singleton<GameDataPlayControl>.Instance.SoundOnOff;
            return soundOnOff;
        }
        set
        {
            Singleton<GameDataPlayControl>.Instance.SoundOnOff = value;
            soundOnOff = value;
        }
    }
    public static SoundManager Instance
    {
        get
        {
            if (instance == null)
            {
                // Resources.Load returns an Object, which is cast to GameObject before it is
                // cloned.
                GameObject manager = Instantiate((GameObject)Resources.Load("Manager/" + "SoundManager"));
                instance = manager.GetComponent<SoundManager>();
            }
            return instance;
        }
    }
    void Awake()
    {
       
        Audio = this.gameObject.GetComponent<AudioSource>();
      
        // Audio must be fetched first, because the MusicOnOff setter calls Audio.Stop when the
        // stored flag is false.
        this.SoundOnOff = Singleton<GameDataPlayControl>.Instance.SoundOnOff;
        this.MusicOnOff = Singleton<GameDataPlayControl>.Instance.MusicOnOff;
    }

    //버튼 클릭 효과음
    public void Play_ButtonClick_Effect_Sound()
    {
        
        if (SoundOnOff)
        {
            // Index 0 is the click clip; the methods below follow the same pattern with indices 1
            // through 14.
            Audio.PlayOneShot(Effect_Sound[0]);
        }
    }

    //블럭 자리 이동후 작용음
    public void Play_BlockSlide_Effect_Sound()
    {
        if (SoundOnOff)
        {
            Audio.PlayOneShot(Effect_Sound[1]);
        }
    }
    public void Play_StageClear_Effect_Sound()  // 스테이지 클리어 
    {
        if (SoundOnOff)
        {
            Audio.PlayOneShot(Effect_Sound[2]);
        }
    }
    public void Play_Star_Effect_Sound()  // 별    애니메이션 구간
    {
        if (SoundOnOff)
        {
            Audio.PlayOneShot(Effect_Sound[3]);
        }
    }
    public void Play_StageFailure_Effect_Sound()  //  스테이지 실패
    {
        if (SoundOnOff)
        {
            Audio.PlayOneShot(Effect_Sound[4]);
        }
        
    }
    public void Play_LevelSlideEffect_Sound()   // 레벨 넘어가는 효과음
    {
        if (SoundOnOff)
        {
            Audio.PlayOneShot(Effect_Sound[5]);
        }
       
    }
    public void Play_Reward_Effect_Sound()  // 보상 받을때
    {
        if (SoundOnOff)
        {
            Audio.PlayOneShot(Effect_Sound[6]);
        }
    }
    public void Play_SwapChange_Effect_Sound()  // 보상 변경 실행했을때 
    {
        if (SoundOnOff)
        {
            Audio.PlayOneShot(Effect_Sound[7]);
        }
    }
    public void Play_SwapSelect_Effect_Sound() // 보상 변경 선택시 
    {
        if (SoundOnOff)
        {
            Audio.PlayOneShot(Effect_Sound[8]);
        }
    }

    public void Play_SwapButton_Effect_Sound() // 보상변경 화면  실행시 
    {
        if (SoundOnOff)
        {
            Audio.PlayOneShot(Effect_Sound[9]);
        }
    }
    //  배경  인트로 음악 플레이  ( 작동 )
    public void Play_IntroBackgorund_Music()
    {
        if(MusicOnOff)
        {
            // Music shares the source used for effects: setting clip and calling Play restarts it
            // with the new track, while PlayOneShot effects layer on top without changing clip.
            Audio.clip = sIntroBackgroundMusic;
            Audio.loop = true;
            Audio.Play();
        }
        else
        {
            // With music off, this stops whatever the source is playing instead of starting a
            // track.
            Audio.Stop();
        }
    }

    //  배경 인게임 음악 플레이
    public void Play_InGameBackgorund_Music()
    {
        if(MusicOnOff)
        {
            Audio.clip = sInGameBackgroundMusic;
            Audio.loop = true;
            Audio.Play();
        }
        else
        {
            Audio.Stop();
        }
    }
    //배경 엔딩 백그라운드 뮤직 재생
    public void Play_EndingBackgorund_Music()
    {

        if (MusicOnOff)
        {
            Audio.clip = sGameEndingBackgroundMusic;
            Audio.loop = true;
            Audio.Play();
        }
        else
        {
            Audio.Stop();
        }
    }
    public void Play_FireWork_Effect_Sound() // 폭죽 이펙트 효과음
    {
        if (SoundOnOff)
        {
            Audio.PlayOneShot(Effect_Sound[10]);
        }
    }

    public void Play_RewardStar_Effect_Sound(int starcount)
    {

        if (SoundOnOff)
        {
            // A starcount of 1, 2 or 3 selects clip 11, 12 or 13; any other value plays nothing.
            if (starcount == 1)
            {
                Audio.PlayOneShot(Effect_Sound[11]);
            }
            else if (starcount == 2)
            {
                Audio.PlayOneShot(Effect_Sound[12]);
            }
            else if (starcount == 3)
            {
                Audio.PlayOneShot(Effect_Sound[13]);
            }
           

        }
    }

    //미션 완료 팝업 효과음
    public void Play_Stage_Complete_Effect_Sound()
    {
        if (SoundOnOff)
        {
            Audio.PlayOneShot(Effect_Sound[14]);
        }
    }

    public void Stop_BackgroundMusic()
    {
        // This stops the same source that plays effects.
        Audio.Stop();
    }

    void OnDestroy()
    {
        // Clears the clip references before asking Unity to unload assets that are no longer
        // referenced.
        Effect_Sound = null;
        Resources.UnloadUnusedAssets(); // 메모리 회수

    }
  
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

}
