/*
 * Models a data query in a database: a hidden generated id, name, verbose name, caption, primary
 * table and module, plus flags for a SQL Server view, a top-N limit, distinct rows, deleted rows,
 * visibility and exclusion. The query sits in its parent DDDatabaseModel's DataQueries list and
 * owns three child lists, Fields, SequenceFields and Permissions. The base class reaches these
 * lists through the keys in ChildModelNames and creates new children by key in
 * GetNewChildElementModel. Saves go to the parent database, validation keeps the name and verbose
 * name unique per database, and the lowercased verbose name forms the SQL Server view name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.DataDictionaryHelper.Constants;
using Pegasus.Opera3SE.DataDictionaryHelper.Helpers;

namespace Pegasus.Opera3SE.DataDictionaryHelper.Models
{
    public class DDDataQueryModel : BaseModel
    {
        #region Overrides

        /// <summary>
        /// The generated DataQueryId, not the name, serves as the id.
        /// </summary>
        public override string GetElementId()
        {
            return this[DataQueryElement.DataQueryId].Value;
        }

        #endregion

        #region Constructors / Initialisation

        public DDDataQueryModel() 
        { 
            Initialise(); 
        }

        public DDDataQueryModel(DDDatabaseModel parentDatabase)
        {
            Initialise();
            ParentDatabase = parentDatabase;
        }

        private void Initialise()
        {
            // Users never see or edit the id; SetDefaultModelValues fills it in.
            AddModelElement(DataQueryElement.DataQueryId.ToString(), "Data query id")
                .WithElementType(ElementValueType.Text)
                .WithRequired(true)
                .WithUserEditibility(UserEditableTypes.AlwaysReadOnly)
                .WithVisibility(VisibilityTypes.AlwaysHidden);
            AddModelElement(DataQueryElement.Name.ToString(), "Name")
                .WithElementType(ElementValueType.Text)
                .WithMaximumLength(100)
                .WithRequired(true)
                .InSection(string.Empty, 1);                      
            AddModelElement(DataQueryElement.VerboseName.ToString(), "Verbose name")
                .WithElementType(ElementValueType.Text)
                .WithRequired(true)
                .WithTextPattern(ElementTextPattern.PropertyOrClassName)
                .WithUserEditibility(UserEditableTypes.ReadOnlyWhenSealed)
                .InSection(string.Empty, 2);
            AddModelElement(DataQueryElement.Caption.ToString(), "Caption")
                .WithElementType(ElementValueType.Text)
                .WithRequired(true)
                .InSection(string.Empty, 3);                     
            // The primary table choices come from the parent database through
            // RefreshDynamicShortlistData, and the field is marked read-only once the query is no
            // longer new.
            AddModelElement(DataQueryElement.PrimaryTable.ToString(), "Primary table")
                .WithElementType(ElementValueType.Text)
                .WithRequired(true)
                .WithDynamicShortlist(DynamicShortlistTypes.TableList, false)
                .WithUserEditibility(UserEditableTypes.ReadOnlyUnlessNew)
                .InSection(string.Empty, 4);
            AddModelElement(DataQueryElement.Module.ToString(), "Module")
                .WithElementType(ElementValueType.Text)
                .WithShortlist(Pegasus.Opera3SE.DataDictionaryHelper.Constants.Modules.GetAllModuleNames())
                .InSection(string.Empty, 5);
            AddModelElement(DataQueryElement.SQLServerView.ToString(), "Create SQL Server View")
                .WithElementType(ElementValueType.Boolean)
                .WithDefaultValue("No")
                .WithRequired(true)
                .InSection(string.Empty, 6);
            // The top-records value has a minimum of 1 but is not marked required.
            AddModelElement(DataQueryElement.TopRecords.ToString(), "Include top x records")
                .WithElementType(ElementValueType.Integer)
                .WithMinimumValue(1)
                .InSection(string.Empty, 7);
            AddModelElement(DataQueryElement.DistinctRecords.ToString(), "Distinct records")
                .WithElementType(ElementValueType.Boolean)
                .WithDefaultValue("No")
                .WithRequired(true)
                .InSection(string.Empty, 8);
            AddModelElement(DataQueryElement.IncludeDeletedRecords.ToString(), "Include deleted records")
                .WithElementType(ElementValueType.Boolean)
                .WithDefaultValue("No")
                .WithRequired(true)
                .InSection(string.Empty, 9);
            AddModelElement(DataQueryElement.DefaultVisibility.ToString(), "Default visibility")
                .WithElementType(ElementValueType.Text)
                .WithDefaultValue("Hidden")
                .WithRequired(true)
                .WithShortlist(Pegasus.Opera3SE.DataDictionaryHelper.Constants.ReportingVisibilityTypes.GetAllTypes())
                .InSection(string.Empty, 10);
            AddModelElement(DataQueryElement.Exclude.ToString(), "Exclude in Opera 3 SE")
                 .WithElementType(ElementValueType.Boolean)
                 .WithDefaultValue("No")
                 .WithRequired(true)
                 .InSection(string.Empty, 11);
        }
        #endregion

        #region Public Properties

        public List<DDDataQueryFieldModel> Fields { get; set; } = new List<DDDataQueryFieldModel>();

        public List<DDDataQuerySequenceFieldModel> SequenceFields { get; set; } = new List<DDDataQuerySequenceFieldModel>();

        public List<DDItemPermissionModel> Permissions { get; set; } = new List<DDItemPermissionModel>();

        #endregion

        #region Model Elements

        public DDElementModel this[DataQueryElement element]
        {
            get { return this[element.ToString()]; }
            set { this[element.ToString()] = value; }
        }

        #endregion

        #region Abstract Class Implementations

        protected override string ParentElementName { get { return "DataQuery"; } }


        /// <summary>
        /// Builds "DataQuery" followed by a new GUID with its hyphens stripped, giving 9 + 32 = 41
        /// characters, so each call produces a fresh id.
        /// </summary>
        public override void SetDefaultModelValues()
        {
            this[DataQueryElement.DataQueryId].SetValue("DataQuery" + System.Guid.NewGuid().ToString().Replace("-", string.Empty), false, false, false);
        }

        /// <summary>
        /// Refreshes only the primary table list, and only when a parent database is set; this
        /// override does not call the base refresh.
        /// </summary>
        public override void RefreshDynamicShortlistData()
        {
            if (ParentDatabase != null)
                this[DataQueryElement.PrimaryTable].RefreshDynamicShortlistFromDatabase(ParentDatabase);
        }

        /// <summary>
        /// Only the exact text "Yes" counts as excluded; the default is "No".
        /// </summary>
        public override bool IsExcluded()
        {
            return this[DataQueryElement.Exclude].Value == "Yes";
        }

        #endregion

        #region Parent Property

        public DDDatabaseModel ParentDatabase { get; private set; }
        /// <summary>
        /// parentModel must be a DDDatabaseModel or the cast throws; when addToParentItemCollection
        /// is true it must also be non-null, because this query is appended to its DataQueries.
        /// </summary>
        public override void SetParent(BaseModel parentModel, bool addToParentItemCollection = true)
        {
            ParentDatabase = (DDDatabaseModel)parentModel;
            if (addToParentItemCollection)
                ParentDatabase.DataQueries.Add(this);
        }

        public override void RemoveFromParent()
        {
            if (ParentDatabase != null && ParentDatabase.DataQueries.Contains(this))
                ParentDatabase.DataQueries.Remove(this);
        }

        #endregion

        #region Child Models
        /// <summary>
        /// The keys come from ChildModelNames and match the cases in GetNewChildElementModel. Each
        /// list is a copy, so the base class cannot change Fields, SequenceFields or Permissions
        /// through it.
        /// </summary>
        protected override List<KeyValuePair<string, List<BaseModel>>> GetAllChildCollections()
        {
            return new List<KeyValuePair<string, List<BaseModel>>>
            {
                new KeyValuePair<string, List<BaseModel>>(ChildModelNames.Fields, Fields.ConvertAll(e => (BaseModel)e).ToList()),
                new KeyValuePair<string, List<BaseModel>>(ChildModelNames.SequenceFields, SequenceFields.ConvertAll(e => (BaseModel)e).ToList()),
                new KeyValuePair<string, List<BaseModel>>(ChildModelNames.Permissions, Permissions.ConvertAll(e => (BaseModel)e).ToList())
            };
        }

        /// <summary>
        /// Field and sequence children get this query as their parent through their constructors; a
        /// permission is built with no link back to the query. An unknown name, or null, falls to
        /// the default case and creates a field.
        /// </summary>
        protected override BaseModel GetNewChildElementModel(string elementModelName)
        {
            switch (elementModelName)
            {
                case ChildModelNames.Fields:
                    DDDataQueryFieldModel dataQueryFieldModel = new DDDataQueryFieldModel(this);
                    Fields.Add(dataQueryFieldModel);
                    return dataQueryFieldModel;
                case ChildModelNames.SequenceFields:
                    DDDataQuerySequenceFieldModel dataQuerySequenceFieldModel = new DDDataQuerySequenceFieldModel(this);
                    SequenceFields.Add(dataQuerySequenceFieldModel);
                    return dataQuerySequenceFieldModel;
                case ChildModelNames.Permissions:
                    DDItemPermissionModel itemPermissionModel = new DDItemPermissionModel();
                    Permissions.Add(itemPermissionModel);
                    return itemPermissionModel;
                default:
                    DDDataQueryFieldModel defaultDataQueryFieldModel = new DDDataQueryFieldModel(this);
                    Fields.Add(defaultDataQueryFieldModel);
                    return defaultDataQueryFieldModel;
            }
        }

        /// <summary>
        /// The sequence key is "Sequence", not "SequenceFields"; both methods above depend on these
        /// exact strings.
        /// </summary>
        private static class ChildModelNames
        {
            public const string Fields = "Fields";
            public const string SequenceFields = "Sequence";
            public const string Permissions = "Permissions";
        }
        #endregion     

        #region Save State
        /// <summary>
        /// When saving is suspended, the database is not called and the suspended result is
        /// returned. With no parent database, an error result is returned instead of an exception.
        /// </summary>
        internal override SaveToFileResult SaveModelChanges(bool forceSaveAll = false)
        {
            SaveToFileResult saveToFileResult = null;

            if (ParentDatabase != null)
            {
                if (!IsSaveToFileSuspended)
                    saveToFileResult = ParentDatabase.SaveModelChanges(forceSaveAll);
                else
                    saveToFileResult = SaveToFileSuspendedResult();
            }
            else
            {
                saveToFileResult = new SaveToFileResult();
                saveToFileResult.AddError("Cannot save file since the parent table is null");
            }

            return saveToFileResult;
        }

        #endregion

        #region Model Validation
        /// <summary>
        /// Both checks run whatever the base result. Each compares lowercased values across all of
        /// the database's DataQueries except this query. Example: an existing query named "Sales"
        /// makes "SALES" invalid and adds one message; a clash on both the name and the verbose
        /// name adds two.
        /// </summary>
        public override bool IsModelValid(List<string> errorMessages, bool includeAttributeValidation = true)
        {
            bool result = base.IsModelValid(errorMessages, includeAttributeValidation);

            if (ParentDatabase != null && ParentDatabase.DataQueries.Any(q => q[DataQueryElement.Name].Value.ToLower() == this[DataQueryElement.Name].Value.ToLower() && q != this))
            {
                errorMessages.Add(IsModelValidMessage(this[DataQueryElement.Name], $"Must be unique for this database"));
                result = false;
            }

            if (ParentDatabase != null && ParentDatabase.DataQueries.Any(q => q[DataQueryElement.VerboseName].Value.ToLower() == this[DataQueryElement.VerboseName].Value.ToLower() && q != this))
            {
                errorMessages.Add(IsModelValidMessage(this[DataQueryElement.VerboseName], $"Must be unique for this database"));
                result = false;
            }

            return result;
        }

        #endregion

        #region Child Item Operations

        /// <summary>
        /// Permission children are taken out of Permissions here before the base deletion runs; a
        /// permission that is not in the list is passed on unchanged. Other child types go straight
        /// to the base.
        /// </summary>
        internal override bool DeleteChildItem(BaseModel childItem, CoreClasses.ProcessFeedback feedback, bool doSaveChanges = true)
        {           
            if (childItem is DDItemPermissionModel)
            {
                DDItemPermissionModel itemPermission = (DDItemPermissionModel)childItem;
                if (Permissions.Contains(itemPermission))
                    Permissions.Remove(itemPermission);
            }
           
            return base.DeleteChildItem(childItem, feedback, doSaveChanges);
        }

        #endregion

        #region Helper Functions
        public static string GetSqlserverViewNamePrefix()
        {
            return "opera_se_view_"; 
        }

        /// <summary>
        /// Example: the verbose name "SalesByMonth" gives "opera_se_view_salesbymonth". The
        /// case-insensitive verbose name check in IsModelValid keeps two queries in one database
        /// from producing the same view name.
        /// </summary>
        public string GetSqlServerViewName()
        {
            return $"{GetSqlserverViewNamePrefix()}{this[DataQueryElement.VerboseName].Value.ToLower()}";
            
        }
        #endregion
    }
}
