/*
 * Plain data for one menu link: its group, place in that group, publish state and whether its
 * address leads outside the site.
 */
namespace DynamixAdmin.Kernel.Entity
{
    /// <summary>
    /// A menu link; MenuGroup is 1 to 5.
    /// </summary>
    public class MenuEntity
    {
        public uint ID { get; set; }
        public byte MenuGroup { get; set; }
        public string Title { get; set; }
        public string AltText { get; set; }
        public string PageURL { get; set; }
        public uint Ordering { get; set; }
        public bool Published { get; set; }
        public bool IsExternal { get; set; }
    }
}
