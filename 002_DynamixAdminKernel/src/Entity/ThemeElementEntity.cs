namespace DynamixAdmin.Kernel.Entity
{
    /// <summary>
    /// A stylesheet or script of the theme, with the condition it is loaded under.
    /// </summary>
    public class ThemeElementEntity
    {
        public string Filename { get; set; }
        public string Condition { get; set; }
    }
}
