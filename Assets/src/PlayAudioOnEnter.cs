using UnityEngine;

/// <summary>
/// Plays a voice clip when the animator state is entered and sets the voice channel to ClipVolume
/// until the state is left.
/// </summary>
public class PlayAudioOnEnter : StateMachineBehaviour {
    public AudioClip BehaviourAudio;
    [Range(0f, 1f)]
    public float ClipVolume = 0.7f;
    
    // Shared by every state with this behaviour, as they all set the one voice channel; a
    // transition enters the next state before it leaves the last.
    private static float _savedVolume;
    private static int _statesEntered;

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
        if (BehaviourAudio == null)
            return;

        AudioHandler.Instance.VoiceManager.PlayVoice(BehaviourAudio.name);

        // The volume from before the first entered state is kept for the last exit to put back.
        if (_statesEntered++ == 0)
            _savedVolume = AudioHandler.Instance.GetAudioChannelVolume(AudioChannel.Voice);
        AudioHandler.Instance.SetAudioChannelVolume(AudioChannel.Voice, ClipVolume);
    }

    /// <summary>
    /// Restores only if a clip was set, matching the early return in OnStateEnter, and once the
    /// last entered state is left.
    /// </summary>
    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
        if (BehaviourAudio == null)
            return;

        if (--_statesEntered == 0)
            AudioHandler.Instance.SetAudioChannelVolume(AudioChannel.Voice, _savedVolume);
    }
}
