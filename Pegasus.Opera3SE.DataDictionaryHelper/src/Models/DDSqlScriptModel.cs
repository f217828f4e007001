/*
 * Keeps a SQL script as Name and Contents elements, stored as a ".sql" file in the script folder
 * of its parent database. A script can be loaded from a FileInfo, using the file name without its
 * extension as Name. Saving writes Contents to the folder looked up by ParentDatabaseName, then
 * runs the base save. ParentDatabaseName is copied from ParentDatabase when the constructor or
 * SetParent runs. Before deletion, CanDeleteMe requires a parent, an existing file, and no T-SQL
 * complex method that names the script. DeleteMyReferences then removes the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Pegasus.Opera3SE.DataDictionaryHelper.CoreClasses;

namespace Pegasus.Opera3SE.DataDictionaryHelper.Models
{
	public class DDSqlScriptModel : BaseModel
	{
		#region Element enum
		public DDElementModel this[SqlScriptElement element]
		{
			get { return this[element.ToString()]; }
			set { this[element.ToString()] = value; }
		}
		#endregion

		#region Private properties
		private string FullFilenameAndPath { get; set; }

		/// <summary>
		/// This name is the key into LiveMetadataProject.SqlScripts for saving, validating and
		/// deleting, so it must be set before any of those run.
		/// </summary>
		public string ParentDatabaseName { get; set; }
		#endregion

		#region Public Properties
		public override string GetElementId()
		{
			return this[SqlScriptElement.Name].Value;
		}
		#endregion

		#region Constructor
		public DDSqlScriptModel()
		{
			Initialise();
		}

		public DDSqlScriptModel(DDDatabaseModel parentDatabase = null, FileInfo file = null)
		{
			Initialise();

			if (file != null)
			{
				// For example, a file named "Totals.sql" gives the Name "Totals".
				this[SqlScriptElement.Name].SetValue(Path.GetFileNameWithoutExtension(file.Name));
				// Read as UTF-8, matching the encoding used when the script is saved.
				this[SqlScriptElement.Contents].SetValue(File.ReadAllText(file.FullName, Encoding.UTF8));
			}

			// The database name is copied once here, so a later change to the database's Name
			// element is not reflected.
			ParentDatabase = parentDatabase;
			if (parentDatabase != null)
				ParentDatabaseName = parentDatabase[DatabaseElement.Name].Value;
		}

		private void Initialise()
		{
			AddModelElement(SqlScriptElement.Name.ToString(), "Name").WithElementType(ElementValueType.Text).WithRequired(true).WithTextPattern(ElementTextPattern.SqlServerIdentifier).WithUserEditibility(UserEditableTypes.ReadOnlyUnlessNew).InSection(string.Empty, 1);
			AddModelElement(SqlScriptElement.Contents.ToString(), "Contents").WithElementType(ElementValueType.MultilineText).WithRequired(true).InSection(string.Empty, 2);
		}
		#endregion

		#region Parent link management
		public override void SetParent(BaseModel parentModel, bool addToParentItemCollection = true)
		{
			// Only the parent references are updated; no parent collection is touched, and a null
			// parent leaves ParentDatabaseName unchanged.
			ParentDatabase = (DDDatabaseModel)parentModel;
			if (ParentDatabase != null)
				ParentDatabaseName = ParentDatabase[DatabaseElement.Name].Value;
		}

		public DDDatabaseModel ParentDatabase { get; set; }
		#endregion

		#region File saving
		internal override SaveToFileResult SaveModelChanges(bool forceSaveAll = false)
		{
			SaveToFileResult result = null;
			if (!IsSaveToFileSuspended)
			{
				// For example, Name "Totals" with the database's script folder gives
				// "<folder>\Totals.sql". The file is written before the base save runs, and it is
				// not written at all while saving is suspended.
				var f = Path.Combine(DataDictHelper.LiveMetadataProject.SqlScripts[ParentDatabaseName], this[SqlScriptElement.Name].Value + ".sql");
				File.WriteAllText(f, this[SqlScriptElement.Contents].Value);
				result = base.SaveModelChanges(forceSaveAll);
			}
			else
			{
				result = SaveToFileSuspendedResult();
			}
			return result;
		}
		#endregion

		#region Model validity
		public override bool IsModelValid(List<string> errorMessages, bool includeAttributeValidation = true)
		{
			var valid = base.IsModelValid(errorMessages, includeAttributeValidation);

			// Only new scripts are checked against the scripts already listed for the database,
			// and names are compared ignoring case.
			if (IsNewItem && DataDictHelper.GetSqlScriptsList(ParentDatabaseName).Any(s => string.Equals(s[SqlScriptElement.Name].Value, this[SqlScriptElement.Name].Value, StringComparison.OrdinalIgnoreCase)))
			{
				errorMessages.Add(IsModelValidMessage(this[SqlScriptElement.Name], "SQL Script name '" + this[SqlScriptElement.Name].Value + "' already exists"));
				valid = false;
			}
			return valid;
		}
		#endregion

		#region Change tracking assistance
		/// <summary>
		/// Each stage runs only if the previous one passed: the base check, then the parent, then
		/// the file, then the table scan.
		/// </summary>
		internal override bool CanDeleteMe(BaseModel itemBeingDeleted, ProcessFeedback feedback)
		{
			var result = base.CanDeleteMe(itemBeingDeleted, feedback);

			if (result && ParentDatabase == null)
			{
				feedback.AddException("Parent database is not set so cannot check for complex methods");
				result = false;
			}

			var f = String.Empty;
			if (result)
			{
				// Builds the same path as the save, so the check finds a file only if Name and
				// ParentDatabaseName are unchanged since it was saved.
				f = Path.Combine(DataDictHelper.LiveMetadataProject.SqlScripts[ParentDatabaseName], this[SqlScriptElement.Name].Value + ".sql");
				if (!File.Exists(f))
				{
					feedback.AddException("Cannot find file '" + f + "'");
					result = false;
				}
			}

			if (result)
			{
				var tableNames = ParentDatabase.GetAllTableNames();
				// Every table is scanned so that each referencing complex method is reported, even
				// after result has turned false.
				foreach (var tableName in tableNames)
				{
					var tableFound = ParentDatabase.Tables(tableName);

					// Check complex method script name
					var complexTypesUsingScript = tableFound.Fields.SelectMany(field => field.ComplexValues).SelectMany(v => v.ComplexMethods).Where(m => m[ComplexMethodElement.Language].Value == "T-SQL" && m[ComplexMethodElement.ComponentName].Value == this[SqlScriptElement.Name].Value).ToList();
					complexTypesUsingScript.ForEach(c =>
					{
						feedback.AddException(string.Format("Table '{0}', field '{1}', complex value '{2}' uses SQL script '{3}'", c.ParentComplexFieldValue.ParentField.ParentTable[TableElement.TableName].Value, c.ParentComplexFieldValue.ParentField[FieldElement.FieldName].Value, c.ParentComplexFieldValue[ComplexFieldValueElement.VerboseName].Value, c[ComplexMethodElement.ComponentName].Value));
					});

					// Once any table has a reference, result stays false for the rest of the loop.
					result = result && complexTypesUsingScript.Count == 0;
				}
			}
			return result;
		}

		internal override bool DeleteMyReferences(BaseModel itemBeingDeleted, ProcessFeedback feedback)
		{
			var result = base.DeleteMyReferences(itemBeingDeleted, feedback);
			// This check uses ParentDatabaseName rather than ParentDatabase, so it passes with a
			// stored name even when no parent object is set.
			if (result && string.IsNullOrEmpty(ParentDatabaseName))
			{
				feedback.AddException("No parent database has been specified for this script");
				result = false;
			}

			var f = String.Empty;
			if (result)
			{
				f = Path.Combine(DataDictHelper.LiveMetadataProject.SqlScripts[ParentDatabaseName], this[SqlScriptElement.Name].Value + ".sql");
				if (!File.Exists(f))
				{
					feedback.AddException("Cannot find file '" + f + "'");
					result = false;
				}
			}

			if (result)
			{
				try
				{
					// A failure while deleting the file becomes a feedback message and a false
					// result instead of an exception.
					File.Delete(f);
				}
				catch (Exception ex)
				{
					feedback.AddException("Cannot delete file '" + f + "'. Reason: " + ex.Message);
					result = false;
				}
			}
			return result;
		}
		#endregion
	}
}
