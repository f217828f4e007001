/*
 * Describes the jpline table to the data-dictionary layer as an IDataDictionaryTable. Fixed text
 * and flags say what the table is called and where it is offered, a lazily built list supplies its
 * sixteen fields, and a join list filled from outside yields its parent and child relationships.
 * The owning database is passed in once at construction, joins arrive later through AddJoin, and
 * the field list is built only on the first read of Fields. The join views compare each join's
 * ends with this exact instance, so joins must point at the same object that received them.
 */
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    /// <summary>
    /// Every interface member except Fields is implemented explicitly, so callers reach those
    /// members only through an IDataDictionaryTable reference, not through a JplineTableModel
    /// variable.
    /// </summary>
    public class JplineTableModel : CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until the first read of Fields, whose null check is what triggers
        /// InitialiseFieldList.
        /// </summary>
        private List<CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryField> _fields = null;
        private CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Created empty at construction, so the join views return empty collections rather than
        /// failing when no join has been added.
        /// </summary>
        private List<CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin> _joins = new List<CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin>();

        /// <summary>
        /// Internal, so instances are created only inside this assembly; the parent database is
        /// kept as given for the Database property.
        /// </summary>
        internal JplineTableModel(CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// Appends without any check, so adding the same join twice makes it appear twice in Joins
        /// and in whichever filtered view it matches.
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
        /// Returns the live list rather than a copy, so joins added later through AddJoin show up
        /// in a collection already obtained.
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
                return "Framework Details";
            }
        }

        string CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.TableName
        {
            get
            {
                return "jpline";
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
        /// The first read builds the list. Each call returns a new read-only wrapper over the same
        /// list, so callers see every field but cannot add or remove fields through it.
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
        /// Keeps the joins whose ChildTable is this object, comparing references, so a separate but
        /// equal table object would not match. ToList takes a snapshot: with three joins of which
        /// one names this table as child, the result holds that one join and does not grow when
        /// more joins are added later.
        /// </summary>
        IReadOnlyCollection<CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin> CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.ParentJoins
        {
            get
            {
                return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }

        /// <summary>
        /// Mirrors ParentJoins on the ParentTable end. A join with this table at both ends appears
        /// in both views, and a join naming neither end appears only in Joins.
        /// </summary>
        IReadOnlyCollection<CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin> CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.ChildJoins
        {
            get
            {
                return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }

		/// <summary>
		/// Replaces _fields with a fresh list of sixteen entries, and Fields exposes them in the
		/// order of these Add calls. Each entry gives a column name, two identical text values and
		/// a data type.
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
				"jr_ccode", 
				"Cost Code", 
				"Cost Code", 
				CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField(
				"jr_desc", 
				"Description", 
				"Description", 
				CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField(
				"jr_line", 
				"Line Number", 
				"Line Number", 
				CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField(
				"jr_profile", 
				"Framework", 
				"Framework", 
				CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField(
				"jr_qty", 
				"Quantity", 
				"Quantity", 
				CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField(
				"jr_rate", 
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
