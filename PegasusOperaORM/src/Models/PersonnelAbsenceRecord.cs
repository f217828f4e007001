// Written for this build: the model of the absence records table (habtrn), which the context's
// DbSet, its GetNewPersonnelAbsenceRecord factory, the precision settings and the payroll update
// name but no file held. Columns and links as the data service's model of the same table has them.
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	/// <summary>
	/// Maps the habtrn table: one absence of an employee, with the SSP figures of its period of
	/// incapacity for work.
	/// </summary>
	[Table("habtrn")]
	[DebuggerDisplay("PersonnelAbsenceRecord [EmployeeReference={EmployeeReference}, AbsenceCode={AbsenceCode}]")]
	public class PersonnelAbsenceRecord : CoreModelClass
	{
		/// <summary>
		/// Returns the same name as GetDatabaseTableName and the Table attribute, so all three must
		/// be changed together if the table name ever differs.
		/// </summary>
		public override string GetTableName() { return "habtrn"; }

		/// <summary>
		/// The static form gives the table name without an instance, for callers that only have the
		/// type.
		/// </summary>
		public static string GetDatabaseTableName() { return "habtrn"; }

		/// <summary>
		/// This column and datemodified are non-nullable, so a record built with the parameterless
		/// constructor holds default(DateTime) in both until they are set.
		/// </summary>
		[Column("datecreated")]
		public virtual DateTime RecordCreationDate { get; set; }

		[Column("datemodified")]
		public virtual DateTime RecordLastModifiedDate { get; set; }

		/// <summary>
		/// The parameterless constructor leaves this at 0, which is none of the RecordStatusInfo
		/// values; only SetDefaultValues sets it to 1.
		/// </summary>
		[Column("state")]
		public virtual short RecordStatus { get; set; }

		[Column("hb_ref")]
		public virtual string EmployeeReference { get; set; }

		[Column("hb_group")]
		public virtual string PayrollGroupCode { get; set; }

		[Column("hb_code")]
		public virtual string AbsenceCode { get; set; }

		/// <summary>
		/// This and the other nullable dates are never set by SetDefaultValues, so a new record
		/// keeps them null until a caller fills them.
		/// </summary>
		[Column("hb_fdate")]
		public virtual DateTime? FromDate { get; set; }

		[Column("hb_tdate")]
		public virtual DateTime? ToDate { get; set; }

		/// <summary>
		/// SetDefaultValues touches none of the decimal columns, so each starts at 0.
		/// </summary>
		[Column("hb_days")]
		public virtual decimal NumberOfDays { get; set; }

		[Column("hb_notify")]
		public virtual string Notification { get; set; }

		[Column("hb_method")]
		public virtual string Method { get; set; }

		/// <summary>
		/// Like HalfDayIsFirst, this starts false, since SetDefaultValues does not set either bool.
		/// </summary>
		[Column("hb_certif")]
		public virtual bool Certified { get; set; }

		[Column("hb_expdte")]
		public virtual DateTime? ExpiryDate { get; set; }

		[Column("hb_reason")]
		public virtual string ReasonCode { get; set; }

		[Column("hb_edesc")]
		public virtual string ExtendedDescription { get; set; }

		[Column("hb_cost")]
		public virtual decimal CostOfAbsence { get; set; }

		[Column("hb_fhalf")]
		public virtual bool HalfDayIsFirst { get; set; }

		[Column("hb_units")]
		public virtual decimal AbsenceHrsMins { get; set; }

		[Column("sq_crdate")]
		public virtual DateTime? CreationDate { get; set; }

		/// <summary>
		/// The creation and amendment times are held as strings, apart from their nullable dates,
		/// and SetDefaultValues starts them as "" while the dates stay null.
		/// </summary>
		[Column("sq_crtime")]
		public virtual string CreationTime { get; set; }

		[Column("sq_cruser")]
		public virtual string CreationUser { get; set; }

		[Column("sq_amdate")]
		public virtual DateTime? AmendmentDate { get; set; }

		[Column("sq_amtime")]
		public virtual string AmendmentTime { get; set; }

		[Column("sq_amuser")]
		public virtual string AmendmentUser { get; set; }

		[Column("hb_sspspc")]
		public virtual decimal SspSpecCirc { get; set; }

		[Column("hb_spcdt")]
		public virtual DateTime? SspSpecCircDate { get; set; }

		[Column("hb_spccmnt")]
		public virtual string SspSpecCircCmnt { get; set; }

		[Column("hb_piwind")]
		public virtual decimal SspPiw { get; set; }

		[Column("hb_tssppd")]
		public virtual decimal SspPaidInPiwToDate { get; set; }

		[Column("hb_lssppd")]
		public virtual decimal SspPaidInPiwToDateThisPeriod { get; set; }

		[Column("hb_qdays")]
		public virtual decimal SspQdsInPiw { get; set; }

		[Column("hb_avgern")]
		public virtual decimal SspAvgEarnings { get; set; }

		[Column("hb_oavgern")]
		public virtual decimal OvrSspAvgEarn { get; set; }

		[Column("hb_rpstdt")]
		public virtual DateTime? SspRelevantPeriodStartDate { get; set; }

		[Column("hb_rpendt")]
		public virtual DateTime? SspRelevantPeriodEndDate { get; set; }

		[Column("hb_tosppd")]
		public virtual decimal OverallPiwSspToDate { get; set; }

		[Column("hb_losppd")]
		public virtual decimal OverallPiwSspToDateThisPeriod { get; set; }

		[Column("pwxid")]
		public virtual string PwxUniqueId { get; set; }

		/// <summary>
		/// The navigation properties carry no Column or ForeignKey attribute, so nothing in this
		/// class names the column each one joins on; being virtual, they can be overridden by a
		/// derived type.
		/// </summary>
		public virtual PayrollEmployee Employee { get; set; }

		public virtual PayrollOption PayrollOption { get; set; }

		public virtual PersonnelAbsenceReason Reason { get; set; }

		/// <summary>
		/// Neither constructor creates this collection, so it is null until something assigns it.
		/// </summary>
		public virtual ICollection<PayrollSspEmpDailyDetail> PayrollSspEmpDailyDetails { get; set; }

		/// <summary>
		/// Sets neither ParentContext nor any defaults: every string column is null, status is 0
		/// and the dates are default(DateTime).
		/// </summary>
		public PersonnelAbsenceRecord() { }

		/// <summary>
		/// ParentContext is assigned before either optional step runs; passing (ctx, true, true)
		/// gives a record with empty strings, status 1, both record dates set and a new RecordId.
		/// </summary>
		public PersonnelAbsenceRecord(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
		{
			ParentContext = parentContext;
			// With false, the record keeps the state the parameterless constructor leaves.
			if (setDefaultValues)
				SetDefaultValues();
			if (setRecordNewId)
				SetNewRecordId();
		}

		/// <summary>
		/// Text columns start empty, both record dates take Now() and status 1 makes the record
		/// Active, as in the other personnel tables.
		/// </summary>
		public void SetDefaultValues()
		{
			// These thirteen assignments cover every string column the class maps.
			EmployeeReference = "";
			PayrollGroupCode = "";
			AbsenceCode = "";
			Notification = "";
			Method = "";
			ReasonCode = "";
			ExtendedDescription = "";
			CreationTime = "";
			CreationUser = "";
			AmendmentTime = "";
			AmendmentUser = "";
			SspSpecCircCmnt = "";
			PwxUniqueId = "";
			RecordCreationDate = Now();
			RecordLastModifiedDate = Now();
			RecordStatus = 1;
		}

		/// <summary>
		/// Kept apart from SetDefaultValues, so a caller can give a record a new id without
		/// resetting its other values, and SetDefaultValues never changes RecordId.
		/// </summary>
		public void SetNewRecordId()
		{
			RecordId = NewId();
		}
	}
}
