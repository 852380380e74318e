/*
 * Gives each AudioChannel its own AudioSource, added to this object in Awake, and exposes volume
 * and stop per channel. The voice channel's source goes to a VoiceManager, which loads clips by
 * name from Resources and plays them. Channels are looked up directly, so every method needs Awake
 * to have run first.
 */
using System.Collections.Generic;
using UnityEngine;

public enum AudioChannel {
    Music,
    Effects,
    Voice
}

/// <summary>
/// One audio source a channel, on this object.
/// </summary>
public class AudioHandler : MonoBehaviour {
    public static AudioHandler Instance;

    public VoiceManager VoiceManager;

    private readonly Dictionary<AudioChannel, AudioSource> _channels = new Dictionary<AudioChannel, AudioSource>();

    void Awake() {
        Instance = this;
        // One source per enum value, so a new AudioChannel member gets its own source with no
        // other change.
        foreach (AudioChannel channel in System.Enum.GetValues(typeof(AudioChannel)))
            _channels[channel] = gameObject.AddComponent<AudioSource>();
        VoiceManager = new VoiceManager(_channels[AudioChannel.Voice]);
    }

    public float GetAudioChannelVolume(AudioChannel channel) {
        return _channels[channel].volume;
    }

    public void SetAudioChannelVolume(AudioChannel channel, float volume) {
        _channels[channel].volume = volume;
    }

    public void StopAudioChannel(AudioChannel channel) {
        _channels[channel].Stop();
    }
}

/// <summary>
/// Plays voice clips from Resources/Voices on the voice channel.
/// </summary>
public class VoiceManager {
    private readonly AudioSource _source;

    public VoiceManager(AudioSource source) {
        _source = source;
    }

    public void PlayVoice(string clipName) {
        // Setting a new clip replaces whatever voice was playing, since this source plays one clip
        // at a time.
        _source.clip = Resources.Load<AudioClip>("Voices/" + clipName);
        _source.Play();
    }
}
