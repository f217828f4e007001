/*
 * Models one entry of an enumerated field: a short key, a value name, optional display texts and
 * comments, each held as a named element registered in Initialise. An entry is linked to a
 * DDEnumeratedFieldModel either through the constructor or through SetParent, which can also add
 * it to that parent's Enumerators list. IsModelValid runs the base checks first and then, only
 * when a parent is set, compares this entry with its siblings and with the parent's default value,
 * and checks that the key parses as the parent field's type.
 */
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.DataDictionaryHelper.ExtensionMethods;

namespace Pegasus.Opera3SE.DataDictionaryHelper.Models
{
    public class DDEnumeratorModel : BaseModel
    {
        #region Protected properties

        protected override string ParentElementName
        {
            get { return "Enumerator"; }
        }

        #endregion

        #region Public methods

        public override string GetElementId()
        {
            // The Key element's value serves as this model's id, so two entries under one parent
            // are told apart by key; IsModelValid reports a clash between them.
            return this[EnumeratorElement.Key].Value;
        }

        #endregion

        #region Constructor and initialise

        public DDEnumeratorModel()
        {
            Initialise();
        }

        public DDEnumeratorModel(DDEnumeratedFieldModel parent)
        {
            Initialise();
            ParentEnumeratedField = parent;
        }

        private void Initialise()
        {
            // Key is required and capped at 5 characters, and IsModelValid later requires it to
            // parse as the parent field's data type.
            AddModelElement(EnumeratorElement.Key.ToString(), "Key")
                .WithElementType(ElementValueType.Text)
                .WithMaximumLength(5)
                .WithRequired(true);

            // Value is required and must match the PropertyOrClassName pattern.
            AddModelElement(EnumeratorElement.Value.ToString(), "Value")
                .WithElementType(ElementValueType.Text)
                .WithRequired(true)
                .WithTextPattern(ElementTextPattern.PropertyOrClassName);

            AddModelElement(EnumeratorElement.DisplayText.ToString(), "Display text")
                .WithElementType(ElementValueType.Text);

            AddModelElement(EnumeratorElement.ShortDisplayText.ToString(), "Short display text")
                .WithElementType(ElementValueType.Text);

            AddModelElement(EnumeratorElement.Comments.ToString(), "Comments")
                .WithElementType(ElementValueType.Text);
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Typed access to the elements: the enum member's name is the string key under which
        /// Initialise registered each element.
        /// </summary>
        public DDElementModel this[EnumeratorElement element]
        {
            get { return this[element.ToString()]; }
            set { this[element.ToString()] = value; }
        }

        #endregion

        #region Parents and ancestors

        /// <summary>
        /// Parent enum field
        /// </summary>
        public DDEnumeratedFieldModel ParentEnumeratedField { get; set; }

        public override void SetParent(BaseModel parentModel, bool addToParentItemCollection = true)
        {
            // The cast throws InvalidCastException if parentModel is not a DDEnumeratedFieldModel.
            ParentEnumeratedField = (DDEnumeratedFieldModel) parentModel;

            if (addToParentItemCollection)
            {
                // Passing false only sets the back-reference, for callers that have already placed
                // this entry in the parent's list.
                ParentEnumeratedField.Enumerators.Add(this);
            }
        }

        public override void RemoveFromParent()
        {
            // Takes this enumerator out of the parent's list when the parent holds it.
            if (ParentEnumeratedField != null &&
                ParentEnumeratedField.Enumerators.Contains(this))
            {
                ParentEnumeratedField.Enumerators.Remove(this);
            }
        }

        #endregion

        #region Overrides

        public override bool IsModelValid(List<string> errorMessages, bool includeAttributeValidation = true)
        {
            // Attribute-level checks run first; the checks below only add to the same message list
            // and can only turn the result false.
            var appearsValid = base.IsModelValid(errorMessages, includeAttributeValidation);

            if (ParentEnumeratedField != null)
            {
                // The e != this test keeps the entry from matching itself, and an empty key is
                // skipped. For example, two siblings with key "A" each report a duplicate when
                // validated.
                if (!string.IsNullOrEmpty(this[EnumeratorElement.Key].Value) &&
                    ParentEnumeratedField.Enumerators.Any(e => e[EnumeratorElement.Key].Value == this[EnumeratorElement.Key].Value && e != this))
                {
                    errorMessages.Add("Duplicate " + this[EnumeratorElement.Key].Label + " '" + this[EnumeratorElement.Key].Value + "'");
                    appearsValid = false;
                }

                if (!string.IsNullOrEmpty(this[EnumeratorElement.Value].Value) &&
                    ParentEnumeratedField.Enumerators.Any(e => e[EnumeratorElement.Value].Value == this[EnumeratorElement.Value].Value && e != this))
                {
                    errorMessages.Add("Duplicate " + this[EnumeratorElement.Value].Label + " '" + this[EnumeratorElement.Value].Value + "'");
                    appearsValid = false;
                }

                // A Value equal to the parent's EnumeratorDefaultValue is also reported as a
                // duplicate, and the message names that parent element.
                if (this[EnumeratorElement.Value].Value == ParentEnumeratedField[EnumeratedFieldElement.EnumeratorDefaultValue].Value)
                {
                    errorMessages.Add("Duplicate " + this[EnumeratorElement.Value].Label + " '" + this[EnumeratorElement.Value].Value
                        + "'. This is already used by the " + ParentEnumeratedField[EnumeratedFieldElement.EnumeratorDefaultValue].Label);
                    appearsValid = false;
                }

                // The key must parse as the type named by the grandparent field's FieldType
                // element.
                if (!this[EnumeratorElement.Key].Value.TryParseTo(ParentEnumeratedField.ParentField[FieldElement.FieldType].Value, false))
                {
                    errorMessages.Add("Invalid key '" + this[EnumeratorElement.Key].Value + "' for data type of this field");
                    appearsValid = false;
                }
            }

            return appearsValid;
        }

        public override bool IsAncestorOf(BaseModel model)
        {
            // Walks up through the parent enumerated field, which in turn checks its own
            // ancestors.
            return (ParentEnumeratedField != null &&
                    (ParentEnumeratedField == model || ParentEnumeratedField.IsAncestorOf(model)));
        }

        #endregion
    }
}
