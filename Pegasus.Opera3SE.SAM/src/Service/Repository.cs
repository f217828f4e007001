/*
 * Keeps the navigation tree in a static field after the first load from the XML file; later reads
 * return that same object unless a reload is asked for, and a save writes the tree and replaces
 * the cache.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using Pegasus.Opera3SE.SAM.Models;
using Pegasus.Opera3SE.SAM.ViewModels;

namespace Pegasus.Opera3SE.SAM.Service
{
    /// <summary>
    /// Reads and saves the navigation tree (ConfigObjectTree.xml beside the program). The tree
    /// read last is kept; reIntialize reads the file again.
    /// </summary>
    public static class Repository
    {
        private const string ConfigFileName = "ConfigObjectTree.xml";

        private static NodeModel _rootNode;

        private static string ConfigFilePath => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigFileName);

        public static NodeModel ReadConfigXMLFile(bool reIntialize)
        {
            if (_rootNode == null || reIntialize)
            {
                var serializer = new XmlSerializer(typeof(NodeModel));
                // If the file is missing or unreadable this throws before the assignment, so the
                // earlier cached tree stays.
                using (var stream = File.OpenRead(ConfigFilePath))
                {
                    _rootNode = (NodeModel)serializer.Deserialize(stream);
                }
            }
            return _rootNode;
        }

        public static void SaveConfigXMLFile(NodeViewModel rootNode)
        {
            var serializer = new XmlSerializer(typeof(NodeModel));
            using (var stream = File.Create(ConfigFilePath))
            {
                serializer.Serialize(stream, rootNode.Node);
            }
            // The cache is replaced only after Serialize returns, so a failed write leaves the old
            // tree cached.
            _rootNode = rootNode.Node;
        }
    }
}
