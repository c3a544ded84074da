/*
 * A singleton Unity component that plays the game's music and sound effects from two AudioSources
 * it adds to its own GameObject, one for music and one for effects. In Awake it moves
 * inspector-assigned clips into a table keyed by SoundTags, matching them by asset name. Start
 * then sets the lobby music clip and restores volumes from PlayerPrefs. Play and PlayDelay only
 * queue tags; LateUpdate plays the queue as one-shots once per frame and clears it. Loop methods
 * drive the effect source directly, so a looping effect and one-shots share that source's volume
 * and mute state.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using UnityEngine;
public class Speaker : MonoBehaviour
{
    /// <summary>
    /// Set true only at the end of Start, so `started` tells callers whether the clips and saved
    /// volumes have been applied.
    /// </summary>
    bool _started;

    private AudioSource _music;
    private AudioSource _effect;
    /// <summary>
    /// Filled once by TagClips during the first Awake and read only through GetClip; a tag can map
    /// to only one clip.
    /// </summary>
    private SortedList<SoundTags, AudioClip> _clips = new SortedList<SoundTags, AudioClip>();

    /// <summary>
    /// Start uses this as the "sound on" level; a saved "off" becomes 0.
    /// </summary>
    static public float DEFAULT_VOLUME = 0.5f;

    /// <summary>
    /// Static, so they hold a value even when no Speaker exists; the static setters write here
    /// first and then forward to the live instance if there is one.
    /// </summary>
    static float _musicVolume = DEFAULT_VOLUME;
    static float _effectVolume = DEFAULT_VOLUME;

    bool _mute;

    /// <summary>
    /// Assigned by the first Awake and used by `instance` and the static volume setters.
    /// </summary>
    static Speaker _instance = null;

    /// <summary>
    /// 자원 이름을 다음의 태그에 맞춰 리스트에 정해두세요
    /// </summary>
    [SerializeField]
    private List<AudioClip> _audioClips = new List<AudioClip>();

    #region Editor Coding
    /// <summary>
    /// Backing field for StopAdd; the attribute hides it from the debugger's variable view.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    bool bmg = false;
    #endregion

    #region TimeDelaySoundCoding.
    /// <summary>
    /// Gate for PlayDelay: false from an accepted PlayDelay call until LateUpdate sees
    /// DROP_DELAY_TIME has passed.
    /// </summary>
    bool _canDelaySound = true;
    HashSet<SoundTags> _dropDelay = new HashSet<SoundTags>();

    /// <summary>
    /// Window in seconds during which further PlayDelay calls are dropped.
    /// </summary>
    const float DROP_DELAY_TIME = 0.1f;
    /// <summary>
    /// Holds the Time.time of the last accepted PlayDelay, not a running sum.
    /// </summary>
    float _accumulated = 0.0f;
    #endregion

    #region Delay Sound.
    /// <summary>
    /// Tags queued for this frame; being a set, the same tag queued several times in one frame
    /// plays once.
    /// </summary>
    HashSet<SoundTags> _reservations = new HashSet<SoundTags>();
    #endregion

    public bool started
    {
        get
        {
            return _started;
        }
    }

    /// <summary>
    /// My Volume.
    /// </summary>
    public static float musicVolume
    {
        get
        {
            return _musicVolume;
        }
        // Does not create the Speaker: with no instance yet, only the static field changes.
        set
        {
            _musicVolume = value;
            if (_instance == null)
            {
                return;
            }
            _instance._music.volume = value;
        }
    }

    public static float effectVolume
    {
        // Set-only; like musicVolume it forwards to the effect source only if an instance already
        // exists.
        set
        {
            _effectVolume = value;
            if (_instance == null)
            {
                return;
            }
            _instance._effect.volume = value;
        }
    }

    public bool Mute
    {
        get
        {
            return _mute;
        }
        // Needs Awake to have created both sources; it mutes both, so loops and one-shots are
        // silenced together.
        set
        {
            Logger.LogWarning("mute = " + value);

            _mute = value;
            _effect.mute = value;
            _music.mute = value;
        }
    }
    /// <summary>
    /// Lazily creates the Speaker from a prefab under Resources the first time it is read.
    /// </summary>
    public static Speaker instance
    {
        get
        {
            if (_instance == null)
            {
                // 1. 오브젝트 생성
                var prefab = Resources.Load("Prefabs/Stage/Speaker") as GameObject;
                // Instantiate runs Awake on the new object before returning, and that Awake
                // assigns _instance, so the return below gets the new object.
                var go = Instantiate(prefab);
                go.name = "Speaker";
            }

            return _instance;
        }
    }

    /// <summary>
    /// Keeps one Speaker alive across scene loads; any later copy destroys itself and keeps none of
    /// its own clips or sources.
    /// </summary>
    public void Awake()
    {
        Logger.Log("Awake().");
        if (_instance == null)
        {
            Logger.Log("_instance == null");
            TagClips();
            _music = this.gameObject.AddComponent<AudioSource>();
            _effect = this.gameObject.AddComponent<AudioSource>();
            // Copies this component's enabled state onto both new sources, so a disabled Speaker
            // starts with silent sources.
            _music.enabled = _effect.enabled = enabled;
            _instance = this;
            // Without this the Speaker and its sources would be destroyed on the next scene load
            // while _instance still pointed at it.
            DontDestroyOnLoad(gameObject);
        }
        else if (_instance != this)
        {
            // Destroy takes effect at the end of the frame, so the duplicate still runs until
            // then.
            Destroy(gameObject);
            Logger.LogWarning("speaker object already exist.");
        }
        else
        {
            Logger.Log("already asigned same object instance.");
        }
    }

    /// <summary>
    /// Tagging Clips with searching from the inspector.
    /// </summary>
    private void TagClips()
    {
        // Order matters where two tags share a clip name: "Pop2_fx_selectlevel" is first taken
        // from the inspector list for LB_FX_SELECTDOOR, and later IG_FX_LEVEL_CLICK finds it only
        // among the clips already in _clips.
        AddClip(SoundTags.LobbyMusic, "linepop_2_bgm_lobby");
        AddClip(SoundTags.GameMusic, "LinePOP2_BGM01");

        AddClip(SoundTags.MissSwap, "Pop2_fx_blockreturn");
        AddClip(SoundTags.BlockDown, "Pop2_fx_blockdrop");

        AddClip(SoundTags.InGameGetStar, "Pop2_fx_star");

        AddClip(SoundTags.LB_FX_SELECTBUILD, "Pop2_fx_selectbuild");
        AddClip(SoundTags.LB_FX_SELECTDOOR, "Pop2_fx_selectlevel");
        AddClip(SoundTags.LB_FX_OPEN_LEVELPOPUP, "Pop2_fx_startpopup");
        AddClip(SoundTags.LB_FX_PLAYBUTTON, "Pop2_fx_play");
        AddClip(SoundTags.LB_FX_COMMON_OK, "Pop2_fx_button1");
        AddClip(SoundTags.LB_FX_COMMON_CLOSE, "Pop2_fx_button2");
        AddClip(SoundTags.LB_FX_COMMON_FUNC, "Pop2_fx_button3");

        AddClip(SoundTags.LB_FX_BROWN_WORKING, "Pop2_fx_avatamove");

        AddClip(SoundTags.LB_FX_ITEM_EQUIP, "Pop2_fx_itemselect");
        AddClip(SoundTags.LB_FX_ITEM_UNEQUIP, "Pop2_fx_itemcancel");
        AddClip(SoundTags.LB_FX_OPEN_LADDER, "Pop2_fx_openladder");
        AddClip(SoundTags.LB_FX_MISSION_FAIL_POPUP, "Pop2_fx_fail");
        AddClip(SoundTags.LB_FX_MISSION_CLEAR_POPUP, "Pop2_fx_levelclear");
        AddClip(SoundTags.LB_FX_MISSION_CONTINUE_POPUP, "Pang_fx_popup");

        AddClip(SoundTags.IG_FX_PARTY_AUTO_BREAK, "Pop2_fx_blockparty");
        AddClip(SoundTags.IG_FX_HYPER_GEN_SPRITE, "Pop2_fx_c_stripe");
        AddClip(SoundTags.IG_FX_HYPER_GEN_FLOWER, "Pop2_fx_c_tfs");
        AddClip(SoundTags.IG_FX_HYPER_GEN_RAINBOW, "Pop2_fx_c_rainbow");
        AddClip(SoundTags.IG_FX_HYPER_BREAK_SPRITE, "Pop2_fx_stripe");
        AddClip(SoundTags.IG_FX_HYPER_BREAK_TRIANGLE, "Pop2_fx_triangle");
        AddClip(SoundTags.IG_FX_HYPER_BREAK_FLOWER, "Pop2_fx_flower");
        AddClip(SoundTags.IG_FX_HYPER_BREAK_SNOWFLOWER, "Pop2_fx_snowflake");
        AddClip(SoundTags.IG_FX_HYPER_BREAK_SPECIAL1_COMPLETE, "Pop2_fx_specialblock1");
        AddClip(SoundTags.IG_FX_HYPER_BREAK_SPECIAL2_COMPLETE, "Pop2_fx_specialblock2");
        AddClip(SoundTags.IG_FX_HYPER_BREAK_RAINBOW, "Pop2_fx_rainbow");
        AddClip(SoundTags.IG_FX_HYPER_BREAK_RAINBOW_COMPLETE, "Pop2_fx_rainbowblock1");
        AddClip(SoundTags.IG_FX_HYPER_BREAK_RAINBOW_STRIPE, "Pop2_fx_stripe2");
        AddClip(SoundTags.IG_FX_HYPER_BREAK_RAINBOW_FLOWER, "Pop2_fx_flower2");
        AddClip(SoundTags.IG_FX_HYPER_BREAK_RAINBOW_STAR, "Pop2_fx_snowflake2");
        AddClip(SoundTags.IG_FX_HYPER_BREAK_RAINBOW_TRIANGLE, "Pop2_fx_triangle2");
        AddClip(SoundTags.IG_FX_HYPER_COMBI_RAINBOW_STFS, "Pop2_fx_rainbow_stfs");
        AddClip(SoundTags.IG_FX_HYPER_COMBI_RAINBOW_COMPLETE, "Pop2_fx_rainbowblock2");
        AddClip(SoundTags.IG_FX_HYPER_COMBI_RAINBOW_RAINBOW_COMPLETE, "Pop2_fx_rainbowblock3");
        AddClip(SoundTags.IG_FX_HYPER_COMBI_RAINBOW_RAINBOW, "Pop2_fx_rainbow_rainbow");
        AddClip(SoundTags.IG_FX_HYPER_COMBI_SPRITE_SPRITE, "Pop2_fx_stripe_stripe");
        AddClip(SoundTags.IG_FX_HYPER_COMBI_SPRITE_FLOWER, "Pop2_fx_stripe_tfs");
        AddClip(SoundTags.IG_FX_HYPER_COMBI_FLOWER_FLOWER, "Pop2_fx_triangle_tfs");
        AddClip(SoundTags.IG_FX_HYPER_COMBI_BREAK_COMPLETE, "Pop2_fx_specialblock3");

        AddClip(SoundTags.IG_FX_CHAIN_BREAK, "Pop2_fx_bar");
        AddClip(SoundTags.IG_FX_BOMB_WARNING, "Pop2_fx_bomb_alert");
        AddClip(SoundTags.IG_FX_BOMB_EXPLOSION, "Pop2_fx_bomb");
        AddClip(SoundTags.IG_FX_STONE_BREAK_A, "Pop2_fx_wafer1_re");
        AddClip(SoundTags.IG_FX_STONE_BREAK_B, "Pop2_fx_wafer3_re");
        AddClip(SoundTags.IG_FX_STONE_BREAK_C, "Pop2_fx_wafer5_re");
        AddClip(SoundTags.IG_FX_FOTURN_BREAK, "Pop2_fx_fortune");
        AddClip(SoundTags.IG_FX_HONEY_INCREASE, "Pop2_fx_honey");
        AddClip(SoundTags.IG_FX_HONEY_BREAK, "Pop2_fx_honeyfill");
        AddClip(SoundTags.IG_FX_JELLY_BREAK, "Pop2_fx_ice");
        AddClip(SoundTags.IG_FX_PAK_BREAK, "Pop2_fx_jelly");
        AddClip(SoundTags.IG_FX_PIN_WHEEL_BREAK, "Pop2_fx_pinwheel_re");
        AddClip(SoundTags.IG_FX_EGG_BREAK_A, "Pop2_fx_egg1");
        AddClip(SoundTags.IG_FX_EGG_BREAK_B, "Pop2_fx_egg2");
        AddClip(SoundTags.IG_FX_EGG_BREAK_C, "Pop2_fx_egg3");
        AddClip(SoundTags.IG_FX_EGG_RELEASE, "Pop2_fx_egg4");
        AddClip(SoundTags.IG_FX_CUPCAKE_COLLECT, "Pop2_fx_cake");
        AddClip(SoundTags.IG_FX_HONEYPOT, "Pop2_fx_jar");

        AddClip(SoundTags.IG_FX_HINT, "Pang_fx_hint");
        AddClip(SoundTags.IG_FX_COMBOSOUND_3COMBO, "Pop2_vo_nice3_g");
        AddClip(SoundTags.IG_FX_COMBOSOUND_4COMBO, "Pop2_vo_good4_b");
        AddClip(SoundTags.IG_FX_COMBOSOUND_5COMBO, "Pop2_vo_great3_g");
        AddClip(SoundTags.IG_FX_COMBOSOUND_6COMBO, "Pop2_vo_excellent2_b");
        AddClip(SoundTags.IG_FX_COMBOSOUND_7COMBO, "Pop2_vo_awesome3_g");
        AddClip(SoundTags.IG_FX_PARTYTIME, "Pop2_vo_partytime");

        AddClip(SoundTags.IG_FX_LEVEL_CLEAR, "Pop2_fx_in_levelclear");
        AddClip(SoundTags.IG_FX_LEVEL_FAIL, "Pop2_fx_in_fail");
        AddClip(SoundTags.IG_FX_REFRESH, "Pop2_fx_refresh");
        AddClip(SoundTags.IG_FX_MOVE_ALERT, "Pop2_fx_movealert_re");

        AddClip(SoundTags.IG_FX_ITEM_HAMMER, "Pop2_fx_hammer");
        AddClip(SoundTags.IG_FX_ITEM_MAGICSTICK, "Pop2_fx_magicstick");
        AddClip(SoundTags.IG_FX_ITEM_MOVEPLUS, "Pop2_fx_item_move");

        AddClip(SoundTags.IG_FX_SHOW_MISSION_POPUP, "Pop2_fx_mission");
        AddClip(SoundTags.IG_FX_SHOW_FREE_EQUIP_POPUP, "Pop2_fx_friends_appear");

        AddClip(SoundTags.Combo1, "Pop2_fx_combo1");
        AddClip(SoundTags.Combo2, "Pop2_fx_combo2");
        AddClip(SoundTags.Combo3, "Pop2_fx_combo3");
        AddClip(SoundTags.Combo4, "Pop2_fx_combo4");
        AddClip(SoundTags.Combo5, "Pop2_fx_combo5");
        AddClip(SoundTags.Combo6, "Pop2_fx_combo6");
        AddClip(SoundTags.Combo7, "Pop2_fx_combo7");
        AddClip(SoundTags.Combo8, "Pop2_fx_combo8");
        AddClip(SoundTags.Combo9, "Pop2_fx_combo9");
        AddClip(SoundTags.Combo10, "Pop2_fx_combo10");
        AddClip(SoundTags.Combo11, "Pop2_fx_combo11");
        AddClip(SoundTags.IG_FX_LEVEL_CLICK, "Pop2_fx_selectlevel");
        AddClip(SoundTags.IG_FX_RANKUP, "Pop2_fx_result_rank");
        AddClip(SoundTags.IG_FX_LEVELOVER, "Pop2_fx_levelover");
        AddClip(SoundTags.IG_FX_RIFFLE, "Pop2_fx_riffle");
        AddClip(SoundTags.IG_FX_MEDAL, "Pop2_fx_lvcmedal");
        AddClip(SoundTags.IG_FX_OVEN, "Pop2_fx_oven");
        AddClip(SoundTags.IG_FX_OVENOPEN, "Pop2_fx_ovenopen");
        AddClip(SoundTags.IG_FX_WIN_GIFT, "Pop2_fx_presentwin");
        AddClip(SoundTags.IG_FX_OPEN_GATE, "Pop2_fx_openbuild");
        AddClip(SoundTags.IG_FX_OPEN_PHOTO, "Pang_fx_btn");
        AddClip(SoundTags.IG_FX_BONUS_MEDAL, "Pop2_fx_bonusmedal");
        AddClip(SoundTags.IG_FX_BONUS_OPEN, "Pop2_fx_bonusopen");
        AddClip(SoundTags.IG_FX_BOUNS_FIFTEEN, "Pop2_fx_bonusstage2");
        AddClip(SoundTags.IG_FX_BOUNS_TWENTY, "Pop2_fx_bonusstage1");
        AddClip(SoundTags.IG_FX_HEARTCHARGE, "Pop2_fx_heartcharge");
        AddClip(SoundTags.IG_FX_CART, "Pop2_fx_cart");
        AddClip(SoundTags.IG_FX_CHAMELEON, "Pop2_fx_chameleon");
        AddClip(SoundTags.IG_FX_BIGCHAIN_BREAK, "Pop2_fx_chain1");
        AddClip(SoundTags.IG_FX_CHAINLOCK_BREAK, "Pop2_fx_chain2");
        AddClip(SoundTags.IG_FX_BOMBTRIGGER_A, "Pop2_fx_bombswitch1");
        AddClip(SoundTags.IG_FX_BOMBTRIGGER_B, "Pop2_fx_bombswitch2");
        AddClip(SoundTags.IG_FX_BOMBTRIGGER_C, "Pop2_fx_bombswitch3");
        AddClip(SoundTags.IG_FX_BUJANG_A, "Pop2_fx_chief1");
        AddClip(SoundTags.IG_FX_BUJANG_B, "Pop2_fx_chief2");
        AddClip(SoundTags.IG_FX_ICEFLAKE_BREAK_A, "Pop2_fx_iceflower1");
        AddClip(SoundTags.IG_FX_ICEFLAKE_BREAK_B, "Pop2_fx_iceflower2");
        AddClip(SoundTags.IG_FX_ICEFLAKE_BREAK_C, "Pop2_fx_iceflower3");
        AddClip(SoundTags.IG_FX_BIGHAMMER1, "Pop2_fx_hammer_1");
        AddClip(SoundTags.IG_FX_BIGHAMMER2, "Pop2_fx_hammer_2");
        AddClip(SoundTags.IG_FX_BIGHAMMER3, "Pop2_fx_hammer_3_v2");
        AddClip(SoundTags.IG_FX_BIGHAMMER4, "Pop2_fx_hammer_4");
        AddClip(SoundTags.IG_FX_CLOUD, "Pop2_fx_cloud");
        AddClip(SoundTags.IG_FX_RAIN, "Pop2_fx_rain");
        AddClip(SoundTags.IG_FX_LIGHTNING, "Pop2_fx_lightning");
        AddClip(SoundTags.IG_FX_SUN_A, "Pop2_fx_sun1");
        AddClip(SoundTags.IG_FX_SUN_B, "Pop2_fx_sun2");

        AddClip(SoundTags.PARK_MUSIC, "Pop2_bg_park");
        AddClip(SoundTags.U_PARK_LASTREWARD, "Pop2_vo_park_lastreward");
        AddClip(SoundTags.U_PARK_LEVELREWARD, "Pop2_vo_park_levelreward");
        AddClip(SoundTags.U_SIGN_REWARD, "Pop2_vo_sign_reward");
        AddClip(SoundTags.U_UNLOCKAREA, "Pop2_vo_unlockarea");
        AddClip(SoundTags.U_MYSTERYAWARD, "Pop2_vo_mysteryaward");
    }

    private void AddClip(SoundTags tag, string name)
    {
        try
        {
            // 리스트에서 Name에 해당하는 오디오 클립을 찾고
            // Tag를 부여 한 후에 _clips 에 삽입합니다.
            AudioClip clip = _clips.Values.FirstOrDefault(c => c.name == name);
            // A matched clip is taken out of the inspector list. A second tag using the same name
            // reuses the clip already tagged above.
            for (int i = 0; i < _audioClips.Count; ++i)
            {
                // Matching is by exact asset name, so a renamed asset logs an error and its tag
                // gets no clip.
                if (_audioClips[i].name == name)
                {
                    clip = _audioClips[i];
                    _audioClips.RemoveAt(i);
                    break;
                }
            }

            // SortedList.Add throws if the tag is already present; the catch below logs it and
            // keeps the first clip.
            if (clip != null)
                _clips.Add(tag, clip);
            else
                Logger.LogError("unable to find the audio clip. : " + tag);
        }
        catch (System.Exception e)
        {
            // Any exception here is only logged, so one bad entry does not stop the remaining tags
            // from being added.
            Logger.LogWarning(e);
            Logger.LogWarning("tag : " + tag + ", clip : " + name);
        }
    }

    void Start()
    {
        // Sets the clip only; nothing plays until PlayMusic or ResumeMusic is called.
        _music.clip = GetClip(SoundTags.LobbyMusic);
        _music.loop = true;
        _music.playOnAwake = false;

        // The loop flag affects only clips started with Play, as in PlayLoop; PlayOneShot sounds
        // still play once.
        _effect.loop = true;
        _effect.playOnAwake = false;

        // A missing key reads as 1, so a fresh install starts at DEFAULT_VOLUME; any stored value
        // other than 1 gives 0.
        int soundEffIntCode = PlayerPrefs.GetInt("soundEff", 1);
        EffectVolume = soundEffIntCode == 1 ? DEFAULT_VOLUME : 0.0f;

        int soundBGMIntCode = PlayerPrefs.GetInt("soundBGM", 1);
        MusicVolume = soundBGMIntCode == 1 ? DEFAULT_VOLUME : 0.0f;

        // Set last, so `started` is true only after both volumes are applied.
        _started = true;
    }

    /// <summary>
    /// Returns null and logs an error for an unmapped tag; callers pass that null straight into the
    /// audio source or a comparison.
    /// </summary>
    private AudioClip GetClip(SoundTags tag)
    {
        AudioClip ret;
        if (_clips.TryGetValue(tag, out ret))
        {
            return ret;
        }

        Logger.LogError("unable to find sound : " + tag);
        return null;
    }

    /// <summary>
    /// Volume of the effect audio source.
    /// </summary>
    public float EffectVolume
    {
        get
        {
            return _effect.volume;
        }
        // Writes the source directly and leaves the static _effectVolume unchanged; MusicVolume
        // below works the same way.
        set
        {
            _effect.volume = value;
        }
    }

    /// <summary>
    /// Volume of the music audio source.
    /// </summary>
    public float MusicVolume
    {
        get
        {
            return _music.volume;
        }
        set
        {
            _music.volume = value;
        }
    }

    /// <summary>
    /// 명령을 더하는것을 막는지 검사합니다.
    /// 해당 값이 true인경우 Play 명령이 무시됩니다.
    /// </summary>
    public bool StopAdd
    {
        get
        {
            return bmg;
        }
        // While true, Play and PlayDelay drop their requests; music and loop methods are
        // unaffected.
        set
        {
            bmg = value;
        }
    }

    /// <summary>
    /// Looping to play certain audio clip.
    /// </summary>
    /// <param name="tag"></param>
    public void PlayMusic(SoundTags tag)
    {
        // A disabled component ignores music requests, matching the sources disabled in Awake.
        if (!enabled)
            return;

        // Stops the current track first so the new clip starts from its beginning.
        if (_music.isPlaying)
            _music.Stop();

        _music.clip = GetClip(tag);
        _music.Play();
    }

    /// <summary>
    /// Music이 Play중이라면, 해당 Audio를 Stop합니다.
    /// </summary>
    public void StopMusic()
    {
        _music.Stop();
    }

    /// <summary>
    /// Pause Music.
    /// </summary>
    public void PauseMusic()
    {
        if (_music.isPlaying)
            _music.Pause();
    }

    /// <summary>
    /// Resume Music.
    /// </summary>
    public void ResumeMusic()
    {
        if (!_music.isPlaying)
            _music.Play();
    }

    /// <summary>
    /// 실행중인 Effect를 중지합니다.
    /// </summary>
    public void StopEffect()
    {
        _effect.Stop();
    }

    /// <summary>
    /// 재생되는 모든 모수를 중단합니다.
    /// </summary>
    public void Stop()
    {
        _effect.Stop();
        _music.Stop();
    }

    #region Play OneShot.
    /// <summary>
    /// 도장 찍기 방식으로 소리를 재생합니다.
    /// </summary>
    /// <param name="tag"></param>
    public void Play(SoundTags tag)
    {
        // The sound plays in the next LateUpdate, not during this call.
        if (StopAdd)
        {
            return;
        }

        _reservations.Add(tag);
    }

    /// <summary>
    /// 구조체의 시간 딜레이 후에 소리를 재생시킵니다. 0.1초 이내에는 중복으로 실행되지 않습니다.
    /// </summary>
    /// <param name="tag"></param>
    public void PlayDelay(SoundTags tag)
    {
        if (StopAdd)
        {
            return;
        }

        // Only the first call in a window is queued. Example: calls at t=1.00 and t=1.05 queue
        // once; after LateUpdate sees more than 0.1 s pass, for instance at t=1.11, the next call
        // is accepted.
        if (_canDelaySound)
        {
            _reservations.Add(tag);
            _canDelaySound = false;
            // Stores when the window opened; LateUpdate compares against this.
            _accumulated = Time.time;
        }
    }

    /// <summary>
    /// LateUpdate runs after every Update, so sounds queued by any script this frame are played
    /// together here.
    /// </summary>
    public void LateUpdate()
    {
        if (!_canDelaySound)
        {
            // Strict comparison: exactly 0.1 s after the call does not reopen the gate; the next
            // frame past it does.
            if (Time.time - _accumulated > DROP_DELAY_TIME)
            {
                _canDelaySound = true;
            }
        }

        AudioClip audio;
        // Each clip plays at full scale, so what is heard depends on the effect source's volume
        // and mute.
        foreach (var key in _reservations)
        {
            audio = GetClip(key);
            if (audio == null)
            {
                Logger.LogError("unable to find audio clip : " + key);
                // A missing clip ends the loop, so any tags after it in this frame are cleared
                // below without being played.
                break;
            }
            _effect.PlayOneShot(audio, 1.0f);
        }
        // Clearing every frame means a queued tag never carries over to a later frame.
        _reservations.Clear();
    }
    #endregion

    #region Loop and Clip.
    /// <summary>
    /// Speaker가 플레이중이고, 특정 오디오를 플레이중인지를 조사합니다.
    /// </summary>
    /// <param name="tag"></param>
    /// <returns></returns>
    public bool IsLooping(SoundTags tag)
    {
        // Compares against the effect source's current clip, so a one-shot playing on that source
        // alone does not make this true.
        AudioClip clip = GetClip(tag);
        return _effect.isPlaying && _effect.clip == clip;
    }

    /// <summary>
    /// 특정 오디오를 루핑하여 플레이합니다.
    /// </summary>
    /// <param name="tag"></param>
    public void PlayLoop(SoundTags tag)
    {
        if (!enabled)
            return;

        AudioClip loop = GetClip(tag);
        // Stops only when a different clip is playing; the same clip is assigned again and Play is
        // called on it.
        if (_effect.isPlaying && _effect.clip != loop)
        {
            _effect.Stop();
        }

        _effect.clip = loop;
        _effect.loop = true;
        _effect.Play();
    }

    /// <summary>
    /// Effect Speaker가 플레이중이고, 같은 태그의 Clip을 플레이중인지 검색합니다.
    /// 클립이 다를경우 False를 리턴합니다.
    /// </summary>
    /// <param name="tag"></param>
    /// <returns></returns>
    public bool isPlaying(SoundTags tag)
    {
        // Checks the playing state before the lookup, so an unmapped tag returns false here
        // without logging.
        if (!_effect.isPlaying)
            return false;

        var clip = GetClip(tag);
        return _effect.clip == clip;
    }

    /// <summary>
    /// Looping 중인 오디오를 정지합니다, tag 파라미터에 값을 부여할 경우
    /// tag에 해당하는 오디오를 Looping중인 경우에만 작동합니다.
    /// </summary>
    /// <returns>정지 명령에 성공하면 true, 실패했다면 false를 반환합니다.</returns>
    public bool StopLoop(SoundTags tag = SoundTags.MAX)
    {
        // Returns false when nothing is playing, whichever tag was passed.
        if (!_effect.isPlaying)
        {
            return false;
        }

        // The default SoundTags.MAX means "stop whatever is looping" without checking the clip.
        if (tag == SoundTags.MAX)
        {
            var ret = _effect.isPlaying;
            if (ret)
            {
                _effect.Stop();
            }
            return ret;
        }

        var ifPlayLoopAudio = GetClip(tag);
        // A different clip is left playing and the call reports false.
        if (_effect.clip != ifPlayLoopAudio)
        {
            Logger.LogWarning("playing different audio clip. : " + _effect.clip.name);
            return false;
        }

        _effect.Stop();
        return true;
    }
    #endregion

    void OnDestroy()
    {
        // Removes the two AudioSources that Awake added, along with this component.
        Destroy(_effect);
        Destroy(_music);
    }
}
