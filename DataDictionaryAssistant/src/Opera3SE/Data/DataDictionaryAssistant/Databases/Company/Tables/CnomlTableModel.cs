/*
 * Describes the cnoml table to the data dictionary through IDataDictionaryTable: fixed module,
 * caption and table-name strings, a column list built on first request, and a join list filled
 * from outside. The enclosing database is passed to the internal constructor, and joins arrive one
 * at a time through AddJoin. The Joins property exposes every stored join, while ParentJoins and
 * ChildJoins filter that same list by which end of each join is this instance. Columns are built
 * once by InitialiseFieldList, and the two coded columns come from their own helpers so their
 * shortlist values are attached as they are created.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class CnomlTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until Fields is first read; InitialiseFieldList then fills it, and every
        /// later read reuses the same list.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Holds joins where this table may be either parent or child; all three join properties
        /// read from this one list.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        /// <summary>
        /// Internal, so only code in the same assembly can create the table and supply its
        /// database.
        /// </summary>
        internal CnomlTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }
        /// <summary>
        /// Appends with no duplicate check, so adding the same join twice makes it appear twice in
        /// Joins and in whichever of ParentJoins or ChildJoins it matches.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join )
        {
            _joins.Add( join );
        }
        #region [IDataDictionaryTable] Members

        /// <summary>
        /// These members are explicit interface implementations, reachable only through an
        /// IDataDictionaryTable reference; Fields is the one member that is also public on the
        /// class.
        /// </summary>
        IDataDictionaryDatabase IDataDictionaryTable.Database { get { return _database; } }
        /// <summary>
        /// Returns the list itself rather than a copy, so joins added later through AddJoin show up
        /// in a collection that was already handed out.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins { get { return _joins; } }
        String IDataDictionaryTable.Module { get { return "Stock Control"; } }
        String IDataDictionaryTable.ModuleShortCode { get { return "C"; } }
        String IDataDictionaryTable.Caption { get { return "Stk Nominal Transfer"; } }
        String IDataDictionaryTable.TableName { get { return "cnoml"; } }

        Boolean IDataDictionaryTable.IsAvailableInXRL { get { return true; } }
        Boolean IDataDictionaryTable.IsAvailableInReportingServices { get { return true; } }

        #region Fields

        /// <summary>
        /// The null check makes the first read build the columns; every read after that wraps the
        /// same list in a new read-only view.
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                if (_fields == null)
                    InitialiseFieldList();
                return _fields.AsReadOnly();
            }
        }

        #endregion

        /// <summary>
        /// Keeps joins whose child end is this instance; ToList takes a snapshot, so joins added
        /// after the call are missing from the returned collection.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                return _joins.Where(j=>j.ChildTable == this).ToList().AsReadOnly();       
            }
        }

        /// <summary>
        /// Mirror of ParentJoins: keeps joins whose parent end is this instance, also as a snapshot
        /// taken at the time of the call.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }

        #endregion

        /// <summary>
        /// Adds 21 columns in column-name order, from cx_cdesc through state. The cx_done and
        /// cx_type columns come from helper methods but are still placed at their alphabetical
        /// position.
        /// </summary>
        private void InitialiseFieldList() {
            _fields = new List<IDataDictionaryField>();
            _fields.Add( new DataDictionaryAssistantField( "cx_cdesc", "Item Description", "Item Description", FieldDataTypes.CHARACTER ));
            _fields.Add( new DataDictionaryAssistantField( "cx_comment", "Comment", "Comment", FieldDataTypes.CHARACTER ));
            _fields.Add( new DataDictionaryAssistantField( "cx_date", "Stock Tran. Date", "Stock Tran. Date", FieldDataTypes.DATE ));
            _fields.Add( Field_cx_done());
            _fields.Add( new DataDictionaryAssistantField( "cx_job", "Nominal Department", "Nominal Department", FieldDataTypes.CHARACTER ));
            _fields.Add( new DataDictionaryAssistantField( "cx_jrnl", "Journal Number", "Journal Number", FieldDataTypes.LONG ));
            _fields.Add( new DataDictionaryAssistantField( "cx_mtype", "Movement Type", "Movement Type", FieldDataTypes.CHARACTER ));
            _fields.Add( new DataDictionaryAssistantField( "cx_nacnt", "Account", "Account", FieldDataTypes.CHARACTER ));
            _fields.Add( new DataDictionaryAssistantField( "cx_ncntr", "Cost Centre", "Cost Centre", FieldDataTypes.CHARACTER ));
            _fields.Add( new DataDictionaryAssistantField( "cx_nlpdate", "NL Posting Date", "NL Posting Date", FieldDataTypes.DATE ));
            _fields.Add( new DataDictionaryAssistantField( "cx_project", "Nominal Project", "Nominal Project", FieldDataTypes.CHARACTER ));
            _fields.Add( new DataDictionaryAssistantField( "cx_srcco", "Source Company", "Source Company", FieldDataTypes.CHARACTER ));
            _fields.Add( new DataDictionaryAssistantField( "cx_tranid", "Transaction ID", "Transaction ID", FieldDataTypes.CHARACTER ));
            _fields.Add( new DataDictionaryAssistantField( "cx_tref", "Reference", "Reference", FieldDataTypes.CHARACTER ));
            _fields.Add( Field_cx_type());
            _fields.Add( new DataDictionaryAssistantField( "cx_unique", "Unique ID", "Unique ID", FieldDataTypes.CHARACTER ));
            _fields.Add( new DataDictionaryAssistantField( "cx_value", "Value", "Value", FieldDataTypes.LONG ));
            _fields.Add( new DataDictionaryAssistantField( "datecreated", "Date created", "Date created", FieldDataTypes.DATE ));
            _fields.Add( new DataDictionaryAssistantField( "datemodified", "Date modified", "Date modified", FieldDataTypes.DATE ));
            _fields.Add( new DataDictionaryAssistantField( "id", "Unique ID", "Unique ID", FieldDataTypes.YOS ));
            _fields.Add( new DataDictionaryAssistantField( "state", "State", "State", FieldDataTypes.BLOB ));
        }
        /// <summary>
        /// Builds the cx_done column with three shortlist entries. The entry with an empty first
        /// argument and the entry with N both carry No labels, so two different codes display the
        /// same way.
        /// </summary>
        private DataDictionaryAssistantField Field_cx_done()
        {
            DataDictionaryAssistantField tmp = new DataDictionaryAssistantField( "cx_done", "Transferred", "Transferred", FieldDataTypes.CHARACTER);
            tmp.AddShortlistValue( new DataDictionaryAssistentFieldShortlistValue("", "no" , "No", "No" ) );
            tmp.AddShortlistValue( new DataDictionaryAssistentFieldShortlistValue("N", "No" , "No", "No" ) );
            tmp.AddShortlistValue( new DataDictionaryAssistentFieldShortlistValue("Y", "Yes" , "Yes", "Yes" ) );
            return tmp;
        }
        /// <summary>
        /// Builds the cx_type column with eleven single-letter codes, each paired with a label, for
        /// example R with Receipt and X with Transfer.
        /// </summary>
        private DataDictionaryAssistantField Field_cx_type()
        {
            DataDictionaryAssistantField tmp = new DataDictionaryAssistantField( "cx_type", "Stock Type", "Stock Type", FieldDataTypes.CHARACTER);
            tmp.AddShortlistValue( new DataDictionaryAssistentFieldShortlistValue("A", "Allocation" , "Allocation", "Allocation" ) );
            tmp.AddShortlistValue( new DataDictionaryAssistentFieldShortlistValue("D", "Deallocation" , "Deallocation", "Deallocation" ) );
            tmp.AddShortlistValue( new DataDictionaryAssistentFieldShortlistValue("I", "Issue" , "Issue", "Issue" ) );
            tmp.AddShortlistValue( new DataDictionaryAssistentFieldShortlistValue("J", "Adjustment" , "Adjustment", "Adjustment" ) );
            tmp.AddShortlistValue( new DataDictionaryAssistentFieldShortlistValue("N", "NegativeStock" , "Negative stock", "Negative stock" ) );
            tmp.AddShortlistValue( new DataDictionaryAssistentFieldShortlistValue("O", "Order" , "Order", "Order" ) );
            tmp.AddShortlistValue( new DataDictionaryAssistentFieldShortlistValue("R", "Receipt" , "Receipt", "Receipt" ) );
            tmp.AddShortlistValue( new DataDictionaryAssistentFieldShortlistValue("T", "ReturnToStock" , "Return to stock", "Return to stock" ) );
            tmp.AddShortlistValue( new DataDictionaryAssistentFieldShortlistValue("V", "ReturnToVendor" , "Return to vendor", "Return to vendor" ) );
            tmp.AddShortlistValue( new DataDictionaryAssistentFieldShortlistValue("W", "Waste" , "Waste", "Waste" ) );
            tmp.AddShortlistValue( new DataDictionaryAssistentFieldShortlistValue("X", "Transfer" , "Transfer", "Transfer" ) );
            return tmp;
        }
    }
}
