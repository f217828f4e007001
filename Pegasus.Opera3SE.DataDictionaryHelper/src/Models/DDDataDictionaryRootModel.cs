/*
 * Holds the root of the data dictionary: three child collections (modules, personal data search
 * contexts and user roles) plus a computed list of database models. Loading reads the root file of
 * every metadata project first and the live project's file last. Saving writes only to the live
 * project's root file and then defers to the base class. The two child-collection overrides give
 * the base class named views of the collections and a way to create a new child from an element
 * name, adding it to the matching list.
 */
using Pegasus.Opera3SE.DataDictionaryHelper.ExtensionMethods;
using Pegasus.Opera3SE.DataDictionaryHelper.Helpers;
using System.Collections.Generic;
using System.IO.Compression;
using System.Linq;
using System.Xml;

namespace Pegasus.Opera3SE.DataDictionaryHelper.Models
{
    public class DDDataDictionaryRootModel : BaseModel
    {
        public override string GetElementId() => "Data dictionary root";

        public List<DDModuleModel> Modules { get; set; } = new List<DDModuleModel>();
        public List<DDPDSContextModel> PDSContexts { get; set; } = new List<DDPDSContextModel>();
        public List<DDUserRoleModel> UserRoles { get; set; } = new List<DDUserRoleModel>();

        protected override string ParentElementName => "DataDictionaryRoot";

        /// <summary>
        /// Builds a new list on every get by asking the helper to load each database model with
        /// this root as parent, so each read repeats those loads.
        /// </summary>
        public List<DDDatabaseModel> Databases
        {
            get
            {
                var results = new List<DDDatabaseModel>();
                foreach (var dd in DataDictHelper.Databases)
                {
                    var ddRoot = DataDictHelper.LoadDatabaseModel(dd.Name, this);
                    results.Add(ddRoot);
                }

                return results;
            }
        }

        /// <summary>
        /// ConvertAll and ToList both build new lists, so adding to or removing from a returned
        /// list leaves the model's own collections unchanged. The Modules key from nameof equals
        /// ChildModelNames.Modules.
        /// </summary>
        protected override List<KeyValuePair<string, List<BaseModel>>> GetAllChildCollections()
        {
            return new List<KeyValuePair<string, List<BaseModel>>>
            {
                new KeyValuePair<string, List<BaseModel>>(
                    nameof(Modules),
                    Modules.ConvertAll<BaseModel>(e => e).ToList<BaseModel>()),
                new KeyValuePair<string, List<BaseModel>>(
                    ChildModelNames.PDSContexts,
                    PDSContexts.ConvertAll<BaseModel>(e => e).ToList<BaseModel>()),
                new KeyValuePair<string, List<BaseModel>>(
                    ChildModelNames.UserRoles,
                    UserRoles.ConvertAll<BaseModel>(e => e).ToList<BaseModel>()),
            };
        }

        /// <summary>
        /// Only the personal data search context and user role names are matched here; any other
        /// name, including Modules and unknown names, creates a module.
        /// </summary>
        protected override BaseModel GetNewChildElementModel(string elementModelName)
        {
            switch (elementModelName)
            {
                case ChildModelNames.PDSContexts:
                    var newPDS = new DDPDSContextModel(this);
                    PDSContexts.Add(newPDS);
                    return newPDS;

                case ChildModelNames.UserRoles:
                    var newUserRole = new DDUserRoleModel(this);
                    UserRoles.Add(newUserRole);
                    return newUserRole;
            }

            var newModule = new DDModuleModel(this);
            Modules.Add(newModule);
            return newModule;
        }

        public bool ModelLoadedFromFile { get; set; }

        /// <summary>
        /// Always returns true. The live project is loaded after every other metadata project.
        /// </summary>
        public bool LoadFromFile(bool calculateContentsHash = false)
        {
            DataDictHelper.AllMetadataProjects.ForEach(d => LoadFromFile(d.DataDictionaryRootFile, d));
            LoadFromFile(DataDictHelper.LiveMetadataProject.DataDictionaryRootFile, DataDictHelper.LiveMetadataProject);
            ModelLoadedFromFile = true;
            return true;
        }


        /// <summary>
        /// A missing file is skipped with no error. Only the document's first child node is passed
        /// on to be read.
        /// </summary>
        private void LoadFromFile(string fileName, MetadataFolders metadataProject)
        {
            if (System.IO.File.Exists(fileName))
            {
                var doc = new XmlDocument();
                doc.Load(fileName);
                LoadDDFromXml(doc.ChildNodes[0], metadataProject);
            }
        }

        /// <summary>
        /// While saving is suspended nothing is written and the suspended result is returned.
        /// Otherwise the live XML is built and written before the base class runs its own save
        /// handling.
        /// </summary>
        internal override SaveToFileResult SaveModelChanges(bool forceSaveAll = false)
        {
            if (!IsSaveToFileSuspended)
            {
                var doc = new XmlDocument();
                GetLiveDDXml(doc, forceSaveAll);
                var fileName = DataDictHelper.LiveMetadataProject.DataDictionaryRootFile;
                doc.SaveAsMetadata(fileName);
                return base.SaveModelChanges(forceSaveAll);
            }

            return SaveToFileSuspendedResult();
        }

        protected override string GetModelKeyDisplayText()
        {
            return string.Empty;
        }

        public override bool IsModelAndChildrenValid(List<string> errorMessages, string errorMessagePrefix)
        {
            return IsModelAndChildrenValid(errorMessages, errorMessagePrefix, false);
        }

        /// <summary>
        /// Because `&amp;=` always evaluates its right side, every database is loaded with a null
        /// parent and validated, even after an earlier check has failed. All of their messages
        /// collect in the same list, with an empty prefix.
        /// </summary>
        public bool IsModelAndChildrenValid(List<string> errorMessages, string errorMessagePrefix, bool excludeDatabaseValidation)
        {
            var result = base.IsModelAndChildrenValid(errorMessages, errorMessagePrefix);

            if (!excludeDatabaseValidation)
            {
                foreach (var databaseName in DataDictHelper.Databases.Select(d => d.Name))
                {
                    result &= DataDictHelper.LoadDatabaseModel(databaseName, null)
                        .IsModelAndChildrenValid(errorMessages, string.Empty);
                }
            }

            return result;
        }

        /// <summary>
        /// The root returns false for any model.
        /// </summary>
        public override bool IsAncestorOf(BaseModel model)
        {
            return false;
        }

        /// <summary>
        /// The XML element names for contexts and roles are the keys used in GetAllChildCollections
        /// and GetNewChildElementModel, and the contexts key differs from its property name.
        /// </summary>
        private static class ChildModelNames
        {
            public const string Modules = nameof(Modules);
            public const string PDSContexts = "PersonalDataSearchContexts";
            public const string UserRoles = "UserRoles";
        }
    }
}
