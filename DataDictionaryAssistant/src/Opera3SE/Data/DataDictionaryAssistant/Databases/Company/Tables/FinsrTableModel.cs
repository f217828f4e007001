/*
 * Describes one database table to the data dictionary: its module, caption, table name,
 * availability flags, columns and joins. The parent database is fixed at construction, and joins
 * are added afterwards through AddJoin and kept in one shared list. The column list is built
 * lazily on the first read of Fields and then reused. ParentJoins and ChildJoins are filtered
 * views of that join list, split by which side of each join this table sits on.
 */
using System.Collections.Generic;
using System.Linq;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    /// <summary>
    /// Most members implement IDataDictionaryTable explicitly, so they can only be reached through
    /// an interface reference. Fields is the exception: it is public and can be read from the class
    /// directly.
    /// </summary>
    public class FinsrTableModel : IDataDictionaryTable
    {
        #region Class Declarations

        /// <summary>
        /// Stays null until Fields is first read, and is never rebuilt after that.
        /// </summary>
        List<IDataDictionaryField> _fields;

        IDataDictionaryDatabase _database = null;

        /// <summary>
        /// Holds joins in both directions. Joins where this table is the parent and joins where it
        /// is the child share the one list.
        /// </summary>
        List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        #endregion

        #region Constructor

        internal FinsrTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }
        #endregion

        #region Internal Methods

        /// <summary>
        /// Does not check for duplicates. Adding the same join twice makes it appear twice in Joins
        /// and in whichever filtered view matches it.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }
        #endregion

        #region IDataDictionaryTable Members

        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get
            {
                return _database;
            }
        }

        /// <summary>
        /// Returns the live list rather than a copy, so joins added later through AddJoin show up
        /// in a collection the caller already holds.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            get
            {
                return _joins;
            }
        }

		/// <summary>
		/// The module name and the short code "F" are constants, and they match the Locations table
		/// model.
		/// </summary>
		string IDataDictionaryTable.Module
		{
			get
			{
				return "Fixed Assets";
			}
		}

		string IDataDictionaryTable.ModuleShortCode
		{
			get
			{
				return "F";
			}
		}

        string IDataDictionaryTable.Caption
        {
            get
            {
                return "Insurance Companies";
            }
        }

        string IDataDictionaryTable.TableName
        {
            get
            {
                return "finsr";
            }
        }

        /// <summary>
        /// Both availability flags are constant true.
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get
            {
                return true;
            }
        }

        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get
            {
                return true;
            }
        }

        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                if (_fields == null)
                    InitialiseFieldList();

                // Each call wraps the same underlying list in a new read-only wrapper, so callers
                // cannot add or remove columns.
                return _fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                // Returns the joins that point from this table to a parent. The == compares
                // references, and each call builds a fresh snapshot list.
                return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                // A join whose parent and child are both this table appears here and in
                // ParentJoins. A join that names neither side appears in neither view.
                return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }
        #endregion

        #region Implementation

        private void InitialiseFieldList()
        {
            // Builds 20 columns, listed alphabetically by column name. Each column passes the same
            // label for both of its description arguments.
            _fields = new List<IDataDictionaryField>();

            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("fi_addr1", "Address Line 1", "Address Line 1", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("fi_addr2", "Address Line 2", "Address Line 2", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("fi_addr3", "Address Line 3", "Address Line 3", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("fi_addr4", "Address Line 4", "Address Line 4", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("fi_contact", "Contact", "Contact", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("fi_email", "E-Mail", "E-Mail", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("fi_faxno", "Facsimile", "Facsimile", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("fi_insr", "Insurance Code", "Insurance Code", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("fi_name", "Company", "Company", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("fi_policy", "Policy Number", "Policy Number", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("fi_pstcode", "Post Code", "Post Code", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("fi_renewal", "Renewal Date", "Renewal Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("fi_start", "Start Date", "Start Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("fi_tel", "Telephone", "Telephone", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("fi_wwwpage", "Web Page", "Web Page", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Id));
            _fields.Add(new DataDictionaryAssistantField("sq_memo", "Memo", "Memo", FieldDataTypes.Memo));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Integer));
        }
        #endregion
    }
}
