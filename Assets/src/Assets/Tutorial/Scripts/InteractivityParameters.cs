namespace Assets.Tutorial.Scripts
{
    /// <summary>
    /// Times in seconds: input is blocked for BlockActionTime after a step starts, and a step with
    /// AutoContinueAfter above 0 moves on by itself after that long.
    /// </summary>
    public class InteractivityParameters
    {
        public bool ContinueOnSkip;
        public float AnimationTime;
        public float BlockActionTime;
        public float AutoContinueAfter;
    }
}
