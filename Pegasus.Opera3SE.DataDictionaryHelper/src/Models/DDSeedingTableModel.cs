/*
 * Holds the seed rows for one table and keeps them in step with XML files named after the table,
 * one per metadata project. Loading reads each project's file in turn and then the live project's
 * file, passing every file found to LoadDDFromXml and updating Origin to record where the data
 * came from. Saving writes only to the live project's file, and deleting the model removes only
 * that file. ContentsHash joins a hash of each project's file, so comparing two values shows
 * whether any of those files changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.DataDictionaryHelper.Helpers;
using System.IO;
using System.Xml;
using Pegasus.Opera3SE.DataDictionaryHelper.ExtensionMethods;
using Pegasus.Opera3SE.DataDictionaryHelper.CoreClasses;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;

namespace Pegasus.Opera3SE.DataDictionaryHelper.Models
{
    public class DDSeedingTableModel : BaseModel
    {
        #region Overrides

        public const string ColumnDelimiter = "|";

        public override string GetElementId()
        {
            return "SeedTable";
        }

        #endregion

        #region Properties

        /// <summary>
        /// Row models are appended here both by callers and by GetNewChildElementModel while XML is
        /// being loaded.
        /// </summary>
        public List<DDSeedingRowModel> Rows { get; set; } = new List<DDSeedingRowModel>();

        #endregion

        #region Constructors

        /// <summary>
        /// The parent table is optional, but without it the table and database names resolve to
        /// empty strings and so does the file name.
        /// </summary>
        public DDSeedingTableModel(DDTableModel parentTable = null)
        {
            ParentTable = parentTable;
        }

        #endregion

        #region Overridden Members

        protected override string ParentElementName { get { return "SeedTable"; } }

        #endregion

        #region Properties

        public DDTableModel ParentTable { get; set; }

        #endregion

        #region Overridden Methods

        /// <summary>
        /// Exposes Rows as the single child collection, keyed by the property name "Rows", so the
        /// base class can walk the rows generically.
        /// </summary>
        protected override List<KeyValuePair<string, List<BaseModel>>> GetAllChildCollections()
        {
            return new List<KeyValuePair<string, List<BaseModel>>>
            {
                new KeyValuePair<string, List<BaseModel>>(nameof(Rows), Rows.ConvertAll<BaseModel>(e => e).ToList()),
            };
        }

        /// <summary>
        /// Every element name creates a new row, because seed tables have only one kind of child;
        /// the row is added to Rows before it is returned so that later loading fills a row already
        /// attached to this table.
        /// </summary>
        protected override BaseModel GetNewChildElementModel(string elementModelName)
        {
            switch (elementModelName)
            {
                default:
                    var newRow = new DDSeedingRowModel(this);
                    Rows.Add(newRow);
                    return newRow;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The live project is read last, after every other metadata project, so its Origin
        /// handling sees the result of the earlier loads; the result is always true.
        /// </summary>
        public bool LoadFromFile()
        {
            // Load from metadata projects
            DataDictHelper.AllMetadataProjects.ForEach(d =>
                {
                    LoadFromFile(d, false);
                });

            LoadFromFile(DataDictHelper.LiveMetadataProject, true);
            return true;
        }

        /// <summary>
        /// Builds "&lt;seeding folder for the database&gt;\&lt;table name&gt;.xml"; for a table
        /// named ABC the file is ABC.xml in the folder that SeedingTables maps to the parent
        /// database's name.
        /// </summary>
        private string GetModelFilename(MetadataFolders dataDictionary)
        {
            return Path.Combine(dataDictionary.SeedingTables[GetDatabaseName()], GetTableName()+".xml");
        }

        /// <summary>
        /// Files that exist update Origin before their content is loaded: the live project marks
        /// LiveDataDictionary only when no origin has been set yet, an unsealed project marks
        /// UnsealedParentDataDictionary, and a sealed one marks SealedParentDataDictionary.
        /// </summary>
        private void LoadFromFile(MetadataFolders dataDictionary, bool isLiveProject)
        {
            var filename = GetModelFilename(dataDictionary);
            if (File.Exists(filename))
            {
                // Create Xml document and get node list
                var xdoc = new XmlDocument();
                xdoc.Load(filename);

                if (isLiveProject && Origin == ModelOrigin.NotSpecified)
                {
                    Origin = ModelOrigin.LiveDataDictionary;
                }

                //Only set origins if the model has not already been changed in the live project
                if (!isLiveProject && !dataDictionary.IsSealedMetadataProject)
                {
                    Origin = ModelOrigin.UnsealedParentDataDictionary;
                }

                if (!isLiveProject && dataDictionary.IsSealedMetadataProject)
                {
                    Origin = ModelOrigin.SealedParentDataDictionary;
                }
                LoadDDFromXml(xdoc.ChildNodes[0], dataDictionary);
            }
            else
            {
                //Check for case when model has been deleted from unsealed project and the model already loaded from the 
                //sealed parent project
                if (!isLiveProject && dataDictionary.IsSealedMetadataProject && Origin == ModelOrigin.UnsealedParentDataDictionary)
                {
                    Origin = ModelOrigin.SealedParentDataDictionary;
                }
            }
        }

        /// <summary>
        /// When saving is suspended nothing is written and the suspended result is returned;
        /// otherwise the live project's file is rewritten before the base class records the save.
        /// </summary>
        internal override SaveToFileResult SaveModelChanges(bool forceSaveAll = false)
        {
            if (!IsSaveToFileSuspended)
            {
                var xdoc = new XmlDocument();
                GetLiveDDXml(xdoc, forceSaveAll);
                xdoc.SaveAsMetadata(GetModelFilename(DataDictHelper.LiveMetadataProject));
                return base.SaveModelChanges(forceSaveAll);
            }

            return SaveToFileSuspendedResult();
        }

        /// <summary>
        /// Each missing file contributes an empty string, so the value is empty when no project
        /// holds a file for this table.
        /// </summary>
        public string ContentsHash
        {
            get
            {
                var hash = string.Empty;

                DataDictHelper.AllMetadataProjects.ForEach(d =>
                    {
                        hash += GetContentsHash(d);
                    });

                hash += GetContentsHash(DataDictHelper.LiveMetadataProject);

                return hash;
            }
        }

        private string GetContentsHash(MetadataFolders dataDictionary)
        {
            var hash = string.Empty;

            var filename = GetModelFilename(dataDictionary);
            if (File.Exists(filename))
            {
                var xdoc = new XmlDocument();
                xdoc.Load(filename);
                hash = GetContentsHash(xdoc);
            }

            return hash;
        }

        private string GetContentsHash(XmlDocument document)
        {
            // The document is canonicalised before hashing, so equivalent XML written with
            // different attribute order or quoting gives the same hash.
            var xml = new XmlDsigC14NTransform();
            xml.LoadInput(document);
            var output = (Stream)xml.GetOutput(typeof(Stream));
            var hash = Convert.ToBase64String(SHA1.Create().ComputeHash(output));
            output.Close();
            // SHA-1 gives 20 bytes, which is 28 Base64 characters ending in one '='; removing it
            // leaves 27 characters, and '/' becomes '&' in the result.
            return hash.Replace("=", string.Empty).Replace('/', '&');
        }

        /// <summary>
        /// Walks up through the parent table recursively, so the result is true for the table and
        /// for any model above it.
        /// </summary>
        public override bool IsAncestorOf(BaseModel model)
        {
            return ParentTable != null && (ParentTable == model || ParentTable.IsAncestorOf(model));
        }

        /// <summary>
        /// Removes the named cell from every row and then asks each row to rebuild its model values
        /// from the changed cell collection.
        /// </summary>
        public void DeleteField(string fieldName)
        {
            foreach (DDSeedingRowModel row in Rows)
            {
                row.CellValueCollection.DeleteCell(fieldName);
                row.UpdateModelCellValues();
            }
        }

        /// <summary>
        /// The live project's file is deleted only after the base class succeeds; files in other
        /// metadata projects are left alone, and a failed delete is reported through the feedback
        /// and makes the result false.
        /// </summary>
        internal override bool DeleteMyReferences(BaseModel itemBeingDeleted, ProcessFeedback feedback)
        {
            var retVal = base.DeleteMyReferences(itemBeingDeleted, feedback);

            if (retVal)
            {
                var filename = GetModelFilename(DataDictHelper.LiveMetadataProject);
                if (File.Exists(filename))
                {
                    try
                    {
                        File.Delete(filename);
                    }
                    catch (Exception e)
                    {
                        feedback.AddException(string.Format("Cannot delete file '{0}'. Reason: {1}", filename, e.Message));
                        retVal = false;
                    }
                }
            }

            return retVal;
        }

        public string GetTableName()
        {
            // Returns an empty string when there is no parent table.
            return ParentTable?[TableElement.TableName].Value ?? string.Empty;
        }

        public string GetDatabaseName()
        {
            // Returns an empty string when either the parent table or its database is missing.
            return ParentTable?.ParentDatabase?[DatabaseElement.Name].Value ?? string.Empty;
        }

        #endregion
    }
}
