/*
 * Describes the zwximtse table to the data dictionary, including its name, caption, module
 * strings, availability flags, columns and joins. The parent database is fixed at construction,
 * joins accumulate through AddJoin, and the column list is built lazily on the first read of
 * Fields. It differs from the sibling table models in its column set and in one column, ze_status,
 * which carries a shortlist of allowed codes built by a separate helper.
 */
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class ZwximtseTableModel : IDataDictionaryTable
    {
		/// <summary>
		/// Null until the first read of Fields; it is then built once and reused for every later
		/// read.
		/// </summary>
		private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Receives joins on either side of this table; the ParentJoins and ChildJoins views are
        /// computed from it on each read.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        internal ZwximtseTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// Appends without any check, so a repeated join is listed twice.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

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
                return _joins;
           }
        }

        string IDataDictionaryTable.Module
        {
            get
            {
                return "Web Xchange";
            }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get
            {
                // The escaped literal yields a one-character string holding a single backslash.
                return "\\";
            }
        }

        string IDataDictionaryTable.Caption
        {
            get
            {
                return "Tsheet Emp. Details";
            }
        }

        string IDataDictionaryTable.TableName
        {
            get
            {
                return "zwximtse";
            }
        }

        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get
            {
                return false;
            }
        }

        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get
            {
                return false;
            }
        }

        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
		    get
		    {
			    // Each read wraps the same underlying list in a new read-only view, so callers
			    // can't add or remove columns, but they all see one shared set of field objects.
			    if (_fields == null ) InitialiseFieldList();

				return _fields.AsReadOnly();
		    }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
		    get
		    {
		        // Selects joins where this table is the child by reference comparison. ToList
		        // takes a snapshot, so joins added later are missing from a collection already
		        // returned.
		        return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
		    }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
		    get
		    {
                // Selects joins where this table is the parent, with the same reference comparison
                // and snapshot behaviour as ParentJoins.
                return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
		    }
        }

        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();

            // Columns go in alphabetical order by name. ze_status is built by Field_ze_status so
            // that its shortlist is attached before it enters the list.
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("id", "Unique ID", "Unique ID", FieldDataTypes.Long));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Binary));
            _fields.Add(new DataDictionaryAssistantField("ze_batchid", "Timesheet submission batch ID", "Timesheet submission batch ID", FieldDataTypes.Long));
            _fields.Add(new DataDictionaryAssistantField("ze_comment", "Timesheet comment", "Timesheet comment", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("ze_eepwxid", "PWX ID", "PWX ID", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("ze_fmdate", "Start date", "Start date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("ze_hours", "Hours", "Hours", FieldDataTypes.Float));
            _fields.Add(Field_ze_status());
            _fields.Add(new DataDictionaryAssistantField("ze_todate", "To date", "To date", FieldDataTypes.Date));
        }

        /// <summary>
        /// Builds the status column with its allowed codes. Each code's three texts are identical.
        /// The code letter is not always the initial of its text: J maps to Rejected, while A and F
        /// match Accepted and Failed.
        /// </summary>
        private DataDictionaryAssistantField Field_ze_status()
        {
            DataDictionaryAssistantField field = new DataDictionaryAssistantField("ze_status", "Status", "Status", FieldDataTypes.String);

            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("A", "Accepted", "Accepted", "Accepted"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("F", "Failed", "Failed", "Failed"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("J", "Rejected", "Rejected", "Rejected"));

            return field;
        }
    }
}
