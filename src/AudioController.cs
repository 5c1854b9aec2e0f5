/*
 * Plays looping background music on the object's existing AudioSource and one-shot effects on a
 * second AudioSource that Awake adds. Mute flags and volumes are read from PlayerPrefs on every
 * access, defaulting to unmuted and volume 1. The music setters apply to the music source at once,
 * while effect settings only take effect at the next PlaySound.
 */
using UnityEngine;

/// <summary>
/// 声音管理。背景音乐放在本物体的 AudioSource 上（clip 在其上设置），音效另用一个 AudioSource。
/// 静音与音量保存在 PlayerPrefs 里。
/// </summary>
public class AudioController : MonoBehaviour
{
    public static AudioController _instance;

    [Header("-----音效-----")]
    public AudioClip ButtonOnClick;
    public AudioClip HitBody;
    public AudioClip HitArmor;
    public AudioClip HitHead;
    public AudioClip GetArmor;
    public AudioClip Warning;
    public AudioClip Cure;
    public AudioClip GoldenBell;
    public AudioClip ShadowlessHand;

    AudioSource bgm;
    AudioSource sound;

    public bool IsBGMMute
    {
        get { return PlayerPrefs.GetInt("IsBGMMute", 0) == 1; }
        set
        {
            PlayerPrefs.SetInt("IsBGMMute", value ? 1 : 0);
            bgm.mute = value;
        }
    }
    public bool IsSoundMute
    {
        get { return PlayerPrefs.GetInt("IsSoundMute", 0) == 1; }
        set { PlayerPrefs.SetInt("IsSoundMute", value ? 1 : 0); }
    }
    public float BGMVolume
    {
        get { return PlayerPrefs.GetFloat("BGMVolume", 1); }
        set
        {
            PlayerPrefs.SetFloat("BGMVolume", value);
            bgm.volume = value;
        }
    }
    public float SoundVolume
    {
        get { return PlayerPrefs.GetFloat("SoundVolume", 1); }
        set { PlayerPrefs.SetFloat("SoundVolume", value); }
    }

    /// <summary>
    /// Must run before any IsBGMMute or BGMVolume setter, since those write to bgm. It requires an
    /// AudioSource already on the object.
    /// </summary>
    void Awake()
    {
        _instance = this;
        bgm = GetComponent<AudioSource>();
        sound = gameObject.AddComponent<AudioSource>();
        //背景音乐按保存的设置循环播放
        bgm.loop = true;
        bgm.mute = IsBGMMute;
        bgm.volume = BGMVolume;
        bgm.Play();
    }

    //播放音效
    public void PlaySound(AudioClip clip)
    {
        // When muted, the clip is skipped entirely, not played at zero volume.
        if (!IsSoundMute)
        {
            sound.PlayOneShot(clip, SoundVolume);
        }
    }
}
