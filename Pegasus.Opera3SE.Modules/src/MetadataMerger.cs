using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;

namespace Pegasus.Opera3SE.Modules
{
    ///<summary>
    /// Merges all files in a series of layers,
    /// file by file;
    /// For XML:
    /// ***********************
    /// attributes are preserved/overwritten from each higher set
    /// node text is overwritten where found in higher set
    /// occurences of entirely new Xpaths added
    /// deleted nodes not handled
    /// seeding.cells - nameandvalue pairs deduped after concatenating the string.
    /// If no deep copy required it just copies the whole file.
    /// ***********************
    /// For other files, overwriting copy 
    ///</summary>
    internal class MetadataMerger
    {
        private readonly string[] _sourceBases;
        private readonly string _targetBase;

        private XmlDocument _workingCopy;

        public MetadataMerger(string[] sourceBases, string targetBase)
        {
            _sourceBases = sourceBases;
            _targetBase = targetBase;
        }

        public void DoMerge()
        {
            // Distinct is needed because a file present in several layers is listed once per
            // layer, and each file must be merged only once.
            foreach (var sourceFile in DetermineAllSourceFiles().Distinct())
            {
                ProcessFile(sourceFile);
            }
        }

        private void ProcessFile(string fileName)
        {
            // Only the .xml extension, in any case, is merged node by node; every other file is
            // copied whole.
            if (Path.GetExtension(fileName).ToLowerInvariant() == ".xml")
            {
                DoXMLMerge(fileName);
            }
            else
            {
                DoOverwrite(fileName);
            }
        }

        private void DoOverwrite(string fileName)
        {
            // fileName is relative to each layer root, so the same path locates it in every layer
            // and in the target.
            var toPath = Path.Combine(_targetBase, fileName);
            // ensure folder structure is there - don't want to have to do EnsureFolder for every files all the time
            Directory.CreateDirectory(Path.GetDirectoryName(toPath));

            // wipe any pre-existing file
            if (File.Exists(toPath))
            {
                File.Delete(toPath);
            }
            //go from the highest level to the lowest
            for (var li = _sourceBases.Length - 1; li >= 0; li--)
            {
                var fromPath = Path.Combine(_sourceBases[li], fileName);
                if (File.Exists(fromPath))
                {
                    File.Copy(fromPath, toPath);
                    return;
                }
            }
        }

        private List<string> DetermineAllSourceFiles()
        {
            var sourceFiles = new List<string>();
            foreach (var sb in _sourceBases)
            {
                // The extra 1 drops the separator after the layer root, so "Base\a\b.xml" becomes
                // "a\b.xml"; a root passed with a trailing separator would lose one more
                // character.
                var prefixLength = sb.Length + 1;
                sourceFiles.AddRange(Directory.GetFiles(sb, "*.*", SearchOption.AllDirectories)
                    .Select(x => x.Substring(prefixLength)));
            }
            return sourceFiles;
        }

        private void DoXMLMerge(string fileName)
        {
            // Reset per file, because the working copy is shared by TraverseNodes.
            _workingCopy = null;
            var toPath = Path.Combine(_targetBase, fileName);
            // ensure folder structure is there -  merging files in rather than replacing them
            Directory.CreateDirectory(Path.GetDirectoryName(toPath));
            // wipe any pre-existing file
            if (File.Exists(toPath))
            {
                File.Delete(toPath);
            }
            //go from the lowest to the highest level
            for (var li = 0; li < _sourceBases.Length; li++)
            {
                var nextFromPath = Path.Combine(_sourceBases[li], fileName);
                if (File.Exists(nextFromPath))
                {
                    //or-if we have found the first one, we either copy (shallow - copy all)
                    //or deep-load it (if it may need to be merged with subsequent layers)
                    if (_workingCopy == null)
                    {
                        // Loading the XML is needed only when a higher layer will merge into it;
                        // otherwise a plain copy keeps the file byte for byte.
                        if (FileExistsInHigherLayers(li, fileName))
                        {
                            _workingCopy = new XmlDocument();
                            _workingCopy.Load(nextFromPath);
                            continue;
                        }
                        File.Copy(nextFromPath, toPath);
                        break;
                    }
                    // carry on comparing and possibly mergign subsequent files
                    var nextDocument = new XmlDocument();
                    nextDocument.Load(nextFromPath);
                    // Each higher layer is folded into the working copy in turn, so the last layer
                    // to touch a node decides its value.
                    TraverseNodes(nextDocument.ChildNodes, "");
                }
            }
            // Null here when the file was copied directly, so nothing more is written.
            _workingCopy?.Save(toPath);
        }

        private bool FileExistsInHigherLayers(int level, string fileName)
        {
            for (var li = level+1; li < _sourceBases.Length; li++)
            {
                var fromPath = Path.Combine(_sourceBases[li], fileName);
                if (File.Exists(fromPath))
                {
                    return true;
                }
            }
            return false;
        }

