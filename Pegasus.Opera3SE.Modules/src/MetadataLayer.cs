/*
 * Immutable description of one metadata layer: its name, source folder and three flags. By default
 * a layer is sealed, not editable and not the default project.
 */
namespace Pegasus.Opera3SE.Modules
{
    public class MetadataLayer
    {
        public string LayerName { get; private set; }
        public string SourceFolder { get; private set; }
        public bool IsSealed { get; private set; }
        public bool IsEditable { get; private set; }
        public bool IsDefaultProject { get; private set; }

        public MetadataLayer(string layerName, string sourceFolder, bool isSealed = true, bool isEditable = false, bool isDefaultProject = false)
        {
            LayerName = layerName;
            SourceFolder = sourceFolder;
            IsSealed = isSealed;
            IsEditable = isEditable;
            IsDefaultProject = isDefaultProject;
        }
    }
}
