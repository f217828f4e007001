/*
 * Describes the Activities table of a company database to a data dictionary, answering most
 * IDataDictionaryTable queries with constant text or flags. The owning database is fixed at
 * construction. Joins arrive afterwards through AddJoin from code in the same assembly and
 * accumulate in one list, which the Joins, ParentJoins and ChildJoins views all read. The field
 * list is not built until Fields is first read; InitialiseFieldList then fills it in one pass,
 * calling three helper methods for the fields that carry fixed lists of coded values. Because
 * construction and join registration are separate steps, a join view read before all joins are
 * added shows only those added so far.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

//Module					:	Sales Pipeline Management
//Table Name				:	dmactiv
//Table Caption				:	Activities
//Available In XRL			:	yes
//Available In Reporting	:	yes

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
	/// <summary>
	/// Most members are explicit interface implementations, so they are reachable only through an
	/// IDataDictionaryTable reference. Fields is the exception: it is also public on the class
	/// itself.
	/// </summary>
	public class DmactivTableModel : IDataDictionaryTable
	{
		/// <summary>
		/// Shared store behind Joins, ParentJoins and ChildJoins. It holds joins in either
		/// direction, keeps them in the order AddJoin received them, and keeps duplicates.
		/// </summary>
		private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
		/// <summary>
		/// Set once by the constructor. The null initialiser is always replaced, though the
		/// constructor stores whatever it is given, including null.
		/// </summary>
		private IDataDictionaryDatabase _database = null;
		/// <summary>
		/// Appends without checking for null or duplicates, so a join added twice appears twice in
		/// every view. A null entry would be stored, but the ParentJoins and ChildJoins filters
		/// read a property of each entry, so callers must pass non-null joins or those views throw.
		/// </summary>
		internal void AddJoin(IDataDictionaryJoin join)
		{
			_joins.Add(join);
		}

		/// <summary>
		/// Internal, so only code in this assembly can create the model. It records the parent and
		/// leaves joins and fields empty until AddJoin is called and Fields is first read.
		/// </summary>
		internal DmactivTableModel(IDataDictionaryDatabase parentDatabase)
		{
			_database = parentDatabase;
		}

		IDataDictionaryDatabase IDataDictionaryTable.Database
		{
			// Returns the reference exactly as the constructor received it; nothing here reassigns
			// it.
			get { return _database; }
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
		{
			// Returns the live list rather than a copy, so a collection obtained here also shows
			// joins added later. It includes every join regardless of which side this table is on.
			get { return _joins; }
		}

        /// <summary>
        /// Module and every constant property below it return fixed values that never depend on the
        /// parent database or on the joins and fields registered here.
        /// </summary>
        string IDataDictionaryTable.Module
        {
            get 
            { 
                return "Sales Pipeline Management";
            }
        }

        /// <summary>
        /// A constant in its own right: nothing in this class derives it from Module, so changing
        /// one does not change the other.
        /// </summary>
        string IDataDictionaryTable.ModuleShortCode
        {
            get
            {
                return "X";
            }
        }

        string IDataDictionaryTable.Caption
        {
            get
            {
                return "Activities";
            }
        }

        string IDataDictionaryTable.TableName
        {
            get
            {
                // Returned verbatim in lower case, matching the casing of every field name added
                // in InitialiseFieldList.
                return "dmactiv";
            }
        }

        /// <summary>
        /// Both availability flags are hard-coded true and are not derived from the module or the
        /// database.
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
		/// The list is built on the first read, and later reads reuse that same list. Each read
		/// wraps it in a new read-only view, so no fields can be added through the returned value.
		/// The field objects themselves are the same instances every time.
		/// </summary>
		public IReadOnlyCollection<IDataDictionaryField> Fields
		{
			get
			{
				// The null test is the only signal that the list has not been built, so
				// InitialiseFieldList runs once per instance through this path.
				if (_fields == null) InitialiseFieldList();
				// AsReadOnly wraps the existing list instead of copying it.
				return _fields.AsReadOnly();
			}
		}

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get 
            {
                // Selects joins in which this table is the child side, which are the ones leading
                // to its parents. Filtering and ToList run on every read, producing a snapshot
                // that later AddJoin calls do not change. For example, a join with ParentTable A
                // and ChildTable this appears here and not in ChildJoins. A self-join with both
                // sides equal to this appears in both views.
                return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                // Mirror of ParentJoins: keeps joins where this table is the parent, leading to
                // its children. A join in which neither side is this instance stays in Joins but
                // appears in neither filtered view.
                return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }

		/// <summary>
		/// Null until Fields is first read; no other shown code assigns it, so null means the list
		/// has not yet been built.
		/// </summary>
		List<IDataDictionaryField> _fields;
		/// <summary>
		/// Entries are added in ascending ordinal order of field name. The three fields with coded
		/// values are built by helpers called at their place in that order rather than appended at
		/// the end, so a new field should be inserted at its alphabetical position to keep the
		/// order consistent. Each field gets a name, a caption, help text and a FieldDataTypes
		/// value, and in most entries the help text repeats the caption.
		/// </summary>
		private void InitialiseFieldList()
		{
          // A fresh list replaces the null marker before any field is added, so once this method
          // returns, Fields never calls it again.
          _fields = new List<IDataDictionaryField>();
_fields.Add(new DataDictionaryAssistantField(fieldName:"activcolor",caption:"Activity Colour",helpText:"Activity Colour", dataType: FieldDataTypes.Decimal));
_fields.Add(new DataDictionaryAssistantField(fieldName:"activid",caption:"Activity ID",helpText:"Activity ID", dataType: FieldDataTypes.Guid));
_fields.Add(new DataDictionaryAssistantField(fieldName:"activnotes",caption:"Notes (Plain Text)",helpText:"Notes (Plain Text)", dataType: FieldDataTypes.StringFixedLength));
_fields.Add(new DataDictionaryAssistantField(fieldName:"activrtf",caption:"Notes (RTF Text)",helpText:"Notes (RTF Text)", dataType: FieldDataTypes.StringFixedLength));
_fields.Add(new DataDictionaryAssistantField(fieldName:"activtype",caption:"Activity Type",helpText:"Activity Type", dataType: FieldDataTypes.StringVariableLength));
_fields.Add(new DataDictionaryAssistantField(fieldName:"allday",caption:"All Day Event?",helpText:"All Day Event?", dataType: FieldDataTypes.Logical));
_fields.Add(new DataDictionaryAssistantField(fieldName:"billcode",caption:"Billing Reason Code",helpText:"Billing Reason Code", dataType: FieldDataTypes.StringVariableLength));
_fields.Add(new DataDictionaryAssistantField(fieldName:"billdate",caption:"Billed On",helpText:"Billed On", dataType: FieldDataTypes.Date));
_fields.Add(new DataDictionaryAssistantField(fieldName:"billedby",caption:"Billing Processed ID",helpText:"Billing Processed ID", dataType: FieldDataTypes.Guid));
_fields.Add(new DataDictionaryAssistantField(fieldName:"billnote",caption:"Billing Note",helpText:"Billing Note", dataType: FieldDataTypes.StringVariableLength));
// Call Status is the first of three fields built by a helper, because its coded values are
// attached after construction. It sits between billnote and changedon to keep the name order.
_fields.Add(Field_callstatus());
_fields.Add(new DataDictionaryAssistantField(fieldName:"changedon",caption:"Changed On",helpText:"Changed On", dataType: FieldDataTypes.DateTime));
_fields.Add(new DataDictionaryAssistantField(fieldName:"charge",caption:"Charge Value",helpText:"Charge Value", dataType: FieldDataTypes.Decimal));
_fields.Add(new DataDictionaryAssistantField(fieldName:"cleareddet",caption:"Cleared Notes",helpText:"Cleared Notes", dataType: FieldDataTypes.StringFixedLength));
_fields.Add(new DataDictionaryAssistantField(fieldName:"clearedid",caption:"Cleared By ID",helpText:"Cleared By ID", dataType: FieldDataTypes.Guid));
_fields.Add(new DataDictionaryAssistantField(fieldName:"clearedon",caption:"Cleared On",helpText:"Cleared On", dataType: FieldDataTypes.DateTime));
_fields.Add(new DataDictionaryAssistantField(fieldName:"contid",caption:"Contact ID (Primary)",helpText:"Contact ID (Primary)", dataType: FieldDataTypes.Guid));
_fields.Add(new DataDictionaryAssistantField(fieldName:"cost",caption:"Actual Cost",helpText:"Actual Cost", dataType: FieldDataTypes.Decimal));
_fields.Add(new DataDictionaryAssistantField(fieldName:"costedby",caption:"Costed By ID",helpText:"Costed By ID", dataType: FieldDataTypes.Guid));
_fields.Add(new DataDictionaryAssistantField(fieldName:"createdid",caption:"Created ID",helpText:"Created ID", dataType: FieldDataTypes.Guid));
_fields.Add(new DataDictionaryAssistantField(fieldName:"createdon",caption:"Created On",helpText:"Created On", dataType: FieldDataTypes.DateTime));
_fields.Add(new DataDictionaryAssistantField(fieldName:"ctentryid",caption:"Outlook Entry ID",helpText:"Outlook Entry ID", dataType: FieldDataTypes.StringFixedLength));
_fields.Add(new DataDictionaryAssistantField(fieldName:"ctstoreid",caption:"Outlook Store ID",helpText:"Outlook Store ID", dataType: FieldDataTypes.StringFixedLength));
_fields.Add(new DataDictionaryAssistantField(fieldName:"datecreated",caption:"Date created",helpText:"Date created", dataType: FieldDataTypes.Date));
_fields.Add(new DataDictionaryAssistantField(fieldName:"datemodified",caption:"Date modified",helpText:"Date modified", dataType: FieldDataTypes.Date));
_fields.Add(new DataDictionaryAssistantField(fieldName:"dateuntil",caption:"Until Date",helpText:"Until Date", dataType: FieldDataTypes.Date));
_fields.Add(new DataDictionaryAssistantField(fieldName:"docketno",caption:"Worksheet Docket No.",helpText:"Worksheet Docket No.", dataType: FieldDataTypes.StringVariableLength));
_fields.Add(new DataDictionaryAssistantField(fieldName:"docpath",caption:"Document Path",helpText:"Document Path", dataType: FieldDataTypes.StringVariableLength));
_fields.Add(new DataDictionaryAssistantField(fieldName:"document",caption:"Document Reference",helpText:"Document Reference", dataType: FieldDataTypes.StringVariableLength));
_fields.Add(new DataDictionaryAssistantField(fieldName:"duration",caption:"Planned Duration",helpText:"Planned Duration", dataType: FieldDataTypes.Decimal));
_fields.Add(new DataDictionaryAssistantField(fieldName:"eregid",caption:"Equipment ID",helpText:"Equipment ID", dataType: FieldDataTypes.Guid));
_fields.Add(new DataDictionaryAssistantField(fieldName:"every",caption:"Occurs Every",helpText:"Occurs Every", dataType: FieldDataTypes.Decimal));
_fields.Add(new DataDictionaryAssistantField(fieldName:"fccharge",caption:"Foreign Currency Charge",helpText:"Foreign Currency Charge", dataType: FieldDataTypes.Decimal));
_fields.Add(new DataDictionaryAssistantField(fieldName:"fcdec",caption:"Foreign Currency Decimals",helpText:"Foreign Currency Decimals", dataType: FieldDataTypes.Decimal));
_fields.Add(new DataDictionaryAssistantField(fieldName:"fcrate",caption:"Foreign Currency Rate",helpText:"Foreign Currency Rate", dataType: FieldDataTypes.Decimal));
_fields.Add(new DataDictionaryAssistantField(fieldName:"fcurr",caption:"Foreign Currency Code",helpText:"Foreign Currency Code", dataType: FieldDataTypes.StringVariableLength));
_fields.Add(new DataDictionaryAssistantField(fieldName:"focauthid",caption:"FOC Authorised ID",helpText:"FOC Authorised ID", dataType: FieldDataTypes.Guid));
_fields.Add(new DataDictionaryAssistantField(fieldName:"follupid",caption:"Follow Up Activity ID",helpText:"Follow Up Activity ID", dataType: FieldDataTypes.Guid));
// Frequency is built the same way as callstatus and placed after follupid to keep the order.
_fields.Add(Field_frequency());
_fields.Add(new DataDictionaryAssistantField(fieldName:"groupid",caption:"Contact Group ID",helpText:"Contact Group ID", dataType: FieldDataTypes.Guid));
_fields.Add(new DataDictionaryAssistantField(fieldName:"helpid",caption:"Helpdesk ID",helpText:"Helpdesk ID", dataType: FieldDataTypes.Guid));
_fields.Add(new DataDictionaryAssistantField(fieldName:"histtext",caption:"History Text",helpText:"History Text", dataType: FieldDataTypes.StringFixedLength));
_fields.Add(new DataDictionaryAssistantField(fieldName:"id",caption:"Id",helpText:"Id", dataType: FieldDataTypes.Guid));
// The help text here is shorter than the caption, unlike most entries. The same happens for lfoc
// and sendemail, so help text cannot be assumed to equal the caption.
_fields.Add(new DataDictionaryAssistantField(fieldName:"iscleared",caption:"Cleared Activity",helpText:"Cleared", dataType: FieldDataTypes.Logical));
_fields.Add(new DataDictionaryAssistantField(fieldName:"isprivate",caption:"Private Activity",helpText:"Private Activity", dataType: FieldDataTypes.Logical));
_fields.Add(new DataDictionaryAssistantField(fieldName:"issueby",caption:"Stock Issued By ID",helpText:"Stock Issued By ID", dataType: FieldDataTypes.Guid));
// Unlike most ID fields in this list, which are Guid, this transaction ID is typed Decimal, as are
// jid, returnid and rid; the type comes only from this list, not from the name.
_fields.Add(new DataDictionaryAssistantField(fieldName:"issueid",caption:"Stock Issue Transaction ID",helpText:"Stock Issue Transaction ID", dataType: FieldDataTypes.Decimal));
_fields.Add(new DataDictionaryAssistantField(fieldName:"issuewh",caption:"Issue Warehouse",helpText:"Issue Warehouse", dataType: FieldDataTypes.StringVariableLength));
_fields.Add(new DataDictionaryAssistantField(fieldName:"jccode",caption:"Job Costing Cost Code",helpText:"Job Costing Cost Code", dataType: FieldDataTypes.StringVariableLength));
_fields.Add(new DataDictionaryAssistantField(fieldName:"jid",caption:"JobCosting Line Id",helpText:"JobCosting Line Id", dataType: FieldDataTypes.Decimal));
_fields.Add(new DataDictionaryAssistantField(fieldName:"jjob",caption:"Job Costing Job",helpText:"Job Costing Job", dataType: FieldDataTypes.StringVariableLength));
_fields.Add(new DataDictionaryAssistantField(fieldName:"jline",caption:"Job Costing Line",helpText:"Job Costing Line", dataType: FieldDataTypes.StringVariableLength));
_fields.Add(new DataDictionaryAssistantField(fieldName:"jphase",caption:"Job Costing Phase",helpText:"Job Costing Phase", dataType: FieldDataTypes.StringVariableLength));
_fields.Add(new DataDictionaryAssistantField(fieldName:"lcharged",caption:"Charged Flag",helpText:"Charged Flag", dataType: FieldDataTypes.Logical));
_fields.Add(new DataDictionaryAssistantField(fieldName:"lcosted",caption:"Posted To Job Costing",helpText:"Posted To Job Costing", dataType: FieldDataTypes.Logical));
_fields.Add(new DataDictionaryAssistantField(fieldName:"lcosting",caption:"Costing Analysis Flag",helpText:"Costing Analysis Flag", dataType: FieldDataTypes.Logical));
_fields.Add(new DataDictionaryAssistantField(fieldName:"lcredit",caption:"Credited Charge",helpText:"Credited Charge", dataType: FieldDataTypes.Logical));
_fields.Add(new DataDictionaryAssistantField(fieldName:"lfoc",caption:"Free Of Charge Flag",helpText:"FOC", dataType: FieldDataTypes.Logical));
_fields.Add(new DataDictionaryAssistantField(fieldName:"lhistory",caption:"Activity Added As History",helpText:"Activity Added As History", dataType: FieldDataTypes.Logical));
_fields.Add(new DataDictionaryAssistantField(fieldName:"linvonhold",caption:"Billing On Hold",helpText:"Billing On Hold", dataType: FieldDataTypes.Logical));
_fields.Add(new DataDictionaryAssistantField(fieldName:"lissue",caption:"Stock Issued",helpText:"Stock Issued", dataType: FieldDataTypes.Logical));
_fields.Add(new DataDictionaryAssistantField(fieldName:"location",caption:"Location",helpText:"Location", dataType: FieldDataTypes.StringVariableLength));
_fields.Add(new DataDictionaryAssistantField(fieldName:"lposted",caption:"Posted Through Worksheet Entry",helpText:"Posted Through Worksheet Entry", dataType: FieldDataTypes.Logical));
_fields.Add(new DataDictionaryAssistantField(fieldName:"lrepaid",caption:"Repaid Expense",helpText:"Repaid Expense", dataType: FieldDataTypes.Logical));
_fields.Add(new DataDictionaryAssistantField(fieldName:"lreturn",caption:"Stock Returned",helpText:"Stock Returned", dataType: FieldDataTypes.Logical));
_fields.Add(new DataDictionaryAssistantField(fieldName:"lrevenue",caption:"Revenue Analysis Flag",helpText:"Revenue Analysis Flag", dataType: FieldDataTypes.Logical));
_fields.Add(new DataDictionaryAssistantField(fieldName:"n_msgid",caption:"Notification Message ID",helpText:"Notification Message ID", dataType: FieldDataTypes.StringVariableLength));
// Placed after n_msgid because the underscore character sorts before lowercase letters in ordinal
// order, so "n_msgid" precedes "nemailopt".
_fields.Add(Field_nemailopt());
_fields.Add(new DataDictionaryAssistantField(fieldName:"noteid",caption:"Note ID",helpText:"Note ID", dataType: FieldDataTypes.Guid));
_fields.Add(new DataDictionaryAssistantField(fieldName:"occfri",caption:"Occurs On Friday",helpText:"Occurs On Friday", dataType: FieldDataTypes.Logical));
_fields.Add(new DataDictionaryAssistantField(fieldName:"occmon",caption:"Occurs On Monday",helpText:"Occurs On Monday", dataType: FieldDataTypes.Logical));
_fields.Add(new DataDictionaryAssistantField(fieldName:"occsat",caption:"Occurs On Saturday",helpText:"Occurs On Saturday", dataType: FieldDataTypes.Logical));
_fields.Add(new DataDictionaryAssistantField(fieldName:"occsun",caption:"Occurs On Sunday",helpText:"Occurs On Sunday", dataType: FieldDataTypes.Logical));
_fields.Add(new DataDictionaryAssistantField(fieldName:"occthur",caption:"Occurs On Thursday",helpText:"Occurs On Thursday", dataType: FieldDataTypes.Logical));
_fields.Add(new DataDictionaryAssistantField(fieldName:"occtue",caption:"Occurs On Tuesday",helpText:"Occurs On Tuesday", dataType: FieldDataTypes.Logical));
_fields.Add(new DataDictionaryAssistantField(fieldName:"occwed",caption:"Occurs On Wednesday",helpText:"Occurs On Wednesday", dataType: FieldDataTypes.Logical));
_fields.Add(new DataDictionaryAssistantField(fieldName:"ownerid",caption:"Owner ID",helpText:"Owner ID", dataType: FieldDataTypes.Guid));
_fields.Add(new DataDictionaryAssistantField(fieldName:"payroll",caption:"Payroll Transfer Flag",helpText:"Payroll Transfer Flag", dataType: FieldDataTypes.Guid));
_fields.Add(new DataDictionaryAssistantField(fieldName:"phaseid",caption:"Project Phase ID",helpText:"Project Phase ID", dataType: FieldDataTypes.Guid));
_fields.Add(new DataDictionaryAssistantField(fieldName:"priority",caption:"Priority",helpText:"Priority", dataType: FieldDataTypes.StringVariableLength));
_fields.Add(new DataDictionaryAssistantField(fieldName:"quantity",caption:"Quantity",helpText:"Quantity", dataType: FieldDataTypes.Decimal));
_fields.Add(new DataDictionaryAssistantField(fieldName:"quotereq",caption:"Quote Required",helpText:"Quote Required", dataType: FieldDataTypes.Logical));
_fields.Add(new DataDictionaryAssistantField(fieldName:"rccode",caption:"Revenue Cost Code",helpText:"Revenue Cost Code", dataType: FieldDataTypes.StringVariableLength));
_fields.Add(new DataDictionaryAssistantField(fieldName:"recurid",caption:"Previous Recurring Activity ID",helpText:"Previous Recurring Activity ID", dataType: FieldDataTypes.Guid));
_fields.Add(new DataDictionaryAssistantField(fieldName:"recurnow",caption:"Schedule Reccurrences",helpText:"Schedule Reccurrences", dataType: FieldDataTypes.Logical));
_fields.Add(new DataDictionaryAssistantField(fieldName:"reminder",caption:"Display Reminder",helpText:"Display Reminder", dataType: FieldDataTypes.Logical));
_fields.Add(new DataDictionaryAssistantField(fieldName:"remindmins",caption:"Reminder Minutes",helpText:"Reminder Minutes", dataType: FieldDataTypes.Decimal));
_fields.Add(new DataDictionaryAssistantField(fieldName:"repayby",caption:"Repaid By ID",helpText:"Repaid By ID", dataType: FieldDataTypes.Guid));
_fields.Add(new DataDictionaryAssistantField(fieldName:"repaydate",caption:"Repayment Date",helpText:"Repayment Date", dataType: FieldDataTypes.Date));
_fields.Add(new DataDictionaryAssistantField(fieldName:"repaynote",caption:"Repayment Note",helpText:"Repayment Note", dataType: FieldDataTypes.StringVariableLength));
_fields.Add(new DataDictionaryAssistantField(fieldName:"repayref",caption:"Repayment Reference",helpText:"Repayment Reference", dataType: FieldDataTypes.StringVariableLength));
_fields.Add(new DataDictionaryAssistantField(fieldName:"repfirst",caption:"Repeat on the 1st occurrence",helpText:"Repeat on the 1st occurrence", dataType: FieldDataTypes.Logical));
_fields.Add(new DataDictionaryAssistantField(fieldName:"repfourth",caption:"Repeat on the 4th occurrence",helpText:"Repeat on the 4th occurrence", dataType: FieldDataTypes.Logical));
_fields.Add(new DataDictionaryAssistantField(fieldName:"replast",caption:"Repeat on the last occurrence",helpText:"Repeat on the last occurrence", dataType: FieldDataTypes.Logical));
_fields.Add(new DataDictionaryAssistantField(fieldName:"repsecond",caption:"Repeat on the 2nd occurrence",helpText:"Repeat on the 2nd occurrence", dataType: FieldDataTypes.Logical));
_fields.Add(new DataDictionaryAssistantField(fieldName:"repthird",caption:"Report on the 3rd occurrence",helpText:"Report on the 3rd occurrence", dataType: FieldDataTypes.Logical));
_fields.Add(new DataDictionaryAssistantField(fieldName:"result",caption:"Outcome",helpText:"Outcome", dataType: FieldDataTypes.StringVariableLength));
_fields.Add(new DataDictionaryAssistantField(fieldName:"returnby",caption:"Stock Returned By ID",helpText:"Stock Returned By ID", dataType: FieldDataTypes.Guid));
_fields.Add(new DataDictionaryAssistantField(fieldName:"returnid",caption:"Stock Return Transaction ID",helpText:"Stock Return Transaction ID", dataType: FieldDataTypes.Decimal));
_fields.Add(new DataDictionaryAssistantField(fieldName:"returnwh",caption:"Return Warehouse",helpText:"Return Warehouse", dataType: FieldDataTypes.StringVariableLength));
_fields.Add(new DataDictionaryAssistantField(fieldName:"rid",caption:"Revenue Line ID",helpText:"Revenue Line ID", dataType: FieldDataTypes.Decimal));
_fields.Add(new DataDictionaryAssistantField(fieldName:"rjob",caption:"Revenue Job",helpText:"Revenue Job", dataType: FieldDataTypes.StringVariableLength));
_fields.Add(new DataDictionaryAssistantField(fieldName:"rline",caption:"Revenue Line Code",helpText:"Revenue Line Code", dataType: FieldDataTypes.StringVariableLength));
_fields.Add(new DataDictionaryAssistantField(fieldName:"rphase",caption:"Revenue Phase",helpText:"Revenue Phase", dataType: FieldDataTypes.StringVariableLength));
_fields.Add(new DataDictionaryAssistantField(fieldName:"sanalysis",caption:"Billing Sales Code",helpText:"Billing Sales Code", dataType: FieldDataTypes.StringVariableLength));
_fields.Add(new DataDictionaryAssistantField(fieldName:"sendemail",caption:"Send an email invitation",helpText:"Email contacts", dataType: FieldDataTypes.Logical));
_fields.Add(new DataDictionaryAssistantField(fieldName:"seriesid",caption:"Previous Activity In Series ID",helpText:"Previous Activity In Series ID", dataType: FieldDataTypes.Guid));
_fields.Add(new DataDictionaryAssistantField(fieldName:"servid",caption:"Service Contract ID",helpText:"Service Contract ID", dataType: FieldDataTypes.Guid));
_fields.Add(new DataDictionaryAssistantField(fieldName:"servperiod",caption:"Contract Period No.",helpText:"Contract Period No.", dataType: FieldDataTypes.Decimal));
_fields.Add(new DataDictionaryAssistantField(fieldName:"sprojid",caption:"Sales Project ID",helpText:"Sales Project ID", dataType: FieldDataTypes.Guid));
_fields.Add(new DataDictionaryAssistantField(fieldName:"startdate",caption:"Start Date",helpText:"Start Date", dataType: FieldDataTypes.Date));
// Start date and start time are separate fields with different types, Date and Decimal, while
// changedon, clearedon and createdon each hold a single DateTime.
_fields.Add(new DataDictionaryAssistantField(fieldName:"starttime",caption:"Start Time",helpText:"Start Time", dataType: FieldDataTypes.Decimal));
// The only field in this list typed MemoText.
_fields.Add(new DataDictionaryAssistantField(fieldName:"state",caption:"State",helpText:"State", dataType: FieldDataTypes.MemoText));
_fields.Add(new DataDictionaryAssistantField(fieldName:"stkinqty",caption:"Stock Inward Qty",helpText:"Stock Inward Qty", dataType: FieldDataTypes.Decimal));
_fields.Add(new DataDictionaryAssistantField(fieldName:"stkoutqty",caption:"Stock Outward Qty",helpText:"Stock Outward Qty", dataType: FieldDataTypes.Decimal));
_fields.Add(new DataDictionaryAssistantField(fieldName:"stockin",caption:"Stock Reference Inwards",helpText:"Stock Reference Inwards", dataType: FieldDataTypes.StringVariableLength));
_fields.Add(new DataDictionaryAssistantField(fieldName:"stockout",caption:"Stock Reference Outwards",helpText:"Stock Reference Outwards", dataType: FieldDataTypes.StringVariableLength));
_fields.Add(new DataDictionaryAssistantField(fieldName:"stockref",caption:"Stock Reference",helpText:"Stock Reference", dataType: FieldDataTypes.StringVariableLength));
_fields.Add(new DataDictionaryAssistantField(fieldName:"subject",caption:"Subject",helpText:"Subject", dataType: FieldDataTypes.StringVariableLength));
_fields.Add(new DataDictionaryAssistantField(fieldName:"timetaken",caption:"Actual Duration",helpText:"Actual Duration", dataType: FieldDataTypes.Decimal));
_fields.Add(new DataDictionaryAssistantField(fieldName:"unitcost",caption:"Unit Cost",helpText:"Unit Cost", dataType: FieldDataTypes.Decimal));
_fields.Add(new DataDictionaryAssistantField(fieldName:"unitprice",caption:"Unit Price",helpText:"Unit Price", dataType: FieldDataTypes.Decimal));
_fields.Add(new DataDictionaryAssistantField(fieldName:"vatcode",caption:"Billing VAT Code",helpText:"Billing VAT Code", dataType: FieldDataTypes.StringVariableLength));
_fields.Add(new DataDictionaryAssistantField(fieldName:"yearuntil",caption:"Until Year",helpText:"Until Year", dataType: FieldDataTypes.Decimal));

}
 
        /// <summary>
        /// Creates the Call Status field and attaches coded values "1" to "6" in ascending order.
        /// The field is typed Decimal but each code is passed as a string. Each call returns a new
        /// field object, so calling this outside InitialiseFieldList yields an instance that is not
        /// in the list. For example, code "4" is paired with Travelling.
        /// </summary>
        private DataDictionaryAssistantField Field_callstatus()
        {
            // Built with the same constructor arguments as a plain field; only the
            // AddShortlistValue calls below set it apart.
            DataDictionaryAssistantField retValue = new DataDictionaryAssistantField(fieldName: "callstatus", caption: "Call Status", helpText: "Call Status", dataType: FieldDataTypes.Decimal);
            // The first argument is the code string and the other three give the text for it. Here
            // all three text arguments match, unlike in Field_nemailopt.
            retValue.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1","Accepted","Accepted","Accepted"));
            retValue.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "Rejected", "Rejected", "Rejected"));
            retValue.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("3", "Planned", "Planned", "Planned"));
            retValue.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("4", "Travelling", "Travelling", "Travelling"));
            retValue.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("5", "Working", "Working", "Working"));
            retValue.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("6", "Completed", "Completed", "Completed"));
            return retValue;
        }
        /// <summary>
        /// Creates the Frequency field in the same shape as Field_callstatus, with five codes "1"
        /// to "5" running from Once to Yearly. For example, code "3" is paired with Weekly.
        /// </summary>
        private DataDictionaryAssistantField Field_frequency()
        {
            DataDictionaryAssistantField retValue = new DataDictionaryAssistantField(fieldName: "frequency", caption: "Frequency", helpText: "Frequency", dataType: FieldDataTypes.Decimal);
            retValue.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1","Once","Once","Once"));
            retValue.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "Daily", "Daily", "Daily"));
            retValue.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("3", "Weekly", "Weekly", "Weekly"));
            retValue.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("4", "Monthly", "Monthly", "Monthly"));
            retValue.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("5", "Yearly", "Yearly", "Yearly"));
            return retValue;
        }
        /// <summary>
        /// Creates the Send Email Option field with only two codes. Its second argument has no
        /// spaces ("AllContacts", "InternalContacts"), while the third and fourth carry the spaced
        /// text, so the second argument cannot be assumed to equal the display text.
        /// </summary>
        private DataDictionaryAssistantField Field_nemailopt()
        {
            DataDictionaryAssistantField retValue = new DataDictionaryAssistantField(fieldName: "nemailopt", caption: "Send Email Option", helpText: "Send Email Option", dataType: FieldDataTypes.Decimal);
            retValue.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1","AllContacts","All Contacts","All Contacts"));
            retValue.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "InternalContacts", "Internal Contacts Only", "Internal Contacts Only"));
            return retValue;
        }


    }
}
