namespace MarkUX.Views
{
    /// <summary>
    /// A button view; its Id names what it stands for.
    /// </summary>
    public class CustomButton : View
    {
        public string Id;
        public bool Disabled;
    }
}
