using System.Collections.Generic;

namespace DynamixAdmin.Kernel.Entity
{
    /// <summary>
    /// A module shown in a panel, with its settings by name.
    /// </summary>
    public class PanelModuleEntity
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public bool Actived { get; set; }
        public string Title { get; set; }
        public byte Panel { get; set; }
        public string StyleClass { get; set; }
        public bool IsGlobal { get; set; }
        public bool AlwaysShow { get; set; }
        public Dictionary<string, string> Settings { get; set; }
    }
}
