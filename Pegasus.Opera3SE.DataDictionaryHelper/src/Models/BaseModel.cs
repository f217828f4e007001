/*
 * Holds a model's elements in a name-keyed dictionary and drives its lifecycle: validation,
 * saving, rollback, XML export and load, and removal. Each of these recurses into the child
 * collections that subclasses supply through GetAllChildCollections. Loading reads a node's "id"
 * attribute into MetadataFileElementId, then matches child nodes to elements by XmlElementName and
 * to child collections by key. Where no existing child has a matching id, a new child model is
 * created. Export writes the id and element values back under ParentElementName and refreshes
 * MetadataFileElementId. Removal checks the parent and the child's whole subtree through one
 * shared ProcessFeedback, then removes references and saves the parent.
 */
#region NameSpaces

using Pegasus.Opera3SE.DataDictionaryHelper.CoreClasses;
using Pegasus.Opera3SE.DataDictionaryHelper.Helpers;
using System.Collections.Generic;
using System.Linq;
using System.Reflection.Emit;
using System.Xml;
using Pegasus.Opera3SE.DataDictionaryHelper.ExtensionMethods;

#endregion

namespace Pegasus.Opera3SE.DataDictionaryHelper.Models
{
    public class BaseModel
    {
        #region Public Virtual Methods

        /// <summary>
        /// The base class returns empty, which validation treats as an unidentified item unless
        /// IsNewItem is set.
        /// </summary>
        public virtual string GetElementId()
        {
            return string.Empty;
        }

        /// <summary>
        /// Holds the id last read from or written to the metadata XML; the empty-id validation
        /// message names the item by this value.
        /// </summary>
        public string MetadataFileElementId { get; set; }
        protected virtual string ParentElementName => "Unknown";

        protected DDElementModel this[string elementName]
        {
            // A name the component generator reads by is looked up as the element it stands for.
            get { return AllElements.TryGetValue(elementName, out var element) ? element : ElementAliases.Find(this, elementName); }
            // Assigning adds the element or replaces the one under that key; unlike the getter,
            // there is no fallback lookup.
            set { AllElements[elementName] = value; }
        }

        public ModelOrigin Origin { get; set; }

        public string OriginProjectName { get; set; }

        public bool IsSaveToFileSuspended { get; set; }

        /// <summary>
        /// Reports success without writing anything, so callers see a suspended save as a
        /// successful one.
        /// </summary>
        protected SaveToFileResult SaveToFileSuspendedResult()
        {
            return new SaveToFileResult()
            {
                SaveSuccessful = true
            };
        }

