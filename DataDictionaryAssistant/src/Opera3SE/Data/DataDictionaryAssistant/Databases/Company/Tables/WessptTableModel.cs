using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
	/// <summary>
	/// Data dictionary description of the payroll table "wesspt", with one row of sick pay detail
	/// per day. It has the same structure as the other table models: fixed metadata, a lazy field
	/// list and joins supplied from outside.
	/// </summary>
	public class WessptTableModel : IDataDictionaryTable
	{
		#region Fields

		/// <summary>
		/// Stays null until Fields is first read. After that, the same list instance is returned on
		/// every read.
		/// </summary>
		private List<IDataDictionaryField> _fields = null;

    List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

    /// <summary>
    /// Joins are appended without checking for duplicates or for whether this table is one of the
    /// join's ends. ParentJoins and ChildJoins filter the list when they are read.
    /// </summary>
    internal void AddJoin (IDataDictionaryJoin join)
    {
      _joins.Add (join);
    }


		IDataDictionaryDatabase _database = null;

    internal WessptTableModel (IDataDictionaryDatabase parentDatabase)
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
    /// Returns the mutable backing list typed as read-only, so a later AddJoin call is visible
    /// through a reference obtained earlier.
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
			get { return "SSP Emp Daily Detail"; }
		}

		string IDataDictionaryTable.TableName
		{
			get { return "wesspt"; }
		}

		bool IDataDictionaryTable.IsAvailableInXRL
		{
			get { return true; }
		}

		bool IDataDictionaryTable.IsAvailableInReportingServices
		{
			get { return true; }
		}


		/// <summary>
		/// The first read builds the list and later reads reuse it. Nothing guards the null check,
		/// so simultaneous first reads may each run InitialiseFieldList.
		/// </summary>
		public IReadOnlyCollection<IDataDictionaryField> Fields
		{
			get
			{
				// create the field list on demand
				if(_fields == null) InitialiseFieldList();
				return _fields.AsReadOnly();
			}
		}

    IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
    {
      // Reference equality via object casts picks the joins where this instance is the child. The
      // result is a fresh copy, so joins added later are not reflected in it.
      get { return _joins.Where (j => ((object) j.ChildTable) == ((object) this)).ToList().AsReadOnly(); }
    }

    IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
    {
      // Same rule as ParentJoins, with this instance as the parent side of the join.
      get { return _joins.Where (j => ((object) j.ParentTable) == ((object) this)).ToList().AsReadOnly(); }
    }

    #endregion

		#region Initialisation Code

		/// <summary>
		/// The fields are listed in the order they are exposed. The qualifying indicator is built
		/// by its own method because it also carries its allowed values.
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

			// CentralField_wi_group, public Character `wi_group`
			// Field Genre:General, Type:Character, CodePage:1252, Table:Umbrella

			_fields.Add(new DataDictionaryAssistantField("wi_group", "Group Code",  "Group Code",  FieldDataTypes.TextField));

			// CentralField_wi_memo, public Memo `wi_memo`
			// Field Genre:General, Type:Memo, CodePage:1252, Table:Custom

			_fields.Add(new DataDictionaryAssistantField("wi_memo", "Memo",  "Memo",  FieldDataTypes.MemoField));

			// CentralField_wi_parntid, public Integer `wi_parntid`
			// Database ID, Field Flags: UnsignedField
			// Field Genre:General, Type:Integer, CodePage:0, Table:Custom
			// F/V/L: Fixed Length, Nullable, Unsigned, Binary

			_fields.Add(new DataDictionaryAssistantField("wi_parntid", "Parent ID",  "Parent ID",  FieldDataTypes.IntegerField));

			// CentralField_wi_qdays, public Numeric `wi_qdays`
			// Field Genre:General, Type:Numeric, CodePage:1252, Table:Custom

			_fields.Add(new DataDictionaryAssistantField("wi_qdays", "Qualifying Days",  "Qualifying Days",  FieldDataTypes.DecimalField));

			// CentralField_wi_ref, public Character `wi_ref`
			// Field Genre:General, Type:Character, CodePage:1252, Table:Custom

			_fields.Add(new DataDictionaryAssistantField("wi_ref", "Employee Reference",  "Employee Reference",  FieldDataTypes.TextField));

			// CentralField_wi_sspcmnt, public Character `wi_sspcmnt`
			// Field Genre:General, Type:Character, CodePage:1252, Table:Umbrella

			_fields.Add(new DataDictionaryAssistantField("wi_sspcmnt", "Comment",  "Comment",  FieldDataTypes.TextField));

			// CentralField_wi_sspcomm, public Logic `wi_sspcomm`
			// Field Genre:General, Type:Logic, CodePage:1252, Table:Umbrella

			_fields.Add(new DataDictionaryAssistantField("wi_sspcomm", "Committed",  "Committed",  FieldDataTypes.BooleanField));

			// CentralField_wi_sspdt, public Date_Time `wi_sspdt`
			// Field Genre:General, Type:DateTime, CodePage:1252, Table:Umbrella

			_fields.Add(new DataDictionaryAssistantField("wi_sspdt", "Sickness Date",  "Sickness Date",  FieldDataTypes.DateTimeField));

			// CentralField_wi_ssppydt, public Date_Time `wi_ssppydt`
			// Field Genre:General, Type:DateTime, CodePage:1252, Table:Umbrella

			_fields.Add(new DataDictionaryAssistantField("wi_ssppydt", "Pay Date",  "Pay Date",  FieldDataTypes.DateTimeField));

			// Pay Period is typed as a decimal field, the same as the other numeric columns in
			// this table.
			_fields.Add(new DataDictionaryAssistantField("wi_ssppypd", "Pay Period",  "Pay Period",  FieldDataTypes.DecimalField));

			// Added in sequence so that the qualifying indicator keeps its position between Pay
			// Period and the daily rate.
			_fields.Add(Field_wi_sspqual());

			// CentralField_wi_ssprate, public Numeric `wi_ssprate`
			// Field Genre:General, Type:Numeric, CodePage:1252, Table:Umbrella

			_fields.Add(new DataDictionaryAssistantField("wi_ssprate", "SSP Daily Rate",  "SSP Daily Rate",  FieldDataTypes.DecimalField));

			// CentralField_wi_sspwks, public Numeric `wi_sspwks`
			// Field Genre:General, Type:Numeric, CodePage:1252, Table:Umbrella

			_fields.Add(new DataDictionaryAssistantField("wi_sspwks", "Weeks Prop. Paid",  "Weeks Prop. Paid",  FieldDataTypes.DecimalField));

			// CentralField_wi_sspwthl, public Logic `wi_sspwthl`
			// Field Genre:General, Type:Logic, CodePage:1252, Table:Custom

			_fields.Add(new DataDictionaryAssistantField("wi_sspwthl", "Withhold SSP",  "Withhold SSP",  FieldDataTypes.BooleanField));
		}

		/// <summary>
		/// Builds the wi_sspqual field with a shortlist of six single-letter codes. The first
		/// argument of each entry is the stored value and the second is a code-friendly name. Each
		/// call creates a new field object.
		/// </summary>
		private DataDictionaryAssistantField Field_wi_sspqual()
		{

			// CentralField_wi_sspqual, public Character `wi_sspqual`
			// Field Genre:General, Type:Character, CodePage:1252, Table:Umbrella

			var field = new DataDictionaryAssistantField("wi_sspqual", "Qualifying Ind.",  "Qualifying Ind.",  FieldDataTypes.TextField);

			// Shortlist for: Umbrella_SSPDAY_wi_sspqual
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("A", "NonPIWDay", "Non PIW Day", "Non PIW Day"));
			// The codes are added in alphabetical order, A, N, P, S, W, X, and that is the order
			// consumers see. Each stored letter needs to stay unique within the list.
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "NonQualifyingDay", "Non-Qualifying Day", "Non-Qualifying Day"));
			// The caption text is used exactly as written. Changing it changes what reports and
			// generated code display for P.
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("P", "PaymentCalculatedOrPaid", "Payment Calculationulated or Paid", "Payment Calculationulated or Paid"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("S", "QualifyingDay", "Qualifying Day", "Qualifying Day"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("W", "WaitingDay", "Waiting Day", "Waiting Day"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("X", "XDay", "X Day", "X Day"));
			return field;
		}

		#endregion

	}
}
