/*
 * Describes the payroll table "wenrol" to a data dictionary, with fixed metadata, a field list
 * built on demand and joins handed in by the assembly that creates it. The table-level values
 * (module, caption, table name, availability flags) are constants returned through explicit
 * interface members, so callers reach them only through IDataDictionaryTable. Joins are added one
 * at a time through AddJoin and kept in one list. ParentJoins and ChildJoins split that list by
 * which side of each join this instance sits on. The field list is built the first time Fields is
 * read, and coded fields get their shortlist values from the private Field_ helpers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
	/// <summary>
	/// Employee auto-enrolment table
	/// </summary>
	public class WenrolTableModel : IDataDictionaryTable
	{
		/// <summary>
		/// Stays null until the first read of Fields, which fills it once through
		/// InitialiseFieldList; no other member assigns it.
		/// </summary>
		private List<IDataDictionaryField> _fields;
		/// <summary>
		/// Set once by the constructor and returned as-is by the Database property.
		/// </summary>
		private IDataDictionaryDatabase _database = null;
		/// <summary>
		/// Starts empty and only grows through AddJoin. It holds joins on both sides, and
		/// ParentJoins and ChildJoins filter it on each read.
		/// </summary>
		private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

		#region Constructors

		/// <summary>
		/// Internal, so only code in this assembly can create the table and give it its owning
		/// database. No fields or joins are set up here.
		/// </summary>
		internal WenrolTableModel(IDataDictionaryDatabase parentDatabase)
		{
			_database = parentDatabase;
		}

		#endregion

		#region Functions

		/// <summary>
		/// Appends without checking for duplicates or for whether this table is part of the join. A
		/// join added twice is reported twice by Joins and by whichever filtered view it matches.
		/// </summary>
		internal void AddJoin(IDataDictionaryJoin join)
		{
			_joins.Add(join);
		}

		#endregion


		#region IDataDictionaryTable Members

		/// <summary>
		/// Returns the database passed to the constructor, with no fallback if that was null.
		/// </summary>
		IDataDictionaryDatabase IDataDictionaryTable.Database 
		{
			get
			{
				return _database;
			}
		}

		/// <summary>
		/// Returns the backing list itself rather than a copy. Joins added later through AddJoin
		/// therefore show up in a reference a caller already holds.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
		{
			get
			{
				return _joins;
			}
		}

		/// <summary>
		/// Fixed module name for every instance. It is read by callers of the interface and not
		/// used elsewhere in the class.
		/// </summary>
		string IDataDictionaryTable.Module
		{
			get
			{
				return "Payroll";
			}
		}

		string IDataDictionaryTable.ModuleShortCode
		{
			get
			{
				return "W";
			}
		}

		/// <summary>
		/// A shortened display label. The storage name is given separately by TableName.
		/// </summary>
		string IDataDictionaryTable.Caption
		{
			get
			{
				return "Emp. Auto Enrol";
			}
		}

		string IDataDictionaryTable.TableName
		{
			get
			{
				return "wenrol";
			}
		}

		/// <summary>
		/// Both availability flags are constant true, so the table is always offered in both places
		/// the interface asks about.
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

		#endregion


		#region Properties

		/// <summary>
		/// The only public member besides the constructor and AddJoin; the other table members are
		/// reachable only through the interface.
		/// </summary>
		public IReadOnlyCollection<IDataDictionaryField> Fields
		{
			get
			{
				// Lazy build: the first read creates the list, and every later read reuses the
				// same instances, including the shortlist entries built by the helpers.
				if (_fields == null)
					InitialiseFieldList();

				// AsReadOnly wraps the existing list rather than copying it, so each read returns
				// a new wrapper over the same fields.
				return _fields.AsReadOnly();
			}
		}

		/// <summary>
		/// Joins in which this instance is the child. The comparison is by reference against this,
		/// so a join that points at a different instance for the same table name does not match.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
		{
			get
			{
				// ToList takes a snapshot, so joins added after this call do not appear in the
				// returned collection. A join whose child and parent are both this instance
				// appears here and in ChildJoins.
				return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
			}
		}

		/// <summary>
		/// The mirror of ParentJoins: joins in which this instance is the parent. A join that names
		/// this table on neither side is kept in _joins but is returned only by Joins.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
		{
			get
			{
				return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
			}
		}

		#endregion


		#region Field Lists

		/// <summary>
		/// Creates the list and adds the fields in alphabetical order of field name, with each
		/// coded field placed in that order through its helper. Whatever order is used here is the
		/// order Fields returns.
		/// </summary>
		private void InitialiseFieldList()
		{
			// Replaces the list outright. This is called only while _fields is null, so nothing is
			// lost.
			_fields = new List<IDataDictionaryField>();

			// Each plain field takes its storage name, two labels (identical throughout this
			// table) and a data type. None of them gets shortlist values.
			_fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created",
				FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified",
				FieldDataTypes.Date));
			// The only field typed as an automatically incrementing number.
			_fields.Add(new DataDictionaryAssistantField("id", "ID", "ID",
				FieldDataTypes.AutoIncrement));
			_fields.Add(new DataDictionaryAssistantField("pwxid", "PWX Unique ID", "PWX Unique ID",
				FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("sq_amdate", "Amendment Date", "Amendment Date",
				FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("sq_amtime", "Amendment Time", "Amendment Time",
				FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("sq_amuser", "Amendment User", "Amendment User",
				FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("sq_crdate", "Creation Date", "Creation Date",
				FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("sq_crtime", "Creation Time", "Creation Time",
				FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("sq_cruser", "Creation User", "Creation User",
				FieldDataTypes.Character));
			// Typed MemoField, which is a separate enum member from the Memotext used for wae_memo
			// below.
			_fields.Add(new DataDictionaryAssistantField("state", "State", "State",
				FieldDataTypes.MemoField));
			_fields.Add(new DataDictionaryAssistantField("wae_aedt", "Auto-Enrol Date", "Auto-Enrol Date",
				FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("wae_aeidt", "AE Info. Date", "AE Info. Date",
				FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("wae_ambdt", "Act. Memb. Date", "Act. Memb. Date",
				FieldDataTypes.Date));
			// Coded fields come from helpers so their shortlist values can be attached before the
			// field joins the list.
			_fields.Add(Field_wae_ccat());
			_fields.Add(new DataDictionaryAssistantField("wae_ccdt", "Comm. Contrib. Date", "Comm. Contrib. Date",
				FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("wae_cejfdt", "First EJ Date CP", "First EJ Date CP",
				FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("wae_cejrdt", "Date EJ Regained TP", "Date EJ Regained TP",
				FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("wae_cesdt", "Ceased Date", "Ceased Date",
				FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("wae_cewfdt", "First EW Date TP", "First EW Date TP",
				FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("wae_cnefdt", "First NEJ Date TP", "First NEJ Date TP",
				FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("wae_coidt", "Cont. Info. Date", "Cont. Info. Date",
				FieldDataTypes.Date));
			// Decimal with no shortlist, unlike the status fields wae_cstat and wae_lstat that are
			// built by helpers.
			_fields.Add(new DataDictionaryAssistantField("wae_cpstat", "Curr. Pen. Prd. Stat.", "Curr. Pen. Prd. Stat.",
				FieldDataTypes.Decimal));
			_fields.Add(Field_wae_cstat());
			_fields.Add(new DataDictionaryAssistantField("wae_cycdt", "Cycl. Assess Date", "Cycl. Assess Date",
				FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("wae_group", "Group Code", "Group Code",
				FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("wae_jndt", "Join Date", "Join Date",
				FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("wae_jnidt", "Join Info. Date", "Join Info. Date",
				FieldDataTypes.Date));
			_fields.Add(Field_wae_lcat());
			_fields.Add(new DataDictionaryAssistantField("wae_lejfdt", "First EJ Date LP", "First EJ Date LP",
				FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("wae_lejrdt", "Date EJ Regained LP", "Date EJ Regained LP",
				FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("wae_lewfdt", "First EW Date LP", "First EW Date LP",
				FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("wae_lnefdt", "First NEJ Date LP", "First NEJ Date LP",
				FieldDataTypes.Date));
			_fields.Add(Field_wae_lstat());
			// Typed Memotext, while state above uses MemoField.
			_fields.Add(new DataDictionaryAssistantField("wae_memo", "Memo", "Memo",
				FieldDataTypes.Memotext));
			// Logical flag; wae_opoinv, wae_ovrarn and wae_ovrcat are the other Logical fields.
			_fields.Add(new DataDictionaryAssistantField("wae_ntcprd", "In Notice Period", "In Notice Period",
				FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("wae_nwddt", "Notice Withdrawn Dt.", "Notice Withdrawn Dt.",
				FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("wae_oedt", "Opt-In Enrol Date", "Opt-In Enrol Date",
				FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("wae_oidt", "Opt-In Info. Date", "Opt-In Info. Date",
				FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("wae_opidt", "Opt-In Note. Date", "Opt-In Note. Date",
				FieldDataTypes.Date));
			_fields.Add(Field_wae_opmthd());
			_fields.Add(new DataDictionaryAssistantField("wae_opodt", "Opt-Out Note. Date", "Opt-Out Note. Date",
				FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("wae_opoedt", "Opt-Out Period End", "Opt-Out Period End",
				FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("wae_opoinv", "Invalid Opt-Out Note.", "Invalid Opt-Out Note.",
				FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("wae_oporef", "Opt Out Ref. No.", "Opt Out Ref. No.",
				FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("wae_oposdt", "Opt-Out Period Start", "Opt-Out Period Start",
				FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("wae_ovrarn", "Override AE Earn", "Override AE Earn",
				FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("wae_ovrcat", "Override Cat. TP", "Override Cat. TP",
				FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("wae_pnodt", "Postpone. Del. Date", "Postpone. Del. Date",
				FieldDataTypes.Date));
			_fields.Add(Field_wae_pnotyp());
			_fields.Add(new DataDictionaryAssistantField("wae_ppedt", "Postponement End Date", "Postponement End Date",
				FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("wae_ppstat", "Prev. Pen. Prd. Stat.", "Prev. Pen. Prd. Stat.",
				FieldDataTypes.Decimal));
			_fields.Add(Field_wae_pptyp());
			_fields.Add(new DataDictionaryAssistantField("wae_prpedt", "PRP End Date", "PRP End Date",
				FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("wae_prpsdt", "PRP Start Date", "PRP Start Date",
				FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("wae_qsidt", "QS Info. Date", "QS Info. Date",
				FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("wae_raedt", "Re-Enrol Date", "Re-Enrol Date",
				FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("wae_ref", "Employee Ref.", "Employee Ref.",
				FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("wae_reidt", "Re-Enrol Info. Dt.", "Re-Enrol Info. Dt.",
				FieldDataTypes.Date));
		}

		/// <summary>
		/// Builds the "Category TP" field: a Decimal whose stored codes are the strings "1" to "5"
		/// and map to None, EJ, NEJ, EW and Not Applicable. There is no code "0", unlike the status
		/// helpers.
		/// </summary>
		private DataDictionaryAssistantField Field_wae_ccat()
		{
			DataDictionaryAssistantField newField = new DataDictionaryAssistantField("wae_ccat", "Category TP", "Category TP", FieldDataTypes.Decimal);

			// Each shortlist value takes the stored code first, then a compact name without
			// spaces, then two display labels that match here.
			newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "None", "None", "None"));
			newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "EJ", "EJ", "EJ"));
			newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("3", "NEJ", "NEJ", "NEJ"));
			newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("4", "EW", "EW", "EW"));
			newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("5", "NA", "Not Applicable", "Not Applicable"));

			return newField;
		}

		/// <summary>
		/// Builds the "Status TP" field with fourteen codes, "0" to "13". Both "0" and "1" display
		/// as "None"; they differ only in the case of the compact name ("none" against "None").
		/// </summary>
		private DataDictionaryAssistantField Field_wae_cstat()
		{
			DataDictionaryAssistantField newField = new DataDictionaryAssistantField("wae_cstat", "Status TP", "Status TP", FieldDataTypes.Decimal);

			// Code "0" is the only entry whose compact name starts with a lower-case letter.
			newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("0", "none", "None", "None"));
			newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "None", "None", "None"));
			newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "AutoEnrolled", "Auto-Enrolled", "Auto-Enrolled"));
			newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("3", "Postponed", "Postponed", "Postponed"));
			newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("4", "OptedIn", "Opted-In", "Opted-In"));
			newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("5", "OptedOut", "Opted-Out", "Opted-Out"));
			newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("6", "Joined", "Joined", "Joined"));
			newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("7", "Ceased", "Ceased", "Ceased"));
			newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("8", "AlreadyInQs", "Already in QS", "Already in QS"));
			newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("9", "DbHybrid", "DB/Hybrid", "DB/Hybrid"));
			// "10" comes after "9", so values are added in numeric order, not in string order.
			newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("10", "NA", "Not Applicable", "Not Applicable"));
			newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("11", "ImmedAssess", "Immed. Assess", "Immed. Assess"));
			newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("12", "CyclAssess", "Cycl. Assess", "Cycl. Assess"));
			newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("13", "ReEnrolled", "Re-Enrolled", "Re-Enrolled"));

			return newField;
		}

		/// <summary>
		/// Same five codes and labels as Field_wae_ccat, differing only in the field name and
		/// caption. An edit to one list would need to be repeated in the other to keep the two
		/// fields alike.
		/// </summary>
		private DataDictionaryAssistantField Field_wae_lcat()
		{
			DataDictionaryAssistantField newField = new DataDictionaryAssistantField("wae_lcat", "Category LP", "Category LP", FieldDataTypes.Decimal);

			newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "None", "None", "None"));
			newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "EJ", "EJ", "EJ"));
			newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("3", "NEJ", "NEJ", "NEJ"));
			newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("4", "EW", "EW", "EW"));
			newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("5", "NA", "Not Applicable", "Not Applicable"));

			return newField;
		}

		/// <summary>
		/// Same fourteen status codes as Field_wae_cstat, including the repeated "None" label on
		/// "0" and "1". Only the field name and caption differ.
		/// </summary>
		private DataDictionaryAssistantField Field_wae_lstat()
		{
			DataDictionaryAssistantField newField = new DataDictionaryAssistantField("wae_lstat", "Status LP", "Status LP", FieldDataTypes.Decimal);

			newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("0", "none", "None", "None"));
			newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "None", "None", "None"));
			newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "AutoEnrolled", "Auto-Enrolled", "Auto-Enrolled"));
			newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("3", "Postponed", "Postponed", "Postponed"));
			newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("4", "OptedIn", "Opted-In", "Opted-In"));
			newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("5", "OptedOut", "Opted-Out", "Opted-Out"));
			newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("6", "Joined", "Joined", "Joined"));
			newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("7", "Ceased", "Ceased", "Ceased"));
			newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("8", "AlreadyInQs", "Already in QS", "Already in QS"));
			newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("9", "DbHybrid", "DB/Hybrid", "DB/Hybrid"));
			newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("10", "NA", "Not Applicable", "Not Applicable"));
			newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("11", "ImmedAssess", "Immed. Assess", "Immed. Assess"));
			newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("12", "CyclAssess", "Cycl. Assess", "Cycl. Assess"));
			newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("13", "ReEnrolled", "Re-Enrolled", "Re-Enrolled"));

			return newField;
		}

		/// <summary>
		/// Three codes, "0" to "2". Here code "0" has its own meaning, applying the scheme setting,
		/// rather than standing for None.
		/// </summary>
		private DataDictionaryAssistantField Field_wae_opmthd()
		{
			DataDictionaryAssistantField newField = new DataDictionaryAssistantField("wae_opmthd", "Opt Out Method", "Opt Out Method", FieldDataTypes.Decimal);

			newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("0", "ApplySettingFromScheme", "Apply setting from Scheme", "Apply setting from Scheme"));
			newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "OptedOutWithTheEmployer", "Opted-out with the employer", "Opted-out with the employer"));
			newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "OptedOutDirectlyWithPenProvider", "Opted-out directly with pen. provider", "Opted-out directly with pen. provider"));

			return newField;
		}

		/// <summary>
		/// Six codes, "1" to "6", with "1" meaning Not Applicable. There is no code "0".
		/// </summary>
		private DataDictionaryAssistantField Field_wae_pnotyp()
		{
			DataDictionaryAssistantField newField = new DataDictionaryAssistantField("wae_pnotyp", "Postpone. Note Type", "Postpone. Note Type", FieldDataTypes.Decimal);

			newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "NA", "Not Applicable", "Not Applicable"));
			newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "GenA", "Gen. A", "Gen. A"));
			newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("3", "GenB", "Gen. B", "Gen. B"));
			newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("4", "TailJh", "Tail. JH", "Tail. JH"));
			newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("5", "TailEw", "Tail. EW", "Tail. EW"));
			newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("6", "SingleNotice", "Single Notice", "Single Notice"));

			return newField;
		}

		/// <summary>
		/// Four codes, "1" to "4", with "1" meaning Not Applicable, as in Field_wae_pnotyp. Its "4"
		/// entry reuses the EJ label also found in the category fields.
		/// </summary>
		private DataDictionaryAssistantField Field_wae_pptyp()
		{
			DataDictionaryAssistantField newField = new DataDictionaryAssistantField("wae_pptyp", "Postponement Type", "Postponement Type", FieldDataTypes.Decimal);

			newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "NA", "Not Applicable", "Not Applicable"));
			newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "Staging", "Staging", "Staging"));
			newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("3", "Starter", "Starter", "Starter"));
			newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("4", "EJ", "EJ", "EJ"));

			return newField;
		}

		#endregion
	}
}