        public virtual void SetDefaultModelValues()
        {
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Dictionary.Add throws ArgumentException for a name already registered, so each element
        /// name can be added only once.
        /// </summary>
        protected DDElementModel AddModelElement(string elementName, string elementLabel)
        {
            DDElementModel element = new DDElementModel(elementName, elementLabel);
            AllElements.Add(elementName, element);
            return element;
        }

        /// <summary>
        /// With the base values, ParentElementName "Unknown" and an empty id, this yields "Unknown
        /// ''".
        /// </summary>
        protected virtual string GetModelKeyDisplayText()
        {
            return $"{ParentElementName} '{GetElementId()}'";
        }

        #endregion

        #region Public Virtual IsModelAndChildrenValid Method

        /// <summary>
        /// The prefix grows as validation recurses: a root "Table 'A'" gets "Table 'A', ", and its
        /// child "Field 'B'" gets "Table 'A',  Field 'B', ", so each message shows its path from
        /// the root.
        /// </summary>
        public virtual bool IsModelAndChildrenValid(List<string> errorMessages, string errorMessagePrefix)
        {
            var isModelValid = true;

            if (string.IsNullOrEmpty(errorMessagePrefix))
            {
                errorMessagePrefix = GetModelKeyDisplayText() + ", ";
            }
            else
            {
                errorMessagePrefix = errorMessagePrefix + " " + GetModelKeyDisplayText() + ", ";
            }

            // Shortlist data is refreshed first so that element checks run against current values.
            RefreshDynamicShortlistData();

            var modelErrors = new List<string>();
            if (!IsModelValid(modelErrors))
            {
                modelErrors.ForEach(e => errorMessages.Add(errorMessagePrefix + " " + e));
                isModelValid = false;
            }

            // An existing item with an empty id has already failed above, so its children are not
            // visited.
            if (IsNewItem
                || (!string.IsNullOrEmpty(GetElementId())))
            {
                foreach (var childItemCollection in GetAllChildCollections())
                {
                    foreach (var childItem in childItemCollection.Value)
                    {
                        // The non-short-circuit & validates every child, so all errors are
                        // collected even after an earlier failure.
                        isModelValid = isModelValid & childItem.IsModelAndChildrenValid(errorMessages, errorMessagePrefix);
                    }
                }
            }

            return isModelValid;
        }

        #endregion

        #region Public Virtual IsModelValid Method

        public virtual bool IsModelValid(List<string> errorMessages, bool includeAttributeValidation = true)
        {
            bool isValid = true;

            // When this fails, isValid is false and the per-element checks below are skipped,
            // leaving the missing id as the only error reported.
            if (!IsNewItem
                && string.IsNullOrEmpty(GetElementId()))
            {
                errorMessages.Add($"Element identifier is empty. This suggests that {ParentElementName} '{MetadataFileElementId}' has been removed from another level of the metadata stack.");
                isValid = false;
            }

            if (isValid & includeAttributeValidation)
            {
                foreach (DDElementModel element in AllElements.Select(e => e.Value))
                {
                    if (!element.IsValidValue(element.Value))
                    {
                        // Each invalid element adds one message of the form "Label 'value':
                        // exception text".
                        errorMessages.Add($"{element.Label} '{element.Value}': {element.LastException}");
                        isValid = false;
                    }
                }
            }

            return isValid;
        }

        protected string IsModelValidMessage(DDElementModel element, string message)
        {
            return $"{element.Label}: {message}";
        }

        #endregion

        #region Public Virtual SaveToFile Method

        /// <summary>
        /// PostFileSave runs on every element only after a successful save; after a failure,
        /// element state is left as it was.
        /// </summary>
        public virtual SaveToFileResult SaveToFile(bool forceSaveAll = false)
        {
            SaveToFileResult result = SaveModelChanges(forceSaveAll);

            if (result.SaveSuccessful)
            {
                AllElements.ToList().ForEach(e => e.Value.PostFileSave());
            }

            return result;
        }

        /// <summary>
        /// The base class writes nothing and always reports success.
        /// </summary>
        internal virtual SaveToFileResult SaveModelChanges(bool forceSaveAll = false)
        {
            return new SaveToFileResult()
            {
                SaveSuccessful = true
            };
        }

        #endregion

        #region Public Virtual Rollback Method

        public virtual void RollbackChanges()
        {
            foreach (DDElementModel element in AllElements.Values)
            {
                // A null StoredValue means the element has no saved value to return to.
                if (element.StoredValue == null)
                {
                    // This attribute was added in this project => reset back to default
                    element.SetValue(element.DefaultValue, true, false, false);

                    // Reset origin for unset attributes
                    element.Origin = ElementOrigin.NotSpecified;
                }
                else
                {
                    // Retain the attribute value, but reset validation and status flags
                    element.SetValue(element.StoredValue,
                        valueFromParentDD: element.StoredOrigin == ElementOrigin.ParentDataDictionary,
                        fromFileLoad: false);

                    // Reset in-memory origin back to the stored state
                    element.Origin = element.StoredOrigin;
                }
            }

            // For new items, the defaults are applied after the per-element reset, so they
            // override what the loop set.
            if (IsNewItem)
            {
                // When a new model is created, reset all values to defaults
                SetDefaultModelValues();
            }
        }

        #endregion

        #region Public Virtual SetParent/RemoveFromParent Methods

        public virtual void SetParent(BaseModel parentModel, bool addToParentItemCollection = true)
        {
        }

        public virtual void RemoveFromParent()
        {
        }

        #endregion

        #region Virtual Methods For Updating Live Data Dictionary Xml

        /// <summary>
        /// Builds a root node named ParentElementName and fills it directly, without the extra
        /// wrapper used for children.
        /// </summary>
        protected virtual XmlNode GetLiveDDXml(XmlDocument document, bool includeNonLiveDD)
        {
            XmlNode parentNode = document.AppendChild(ParentElementName);
            AddLiveDDXml(parentNode, false, includeNonLiveDD);

            return parentNode;
        }

        protected virtual void AddLiveDDXml(XmlNode parentNode, bool addExtraParentNode, bool includeNonLiveDD)
        {
            // A child writes itself inside its own wrapper node, which is removed at the end if it
            // gained no child elements.
            if (addExtraParentNode)
            {
                parentNode = parentNode.AppendChild(ParentElementName, doAppendIfEmpty: false);
            }

            parentNode.AppendAttribute("id", GetElementId());

            // Export refreshes MetadataFileElementId, so later validation messages name the id
            // that was just written.
            MetadataFileElementId = GetElementId();

            // Sorting by ElementName gives a stable output order whatever the insertion order.
            // Only elements with live origin are written unless includeNonLiveDD is set.
            foreach (DDElementModel element in AllElements.Values.OrderBy(e => e.ElementName))
            {
                if (element.Origin == ElementOrigin.LiveDataDictionary || includeNonLiveDD)
                {
                    parentNode.AppendChild(element.XmlElementName, element.Value, doAppendIfEmpty: false);
                }
            }

            List<KeyValuePair<string, List<BaseModel>>> allChildCollections = GetAllChildCollections();

            for (int i = 0; i < allChildCollections.Count; i++)
            {
                AddChildDDXml(parentNode, allChildCollections[i].Key, allChildCollections[i].Value, includeNonLiveDD);
            }

            // ChildNodes does not count attributes, so a wrapper holding only its id attribute
            // still counts as empty and is removed.
            if (addExtraParentNode && parentNode.ChildNodes.Count == 0)
            {
                parentNode.ParentNode.RemoveChild(parentNode);
            }
        }

        /// <summary>
        /// Subclasses return pairs of (XML collection element name, child list); validation,
        /// export, load and removal all walk these pairs.
        /// </summary>
        protected virtual List<KeyValuePair<string, List<BaseModel>>> GetAllChildCollections()
        {
            return new List<KeyValuePair<string, List<BaseModel>>>();
        }

        protected virtual void AddChildDDXml(XmlNode parentNode, string parentCollectionElementName,
            List<BaseModel> childModels, bool includeNonLiveDD)
        {
            // Each child appends its own wrapper under this collection node; if none remain, the
            // collection node is removed.
            XmlNode childCollectionNode = parentNode.AppendChild(parentCollectionElementName, doAppendIfEmpty: false);

            foreach (var childModel in childModels)
            {
                childModel.AddLiveDDXml(childCollectionNode, true, includeNonLiveDD);
            }

            if (childCollectionNode.ChildNodes.Count == 0)
            {
                parentNode.RemoveChild(childCollectionNode);
            }
        }

        #endregion

        #region Virtual Methods For Loading From Metadata Xml File

        public virtual void LoadDDFromXml(XmlNode parentNode, MetadataFolders metadataProject)
        {
            List<KeyValuePair<string, List<BaseModel>>> allChildCollections = GetAllChildCollections();

            // Values read from any project other than the live one are flagged as coming from the
            // parent dictionary.
            MetadataFileElementId = parentNode.AttributeValueOf("id");
            foreach (XmlNode childNode in parentNode.ChildNodes)
            {
                //Load Element Data
                DDElementModel element = AllElements.FirstOrDefault(e => e.Value.XmlElementName == childNode.Name).Value;
                if (element != null)
                {
                    element.SetValue(childNode.InnerText,
                        valueFromParentDD: metadataProject != DataDictHelper.LiveMetadataProject, fromFileLoad: true,
                        forceSaveIfParentMatches: false);
                }
                // With no match, FirstOrDefault returns a default pair whose Key is null, so the
                // check below skips loading.
                KeyValuePair<string, List<BaseModel>> childElementCollection = allChildCollections.FirstOrDefault(e => e.Key == childNode.Name);

                //Load Child Element Data
                if (!string.IsNullOrEmpty(childElementCollection.Key))
                {
                    LoadChildDDFromXml(childElementCollection.Value, childNode, metadataProject);
                }
            }
        }

        public virtual void LoadChildDDFromXml(List<BaseModel> childCollection, XmlNode parentNode, MetadataFolders metadataProject)
        {
            bool hasChildItems = childCollection.Count > 0;

            foreach (XmlNode childNode in parentNode.ChildNodes)
            {
                BaseModel newChild = null;
                if (hasChildItems)
                {
                    // Matching by id lets loads from several metadata projects merge into one
                    // child list, instead of adding duplicates for the same id.
                    newChild = childCollection.FirstOrDefault(c => c.GetElementId() == childNode.AttributeValueOf("id"));
                }

                if (newChild == null)
                {
                    // The collection node's name tells the subclass which child type to build; the
                    // new child gets its origin from this project before it loads.
                    newChild = GetNewChildElementModel(parentNode.Name);
                    newChild.SetModelOrigin(metadataProject);
                    childCollection.Add(newChild);
                }

                newChild.LoadDDFromXml(childNode, metadataProject);
            }
        }

        /// <summary>
        /// With doOverwriteExistingValue false, an origin already set is kept. Otherwise the live
        /// project maps to LiveDataDictionary, a sealed project to SealedParentDataDictionary, and
        /// any other to UnsealedParentDataDictionary.
        /// </summary>
        internal void SetModelOrigin(MetadataFolders metadataProject, bool doOverwriteExistingValue = true)
        {
            if (doOverwriteExistingValue
                || Origin == ModelOrigin.NotSpecified)
            {
                if (metadataProject == DataDictHelper.LiveMetadataProject)
                {
                    Origin = ModelOrigin.LiveDataDictionary;
                }
                else if (metadataProject.IsSealedMetadataFromLiveProject)
                {
                    Origin = ModelOrigin.SealedParentDataDictionary;
                }
                else
                {
                    Origin = ModelOrigin.UnsealedParentDataDictionary;
                }

                OriginProjectName = metadataProject.ProjectName;
            }
        }

        /// <summary>
        /// The base class returns a plain BaseModel, which has no elements or children.
        /// </summary>
        protected virtual BaseModel GetNewChildElementModel(string elementModelName) { return new BaseModel(); }

        #endregion

        #region Dynamic Shortlist Methods 

        public virtual void RefreshDynamicShortlistData()
        { }

        #endregion

        #region Display Sections

        private List<string> _displaySections = new List<string>();

        protected void RegisterDisplaySections(params string[] sectionNames)
        {
            foreach (string name in sectionNames)
            {
                _displaySections.Add(name);
            }
        }

        /// <summary>
        /// The first read appends an empty section name; sections registered after that are placed
        /// after it. The list is changed by this getter.
        /// </summary>
        public IReadOnlyCollection<string> DisplaySections
        {
            get
            {
                if (!_displaySections.Contains(string.Empty))
                {
                    _displaySections.Add(string.Empty);
                }

                return _displaySections.AsReadOnly();
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Keyed by element name; this is the same dictionary the indexer reads and writes.
        /// </summary>
        public Dictionary<string, DDElementModel> AllElements { get; set; } = new Dictionary<string, DDElementModel>();

        public bool IsNewItem { get; set; }

        #endregion

        #region Public Virtual Methods

        public virtual bool IsAncestorOf(BaseModel model)
        {
            return false;
        }

        public virtual bool IsExcluded()
        {
            return false;
        }

        #endregion

        #region Remove Item Methods

        /// <summary>
        /// The parent check runs first, then the child checks its own subtree, all writing into one
        /// feedback. If removing references fails, RollbackChanges runs on this parent and no
        /// deletion takes place.
        /// </summary>
        public ProcessFeedback RemoveChildItem(BaseModel childItem, bool doSaveChanges = true)
        {
            ProcessFeedback feedback = new ProcessFeedback();

            if (CanDeleteChildItem(childItem, feedback)
                 && childItem.CanDeleteMe(childItem, feedback))
            {
                if (childItem.DeleteMyReferences(childItem, feedback))
                {
                    DeleteChildItem(childItem, feedback, doSaveChanges);
                }
                else
                {
                    RollbackChanges();
                }
            }

            return feedback;
        }

        internal virtual bool CanDeleteChildItem(BaseModel childItem, ProcessFeedback feedback)
        {
            // A null child adds an error, so the child-side checks in RemoveChildItem are skipped
            // by short-circuit.
            if (childItem == null)
            {
                feedback.AddException("Unable to find item");
            }

            return feedback.Success;
        }

        internal virtual bool DeleteChildItem(BaseModel childItem, ProcessFeedback feedback, bool doSaveChanges = true)
        {
            bool success = true;

            // The child is detached before the save, so the saved parent no longer contains it.
            // Any save errors are copied into the feedback.
            childItem.RemoveFromParent();

            if (doSaveChanges)
            {
                var file = SaveToFile();
                success = file.SaveSuccessful;
                if (!file.SaveSuccessful) file.Errors.ToList().ForEach(e => feedback.AddException(e));
            }

            return success;
        }

        internal virtual bool CanDeleteMe(BaseModel itemBeingDeleted, ProcessFeedback feedback)
        {
            // Each failing check adds its own message, so a read-only project and a non-live item
            // both appear in the feedback.
            if (!DataDictHelper.LiveMetadataProject.IsEditableMetadataProject)
            {
                feedback.AddException("This project is read-only");
            }

            if (Origin != ModelOrigin.LiveDataDictionary)
            {
                feedback.AddException("This item was not created in this project");
            }

            // Descendants are checked only while no error has been recorded, and each one must
            // itself pass the project and origin checks.
            if (feedback.Success)
            {
                foreach (var childCollection in GetAllChildCollections())
                {
                    foreach (var childItem in childCollection.Value)
                    {
                        childItem.CanDeleteMe(itemBeingDeleted, feedback);
                    }
                }
            }

            return feedback.Success;
        }

        internal virtual bool DeleteMyReferences(BaseModel itemBeingDeleted, ProcessFeedback feedback)
        {
            // The base class removes nothing itself; it only passes the request down, and stops
            // visiting children once the feedback has failed.
            foreach (var childCollection in GetAllChildCollections())
            {
                foreach (var childItem in childCollection.Value)
                {
                    if (feedback.Success)
                    {
                        childItem.DeleteMyReferences(itemBeingDeleted, feedback);
                    }
                }
            }

            return feedback.Success;
        }

        public virtual bool HasChanges()
        {
            // An element counts as changed if either its current or its stored origin is the live
            // dictionary.
            return AllElements.Any(e => e.Value.Origin == ElementOrigin.LiveDataDictionary 
                || e.Value.StoredOrigin == ElementOrigin.LiveDataDictionary);
        }

        #endregion
    }
}
