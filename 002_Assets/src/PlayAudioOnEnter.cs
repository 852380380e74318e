using UnityEngine;

/// <summary>
/// Plays a voice clip when the animator state is entered and sets the voice channel to ClipVolume
/// until the state is left.
/// </summary>
public class PlayAudioOnEnter : StateMachineBehaviour {
    public AudioClip BehaviourAudio;
    [Range(0f, 1f)]
    public float ClipVolume = 0.7f;
    
    private float _savedVolume;

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
        if (BehaviourAudio == null)
            return;

        AudioHandler.Instance.VoiceManager.PlayVoice(BehaviourAudio.name);

        // The previous channel volume is kept so OnStateExit can put it back.
        _savedVolume = AudioHandler.Instance.GetAudioChannelVolume(AudioChannel.Voice);
        AudioHandler.Instance.SetAudioChannelVolume(AudioChannel.Voice, ClipVolume);
    }

    /// <summary>
    /// Restores only if a clip was set, matching the early return in OnStateEnter.
    /// </summary>
    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
        if (BehaviourAudio == null)
            return;

        AudioHandler.Instance.SetAudioChannelVolume(AudioChannel.Voice, _savedVolume);
    }
}
