/*
 * Describes the correspondence content table to the data dictionary. It holds fixed metadata, a
 * list of field definitions built on first use, and a list of joins, in the same pattern as the
 * shist model. Both reporting availability flags return false. One field, the correspondence type,
 * is built by a helper that attaches a shortlist of allowed codes before the field is added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{

	/// <summary>
	/// An implementation of  <see cref="IDataDictionaryTable"/> that models the sladlett database table.
	/// </summary>
	public class SladlettTableModel : IDataDictionaryTable
	{

		/// <summary>
		/// Null until the first read of Fields; InitialiseFieldList then fills it once, and later
		/// reads reuse it.
		/// </summary>
		private List<IDataDictionaryField> _fields;

		public IReadOnlyCollection<IDataDictionaryField> Fields
		{
            get
            {
	            // The first read creates the 17 field definitions; later reads skip this step.
	            if(_fields == null) InitialiseFieldList();
	            // Every read returns a fresh read-only wrapper over the same list.
	            return _fields.AsReadOnly();
			}
		}

		/// <summary>
		/// Assigned only in the constructor, to the database that owns this table.
		/// </summary>
		readonly IDataDictionaryDatabase _database = null;

		internal SladlettTableModel(IDataDictionaryDatabase parentDatabase)
		{
			_database = parentDatabase;
		}

		IDataDictionaryDatabase IDataDictionaryTable.Database
		{
            get
            {
				return _database;

            }
		}
		#region Joins

		/// <summary>
		/// Every join added through AddJoin, with this table on either side.
		/// </summary>
		readonly List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();     
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
		{
            get
            {
                // The live list, not a copy, so later AddJoin calls show through a reference taken
                // earlier.
                return _joins;
            }
		}

        /// <summary>
        /// There is no duplicate check, so a join added twice appears twice in Joins and in
        /// whichever filtered view matches it.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        #endregion

		string IDataDictionaryTable.Module
		{
			get { return "Sales Ledger"; }
		}

		string IDataDictionaryTable.ModuleShortCode
		{
			get { return "S"; }
		}

		string IDataDictionaryTable.Caption
		{
			get { return "Corresp. Content"; }
		}

		string IDataDictionaryTable.TableName
		{
			get { return "sladlett"; }
		}

		bool IDataDictionaryTable.IsAvailableInReportingServices
		{
			// Both availability flags return false here, unlike the shist model, which returns
			// true for both.
			get { return false; }
		}

		bool IDataDictionaryTable.IsAvailableInXRL
		{
			get { return false; }
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
		{
			// Joins whose child side is this instance, compared by reference; a new list is built
			// on each read.
			get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
		{
			// Joins whose parent side is this instance; a join that names this table on neither
			// side shows only in Joins.
			get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
		}

        private void InitialiseFieldList()
        {
			_fields = new List<IDataDictionaryField>();
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("id", "Unique ID", "Unique ID", FieldDataTypes.AutoSequence));
            _fields.Add(new DataDictionaryAssistantField("sb_account", "Account", "Account", FieldDataTypes.Char));
            _fields.Add(new DataDictionaryAssistantField("sb_emlcov", "E-Mail cover content", "E-Mail cover content", FieldDataTypes.Memo));
            _fields.Add(new DataDictionaryAssistantField("sb_emlsub", "E-Mail cover subject", "E-Mail cover subject", FieldDataTypes.Char));
            _fields.Add(new DataDictionaryAssistantField("sb_lastused", "Date last used", "Date last used", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("sb_letter", "Corresp. content", "Corresp. content", FieldDataTypes.Memo));
            _fields.Add(new DataDictionaryAssistantField("sb_level", "Corresp. level", "Corresp. level", FieldDataTypes.Decimal));
            // sb_type comes from Field_sb_type so its shortlist is attached first; it keeps its
            // place between sb_level and sq_amdate in the field order.
            _fields.Add(Field_sb_type());
            _fields.Add(new DataDictionaryAssistantField("sq_amdate", "Update date", "Update date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("sq_amtime", "Update time", "Update time", FieldDataTypes.Char));
            _fields.Add(new DataDictionaryAssistantField("sq_amuser", "Update user", "Update user", FieldDataTypes.Char));
            _fields.Add(new DataDictionaryAssistantField("sq_crdate", "Creation date", "Creation date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("sq_crtime", "Creation time", "Creation time", FieldDataTypes.Char));
            _fields.Add(new DataDictionaryAssistantField("sq_cruser", "Creation user", "Creation user", FieldDataTypes.Char));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.State));
        }
        /// <summary>
        /// Builds a new Char field for sb_type on each call and attaches three shortlist values
        /// with the codes B, C and E. Each value gives a one-letter code, an identifier-style name
        /// and the same label twice.
        /// </summary>
        DataDictionaryAssistantField Field_sb_type()
        {
            DataDictionaryAssistantField f = new DataDictionaryAssistantField("sb_type", "Corresp. type", "Corresp. type", FieldDataTypes.Char);
			f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("B", "Both", "Both", "Both"));
			f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("C", "CorrespLetter", "Corresp. letter", "Corresp. letter"));
			f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("E", "EMailCoverLetter", "E-mail Cover Letter", "E-mail Cover Letter"));
			return f;
        }
    }
}
