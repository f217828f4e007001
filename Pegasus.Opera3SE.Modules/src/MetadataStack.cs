/*
 * Holds a fixed list of metadata layers and renders it as text for an editor.
 */
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Modules
{
    public static class MetadataStack
    {
        public static List<MetadataLayer> GetList()
        {
            return _listCache;
        }

        public static string GetForEditor()
        {
            // Each layer becomes one pipe-separated line, folder first and flags as Yes or No. For
            // example, "OperaStandard|Opera SE Standard|No|No|No". Lines are joined with newlines,
            // with none after the last.
            return string.Join("\n", _listCache.Select(x =>
                x.SourceFolder + '|'
                + x.LayerName + '|'
                + x.IsSealed.AsYesNo() + '|'
                + x.IsEditable.AsYesNo() + '|'
                + x.IsDefaultProject.AsYesNo()
            ));
        }

        private static string AsYesNo(this bool x)
        {
            return x ? "Yes" : "No";
        }

        private static readonly List<MetadataLayer> _listCache = new List<MetadataLayer>
        {
            new MetadataLayer("Opera SE Standard", "OperaStandard", false, false, false)
        };
    }
}
