/*
 * A display item in a DDTableModel's PDSDisplayItems list. It names either a field of that table
 * or an expression given as client output SQL, and carries Yes/No flags for header key, grid,
 * report, masking and exclusion plus two positions. The item-name shortlist is rebuilt from the
 * parent table's client-visible fields, and saving is passed up to the parent table. Validation
 * adds checks that the name is unique in the table and is either a real field or backed by SQL.
 */
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.DataDictionaryHelper.Constants;
using Pegasus.Opera3SE.DataDictionaryHelper.CoreClasses;
using Pegasus.Opera3SE.DataDictionaryHelper.Helpers;

namespace Pegasus.Opera3SE.DataDictionaryHelper.Models
{
    public class DDPDSDisplayItemModel : BaseModel
    {
        public override string GetElementId()
        {
            return this[PDSDisplayItemElement.ItemName].Value;
        }

        public DDPDSDisplayItemModel()
        {
            Initialise();
        }

        public DDPDSDisplayItemModel(DDTableModel parentTable)
        {
            Initialise();
            ParentTable = parentTable;
        }

        private void Initialise()
        {
            // The item name offers the table's client-visible fields as a shortlist, filled in
            // RefreshDynamicShortlistData, and can be changed only while the item is new.
            AddModelElement(PDSDisplayItemElement.ItemName.ToString(), "Item name")
                .WithElementType(ElementValueType.Text)
                .WithDynamicShortlist(DynamicShortlistTypes.FieldListVisibleToClient, true)
                .WithRequired(true)
                .WithUserEditibility(UserEditableTypes.ReadOnlyUnlessNew)
                .InSection(string.Empty, 1);
            AddModelElement(PDSDisplayItemElement.ShowInHeaderKey.ToString(), "Show in header key")
                .WithElementType(ElementValueType.Boolean)
                .WithDefaultValue("No")
                .WithRequired(true)
                .InSection(string.Empty, 2);
            // The header key position is limited to 0 to 9, while the grid/report position below
            // allows 0 to 999; both default to 0.
            AddModelElement(PDSDisplayItemElement.HeaderKeyPosition.ToString(), "Header key position")
                .WithElementType(ElementValueType.Integer)
                .WithDefaultValue(0)
                .WithMinimumValue(0)
                .WithMaximumValue(9)
                .InSection(string.Empty, 3);
            AddModelElement(PDSDisplayItemElement.ShowInGrid.ToString(), "Show in grid")
                .WithElementType(ElementValueType.Boolean)
                .WithDefaultValue("No")
                .WithRequired(true)
                .InSection(string.Empty, 4);
            AddModelElement(PDSDisplayItemElement.ShowInReport.ToString(), "Show in report")
                .WithElementType(ElementValueType.Boolean)
                .WithDefaultValue("No")
                .WithRequired(true)
                .InSection(string.Empty, 5);
            AddModelElement(PDSDisplayItemElement.GridPosition.ToString(), "Grid/report position")
                .WithElementType(ElementValueType.Integer)
                .WithDefaultValue(0)
                .WithMinimumValue(0)
                .WithMaximumValue(999)
                .InSection(string.Empty, 6);
            AddModelElement(PDSDisplayItemElement.MaskContent.ToString(), "Mask content")
                .WithElementType(ElementValueType.Boolean)
                .WithDefaultValue("No")
                .WithRequired(true)
                .InSection(string.Empty, 7);
            AddModelElement(PDSDisplayItemElement.ClientOutputSql.ToString(), "Client output SQL")
                .WithElementType(ElementValueType.MultilineText)
                .InSection(string.Empty, 8);
            AddModelElement(PDSDisplayItemElement.Exclude.ToString(), "Exclude in Opera 3 SE")
                .WithElementType(ElementValueType.Boolean)
                .WithDefaultValue("No")
                .WithRequired(true)
                .InSection(string.Empty, 9);
        }

