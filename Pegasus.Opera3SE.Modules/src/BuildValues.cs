/*
 * Fixed build settings: the module list, a merge flag, the ordered stack of layers to merge and
 * the layer to merge into. StackMerge.DoMergeAuto reads the stack and the target layer and passes
 * their locations to the metadata merger, which treats earlier stack entries as lower layers.
 */
using System.Collections.Generic;

namespace Pegasus.Opera3SE.Modules
{
    public static class BuildValues
    {
        public struct VssModule
        {
            public string Name { get; set; }
            public string VssFolder { get; set; }
            public string ZipFile { get; set; }

            public VssModule(string name, string vssFolder, string zipFile)
            {
                Name = name;
                VssFolder = vssFolder;
                ZipFile = zipFile;
            }
        }
        public struct Layer
        {
            public string Name { get; set; }
            public string Location { get; set; }

            public Layer(string name, string location)
            {
                Name = name;
                Location = location;
            }
        }

        /// <summary>
        /// The getter returns this same list instance, so a caller that adds or removes entries
        /// changes it for every later caller.
        /// </summary>
        private static readonly List<VssModule> _modulesCacheV = new List<VssModule>
        {
            new VssModule("FixedAssets", "FIXED ASSETS", "FixedAssets.zip"),
            new VssModule("CRM", "CRM", "CRM.zip")
        };
        public static List<VssModule> GetModulesListV()
        {
            return _modulesCacheV;
        }
        private static bool _shouldMerge = true;
        public static bool ShouldMerge()
        {
            return _shouldMerge;
        }
        /// <summary>
        /// Order matters: later entries are laid over earlier ones, so XRLCore wins over
        /// OperaSECore, which wins over the files in Extracted.
        /// </summary>
        private static readonly List<Layer> _stackToMergeCache = new List<Layer>
        {
            new Layer("Opera3Core","Extracted"),
            new Layer("OperaSECore", @"SEMetadata\OperaSECore"),
            new Layer("XRLCore", @"SEMetadata\XRLCore")
        };
        public static List<Layer> GetStackToMergeList()
        {
            return _stackToMergeCache;
        }
        private static readonly Layer _mergedLayerCache = new Layer("OperaStandard", @"Merged\OperaStandard");
        /// <summary>
        /// Layer is a struct, so each call returns a copy, and setting its properties leaves the
        /// cached value unchanged.
        /// </summary>
        public static Layer GetMergedLayer()
        {
            return _mergedLayerCache;
        }
    }
}
