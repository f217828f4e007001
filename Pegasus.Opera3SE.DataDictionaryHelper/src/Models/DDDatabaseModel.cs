/*
 * Models one database in the data dictionary. It holds elements for name, client container, client
 * stored procedures and comments, plus child lists of table joins, linked databases and data
 * queries. Loading applies the database's root XML file from each metadata project in turn and
 * then from the live project; saving writes only to the live project's file. Tables and SQL
 * scripts are not kept in child lists: tables are fetched by name through DataDictHelper on each
 * request, and the SQL script list is fetched once and kept. Validation can include or leave out
 * tables and joins, and the database itself can never be deleted.
 */
using Pegasus.Opera3SE.DataDictionaryHelper.CoreClasses;
using Pegasus.Opera3SE.DataDictionaryHelper.ExtensionMethods;
using Pegasus.Opera3SE.SQLServerDataHelper;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace Pegasus.Opera3SE.DataDictionaryHelper.Models
{
    public class DDDatabaseModel : BaseModel
    {
        /// <summary>
        /// Filled on the first read of SQLScripts and reused after that.
        /// </summary>
        private IReadOnlyCollection<DDSqlScriptModel> _sqlScripts;

        #region Child Models Names

        /// <summary>
        /// These keys are shared by GetAllChildCollections and GetNewChildElementModel, so each
        /// collection's name must match in both places.
        /// </summary>
        private static class ChildModelNames
        {
            public const string TableJoins = "TableJoins";
            public const string LinkedDatabases = "LinkedDatabases";
            public const string DataQueries = "DataQueries";
        }

        #endregion

        #region Child Models

        public List<DDTableJoinModel> TableJoins { get; set; } = new List<DDTableJoinModel>();

        public List<DDLinkedDatabaseModel> LinkedDatabases { get; set; } = new List<DDLinkedDatabaseModel>();

        public List<DDDataQueryModel> DataQueries { get; set; } = new List<DDDataQueryModel>();

        #endregion

        /// <summary>
        /// Leaves the name empty and the parent unset.
        /// </summary>
        public DDDatabaseModel()
        {
            Initialise();
        }

        public DDDatabaseModel(string name = "", DDDataDictionaryRootModel parentDataDictionary = null)
        {
            Initialise();

            if (!string.IsNullOrEmpty(name))
            {
                // An empty or null name leaves the Name element untouched.
                this[DatabaseElement.Name].SetValue(name, false);
            }

            ParentDataDictionary = parentDataDictionary;
        }

        private void Initialise()
        {
            // Add the model elements
            AddModelElement(DatabaseElement.Name.ToString(), "Name")                            .WithElementType(ElementValueType.Text).WithRequired(true).WithUserEditibility(UserEditableTypes.AlwaysReadOnly).InSection(string.Empty, 1);
            // Name and client container are required and never user-editable. Client stored
            // procedures become read-only once the model is sealed.
            AddModelElement(DatabaseElement.ClientContainerName.ToString(), "Client container name").WithElementType(ElementValueType.Text).WithRequired(true).WithUserEditibility(UserEditableTypes.AlwaysReadOnly).InSection(string.Empty, 2);
            AddModelElement(DatabaseElement.ClientStoredProcedures.ToString(), "Client stored procedures").WithElementType(ElementValueType.MultilineText).WithUserEditibility(UserEditableTypes.ReadOnlyWhenSealed).InSection(string.Empty, 3);
            AddModelElement(DatabaseElement.Comments.ToString(), "Comments")                    .WithElementType(ElementValueType.MultilineText).InSection(string.Empty, 4);
        }

        #region Public Methods

        // Define the indexer to allow access to specific data elements
        public DDElementModel this[DatabaseElement element]
        {
            get => base[element.ToString()];
            set => base[element.ToString()] = value;
        }

        public override string GetElementId()
        {
            return this[DatabaseElement.Name].Value;
        }

        public bool ModelLoadedFromFile { get; set; } = false;

        public bool LoadFromFile(bool calculateContentsHash = false)
        {
            string databaseName = this[DatabaseElement.Name].Value;
            // Every metadata project is applied first and the live project last, so the live
            // file's content is loaded after all the others. The lookup uses the current Name, so
            // the name has to be set before this is called.
            DataDictHelper.AllMetadataProjects.ForEach(d => LoadFromFile(d.DatabaseRootFiles[databaseName], d));
            LoadFromFile(DataDictHelper.LiveMetadataProject.DatabaseRootFiles[databaseName], DataDictHelper.LiveMetadataProject);

            ModelLoadedFromFile = true;

            // Always reports success; files that are missing are skipped.
            return true;
        }

        private void LoadFromFile(string fileName, Helpers.MetadataFolders metadataProject)
        {
            // A missing file is skipped silently and the model is left as it was.
            if (System.IO.File.Exists(fileName))
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(fileName);
                // Only the document's first child node is loaded, together with the project it
                // came from.
                LoadDDFromXml(xmlDoc.ChildNodes[0], metadataProject);

                // Records which metadata project this content came from.
                SetModelOrigin(metadataProject, false);
            }
        }

        internal override SaveToFileResult SaveModelChanges(bool forceSaveAll = false)
        {
            if (!IsSaveToFileSuspended)
            {
                // Construct and save live DD file
                XmlDocument liveXmlDoc = new XmlDocument();
                // Only the live project's file is written. The other metadata projects' files are
                // read here but never saved.
                GetLiveDDXml(liveXmlDoc, forceSaveAll);
                string database = this[DatabaseElement.Name].Value;
                string liveFileName = DataDictHelper.LiveMetadataProject.DatabaseRootFiles[database];
                liveXmlDoc.SaveAsMetadata(liveFileName);

                // The base save runs only after the live XML has been written.
                return base.SaveModelChanges(forceSaveAll);
            }
            else
            {
                return SaveToFileSuspendedResult();
            }
        }

        #endregion

        #region Child Collection Definition

        public IReadOnlyCollection<DDSqlScriptModel> SQLScripts
        {
            get
            {
                if (_sqlScripts == null)
                {
                    // Fetched by database name. DDComplexMethodModel.ParentSQLFunction searches
                    // this list to find T-SQL functions.
                    _sqlScripts = DataDictHelper.GetSqlScriptsList(this[DatabaseElement.Name].Value);
                }

                return _sqlScripts;
            }
        }

        protected override List<KeyValuePair<string, List<BaseModel>>> GetAllChildCollections()
        {
            // Each entry is a new list, so changes to it do not reach TableJoins, LinkedDatabases
            // or DataQueries.
            return new List<KeyValuePair<string, List<BaseModel>>>
                    {
                        new KeyValuePair<string, List<BaseModel>>(ChildModelNames.TableJoins, TableJoins.ConvertAll(new System.Converter<DDTableJoinModel, BaseModel>(e => e)).ToList()),
                        new KeyValuePair<string, List<BaseModel>>(ChildModelNames.LinkedDatabases, LinkedDatabases.ConvertAll(new System.Converter<DDLinkedDatabaseModel, BaseModel>(e => e)).ToList()),
                        new KeyValuePair<string, List<BaseModel>>(ChildModelNames.DataQueries, DataQueries.ConvertAll(new System.Converter<DDDataQueryModel, BaseModel>(e => e)).ToList())
                    };
        }

        protected override BaseModel GetNewChildElementModel(string elementModelName)
        {
            switch (elementModelName)
            {
                case ChildModelNames.TableJoins:
                    DDTableJoinModel newChildTable = new DDTableJoinModel(this);
                    TableJoins.Add(newChildTable);
                    return newChildTable;
                case ChildModelNames.LinkedDatabases:
                    DDLinkedDatabaseModel newLinkedDatabase = new DDLinkedDatabaseModel(this);
                    LinkedDatabases.Add(newLinkedDatabase);
                    return newLinkedDatabase;
                case ChildModelNames.DataQueries:
                    DDDataQueryModel newDataQuery = new DDDataQueryModel(this);
                    DataQueries.Add(newDataQuery);
                    return newDataQuery;
                // An unknown name falls back to creating a table join.
                default:
                    DDTableJoinModel newTable = new DDTableJoinModel(this);
                    TableJoins.Add(newTable);
                    return newTable;
            }
        }

        public DDTableModel Tables(string tableName, bool calculateContentsHash = false)
        {
            // Tables is a method, not a stored collection: each call asks DataDictHelper for the
            // named table's definition.
            return DataDictHelper.LoadTableDefinition(this[DatabaseElement.Name].Value, tableName, calculateContentsHash);
        }

        public IReadOnlyCollection<string> GetAllTableNames()
        {
            return DataDictHelper.GetTableList(this[DatabaseElement.Name].Value);
        }

        #endregion

        #region BaseModel overrides

        protected override string ParentElementName => "Database";

        public DDDataDictionaryRootModel ParentDataDictionary { get; set; }

        public override bool IsModelAndChildrenValid(List<string> errorMessages, string errorMessagePrefix)
        {
            // When it is validated from the database level, we have to ignore the table/join validation since the 
            // DataDictionaryManager handles that
            return IsModelAndChildrenValid(errorMessages, errorMessagePrefix, false);
        }

        public bool IsModelAndChildrenValid(List<string> errorMessages, string errorMessagePrefix, bool excludeTableAndJoinValidation)
        {
            bool valid = true;

            if (excludeTableAndJoinValidation == false)
            {

                // Validate this model
                valid = base.IsModelAndChildrenValid(errorMessages, errorMessagePrefix);
            }
            else
            {
                if (string.IsNullOrEmpty(errorMessagePrefix))
                {
                    // With no incoming prefix the result is, for example, "Sales, ". With the
                    // prefix "DD" it becomes "DD Sales, ".
                    errorMessagePrefix = GetModelKeyDisplayText() + ", ";
                }
                else
                {
                    errorMessagePrefix += " " + GetModelKeyDisplayText() + ", ";
                }


                // Validate all dynamic shortlist data (just in case it is based on child data that is being validated here)
                RefreshDynamicShortlistData();

                List<string> errorMessagesChild = new List<string>();

                if (!IsModelValid(errorMessagesChild))
                {
                    errorMessagesChild.ForEach(e => errorMessages.Add(errorMessagePrefix + " " + e));
                    valid = false;
                }

                // Validate child elements
                if (IsNewItem || !string.IsNullOrEmpty(GetElementId()))
                {
                    foreach (KeyValuePair<string, List<BaseModel>> kvp in GetAllChildCollections().Where(c => c.Key != ChildModelNames.TableJoins))
                    {
                        foreach (BaseModel model in kvp.Value)
                        {
                            valid = model.IsModelAndChildrenValid(errorMessages, errorMessagePrefix) && valid;
                        }
                    }
                }
            }

            // Tables receive just this database's display text as their prefix; any prefix passed
            // in is dropped.
            errorMessagePrefix = GetModelKeyDisplayText();

            // Validate all tables (must by all since these may not have loaded when viewed from the DDM)
            if (!excludeTableAndJoinValidation)
            {
                // Every table name is loaded and validated, not only tables that are already open.
                foreach (string tableName in GetAllTableNames())
                {
                    // Placing "&& valid" last means every table is still validated after one
                    // fails.
                    valid = Tables(tableName).IsModelAndChildrenValid(errorMessages, errorMessagePrefix) && valid;
                }
            }


            return valid;
        }

        public override bool IsAncestorOf(BaseModel model)
        {
            return ParentDataDictionary != null && (ParentDataDictionary == model || ParentDataDictionary.IsAncestorOf(model));
        }

        internal override bool CanDeleteMe(BaseModel itemBeingDeleted, ProcessFeedback feedback)
        {
            // Always refuses, for every item, and records the reason in feedback.
            feedback.AddException("Databases cannot be deleted");
            return false;
        }

        internal override bool DeleteChildItem(BaseModel childItem, ProcessFeedback feedback, bool doSaveChanges = true)
        {
            if (childItem is DDSqlScriptModel)
            {
                // SQL scripts are not in any child collection, so a script deletion is reported as
                // successful with nothing changed here.
                return true;
            }
            else
            {
                return base.DeleteChildItem(childItem, feedback, doSaveChanges);
            }
        }

        /// <summary>
        /// Checks that the supplied verbose name is unique amongst all child items (tables, joins and queries)
        /// </summary>
        /// <param name="verboseName"></param>
        /// <param name="exceptionModel"></param>
        /// <returns></returns>
        public DataDictionaryHelperValidationResult ChildVerboseNameIsUnique(string verboseName, BaseModel exceptionModel = null)
        {
            DataDictionaryHelperValidationResult result = new DataDictionaryHelperValidationResult();

            // Every table is loaded through Tables in order to compare its verbose names.
            foreach (string tableName in GetAllTableNames())
            {
                DDTableModel table = Tables(tableName);
                if (table != null)
                {
                    // A table is skipped only when its element id and runtime type both equal
                    // those of exceptionModel. This lets an item being renamed ignore its own
                    // names.
                    if (exceptionModel == null || table.GetElementId() != exceptionModel.GetElementId() || table.GetType().ToString() != exceptionModel.GetType().ToString())
                    {
                        // A name that equals both the singular and the plural form produces two
                        // errors.
                        if (table[TableElement.VerboseSingularName].Value == verboseName)
                        {
                            result.AddError("A table with the " + table[TableElement.VerboseSingularName]. Label.ToLower() + " of '" + verboseName + "' already exists.");
                        }

                        if (table[TableElement.VerbosePluralName].Value == verboseName)
                        {
                            result.AddError("A table with the " + table[TableElement.VerbosePluralName].Label.ToLower() + " of '" + verboseName + "' already exists.");
                        }
                    }
                }
            }

            // Linked databases are compared by Name, and exceptionModel is excluded by reference.
            if (LinkedDatabases.Any(l => l[LinkedDatabaseElement.Name].Value == verboseName && l != exceptionModel))
            {
                result.AddError("A linked database with the name of '" + verboseName + "' already exists");
            }

            return result;
        }

        #endregion



    }
}
