namespace Assets.Tutorial.Scripts
{
    public enum ExtendedTutorial
    {
        TrainUnits
    }

    /// <summary>
    /// Which extended tutorials were played, kept in the player prefs.
    /// </summary>
    public static class TutorialTriggerConditions
    {
        public static bool IsTutorialPlayed(ExtendedTutorial tutorial)
        {
            return PlayerPrefsManager.HasKey("TutorialPlayed_" + tutorial);
        }

        public static void SetTutorialPlayed(ExtendedTutorial tutorial)
        {
            PlayerPrefsManager.SetInt("TutorialPlayed_" + tutorial, 1);
            PlayerPrefsManager.Save();
        }
    }
}
