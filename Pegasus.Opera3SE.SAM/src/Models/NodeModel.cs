using System.Collections.Generic;
using System.Xml.Serialization;

namespace Pegasus.Opera3SE.SAM.Models
{
    /// <summary>
    /// One node of the navigation tree as kept in the configuration XML file: its caption, the
    /// view model class (name inside Pegasus.Opera3SE.SAM.ViewModels) of the page it opens, the
    /// SAM roles that may see it (comma separated; empty on a branch means all), and its image.
    /// </summary>
    [XmlRoot("Node")]
    public class NodeModel
    {
        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string ViewModel { get; set; }

        [XmlAttribute]
        public string Roles { get; set; } = string.Empty;

        [XmlAttribute]
        public bool Show { get; set; } = true;

        [XmlAttribute]
        public bool Expanded { get; set; }

        [XmlAttribute]
        public string ImagePath { get; set; }

        [XmlAttribute]
        public string ImageWidth { get; set; }

        [XmlAttribute]
        public string ImageHeight { get; set; }

        [XmlElement("Node")]
        public List<NodeModel> Children { get; set; } = new List<NodeModel>();
    }
}
