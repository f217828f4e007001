/*
 * Holds a linked-database entry that lives inside a parent database model, made of four elements:
 * Name, Comments, LinkTable and LinkField. Callers read and write these through an enum indexer
 * that turns each enum value into its string key. Validation checks that the parent exists, that
 * the name is unique among the parent's children, and that the link table exists and contains the
 * link field. The entry has no file of its own, so saving goes through the parent database.
 * Deleting the entry clears the ParentDatabase value of any table join that names it.
 */
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.DataDictionaryHelper.CoreClasses;

namespace Pegasus.Opera3SE.DataDictionaryHelper.Models
{
	public class DDLinkedDatabaseModel : BaseModel
	{
		#region Element enum
		/// <summary>
		/// Looks up elements by the enum member's name, so each enum name must match a key passed
		/// to AddModelElement in Initialise.
		/// </summary>
		public DDElementModel this[LinkedDatabaseElement element]
		{
			get { return this[element.ToString()]; }
			set { this[element.ToString()] = value; }
		}
		#endregion

		#region Public Properties
		protected override string ParentElementName { get { return "LinkedDatabase"; } }

		public override string GetElementId()
		{
			// The Name element's value serves as this entry's identity.
			return this[LinkedDatabaseElement.Name].Value;
		}
		#endregion

		#region Constructor
		public DDLinkedDatabaseModel()
		{
			Initialise();
		}

		/// <summary>
		/// Only the ParentDatabase reference is set here; unlike SetParent, this constructor does
		/// not add the entry to the parent's LinkedDatabases collection.
		/// </summary>
		public DDLinkedDatabaseModel(DDDatabaseModel parentDatabase)
		{
			Initialise();

			this.ParentDatabase = parentDatabase;
		}

		private void Initialise()
		{	
			// Name is required, must match the property/class-name pattern, and can only be edited
			// while the item is new; InSection gives the display order 1 to 4.
			AddModelElement(LinkedDatabaseElement.Name.ToString(), "Name").WithElementType(ElementValueType.Text).InSection(string.Empty, 1).WithRequired(true).WithTextPattern(ElementTextPattern.PropertyOrClassName).WithUserEditibility(UserEditableTypes.ReadOnlyUnlessNew);
			AddModelElement(LinkedDatabaseElement.Comments.ToString(), "Comments").WithElementType(ElementValueType.MultilineText).InSection(string.Empty, 2).WithRequired(false);
			// The table shortlist is filled from the parent database in
			// RefreshDynamicShortlistData.
			AddModelElement(LinkedDatabaseElement.LinkTable.ToString(), "Link table").WithElementType(ElementValueType.Text).InSection(string.Empty, 3).WithDynamicShortlist(DynamicShortlistTypes.TableList, false).WithRequired(true).WithUserEditibility(UserEditableTypes.ReadOnlyWhenSealed);
			AddModelElement(LinkedDatabaseElement.LinkField.ToString(), "Link field").WithElementType(ElementValueType.Text).InSection(string.Empty, 4).WithRequired(true).WithUserEditibility(UserEditableTypes.ReadOnlyWhenSealed);
		}
		#endregion

		#region Dynamic shortlist data

		public override void RefreshDynamicShortlistData()
		{
			// With no parent there is no table list to draw from, so only the base refresh runs.
			if (ParentDatabase != null)
				this[LinkedDatabaseElement.LinkTable].RefreshDynamicShortlistFromDatabase(ParentDatabase);
			base.RefreshDynamicShortlistData();
		}
		#endregion

