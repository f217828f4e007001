/*
 * Describes the payroll table "wesmp" to the data dictionary through IDataDictionaryTable: fixed
 * metadata (module, short code, caption, physical name, availability flags), a field list, and the
 * joins that touch the table. Most members are explicit interface implementations, so they are
 * reachable only through an IDataDictionaryTable reference; Fields is the public exception. The
 * field list is built lazily by InitialiseFieldList on the first read of Fields and then reused.
 * Joins are pushed in through the internal AddJoin after construction and are filtered on each
 * request into parent and child joins by comparing each join's table references with this
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    /// <summary>
    /// Data Dictionary table model for the 'wesmp' table.
    /// </summary>
    public class WesmpTableModel : IDataDictionaryTable
	{
		#region Data Dictionary Fields

		/// <summary>
		/// Stays null until Fields is first read; InitialiseFieldList then fills it once, and later
		/// reads reuse the same list.
		/// </summary>
		private List<IDataDictionaryField> _fields;
		
		#endregion

		#region Data Dictionary Properties

		/// <summary>
		/// Returns whatever database was passed to the constructor, unchanged; it is null only if
		/// the constructor was given null.
		/// </summary>
		IDataDictionaryDatabase IDataDictionaryTable.Database
		{
			get
			{
				return _database;
			}
		}
		
		/// <summary>
		/// Hands out the live _joins list typed as a read-only collection, not a copy, so a caller
		/// holding it sees joins added later through AddJoin.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
		{
			get
			{
				return _joins;
			}
		}

		/// <summary>
		/// Module and ModuleShortCode are fixed literals; every table model reporting "Payroll" is
		/// expected to pair it with the same short code "W".
		/// </summary>
		string IDataDictionaryTable.Module
        {
            get { return "Payroll"; }
        }

		string IDataDictionaryTable.ModuleShortCode
        {
            get { return "W"; }
        }

		/// <summary>
		/// Caption is the display text, while TableName below is the physical table name the field
		/// list describes.
		/// </summary>
		string IDataDictionaryTable.Caption
        {
            get { return "SMP Emp Details"; }
        }

		string IDataDictionaryTable.TableName
        {
            get { return "wesmp"; }
        }

		/// <summary>
		/// Both availability flags are constant true, so this table is never hidden from either
		/// consumer by this model.
		/// </summary>
		bool IDataDictionaryTable.IsAvailableInXRL
        {
            get { return true; }
        }
		
		bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get { return true; }
        }
		
		/// <summary>
		/// Unlike the other members this is public, so it can be read on the concrete class without
		/// casting to the interface.
		/// </summary>
		public IReadOnlyCollection<IDataDictionaryField> Fields
		{
			get
			{
				// The null check makes the first read build the list; after that
				// InitialiseFieldList is never called again, so the field set is fixed for the
				// life of the instance.
				if (_fields == null) InitialiseFieldList();
				// AsReadOnly wraps the same underlying list on every call; callers get a view, not
				// a copy, but cannot add or remove entries through it.
				return _fields.AsReadOnly();
			}
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
		{
			get
			{
				// Selects joins in which this table is the child, meaning joins that lead up to a
				// parent. Interfaces cannot overload ==, so this is a reference comparison against
				// this instance. ToList takes a snapshot, so joins added afterwards do not appear
				// in a collection already returned. A join whose ParentTable and ChildTable are
				// both this instance appears in both ParentJoins and ChildJoins.
				return _joins.Where(j => j.ChildTable == ((IDataDictionaryTable)this)).ToList().AsReadOnly();
			}
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
		{
			get
			{
				// Mirror of ParentJoins: joins in which this table is the parent, with the same
				// reference comparison and snapshot behaviour.
				return _joins.Where(j => j.ParentTable == ((IDataDictionaryTable)this)).ToList().AsReadOnly();
			}
		}

		#endregion

		#region Private Data Dictionary members

		/// <summary>
		/// Assigned once in the constructor and never changed afterwards.
		/// </summary>
		private IDataDictionaryDatabase _database = null;
		/// <summary>
		/// Created eagerly so Joins, ParentJoins and ChildJoins work before any AddJoin call; with
		/// no joins they return empty collections.
		/// </summary>
		private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

		/// <summary>
		/// Internal, so instances can only be created from within this assembly, and the owning
		/// database must be supplied up front.
		/// </summary>
		internal WesmpTableModel(IDataDictionaryDatabase parentDatabase)
		{
			_database = parentDatabase;
		}
		
		/// <summary>
		/// Appends without checking for duplicates, so the same join added twice is listed twice. A
		/// null join would be stored and then make the ParentJoins and ChildJoins filters throw
		/// when they read its table properties.
		/// </summary>
		internal void AddJoin(IDataDictionaryJoin join)
		{
			_joins.Add(join);
		}

		#endregion

		#region Generate Fields

        /// <summary>
        /// Builds the complete field list in one pass. Entries are added in ascending column-name
        /// order (digits sort before letters, so ww_1pay precedes ww_active), and Fields returns
        /// them in that order; a new column should be inserted at its sorted position to keep the
        /// order.
        /// </summary>
        private void InitialiseFieldList()
		{
			// A fresh list is assigned before filling. Fields calls this method only while _fields
			// is still null.
			_fields = new List<IDataDictionaryField>();

			// Each entry takes the column name, two text labels (identical in every entry here)
			// and the data type used to interpret the column.
			_fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
			// The only column typed SystemGeneratedID.
			_fields.Add(new DataDictionaryAssistantField("id", "Unique ID", "Unique ID", FieldDataTypes.SystemGeneratedID));
			// The sq_ audit columns store dates as Date but times and users as Character, so
			// amendment and creation times are text, not date-time values.
			_fields.Add(new DataDictionaryAssistantField("sq_amdate", "Amendment Date", "Amendment Date", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("sq_amtime", "Amendment Time", "Amendment Time", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("sq_amuser", "Amendment User", "Amendment User", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("sq_crdate", "Creation Date", "Creation Date", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("sq_crtime", "Creation Time", "Creation Time", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("sq_cruser", "Creation User", "Creation User", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Integer));
			// Columns ww_1 to ww_8 repeat one pattern of four per numbered group: pay as Number,
			// payment date as Date, period as Number and periods paid as Number, giving 32
			// columns. A ninth group would need all four entries.
			_fields.Add(new DataDictionaryAssistantField("ww_1pay", "NIable Pay RP 1", "NIable Pay RP 1", FieldDataTypes.Number));
			_fields.Add(new DataDictionaryAssistantField("ww_1pmtdt", "Pay Date RP 1", "Pay Date RP 1", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("ww_1prd", "Period No. RP 1", "Period No. RP 1", FieldDataTypes.Number));
			_fields.Add(new DataDictionaryAssistantField("ww_1prpdf", "No. Perds Paid RP 1", "No. Perds Paid RP 1", FieldDataTypes.Number));
			_fields.Add(new DataDictionaryAssistantField("ww_2pay", "NIable Pay RP 2", "NIable Pay RP 2", FieldDataTypes.Number));
			_fields.Add(new DataDictionaryAssistantField("ww_2pmtdt", "Pay Date RP 2", "Pay Date RP 2", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("ww_2prd", "Period No. RP 2", "Period No. RP 2", FieldDataTypes.Number));
			_fields.Add(new DataDictionaryAssistantField("ww_2prpdf", "No. Perds Paid RP 2", "No. Perds Paid RP 2", FieldDataTypes.Number));
			_fields.Add(new DataDictionaryAssistantField("ww_3pay", "NIable Pay RP 3", "NIable Pay RP 3", FieldDataTypes.Number));
			_fields.Add(new DataDictionaryAssistantField("ww_3pmtdt", "Pay Date RP 3", "Pay Date RP 3", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("ww_3prd", "Period No. RP 3", "Period No. RP 3", FieldDataTypes.Number));
			_fields.Add(new DataDictionaryAssistantField("ww_3prpdf", "No. Perds Paid RP 3", "No. Perds Paid RP 3", FieldDataTypes.Number));
			_fields.Add(new DataDictionaryAssistantField("ww_4pay", "NIable Pay RP 4", "NIable Pay RP 4", FieldDataTypes.Number));
			_fields.Add(new DataDictionaryAssistantField("ww_4pmtdt", "Pay Date RP 4", "Pay Date RP 4", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("ww_4prd", "Period No. RP 4", "Period No. RP 4", FieldDataTypes.Number));
			_fields.Add(new DataDictionaryAssistantField("ww_4prpdf", "No. Perds Paid RP 4", "No. Perds Paid RP 4", FieldDataTypes.Number));
			_fields.Add(new DataDictionaryAssistantField("ww_5pay", "NIable Pay RP 5", "NIable Pay RP 5", FieldDataTypes.Number));
			_fields.Add(new DataDictionaryAssistantField("ww_5pmtdt", "Pay Date RP 5", "Pay Date RP 5", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("ww_5prd", "Period No. RP 5", "Period No. RP 5", FieldDataTypes.Number));
			_fields.Add(new DataDictionaryAssistantField("ww_5prpdf", "No. Perds Paid RP 5", "No. Perds Paid RP 5", FieldDataTypes.Number));
			_fields.Add(new DataDictionaryAssistantField("ww_6pay", "NIable Pay RP 6", "NIable Pay RP 6", FieldDataTypes.Number));
			_fields.Add(new DataDictionaryAssistantField("ww_6pmtdt", "Pay Date RP 6", "Pay Date RP 6", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("ww_6prd", "Period No. RP 6", "Period No. RP 6", FieldDataTypes.Number));
			_fields.Add(new DataDictionaryAssistantField("ww_6prpdf", "No. Perds Paid RP 6", "No. Perds Paid RP 6", FieldDataTypes.Number));
			_fields.Add(new DataDictionaryAssistantField("ww_7pay", "NIable Pay RP 7", "NIable Pay RP 7", FieldDataTypes.Number));
			_fields.Add(new DataDictionaryAssistantField("ww_7pmtdt", "Pay Date RP 7", "Pay Date RP 7", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("ww_7prd", "Period No. RP 7", "Period No. RP 7", FieldDataTypes.Number));
			_fields.Add(new DataDictionaryAssistantField("ww_7prpdf", "No. Perds Paid RP 7", "No. Perds Paid RP 7", FieldDataTypes.Number));
			_fields.Add(new DataDictionaryAssistantField("ww_8pay", "NIable Pay RP 8", "NIable Pay RP 8", FieldDataTypes.Number));
			_fields.Add(new DataDictionaryAssistantField("ww_8pmtdt", "Pay Date RP 8", "Pay Date RP 8", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("ww_8prd", "Period No. RP 8", "Period No. RP 8", FieldDataTypes.Number));
			_fields.Add(new DataDictionaryAssistantField("ww_8prpdf", "No. Perds Paid RP 8", "No. Perds Paid RP 8", FieldDataTypes.Number));
			// The Boolean columns (ww_active, ww_eelvr, ww_entsmp, ww_medev, ww_minval, ww_workpc)
			// are flags.
			_fields.Add(new DataDictionaryAssistantField("ww_active", "Active", "Active", FieldDataTypes.Boolean));
			_fields.Add(new DataDictionaryAssistantField("ww_actlvdt", "Actual Leave Date", "Actual Leave Date", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("ww_babydt", "Actual Baby's DoB", "Actual Baby's DoB", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("ww_bbduedt", "Baby's Due Date", "Baby's Due Date", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("ww_cavearn", "Calc Avg. Wkly Earn", "Calc Avg. Wkly Earn", FieldDataTypes.Number));
			_fields.Add(new DataDictionaryAssistantField("ww_eelvr", "Employee on Leave", "Employee on Leave", FieldDataTypes.Boolean));
			_fields.Add(new DataDictionaryAssistantField("ww_entsmp", "Entitled to SMP", "Entitled to SMP", FieldDataTypes.Boolean));
			_fields.Add(new DataDictionaryAssistantField("ww_ermppdt", "Earliest MPP Start", "Earliest MPP Start", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("ww_ewcdt", "Exp. Week Confine.", "Exp. Week Confine.", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("ww_group", "Group Code", "Group Code", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("ww_highamc", "Higher Amt Current", "Higher Amt Current", FieldDataTypes.Number));
			_fields.Add(new DataDictionaryAssistantField("ww_highamp", "Higher Amt Previous", "Higher Amt Previous", FieldDataTypes.Number));
			_fields.Add(new DataDictionaryAssistantField("ww_highwkc", "Higher Wks Current", "Higher Wks Current", FieldDataTypes.Number));
			_fields.Add(new DataDictionaryAssistantField("ww_highwkp", "Higher Wks Previous", "Higher Wks Previous", FieldDataTypes.Number));
			_fields.Add(new DataDictionaryAssistantField("ww_highwkt", "Higher Wks Total", "Higher Wks Total", FieldDataTypes.Number));
			_fields.Add(new DataDictionaryAssistantField("ww_intlvdt", "Intended Leave Date", "Intended Leave Date", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("ww_ldaycf", "No. of Split Days Carried Fwd", "No. of Split Days Carried Fwd", FieldDataTypes.Number));
			_fields.Add(new DataDictionaryAssistantField("ww_ldaypd", "No. of Split Days Pd To Dte TP", "No. of Split Days Pd To Dte TP", FieldDataTypes.Number));
			_fields.Add(new DataDictionaryAssistantField("ww_lowamc", "Lower Amt Current", "Lower Amt Current", FieldDataTypes.Number));
			_fields.Add(new DataDictionaryAssistantField("ww_lowamp", "Lower Amt Previous", "Lower Amt Previous", FieldDataTypes.Number));
			_fields.Add(new DataDictionaryAssistantField("ww_lowwkc", "Lower Wks Current", "Lower Wks Current", FieldDataTypes.Number));
			_fields.Add(new DataDictionaryAssistantField("ww_lowwkp", "Lower Wks Previous", "Lower Wks Previous", FieldDataTypes.Number));
			_fields.Add(new DataDictionaryAssistantField("ww_lowwkt", "Lower Wks Total", "Lower Wks Total", FieldDataTypes.Number));
			_fields.Add(new DataDictionaryAssistantField("ww_lsmppd", "SMP Paid TDTP", "SMP Paid TDTP", FieldDataTypes.Number));
			_fields.Add(new DataDictionaryAssistantField("ww_ltcntdt", "Latest Date Contin.", "Latest Date Contin.", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("ww_ltmeddt", "Medical Evid. Date", "Medical Evid. Date", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("ww_ltmppdt", "Latest MPP Start", "Latest MPP Start", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("ww_lwkspd", "Wks SMP Paid TDTP", "Wks SMP Paid TDTP", FieldDataTypes.Number));
			_fields.Add(new DataDictionaryAssistantField("ww_lwksrm", "Wks SMP Remain. TDTP", "Wks SMP Remain. TDTP", FieldDataTypes.Number));
			_fields.Add(new DataDictionaryAssistantField("ww_medev", "Medical Evidence", "Medical Evidence", FieldDataTypes.Boolean));
			// ww_memo is the only column in this table typed Memo rather than Character.
			_fields.Add(new DataDictionaryAssistantField("ww_memo", "Memo", "Memo", FieldDataTypes.Memo));
			_fields.Add(new DataDictionaryAssistantField("ww_minpay", "Minimum SMP rate", "Minimum SMP rate", FieldDataTypes.Number));
			// ww_minval is a Boolean switch, while ww_minpay above holds a Number; the two are
			// typed independently.
			_fields.Add(new DataDictionaryAssistantField("ww_minval", "Underpin SMP rate", "Underpin SMP rate", FieldDataTypes.Boolean));
			_fields.Add(new DataDictionaryAssistantField("ww_mppendt", "Mat. Pay Per. End", "Mat. Pay Per. End", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("ww_mpprtdt", "Returned After MPP", "Returned After MPP", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("ww_mppstdt", "Mat. Pay Per. Start", "Mat. Pay Per. Start", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("ww_oavearn", "Ovrd. Avg. Wkly Earn", "Ovrd. Avg. Wkly Earn", FieldDataTypes.Number));
			_fields.Add(new DataDictionaryAssistantField("ww_qwdt", "Qualifying Week", "Qualifying Week", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("ww_ref", "Employee Reference", "Employee Reference", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("ww_rpendt", "Rel. Period End", "Rel. Period End", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("ww_rpstdt", "Rel. Period Start", "Rel. Period Start", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("ww_spcmt", "Spec. Circ. Comment", "Spec. Circ. Comment", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("ww_specdt", "Special Circ. Date", "Special Circ. Date", FieldDataTypes.Date));
			// ww_specind is typed Number, while its comment (ww_spcmt) is Character and its date
			// (ww_specdt) is Date.
			_fields.Add(new DataDictionaryAssistantField("ww_specind", "Special Circ.", "Special Circ.", FieldDataTypes.Number));
			_fields.Add(new DataDictionaryAssistantField("ww_tdaybf", "No. of Split Days Brought Fwd", "No. of Split Days Brought Fwd", FieldDataTypes.Number));
			_fields.Add(new DataDictionaryAssistantField("ww_tdaypd", "No. of Split Days Pd To Dte", "No. of Split Days Pd To Dte", FieldDataTypes.Number));
			_fields.Add(new DataDictionaryAssistantField("ww_trdwks", "Trade Disp. Weeks", "Trade Disp. Weeks", FieldDataTypes.Number));
			_fields.Add(new DataDictionaryAssistantField("ww_tsmppd", "SMP Paid TD", "SMP Paid TD", FieldDataTypes.Number));
			_fields.Add(new DataDictionaryAssistantField("ww_twkspd", "Wks SMP Paid TD", "Wks SMP Paid TD", FieldDataTypes.Number));
			_fields.Add(new DataDictionaryAssistantField("ww_twksrm", "Wks SMP Remain. TD", "Wks SMP Remain. TD", FieldDataTypes.Number));
			_fields.Add(new DataDictionaryAssistantField("ww_wksadj", "MPP Weeks Adjust", "MPP Weeks Adjust", FieldDataTypes.Number));
			_fields.Add(new DataDictionaryAssistantField("ww_workpc", "Worked in Week", "Worked in Week", FieldDataTypes.Boolean));
			// Last entry. The list holds 95 fields in total, and it is not modified after this
			// method returns.
			_fields.Add(new DataDictionaryAssistantField("ww_workwks", "Weeks Worked in MPP", "Weeks Worked in MPP", FieldDataTypes.Number));
		}

		#endregion
	}
}
