/*
 * Models one data dictionary table. It holds a set of named elements and several child
 * collections. Initialise registers each element with its type, limits, editability and display
 * slot, and creates the child lists. Loading reads the table's XML file from every metadata
 * project and then from the live project into the same model. Saving writes only to the live
 * project file. The parent database is loaded from file on first use when none was supplied, and
 * joins are not stored here: they are filtered from the parent database's join list on each read.
 * Validation, delete checks, verbose-name uniqueness and the join path helpers all build on these
 * collections and the parent database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.DataDictionaryHelper.Constants;
using Pegasus.Opera3SE.DataDictionaryHelper.CoreClasses;
using Pegasus.Opera3SE.DataDictionaryHelper.ExtensionMethods;
using Pegasus.Opera3SE.DataDictionaryHelper.Helpers;
using System.Xml;
using System.IO;

namespace Pegasus.Opera3SE.DataDictionaryHelper.Models
{
    /// <summary>
	/// Represenatation of 'View_Table' model
	/// </summary>
    public class DDTableModel : BaseModel
    {
        #region Fields

        /// <summary>
        /// Set by the constructor or SetParent. When still null, ParentDatabase or Joins fills it
        /// by building a DDDatabaseModel from Database and loading it from file.
        /// </summary>
        private DDDatabaseModel _parentDatabase;
        /// <summary>
        /// Filled only on first read of SeedingData, which also loads the seeding rows from file.
        /// </summary>
        private DDSeedingTableModel _seedingData;

        private const string SupportingFieldPrefix = "Record";

        #endregion Private properties

        #region Public Methods
        /// <summary>
        /// The table's identity is the TableName element, not the TableName property. The two are
        /// set together in the constructor, but only the element is read here, in
        /// GetLiveMetadataFilename and in the join filters.
        /// </summary>
        public override string GetElementId()
        {
            return this[TableElement.TableName].Value;
        }

        #endregion Public Methods

        #region Model Collection Properties


		/// <summary>
		/// PDSDisplayItems and Permissions are created at declaration rather than in Initialise.
		/// Both still take part in GetAllChildCollections, GetNewChildElementModel and HasChanges.
		/// </summary>
		public List<DDPDSDisplayItemModel> PDSDisplayItems { get; set; } = new List<DDPDSDisplayItemModel>();


		public List<DDItemPermissionModel> Permissions { get; set; } = new List<DDItemPermissionModel>();

		#endregion Model Collection Properties

		#region Public Enums/Types

		/// <summary>
		/// These are the display section names. GetAllSections hands them to
		/// RegisterDisplaySections in this order, and each InSection call names one of them
		/// together with a position inside it.
		/// </summary>
		private static class ModelDisplaySections
        {
            public const string Identity = "Identity";
            public const string General = "General";
            public const string Reporting = "Reporting";
            public const string ClientProperties = "Client";
            public const string SeedingPolicy = "Seeding";

            public static string[] GetAllSections()
            {
                return new string[] { Identity, General, Reporting, ClientProperties, SeedingPolicy };
            }
        }

        /// <summary>
        /// Collection keys. GetAllChildCollections pairs each key with its list, and
        /// GetNewChildElementModel switches on the same strings to choose which child type to
        /// create.
        /// </summary>
        private static class ChildModelNames
        {
            public const string PWXServices = "PWXServices";
            public const string ServerIndexes = "ServerIndexes";
            public const string ClientIndexes = "ClientIndexes";
            public const string SeedData = "SeedData";
            public const string CalculatedFields = "CalculatedFields";
            public const string SqlDefinitions = "SqlDefinitions";
            public const string PDSDisplayItems = "PersonalDataSearchDisplayItems";
            public const string Permissions = "Permissions";
        }

        #endregion Enums/Types

        #region Public Constructors

        /// <summary>
        /// Leaves TableName and Database null. The file-based loaders need both set before they are
        /// used, because they build folder and file names from them.
        /// </summary>
        public DDTableModel()
        {
            Initialise();
        }

        /// <summary>
        /// A non-empty tableName seeds the caption and both verbose names from its alphanumeric
        /// form, pluralised and singularised. An empty name leaves those elements at their defaults
        /// but still assigns the empty string to the TableName property.
        /// </summary>
        public DDTableModel(string database = "", string tableName = "", bool addSupportingFieldsAndIndexes = false, DDDatabaseModel parentDatabase = null)
        {
            Initialise();
            if (!string.IsNullOrEmpty(tableName))
            {
                this[TableElement.Caption].SetValue(tableName, false, false, false);
                this[TableElement.VerbosePluralName].SetValue(tableName.ToAlphaNumeric().Plural(), false, false, false);
                this[TableElement.VerboseSingularName].SetValue(tableName.ToAlphaNumeric().Singular(), false, false, false);
            }

            if (!string.IsNullOrEmpty(tableName))
            {
                this[TableElement.TableName].SetValue(tableName, false, false, false);
            }
            TableName = tableName;
            Database = database;
            // A database supplied here stops the ParentDatabase and Joins getters from loading
            // another copy from file.
            _parentDatabase = parentDatabase;

            // Fields must already exist at this point, because Initialise has run above. The
            // supporting items are appended after any other setup.
            if (addSupportingFieldsAndIndexes)
            {
                AddSupportingFieldsAndIndexesToModel();
            }
        }

        /// <summary>
        /// Must run before any indexer access, since this[...] only finds elements registered by
        /// the AddModelElement calls below. Each call takes the TableElement name and a label, then
        /// chains type, limits, editability and finally the section and position.
        /// </summary>
        private void Initialise()
        {
            RegisterDisplaySections(ModelDisplaySections.GetAllSections());

            #region Set model element definitions

            #region Identity

            // The name must satisfy both the SQL Server identifier pattern and the FoxPro table
            // name pattern, and it is capped at 100 characters. It can be edited only while the
            // item is new.
            AddModelElement(TableElement.TableName.ToString(), "Name")
                .WithElementType(ElementValueType.Text)
                .WithMaximumLength(100)
                .WithRequired(true)
                .WithTextPattern(ElementTextPattern.SqlServerIdentifier, ElementTextPattern.FoxproTableName)
                .WithUserEditibility(UserEditableTypes.ReadOnlyUnlessNew)
                .InSection(ModelDisplaySections.Identity, 1);

            AddModelElement(TableElement.VerbosePluralName.ToString(), "Verbose plural name")
                .WithElementType(ElementValueType.Text)
                .WithRequired(true)
                .WithTextPattern(ElementTextPattern.PropertyOrClassName)
                .WithUserEditibility(UserEditableTypes.ReadOnlyWhenSealed)
                .InSection(ModelDisplaySections.Identity, 2);

            AddModelElement(TableElement.VerboseSingularName.ToString(), "Verbose singular name")
                .WithElementType(ElementValueType.Text)
                .WithRequired(true)
                .WithTextPattern(ElementTextPattern.PropertyOrClassName)
                .WithUserEditibility(UserEditableTypes.ReadOnlyWhenSealed)
                .InSection(ModelDisplaySections.Identity, 3);

            // The caption is limited to 20 characters. The constructor copies the raw tableName
            // into it without shortening it.
            AddModelElement(TableElement.Caption.ToString(), "Caption")
                .WithElementType(ElementValueType.Text)
                .WithMaximumLength(20)
                .WithRequired(true)
                .InSection(ModelDisplaySections.Identity, 4);

            AddModelElement(TableElement.Comments.ToString(), "Comments")
                .WithElementType(ElementValueType.MultilineText)
                .InSection(ModelDisplaySections.Identity, 5);

            #endregion Identity

            #region General

            // Although listed with the general elements, Minimal and MandatoryIncludes are both
            // placed in the Client section, each at position 7.
            AddModelElement(TableElement.Minimal.ToString(), "Minimal Fields")
                .WithElementType(ElementValueType.Text)
                .WithMaximumLength(254)
                .InSection(ModelDisplaySections.ClientProperties, 7);

            AddModelElement(TableElement.MandatoryIncludes.ToString(), "Mandatory Includes")
                .WithElementType(ElementValueType.Text)
                .WithMaximumLength(254)
                .InSection(ModelDisplaySections.ClientProperties, 7);

            // The module shortlist is fixed from Modules.GetAllModuleNames when the element is
            // registered. It is not refreshed later.
            AddModelElement(TableElement.Module.ToString(), "Module")
                .WithElementType(ElementValueType.Text)
                .WithShortlist(Modules.GetAllModuleNames())
                .WithUserEditibility(UserEditableTypes.ReadOnlyWhenSealed)
                .WithVisibility(VisibilityTypes.HiddenFromThirdPartyDevelopers)
                .InSection(ModelDisplaySections.General, 1);

            AddModelElement(TableElement.Exclude.ToString(), "Exclude in Opera 3 SE")
                .WithElementType(ElementValueType.Boolean)
                .WithDefaultValue("No")
                .WithRequired(true)
                .WithUserEditibility(UserEditableTypes.ReadOnlyWhenSealed)
                .InSection(ModelDisplaySections.General, 2);

            // Always hidden with a default of "No", so it is not user-facing on the display.
            AddModelElement(TableElement.ExistsInOpera3DataDictionary.ToString(), "Exists in Opera 3 DD")
                .WithElementType(ElementValueType.Boolean)
                .WithDefaultValue("No")
                .WithVisibility(VisibilityTypes.AlwaysHidden)
                .InSection(ModelDisplaySections.General, 3);

            // Stored as a '|' separated list that UpdateKeyFields splits. The default "id" matches
            // the supporting id field added by AddSupportingFieldsAndIndexesToModel.
            AddModelElement(TableElement.UpdateKeyField.ToString(), "Update key field")
                .WithElementType(ElementValueType.MultiTextValue)
                .WithDefaultValue("id")
                .WithRequired(true)
                .WithUserEditibility(UserEditableTypes.AlwaysResetOnly)
                .InSection(ModelDisplaySections.General, 4);

            // The shortlist is filled from this table's fields by RefreshDynamicShortlistData.
            AddModelElement(TableElement.DisplayKeyField.ToString(), "Display key field")
                .WithElementType(ElementValueType.MultiTextValue)
                .WithDynamicShortlist(DynamicShortlistTypes.FieldList, false)
                .InSection(ModelDisplaySections.General, 5);

            AddModelElement(TableElement.MirrorTable.ToString(), "Mirror table")
                .WithElementType(ElementValueType.Text)
                .WithDynamicShortlist(DynamicShortlistTypes.TableList, false)
                .InSection(ModelDisplaySections.General, 6);

            #endregion General

            #region Reporting/Printing

            AddModelElement(TableElement.AvailableInXRL.ToString(), "Available in XRL")
                .WithElementType(ElementValueType.Boolean)
                .WithDefaultValue("No")
                .WithRequired(true)
                .WithUserEditibility(UserEditableTypes.ReadOnlyForThirdPartyDevelopers)
                .InSection(ModelDisplaySections.Reporting, 1);

            // Defaults to "Yes", whereas Available in XRL defaults to "No".
            AddModelElement(TableElement.AvailableInReportingServices.ToString(), "Available Reporting Svcs")
                .WithElementType(ElementValueType.Boolean)
                .WithDefaultValue("Yes")
                .WithRequired(true)
                .InSection(ModelDisplaySections.Reporting, 2);

            // The default "Hidden" is expected to be one of the values in
            // ReportingVisibilityTypes.GetAllTypes.
            AddModelElement(TableElement.DefaultReportingVisibility.ToString(), "Default reporting visibility")
                .WithElementType(ElementValueType.Text)
                .WithDefaultValue("Hidden")
                .WithRequired(true)
                .WithShortlist(ReportingVisibilityTypes.GetAllTypes())
                .InSection(ModelDisplaySections.Reporting, 3);

            AddModelElement(TableElement.PDSGroup.ToString(), "PDS group")
                .WithElementType(ElementValueType.Text)
                .WithShortlist(PDSGroupTypes.GetAll())
                .InSection(ModelDisplaySections.Reporting, 4);

            AddModelElement(TableElement.PDSClientKeyExpression.ToString(), "PDS client key")
                .WithElementType(ElementValueType.Text)
                .WithMaximumLength(200)
                .InSection(ModelDisplaySections.Reporting, 5);

            // The options come from tables joined one-to-one with this table, refreshed in
            // RefreshDynamicShortlistData.
            AddModelElement(TableElement.PDSRelatedTable.ToString(), "PDS related table")
                .WithElementType(ElementValueType.Text)
                .WithDynamicShortlist(DynamicShortlistTypes.OneToOneJoinedTables, false)
                .InSection(ModelDisplaySections.Reporting, 6);

            #endregion Reporting/Printing

            #region Client

            AddModelElement(TableElement.ClientRuleExpression.ToString(), "Client rule expression")
                .WithElementType(ElementValueType.Text)
                .WithMaximumLength(254)
                .InSection(ModelDisplaySections.ClientProperties, 4);

            AddModelElement(TableElement.ClientRuleText.ToString(), "Client rule text")
                .WithElementType(ElementValueType.Text)
                .WithMaximumLength(254)
                .InSection(ModelDisplaySections.ClientProperties, 5);

            AddModelElement(TableElement.ClientModuleCode.ToString(), "Client module code")
                .WithElementType(ElementValueType.Text)
                .WithVisibility(VisibilityTypes.AlwaysHidden)
                .InSection(ModelDisplaySections.ClientProperties, 6);


            #endregion Client

            #region Seeding Policy

            AddModelElement(TableElement.SeedOnCreation.ToString(), "Seed on creation")
                .WithElementType(ElementValueType.Boolean)
                .WithDefaultValue("No")
                .WithUserEditibility(UserEditableTypes.ReadOnlyWhenSealed)
                .WithRequired(true)
                .InSection(ModelDisplaySections.SeedingPolicy, 2);

            AddModelElement(TableElement.SeedOnUpgrade.ToString(), "Seed on upgrade")
                .WithElementType(ElementValueType.Boolean)
                .WithDefaultValue("No")
                .WithUserEditibility(UserEditableTypes.ReadOnlyWhenSealed)
                .WithRequired(true)
                .InSection(ModelDisplaySections.SeedingPolicy, 3);

            AddModelElement(TableElement.SeedForDemoData.ToString(), "Seed for demo data")
                .WithElementType(ElementValueType.Boolean)
                .WithDefaultValue("No")
                .WithUserEditibility(UserEditableTypes.ReadOnlyWhenSealed)
                .WithRequired(true)
                .InSection(ModelDisplaySections.SeedingPolicy, 4);

            // Defaults to "Yes", unlike the other seeding flags, which default to "No".
            AddModelElement(TableElement.AutoSeedIdColumn.ToString(), "Auto seed id column")
                .WithElementType(ElementValueType.Boolean)
                .WithDefaultValue("Yes")
                .WithUserEditibility(UserEditableTypes.ReadOnlyWhenSealed)
                .WithRequired(true)
                .InSection(ModelDisplaySections.SeedingPolicy, 5);

            // Like DisplayKeyField, this multi-value element takes its options from this table's
            // fields.
            AddModelElement(TableElement.SeedingRowIdField.ToString(), "Seeding row id field")
                .WithElementType(ElementValueType.MultiTextValue)
                .WithDynamicShortlist(DynamicShortlistTypes.FieldList, false)
                .WithVisibility(VisibilityTypes.HiddenFromThirdPartyDevelopers)
                .InSection(ModelDisplaySections.SeedingPolicy, 6);

            #endregion Seeding Policy

            #endregion Set model element definitions

            #region Set child model collections

            // These lists must exist before any load, validation or change check, because those
            // methods enumerate them without null checks.
            Fields = new List<DDFieldModel>();
            PwxServices = new List<DDPwxTableModel>();
            ServerIndexes = new List<DDServerIndexModel>();
            ClientIndexes = new List<DDClientIndexModel>();
            CalculatedFields = new List<DDCalculatedFieldModel>();
            SqlDefinitions = new List<DDSqlDefinitionModel>();

            #endregion Set child model collections
        }

        /// <summary>
        /// Sets default values in the model that are generated internally
        /// </summary>
        public override void SetDefaultModelValues()
        {
            // Each call appends the four supporting fields and three indexes again. No check is
            // made for copies already in the lists.
            AddSupportingFieldsAndIndexesToModel();
        }

		#endregion Public Constructors

		#region Public Properties

		/// <summary>
		/// Provides access to the elements of the table
		/// </summary>
		public DDElementModel this[TableElement element]
        {
            // The enum member's name is the key, matching the TableElement.ToString names used
            // when registering in Initialise.
            get => this[element.ToString()];
            set => this[element.ToString()] = value;
        }

        /// <summary>
		/// Provide the model element that we return to when wanting to find the 
		/// </summary>
        protected override string ParentElementName
        {
            get
            {
                return "Table";
            }
        }

        /// <summary>
        /// Reading ParentDatabase here loads the database from file if none has been set. The three
        /// field and join based shortlists are built from this table, and MirrorTable from the
        /// database's tables, before the base refresh runs.
        /// </summary>
        public override void RefreshDynamicShortlistData()
        {
            if (ParentDatabase != null)
            {
                this[TableElement.DisplayKeyField].RefreshDynamicShortlistFromTable(this);
                this[TableElement.PDSRelatedTable].RefreshDynamicShortlistFromTable(this);
                this[TableElement.SeedingRowIdField].RefreshDynamicShortlistFromTable(this);
                this[TableElement.MirrorTable].RefreshDynamicShortlistFromDatabase(ParentDatabase);
            }

            base.RefreshDynamicShortlistData();
        }

        public override bool IsExcluded()
        {
            // Boolean elements hold "Yes" or "No" text, so only the exact string "Yes" counts as
            // excluded.
            return this[TableElement.Exclude].Value == "Yes";
        }

        /// <summary>
        /// Loading is done once and cached. Later reads return the same instance until SetParent
        /// replaces it.
        /// </summary>
        public DDDatabaseModel ParentDatabase
        {
            get
            {
                if (_parentDatabase == null)
                {
                    _parentDatabase = new DDDatabaseModel(Database);
                    _parentDatabase.LoadFromFile();
                }
                return _parentDatabase;
            }
        }

        /// <summary>
        /// The cast throws InvalidCastException for a parent that is not a DDDatabaseModel. A null
        /// parent clears the cached database and leaves Database unchanged, so the next read
        /// reloads it by that name.
        /// </summary>
        public override void SetParent(BaseModel parentModel, bool addToParentItemCollection = true)
        {
            _parentDatabase = (DDDatabaseModel) parentModel;
            if (_parentDatabase != null)
            {
                // Keeping Database in step with the parent matters because the file paths and the
                // lazy reload are both keyed on it.
                Database = _parentDatabase[DatabaseElement.Name].Value;
            }
        }

        #endregion Public Properties

        #region Child Model Data Access

        /// <summary>
        /// Fields is loaded and saved separately from the other collections, through LoadFromFile
        /// and SaveToFile. It is not part of GetAllChildCollections.
        /// </summary>
        public List<DDFieldModel> Fields { get; set; }
        public List<DDPwxTableModel> PwxServices { get; set; }
        public List<DDServerIndexModel> ServerIndexes { get; set; }
        public List<DDClientIndexModel> ClientIndexes { get; set; }
        public List<DDCalculatedFieldModel> CalculatedFields { get; set; }
        public List<DDSqlDefinitionModel> SqlDefinitions { get; set; }

        /// <summary>
        /// Return the data associated with the model element 'Joins'
        /// </summary>
        public List<DDTableJoinModel> Joins
        {
            get
            {
                // Table will always have a parent database object, but it may not be 
                // hydrated when this property is first accessed so check for it here.
                // (this commonly happens when loading joins for a table).
                if (_parentDatabase == null)
                {
                    _parentDatabase = new DDDatabaseModel(Database);
                    _parentDatabase.LoadFromFile();
                }

                // A new list is built on each read, so adding to or removing from the result does
                // not change the database. A join whose parent and child are both this table is
                // returned once.
                var tableName = this[TableElement.TableName].Value;
                return _parentDatabase.TableJoins.Where(j => (j[TableJoinElement.ParentTable].Value ==
                                                              tableName) ||
                                                             (j[TableJoinElement.ChildTable].Value ==
                                                              tableName)).ToList();
            }
        }

        #endregion Child Model Data Access

        #region Manage Child Models

        public override bool HasChanges()
        {
            // The element check comes first, then each collection in turn. Joins is reached only
            // when every earlier check is false, and reading it may load the parent database from
            // file.
            return AllElements.Any(e => e.Value.Origin == ElementOrigin.LiveDataDictionary) ||
                   Fields.Any(f => f.HasChanges()) ||
                   ServerIndexes.Any(f => f.HasChanges()) ||
                   ClientIndexes.Any(f => f.HasChanges()) ||
                   PwxServices.Any(f => f.HasChanges()) ||
                   CalculatedFields.Any(f => f.HasChanges()) ||
                   SqlDefinitions.Any(f => f.HasChanges()) ||
                   PDSDisplayItems.Any(f => f.HasChanges()) ||
                   Permissions.Any(f => f.HasChanges()) ||
                   Joins.Any(f => f.HasChanges());
        }

        /// <summary>
        /// Returns a list of all child item type models (name plus collection) related to this model in the order
        /// they need to be loaded
        /// </summary>
        protected override List<KeyValuePair<string, List<BaseModel>>> GetAllChildCollections()
        {
            // ConvertAll already makes a new list and ToList copies it again. Changes to the
            // returned lists therefore do not reach this table's own collections.
            return new List<KeyValuePair<string, List<BaseModel>>>
			{
				new KeyValuePair<string, List<BaseModel>>(ChildModelNames.PWXServices, PwxServices.ConvertAll(e => (BaseModel)e).ToList()),
				new KeyValuePair<string, List<BaseModel>>(ChildModelNames.ServerIndexes, ServerIndexes.ConvertAll(e => (BaseModel)e).ToList()),
				new KeyValuePair<string, List<BaseModel>>(ChildModelNames.ClientIndexes, ClientIndexes.ConvertAll(e => (BaseModel)e).ToList()),
				new KeyValuePair<string, List<BaseModel>>(ChildModelNames.CalculatedFields, CalculatedFields.ConvertAll(e => (BaseModel)e).ToList()),
				new KeyValuePair<string, List<BaseModel>>(ChildModelNames.SqlDefinitions, SqlDefinitions.ConvertAll(e => (BaseModel)e).ToList()),
				new KeyValuePair<string, List<BaseModel>>(ChildModelNames.PDSDisplayItems, PDSDisplayItems.ConvertAll(e => (BaseModel)e).ToList()),
				new KeyValuePair<string, List<BaseModel>>(ChildModelNames.Permissions, Permissions.ConvertAll(e => (BaseModel)e).ToList()),
			};
		}


		/// <summary>
		/// Create the appropriate child item based on the name of the collection passed in
		/// </summary>
		protected override BaseModel GetNewChildElementModel(string elementModelName)
		{
			// Each branch creates the child and also appends it to the matching collection. The
			// default branch covers ServerIndexes and any unrecognised name alike, so an unknown
			// name produces a server index.
			switch (elementModelName)
            {
                case ChildModelNames.PWXServices:
                    // The PWX service and permission children are built without a reference to
                    // this table. All the other child types receive this.
                    var pwx = new DDPwxTableModel();
                    PwxServices.Add(pwx);
                    return pwx;
                case ChildModelNames.CalculatedFields:
                    var cal = new DDCalculatedFieldModel(this);
                    CalculatedFields.Add(cal);
                    return cal;
                case ChildModelNames.ClientIndexes:
                    var cli = new DDClientIndexModel(this);
                    ClientIndexes.Add(cli);
                    return cli;
                case ChildModelNames.SqlDefinitions:
                    var sd = new DDSqlDefinitionModel(this);
                    SqlDefinitions.Add(sd);
                    return sd;
                case ChildModelNames.PDSDisplayItems:
                    var pds = new DDPDSDisplayItemModel(this);
                    PDSDisplayItems.Add(pds);
                    return pds;
                case ChildModelNames.Permissions:
                    var per = new DDItemPermissionModel();
                    Permissions.Add(per);
                    return per;
                default:
                    var ind = new DDServerIndexModel(this);
                    ServerIndexes.Add(ind);
                    return ind;
            }
        }

        #endregion Manage Child Models

        #region Data Access

        /// <summary>
        /// The seeding model is created from this table and loaded from file on first read, then
        /// cached for the object's lifetime.
        /// </summary>
        public DDSeedingTableModel SeedingData
        {
            get
            {
                if (_seedingData == null)
                {
                    _seedingData = new DDSeedingTableModel(this);
                    _seedingData.LoadFromFile();
                }
                return _seedingData;
            }
        }

        /// <summary>
        /// Projects are read in AllMetadataProjects order, and the live project last, all into this
        /// same model. It returns true whether or not any file was found.
        /// </summary>
        public bool LoadFromFile(bool calculateContentsHash = false)
        {
            DataDictHelper.AllMetadataProjects.ForEach(
                d => LoadFromFile(d.Tables[Database], d, calculateContentsHash));


			LoadFromFile(DataDictHelper.LiveMetadataProject.Tables[Database],
                         DataDictHelper.LiveMetadataProject,
                         calculateContentsHash);
            return true;
        }

        private void LoadFromFile(string folder, MetadataFolders metadataProject, bool calculateContentsHash = false)
        {
            // The file name comes from the TableName property. A missing file is skipped silently,
            // so a project without this table leaves the model untouched.
            var documentFilename = Path.Combine(folder, TableName + ".xml");

            if (File.Exists(documentFilename))
            {
                var document = new XmlDocument();
                document.Load(documentFilename);

                LoadDDFromXml(document.ChildNodes[0], metadataProject);
                // Records which metadata project supplied the values just read.
                SetModelOrigin(metadataProject);

                // With hashing on, each file found adds its own hash segment. The result therefore
                // depends on which projects hold the table and on their order.
                if (calculateContentsHash)
                {
                    AddToContentsHash(document);
                }

                // Fields are merged by their id attribute. A field already loaded from an earlier
                // project is reloaded in place, and only unseen ids create a new DDFieldModel
                // marked with this project's origin.
                var fields = document.ChildNodes[0].SelectSingleNode("Fields");
                if (fields != null)
                {
                    foreach (XmlNode xmlField in fields.SelectNodes("Field"))
                    {
                        var fieldName = xmlField.AttributeValueOf("id");

                        var field = Fields.FirstOrDefault(f => f.GetElementId() == fieldName);
                        if (field == null)
                        {
                            field = new DDFieldModel(this);
                            field.SetModelOrigin(metadataProject, true);
                            Fields.Add(field);
                        }
                        field.LoadDDFromXml(xmlField, metadataProject);
                    }
                }

                // This is overwritten by every file found, so it ends as the last project's file
                // that exists. That is the live file whenever one is present.
                HighestLevelFilename = documentFilename;
            }
        }

        /// <summary>
        /// SHA1 gives 20 bytes, which is 28 Base64 characters ending in one '='. Stripping the
        /// padding appends 27 characters per file. ContentsHash is only ever appended to, so
        /// loading twice with hashing on doubles the segments.
        /// </summary>
        private void AddToContentsHash(XmlDocument document)
        {
            // Need to transform the XML document into a Canonical xml string so we 
            // can get a reproducable SHA1 hash
            var transform = new System.Security.Cryptography.Xml.XmlDsigC14NTransform();
            transform.LoadInput(document);
            var stream = (Stream)transform.GetOutput(typeof(Stream));
            var hashBase = System.Convert.ToBase64String(System.Security.Cryptography.SHA1.Create().ComputeHash(stream));

            stream.Close();

            ContentsHash += hashBase.Replace("=", string.Empty);
        }

        /// <summary>
		/// Save any changes to the model, but will exclude 'child' items. Parent items will have these models
		/// explicitly saved and will overwrite the data here.
		/// </summary>
		internal override SaveToFileResult SaveModelChanges(bool forceSaveAll = false)
        {
            // When saving is suspended, nothing is written and the suspended result is returned
            // instead.
            if (!IsSaveToFileSuspended)
            {
                return SaveToFile(forceSaveAll);
            }
            return SaveToFileSuspendedResult();
        }

        public override SaveToFileResult SaveToFile(bool forceSaveAll = false)
        {
            var result = new SaveToFileResult();

            // A new table with no SQL definitions gets one whose SqlId is the table name before
            // the XML is built, so that definition is written with the table.
            if (IsNewItem && SqlDefinitions.Count == 0)
            {
                var sql = new DDSqlDefinitionModel(this);
                sql[SqlDefinitionElement.SqlId].SetValue(this[TableElement.TableName].Value, false, false, false);
                SqlDefinitions.Add(sql);
            }

            var document = new XmlDocument();
            // The table's own elements form the root node. Fields are then added under a "Fields"
            // child node, mirroring the layout LoadFromFile reads.
            var rootNode = GetLiveDDXml(document, forceSaveAll);

            AddChildDDXml(rootNode, "Fields", Fields.Select(f => (BaseModel) f).ToList(), forceSaveAll);

            // The save always targets the live project, whatever project the data was loaded from.
            var filename = GetLiveMetadataFilename();
            document.SaveAsMetadata(filename);

            // Resetting the table reference ensures that the TableJoin model doesn't save invalid links in any child
            // models that were added after the join was loaded
            if (result.SaveSuccessful && ParentDatabase != null && ParentDatabase.TableJoins != null)
            {
                // This runs over every join in the database, not only this table's joins.
                foreach (var join in ParentDatabase.TableJoins)
                {
                    join.ResetTableReferences();
                }
            }

            return result;
        }

        private string GetLiveMetadataFilename()
        {
            // Uses the TableName element, whereas loading uses the TableName property. The
            // constructor sets both to the same value.
            return Path.Combine(DataDictHelper.LiveMetadataProject.Tables[Database], this[TableElement.TableName].Value + ".xml");
        }

		#endregion Data Access

		#region Item Validation

		public override bool IsModelAndChildrenValid(List<string> errorMessages, string errorMessagePrefix)
        {
            // The prefix gains this table's key text. With an empty prefix "" the result is "Key,
            // ", and with "X" it is "X Key, ". The field messages below carry this prefix.
            var result = base.IsModelAndChildrenValid(errorMessages, errorMessagePrefix);

            if (string.IsNullOrEmpty(errorMessagePrefix))
            {
                errorMessagePrefix = $"{GetModelKeyDisplayText()}, ";
            }
            else
            {
                errorMessagePrefix += $" {GetModelKeyDisplayText()}, ";
            }

            // The tables collection will have the 'New' item added if there are no elements in it's child collecttion. 
            // We need to check here if the id of this item is empty to ensure we check the child collection instead of this
            // item.
            if (IsNewItem || !string.IsNullOrEmpty(GetElementId()))
            {
                foreach (var child in Fields)
                {
                    result &= child.IsModelAndChildrenValid(errorMessages, errorMessagePrefix);
                }
            }

            return result;
        }

        public override bool IsModelValid(List<string> errorMessages, bool includeAttributeValidation = true)
        {
            var result = true;

            result &= base.IsModelValid(errorMessages, includeAttributeValidation);

            if (IsNewItem || !string.IsNullOrEmpty(GetElementId()))
            {
                // Each update key must match the FieldName of a field that is not excluded. For
                // example, "id|code" requires both an "id" field and a "code" field with Exclude
                // other than "Yes".
                foreach (var keyField in UpdateKeyFields)
                {
                    var matchingField =  Fields.Any(f => f[FieldElement.FieldName].Value == keyField && f[FieldElement.Exclude].Value != "Yes");
                    if (!matchingField)
                    {
                        errorMessages.Add(IsModelValidMessage(this[TableElement.UpdateKeyField], $"Cannot find field '{keyField}'"));
                        result = false;
                    }
                }
                if (ParentDatabase != null)
                { 
					// The duplicate-name check applies only to new tables and ignores case, so
					// "Orders" clashes with an existing "orders".
					if (IsNewItem && ParentDatabase.GetAllTableNames().Any(t => t.ToLower() == this[TableElement.TableName].Value.ToLower()))
                    {
                        errorMessages.Add(IsModelValidMessage(this[TableElement.TableName], $"A table with the name '{this[TableElement.TableName].Value}' already exists"));
                        result = false;
                    }

                    // The verbose name checks run only when either verbose name differs from its
                    // stored value. Unchanged names are not rechecked.
                    if (this[TableElement.VerbosePluralName].Value != this[TableElement.VerbosePluralName].StoredValue ||
                             this[TableElement.VerboseSingularName].Value != this[TableElement.VerboseSingularName].StoredValue)
                    {
                        var namesToCheck = new DDElementModel[] { this[TableElement.VerbosePluralName], this[TableElement.VerboseSingularName] };
                        // Compares every pair i<j, so with two names only one comparison is made.
                        // A match reports against the first name of the pair.
                        for (int i = 0; i < namesToCheck.Length; i++)
                        {
                            for (int j = i+1; j < namesToCheck.Length; j++)
                            {
                                if (namesToCheck[i].Value == namesToCheck[j].Value) 
                                {
                                    errorMessages.Add(IsModelValidMessage(namesToCheck[i], $"Verbose names should be unique. This has the same value as '{namesToCheck[j].Label}'"));
                                    result = false;
                                }
                            }
                        }

						foreach (var verboseName in namesToCheck)
                        {
                            // The database-wide check is given this table, so the table's own
                            // names are not counted as clashes.
                            var uniqueValue = ParentDatabase.ChildVerboseNameIsUnique(verboseName.Value, this);
                            if (!uniqueValue.IsValid)
                            {
                                uniqueValue.Errors.ToList().ForEach(e => errorMessages.Add(IsModelValidMessage(verboseName, e)));
                                result = false;
                            }
                        }
                    }
                }
            }

            return result;
        }

		#endregion Item Validation

		#region Additional Server Elements

		/// <summary>
		/// Add the extra fields and indexes which are required for Opera live tables
		/// </summary>
		public void AddSupportingFieldsAndIndexesToModel()
        {
            // The fields get FieldNumber -1, 1000, 1001 and 1002. Only id, datecreated and
            // datemodified receive an index; state has none.
            Fields.Add(GetIdSupportingField());
            Fields.Add(GetDateCreatedSupportingField());
            Fields.Add(GetDateModifiedSupportingField());
            Fields.Add(GetRecordStateSupportingField());
            ServerIndexes.Add(GetIdSupportingIndex());
            ServerIndexes.Add(GetDateCreatedSupportingIndex());
            ServerIndexes.Add(GetDateModifiedSupportingIndex());
        }

        private DDFieldModel GetIdSupportingField()
        {
            var field = new DDFieldModel(this);

            // The SetValue calls taking one argument use a different overload from the
            // four-argument text form.
            field[FieldElement.DefaultFunctionValue].SetValue("NewId", false, false, false);
            field[FieldElement.Caption].SetValue("Id", false, false, false);
            field[FieldElement.Comments].SetValue("Record id", false, false, false);
            field[FieldElement.Exclude].SetValue("No", false, false, false);
            field[FieldElement.FieldDecimals].SetValue("0", false, false, false);
            // The length comes from DataTypes for the same type name set in FieldType below, so
            // the two must name the same type.
            field[FieldElement.FieldLength].SetValue(DataTypes.GetMinimumLength("Integer"));
            field[FieldElement.FieldName].SetValue("id", false, false, false);
            field[FieldElement.FieldNumber].SetValue(-1);
            field[FieldElement.FieldType].SetValue("Integer", false, false, false);
            field[FieldElement.Mandatory].SetValue("Yes", false, false, false);
            field[FieldElement.UniqueValue].SetValue("Yes", false, false, false);
            field[FieldElement.VerboseName].SetValue("RecordId", false, false, false);
            return field;
        }

        /// <summary>
        /// Defaults to the Now function and is mandatory, numbered 1000 to follow user fields.
        /// </summary>
        private DDFieldModel GetDateCreatedSupportingField()
        {
            var field = new DDFieldModel(this);
            field[FieldElement.DefaultFunctionValue].SetValue("Now", false, false, false);
            field[FieldElement.Caption].SetValue("Date created", false, false, false);
            field[FieldElement.Comments].SetValue("Date created", false, false, false);
            field[FieldElement.Exclude].SetValue("No", false, false, false);
            field[FieldElement.FieldLength].SetValue(DataTypes.GetMinimumLength("Date"));
            field[FieldElement.FieldName].SetValue("datecreated", false, false, false);
            field[FieldElement.FieldNumber].SetValue(1000);
            field[FieldElement.FieldType].SetValue("Date", false, false, false);
            field[FieldElement.Mandatory].SetValue("Yes", false, false, false);
            field[FieldElement.VerboseName].SetValue("RecordCreationDate", false, false, false);
            return field;
        }

        /// <summary>
        /// Same shape as the created-date field, differing only in name, captions, verbose name and
        /// number 1001.
        /// </summary>
        private DDFieldModel GetDateModifiedSupportingField()
        {
            var field = new DDFieldModel(this);
            field[FieldElement.DefaultFunctionValue].SetValue("Now", false, false, false);
            field[FieldElement.Caption].SetValue("Date modified", false, false, false);
            field[FieldElement.Comments].SetValue("Date modified", false, false, false);
            field[FieldElement.Exclude].SetValue("No", false, false, false);
            field[FieldElement.FieldLength].SetValue(DataTypes.GetMinimumLength("Date"));
            field[FieldElement.FieldName].SetValue("datemodified", false, false, false);
            field[FieldElement.FieldNumber].SetValue(1001);
            field[FieldElement.FieldType].SetValue("Date", false, false, false);
            field[FieldElement.Mandatory].SetValue("Yes", false, false, false);
            field[FieldElement.VerboseName].SetValue("RecordLastModifiedDate", false, false, false);
            return field;
        }

        /// <summary>
        /// The only supporting field with a literal default, 1, rather than a default function.
        /// </summary>
        private DDFieldModel GetRecordStateSupportingField()
        {
            var field = new DDFieldModel(this);
            field[FieldElement.Caption].SetValue("State", false, false, false);
            field[FieldElement.Comments].SetValue("Record status", false, false, false);
            field[FieldElement.DefaultLiteralValue].SetValue(1);
            field[FieldElement.Exclude].SetValue("No", false, false, false);
            field[FieldElement.FieldDecimals].SetValue("0", false, false, false);
            field[FieldElement.FieldLength].SetValue(DataTypes.GetMinimumLength("Small integer"));
            field[FieldElement.FieldName].SetValue("state", false, false, false);
            field[FieldElement.FieldNumber].SetValue(1002);
            field[FieldElement.FieldType].SetValue("Small integer", false, false, false);
            field[FieldElement.Mandatory].SetValue("Yes", false, false, false);
            field[FieldElement.VerboseName].SetValue("RecordStatus", false, false, false);
            return field;
        }

        private DDServerIndexModel GetDateCreatedSupportingIndex()
        {
            return GetSupportingIndex("datecreated");
        }

        private DDServerIndexModel GetDateModifiedSupportingIndex()
        {
            return GetSupportingIndex("datemodified");
        }

        private DDServerIndexModel GetIdSupportingIndex()
        {
            return GetSupportingIndex("id");
        }

        /// <summary>
        /// The index name equals the field name. The index is never clustered, primary or unique,
        /// even for the unique id field, and holds one ascending column at order 1.
        /// </summary>
        private DDServerIndexModel GetSupportingIndex(string fieldName)
        {
            var index = new DDServerIndexModel(this);
            index[IndexElement.IndexName].SetValue(fieldName, false, false, false);
            index[IndexElement.Clustered].SetValue("No", false, false, false);
            index[IndexElement.PrimaryKey].SetValue("No", false, false, false);
            index[IndexElement.Unique].SetValue("No", false, false, false);
            index[IndexElement.PadIndex].SetValue("No", false, false, false);

            var indexField = new DDServerIndexFieldModel(index, fieldName);
            indexField[IndexFieldElement.FieldName].SetValue(fieldName, false, false, false);
            indexField[IndexFieldElement.IndexOrder].SetValue(1);
            indexField[IndexFieldElement.SortOrder].SetValue("Ascending", false, false, false);
            index.Fields.Add(indexField);
            return index;
        }

		#endregion Additional Server Elements

		#region Database Navigation

		/// <summary>
		/// Returns true if the model is a parent of the model passed in
		/// </summary>
		public override bool IsAncestorOf(BaseModel model)
        {
            // True when the model is the parent database itself or anything the parent database
            // reports it is an ancestor of. Reading ParentDatabase may load it from file.
            return ParentDatabase != null && (ParentDatabase == model || ParentDatabase.IsAncestorOf(model));
        }

		#endregion Database Navigation

		#region Database Maintenance

		internal override bool DeleteChildItem(BaseModel childItem, ProcessFeedback feedback, bool doSaveChanges = true)
        {
            // Permissions are removed from this table's own list before the base deletion runs.
            // All other child types are left to the base.
            if (childItem is DDItemPermissionModel permissionToDelete)
            {
                if (Permissions.Contains(permissionToDelete))
                {
                    Permissions.Remove(permissionToDelete);
                }
            }
            return base.DeleteChildItem(childItem, feedback, doSaveChanges);
        }

		internal override bool CanDeleteMe(BaseModel itemBeingDeleted, ProcessFeedback feedback)
        {
            // The query check runs for any table being deleted. It looks for data queries whose
            // PrimaryTable is this table's name and adds one feedback message per query before
            // refusing.
            var result = base.CanDeleteMe(itemBeingDeleted, feedback);

            if (result && itemBeingDeleted is DDTableModel)
            {
                var usedInQueries = ParentDatabase.DataQueries.Where(q => q[DataQueryElement.PrimaryTable].Value == this[TableElement.TableName].Value).ToList();
                if (usedInQueries.Count > 0)
                {
                    foreach (var q in usedInQueries)
                    {
                        feedback.AddException($"Table '{this[TableElement.TableName].Value}' is used in Data Query '{q[DataQueryElement.Name].Value}'");
                    }
                    result = false;
                }
            }
            
            // Each join may veto the deletion, and all joins are asked so that every reason
            // reaches the feedback.
            if (result && itemBeingDeleted is DDTableModel)
            { 
                foreach (var join in Joins)
                {
                    result &= join.CanDeleteMe(itemBeingDeleted, feedback);
                }
            }

            return result;
        }

        internal override bool DeleteMyReferences(BaseModel itemBeingDeleted, ProcessFeedback feedback)
        {
            var result = base.DeleteMyReferences(itemBeingDeleted, feedback);

            // Reading SeedingData loads the seeding file on first use. References are deleted only
            // if the seeding model first agrees it can be deleted.
            if (result && SeedingData.Rows.Count > 0)
            {
                result = result && SeedingData.CanDeleteMe(itemBeingDeleted, feedback);
                result = result && SeedingData.DeleteMyReferences(itemBeingDeleted, feedback);
            }

            if (result && itemBeingDeleted is DDTableModel)
            {
                bool saveChanges = false;
                // Joins returns a separate list, so removing joins from the database inside this
                // loop does not disturb the enumeration. Each removal skips saving, and a single
                // save follows.
                foreach (var join in Joins)
                {
                    result &= ParentDatabase.DeleteChildItem(join, feedback, false);
                    saveChanges = true;
                }

                if (saveChanges)
                {
                    // Any database save errors are copied into the feedback and make the result
                    // false.
                    var db = ParentDatabase.SaveToFile();
					result &= db.SaveSuccessful;
                    if (!db.SaveSuccessful)
                    {
                        db.Errors.ToList().ForEach(e => feedback.AddException(e));
                    }
                }
                if (result)
                {
                    try
                    {
                        // File.Delete does not treat a missing file as an error. Other failures
                        // are caught and reported as feedback.
                        File.Delete(GetLiveMetadataFilename());
                    }
                    catch (Exception ex)
					{
                        feedback.AddException($"Unable to delete file '{GetLiveMetadataFilename()}'. Reason: {ex.Message}");
                        result = false;
                    }
                }
            }

            return result;
        }

		#endregion Database Maintenance

		#region Manage Changes

		public void AddField(DDFieldModel field)
        {
            // Appends without checking for an existing field of the same name.
            Fields.Add(field);
        }

        public void RemoveField(string fieldName)
        {
            // Removes only the first field whose FieldName matches exactly, comparing case. An
            // unknown name does nothing.
            var field = Fields.FirstOrDefault(f => f[FieldElement.FieldName].Value == fieldName);
            if (field != null)
            {
                Fields.Remove(field);
            }
        }

		#endregion Manage Changes

		#region Validations

		/// <summary>
		/// Ensures that the field doesn't already have a field/join with this verbose name
		/// </summary>
		public DataDictionaryHelperValidationResult ChildVerboseNameIsUnique(string verboseName, BaseModel exceptionModel=null)
        {
            // Every source is checked and its errors accumulate, so one name can produce several
            // messages. Fields and their sub-items skip exceptionModel by reference, while joins
            // skip it by matching element id.
            var result = new DataDictionaryHelperValidationResult();

            if (Fields.Any(f => 
                                f[FieldElement.VerboseName].Value == verboseName && f != exceptionModel))
            {
                result.AddError($"A field with the verbose name of '{verboseName}' already exists.");
            }

            // A join counts here when this table is its parent, because the child verbose name is
            // the name this table uses to reach the child. The check below mirrors this for joins
            // where this table is the child.
            if (Joins.Any(j => 
                                j[TableJoinElement.ChildVerboseName].Value == verboseName && 
                                j[TableJoinElement.ParentTable].Value == this[TableElement.TableName].Value && 
                                (exceptionModel == null || j.GetElementId() != exceptionModel.GetElementId())))
            {
                result.AddError($"A table join with the verbose name of '{verboseName}' already exists.");
            }
            if (Joins.Any(j => 
                                j[TableJoinElement.ParentVerboseName].Value == verboseName && 
                                j[TableJoinElement.ChildTable].Value == this[TableElement.TableName].Value && 
                                (exceptionModel == null || j.GetElementId() != exceptionModel.GetElementId())))
            {
                result.AddError($"A table join with the verbose name of '{verboseName}' already exists.");
            }

            // Obsolete names from every field count as taken, so a retired name cannot be reused.
            if (Fields.SelectMany(f => f.ObsoleteNames).Any(c => c[ObsoleteFieldElement.ObsoleteName].Value == verboseName && c != exceptionModel))
            {
                result.AddError($"An obsolete name of '{verboseName}' already exists.");
            }

            if (CalculatedFields.Any(f => f[CalculatedFieldElement.VerboseName].Value == verboseName && f != exceptionModel))
            {
                result.AddError($"A calculated field with the verbose name of '{verboseName}' already exists.");
            }

            // Enumerated fields carry four separate verbose names, and each is checked on its own.
            if (Fields.SelectMany(f => f.EnumeratedFields).Any(e => e[EnumeratedFieldElement.DisplayTextVerboseName].Value == verboseName && e != exceptionModel))
            {
                result.AddError($"An enumerator with the display text verbose name of '{verboseName}' already exists.");
            }
            if (Fields.SelectMany(f => f.EnumeratedFields).Any(e => e[EnumeratedFieldElement.EnumeratorCodesVerboseName].Value == verboseName && e != exceptionModel))
            {
                result.AddError($"An enumerator with the enumerator codes verbose name of '{verboseName}' already exists.");
            }
            if (Fields.SelectMany(f => f.EnumeratedFields).Any(e => e[EnumeratedFieldElement.EnumeratorCollectionVerboseName].Value == verboseName && e != exceptionModel))
            {
                result.AddError($"An enumerator with the enumerator collection verbose name of '{verboseName}' already exists.");
            }
            if (Fields.SelectMany(f => f.EnumeratedFields).Any(e => e[EnumeratedFieldElement.EnumeratorVerboseName].Value == verboseName && e != exceptionModel))
            {
                result.AddError($"An enumerator with the enumerator verbose name of '{verboseName}' already exists.");
            }

            if (Fields.SelectMany(f => f.ComplexValues).Any(c => c[ComplexFieldValueElement.VerboseName].Value == verboseName && c != exceptionModel))
            {
                result.AddError($"A complex value with the verbose name of '{verboseName}' already exists.");
            }

            return result;
        }

		#endregion Validations

		#region Utility

		/// <summary>
		/// Returns a string of join names separated
		/// by | symbols (eg. ChildJoin1|ChildJoin2|ChildJoin3)
		/// </summary>
		/// <param name="verbosePath">Path of VERBOSE relation names separated by . (eg. VerboseName1.VerboseName2.VerboseName3)</param>
		public string GetJoinNamesFromVerbosePath(string verbosePath)
        {
            // Walks the dotted path table by table. Each segment names the join from the current
            // table, and the walk moves to the other end of it. At the first segment that does not
            // resolve, the walk stops and the join names gathered so far are returned, so ""
            // yields "".
            string result = string.Empty;
            string sep = string.Empty;
            bool pathInvalid = false;

            string[] joinVerboseNames = verbosePath.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);

            DDTableModel fromTable = this;

            foreach (string joinVerboseName in joinVerboseNames)
            {
                if (!pathInvalid)
                {
                    // The parent direction is tried first, matching joins where the current table
                    // is the child. A name that fits both directions therefore follows the parent.
                    var join = fromTable.Joins.FirstOrDefault(j => 
                                        j[TableJoinElement.ParentVerboseName].Value == joinVerboseName && 
                                        j[TableJoinElement.ChildTable].Value == fromTable[TableElement.TableName].Value);
                    if (join != null)
                    {
                        // Moves to the join's parent table for the next segment. For example
                        // "Customer.Address" from Orders first finds the join whose parent verbose
                        // name is Customer, then looks up Address from that parent table.
                        fromTable = join.ParentTable;
                        result += sep + join[TableJoinElement.Name].Value;
                        sep = "|";
                    }
                    if (join == null)
                    {
                        join = fromTable.Joins.FirstOrDefault(j => 
                                    j[TableJoinElement.ChildVerboseName].Value == joinVerboseName && 
                                    j[TableJoinElement.ParentTable].Value == fromTable[TableElement.TableName].Value);
                        if (join != null)
                        {
                            fromTable = join.ChildTable;
                            result += sep + join[TableJoinElement.Name].Value;
                            sep = "|";
                        }
                    }

                    // Once set, the remaining segments are skipped, and the partial result stands.
                    if (join == null)
                    {
                        pathInvalid = true;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns a string of verbose join names separated
        /// by . symbols (eg. VerboseName1.VerboseName2.VerboseName3)
        /// </summary>
        /// <param name="joinNames">Path of join names separated by | (eg ChildJoin1|ChildJoin2|ChildJoin3)</param>
        public string GetJoinVerbosePathFromNames(string joinNames)
        {
			// A convenience overload for callers that do not need the table the path ends at.
			DDTableModel endingTable = null;
			return GetJoinVerbosePathFromNames(joinNames, ref endingTable);
		}

		/// <summary>
		/// Returns both the verbose join path using join names and the ending table referenced by the path
		/// </summary>
		public string GetJoinVerbosePathFromNames(string joinNames, ref DDTableModel endTable)
		{
			// The direction is chosen by which end of the join is the current table. The child
			// side is checked first, so a self join follows its parent verbose name. For example
			// "J1|J2" yields "Verbose1.Verbose2" and leaves endTable at the last table reached.
			string result = string.Empty;
			string sep = string.Empty;
			bool pathInvalid = false;

			string[] joins = joinNames.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);

			// Any table the caller passed in is replaced with this one, so endTable always starts
			// the walk here.
			endTable = this;

			foreach (string joinName in joins)
			{
				if (!pathInvalid)
				{
					// Joins holds only joins that touch the current table, so a found join always
					// matches one of the two branches below.
					var join = endTable.Joins.FirstOrDefault(j => j[TableJoinElement.Name].Value == joinName);
					if (join !=null)
					{
						if (join[TableJoinElement.ChildTable].Value == endTable[TableElement.TableName].Value)
						{
							result += sep + join[TableJoinElement.ParentVerboseName].Value;
							endTable = join.ParentTable;
							sep = ".";
						}
						else if (join[TableJoinElement.ParentTable].Value == endTable[TableElement.TableName].Value)
						{
							result += sep + join[TableJoinElement.ChildVerboseName].Value;
							endTable = join.ChildTable;
							sep = ".";
						}
					}
					else
					{
						// An unknown join name ends the walk. endTable keeps the last table
						// resolved, and the partial path is returned.
						pathInvalid = true;
					}
				}
			}
			return result;
		}

        /// <summary>
        /// Return the Indentity field (the e.g. 'id' field)
        /// </summary>
        public int TableId { get; set; }

        /// <summary>
        /// Set internally when the file is loaded. This is always the file from the main opera project to remain
        /// compatible with Opera installs.
        /// </summary>
        public string HighestLevelFilename { get; private set; }

        /// <summary>
        /// Returns an array of field names (or just 'id' if there is no Update key set)
        /// </summary>
        public string[] UpdateKeyFields { get {
                // An empty element falls back to the supporting "id" field.
                if (string.IsNullOrEmpty(this[TableElement.UpdateKeyField].Value))
                {
                    return new string[] {"id"};
                }
                // For example "id|code" gives ["id","code"], while "|" gives an empty array,
                // leaving IsModelValid with no keys to check.
                return this[TableElement.UpdateKeyField].Value.Split(new char[] {'|'}, StringSplitOptions.RemoveEmptyEntries);
            }
        }

		#endregion Utility

		/// <summary>
		/// The actual table name
		/// </summary>
		public string TableName { get; set; }

		/// <summary>
		/// Name of database that the table belongs to
		/// </summary>
		public string Database { get; set; }

        /// <summary>
        /// Built up by AddToContentsHash, one 27-character segment per loaded file.
        /// </summary>
        public string ContentsHash { get; set; }
	}
}
