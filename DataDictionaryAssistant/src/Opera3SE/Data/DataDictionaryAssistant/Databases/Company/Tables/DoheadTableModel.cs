/*
 * Describes the "dohead" table to the data dictionary: fixed metadata (module, caption, table name
 * and two availability flags), a list of field definitions, and the joins other code attaches to
 * it. The parent database is given once at construction, and joins are appended through AddJoin
 * into one list. Joins, ParentJoins and ChildJoins all read that same list, with the last two
 * filtering it by which side of each join this instance sits on. Field definitions are not built
 * in the constructor; the first read of Fields builds them and later reads reuse them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
	/// <summary>
	/// Other code reaches most members only through IDataDictionaryTable, because they are explicit
	/// implementations; Fields is the one public member.
	/// </summary>
	public class DoheadTableModel : IDataDictionaryTable
	{
		/// <summary>
		/// Stays null until Fields is first read, which is what triggers InitialiseFieldList.
		/// </summary>
		private List<IDataDictionaryField> _fields;

		/// <summary>
		/// Assigned only in the constructor and handed back unchanged by the Database property.
		/// </summary>
		private IDataDictionaryDatabase _database = null;

        /// <summary>
        /// Starts empty and only grows through AddJoin; nothing here removes joins.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        /// <summary>
        /// Internal, so only code in the same assembly can create the table and supply its parent
        /// database.
        /// </summary>
        internal DoheadTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
            
        }


        /// <summary>
        /// No duplicate check: adding the same join twice makes it appear twice in Joins and in
        /// whichever of ParentJoins or ChildJoins it matches.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        #region IDataDictionaryTable implementation

        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get
            {
                return _database;
            }
        }

        /// <summary>
        /// Returns the underlying list itself typed as read-only rather than a copy, so joins added
        /// later also appear through a reference obtained earlier.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            get
            {
                return _joins;
            }
        }


        /// <summary>
        /// Module, ModuleShortCode, Caption and TableName are constants and never vary between
        /// instances.
        /// </summary>
        string IDataDictionaryTable.Module
        {
            get
            {
                return "Purchase Order Processing";
            }
        }
		
		string IDataDictionaryTable.ModuleShortCode
		{
			get
			{
				return "D";
			}
		}

        string IDataDictionaryTable.Caption
        {
            get
            {
                return "Purchase Orders";
            }
        }

        string IDataDictionaryTable.TableName
        {
            get
            {
                return "dohead";
            }
        }

        /// <summary>
        /// This flag and IsAvailableInReportingServices both return true unconditionally.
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

		/// <summary>
		/// Public rather than explicit, so it is reachable both through the class and through the
		/// interface.
		/// </summary>
		public IReadOnlyCollection<IDataDictionaryField> Fields
		{
			get
			{
				// Lazy build: only the first read fills the list, so the field objects are created
				// once per table instance.
				if (_fields == null) InitialiseFieldList();
				// AsReadOnly wraps the list without copying it, so callers see the same field
				// objects but cannot add or remove entries.
				return _fields.AsReadOnly();
			}
		}

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                // The == compares references, so a join qualifies only if its ChildTable is this
                // exact instance. ToList takes a snapshot, so joins added after the call are not
                // in the returned collection.
                return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }


        /// <summary>
        /// Mirror of ParentJoins. For example, with one join whose ParentTable is this and another
        /// whose ChildTable is this, ChildJoins returns the first and ParentJoins the second; a
        /// join naming this table on both sides lands in both.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }

		#endregion

		#region Database field definitions

	
		/// <summary>
		/// Each field is built from its column name, two caption texts (identical throughout this
		/// table) and a data type. Entries are added in alphabetical order of column name, and
		/// Fields exposes them in that order, so a new column belongs at its sorted position.
		/// </summary>
		private void InitialiseFieldList()
		{
			// Assigning a new list here means a second call would discard the first set of field
			// objects; the only caller is the null check in Fields.
			_fields = new List<IDataDictionaryField>();
			
			_fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
			
			_fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
			
			_fields.Add(new DataDictionaryAssistantField("dc_account", "Supplier", "Supplier", FieldDataTypes.Text));
			
			_fields.Add(new DataDictionaryAssistantField("dc_apcln1", "Cloned By", "Cloned By", FieldDataTypes.Text));
			
			_fields.Add(new DataDictionaryAssistantField("dc_apcln2", "Clone Of", "Clone Of", FieldDataTypes.Text));
			
			_fields.Add(new DataDictionaryAssistantField("dc_apclnr", "Cloned User", "Cloned User", FieldDataTypes.Text));
			
			_fields.Add(new DataDictionaryAssistantField("dc_apemail", "Originator Email", "Originator Email", FieldDataTypes.Text));
			
			_fields.Add(new DataDictionaryAssistantField("dc_aperror", "Error Details", "Error Details", FieldDataTypes.Text));
			
			_fields.Add(new DataDictionaryAssistantField("dc_apordr", "APA Order Reference", "APA Order Reference", FieldDataTypes.Text));
			
			_fields.Add(new DataDictionaryAssistantField("dc_apreca", "Recalled by", "Recalled by", FieldDataTypes.Text));
			
			_fields.Add(new DataDictionaryAssistantField("dc_aprecdt", "Recalled Date", "Recalled Date", FieldDataTypes.Date));
			
			_fields.Add(new DataDictionaryAssistantField("dc_apsmod", "AP Status Modified", "AP Status Modified", FieldDataTypes.Date));
			
			_fields.Add(new DataDictionaryAssistantField("dc_apstat", "AP Order Status", "AP Order Status", FieldDataTypes.Integer));
			
			_fields.Add(new DataDictionaryAssistantField("dc_b2bord", "Back to Back Order", "Back to Back Order", FieldDataTypes.Boolean));
			
			_fields.Add(new DataDictionaryAssistantField("dc_binrep", "Binary Image", "Binary Image", FieldDataTypes.Boolean));
			
			_fields.Add(new DataDictionaryAssistantField("dc_cancel", "Cancelled Order", "Cancelled Order", FieldDataTypes.Boolean));
			
			_fields.Add(new DataDictionaryAssistantField("dc_contact", "Contact", "Contact", FieldDataTypes.Text));
			
			_fields.Add(new DataDictionaryAssistantField("dc_currcy", "Currency", "Currency", FieldDataTypes.Text));
			
			_fields.Add(new DataDictionaryAssistantField("dc_cwcode", "Intended Warehouse", "Intended Warehouse", FieldDataTypes.Text));
			
			_fields.Add(new DataDictionaryAssistantField("dc_delad1", "Delivery Address 1", "Delivery Address 1", FieldDataTypes.Text));
			
			_fields.Add(new DataDictionaryAssistantField("dc_delad2", "Delivery Address 2", "Delivery Address 2", FieldDataTypes.Text));
			
			_fields.Add(new DataDictionaryAssistantField("dc_delad3", "Delivery Address 3", "Delivery Address 3", FieldDataTypes.Text));
			
			_fields.Add(new DataDictionaryAssistantField("dc_delad4", "Delivery Address 4", "Delivery Address 4", FieldDataTypes.Text));
			
			_fields.Add(new DataDictionaryAssistantField("dc_deladpc", "Delivery Post Code", "Delivery Post Code", FieldDataTypes.Text));
			
			_fields.Add(new DataDictionaryAssistantField("dc_delfax", "Delivery Fax Number", "Delivery Fax Number", FieldDataTypes.Text));
			
			_fields.Add(new DataDictionaryAssistantField("dc_delnam", "Delivery Name", "Delivery Name", FieldDataTypes.Text));
			
			_fields.Add(new DataDictionaryAssistantField("dc_deltele", "Delivery Phone No.", "Delivery Phone No.", FieldDataTypes.Text));
			
			_fields.Add(new DataDictionaryAssistantField("dc_denial", "Denial Reason", "Denial Reason", FieldDataTypes.Text));
			
			_fields.Add(new DataDictionaryAssistantField("dc_dplace", "Decimal Places", "Decimal Places", FieldDataTypes.Integer));
			
			_fields.Add(new DataDictionaryAssistantField("dc_exmult", "Multiply Indicator", "Multiply Indicator", FieldDataTypes.Boolean));
			
			_fields.Add(new DataDictionaryAssistantField("dc_exrate", "Exchange Rate", "Exchange Rate", FieldDataTypes.Integer));
			
			_fields.Add(new DataDictionaryAssistantField("dc_narr1", "Narrative Line 1", "Narrative Line 1", FieldDataTypes.Text));
			
			_fields.Add(new DataDictionaryAssistantField("dc_narr2", "Narrative Line 2", "Narrative Line 2", FieldDataTypes.Text));
			
			_fields.Add(new DataDictionaryAssistantField("dc_odisc", "Overall Discount", "Overall Discount", FieldDataTypes.Integer));
			
			_fields.Add(new DataDictionaryAssistantField("dc_porder", "Purchase Order Image", "Purchase Order Image", FieldDataTypes.Memo));
			
			_fields.Add(new DataDictionaryAssistantField("dc_printed", "Printed flag", "Printed flag", FieldDataTypes.Boolean));
			
			// This column alone is built by a helper, because it also carries a list of allowed
			// shortlist values.
			_fields.Add(Field_dc_prnstat());
			
			_fields.Add(new DataDictionaryAssistantField("dc_ref", "P/Order Reference", "P/Order Reference", FieldDataTypes.Text));
			
			_fields.Add(new DataDictionaryAssistantField("dc_ref2", "Reference", "Reference", FieldDataTypes.Text));
			
			_fields.Add(new DataDictionaryAssistantField("dc_reqdat", "Date Required", "Date Required", FieldDataTypes.Date));
			
			_fields.Add(new DataDictionaryAssistantField("dc_totval", "Total Value", "Total Value", FieldDataTypes.Integer));
			
			_fields.Add(new DataDictionaryAssistantField("dc_txtrep", "Text Image", "Text Image", FieldDataTypes.Memo));
			
			// The only field in the list typed Long.
			_fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Long));
			
			_fields.Add(new DataDictionaryAssistantField("sq_amdate", "Date Last Amendment", "Date Last Amendment", FieldDataTypes.Date));
			
			_fields.Add(new DataDictionaryAssistantField("sq_amtime", "Time Last Amendment", "Time Last Amendment", FieldDataTypes.Text));
			
			_fields.Add(new DataDictionaryAssistantField("sq_amuser", "User Last Amended", "User Last Amended", FieldDataTypes.Text));
			
			_fields.Add(new DataDictionaryAssistantField("sq_crdate", "Date Created", "Date Created", FieldDataTypes.Date));
			
			_fields.Add(new DataDictionaryAssistantField("sq_crtime", "Time Created", "Time Created", FieldDataTypes.Text));
			
			_fields.Add(new DataDictionaryAssistantField("sq_cruser", "User Created", "User Created", FieldDataTypes.Text));
			
			_fields.Add(new DataDictionaryAssistantField("sq_memo", "Comments", "Comments", FieldDataTypes.Memo));
			
			// The only field in the list typed Other.
			_fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Other));
			
		}
		
	
		/// <summary>
		/// Creates the Text field for dc_prnstat and attaches six shortlist values before returning
		/// it. Each value is given a stored code, a name and two display texts.
		/// </summary>
		private DataDictionaryAssistantField Field_dc_prnstat()
		{
				var f = new DataDictionaryAssistantField("dc_prnstat", "Print Status", "Print Status", FieldDataTypes.Text);
				
					f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "NotPrinted", "Not Printed", "Not Printed"));
					
					f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("E", "Emailed", "Emailed", "Emailed"));
					
					f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("F", "File", "File", "File"));
					
					f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("P", "Printed", "Printed", "Printed"));
					
					// The name here is spelled "Reprinted", while both display texts read
					// "RePrinted".
					f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("R", "Reprinted", "RePrinted", "RePrinted"));
					
					f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("S", "Viewed", "Viewed", "Viewed"));
					
				return f;
			
		}
		#endregion
		
	}
}
