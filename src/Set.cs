/*
 * Global audio and display settings, read from PlayerPrefs once at construction. Defaults are
 * unmuted, no blur, a rate count of 0 and both volumes at 1. Keys carry no id, so there is only
 * one stored set. Each setter saves at once, but only Mute also flushes.
 */
using UnityEngine;
using PreviewLabs;

public class Set {
    /// <summary>
    /// Same key text as SoundManager.STR_MUTE, so both refer to the same stored mute flag.
    /// </summary>
    public const string STR_MUTE = "Mute";//是否静音
    public const string STR_BLUR = "STR_BLUR";//是否模糊
    public const string STR_MUSIC_VOLUME = "STR_MUSIC_VOLUME";//背景声音
    public const string STR_SOUND_VOLUME = "STR_SOUND_VOLUME";//音效音量
    public const string STR_RATENUM = "STR_RATENUM";

    public bool isFrist;
    private bool mute;
    private bool blur;
    private int rateNum;
    private float musicVolume;
    private float soundVolume;
	
    public Set() {
        mute = PlayerPrefs.GetBool(STR_MUTE, false);
        blur = PlayerPrefs.GetBool(STR_BLUR, false);
        rateNum = PlayerPrefs.GetInt(STR_RATENUM,0);
        // Volumes are stored as floats where 1 means full volume; the setters do not clamp the
        // value.
        musicVolume = PlayerPrefs.GetFloat(STR_MUSIC_VOLUME,1f);
        soundVolume = PlayerPrefs.GetFloat(STR_SOUND_VOLUME,1f);
    }

    public bool Mute {
        get { return mute; }
        set { 
            mute = value;
            // Flushing here keeps a mute change even if the app stops before the next save.
            PlayerPrefs.SetBool(STR_MUTE, value);
            PlayerPrefs.Flush();
        }
    }

    public float MusicVolume {
        get { return musicVolume; }
        set {
            musicVolume = value;
            PlayerPrefs.SetFloat(STR_MUSIC_VOLUME, value);
        }
    }

    public float SoundVolume {
        get { return soundVolume; }
        set {
            soundVolume = value;
            PlayerPrefs.SetFloat(STR_SOUND_VOLUME, value);
        }
    }

    public int RateNum {
        get { return rateNum; }
        set {
            // The setter stores whatever count it is given; it does not add to it.
            rateNum = value;
            PlayerPrefs.SetInt(STR_RATENUM, value);
        }
    }

    public bool Blur {
        get { return blur; }
        set {
            blur = value;
            PlayerPrefs.SetBool(STR_BLUR, value);
        }
    }
}
