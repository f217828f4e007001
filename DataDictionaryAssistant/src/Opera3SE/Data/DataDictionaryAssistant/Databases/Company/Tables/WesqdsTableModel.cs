using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
	/// <summary>
	/// Data dictionary description of the payroll table "wesqds". Every property returns a fixed
	/// value apart from Fields and the join lists, so all instances describe the same table and
	/// differ only in their parent database and the joins added to them.
	/// </summary>
	public class WesqdsTableModel : IDataDictionaryTable
	{
		#region Fields

		/// <summary>
		/// Stays null until Fields is first read, and is then filled once and reused for the life
		/// of the instance.
		/// </summary>
		private List<IDataDictionaryField> _fields = null;

    List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

    /// <summary>
    /// Joins are stored as given, without checking which table they touch or whether the same join
    /// was already added. The join lists below filter by reference to this instance.
    /// </summary>
    internal void AddJoin (IDataDictionaryJoin join)
    {
      _joins.Add (join);
    }


		IDataDictionaryDatabase _database = null;

    internal WesqdsTableModel (IDataDictionaryDatabase parentDatabase)
		{
			_database = parentDatabase;
		}
		#endregion

		#region IDataDictionaryTable Members

		IDataDictionaryDatabase IDataDictionaryTable.Database
		{
			get { return _database; }
		}

    /// <summary>
    /// Hands back the live list through a read-only interface type, so joins added later show up
    /// here. Unlike ParentJoins and ChildJoins, it is not a snapshot.
    /// </summary>
    IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
    {
      get { return _joins; }
    }


		string IDataDictionaryTable.Module
		{
			get { return "Payroll"; }
		}

		string IDataDictionaryTable.ModuleShortCode
		{
			get { return "W"; }
		}

		string IDataDictionaryTable.Caption
		{
			get { return "SSP Employee QDs"; }
		}

		string IDataDictionaryTable.TableName
		{
			get { return "wesqds"; }
		}

		bool IDataDictionaryTable.IsAvailableInXRL
		{
			get { return true; }
		}

		bool IDataDictionaryTable.IsAvailableInReportingServices
		{
			get { return true; }
		}


		public IReadOnlyCollection<IDataDictionaryField> Fields
		{
			get
			{
				// create the field list on demand
				if(_fields == null) InitialiseFieldList();
				// AsReadOnly wraps the cached list instead of copying it, so callers see the same
				// field objects on every read. The lazy check has no lock, so two threads reading
				// for the first time could each build a list.
				return _fields.AsReadOnly();
			}
		}

    IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
    {
      // Compares by reference through object casts, so only joins whose child is this exact
      // instance match, even if another model describes the same table. Each read builds a new
      // snapshot list.
      get { return _joins.Where (j => ((object) j.ChildTable) == ((object) this)).ToList().AsReadOnly(); }
    }

    IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
    {
      get { return _joins.Where (j => ((object) j.ParentTable) == ((object) this)).ToList().AsReadOnly(); }
    }

    #endregion

		#region Initialisation Code

		/// <summary>
		/// Field order here is the order callers see in Fields. The list is assigned before any
		/// field is added, so a failure partway would leave a partial list cached.
		/// </summary>
		private void InitialiseFieldList()
		{
			_fields = new List<IDataDictionaryField>();

			// CentralField_datecreated, public Date_Time `datecreated`
			// Field Genre:Date, Type:DateTime, CodePage:1252, Table:Umbrella

			_fields.Add(new DataDictionaryAssistantField("datecreated", "Date created",  "Date created",  FieldDataTypes.DateTimeField));

			// CentralField_datemodified, public Date_Time `datemodified`
			// Field Genre:Date, Type:DateTime, CodePage:1252, Table:Umbrella

			_fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified",  "Date modified",  FieldDataTypes.DateTimeField));

			// CentralField_id, public Integer `id`
			// Database ID, Field Flags: UnsignedField
			// Field Genre:General, Type:Integer, CodePage:0, Table:Umbrella
			// F/V/L: Fixed Length, Nullable, Unsigned, Binary

			_fields.Add(new DataDictionaryAssistantField("id", "Unique ID",  "Unique ID",  FieldDataTypes.IntegerField));

			// CentralField_sq_amdate, public Date_Time `sq_amdate`
			// Field Genre:Date, Type:DateTime, CodePage:1252, Table:Standard

			_fields.Add(new DataDictionaryAssistantField("sq_amdate", "Amendment Date",  "Amendment Date",  FieldDataTypes.DateTimeField));

			// CentralField_sq_amtime, public Time `sq_amtime`
			// Field Genre:Time, Type:Time, CodePage:1252, Table:Standard

			_fields.Add(new DataDictionaryAssistantField("sq_amtime", "Amendment Time",  "Amendment Time",  FieldDataTypes.TextField));

			// CentralField_sq_amuser, public Character `sq_amuser`
			// Field Genre:User, Type:Character, CodePage:1252, Table:Standard

			_fields.Add(new DataDictionaryAssistantField("sq_amuser", "Amendment User",  "Amendment User",  FieldDataTypes.TextField));

			// CentralField_sq_crdate, public Date_Time `sq_crdate`
			// Field Genre:Date, Type:DateTime, CodePage:1252, Table:Standard

			_fields.Add(new DataDictionaryAssistantField("sq_crdate", "Creation Date",  "Creation Date",  FieldDataTypes.DateTimeField));

			// CentralField_sq_crtime, public Time `sq_crtime`
			// Field Genre:Time, Type:Time, CodePage:1252, Table:Standard

			_fields.Add(new DataDictionaryAssistantField("sq_crtime", "Creation Time",  "Creation Time",  FieldDataTypes.TextField));

			// CentralField_sq_cruser, public Character `sq_cruser`
			// Field Genre:User, Type:Character, CodePage:1252, Table:Standard

			_fields.Add(new DataDictionaryAssistantField("sq_cruser", "Creation User",  "Creation User",  FieldDataTypes.TextField));

			// CentralField_state, public Text `state`
			// Field Genre:Internal, Type:Text, CodePage:1252, Table:Standard

			_fields.Add(new DataDictionaryAssistantField("state", "State",  "State",  FieldDataTypes.ByteAsShortField));

			// CentralField_wq_code, public Character `wq_code`
			// Field Genre:General, Type:Character, CodePage:1252, Table:Custom

			_fields.Add(new DataDictionaryAssistantField("wq_code", "SSP QD Pattern Code",  "SSP QD Pattern Code",  FieldDataTypes.TextField));

			// CentralField_wq_group, public Character `wq_group`
			// Field Genre:General, Type:Character, CodePage:1252, Table:Umbrella

			_fields.Add(new DataDictionaryAssistantField("wq_group", "Group Code",  "Group Code",  FieldDataTypes.TextField));

			// CentralField_wq_memo, public Memo `wq_memo`
			// Field Genre:General, Type:Memo, CodePage:1252, Table:Custom

			_fields.Add(new DataDictionaryAssistantField("wq_memo", "Memo",  "Memo",  FieldDataTypes.MemoField));

			// CentralField_wq_qdstdt, public Date_Time `wq_qdstdt`
			// Field Genre:General, Type:DateTime, CodePage:1252, Table:Custom

			_fields.Add(new DataDictionaryAssistantField("wq_qdstdt", "SSP QD Patt. Start",  "SSP QD Patt. Start",  FieldDataTypes.DateTimeField));

			// CentralField_wq_ref, public Character `wq_ref`
			// Field Genre:General, Type:Character, CodePage:1252, Table:Custom

			_fields.Add(new DataDictionaryAssistantField("wq_ref", "Employee Reference",  "Employee Reference",  FieldDataTypes.TextField));
		}

		#endregion

	}
}
