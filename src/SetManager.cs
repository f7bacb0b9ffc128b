/*
 * Wraps one Set with properties that read and write its fields, exposing the last constructed
 * manager through Instance. Only SoundMute does more: it copies the flag onto each source in
 * audioList at the moment it is set, so a source added later keeps its own mute until the next
 * set. The volumes are only stored here, and nothing in this class applies them to any source.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The settings, kept in Set. audioList holds the sources that SoundMute mutes.
/// </summary>
public class SetManager {
    public static SetManager Instance;
    public List<AudioSource> audioList = new List<AudioSource>();
    private Set set = new Set();

    public SetManager() {
        Instance = this;
    }

    public bool SoundMute {
        get { return set.Mute; }
        set {
            set.Mute = value;
            foreach (var audio in audioList) {
                audio.mute = value;
            }
        }
    }

    public float MusicVolume {
        get { return set.MusicVolume; }
        set { set.MusicVolume = value; }
    }

    public float SoundVolume {
        get { return set.SoundVolume; }
        set { set.SoundVolume = value; }
    }

    public int RateNum {
        get { return set.RateNum; }
        set { set.RateNum = value; }
    }

    public bool Blur {
        get { return set.Blur; }
        set { set.Blur = value; }
    }
}