        public DDElementModel this[PDSDisplayItemElement element]
        {
            get { return this[element.ToString()]; }
            set { this[element.ToString()] = value; }
        }

        protected override string ParentElementName
        {
            get
            {
                return "DisplayItem";
            }
        }

        public override void RefreshDynamicShortlistData()
        {
            // Without a parent table the item-name shortlist is left as it was and only the base
            // refresh runs.
            if (ParentTable != null)
            {
                this[PDSDisplayItemElement.ItemName].RefreshDynamicShortlistFromTable(ParentTable);
            }
            base.RefreshDynamicShortlistData();
        }

        public override bool IsExcluded()
        {
            // Only the exact value "Yes" excludes the item; the default "No" keeps it.
            return this[PDSDisplayItemElement.Exclude].Value == "Yes";
        }

        public DDTableModel ParentTable { get; private set; }

        public override void SetParent(BaseModel parentModel, bool addToParentItemCollection = true)
        {
            // The cast throws InvalidCastException if parentModel is not a DDTableModel.
            ParentTable = (DDTableModel)parentModel;

            if (addToParentItemCollection)
            {
                ParentTable.PDSDisplayItems.Add(this);
            }
        }

        public override void RemoveFromParent()
        {
            if (ParentTable != null && ParentTable.PDSDisplayItems.Contains(this))
            {
                ParentTable.PDSDisplayItems.Remove(this);
            }
        }

        /// <summary>
        /// Display items are stored in the table's file, so a save is handed to ParentTable. A
        /// suspended save returns a suspended result, and a missing parent yields an error result
        /// without writing anything.
        /// </summary>
        internal override SaveToFileResult SaveModelChanges(bool forceSaveAll = false)
        {
            SaveToFileResult result = null;

            if (ParentTable != null)
            {
                if (!IsSaveToFileSuspended)
                {
                    result = ParentTable.SaveModelChanges(forceSaveAll);
                }
                else
                {
                    result = SaveToFileSuspendedResult();
                }
            }
            else
            {
                result = new SaveToFileResult();
                result.AddError("Cannot save file since the parent table is null");
            }

            return result;
        }

        public override bool IsModelValid(List<string> errorMessages, bool includeAttributeValidation = true)
        {
            bool isValid = base.IsModelValid(errorMessages, includeAttributeValidation);

            // Both extra checks run only after base validation passes, and each failing check adds
            // its own message, so one item can report two errors.
            if (isValid)
            {
                // Uniqueness ignores case and skips the item itself, so "Amount" clashes with
                // "AMOUNT" in the same table.
                if (ParentTable != null && ParentTable.PDSDisplayItems.Any(i => i[PDSDisplayItemElement.ItemName].Value.ToUpper() == this[PDSDisplayItemElement.ItemName].Value.ToUpper() && i != this))
                {
                    errorMessages.Add(IsModelValidMessage(this[PDSDisplayItemElement.ItemName], "An item already exists with this " + this[PDSDisplayItemElement.ItemName].Label.ToLower() + ". This value must be unique for this table."));
                    isValid = false;
                }
                // The field match is exact and case-sensitive. For example, an item named "Margin"
                // that is not a field passes only when client output SQL is filled in, while one
                // named after an existing field needs no SQL.
                if (ParentTable != null && ParentTable.Fields.Any(f => f[FieldElement.FieldName].Value == this[PDSDisplayItemElement.ItemName].Value) == false && string.IsNullOrEmpty(this[PDSDisplayItemElement.ClientOutputSql].Value))
                {
                    errorMessages.Add(IsModelValidMessage(this[PDSDisplayItemElement.ItemName], "This must be a field within this table OR " + this[PDSDisplayItemElement.ClientOutputSql].Label + " must be specified"));
                    isValid = false;
                }
            }

            return isValid;
        }

        public override bool IsAncestorOf(BaseModel model)
        {
            return ParentTable != null && (ParentTable == model || ParentTable.IsAncestorOf(model));
        }
    }
}
