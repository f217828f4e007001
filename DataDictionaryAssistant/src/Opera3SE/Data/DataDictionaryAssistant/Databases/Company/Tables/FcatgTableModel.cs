/*
 * Describes the fcatg categories table of the Fixed Assets module for the data dictionary: fixed
 * captions and flags, its column list, and its joins to other tables. The owning database
 * constructs it and registers joins through AddJoin. The column list is built lazily on the first
 * read of Fields and cached in _fields. One column, fc_depmeth, is built by a helper because it
 * carries a shortlist of allowed codes. ParentJoins and ChildJoins are recomputed on every read by
 * filtering the single join list on which side of each join is this instance.
 */
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;

using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

public class FcatgTableModel : IDataDictionaryTable
{
	/// <summary>
	/// Null until the first read of Fields; after that it holds the list built by
	/// InitialiseFieldList.
	/// </summary>
	private       List<IDataDictionaryField> _fields;
	private IDataDictionaryDatabase          _database = null;

	/// <summary>
	/// Holds every join registered through AddJoin, whether this table is the parent or the child
	/// side.
	/// </summary>
	private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

	internal FcatgTableModel( IDataDictionaryDatabase parentDatabase )
	{
		_database = parentDatabase;
	}

	/// <summary>
	/// Appends without checking, so the same join added twice is returned twice by Joins and by the
	/// filtered views.
	/// </summary>
	internal void AddJoin( IDataDictionaryJoin join ) => _joins.Add( join );

	IDataDictionaryDatabase IDataDictionaryTable.Database => _database;

	/// <summary>
	/// Returns the underlying list itself, so later AddJoin calls are visible through a collection
	/// obtained earlier.
	/// </summary>
	IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins => _joins;

	string IDataDictionaryTable.Module => "Fixed Assets";

	string IDataDictionaryTable.ModuleShortCode => "F";

	string IDataDictionaryTable.Caption => "Categories";

	string IDataDictionaryTable.TableName => "fcatg";

	bool IDataDictionaryTable.IsAvailableInXRL => true;

	bool IDataDictionaryTable.IsAvailableInReportingServices => true;
	/// <summary>Fields contained by the fcatg table</summary>
	public IReadOnlyCollection<IDataDictionaryField> Fields
	{
		get
		{
			// The list is built once here and reused, so any change to InitialiseFieldList only
			// shows after a new instance is created.
			if( _fields == null )
				InitialiseFieldList();
			return _fields.AsReadOnly();
		}
	}

	/// <summary>
	/// Selects joins whose ChildTable is this exact instance; a fresh list is built on each read,
	/// so callers get a snapshot that does not track later AddJoin calls.
	/// </summary>
	IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins => _joins.Where( j => j.ChildTable == this ).ToList().AsReadOnly();

	/// <summary>
	/// The mirror of ParentJoins: joins whose ParentTable is this instance.
	/// </summary>
	IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins => _joins.Where( j => j.ParentTable == this ).ToList().AsReadOnly();

	/// <summary>Define the fields that reside within the <c>fcatg</c> table.</summary>
	private void InitialiseFieldList()
	{
		// Columns are added in alphabetical order of column name, fc_depmeth included, so a new
		// column belongs at its sorted position.
		_fields = new List<IDataDictionaryField>();
		_fields.Add( new DataDictionaryAssistantField( "datecreated",  "Date created",  "Date created",  FieldDataTypes.Date ) );
		_fields.Add( new DataDictionaryAssistantField( "datemodified", "Date modified", "Date modified", FieldDataTypes.Date ) );
		_fields.Add( new DataDictionaryAssistantField( "fc_bsgrp",     "Bal.Sheet Group", "Bal.Sheet Group", FieldDataTypes.Numeric ) );
		_fields.Add( new DataDictionaryAssistantField( "fc_cagrp",     "Category Group", "Category Group", FieldDataTypes.String ) );
		_fields.Add( new DataDictionaryAssistantField( "fc_catg",      "Category",      "Category",      FieldDataTypes.String ) );
		_fields.Add( new DataDictionaryAssistantField( "fc_dep1st",    "First Per. Depr.", "First Per. Depr.", FieldDataTypes.NumericCurrency ) );
		_fields.Add( new DataDictionaryAssistantField( "fc_depfull",   "Full Periods Depr.", "Full Periods Depr.", FieldDataTypes.NumericCurrency ) );
		_fields.Add( new DataDictionaryAssistantField( "fc_deplst",    "Disposal Period Depr", "Disposal Period Depr", FieldDataTypes.NumericCurrency ) );
		// fc_depmeth is built by its own method because, unlike the other columns, it needs
		// shortlist values attached before it is added.
		_fields.Add( Field_fc_depmeth() );
		_fields.Add( new DataDictionaryAssistantField( "fc_deprate",   "Depr Rate",     "Depr Rate",     FieldDataTypes.Numeric ) );
		_fields.Add( new DataDictionaryAssistantField( "fc_desc",      "Description",   "Description",   FieldDataTypes.String ) );
		_fields.Add( new DataDictionaryAssistantField( "fc_explife",   "Expected Life", "Expected Life", FieldDataTypes.Numeric ) );
		_fields.Add( new DataDictionaryAssistantField( "fc_nlca",      "Original Cost A/C", "Original Cost A/C", FieldDataTypes.String ) );
		_fields.Add( new DataDictionaryAssistantField( "fc_nlda",      "Disposal Adj. A/C", "Disposal Adj. A/C", FieldDataTypes.String ) );
		_fields.Add( new DataDictionaryAssistantField( "fc_nldp",      "Depreciation Account", "Depreciation Account", FieldDataTypes.String ) );
		_fields.Add( new DataDictionaryAssistantField( "fc_nldt",      "Depreciation TD A/C", "Depreciation TD A/C", FieldDataTypes.String ) );
		_fields.Add( new DataDictionaryAssistantField( "id",           "Id",            "Id",            FieldDataTypes.ListItems ) );
		_fields.Add( new DataDictionaryAssistantField( "sq_memo",      "Memo",          "Memo",          FieldDataTypes.Memo ) );
		_fields.Add( new DataDictionaryAssistantField( "state",        "State",         "State",         FieldDataTypes.Logical ) );

	}

	/// <summary>
	/// Builds a Numeric field and attaches five shortlist entries whose codes are the strings "1"
	/// to "5", each followed by a name and two display texts; for example code "2" is paired with
	/// StraightLineAmount.
	/// </summary>
	private DataDictionaryAssistantField Field_fc_depmeth()
	{
		DataDictionaryAssistantField field = new DataDictionaryAssistantField( "fc_depmeth", "Depreciation Method", "Depreciation Method", FieldDataTypes.Numeric );

		field.AddShortlistValue( new DataDictionaryAssistentFieldShortlistValue( "1", "StraightLinePercentage", "Straight Line Percentage", "Straight Line Percentage" ) );
		field.AddShortlistValue( new DataDictionaryAssistentFieldShortlistValue( "2", "StraightLineAmount", "Straight Line Amount", "Straight Line Amount" ) );
		field.AddShortlistValue( new DataDictionaryAssistentFieldShortlistValue( "3", "ReducingBalance", "Reducing Balanceance", "Reducing Balanceance" ) );
		field.AddShortlistValue( new DataDictionaryAssistentFieldShortlistValue( "4", "ImmediateWriteDown", "Immediate Write Down", "Immediate Write Down" ) );
		field.AddShortlistValue( new DataDictionaryAssistentFieldShortlistValue( "5", "Manual", "Manual", "Manual" ) );

		return field;
	}
}
