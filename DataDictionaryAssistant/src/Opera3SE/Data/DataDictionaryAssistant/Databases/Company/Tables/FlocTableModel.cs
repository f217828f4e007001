/*
 * Supplies the data dictionary's description of a single table: fixed metadata strings and flags,
 * a column list, and the joins that involve the table. The owning database is passed in at
 * construction, and joins arrive later through repeated AddJoin calls. Columns are created on the
 * first read of Fields and kept from then on. The two directional join properties filter the
 * shared join list by comparing each join's parent and child table against this instance.
 */
using System.Collections.Generic;
using System.Linq;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    /// <summary>
    /// The interface members are implemented explicitly, so callers need an IDataDictionaryTable
    /// reference to reach them. Only Fields is public on the class itself.
    /// </summary>
    public class FlocTableModel : IDataDictionaryTable
    {
        #region Class Declarations

        /// <summary>
        /// Remains null until the first Fields read populates it.
        /// </summary>
        List<IDataDictionaryField> _fields;

        /// <summary>
        /// Assigned once in the constructor and never changed after that.
        /// </summary>
        IDataDictionaryDatabase _database = null;

        /// <summary>
        /// A single list for all joins touching this table, whichever side the table is on.
        /// </summary>
        List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        #endregion

        #region Constructor

        internal FlocTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }
        #endregion

        #region Internal Methods

        /// <summary>
        /// Appends the join without checking for duplicates or checking that this table is one of
        /// its ends.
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

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            get
            {
                // Hands out the underlying list itself, so the collection a caller holds reflects
                // every later AddJoin.
                return _joins;
            }
        }

		string IDataDictionaryTable.Module
		{
			get
			{
				// Same module and short code as the Insurance Companies table model.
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
                return "Locations";
            }
        }

        string IDataDictionaryTable.TableName
        {
            get
            {
                return "floc";
            }
        }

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
                // Lazy initialisation: the first read builds the list, and later reads reuse it.
                if (_fields == null)
                    InitialiseFieldList();

                return _fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                // Selects joins where this table is the child, using reference comparison. The
                // result is a new list on each call, so it does not track later additions.
                return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                // Selects joins where this table is the parent. A self-join would appear both here
                // and in ParentJoins.
                return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }

        #endregion

        #region Implementation

        private void InitialiseFieldList()
        {
            // Creates 20 columns in alphabetical order of column name, including four generic key
            // fields, fl_key1 to fl_key4. The two label arguments are identical for each column.
            _fields = new List<IDataDictionaryField>();

            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("fl_addr1", "Address Line 1", "Address Line 1", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("fl_addr2", "Address Line 2", "Address Line 2", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("fl_addr3", "Address Line 3", "Address Line 3", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("fl_addr4", "Address Line 4", "Address Line 4", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("fl_contact", "Contact", "Contact", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("fl_email", "E-Mail", "E-Mail", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("fl_faxno", "Facsimile", "Facsimile", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("fl_key1", "Key 1 Field", "Key 1 Field", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("fl_key2", "Key 2 Field", "Key 2 Field", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("fl_key3", "Key 3 Field", "Key 3 Field", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("fl_key4", "Key 4 Field", "Key 4 Field", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("fl_loc", "Location", "Location", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("fl_name", "Name", "Name", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("fl_pstcode", "Post Code", "Post Code", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("fl_tel", "Telephone", "Telephone", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Id));
            _fields.Add(new DataDictionaryAssistantField("sq_memo", "Memo", "Memo", FieldDataTypes.Memo));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Integer));
        }
        #endregion
    }
}
