/*
 * Describes a single helpdesk-calls table to the data dictionary with a fixed physical name,
 * caption, module, short code and two availability flags, plus a list of column descriptions and a
 * list of joins. Whoever creates the instance supplies the parent database, and joins are
 * registered one at a time through AddJoin. ParentJoins and ChildJoins both filter that one join
 * list by comparing each join's table references with this instance. The column list is not built
 * in the constructor: the first read of Fields runs InitialiseFieldList, and every later read
 * wraps the same cached list. The join list and that cached field list are the only state that
 * changes after construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables 
{
/// <summary>
/// Class implementation for Table dmhelp
/// </summary>
public class DmhelpTableModel : IDataDictionaryTable
{
	#region Field variables

	/// <summary> private collection of field objects </summary>
	private List<IDataDictionaryField> _fields;
		
	/// <summary> a reference to the parent database </summary>
	private IDataDictionaryDatabase _database = null;

	/// <summary>
	/// private collection of join declarations
	/// </summary>
	private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

	#endregion

	#region Constructor

	/// <summary>
	/// Create new instance of Table dmhelp
	/// </summary>
	internal DmhelpTableModel(IDataDictionaryDatabase parentDatabase)
	{
		// The table keeps this reference but does not add itself to the parent database. Whoever
		// constructs the table has to do that.
		_database = parentDatabase;

	} // New

	#endregion


	#region Internal methods
	/// <summary>
	/// Add a join
	/// </summary>
	internal void AddJoin(IDataDictionaryJoin join)
	{
		// There is no duplicate check here. A join added twice shows up twice in Joins and also in
		// whichever of ParentJoins or ChildJoins it matches.
		_joins.Add(join);

	} // AddJoin

	#endregion

	#region IDataDictionaryTable member implementation
	/// <summary>
	/// Get a reference to the parent Database
	/// </summary>
	IDataDictionaryDatabase IDataDictionaryTable.Database
	{
		// Every member in this region except Fields is an explicit interface implementation, so
		// code that holds a DmhelpTableModel reference must cast to IDataDictionaryTable to read
		// it. No null check is made, so a null parent passed to the constructor comes back here as
		// null.
		get
		{
			// This is the instance handed to the constructor. It is never reassigned afterwards.
			return _database;
		}
	} // Database

	/// <summary>
	/// Gets a collection of all Joins
	/// </summary>
	IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
	{
		// This hands back the live list itself, not a copy. Joins added later through AddJoin will
		// also appear in a reference that was taken earlier.
		get { return _joins; }

	} // Joins


	/// <summary>
	/// API Module
	/// </summary>
	string IDataDictionaryTable.Module
	{
		// This value and the short code below are fixed for this table. Every instance reports the
		// same module.
		get { return "Service Management"; }

	} // API_Module

	/// <summary>
	/// API ModuleShortCode
	/// </summary>
	string IDataDictionaryTable.ModuleShortCode
	{
		// The short code is a literal of its own and is not derived from the Module string above.
		// Editing one of them leaves the other unchanged, so keep them consistent by hand.
		get { return "T"; }

	} // API_ModuleShortCode

	/// <summary>
	/// API Caption
	/// </summary>
	string IDataDictionaryTable.Caption
	{
		// Caption and TableName are independent literals. Changing the display caption leaves the
		// physical name "dmhelp" and every column name untouched.
		get { return "Helpdesk Calls"; }

	} // API_Caption

	/// <summary>
	/// API TableName
	/// </summary>
	string IDataDictionaryTable.TableName
	{
		// This is the physical table name. It must match the database exactly, because the column
		// names below are looked up against it.
		get { return "dmhelp"; }

	} // API_TableName

	/// <summary>
	/// API IsAvailableInXRL
	/// </summary>
	bool IDataDictionaryTable.IsAvailableInXRL
	{
		// Both availability flags are constant true. This table is always offered to both
		// reporting targets.
		get { return true; }

	} // API_IsAvailableInXRL

	/// <summary>
	/// API IsAvailableInReportingServices
	/// </summary>
	bool IDataDictionaryTable.IsAvailableInReportingServices
	{
		// Like the XRL flag, this value is not computed from the fields or joins. A table with no
		// joins registered still reports itself as available.
		get { return true; }

	} // API_IsAvailableInRS

	/// <summary>
	/// Returns a list of IDataDictionaryFields
	/// </summary>
	public IReadOnlyCollection<IDataDictionaryField> Fields
	{
		// Fields is public rather than an explicit interface member, so it can be read on a
		// DmhelpTableModel reference without a cast. No field objects exist until this getter
		// first runs, because the constructor never calls InitialiseFieldList.
		get
		{
			// The list is built on the first read and reused after that. The check is not guarded
			// by a lock.
			if (_fields == null)
				InitialiseFieldList();

			// Each call wraps the same list in a new read-only view. Callers cannot add fields
			// through it, but they all see the one underlying list.
			return _fields.AsReadOnly();
		}

	} // Fields

	/// <summary>
	/// Only returns list of ParentJoins
	/// </summary>
	IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
	{
		// Parent joins are the ones where this table is the child side. The match is by reference
		// to this instance. ToList takes a snapshot, so joins added afterwards are not reflected
		// in a collection that was already returned.
		get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }

	} // Joins

	/// <summary>
	/// Only returns list of ChildJoins
	/// </summary>
	IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
	{
		// Child joins are the ones where this table is the parent side. A join whose parent and
		// child are both this instance appears here and in ParentJoins.
		get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }

	} // Joins

	#endregion

	#region Private methods

	/// <summary>
	/// Get the list of fields for this table
	/// </summary>
	private void InitialiseFieldList()
	{
		// Create collection
		_fields = new List<IDataDictionaryField>();

		// Fields are added in ordinal order of column name, and Fields returns them in this same
		// order. Note that "lsearch10" sorts before "lsearch2". Each first argument is the column
		// name and must match the table exactly. Title and tooltip are the same text throughout
		// this table.
		_fields.Add(new DataDictionaryAssistantField("allocamber", 
		                                             "Allocated Amber"  // Title
		                                             , "Allocated Amber" // Tooltip
		                                             , FieldDataTypes.Currency
		                                             ));
		// The allocated group has four columns: amber, limit, owner id and time. The same four
		// suffixes recur for the comp, plan, trav and work prefixes, and in each group the amber
		// and limit columns are passed as Currency and the owner id as Integer.
		_fields.Add(new DataDictionaryAssistantField("alloclimit", 
		                                             "Allocated Limit"  // Title
		                                             , "Allocated Limit" // Tooltip
		                                             , FieldDataTypes.Currency
		                                             ));
		// "allocownid" sorts after "alloclimit" because at the sixth character 'o' follows 'l',
		// and before "alloctime" because 'o' precedes 't'. That puts it between the two.
		_fields.Add(new DataDictionaryAssistantField("allocownid", 
		                                             "Allocated Owner Id"  // Title
		                                             , "Allocated Owner Id" // Tooltip
		                                             , FieldDataTypes.Integer
		                                             ));
		// The data type is passed as written for each column. Changing it changes what consumers
		// of the dictionary see for that column.
		_fields.Add(new DataDictionaryAssistantField("alloctime", 
		                                             "Allocated Date & Time"  // Title
		                                             , "Allocated Date & Time" // Tooltip
		                                             , FieldDataTypes.Currency
		                                             ));
		// This is the first name that does not start with 'a'. Any new column beginning with 'b'
		// belongs between alloctime and this entry to keep the ordinal order.
		_fields.Add(new DataDictionaryAssistantField("billto", 
		                                             "Bill Call To"  // Title
		                                             , "Bill Call To" // Tooltip
		                                             , FieldDataTypes.Text
		                                             ));
		// In ordinal comparison '_' (code 95) is lower than any lowercase letter. So "call_ref"
		// comes ahead of "calldate": at the fifth character '_' beats 'd' (code 100).
		_fields.Add(new DataDictionaryAssistantField("call_ref", 
		                                             "Call Reference"  // Title
		                                             , "Call Reference" // Tooltip
		                                             , FieldDataTypes.Text
		                                             ));
		// The "call" names that follow are ordered by their fifth character: d, d, n, s, t, t.
		// Between the two 'd' names, "calldate" precedes "calldesc" because 'a' precedes 'e'.
		_fields.Add(new DataDictionaryAssistantField("calldate", 
		                                             "Date Logged"  // Title
		                                             , "Date Logged" // Tooltip
		                                             , FieldDataTypes.Date
		                                             ));
		// Memo is used here for the long free-text columns. Only four entries in this list pass
		// it: calldesc, callnotes, histtext and resolution.
		_fields.Add(new DataDictionaryAssistantField("calldesc", 
		                                             "Call Description"  // Title
		                                             , "Call Description" // Tooltip
		                                             , FieldDataTypes.Memo
		                                             ));
		// The title drops the "Call" prefix that the neighbouring titles carry, so anything
		// showing titles displays just "Notes" for this column.
		_fields.Add(new DataDictionaryAssistantField("callnotes", 
		                                             "Notes"  // Title
		                                             , "Notes" // Tooltip
		                                             , FieldDataTypes.Memo
		                                             ));
		// "callstatus" sits before "calltime" because at the fifth character 's' precedes 't'.
		_fields.Add(new DataDictionaryAssistantField("callstatus", 
		                                             "Call Status"  // Title
		                                             , "Call Status" // Tooltip
		                                             , FieldDataTypes.Money
		                                             ));
		// This entry and calldate are separate columns. Nothing here ties the logged date and the
		// logged time together.
		_fields.Add(new DataDictionaryAssistantField("calltime", 
		                                             "Call Log Time"  // Title
		                                             , "Call Log Time" // Tooltip
		                                             , FieldDataTypes.Money
		                                             ));
		// "calltype" follows "calltime" because at the sixth character 'y' comes after 'i'.
		_fields.Add(new DataDictionaryAssistantField("calltype", 
		                                             "Call Type"  // Title
		                                             , "Call Type" // Tooltip
		                                             , FieldDataTypes.Text
		                                             ));
		// This is a separate Text column titled as a summary of the call description, and nothing
		// here derives it from calldesc. It sorts after every "call" name because its second
		// character 'd' follows 'a'.
		_fields.Add(new DataDictionaryAssistantField("cdsummary", 
		                                             "Call Description Summary"  // Title
		                                             , "Call Description Summary" // Tooltip
		                                             , FieldDataTypes.Text
		                                             ));
		// check1 to check4 carry numbered "Helpdesk Check" titles, while check5 below uses its
		// bare column name. All five are passed as Boolean.
		_fields.Add(new DataDictionaryAssistantField("check1", 
		                                             "Helpdesk Check 1"  // Title
		                                             , "Helpdesk Check 1" // Tooltip
		                                             , FieldDataTypes.Boolean
		                                             ));
		// Each single digit sorts in numeric order after the shared "check" prefix, so check1 to
		// check5 stay in sequence.
		_fields.Add(new DataDictionaryAssistantField("check2", 
		                                             "Helpdesk Check 2"  // Title
		                                             , "Helpdesk Check 2" // Tooltip
		                                             , FieldDataTypes.Boolean
		                                             ));
		// The check columns differ only in their name and title, so a new check column needs only
		// a copy of this entry with the next digit.
		_fields.Add(new DataDictionaryAssistantField("check3", 
		                                             "Helpdesk Check 3"  // Title
		                                             , "Helpdesk Check 3" // Tooltip
		                                             , FieldDataTypes.Boolean
		                                             ));
		// This is the last titled check column. The next entry breaks the naming pattern of its
		// title, not of its column name.
		_fields.Add(new DataDictionaryAssistantField("check4", 
		                                             "Helpdesk Check 4"  // Title
		                                             , "Helpdesk Check 4" // Tooltip
		                                             , FieldDataTypes.Boolean
		                                             ));
		// For this column the title and tooltip are just the column name. The same holds for
		// several others, such as contid, createdid, hold, outcome, ownerid, servid and sprojid.
		_fields.Add(new DataDictionaryAssistantField("check5", 
		                                             "check5"  // Title
		                                             , "check5" // Tooltip
		                                             , FieldDataTypes.Boolean
		                                             ));
		// The trailing full stop in "Client Ref." is part of the title text. porder and sorder
		// follow the same style, as does servperiod with "No.".
		_fields.Add(new DataDictionaryAssistantField("clientref", 
		                                             "Client Ref."  // Title
		                                             , "Client Ref." // Tooltip
		                                             , FieldDataTypes.Text
		                                             ));
		// The comp names come after "clientref" because at the second character 'o' follows 'l'.
		// They come before "contid" because at the third character 'm' precedes 'n'.
		_fields.Add(new DataDictionaryAssistantField("compamber", 
		                                             "Completion Amber"  // Title
		                                             , "Completion Amber" // Tooltip
		                                             , FieldDataTypes.Currency
		                                             ));
		// compdue is an extra member of the completion group, passed as Date. None of the alloc,
		// plan, trav or work groups has a matching due column.
		_fields.Add(new DataDictionaryAssistantField("compdue", 
		                                             "Completion Due"  // Title
		                                             , "Completion Due" // Tooltip
		                                             , FieldDataTypes.Date
		                                             ));
		// The limit entry sorts before compownid because at the fifth character 'l' precedes 'o'.
		_fields.Add(new DataDictionaryAssistantField("complimit", 
		                                             "Completion Limit"  // Title
		                                             , "Completion Limit" // Tooltip
		                                             , FieldDataTypes.Currency
		                                             ));
		// Each group's owner id column is passed as Integer, as are the other id columns in this
		// list.
		_fields.Add(new DataDictionaryAssistantField("compownid", 
		                                             "Completion Owner Id"  // Title
		                                             , "Completion Owner Id" // Tooltip
		                                             , FieldDataTypes.Integer
		                                             ));
		// This is the last of the comp columns. "comptime" precedes "contid" because at the third
		// character 'm' precedes 'n'.
		_fields.Add(new DataDictionaryAssistantField("comptime", 
		                                             "Completion Date & Time"  // Title
		                                             , "Completion Date & Time" // Tooltip
		                                             , FieldDataTypes.Currency
		                                             ));
		// Many id-style columns here are passed as Integer, among them contid, createdid,
		// engineerid, eregid, follupid, helpid, id, insurerid, loggedid, originid, ownerid,
		// phaseid, repstatid, resellerid, servid and sprojid.
		_fields.Add(new DataDictionaryAssistantField("contid", 
		                                             "contid"  // Title
		                                             , "contid" // Tooltip
		                                             , FieldDataTypes.Integer
		                                             ));
		// "cost" falls between "contid" and "createdid": at the third character 's' follows 'n',
		// and at the second character 'o' precedes 'r'.
		_fields.Add(new DataDictionaryAssistantField("cost", 
		                                             "Cost"  // Title
		                                             , "Cost" // Tooltip
		                                             , FieldDataTypes.Money
		                                             ));
		_fields.Add(new DataDictionaryAssistantField("createdid", 
		                                             "createdid"  // Title
		                                             , "createdid" // Tooltip
		                                             , FieldDataTypes.Integer
		                                             ));
		// cudf1 to cudf8 are eight Text user fields with numbered titles. Because every suffix is
		// a single digit, ordinal and numeric order agree here, unlike the lsearch columns further
		// down.
		_fields.Add(new DataDictionaryAssistantField("cudf1", 
		                                             "User Field 1"  // Title
		                                             , "User Field 1" // Tooltip
		                                             , FieldDataTypes.Text
		                                             ));
		// Only the digit in the name and the title separates these user fields, so keep the two in
		// step when editing.
		_fields.Add(new DataDictionaryAssistantField("cudf2", 
		                                             "User Field 2"  // Title
		                                             , "User Field 2" // Tooltip
		                                             , FieldDataTypes.Text
		                                             ));
		// The name is one character longer than the cudf1 entry's only in the digit, so the shared
		// prefix keeps the group together.
		_fields.Add(new DataDictionaryAssistantField("cudf3", 
		                                             "User Field 3"  // Title
		                                             , "User Field 3" // Tooltip
		                                             , FieldDataTypes.Text
		                                             ));
		// This entry is the fourth of the eight user fields.
		_fields.Add(new DataDictionaryAssistantField("cudf4", 
		                                             "User Field 4"  // Title
		                                             , "User Field 4" // Tooltip
		                                             , FieldDataTypes.Text
		                                             ));
		// This entry is the fifth user field and shares the Text type with the rest of the group.
		_fields.Add(new DataDictionaryAssistantField("cudf5", 
		                                             "User Field 5"  // Title
		                                             , "User Field 5" // Tooltip
		                                             , FieldDataTypes.Text
		                                             ));
		// This entry is the sixth user field, placed by its single digit.
		_fields.Add(new DataDictionaryAssistantField("cudf6", 
		                                             "User Field 6"  // Title
		                                             , "User Field 6" // Tooltip
		                                             , FieldDataTypes.Text
		                                             ));
		// This entry is the seventh user field.
		_fields.Add(new DataDictionaryAssistantField("cudf7", 
		                                             "User Field 7"  // Title
		                                             , "User Field 7" // Tooltip
		                                             , FieldDataTypes.Text
		                                             ));
		// This is the last user field. A ninth would sort after it, but a tenth, "cudf10", would
		// sort between cudf1 and cudf2.
		_fields.Add(new DataDictionaryAssistantField("cudf8", 
		                                             "User Field 8"  // Title
		                                             , "User Field 8" // Tooltip
		                                             , FieldDataTypes.Text
		                                             ));
		// Both date columns that follow are passed as Date. "datecreated" precedes "datemodified"
		// because at the fifth character 'c' comes before 'm'.
		_fields.Add(new DataDictionaryAssistantField("datecreated", 
		                                             "Date created"  // Title
		                                             , "Date created" // Tooltip
		                                             , FieldDataTypes.Date
		                                             ));
		// The title capitalises only its first word, as "Date created" does, unlike most titles in
		// this table.
		_fields.Add(new DataDictionaryAssistantField("datemodified", 
		                                             "Date modified"  // Title
		                                             , "Date modified" // Tooltip
		                                             , FieldDataTypes.Date
		                                             ));
		// The dm_ columns follow the date columns because at the second character 'm' follows 'a'.
		// Inside the group the shared "dm_" decides nothing, so order comes from the fourth
		// character: a, d, j, p, r, r, t.
		_fields.Add(new DataDictionaryAssistantField("dm_analsys", 
		                                             "Cost Centre"  // Title
		                                             , "Cost Centre" // Tooltip
		                                             , FieldDataTypes.Text
		                                             ));
		// This is titled as a despatch method. A separate column, hddel, is titled "Delivery
		// Method", and nothing here links the two.
		_fields.Add(new DataDictionaryAssistantField("dm_desp", 
		                                             "Despatch Method"  // Title
		                                             , "Despatch Method" // Tooltip
		                                             , FieldDataTypes.Text
		                                             ));
		// The title "Nominal Department" does not echo the column name. Locate this entry by its
		// first argument, not by its title.
		_fields.Add(new DataDictionaryAssistantField("dm_job", 
		                                             "Nominal Department"  // Title
		                                             , "Nominal Department" // Tooltip
		                                             , FieldDataTypes.Text
		                                             ));
		// This is a separate column from phaseid and sprojid further down. Nothing in this list
		// connects them.
		_fields.Add(new DataDictionaryAssistantField("dm_project", 
		                                             "Nominal Project"  // Title
		                                             , "Nominal Project" // Tooltip
		                                             , FieldDataTypes.Text
		                                             ));
		// "dm_region" precedes "dm_route" because at the fifth character 'e' comes before 'o'.
		_fields.Add(new DataDictionaryAssistantField("dm_region", 
		                                             "Region"  // Title
		                                             , "Region" // Tooltip
		                                             , FieldDataTypes.Text
		                                             ));
		// The title is the plain word "Route", and the dm_ prefix is kept only in the column name.
		_fields.Add(new DataDictionaryAssistantField("dm_route", 
		                                             "Route"  // Title
		                                             , "Route" // Tooltip
		                                             , FieldDataTypes.Text
		                                             ));
		// This is the last dm_ column. Its title is spelled out in full while the column name is
		// abbreviated.
		_fields.Add(new DataDictionaryAssistantField("dm_terrtry", 
		                                             "Territory"  // Title
		                                             , "Territory" // Tooltip
		                                             , FieldDataTypes.Text
		                                             ));
		// The e columns come after every dm_ name because their first character 'e' follows 'd'.
		// "engineerid" precedes "eregid" because at the second character 'n' precedes 'r'.
		_fields.Add(new DataDictionaryAssistantField("engineerid", 
		                                             "Engineer Id"  // Title
		                                             , "Engineer Id" // Tooltip
		                                             , FieldDataTypes.Integer
		                                             ));
		// The title names equipment, while the column name is a short form. Both are passed as
		// written.
		_fields.Add(new DataDictionaryAssistantField("eregid", 
		                                             "Equipment Id"  // Title
		                                             , "Equipment Id" // Tooltip
		                                             , FieldDataTypes.Integer
		                                             ));
		// Only one fault code column appears in this list. A new faultcode2 would go directly
		// after this entry.
		_fields.Add(new DataDictionaryAssistantField("faultcode1", 
		                                             "Fault Code 1"  // Title
		                                             , "Fault Code 1" // Tooltip
		                                             , FieldDataTypes.Text
		                                             ));
		// follupid and originid further down are both Integer columns titled as call ids. Nothing
		// here ties either of them to helpid or id.
		_fields.Add(new DataDictionaryAssistantField("follupid", 
		                                             "Follow-Up Call ID"  // Title
		                                             , "Follow-Up Call ID" // Tooltip
		                                             , FieldDataTypes.Integer
		                                             ));
		// This column sorts first among the h names because at the second character 'd' precedes
		// 'e'.
		_fields.Add(new DataDictionaryAssistantField("hddel", 
		                                             "Delivery Method"  // Title
		                                             , "Delivery Method" // Tooltip
		                                             , FieldDataTypes.Text
		                                             ));
		// helpadd1 to helpadd4 and helppcode hold the call address. helpid lands between helpadd4
		// and helppcode because at the fifth character 'i' falls between 'a' and 'p'.
		_fields.Add(new DataDictionaryAssistantField("helpadd1", 
		                                             "Helpdesk Call Address Line 1"  // Title
		                                             , "Helpdesk Call Address Line 1" // Tooltip
		                                             , FieldDataTypes.Text
		                                             ));
		// The address lines differ only in their final digit and title.
		_fields.Add(new DataDictionaryAssistantField("helpadd2", 
		                                             "Helpdesk Call Address Line 2"  // Title
		                                             , "Helpdesk Call Address Line 2" // Tooltip
		                                             , FieldDataTypes.Text
		                                             ));
		// This entry is the third address line, placed by its final digit.
		_fields.Add(new DataDictionaryAssistantField("helpadd3", 
		                                             "Helpdesk Call Address Line 3"  // Title
		                                             , "Helpdesk Call Address Line 3" // Tooltip
		                                             , FieldDataTypes.Text
		                                             ));
		// This is the last address line. The "helpid" entry that follows interrupts the address
		// columns only because of sort order.
		_fields.Add(new DataDictionaryAssistantField("helpadd4", 
		                                             "Helpdesk Call Address Line 4"  // Title
		                                             , "Helpdesk Call Address Line 4" // Tooltip
		                                             , FieldDataTypes.Text
		                                             ));
		// The "helpid" column carries the title "Item". It is a separate column from "id" further
		// down.
		_fields.Add(new DataDictionaryAssistantField("helpid", 
		                                             "Item"  // Title
		                                             , "Item" // Tooltip
		                                             , FieldDataTypes.Integer
		                                             ));
		// The postcode belongs with the address lines by title but sorts after helpid, since at
		// the fifth character 'p' follows 'i'.
		_fields.Add(new DataDictionaryAssistantField("helppcode", 
		                                             "Helpdesk Call Postcode"  // Title
		                                             , "Helpdesk Call Postcode" // Tooltip
		                                             , FieldDataTypes.Text
		                                             ));
		// This is one of the four Memo columns. "histtext" precedes "hold" because at the second
		// character 'i' precedes 'o'.
		_fields.Add(new DataDictionaryAssistantField("histtext", 
		                                             "Call History"  // Title
		                                             , "Call History" // Tooltip
		                                             , FieldDataTypes.Memo
		                                             ));
		// This entry has no descriptive title and shows its raw column name to anyone reading
		// titles.
		_fields.Add(new DataDictionaryAssistantField("hold", 
		                                             "hold"  // Title
		                                             , "hold" // Tooltip
		                                             , FieldDataTypes.Text
		                                             ));
		// "id" sorts after "hold" because at the first-differing character 'i' follows 'h'. It
		// sorts before "ijn" because at the second character 'd' precedes 'j'.
		_fields.Add(new DataDictionaryAssistantField("id", 
		                                             "Id"  // Title
		                                             , "Id" // Tooltip
		                                             , FieldDataTypes.Integer
		                                             ));
		// The title "Job Number" belongs to a separate column from jjob, titled "Costing Job", and
		// jtcode, titled "Job Type". These are three distinct entries.
		_fields.Add(new DataDictionaryAssistantField("ijn", 
		                                             "Job Number"  // Title
		                                             , "Job Number" // Tooltip
		                                             , FieldDataTypes.Money
		                                             ));
		// "insurerid" precedes "isclosed" because at the second character 'n' precedes 's'.
		_fields.Add(new DataDictionaryAssistantField("insurerid", 
		                                             "Insurer ID"  // Title
		                                             , "Insurer ID" // Tooltip
		                                             , FieldDataTypes.Integer
		                                             ));
		// The question mark is plain title text passed to the field. It has no special meaning in
		// this code.
		_fields.Add(new DataDictionaryAssistantField("isclosed", 
		                                             "Closed?"  // Title
		                                             , "Closed?" // Tooltip
		                                             , FieldDataTypes.Boolean
		                                             ));
		// jccode, jid, jjob, jline and jphase carry "Costing" titles. jtcode shares the j prefix
		// but is titled "Job Type".
		_fields.Add(new DataDictionaryAssistantField("jccode", 
		                                             "Costing Cost Code"  // Title
		                                             , "Costing Cost Code" // Tooltip
		                                             , FieldDataTypes.Text
		                                             ));
		// This is titled as a costing line id and is a separate column from jline, the costing
		// line text, two entries below.
		_fields.Add(new DataDictionaryAssistantField("jid", 
		                                             "Costing Line Id"  // Title
		                                             , "Costing Line Id" // Tooltip
		                                             , FieldDataTypes.Money
		                                             ));
		// "jjob" sorts after "jid" because at the second character 'j' follows 'i'.
		_fields.Add(new DataDictionaryAssistantField("jjob", 
		                                             "Costing Job"  // Title
		                                             , "Costing Job" // Tooltip
		                                             , FieldDataTypes.Text
		                                             ));
		// The costing line text sorts before jphase because at the second character 'l' precedes
		// 'p'.
		_fields.Add(new DataDictionaryAssistantField("jline", 
		                                             "Costing Line"  // Title
		                                             , "Costing Line" // Tooltip
		                                             , FieldDataTypes.Text
		                                             ));
		// This is the last of the columns with "Costing" titles.
		_fields.Add(new DataDictionaryAssistantField("jphase", 
		                                             "Costing Phase"  // Title
		                                             , "Costing Phase" // Tooltip
		                                             , FieldDataTypes.Text
		                                             ));
		// "jtcode" is the last j name because at the second character 't' follows every other
		// second letter in the group.
		_fields.Add(new DataDictionaryAssistantField("jtcode", 
		                                             "Job Type"  // Title
		                                             , "Job Type" // Tooltip
		                                             , FieldDataTypes.Text
		                                             ));
		// This is a single Text column for keywords, distinct from the twenty Boolean lsearch
		// flags below.
		_fields.Add(new DataDictionaryAssistantField("keywords", 
		                                             "Search Keywords"  // Title
		                                             , "Search Keywords" // Tooltip
		                                             , FieldDataTypes.Text
		                                             ));
		// Boolean is passed for check1 to check5, isclosed, lfreecall and the twenty lsearch
		// columns, which makes twenty-seven flags in all.
		_fields.Add(new DataDictionaryAssistantField("lfreecall", 
		                                             "Free Call Flag"  // Title
		                                             , "Free Call Flag" // Tooltip
		                                             , FieldDataTypes.Boolean
		                                             ));
		// "loggedid" comes ahead of every lsearch name because at the second character 'o'
		// precedes 's'.
		_fields.Add(new DataDictionaryAssistantField("loggedid", 
		                                             "Logged By Id"  // Title
		                                             , "Logged By Id" // Tooltip
		                                             , FieldDataTypes.Integer
		                                             ));
		// There are twenty user-defined search flags, lsearch1 to lsearch20, all with the same
		// title. Only the column name tells them apart.
		_fields.Add(new DataDictionaryAssistantField("lsearch1", 
		                                             "User Defined Search Field"  // Title
		                                             , "User Defined Search Field" // Tooltip
		                                             , FieldDataTypes.Boolean
		                                             ));
		// Ordinal comparison of "lsearch10" and "lsearch2" stops at the eighth character, '1'
		// against '2', and numeric value plays no part. So after lsearch1 come lsearch10 to
		// lsearch19, then lsearch2, lsearch20 and lsearch3 to lsearch9.
		_fields.Add(new DataDictionaryAssistantField("lsearch10", 
		                                             "User Defined Search Field"  // Title
		                                             , "User Defined Search Field" // Tooltip
		                                             , FieldDataTypes.Boolean
		                                             ));
		// The two-digit names from lsearch10 to lsearch19 run in numeric order among themselves,
		// because their ninth characters are single digits compared one by one.
		_fields.Add(new DataDictionaryAssistantField("lsearch11", 
		                                             "User Defined Search Field"  // Title
		                                             , "User Defined Search Field" // Tooltip
		                                             , FieldDataTypes.Boolean
		                                             ));
		// This entry, like every lsearch entry, has the same title and tooltip, so only the column
		// name identifies it.
		_fields.Add(new DataDictionaryAssistantField("lsearch12", 
		                                             "User Defined Search Field"  // Title
		                                             , "User Defined Search Field" // Tooltip
		                                             , FieldDataTypes.Boolean
		                                             ));
		// Consumers that list titles will show this entry identically to the other nineteen
		// lsearch flags.
		_fields.Add(new DataDictionaryAssistantField("lsearch13", 
		                                             "User Defined Search Field"  // Title
		                                             , "User Defined Search Field" // Tooltip
		                                             , FieldDataTypes.Boolean
		                                             ));
		// The entries stay in place by the ninth character of the name: '4' here follows '3' in
		// the previous entry.
		_fields.Add(new DataDictionaryAssistantField("lsearch14", 
		                                             "User Defined Search Field"  // Title
		                                             , "User Defined Search Field" // Tooltip
		                                             , FieldDataTypes.Boolean
		                                             ));
		// This is the sixth of the two-digit lsearch columns.
		_fields.Add(new DataDictionaryAssistantField("lsearch15", 
		                                             "User Defined Search Field"  // Title
		                                             , "User Defined Search Field" // Tooltip
		                                             , FieldDataTypes.Boolean
		                                             ));
		// This entry is placed by its ninth character, as are its neighbours.
		_fields.Add(new DataDictionaryAssistantField("lsearch16", 
		                                             "User Defined Search Field"  // Title
		                                             , "User Defined Search Field" // Tooltip
		                                             , FieldDataTypes.Boolean
		                                             ));
		// Only the final digit separates this entry from the flags around it.
		_fields.Add(new DataDictionaryAssistantField("lsearch17", 
		                                             "User Defined Search Field"  // Title
		                                             , "User Defined Search Field" // Tooltip
		                                             , FieldDataTypes.Boolean
		                                             ));
		// This is the second-to-last of the two-digit run that began at lsearch10.
		_fields.Add(new DataDictionaryAssistantField("lsearch18", 
		                                             "User Defined Search Field"  // Title
		                                             , "User Defined Search Field" // Tooltip
		                                             , FieldDataTypes.Boolean
		                                             ));
		// This is the last two-digit flag starting with '1'. The next entry, lsearch2, sorts after
		// it only because '2' follows '1' at the eighth character.
		_fields.Add(new DataDictionaryAssistantField("lsearch19", 
		                                             "User Defined Search Field"  // Title
		                                             , "User Defined Search Field" // Tooltip
		                                             , FieldDataTypes.Boolean
		                                             ));
		// The single-digit run resumes here, after all of lsearch10 to lsearch19.
		_fields.Add(new DataDictionaryAssistantField("lsearch2", 
		                                             "User Defined Search Field"  // Title
		                                             , "User Defined Search Field" // Tooltip
		                                             , FieldDataTypes.Boolean
		                                             ));
		// "lsearch2" is a prefix of "lsearch20", and in ordinal order the shorter string sorts
		// first. That is why this entry follows lsearch2 and comes before lsearch3.
		_fields.Add(new DataDictionaryAssistantField("lsearch20", 
		                                             "User Defined Search Field"  // Title
		                                             , "User Defined Search Field" // Tooltip
		                                             , FieldDataTypes.Boolean
		                                             ));
		// The single-digit run continues from here to lsearch9 with no more two-digit names in
		// between.
		_fields.Add(new DataDictionaryAssistantField("lsearch3", 
		                                             "User Defined Search Field"  // Title
		                                             , "User Defined Search Field" // Tooltip
		                                             , FieldDataTypes.Boolean
		                                             ));
		// This entry is placed by its eighth character, which follows the '3' of the previous
		// entry.
		_fields.Add(new DataDictionaryAssistantField("lsearch4", 
		                                             "User Defined Search Field"  // Title
		                                             , "User Defined Search Field" // Tooltip
		                                             , FieldDataTypes.Boolean
		                                             ));
		// This is the fifth flag by number, though it is far from fifth in list position.
		_fields.Add(new DataDictionaryAssistantField("lsearch5", 
		                                             "User Defined Search Field"  // Title
		                                             , "User Defined Search Field" // Tooltip
		                                             , FieldDataTypes.Boolean
		                                             ));
		// The entry sits after lsearch5 because at the eighth character '6' follows '5'.
		_fields.Add(new DataDictionaryAssistantField("lsearch6", 
		                                             "User Defined Search Field"  // Title
		                                             , "User Defined Search Field" // Tooltip
		                                             , FieldDataTypes.Boolean
		                                             ));
		// This is the third-to-last lsearch flag.
		_fields.Add(new DataDictionaryAssistantField("lsearch7", 
		                                             "User Defined Search Field"  // Title
		                                             , "User Defined Search Field" // Tooltip
		                                             , FieldDataTypes.Boolean
		                                             ));
		// This is the second-to-last lsearch entry.
		_fields.Add(new DataDictionaryAssistantField("lsearch8", 
		                                             "User Defined Search Field"  // Title
		                                             , "User Defined Search Field" // Tooltip
		                                             , FieldDataTypes.Boolean
		                                             ));
		// This is the last of the twenty flags by position. A new lsearch21 would sort between
		// lsearch20 and lsearch3, not after this entry.
		_fields.Add(new DataDictionaryAssistantField("lsearch9", 
		                                             "User Defined Search Field"  // Title
		                                             , "User Defined Search Field" // Tooltip
		                                             , FieldDataTypes.Boolean
		                                             ));
		// "maxsched" sorts after every l name because 'm' follows 'l'. No other m names appear in
		// this list.
		_fields.Add(new DataDictionaryAssistantField("maxsched", 
		                                             "Maximum Date/Time To Schedule"  // Title
		                                             , "Maximum Date/Time To Schedule" // Tooltip
		                                             , FieldDataTypes.Currency
		                                             ));
		// This is the Integer counterpart to follupid and is titled as the original call id.
		_fields.Add(new DataDictionaryAssistantField("originid", 
		                                             "Original Call ID"  // Title
		                                             , "Original Call ID" // Tooltip
		                                             , FieldDataTypes.Integer
		                                             ));
		// This is another entry whose title is its bare column name.
		_fields.Add(new DataDictionaryAssistantField("outcome", 
		                                             "outcome"  // Title
		                                             , "outcome" // Tooltip
		                                             , FieldDataTypes.Text
		                                             ));
		// "ownedby" is Text and "ownerid" is Integer. "ownedby" sorts first because at the fifth
		// character 'd' precedes 'r'.
		_fields.Add(new DataDictionaryAssistantField("ownedby", 
		                                             "Owned By"  // Title
		                                             , "Owned By" // Tooltip
		                                             , FieldDataTypes.Text
		                                             ));
		// This is separate from the per-group owner ids such as allocownid and workownid, and
		// nothing here links them.
		_fields.Add(new DataDictionaryAssistantField("ownerid", 
		                                             "ownerid"  // Title
		                                             , "ownerid" // Tooltip
		                                             , FieldDataTypes.Integer
		                                             ));
		// "phaseid" comes before the plan columns because at the second character 'h' precedes
		// 'l'.
		_fields.Add(new DataDictionaryAssistantField("phaseid", 
		                                             "Project Phase Id"  // Title
		                                             , "Project Phase Id" // Tooltip
		                                             , FieldDataTypes.Integer
		                                             ));
		// The planned group repeats the amber, limit, owner id and time pattern of the allocated
		// group.
		_fields.Add(new DataDictionaryAssistantField("planamber", 
		                                             "Planned Amber"  // Title
		                                             , "Planned Amber" // Tooltip
		                                             , FieldDataTypes.Currency
		                                             ));
		// This entry is passed as Currency, matching the other limit columns.
		_fields.Add(new DataDictionaryAssistantField("planlimit", 
		                                             "Planned Limit"  // Title
		                                             , "Planned Limit" // Tooltip
		                                             , FieldDataTypes.Currency
		                                             ));
		// The owner id is placed before plantime because at the sixth character 'o' precedes 't'.
		_fields.Add(new DataDictionaryAssistantField("planownid", 
		                                             "Planned Owner Id"  // Title
		                                             , "Planned Owner Id" // Tooltip
		                                             , FieldDataTypes.Integer
		                                             ));
		// This is the last of the planned group. "porder" follows it because at the second
		// character 'o' comes after 'l'.
		_fields.Add(new DataDictionaryAssistantField("plantime", 
		                                             "Planned Date & Time"  // Title
		                                             , "Planned Date & Time" // Tooltip
		                                             , FieldDataTypes.Currency
		                                             ));
		// The title ends in "Ref." like clientref and sorder.
		_fields.Add(new DataDictionaryAssistantField("porder", 
		                                             "Purchase Order Ref."  // Title
		                                             , "Purchase Order Ref." // Tooltip
		                                             , FieldDataTypes.Text
		                                             ));
		// "priority" precedes "priorty" because at the sixth character 'i' precedes 't'.
		_fields.Add(new DataDictionaryAssistantField("priority", 
		                                             "Priority"  // Title
		                                             , "Priority" // Tooltip
		                                             , FieldDataTypes.Text
		                                             ));
		// "priorty" is a separate column from "priority" above, titled "Billing Priority". The two
		// names differ by one letter, so do not merge or rename either one.
		_fields.Add(new DataDictionaryAssistantField("priorty", 
		                                             "Billing Priority"  // Title
		                                             , "Billing Priority" // Tooltip
		                                             , FieldDataTypes.Text
		                                             ));
		// "pstk" closes the p names because at the second character 's' follows 'r'. Its title
		// names a part code rather than echoing the column.
		_fields.Add(new DataDictionaryAssistantField("pstk", 
		                                             "Part Code"  // Title
		                                             , "Part Code" // Tooltip
		                                             , FieldDataTypes.Text
		                                             ));
		// The raised columns are a three-part group with a name, an owner id and a time, with no
		// amber or limit. "raisedby" precedes "raiseownid" because at the sixth character 'd'
		// precedes 'o'.
		_fields.Add(new DataDictionaryAssistantField("raisedby", 
		                                             "Raised By"  // Title
		                                             , "Raised By" // Tooltip
		                                             , FieldDataTypes.Text
		                                             ));
		// The raised owner id is passed as Integer, like the owner id of every other group.
		_fields.Add(new DataDictionaryAssistantField("raiseownid", 
		                                             "Raised Owner Id"  // Title
		                                             , "Raised Owner Id" // Tooltip
		                                             , FieldDataTypes.Integer
		                                             ));
		// This entry closes the raised group. "raisetime" precedes "repstatid" because at the
		// second character 'a' precedes 'e'.
		_fields.Add(new DataDictionaryAssistantField("raisetime", 
		                                             "Raised Date & Time"  // Title
		                                             , "Raised Date & Time" // Tooltip
		                                             , FieldDataTypes.Currency
		                                             ));
		// The title "Subcontractor ID" does not follow from the column name. Locate this entry by
		// its first argument.
		_fields.Add(new DataDictionaryAssistantField("repstatid", 
		                                             "Subcontractor ID"  // Title
		                                             , "Subcontractor ID" // Tooltip
		                                             , FieldDataTypes.Integer
		                                             ));
		// "resellerid" precedes "resolution" because at the fourth character 'e' precedes 'o'.
		_fields.Add(new DataDictionaryAssistantField("resellerid", 
		                                             "Reseller Id"  // Title
		                                             , "Reseller Id" // Tooltip
		                                             , FieldDataTypes.Integer
		                                             ));
		// This is the last of the four Memo columns. The shorter Text column rssummary, titled
		// "Resolution Summary", follows it, and nothing here derives one from the other.
		_fields.Add(new DataDictionaryAssistantField("resolution", 
		                                             "Resolution Text"  // Title
		                                             , "Resolution Text" // Tooltip
		                                             , FieldDataTypes.Memo
		                                             ));
		// "rssummary" sorts after "resolution" because at the second character 's' follows 'e'.
		_fields.Add(new DataDictionaryAssistantField("rssummary", 
		                                             "Resolution Summary"  // Title
		                                             , "Resolution Summary" // Tooltip
		                                             , FieldDataTypes.Text
		                                             ));
		// The three serv columns are ordered by their fifth character: a, i, p.
		_fields.Add(new DataDictionaryAssistantField("servarea", 
		                                             "Service Area"  // Title
		                                             , "Service Area" // Tooltip
		                                             , FieldDataTypes.Text
		                                             ));
		// This entry has only its column name as its title.
		_fields.Add(new DataDictionaryAssistantField("servid", 
		                                             "servid"  // Title
		                                             , "servid" // Tooltip
		                                             , FieldDataTypes.Integer
		                                             ));
		// The title ends in "No.", following the same abbreviation style as the "Ref." titles.
		_fields.Add(new DataDictionaryAssistantField("servperiod", 
		                                             "Contract Period No."  // Title
		                                             , "Contract Period No." // Tooltip
		                                             , FieldDataTypes.Money
		                                             ));
		// "slaprofile" precedes "sorder" because at the second character 'l' precedes 'o'.
		_fields.Add(new DataDictionaryAssistantField("slaprofile", 
		                                             "SLA Profile"  // Title
		                                             , "SLA Profile" // Tooltip
		                                             , FieldDataTypes.Text
		                                             ));
		// The sales order reference is Text, like porder for purchase orders.
		_fields.Add(new DataDictionaryAssistantField("sorder", 
		                                             "Sales Order Ref."  // Title
		                                             , "Sales Order Ref." // Tooltip
		                                             , FieldDataTypes.Text
		                                             ));
		// "sprojid" falls between "sorder" and "state" because 'p' sits between 'o' and 't' at the
		// second character.
		_fields.Add(new DataDictionaryAssistantField("sprojid", 
		                                             "sprojid"  // Title
		                                             , "sprojid" // Tooltip
		                                             , FieldDataTypes.Integer
		                                             ));
		// This is the only column in this table typed as Character.
		_fields.Add(new DataDictionaryAssistantField("state", 
		                                             "State"  // Title
		                                             , "State" // Tooltip
		                                             , FieldDataTypes.Character
		                                             ));
		// The title contains a slash and spaces, and it is passed as plain text.
		_fields.Add(new DataDictionaryAssistantField("tempcont", 
		                                             "Temporary Contact / Tel"  // Title
		                                             , "Temporary Contact / Tel" // Tooltip
		                                             , FieldDataTypes.Text
		                                             ));
		// The travelling group repeats the amber, limit, owner id and time pattern.
		_fields.Add(new DataDictionaryAssistantField("travamber", 
		                                             "Travelling Amber"  // Title
		                                             , "Travelling Amber" // Tooltip
		                                             , FieldDataTypes.Currency
		                                             ));
		// The limit entry is passed as Currency, like each of the other limit columns.
		_fields.Add(new DataDictionaryAssistantField("travlimit", 
		                                             "Travelling Limit"  // Title
		                                             , "Travelling Limit" // Tooltip
		                                             , FieldDataTypes.Currency
		                                             ));
		// The owner id for the travelling group is passed as Integer.
		_fields.Add(new DataDictionaryAssistantField("travownid", 
		                                             "Travelling Owner Id"  // Title
		                                             , "Travelling Owner Id" // Tooltip
		                                             , FieldDataTypes.Integer
		                                             ));
		// This entry closes the travelling group. The work columns follow because 'w' comes after
		// 't'.
		_fields.Add(new DataDictionaryAssistantField("travtime", 
		                                             "Travelling Date & Time"  // Title
		                                             , "Travelling Date & Time" // Tooltip
		                                             , FieldDataTypes.Currency
		                                             ));
		// The working group is the fifth group with the amber, limit, owner id and time pattern,
		// after alloc, comp, plan and trav.
		_fields.Add(new DataDictionaryAssistantField("workamber", 
		                                             "Working Amber"  // Title
		                                             , "Working Amber" // Tooltip
		                                             , FieldDataTypes.Currency
		                                             ));
		// This limit sorts before workownid because at the fifth character 'l' precedes 'o'.
		_fields.Add(new DataDictionaryAssistantField("worklimit", 
		                                             "Working Limit"  // Title
		                                             , "Working Limit" // Tooltip
		                                             , FieldDataTypes.Currency
		                                             ));
		// This is the working group's owner id and is passed as Integer.
		_fields.Add(new DataDictionaryAssistantField("workownid", 
		                                             "Working Owner Id"  // Title
		                                             , "Working Owner Id" // Tooltip
		                                             , FieldDataTypes.Integer
		                                             ));
		// This is the last entry in the list. A column whose name sorts after "worktime", such as
		// one starting with 'x', belongs below it.
		_fields.Add(new DataDictionaryAssistantField("worktime", 
		                                             "Working Date & Time"  // Title
		                                             , "Working Date & Time" // Tooltip
		                                             , FieldDataTypes.Currency
		                                             ));
	}
	#endregion


} // class DmhelpTableModel

} // namespace
