/*
 * Describes a SQL Server index that belongs to a table. Its boolean options are stored as the
 * strings "Yes" and "No", fill factor is limited to 0–100, and its column entries are kept as
 * child models in Fields. SetParent links the index and its table both ways through the table's
 * ServerIndexes list. Saving goes through the parent table, since indexes have no file of their
 * own. Validation against the sibling indexes requires a unique name, compared ignoring case, and
 * allows at most one primary key and one clustered index per table.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.DataDictionaryHelper.Models
{
	public class DDServerIndexModel : BaseModel
	{
		#region Element enum
		public DDElementModel this[IndexElement element]
		{
			get { return this[element.ToString()]; }
			set { this[element.ToString()] = value; }
		}
		#endregion

		#region Public Properties
		protected override string ParentElementName { get { return "Index"; } }

		public override string GetElementId()
		{
			return this[IndexElement.IndexName].Value;
		}

		public int O3IndexId { get; set; }

		/// <summary>
		/// Initialise replaces this list, so each constructor starts with an empty Fields list.
		/// </summary>
		public List<DDServerIndexFieldModel> Fields { get; set; } = new List<DDServerIndexFieldModel>();
		#endregion

		#region Constructor
		public DDServerIndexModel()
		{
			Initialise();
		}

		/// <summary>
		/// An empty or null indexName leaves Name blank. The parent is stored, but the index is not
		/// added to ServerIndexes.
		/// </summary>
		public DDServerIndexModel(DDTableModel parentTable, string indexName = null)
		{
			Initialise();

			if (!string.IsNullOrEmpty(indexName))
				this[IndexElement.IndexName].SetValue(indexName);

			this.ParentTable = parentTable;
		}

		private void Initialise()
		{
			AddModelElement(IndexElement.IndexName.ToString(), "Name")
				.WithElementType(ElementValueType.Text)
				.WithRequired(true)
				.WithTextPattern(ElementTextPattern.SqlServerIdentifier)
				.WithUserEditibility(UserEditableTypes.ReadOnlyUnlessNew)
				.InSection(string.Empty, 1);
			// Each boolean defaults to "No", and the checks below look only for the exact string
			// "Yes".
			AddModelElement(IndexElement.PrimaryKey.ToString(), "Primary key")
				.WithElementType(ElementValueType.Boolean)
				.WithDefaultValue("No")
				.WithRequired(true)
				.WithUserEditibility(UserEditableTypes.ReadOnlyWhenSealed)
				.InSection(string.Empty, 2);
			AddModelElement(IndexElement.Clustered.ToString(), "Clustered")
				.WithElementType(ElementValueType.Boolean)
				.WithDefaultValue("No")
				.WithRequired(true)
				.WithUserEditibility(UserEditableTypes.ReadOnlyWhenSealed)
				.InSection(string.Empty, 3);
			AddModelElement(IndexElement.Unique.ToString(), "Unique")
				.WithElementType(ElementValueType.Boolean)
				.WithDefaultValue("No")
				.WithRequired(true)
				.WithUserEditibility(UserEditableTypes.ReadOnlyWhenSealed)
				.InSection(string.Empty, 4);
			AddModelElement(IndexElement.IgnoreDuplicates.ToString(), "Ignore duplicates")
				.WithElementType(ElementValueType.Boolean)
				.WithDefaultValue("No")
				.WithRequired(true)
				.WithUserEditibility(UserEditableTypes.ReadOnlyWhenSealed)
				.InSection(string.Empty, 5);
			AddModelElement(IndexElement.PadIndex.ToString(), "Pad index")
				.WithElementType(ElementValueType.Boolean)
				.WithDefaultValue("No")
				.WithRequired(true)
				.WithUserEditibility(UserEditableTypes.ReadOnlyWhenSealed)
				.InSection(string.Empty, 6);
			// Fill factor defaults to 0 and must stay between 0 and 100; unlike the other
			// elements, it is not marked required.
			AddModelElement(IndexElement.FillFactor.ToString(), "Fill factor")
				.WithElementType(ElementValueType.Integer)
				.WithDefaultValue(0)
				.WithMinimumValue(0)
				.WithMaximumValue(100)
				.WithUserEditibility(UserEditableTypes.ReadOnlyWhenSealed)
				.InSection(string.Empty, 7);
			AddModelElement(IndexElement.Exclude.ToString(), "Exclude in Opera 3 SE")
				.WithElementType(ElementValueType.Boolean)
				.WithDefaultValue("No")
				.WithRequired(true)
				.WithUserEditibility(UserEditableTypes.ReadOnlyWhenSealed)
				.InSection(string.Empty, 8);

			Fields = new List<DDServerIndexFieldModel>();
		}
		#endregion

		#region Miscellaneous overrides

		public override bool IsExcluded()
		{
			// Any value other than exactly "Yes", including an empty one, counts as not excluded.
			return this[IndexElement.Exclude].Value == "Yes";
		}
		#endregion

		#region Parent link management
		/// <summary>
		/// The private setter means only a constructor or SetParent can change the parent.
		/// </summary>
		public DDTableModel ParentTable { get; private set; }

		public override void SetParent(BaseModel parentModel, bool addToParentItemCollection = true)
		{
			// The cast needs a DDTableModel; any other model type throws InvalidCastException.
			ParentTable = (DDTableModel)parentModel;
			if (addToParentItemCollection)
				ParentTable.ServerIndexes.Add(this);
		}

		public override void RemoveFromParent()
		{
			// Removing an index that is not in the collection does nothing.
			if (ParentTable != null && ParentTable.ServerIndexes.Contains(this))
				ParentTable.ServerIndexes.Remove(this);
		}
		#endregion

		#region Child link management
		protected override List<KeyValuePair<string, List<BaseModel>>> GetAllChildCollections()
		{
			// ConvertAll builds a new list, so changes to the returned collection do not reach
			// Fields.
			return new List<KeyValuePair<string, List<BaseModel>>>
			{
				new KeyValuePair<string, List<BaseModel>>("Fields", Fields.ConvertAll(e => e as BaseModel).ToList())
			};
		}

		protected override BaseModel GetNewChildElementModel(string elementModelName)
		{
			// The requested name is ignored: every new child is an index field, added to Fields
			// with this index as its parent.
			var newChildElement = new DDServerIndexFieldModel(this);
			Fields.Add(newChildElement);
			return newChildElement;
		}
		#endregion

		#region File saving
		internal override SaveToFileResult SaveModelChanges(bool forceSaveAll = false)
		{
			// This object does not have its own dedicated file so need to save the parent table.
			SaveToFileResult result = null;
			if (ParentTable != null)
			{
				// While saving is suspended, the parent table is not saved and the suspended
				// result is returned.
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
				// With no parent table, nothing is saved and the result carries one error.
				result = new SaveToFileResult();
				result.AddError("Cannot save file since the parent table is null");
			}
			return result;
		}
		#endregion

		#region Model validity
		public override bool IsModelValid(List<string> errorMessages, bool includeAttributeValidation = true)
		{
			bool valid = base.IsModelValid(errorMessages, includeAttributeValidation);

			// Without a parent table there are no sibling indexes to compare against, so only the
			// base checks apply.
			if (ParentTable != null)
			{
				// Must have unique index name within table
				if (ParentTable.ServerIndexes.Any(i => i[IndexElement.IndexName].Value.ToLower() == this[IndexElement.IndexName].Value.ToLower() && i != this))
				{
					// Names are lowered before comparing, so "IX_Code" and "ix_code" clash; the "i
					// != this" test keeps the index from matching itself.
					errorMessages.Add(IsModelValidMessage(this[IndexElement.IndexName], "An index already exists with the " + this[IndexElement.IndexName].Label.ToLower() + " of '" + this[IndexElement.IndexName].Value + "'. The " + this[IndexElement.IndexName].Label + " must be unique."));
					valid = false;
				}
				// Only one primary key is allowed within the Table
				if (this[IndexElement.PrimaryKey].Value == "Yes" && ParentTable.ServerIndexes.Any(i => i[IndexElement.PrimaryKey].Value == "Yes" && i != this))
				{
					// This runs only when this index is a primary key and another index in the
					// table is one too.
					errorMessages.Add(IsModelValidMessage(this[IndexElement.PrimaryKey],"A primary key has already been set for this table. Only one primary key can exist for a table"));
					valid = false;
				}
				// Only one clustered index is allowed within the Table
				if (this[IndexElement.Clustered].Value == "Yes" && ParentTable.ServerIndexes.Any(i => i[IndexElement.Clustered].Value == "Yes" && i != this))
				{
					// The same rule applies to clustered indexes: at most one per table.
					errorMessages.Add(IsModelValidMessage(this[IndexElement.Clustered],"A clustered index has already been set for this table. Only one clustered index can exist for a table"));
					valid = false;
				}
			}
			return valid;
		}

		public override bool IsAncestorOf(BaseModel model)
		{
			// Walks up through the parent chain, so the table and any model above it count as
			// ancestors.
			return ParentTable != null && (ParentTable == model || ParentTable.IsAncestorOf(model));

		}
		#endregion
	}
}