		#region Model validity
		/// <summary>
		/// Every check runs and adds its own message, so one call collects every problem rather
		/// than stopping at the first failure.
		/// </summary>
		public override bool IsModelValid(List<string> errorMessages, bool includeAttributeValidation = true)
		{
			bool valid = base.IsModelValid(errorMessages, includeAttributeValidation);

			if (ParentDatabase == null)
			{
				// The message is attached to the Name element because there is no parent element
				// to point at.
				errorMessages.Add(IsModelValidMessage(this[LinkedDatabaseElement.Name], "Cannot find database"));
				valid = false;
			}

			if (ParentDatabase != null)
			{
				// Uniqueness is checked by the parent, with this entry passed in so it is not
				// compared against itself.
				var vr = ParentDatabase.ChildVerboseNameIsUnique(this[LinkedDatabaseElement.Name].Value, this);

				if (!vr.IsValid)
				{
					vr.Errors.ToList().ForEach(e => errorMessages.Add(IsModelValidMessage(this[LinkedDatabaseElement.Name], e)));
					valid = false;
				}
			}

			// An empty link table skips the table and field lookup entirely.
			if (ParentDatabase != null && !string.IsNullOrEmpty(this[LinkedDatabaseElement.LinkTable].Value))
			{
				var table = ParentDatabase.Tables(this[LinkedDatabaseElement.LinkTable].Value);
				if (table == null)
				{
					errorMessages.Add(IsModelValidMessage(this[LinkedDatabaseElement.LinkTable], "Cannot find table"));
					valid = false;
				}
				else if (!table.Fields.Any(f => f[FieldElement.FieldName].Value == this[LinkedDatabaseElement.LinkField].Value))
				{
					// Field names are compared with exact, case-sensitive string equality.
					errorMessages.Add(IsModelValidMessage(this[LinkedDatabaseElement.LinkField], "Cannot find field"));
					valid = false;
				}
			}

			return valid;
		}
		#endregion

		#region File saving
		internal override SaveToFileResult SaveModelChanges(bool forceSaveAll = false)
		{
			// This object does not have its own dedicated file so need to save the parent database.
			SaveToFileResult result = null;
			if (ParentDatabase != null)
			{
				// While saving is suspended, the parent is not touched and the suspended result is
				// returned instead.
				if (!IsSaveToFileSuspended)
				{
					result = ParentDatabase.SaveModelChanges(forceSaveAll);
				}
				else
				{
					result = SaveToFileSuspendedResult();
				}
			}
			else
			{
				// With no parent, no save is attempted and the result carries a single error.
				result = new SaveToFileResult();
				result.AddError("Cannot save file since the parent database is null");
			}
			return result;
		}
		#endregion

		#region Parent link management
		public DDDatabaseModel ParentDatabase { get; set; }

		/// <summary>
		/// The cast needs a DDDatabaseModel; passing any other model type throws
		/// InvalidCastException.
		/// </summary>
		public override void SetParent(BaseModel parentDatabase, bool addToParentItemCollection = true)
		{
			ParentDatabase = (DDDatabaseModel)parentDatabase;
			if (addToParentItemCollection)
				ParentDatabase.LinkedDatabases.Add(this);
		}

		/// <summary>
		/// Removing an entry that is not in the collection does nothing.
		/// </summary>
		public override void RemoveFromParent()
		{
			if (ParentDatabase != null && ParentDatabase.LinkedDatabases.Contains(this))
				ParentDatabase.LinkedDatabases.Remove(this);
		}
		#endregion

		#region Miscellaneous overrides

		public override bool IsAncestorOf(BaseModel model)
		{
			// Walks up through the parent chain, so any database above this entry counts as an
			// ancestor.
			return ParentDatabase != null && (ParentDatabase == model || ParentDatabase.IsAncestorOf(model));
		}
		#endregion

		#region Change tracking assistance
		internal override bool DeleteMyReferences(BaseModel itemBeingDeleted, ProcessFeedback feedback)
		{
			// The join clean-up runs only if the base step succeeded.
			var result = base.DeleteMyReferences(itemBeingDeleted, feedback);

			if (result)
			{
				// Remove references to this linked database from relationships
				foreach (var j in ParentDatabase.TableJoins.Where(j => j[TableJoinElement.ParentDatabase].Value == this[LinkedDatabaseElement.Name].Value))
				{
					// Joins are matched on the exact Name value, and the link is cleared by
					// setting an empty string rather than by removing the join.
					j[TableJoinElement.ParentDatabase].SetValue(string.Empty);
				}
			}
			return result;
		}
		#endregion
	}
}
