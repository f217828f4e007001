/*
 * Runs the metadata merge from the console. Full source and target paths are built under a base
 * folder, MetadataMerger runs over them, and progress is logged. DoMergeAuto takes the layers and
 * target from BuildValues.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Pegasus.Opera3SE.Modules
{
    public static class StackMerge
    {
        public static void DoMerge(string basePath, List<string> sourceLayers, string targetLayer)
        {
            try
            {
                Console.Out.WriteLine($"Merging metadata in: {basePath}");
                foreach (var s in sourceLayers)
                {
                    Console.Out.WriteLine($"Source layer(s): {s}");
                }
                Console.Out.WriteLine($"Target layer:    {targetLayer}");

                // Source order is kept, so the last entry is the highest layer and its content
                // wins in the merged output.
                var sb = sourceLayers.Select(x => Path.Combine(basePath, x)).ToArray();
                var tb = Path.Combine(basePath, targetLayer);

                // The merger strips each source path's length plus one character from the files it
                // finds, so these paths should not end with a separator.
                var m = new MetadataMerger(sb, tb);
                m.DoMerge();

                Console.Out.WriteLine("Metadata merge completed");
            }
            catch (Exception e)
            {
                // Any exception is written to standard error and not rethrown, so DoMerge returns
                // normally either way. Files already written to the target stay in place.
                Console.Error.WriteLine("ERROR during metadata merge.");

                Console.Error.WriteLine(e.Message);
                Console.Error.WriteLine(e.StackTrace);
                foreach (var x in e.Data.Keys)
                {
                    Console.Error.WriteLine($"{x}={e.Data[x]}");
                }
            }
        }
        public static void DoMergeAuto(string basePath)
        {
            // With base folder B, the sources become B\Extracted, B\SEMetadata\OperaSECore and
            // B\SEMetadata\XRLCore, and the target becomes B\Merged\OperaStandard.
            var layerLocations = BuildValues.GetStackToMergeList().Select(l => l.Location).ToList();
            var targetLayerLocation = BuildValues.GetMergedLayer().Location;

            DoMerge(basePath, layerLocations, targetLayerLocation);
        }
    }
}
