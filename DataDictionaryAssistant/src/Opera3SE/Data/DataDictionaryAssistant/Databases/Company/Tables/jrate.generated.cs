/*
 * Presents the jrate table to the data-dictionary layer through IDataDictionaryTable. It combines
 * constant answers for module, caption, name and availability with a twelve-entry field list built
 * on demand and a join list supplied by the owning code. The parent database is fixed at
 * construction, and joins are appended later through AddJoin. ParentJoins and ChildJoins split
 * those joins by whether this instance sits at the child end or the parent end.
 */
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    /// <summary>
    /// Members other than Fields are explicit interface implementations, reachable only when the
    /// object is typed as IDataDictionaryTable.
    /// </summary>
    public class JrateTableModel : CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable
    {
        /// <summary>
        /// Null marks the list as not yet built, and Fields tests for exactly that before calling
        /// InitialiseFieldList.
        /// </summary>
        private List<CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryField> _fields = null;
        /// <summary>
        /// Set only by the constructor and returned unchanged by Database.
        /// </summary>
        private CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryDatabase _database = null;
        private List<CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin> _joins = new List<CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin>();

        internal JrateTableModel(CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// Has no duplicate or null check, so each call adds one entry and a repeated join is
        /// listed repeatedly.
        /// </summary>
        internal void AddJoin(CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryDatabase CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.Database
        {
            get
            {
                return _database;
            }
        }

        /// <summary>
        /// The returned object is the backing list itself, so it reflects later AddJoin calls.
        /// </summary>
        IReadOnlyCollection<CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin> CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.Joins
        {
            get
            {
                return _joins;
            }
        }

        string CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.Module
        {
            get
            {
                return "Job Costing";
            }
        }

        string CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.ModuleShortCode
        {
            get
            {
                return "J";
            }
        }

        string CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.Caption
        {
            get
            {
                return "Rates";
            }
        }

        string CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.TableName
        {
            get
            {
                return "jrate";
            }
        }

        bool CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.IsAvailableInXRL
        {
            get
            {
                return true;
            }
        }

        bool CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.IsAvailableInReportingServices
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// The first read builds the twelve fields, and later reads reuse them. The AsReadOnly
        /// wrapper is new each time but shares the one list, so every reader sees the same entries
        /// in the order they were added.
        /// </summary>
        public IReadOnlyCollection<CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryField> Fields
        {
            get
            {
                if (_fields == null)
                    InitialiseFieldList();

                return _fields.AsReadOnly();
            }
        }

        /// <summary>
        /// Filters by reference equality between each join's ChildTable and this object, then
        /// copies the matches. Joins added after the call are therefore missing from a result
        /// already returned.
        /// </summary>
        IReadOnlyCollection<CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin> CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.ParentJoins
        {
            get
            {
                return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }

        /// <summary>
        /// Applies the same filter to the ParentTable end, so a join with this table at both ends
        /// is returned here and by ParentJoins alike.
        /// </summary>
        IReadOnlyCollection<CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin> CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.ChildJoins
        {
            get
            {
                return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }

		/// <summary>
		/// Builds a new list each time it runs, so a second call would discard the earlier field
		/// objects, and Fields calls it only while _fields is null. Each entry carries a column
		/// name, two matching text values and a data type.
		/// </summary>
		private void InitialiseFieldList()
		{
			_fields = new List<CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryField>();

			_fields.Add(new DataDictionaryAssistantField(
				"datecreated", 
				"Date created", 
				"Date created", 
				CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField(
				"datemodified", 
				"Date modified", 
				"Date modified", 
				CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField(
				"id", 
				"Id", 
				"Id", 
				CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Autoincrement));
			_fields.Add(new DataDictionaryAssistantField(
				"jt_desc", 
				"Description", 
				"Description", 
				CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField(
				"jt_rate", 
				"Cost Rate", 
				"Cost Rate", 
				CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField(
				"sq_amdate", 
				"Date Last Amendment", 
				"Date Last Amendment", 
				CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField(
				"sq_amtime", 
				"Time Last Amendment", 
				"Time Last Amendment", 
				CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField(
				"sq_amuser", 
				"User Last Amendment", 
				"User Last Amendment", 
				CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField(
				"sq_crdate", 
				"Date Created", 
				"Date Created", 
				CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField(
				"sq_crtime", 
				"Time Created", 
				"Time Created", 
				CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField(
				"sq_cruser", 
				"User Created", 
				"User Created", 
				CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField(
				"state", 
				"State", 
				"State", 
				CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Memo));

		}
    }
}