        private void TraverseNodes(XmlNodeList overrideNodes, string currentXpath)
        {
            foreach (XmlNode overrideNode in overrideNodes)
            {
                if (overrideNode.NodeType == XmlNodeType.XmlDeclaration || overrideNode.NodeType == XmlNodeType.Comment)
                {
                    continue;
                }
                // Text nodes and childless elements are leaves; everything else is matched by path
                // and recursed into.
                if ((overrideNode.Name == "#text") || !overrideNode.HasChildNodes)
                {
                    //leaf nodes are expected to be either,
                    //a text-only node
                    if (overrideNode.Name == "#text")
                    {
                        var baseNode = _workingCopy.SelectSingleNode(currentXpath);
                        // Cells text is merged pair by pair instead of replaced, so higher layers
                        // can add or change single cells.
                        if (currentXpath.EndsWith("/Cells"))
                        {
                            // Assumes the element holding this text already exists in the working
                            // copy; a missing one makes baseNode null.
                            baseNode.InnerText = SeedingCellsNodeMerge(baseNode.InnerText, overrideNode.Value);
                        }
                        else
                        {
                            baseNode.InnerText = overrideNode.Value;
                        }
                        continue;
                    }
                    //or an empty element with or without attributes
                    var overrideNodePath = currentXpath + "/" + overrideNode.Name;
                    var baseLeafNode = _workingCopy.SelectSingleNode(overrideNodePath);
                    if (baseLeafNode == null)
                    {
                        // A leaf missing from the working copy is imported with its attributes and
                        // appended under the current parent.
                        _workingCopy.SelectSingleNode(currentXpath).AppendChild(_workingCopy.ImportNode(overrideNode, true));
                        _workingCopy.SelectSingleNode(currentXpath + "/" + overrideNode.Name).InnerText = overrideNode.Value;
                    }
                    else
                    {
                        // Overwrites the base leaf's text with the override's Value, or an empty
                        // string when that is null.
                        baseLeafNode.InnerText = overrideNode.Value ?? string.Empty;
                        MergeAttributes(baseLeafNode, overrideNode);
                    }
                }
                else
                {
                    var nextXPath = currentXpath + "/" + overrideNode.Name;
                    // Only an id attribute in first position narrows the path, so repeated
                    // siblings with ids are told apart; others match the first sibling of that
                    // name.
                    if (overrideNode.Attributes?.Count > 0 && overrideNode.Attributes[0].Name == "id")
                    {
                        nextXPath += "[@id='" + overrideNode.Attributes[0].Value + "']";
                    }
                    //is this node already there
                    //yes:  traverse sub-node
                    //no: add it and skip
                    if (_workingCopy.SelectSingleNode(nextXPath) == null)
                    {
                        // A missing element is added with its whole subtree, so nothing under it
                        // needs traversing.
                        _workingCopy.SelectSingleNode(currentXpath).AppendChild(_workingCopy.ImportNode(overrideNode, true));
                    }
                    else
                    {
                        MergeAttributes(_workingCopy.SelectSingleNode(nextXPath), overrideNode);
                        TraverseNodes(overrideNode.ChildNodes, nextXPath);
                    }
                }
            }
        }

        /// <summary>
        /// Copies each attribute of the override node onto the base node, replacing same-named ones.
        /// </summary>
        private void MergeAttributes(XmlNode baseNode, XmlNode overrideNode)
        {
            if (overrideNode.Attributes == null || baseNode.Attributes == null)
            {
                return;
            }
            foreach (XmlAttribute attribute in overrideNode.Attributes)
            {
                baseNode.Attributes.SetNamedItem(_workingCopy.ImportNode(attribute, true));
            }
        }

        /// <summary>
        /// Merges "]![" delimited name=value pairs: a pair whose name already exists replaces the
        /// first match in place, and new names are appended in order.
        /// </summary>
        private string SeedingCellsNodeMerge(string originalCells, string overridingCells)
        {
            var delim = new[] { "]![" };
            var originals = originalCells.Split(delim, System.StringSplitOptions.RemoveEmptyEntries).ToList();
            var overriddens = overridingCells.Split(delim, System.StringSplitOptions.RemoveEmptyEntries);
            foreach (var overridden in overriddens)
            {
                var newNameAndValue = overridden.Split('=');
                // The "=" suffix stops a name from matching another name it is a prefix of, e.g.
                // "A" against "AB=1".
                if (originals.Any(x => x.StartsWith(newNameAndValue[0]+"=")))
                {
                    var idx = originals.FindIndex(x=>x.StartsWith(newNameAndValue[0] + "="));
                    originals[idx] = overridden;
                }
                else
                {
                    originals.Add(overridden);
                }
            }
            // The result always starts with the delimiter, even when the original did not.
            return "]!["+string.Join("]![", originals);
                
        }
    }
}
