/*
 * Models one sort key of a data query: a value type and a value, an order number, a sort direction
 * and an exclude flag. Users cannot edit the value type and value. Together these two form the id
 * and the uniqueness key within the parent DDDataQueryModel's SequenceFields list. Saves go to the
 * parent data query.
 */
using Pegasus.Opera3SE.DataDictionaryHelper.Constants;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.DataDictionaryHelper.Models
{
    public class DDDataQuerySequenceFieldModel : BaseModel
    {
        protected override string ParentElementName { get { return "Field"; } }

        public DDDataQuerySequenceFieldModel()
        {
            Initialise();
        }

        public DDDataQuerySequenceFieldModel(DDDataQueryModel parentDataQuery)
        {
            Initialise();
            ParentDataQuery = parentDataQuery;
        }

        #region Overrides
        /// <summary>
        /// Joins the two read-only elements with a pipe; for example, value type "A" and value "B"
        /// give "A|B".
        /// </summary>
        public override string GetElementId()
        {
            return this[DataQuerySequenceFieldElement.ValueType].Value + "|" + this[DataQuerySequenceFieldElement.Value].Value;
        }

        private void Initialise()
        {

            // The value type is limited to the values from DataQuerySequenceValueTypes.GetAll().
            AddModelElement(DataQuerySequenceFieldElement.ValueType.ToString(), "Value type")
                .WithElementType(ElementValueType.Text)
                .WithRequired(true)
                .WithUserEditibility(UserEditableTypes.AlwaysReadOnly)                   
                .WithShortlist(DataQuerySequenceValueTypes.GetAll())
                .InSection(string.Empty, 1);

            AddModelElement(DataQuerySequenceFieldElement.Value.ToString(), "Value")
                .WithElementType(ElementValueType.Text)
                .WithRequired(true)
                .WithUserEditibility(UserEditableTypes.AlwaysReadOnly)
                .InSection(string.Empty, 2);

            // The order number is required, but no range is set for it here.
            AddModelElement(DataQuerySequenceFieldElement.FieldNumber.ToString(), "Order number")
                .WithElementType(ElementValueType.Integer)
                .WithRequired(true)
                .InSection(string.Empty, 3);

            AddModelElement(DataQuerySequenceFieldElement.SortOrder.ToString(), "Sort order")
                .WithElementType(ElementValueType.Text)
                .WithDefaultValue("Ascending")
                .WithRequired(true)
                .WithShortlist(Pegasus.Opera3SE.DataDictionaryHelper.Constants.SortOrders.GetAllTypes())
                .InSection(string.Empty, 4);
            AddModelElement(DataQuerySequenceFieldElement.Exclude.ToString(), "Exclude in Opera SE")
                 .WithElementType(ElementValueType.Boolean)
                 .WithDefaultValue("No")
                 .WithRequired(true)
                 .InSection(string.Empty, 5);
        }
        #endregion

        #region Model Elements
        public DDElementModel this[DataQuerySequenceFieldElement element]
        {
            get { return this[element.ToString()]; }
            set { this[element.ToString()] = value; }
        }

        /// <summary>
        /// Only the exact text "Yes" counts as excluded; the default is "No".
        /// </summary>
        public override bool IsExcluded()
        {
            return this[DataQuerySequenceFieldElement.Exclude].Value == "Yes";
        }
        #endregion

        #region Save State

        /// <summary>
        /// When saving is suspended, the data query is not called and the suspended result is
        /// returned. With no parent data query, an error result is returned instead of an
        /// exception.
        /// </summary>
        internal override SaveToFileResult SaveModelChanges(bool forceSaveAll = false)
        {
            SaveToFileResult saveToFileResult = null;

            if (ParentDataQuery != null)
            {
                if (!IsSaveToFileSuspended)
                    saveToFileResult = ParentDataQuery.SaveModelChanges(forceSaveAll);
                else
                    saveToFileResult = SaveToFileSuspendedResult();
            }
            else
            {
                saveToFileResult = new SaveToFileResult();
                saveToFileResult.AddError("Cannot save file since the parent data query is null");
            }

            return saveToFileResult;
        }
        #endregion

        #region Parent Property

        public DDDataQueryModel ParentDataQuery { get; set; }

        /// <summary>
        /// parentModel must be a DDDataQueryModel or the cast throws; when
        /// addToParentItemCollection is true it must also be non-null, because this field is
        /// appended to its SequenceFields.
        /// </summary>
        public override void SetParent(BaseModel parentModel, bool addToParentItemCollection = true)
        {
            ParentDataQuery = (DDDataQueryModel)parentModel;
            if (addToParentItemCollection)
                ParentDataQuery.SequenceFields.Add(this);
        }

        /// <summary>
        /// ParentDataQuery is kept after removal, so a later save still goes to the old query.
        /// </summary>
        public override void RemoveFromParent()
        {
            if (ParentDataQuery != null && ParentDataQuery.SequenceFields.Contains(this))
                ParentDataQuery.SequenceFields.Remove(this);
        }
        #endregion

        #region Model Validation
        /// <summary>
        /// Runs only when base validation passed. The pair of value type and value must be unique
        /// among the parent query's sequence fields, compared case-sensitively, unlike the query's
        /// own name checks. The message is tied to the Value element.
        /// </summary>
        public override bool IsModelValid(List<string> errorMessages, bool includeAttributeValidation = true)
        {
            bool result = base.IsModelValid(errorMessages, includeAttributeValidation);

            if (result && ParentDataQuery != null && ParentDataQuery.SequenceFields.Any(f => f[DataQuerySequenceFieldElement.ValueType].Value == this[DataQuerySequenceFieldElement.ValueType].Value && 
                                                                    f[DataQuerySequenceFieldElement.Value].Value == this[DataQuerySequenceFieldElement.Value].Value && f != this))
            {
                errorMessages.Add(IsModelValidMessage(this[DataQuerySequenceFieldElement.Value], $"Must be unique within this Data Query"));
                result = false;
            }

            return result;
        }
        #endregion
    }
}
