/*
 * Sound player that creates two AudioSources at Start: a looping one for music and a single source
 * for effects. It registers both in SetManager.audioList, takes its mute state from SetManager,
 * and starts "BGM0". Clips load through ResManager from ResDir joined with the clip name. Muting
 * blocks new effects and stops the music, and effect volume is scaled by SetManager.SoundVolume.
 */
using UnityEngine;

/// <summary>
/// 声音管理，用来管理背景音乐和游戏音效
/// </summary>
public class SoundManager : MonoBehaviour {

	public const string STR_MUTE = "Mute";//是否静音

	public static SoundManager Instance;

	public AudioSource btnAudioSource;
	public AudioSource musicAudioCSource;

	public string ResDir;

    private bool mute;

    public bool isBGMPlaying() {
        return musicAudioCSource.isPlaying;
    }
	
	/// <summary>
	/// Instance is set in Start, not Awake, so code that reads SoundManager.Instance before this
	/// runs gets null.
	/// </summary>
	void Start () {
		Instance = this;
		musicAudioCSource = gameObject.AddComponent<AudioSource>();
		btnAudioSource = gameObject.AddComponent<AudioSource>();
		musicAudioCSource.loop = true;
		musicAudioCSource.playOnAwake = false;
		btnAudioSource.loop = false;
		btnAudioSource.playOnAwake = false;

        btnAudioSource.volume = 1f;

		// Needs SetManager to exist already; GameContext creates it in Awake.
		SetManager.Instance.audioList.Add(btnAudioSource);
		SetManager.Instance.audioList.Add(musicAudioCSource);

        Mute = SetManager.Instance.SoundMute;

        PlayBGM("BGM0");
	}

	/// <summary>
	/// Every effect shares one source, so a new sound cuts off the one still playing.
	/// </summary>
	public void PlayAudio(string name) {
        if (Mute) {
            return;
        }

        // The name is appended to ResDir with no separator added, so ResDir must already end with
        // any separator the path needs.
        AudioClip clip = ResManager.Instance.LoadPrefab(ResDir + name) as AudioClip;
        if (clip != null) {
            btnAudioSource.clip = clip;
            btnAudioSource.volume = 1f * SetManager.Instance.SoundVolume;
            btnAudioSource.Play();
        } else {
            Debug.LogError("路径存在错误" + name);
        }
	}

    public float BGMVolume {
        get { return musicAudioCSource.volume; }
        set { musicAudioCSource.volume = value; }
    }

    //全局静音
    public bool Mute {
        get { return mute; }
        // Turning mute off does not restart music, and turning it on clears the music clip through
        // StopBGM.
        set {
            mute = value;
            if (value) {
                StopBGM();
            }
        }
    }

    //播放背景音乐
    public void PlayBGM(string name) {
        // If loading fails, the previous clip stays and the volume is still applied. When muted,
        // the clip is set but not played.
        AudioClip clip = ResManager.Instance.LoadPrefab(ResDir + name) as AudioClip;
		if (clip != null) {
            musicAudioCSource.clip = clip;
		}
		else {
			Debug.LogError("路径存在错误");
		}
        
        musicAudioCSource.volume = SetManager.Instance.MusicVolume;

        if (Mute) {
            return;
        }


        musicAudioCSource.Play();
	}

	public void StopBGM() {
		// With the clip cleared, the no-argument PlayBGM does nothing until PlayBGM(name) loads a
		// clip again.
		musicAudioCSource.clip = null;
		musicAudioCSource.Stop();
	}

	/// <summary>
	/// Replays the current clip only if one is set, and stops it instead while muted.
	/// </summary>
	public void PlayBGM() {
        if (musicAudioCSource.clip) {
            if (!Mute) {
                musicAudioCSource.Play();
            } else {
                musicAudioCSource.Stop();
            }
        }
	}

}
