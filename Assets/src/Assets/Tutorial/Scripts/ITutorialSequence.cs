namespace Assets.Tutorial.Scripts
{
    /// <summary>
    /// One tutorial step: Play starts it and Reset cleans up when the tutorial leaves it.
    /// </summary>
    public interface ITutorialSequence
    {
        InteractivityParameters InteractivityParameters { get; }

        void Play();

        void Reset();
    }
}
