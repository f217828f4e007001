/*
 * Describes the fasslc table of the Fixed Assets module as a data dictionary entry: fixed captions
 * and flags, a column list, and the joins that link it to other tables. The owning database passes
 * itself in through the internal constructor and registers joins through AddJoin. The Fields
 * getter builds the column list on first read and reuses it afterwards. ParentJoins and ChildJoins
 * are not stored; each read filters the one join list by which side of the join is this instance.
 */
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;

using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

public class FasslcTableModel : IDataDictionaryTable
{
	/// <summary>
	/// Stays null until Fields is first read, which is what triggers InitialiseFieldList.
	/// </summary>
	private       List<IDataDictionaryField> _fields;
	private IDataDictionaryDatabase          _database = null;

	/// <summary>
	/// Joins of both directions share this list, and AddJoin does not check for duplicates, so a
	/// join registered twice is reported twice.
	/// </summary>
	private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

	internal FasslcTableModel( IDataDictionaryDatabase parentDatabase )
	{
		_database = parentDatabase;
	}

	internal void AddJoin( IDataDictionaryJoin join ) => _joins.Add( join );

	/// <summary>
	/// These members are explicit interface implementations, so they can only be reached through an
	/// IDataDictionaryTable reference, unlike the public Fields property.
	/// </summary>
	IDataDictionaryDatabase IDataDictionaryTable.Database => _database;

	/// <summary>
	/// Hands out the live list, so joins added later through AddJoin also appear in collections
	/// returned earlier.
	/// </summary>
	IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins => _joins;

	string IDataDictionaryTable.Module => "Fixed Assets";

	string IDataDictionaryTable.ModuleShortCode => "F";

	string IDataDictionaryTable.Caption => "Asset/Locations";

	string IDataDictionaryTable.TableName => "fasslc";

	bool IDataDictionaryTable.IsAvailableInXRL => true;

	bool IDataDictionaryTable.IsAvailableInReportingServices => true;
	/// <summary>Fields contained by the fasslc table</summary>
	public IReadOnlyCollection<IDataDictionaryField> Fields
	{
		get
		{
			if( _fields == null )
				InitialiseFieldList();
			// AsReadOnly wraps the same cached list rather than copying it, so every read sees the
			// same field objects.
			return _fields.AsReadOnly();
		}
	}

	/// <summary>
	/// The comparison with this is a reference comparison on the interface, so only joins whose
	/// child side is this exact instance match; each read builds a new snapshot list.
	/// </summary>
	IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins => _joins.Where( j => j.ChildTable == this ).ToList().AsReadOnly();

	IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins => _joins.Where( j => j.ParentTable == this ).ToList().AsReadOnly();

	/// <summary>Define the fields that reside within the <c>fasslc</c> table.</summary>
	private void InitialiseFieldList()
	{
		// Fields are added in alphabetical order of column name, which is the order callers of
		// Fields will see.
		_fields = new List<IDataDictionaryField>();
		_fields.Add( new DataDictionaryAssistantField( "datecreated",  "Date created",  "Date created",  FieldDataTypes.Date ) );
		_fields.Add( new DataDictionaryAssistantField( "datemodified", "Date modified", "Date modified", FieldDataTypes.Date ) );
		_fields.Add( new DataDictionaryAssistantField( "fs_asset",     "Asset",         "Asset",         FieldDataTypes.String ) );
		_fields.Add( new DataDictionaryAssistantField( "fs_cntr",      "Cost Centre",   "Cost Centre",   FieldDataTypes.String ) );
		_fields.Add( new DataDictionaryAssistantField( "fs_loc",       "Location",      "Location",      FieldDataTypes.String ) );
		_fields.Add( new DataDictionaryAssistantField( "fs_nldp",      "Nominal Account", "Nominal Account", FieldDataTypes.String ) );
		_fields.Add( new DataDictionaryAssistantField( "fs_oldnldp",   "Old Nominal Account", "Old Nominal Account", FieldDataTypes.String ) );
		_fields.Add( new DataDictionaryAssistantField( "fs_qty",       "Quantity",      "Quantity",      FieldDataTypes.Numeric ) );
		_fields.Add( new DataDictionaryAssistantField( "fs_sub",       "Sub Asset",     "Sub Asset",     FieldDataTypes.String ) );
		_fields.Add( new DataDictionaryAssistantField( "fs_tmpwrk",    "Temporary Work Area", "Temporary Work Area", FieldDataTypes.Numeric ) );
		_fields.Add( new DataDictionaryAssistantField( "id",           "Id",            "Id",            FieldDataTypes.ListItems ) );
		_fields.Add( new DataDictionaryAssistantField( "sq_memo",      "Memo",          "Memo",          FieldDataTypes.Memo ) );
		_fields.Add( new DataDictionaryAssistantField( "state",        "State",         "State",         FieldDataTypes.Logical ) );

	}

}
