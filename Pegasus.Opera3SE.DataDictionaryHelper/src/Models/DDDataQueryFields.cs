/*
 * Describes one field of a data query as seven attribute elements, keyed by the
 * DataQueryFieldElement names and read back through a typed indexer. A field is tied to a parent
 * query whose Fields list holds it, set by the constructor or by SetParent. Saving a field saves
 * the whole parent query. Validation adds a check that the verbose name is unique among the
 * parent's fields. A field needs a parent set before it is saved, or the save returns an error.
 */
#region NameSpaces

using System;
using System.Collections.Generic;
using System.Linq;

#endregion

#pragma warning disable 1591

namespace Pegasus.Opera3SE.DataDictionaryHelper.Models
{
    /// <summary>
    /// One field of a data query; it is stored in its parent query's file, so saving goes through
    /// the parent.
    /// </summary>
    public class DDDataQueryFieldModel : BaseModel
    {
        public override string GetElementId()
        {
            // Reads through the typed indexer, so the id is whatever value the FieldId element
            // currently holds.
            return this[DataQueryFieldElement.FieldId].Value;
        }

        #region Constructors

        /// <summary>
        /// Leaves ParentDataQuery null, so saving fails and the uniqueness check is skipped until
        /// SetParent is called.
        /// </summary>
        public DDDataQueryFieldModel()
        {
            Initialise();
        }

        /// <summary>
        /// Only records the parent; the field is not added to the parent's Fields list here.
        /// </summary>
        public DDDataQueryFieldModel(DDDataQueryModel parentDataQuery)
        {
            Initialise();
            ParentDataQuery = parentDataQuery;
        }

        /// <summary>
        /// Must run once per instance, since AddModelElement throws on a name that is already
        /// registered. The second InSection argument orders the elements 1 to 7 within the empty
        /// section, which DisplaySections lists last.
        /// </summary>
        private void Initialise()
        {
            AddModelElement(DataQueryFieldElement.FieldId.ToString(), "Item id")
                .WithElementType(ElementValueType.Text)
                .WithRequired(true)
                .WithUserEditibility(UserEditableTypes.AlwaysReadOnly)
                .WithVisibility(VisibilityTypes.AlwaysHidden)
                .InSection(string.Empty, 1);

            AddModelElement(DataQueryFieldElement.ValueType.ToString(), "Value type")
                .WithElementType(ElementValueType.Text)
                .WithRequired(true)
                .WithUserEditibility(UserEditableTypes.ReadOnlyUnlessNew)
                .InSection(string.Empty, 2);

            AddModelElement(DataQueryFieldElement.Value.ToString(), "Value")
                .WithElementType(ElementValueType.Text)
                .WithRequired(true)
                .WithUserEditibility(UserEditableTypes.ReadOnlyUnlessNew)
                .InSection(string.Empty, 3);

            AddModelElement(DataQueryFieldElement.VerboseName.ToString(), "Verbose name")
                .WithElementType(ElementValueType.Text)
                .WithRequired(true)
                .WithTextPattern(ElementTextPattern.PropertyOrClassName)
                .WithUserEditibility(UserEditableTypes.ReadOnlyWhenSealed)
                .InSection(string.Empty, 4);

            AddModelElement(DataQueryFieldElement.Caption.ToString(), "Caption")
                .WithElementType(ElementValueType.Text)
                .WithRequired(true)
                .InSection(string.Empty, 5);

            // Order number is the only element here without WithRequired.
            AddModelElement(DataQueryFieldElement.FieldNumber.ToString(), "Order number")
                .WithElementType(ElementValueType.Integer)
                .InSection(string.Empty, 6);

            // The default "No" differs from the "Yes" that IsExcluded tests, so a new field counts
            // as included.
            AddModelElement(DataQueryFieldElement.Exclude.ToString(), "Exclude in Opera SE")
                .WithElementType(ElementValueType.Boolean)
                .WithDefaultValue("No")
                .WithRequired(true)
                .WithUserEditibility(UserEditableTypes.ReadOnlyWhenSealed)
                .InSection(string.Empty, 7);
        }

        public override void SetDefaultModelValues()
        {
            // A new GUID in "N" style gives the id letters and digits only, so each new field gets
            // its own id.
            this[DataQueryFieldElement.FieldId].SetValue("DataQueryField" + Guid.NewGuid().ToString().Replace("-", string.Empty), false, false, false);
        }
        #endregion

        #region DDElementModel Indexers

        /// <summary>
        /// The enum member's ToString gives the same key that Initialise registered. For example,
        /// FieldId looks up "FieldId".
        /// </summary>
        public DDElementModel this[DataQueryFieldElement element]
        {
            get { return this[element.ToString()]; }
            set { this[element.ToString()] = value; }
        }

        #endregion

        #region Protected Overrides

        protected override string ParentElementName => "Field";

        #endregion

        #region Public Overrides

        public override bool IsExcluded()
        {
            // Compares with exact text; any value other than "Yes" counts as included.
            return this[DataQueryFieldElement.Exclude].Value == "Yes";
        }

        #endregion

        #region Parent Members

        public DDDataQueryModel ParentDataQuery { get; set; }

        public override void SetParent(BaseModel parentModel, bool addToParentItemCollection = true)
        {
            // The cast throws InvalidCastException when the parent is not a DDDataQueryModel.
            ParentDataQuery = (DDDataQueryModel)parentModel;
            if (addToParentItemCollection)
            {
                // Passing false when the field is already in Fields prevents it being added twice.
                ParentDataQuery.Fields.Add(this);
            }
        }

        public override void RemoveFromParent()
        {
            // With no parent, or when the field is already gone from Fields, nothing happens.
            if (ParentDataQuery != null
                && ParentDataQuery.Fields.Contains(this))
            {
                ParentDataQuery.Fields.Remove(this);
            }
        }

        #endregion

        #region Save To File Override Methods

        /// <summary>
        /// Returns one of three results: the parent's save result, a success result while saving is
        /// suspended, or an error result when there is no parent.
        /// </summary>
        internal override SaveToFileResult SaveModelChanges(bool forceSaveAll = false)
        {
            SaveToFileResult result = null;

            if (ParentDataQuery != null)
            {
                if (!IsSaveToFileSuspended)
                {
                    // The whole parent query is saved, since fields have no file of their own.
                    result = ParentDataQuery.SaveModelChanges(forceSaveAll);
                }
                else
                {
                    // This result reports success without writing anything, so SaveToFile still
                    // runs each element's post-save step.
                    result = SaveToFileSuspendedResult();
                }
            }
            else
            {
                result = new SaveToFileResult();
                result.AddError("Cannot save file since the parent data query is null");
            }

            return result;
        }

        #endregion

        #region Public Override IsModelValid Methods

        public override bool IsModelValid(List<string> errorMessages, bool includeAttributeValidation = true)
        {
            // The base check reports a missing id or invalid attribute values first.
            var isValid = base.IsModelValid(errorMessages, includeAttributeValidation);

            // Uniqueness is checked only after base validation passes; the test is case-sensitive
            // and skips this same instance.
            if (isValid && ParentDataQuery != null && ParentDataQuery.Fields.Any(f => f[DataQueryFieldElement.VerboseName].Value == this[DataQueryFieldElement.VerboseName].Value && f != this))
            {
                // If two fields in one query both have the verbose name "Total", each one adds
                // this message when it is validated.
                errorMessages.Add(IsModelValidMessage(this[DataQueryFieldElement.VerboseName], "Must be unique within this Data Query"));
                isValid = false;
            }

            return isValid;
        }

        #endregion

    }
}
