/*
 * Maps one row of the fparm table to an object whose settable properties each stand for one
 * column, with DataAnnotations ranges on the numeric fields and shadow properties under the raw
 * column names that cannot be used from source. The constructor that takes a CompanyDatabase
 * records that context and, depending on its two flags, fills every string column with empty text,
 * stamps the creation and modification dates and status, and assigns a fresh RecordId. CopyRecord
 * starts a fluent request: WithFields and ExceptFields choose which columns to move, and Into or
 * AsFixedAssetsOption then copies those columns from this record onto another instance. The nested
 * Fields enum names every column a copy can move, and RecordId and the two date stamps are not
 * among them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using DelegateDecompiler;

using Pegasus.Opera3SE.Data.OperaORM.Core;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// The table name appears three times as separate literals: in this attribute, in GetTableName
    /// and in GetDatabaseTableName. Changing one without the other two leaves the attribute mapping
    /// and the two methods naming different tables.
    /// </summary>
    [Table("fparm")]
    public class FixedAssetsOption : CoreModelClass
    {
        /// <summary>
        /// An override, so code that holds the object only as a CoreModelClass still gets "fparm"
        /// for this type through virtual dispatch.
        /// </summary>
        public override string GetTableName()
        {
            return "fparm";
        }

        /// <summary>
        /// Declared with new because it hides a static member of the same name on CoreModelClass.
        /// Static members are not virtual, so the type named at the call site picks the method:
        /// FixedAssetsOption.GetDatabaseTableName() returns "fparm", while a call through
        /// CoreModelClass runs the base version instead.
        /// </summary>
        public new static string GetDatabaseTableName()
        {
            return "fparm";
        }

        /// <summary>
        /// Sets none of the properties declared in this class, so they keep language defaults:
        /// strings null, decimals 0, bools false, nullable dates null, the two stamps
        /// DateTime.MinValue, and RecordStatus 0, which RecordStatusType reads as UnknownType.
        /// AsFixedAssetsOption takes this route when the source record has no context.
        /// </summary>
        public FixedAssetsOption()
            : base()
        {
        }

        /// <summary>
        /// The two flags act independently. With both false the instance gets only its context.
        /// With setDefaultValues alone, the strings, stamps and status are filled but RecordId is
        /// left as it was. With setRecordNewId alone, the instance has an id but null strings and
        /// status 0.
        /// </summary>
        public FixedAssetsOption(Context.CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // Assigned before either optional step runs, so the context is already in place when
            // SetDefaultValues and SetNewRecordId execute. AsFixedAssetsOption later reads this
            // field to decide how to build a copy.
            this.ParentContext = parentContext;

            // SetDefaultValues is public, so it can also be called later on an existing record. It
            // then resets every string column to empty text, restamps both dates and sets status
            // back to 1.
            if (setDefaultValues) SetDefaultValues();

            if (setRecordNewId) SetNewRecordId();
        }

        /// <summary>
        /// Fills only the string columns, the two date stamps and RecordStatus. The numeric
        /// settings (Periods, CurrentPeriod, CurrentYear, KeepAssets, DepreciationRun) stay 0,
        /// every bool option stays false, and Period01 to Period24 and EndOfYear stay null. String
        /// columns get empty text rather than null, so a new record never carries a null in any
        /// mapped string property.
        /// </summary>
        public void SetDefaultValues()
        {
            // This block sets every mapped string property declared in the class, 34 in all. A
            // string column added to the class later also needs a line here, or new records will
            // hold null in it.
            this.ProfitAndLossSuspense = "";
            this.BalanceSheetSuspense = "";
            this.RevaluationReserve = "";
            this.RevaluationExpense = "";
            this.NominalCompanyId = "";
            this.AutoStartNumber = "";
            this.BalanceSheetGroup1 = "";
            this.BalanceSheetGroup2 = "";
            this.BalanceSheetGroup3 = "";
            this.BalanceSheetGroup4 = "";
            this.BalanceSheetGroup5 = "";
            this.BalanceSheetGroup6 = "";
            this.BalanceSheetGroup7 = "";
            this.DisposalType1 = "";
            this.DisposalType2 = "";
            this.DisposalType3 = "";
            this.DisposalType4 = "";
            this.DisposalType5 = "";
            this.DisposalType6 = "";
            this.DisposalType7 = "";
            this.DisposalType8 = "";
            this.DisposalType9 = "";
            this.DisposalType10 = "";
            this.DisposalType11 = "";
            this.DisposalType12 = "";
            this.AssetDetailsType1 = "";
            this.AssetDetailsType2 = "";
            this.AssetDetailsType3 = "";
            this.AssetDetailsType4 = "";
            this.AssetDetailsType5 = "";
            this.AssetDetailsType6 = "";
            this.AssetDetailsType7 = "";
            this.AssetDetailsType8 = "";
            this.AssetDetailsType9 = "";

            // Both stamps carry OperaRequired attributes with a date data type. Without this step
            // they would stay at DateTime.MinValue on a freshly built instance.
            this.RecordCreationDate = Now();
            this.RecordLastModifiedDate = Now();
            // 1 is the value the RecordStatusType getter reads as Active.
            this.RecordStatus = 1;
        }

        /// <summary>
        /// Replaces whatever RecordId already holds. Calling it on a record that was loaded or
        /// copied therefore gives that object a new identity.
        /// </summary>
        public void SetNewRecordId()
        {
            this.RecordId = NewId();
        }

        /// <summary>
        /// Returns a request bound to this record as the source. Nothing is read at this point:
        /// values are taken only when Into or AsFixedAssetsOption runs, so changes made to this
        /// record before that call are the ones copied.
        /// </summary>
        public FixedAssetsOptionCopyRecordRequest CopyRecord()
        {
            return new FixedAssetsOptionCopyRecordRequest(this);
        }

        /// <summary>
        /// The bounds are parsed as decimals, so 99 and -9 pass while 100 or -10 fail with the
        /// shared message. The attribute does not guard the setter; any decimal can be assigned,
        /// and only a DataAnnotations validation pass reports the out-of-range value.
        /// </summary>
        [Display(Name = "Periods"), Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        [Column("fp_periods")]
        public virtual decimal Periods
        { get; set; }

        /// <summary>
        /// NotMapped keeps this property off the table. Obsolete with error set to true makes any
        /// source reference to it a compile error that points to Periods. Every underscore-named
        /// property below follows the same pattern under its own column name.
        /// </summary>
        [NotMapped()]
        [Obsolete("Use property 'Periods' instead.", true)]
        public virtual decimal _fp_periods
        { get; set; }

        /// <summary>
        /// Period01 to Period13 map fp_per1 to fp_per13 as nullable dates, so any period slot may
        /// hold no date at all. Period14 to Period24 continue the same shape further down, after
        /// TransferRunForPer.
        /// </summary>
        [Display(Name = "Period 01")]
        [Column("fp_per1")]
        public virtual DateTime? Period01
        { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'Period01' instead.", true)]
        public virtual DateTime? _fp_per1
        { get; set; }

        /// <summary>
        /// Like the other period slots, it is copied by its own Fields member, so a copy can move a
        /// single period date without the rest.
        /// </summary>
        [Display(Name = "Period 02")]
        [Column("fp_per2")]
        public virtual DateTime? Period02
        { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'Period02' instead.", true)]
        public virtual DateTime? _fp_per2
        { get; set; }

        [Display(Name = "Period 03")]
        [Column("fp_per3")]
        public virtual DateTime? Period03
        { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'Period03' instead.", true)]
        public virtual DateTime? _fp_per3
        { get; set; }

        [Display(Name = "Period 04")]
        [Column("fp_per4")]
        public virtual DateTime? Period04
        { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'Period04' instead.", true)]
        public virtual DateTime? _fp_per4
        { get; set; }

        [Display(Name = "Period 05")]
        [Column("fp_per5")]
        public virtual DateTime? Period05
        { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'Period05' instead.", true)]
        public virtual DateTime? _fp_per5
        { get; set; }

        [Display(Name = "Period 06")]
        [Column("fp_per6")]
        public virtual DateTime? Period06
        { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'Period06' instead.", true)]
        public virtual DateTime? _fp_per6
        { get; set; }

        [Display(Name = "Period 07")]
        [Column("fp_per7")]
        public virtual DateTime? Period07
        { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'Period07' instead.", true)]
        public virtual DateTime? _fp_per7
        { get; set; }

        [Display(Name = "Period 08")]
        [Column("fp_per8")]
        public virtual DateTime? Period08
        { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'Period08' instead.", true)]
        public virtual DateTime? _fp_per8
        { get; set; }

        [Display(Name = "Period 09")]
        [Column("fp_per9")]
        public virtual DateTime? Period09
        { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'Period09' instead.", true)]
        public virtual DateTime? _fp_per9
        { get; set; }

        [Display(Name = "Period 10")]
        [Column("fp_per10")]
        public virtual DateTime? Period10
        { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'Period10' instead.", true)]
        public virtual DateTime? _fp_per10
        { get; set; }

        [Display(Name = "Period 11")]
        [Column("fp_per11")]
        public virtual DateTime? Period11
        { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'Period11' instead.", true)]
        public virtual DateTime? _fp_per11
        { get; set; }

        [Display(Name = "Period 12")]
        [Column("fp_per12")]
        public virtual DateTime? Period12
        { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'Period12' instead.", true)]
        public virtual DateTime? _fp_per12
        { get; set; }

        [Display(Name = "Period 13")]
        [Column("fp_per13")]
        public virtual DateTime? Period13
        { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'Period13' instead.", true)]
        public virtual DateTime? _fp_per13
        { get; set; }

        /// <summary>
        /// Carries the same -9 to 99 range as Periods. The attribute bounds are fixed numbers, so
        /// validation does not compare CurrentPeriod against the value stored in Periods.
        /// </summary>
        [Display(Name = "Current Period"), Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        [Column("fp_perno")]
        public virtual decimal CurrentPeriod
        { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'CurrentPeriod' instead.", true)]
        public virtual decimal _fp_perno
        { get; set; }

        /// <summary>
        /// Wider bounds than the period fields: 9999 passes, and 10000 or -1000 fail validation.
        /// </summary>
        [Display(Name = "Current Year"), Range(typeof(decimal), "-999", "9999", ErrorMessage = "Value is outside the range allowed for this field")]
        [Column("fp_year")]
        public virtual decimal CurrentYear
        { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'CurrentYear' instead.", true)]
        public virtual decimal _fp_year
        { get; set; }

        /// <summary>
        /// Nullable like the period dates, unlike the non-nullable creation and modification stamps
        /// near the end of the class.
        /// </summary>
        [Display(Name = "End Of Year")]
        [Column("fp_eoy")]
        public virtual DateTime? EndOfYear
        { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'EndOfYear' instead.", true)]
        public virtual DateTime? _fp_eoy
        { get; set; }

        /// <summary>
        /// Same -99 to 999 bounds as DepreciationRun. For example, 999 passes and 1000 fails
        /// validation.
        /// </summary>
        [Display(Name = "Keep Assets"), Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        [Column("fp_keep")]
        public virtual decimal KeepAssets
        { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'KeepAssets' instead.", true)]
        public virtual decimal _fp_keep
        { get; set; }

        /// <summary>
        /// No length or format attribute is present, so nothing in this class limits the text
        /// stored here. SetDefaultValues starts it as empty text.
        /// </summary>
        [Display(Name = "Profit And Loss Susp")]
        [Column("fp_nlpl")]
        public virtual string ProfitAndLossSuspense
        { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'ProfitAndLossSuspense' instead.", true)]
        public virtual string _fp_nlpl
        { get; set; }

        /// <summary>
        /// Like the other suspense and revaluation strings, it is copied only through its own
        /// Fields member. The four strings are never moved together as a group.
        /// </summary>
        [Display(Name = "Balance Sheet Susp")]
        [Column("fp_nlbs")]
        public virtual string BalanceSheetSuspense
        { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'BalanceSheetSuspense' instead.", true)]
        public virtual string _fp_nlbs
        { get; set; }

        [Display(Name = "Revaluation Reserve")]
        [Column("fp_nlvr")]
        public virtual string RevaluationReserve
        { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'RevaluationReserve' instead.", true)]
        public virtual string _fp_nlvr
        { get; set; }

        [Display(Name = "Revaluation Expense")]
        [Column("fp_nlve")]
        public virtual string RevaluationExpense
        { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'RevaluationExpense' instead.", true)]
        public virtual string _fp_nlve
        { get; set; }

        /// <summary>
        /// None of the bool columns appear in SetDefaultValues. New records therefore start with
        /// false for every option until a caller sets it.
        /// </summary>
        [Display(Name = "Use Cost Centres")]
        [Column("fp_usecntr")]
        public virtual bool UseCostCentres
        { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'UseCostCentres' instead.", true)]
        public virtual bool _fp_usecntr
        { get; set; }

        [Display(Name = "Use Locations")]
        [Column("fp_useloc")]
        public virtual bool UseLocations
        { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'UseLocations' instead.", true)]
        public virtual bool _fp_useloc
        { get; set; }

        /// <summary>
        /// A plain bool flag; the shown code neither reads it nor applies it to any calculation.
        /// </summary>
        [Display(Name = "Depr. Weighting Days")]
        [Column("fp_dprwght")]
        public virtual bool DeprWeightingDays
        { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'DeprWeightingDays' instead.", true)]
        public virtual bool _fp_dprwght
        { get; set; }

        /// <summary>
        /// Held as text and starts as empty text. Its Fields member lets a copy leave it out, for
        /// example with ExceptFields(Fields.NominalCompanyId).
        /// </summary>
        [Display(Name = "Nominal Company ID")]
        [Column("fp_nlcomp")]
        public virtual string NominalCompanyId
        { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'NominalCompanyId' instead.", true)]
        public virtual string _fp_nlcomp
        { get; set; }

        /// <summary>
        /// Stored as a string rather than a number type, so any numeric use of it needs parsing by
        /// the caller. It starts as empty text.
        /// </summary>
        [Display(Name = "Auto Start Number")]
        [Column("fp_autonum")]
        public virtual string AutoStartNumber
        { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'AutoStartNumber' instead.", true)]
        public virtual string _fp_autonum
        { get; set; }

        /// <summary>
        /// Bool column; copies move it through Fields.PostDispToNominalLedger.
        /// </summary>
        [Display(Name = "Post Disp. to NL")]
        [Column("fp_unldisp")]
        public virtual bool PostDispToNominalLedger
        { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'PostDispToNominalLedger' instead.", true)]
        public virtual bool _fp_unldisp
        { get; set; }

        /// <summary>
        /// The property maps to column fp_active. Copy requests refer to it as
        /// Fields.DeleteLiveAssets, never by the column name.
        /// </summary>
        [Display(Name = "Delete Live Assets")]
        [Column("fp_active")]
        public virtual bool DeleteLiveAssets
        { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'DeleteLiveAssets' instead.", true)]
        public virtual bool _fp_active
        { get; set; }

        /// <summary>
        /// First of seven strings mapped to fp_bsgrp1 through fp_bsgrp7, each with its own Fields
        /// member and its own check in Into.
        /// </summary>
        [Display(Name = "Bal.Sheet Group 1")]
        [Column("fp_bsgrp1")]
        public virtual string BalanceSheetGroup1
        { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'BalanceSheetGroup1' instead.", true)]
        public virtual string _fp_bsgrp1
        { get; set; }

        [Display(Name = "Bal.Sheet Group 2")]
        [Column("fp_bsgrp2")]
        public virtual string BalanceSheetGroup2
        { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'BalanceSheetGroup2' instead.", true)]
        public virtual string _fp_bsgrp2
        { get; set; }

        [Display(Name = "Bal.Sheet Group 3")]
        [Column("fp_bsgrp3")]
        public virtual string BalanceSheetGroup3
        { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'BalanceSheetGroup3' instead.", true)]
        public virtual string _fp_bsgrp3
        { get; set; }

        [Display(Name = "Bal.Sheet Group 4")]
        [Column("fp_bsgrp4")]
        public virtual string BalanceSheetGroup4
        { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'BalanceSheetGroup4' instead.", true)]
        public virtual string _fp_bsgrp4
        { get; set; }

        [Display(Name = "Bal.Sheet Group 5")]
        [Column("fp_bsgrp5")]
        public virtual string BalanceSheetGroup5
        { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'BalanceSheetGroup5' instead.", true)]
        public virtual string _fp_bsgrp5
        { get; set; }

        [Display(Name = "Bal.Sheet Group 6")]
        [Column("fp_bsgrp6")]
        public virtual string BalanceSheetGroup6
        { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'BalanceSheetGroup6' instead.", true)]
        public virtual string _fp_bsgrp6
        { get; set; }

        [Display(Name = "Bal.Sheet Group 7")]
        [Column("fp_bsgrp7")]
        public virtual string BalanceSheetGroup7
        { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'BalanceSheetGroup7' instead.", true)]
        public virtual string _fp_bsgrp7
        { get; set; }

        /// <summary>
        /// First of twelve strings mapped to fp_dstyp1 through fp_dstyp12. In Fields they sort as
        /// text, so DisposalType10 to DisposalType12 sit between DisposalType1 and DisposalType2.
        /// </summary>
        [Display(Name = "Disposal Type 1")]
        [Column("fp_dstyp1")]
        public virtual string DisposalType1
        { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'DisposalType1' instead.", true)]
        public virtual string _fp_dstyp1
        { get; set; }

        [Display(Name = "Disposal Type 2")]
        [Column("fp_dstyp2")]
        public virtual string DisposalType2
        { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'DisposalType2' instead.", true)]
        public virtual string _fp_dstyp2
        { get; set; }

        [Display(Name = "Disposal Type 3")]
        [Column("fp_dstyp3")]
        public virtual string DisposalType3
        { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'DisposalType3' instead.", true)]
        public virtual string _fp_dstyp3
        { get; set; }

        [Display(Name = "Disposal Type 4")]
        [Column("fp_dstyp4")]
        public virtual string DisposalType4
        { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'DisposalType4' instead.", true)]
        public virtual string _fp_dstyp4
        { get; set; }

        [Display(Name = "Disposal Type 5")]
        [Column("fp_dstyp5")]
        public virtual string DisposalType5
        { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'DisposalType5' instead.", true)]
        public virtual string _fp_dstyp5
        { get; set; }

        [Display(Name = "Disposal Type 6")]
        [Column("fp_dstyp6")]
        public virtual string DisposalType6
        { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'DisposalType6' instead.", true)]
        public virtual string _fp_dstyp6
        { get; set; }

        [Display(Name = "Disposal Type 7")]
        [Column("fp_dstyp7")]
        public virtual string DisposalType7
        { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'DisposalType7' instead.", true)]
        public virtual string _fp_dstyp7
        { get; set; }

        [Display(Name = "Disposal Type 8")]
        [Column("fp_dstyp8")]
        public virtual string DisposalType8
        { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'DisposalType8' instead.", true)]
        public virtual string _fp_dstyp8
        { get; set; }

        [Display(Name = "Disposal Type 9")]
        [Column("fp_dstyp9")]
        public virtual string DisposalType9
        { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'DisposalType9' instead.", true)]
        public virtual string _fp_dstyp9
        { get; set; }

        [Display(Name = "Disposal Type 10")]
        [Column("fp_dstyp10")]
        public virtual string DisposalType10
        { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'DisposalType10' instead.", true)]
        public virtual string _fp_dstyp10
        { get; set; }

        [Display(Name = "Disposal Type 11")]
        [Column("fp_dstyp11")]
        public virtual string DisposalType11
        { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'DisposalType11' instead.", true)]
        public virtual string _fp_dstyp11
        { get; set; }

        [Display(Name = "Disposal Type 12")]
        [Column("fp_dstyp12")]
        public virtual string DisposalType12
        { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'DisposalType12' instead.", true)]
        public virtual string _fp_dstyp12
        { get; set; }

        /// <summary>
        /// First of nine strings mapped to fp_ctype1 through fp_ctype9. These are the first nine
        /// members of Fields and the first nine checks in Into.
        /// </summary>
        [Display(Name = "Asset Details Type 1")]
        [Column("fp_ctype1")]
        public virtual string AssetDetailsType1
        { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'AssetDetailsType1' instead.", true)]
        public virtual string _fp_ctype1
        { get; set; }

        [Display(Name = "Asset Details Type 2")]
        [Column("fp_ctype2")]
        public virtual string AssetDetailsType2
        { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'AssetDetailsType2' instead.", true)]
        public virtual string _fp_ctype2
        { get; set; }

        [Display(Name = "Asset Details Type 3")]
        [Column("fp_ctype3")]
        public virtual string AssetDetailsType3
        { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'AssetDetailsType3' instead.", true)]
        public virtual string _fp_ctype3
        { get; set; }

        [Display(Name = "Asset Details Type 4")]
        [Column("fp_ctype4")]
        public virtual string AssetDetailsType4
        { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'AssetDetailsType4' instead.", true)]
        public virtual string _fp_ctype4
        { get; set; }

        [Display(Name = "Asset Details Type 5")]
        [Column("fp_ctype5")]
        public virtual string AssetDetailsType5
        { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'AssetDetailsType5' instead.", true)]
        public virtual string _fp_ctype5
        { get; set; }

        [Display(Name = "Asset Details Type 6")]
        [Column("fp_ctype6")]
        public virtual string AssetDetailsType6
        { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'AssetDetailsType6' instead.", true)]
        public virtual string _fp_ctype6
        { get; set; }

        [Display(Name = "Asset Details Type 7")]
        [Column("fp_ctype7")]
        public virtual string AssetDetailsType7
        { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'AssetDetailsType7' instead.", true)]
        public virtual string _fp_ctype7
        { get; set; }

        [Display(Name = "Asset Details Type 8")]
        [Column("fp_ctype8")]
        public virtual string AssetDetailsType8
        { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'AssetDetailsType8' instead.", true)]
        public virtual string _fp_ctype8
        { get; set; }

        [Display(Name = "Asset Details Type 9")]
        [Column("fp_ctype9")]
        public virtual string AssetDetailsType9
        { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'AssetDetailsType9' instead.", true)]
        public virtual string _fp_ctype9
        { get; set; }

        /// <summary>
        /// Decimal column with the -99 to 999 range. A copy moves the raw value without running
        /// validation, so an out-of-range source value lands unchanged on the target.
        /// </summary>
        [Display(Name = "Depreciation Run"), Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        [Column("fp_deprun")]
        public virtual decimal DepreciationRun
        { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'DepreciationRun' instead.", true)]
        public virtual decimal _fp_deprun
        { get; set; }

        /// <summary>
        /// Bool column; like the other flags, it starts false because SetDefaultValues does not
        /// touch it.
        /// </summary>
        [Display(Name = "Transfer Run For Per")]
        [Column("fp_trnsfr")]
        public virtual bool TransferRunForPer
        { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'TransferRunForPer' instead.", true)]
        public virtual bool _fp_trnsfr
        { get; set; }

        /// <summary>
        /// Period14 to Period24 complete the set at 24 nullable period slots, mapped to fp_per14
        /// through fp_per24. The Range on Periods still allows values up to 99.
        /// </summary>
        [Display(Name = "Period 14")]
        [Column("fp_per14")]
        public virtual DateTime? Period14
        { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'Period14' instead.", true)]
        public virtual DateTime? _fp_per14
        { get; set; }

        [Display(Name = "Period 15")]
        [Column("fp_per15")]
        public virtual DateTime? Period15
        { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'Period15' instead.", true)]
        public virtual DateTime? _fp_per15
        { get; set; }

        [Display(Name = "Period 16")]
        [Column("fp_per16")]
        public virtual DateTime? Period16
        { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'Period16' instead.", true)]
        public virtual DateTime? _fp_per16
        { get; set; }

        [Display(Name = "Period 17")]
        [Column("fp_per17")]
        public virtual DateTime? Period17
        { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'Period17' instead.", true)]
        public virtual DateTime? _fp_per17
        { get; set; }

        [Display(Name = "Period 18")]
        [Column("fp_per18")]
        public virtual DateTime? Period18
        { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'Period18' instead.", true)]
        public virtual DateTime? _fp_per18
        { get; set; }

        [Display(Name = "Period 19")]
        [Column("fp_per19")]
        public virtual DateTime? Period19
        { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'Period19' instead.", true)]
        public virtual DateTime? _fp_per19
        { get; set; }

        [Display(Name = "Period 20")]
        [Column("fp_per20")]
        public virtual DateTime? Period20
        { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'Period20' instead.", true)]
        public virtual DateTime? _fp_per20
        { get; set; }

        [Display(Name = "Period 21")]
        [Column("fp_per21")]
        public virtual DateTime? Period21
        { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'Period21' instead.", true)]
        public virtual DateTime? _fp_per21
        { get; set; }

        [Display(Name = "Period 22")]
        [Column("fp_per22")]
        public virtual DateTime? Period22
        { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'Period22' instead.", true)]
        public virtual DateTime? _fp_per22
        { get; set; }

        [Display(Name = "Period 23")]
        [Column("fp_per23")]
        public virtual DateTime? Period23
        { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'Period23' instead.", true)]
        public virtual DateTime? _fp_per23
        { get; set; }

        [Display(Name = "Period 24")]
        [Column("fp_per24")]
        public virtual DateTime? Period24
        { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'Period24' instead.", true)]
        public virtual DateTime? _fp_per24
        { get; set; }

        /// <summary>
        /// Non-nullable, so an instance from the parameterless constructor holds DateTime.MinValue
        /// here until it is set. It has no Fields member, so Into never copies it, and the target
        /// keeps its own creation date.
        /// </summary>
        [Display(Name = "Date created"), OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        [Column("datecreated")]
        public virtual DateTime RecordCreationDate
        { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated
        { get; set; }

        /// <summary>
        /// Also has no Fields member, so copying leaves the target's modification date as it was.
        /// Only SetDefaultValues or a direct assignment changes it.
        /// </summary>
        [Display(Name = "Date modified"), OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        [Column("datemodified")]
        public virtual DateTime RecordLastModifiedDate
        { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified
        { get; set; }

        /// <summary>
        /// The stored form of the status. RecordStatusType gives named access to the values 1, 2
        /// and 3. Unlike the date stamps, it does have a Fields member, so copies carry it across.
        /// </summary>
        [Display(Name = "State"), OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        [Column("state")]
        public virtual short RecordStatus
        { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state
        { get; set; }

        /// <summary>
        /// NotMapped, so it has no column of its own. Both accessors work only through
        /// RecordStatus, so reading it always reflects the stored short.
        /// </summary>
        [NotMapped, Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // These constants must match the literals the setter writes below. Both sides map
                // 1 to Active and 2 to Deleted.
                const short ACTIVE = 1;
                const short DELETED = 2;
                const short TRANSACTION = 3;

                // Any other stored value reads as UnknownType, including 0 from the parameterless
                // constructor. For example, RecordStatus 3 reads as Transaction, while 4 or 0 read
                // as UnknownType.
                if (RecordStatus == ACTIVE) return RecordStatusTypes.Active;
                else if (RecordStatus == DELETED) return RecordStatusTypes.Deleted;
                else if (RecordStatus == TRANSACTION) return RecordStatusTypes.Transaction;
                else return RecordStatusTypes.UnknownType;
            }
            // Only two of the enum values are translated back into a stored number.
            set
            {
                 // Assigning Transaction or UnknownType reaches the default branch and leaves
                 // RecordStatus unchanged. For example, a record at 2 that is set to Transaction
                 // still reads as Deleted afterwards.
                 switch (value)
                {
                    case RecordStatusTypes.Active:
                        RecordStatus = 1;
                        break;
                    case RecordStatusTypes.Deleted:
                        RecordStatus = 2;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Holds the source record and two field lists. All of its state lives on the request, so
        /// one configured request can run Into several times to copy the same selection onto
        /// different targets.
        /// </summary>
        public class FixedAssetsOptionCopyRecordRequest
        {
            /// <summary>
            /// The source every value in Into is read from; the constructor sets it.
            /// </summary>
            FixedAssetsOption ParentEntity { get; set; }
            FixedAssetsOption TemplateSalesAccount { get; set; }
            /// <summary>
            /// Empty by default, which means no include restriction. With both lists empty, Into
            /// copies every Fields member.
            /// </summary>
            List<Fields> IncludedFields { get; set; } = new List<Fields>();
            /// <summary>
            /// Empty by default, so nothing is excluded until ExceptFields is called.
            /// </summary>
            List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// Stores the entity without reading any of its values, so the request sees later
            /// changes to the source.
            /// </summary>
            public FixedAssetsOptionCopyRecordRequest(FixedAssetsOption entity)
            {
                ParentEntity = entity;
            }

            #region Fluent interface

            /// <summary>
            /// Replaces the include list rather than adding to it. The first argument is appended
            /// after the params array, so WithFields(A, B, C) gives [B, C, A]. A second WithFields
            /// call discards the first call's fields. Once the list is non-empty, only the listed
            /// fields are copied.
            /// </summary>
            public FixedAssetsOptionCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Also replaces rather than appends, so only the latest call's exclusions apply.
            /// Exclusion is checked first in Into, so a field listed by both WithFields and
            /// ExceptFields is not copied.
            /// </summary>
            public FixedAssetsOptionCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            #endregion

            /// <summary>
            /// One check per Fields member, 71 in all, each following the same rule: copy when the
            /// field is not excluded and either the include list is empty or contains it. Example:
            /// WithFields(Period01, Period02).ExceptFields(Period02) copies only Period01. Fields
            /// that are skipped keep the target's own values. RecordId and both date stamps are
            /// never assigned here.
            /// </summary>
            public void Into(FixedAssetsOption template)
            {
                // Each check scans both lists with Contains, so the cost grows with the list
                // lengths. That cost is small for lists bounded by the 71 members.
                if (!ExcludedFields.Contains(Fields.AssetDetailsType1) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AssetDetailsType1)))
                    template.AssetDetailsType1 = ParentEntity.AssetDetailsType1;

                if (!ExcludedFields.Contains(Fields.AssetDetailsType2) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AssetDetailsType2)))
                    template.AssetDetailsType2 = ParentEntity.AssetDetailsType2;

                if (!ExcludedFields.Contains(Fields.AssetDetailsType3) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AssetDetailsType3)))
                    template.AssetDetailsType3 = ParentEntity.AssetDetailsType3;

                if (!ExcludedFields.Contains(Fields.AssetDetailsType4) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AssetDetailsType4)))
                    template.AssetDetailsType4 = ParentEntity.AssetDetailsType4;

                if (!ExcludedFields.Contains(Fields.AssetDetailsType5) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AssetDetailsType5)))
                    template.AssetDetailsType5 = ParentEntity.AssetDetailsType5;

                if (!ExcludedFields.Contains(Fields.AssetDetailsType6) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AssetDetailsType6)))
                    template.AssetDetailsType6 = ParentEntity.AssetDetailsType6;

                if (!ExcludedFields.Contains(Fields.AssetDetailsType7) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AssetDetailsType7)))
                    template.AssetDetailsType7 = ParentEntity.AssetDetailsType7;

                if (!ExcludedFields.Contains(Fields.AssetDetailsType8) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AssetDetailsType8)))
                    template.AssetDetailsType8 = ParentEntity.AssetDetailsType8;

                if (!ExcludedFields.Contains(Fields.AssetDetailsType9) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AssetDetailsType9)))
                    template.AssetDetailsType9 = ParentEntity.AssetDetailsType9;

                if (!ExcludedFields.Contains(Fields.AutoStartNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AutoStartNumber)))
                    template.AutoStartNumber = ParentEntity.AutoStartNumber;

                if (!ExcludedFields.Contains(Fields.BalanceSheetGroup1) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BalanceSheetGroup1)))
                    template.BalanceSheetGroup1 = ParentEntity.BalanceSheetGroup1;

                if (!ExcludedFields.Contains(Fields.BalanceSheetGroup2) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BalanceSheetGroup2)))
                    template.BalanceSheetGroup2 = ParentEntity.BalanceSheetGroup2;

                if (!ExcludedFields.Contains(Fields.BalanceSheetGroup3) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BalanceSheetGroup3)))
                    template.BalanceSheetGroup3 = ParentEntity.BalanceSheetGroup3;

                if (!ExcludedFields.Contains(Fields.BalanceSheetGroup4) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BalanceSheetGroup4)))
                    template.BalanceSheetGroup4 = ParentEntity.BalanceSheetGroup4;

                if (!ExcludedFields.Contains(Fields.BalanceSheetGroup5) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BalanceSheetGroup5)))
                    template.BalanceSheetGroup5 = ParentEntity.BalanceSheetGroup5;

                if (!ExcludedFields.Contains(Fields.BalanceSheetGroup6) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BalanceSheetGroup6)))
                    template.BalanceSheetGroup6 = ParentEntity.BalanceSheetGroup6;

                if (!ExcludedFields.Contains(Fields.BalanceSheetGroup7) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BalanceSheetGroup7)))
                    template.BalanceSheetGroup7 = ParentEntity.BalanceSheetGroup7;

                if (!ExcludedFields.Contains(Fields.BalanceSheetSuspense) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BalanceSheetSuspense)))
                    template.BalanceSheetSuspense = ParentEntity.BalanceSheetSuspense;

                // Numeric values are assigned directly, so the Range attributes are not consulted
                // during a copy.
                if (!ExcludedFields.Contains(Fields.CurrentPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CurrentPeriod)))
                    template.CurrentPeriod = ParentEntity.CurrentPeriod;

                if (!ExcludedFields.Contains(Fields.CurrentYear) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CurrentYear)))
                    template.CurrentYear = ParentEntity.CurrentYear;

                if (!ExcludedFields.Contains(Fields.DeleteLiveAssets) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DeleteLiveAssets)))
                    template.DeleteLiveAssets = ParentEntity.DeleteLiveAssets;

                if (!ExcludedFields.Contains(Fields.DepreciationRun) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DepreciationRun)))
                    template.DepreciationRun = ParentEntity.DepreciationRun;

                if (!ExcludedFields.Contains(Fields.DeprWeightingDays) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DeprWeightingDays)))
                    template.DeprWeightingDays = ParentEntity.DeprWeightingDays;

                if (!ExcludedFields.Contains(Fields.DisposalType1) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DisposalType1)))
                    template.DisposalType1 = ParentEntity.DisposalType1;

                if (!ExcludedFields.Contains(Fields.DisposalType10) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DisposalType10)))
                    template.DisposalType10 = ParentEntity.DisposalType10;

                if (!ExcludedFields.Contains(Fields.DisposalType11) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DisposalType11)))
                    template.DisposalType11 = ParentEntity.DisposalType11;

                if (!ExcludedFields.Contains(Fields.DisposalType12) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DisposalType12)))
                    template.DisposalType12 = ParentEntity.DisposalType12;

                if (!ExcludedFields.Contains(Fields.DisposalType2) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DisposalType2)))
                    template.DisposalType2 = ParentEntity.DisposalType2;

                if (!ExcludedFields.Contains(Fields.DisposalType3) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DisposalType3)))
                    template.DisposalType3 = ParentEntity.DisposalType3;

                if (!ExcludedFields.Contains(Fields.DisposalType4) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DisposalType4)))
                    template.DisposalType4 = ParentEntity.DisposalType4;

                if (!ExcludedFields.Contains(Fields.DisposalType5) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DisposalType5)))
                    template.DisposalType5 = ParentEntity.DisposalType5;

                if (!ExcludedFields.Contains(Fields.DisposalType6) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DisposalType6)))
                    template.DisposalType6 = ParentEntity.DisposalType6;

                if (!ExcludedFields.Contains(Fields.DisposalType7) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DisposalType7)))
                    template.DisposalType7 = ParentEntity.DisposalType7;

                if (!ExcludedFields.Contains(Fields.DisposalType8) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DisposalType8)))
                    template.DisposalType8 = ParentEntity.DisposalType8;

                if (!ExcludedFields.Contains(Fields.DisposalType9) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DisposalType9)))
                    template.DisposalType9 = ParentEntity.DisposalType9;

                if (!ExcludedFields.Contains(Fields.EndOfYear) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EndOfYear)))
                    template.EndOfYear = ParentEntity.EndOfYear;

                if (!ExcludedFields.Contains(Fields.KeepAssets) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.KeepAssets)))
                    template.KeepAssets = ParentEntity.KeepAssets;

                if (!ExcludedFields.Contains(Fields.NominalCompanyId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NominalCompanyId)))
                    template.NominalCompanyId = ParentEntity.NominalCompanyId;

                // Nullable dates copy as they are, so a null period on the source overwrites a
                // date on the target.
                if (!ExcludedFields.Contains(Fields.Period01) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Period01)))
                    template.Period01 = ParentEntity.Period01;

                if (!ExcludedFields.Contains(Fields.Period02) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Period02)))
                    template.Period02 = ParentEntity.Period02;

                if (!ExcludedFields.Contains(Fields.Period03) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Period03)))
                    template.Period03 = ParentEntity.Period03;

                if (!ExcludedFields.Contains(Fields.Period04) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Period04)))
                    template.Period04 = ParentEntity.Period04;

                if (!ExcludedFields.Contains(Fields.Period05) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Period05)))
                    template.Period05 = ParentEntity.Period05;

                if (!ExcludedFields.Contains(Fields.Period06) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Period06)))
                    template.Period06 = ParentEntity.Period06;

                if (!ExcludedFields.Contains(Fields.Period07) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Period07)))
                    template.Period07 = ParentEntity.Period07;

                if (!ExcludedFields.Contains(Fields.Period08) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Period08)))
                    template.Period08 = ParentEntity.Period08;

                if (!ExcludedFields.Contains(Fields.Period09) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Period09)))
                    template.Period09 = ParentEntity.Period09;

                if (!ExcludedFields.Contains(Fields.Period10) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Period10)))
                    template.Period10 = ParentEntity.Period10;

                if (!ExcludedFields.Contains(Fields.Period11) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Period11)))
                    template.Period11 = ParentEntity.Period11;

                if (!ExcludedFields.Contains(Fields.Period12) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Period12)))
                    template.Period12 = ParentEntity.Period12;

                if (!ExcludedFields.Contains(Fields.Period13) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Period13)))
                    template.Period13 = ParentEntity.Period13;

                if (!ExcludedFields.Contains(Fields.Period14) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Period14)))
                    template.Period14 = ParentEntity.Period14;

                if (!ExcludedFields.Contains(Fields.Period15) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Period15)))
                    template.Period15 = ParentEntity.Period15;

                if (!ExcludedFields.Contains(Fields.Period16) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Period16)))
                    template.Period16 = ParentEntity.Period16;

                if (!ExcludedFields.Contains(Fields.Period17) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Period17)))
                    template.Period17 = ParentEntity.Period17;

                if (!ExcludedFields.Contains(Fields.Period18) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Period18)))
                    template.Period18 = ParentEntity.Period18;

                if (!ExcludedFields.Contains(Fields.Period19) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Period19)))
                    template.Period19 = ParentEntity.Period19;

                if (!ExcludedFields.Contains(Fields.Period20) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Period20)))
                    template.Period20 = ParentEntity.Period20;

                if (!ExcludedFields.Contains(Fields.Period21) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Period21)))
                    template.Period21 = ParentEntity.Period21;

                if (!ExcludedFields.Contains(Fields.Period22) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Period22)))
                    template.Period22 = ParentEntity.Period22;

                if (!ExcludedFields.Contains(Fields.Period23) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Period23)))
                    template.Period23 = ParentEntity.Period23;

                if (!ExcludedFields.Contains(Fields.Period24) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Period24)))
                    template.Period24 = ParentEntity.Period24;

                // The period count copies independently of the period dates. Including Periods
                // without the Period fields moves only the number.
                if (!ExcludedFields.Contains(Fields.Periods) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Periods)))
                    template.Periods = ParentEntity.Periods;

                if (!ExcludedFields.Contains(Fields.PostDispToNominalLedger) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PostDispToNominalLedger)))
                    template.PostDispToNominalLedger = ParentEntity.PostDispToNominalLedger;

                if (!ExcludedFields.Contains(Fields.ProfitAndLossSuspense) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ProfitAndLossSuspense)))
                    template.ProfitAndLossSuspense = ParentEntity.ProfitAndLossSuspense;

                // Copies the raw short, including values such as 3 that the RecordStatusType
                // setter cannot produce.
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;

                if (!ExcludedFields.Contains(Fields.RevaluationExpense) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RevaluationExpense)))
                    template.RevaluationExpense = ParentEntity.RevaluationExpense;

                if (!ExcludedFields.Contains(Fields.RevaluationReserve) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RevaluationReserve)))
                    template.RevaluationReserve = ParentEntity.RevaluationReserve;

                if (!ExcludedFields.Contains(Fields.TransferRunForPer) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TransferRunForPer)))
                    template.TransferRunForPer = ParentEntity.TransferRunForPer;

                if (!ExcludedFields.Contains(Fields.UseCostCentres) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UseCostCentres)))
                    template.UseCostCentres = ParentEntity.UseCostCentres;

                if (!ExcludedFields.Contains(Fields.UseLocations) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UseLocations)))
                    template.UseLocations = ParentEntity.UseLocations;
            }

            /// <summary>
            /// Builds a fresh target and fills it through Into with the current include and exclude
            /// lists.
            /// </summary>
            public FixedAssetsOption AsFixedAssetsOption()
            {
                FixedAssetsOption result;

                // The choice depends only on whether the source record holds a context.
                if (ParentEntity.ParentContext != null)
                {
                    // The explicit cast throws InvalidCastException if ParentContext holds an
                    // object that is not a CompanyDatabase.
                    result = ((Context.CompanyDatabase)ParentEntity.ParentContext).GetNewFixedAssetsOption(false, true);
                }
                else
                {
                    // This path skips both SetDefaultValues and SetNewRecordId. Fields left out of
                    // the copy stay null, 0 or false, and the two stamps stay DateTime.MinValue.
                    result = new FixedAssetsOption();
                }

                // Runs after the target is created, so copied values overwrite whatever the new
                // instance started with. Fields outside the selection keep those starting values.
                this.Into(result);

                return result;
            }
        }

        /// <summary>
        /// Members follow text order of their names and take implicit values 0 to 70. Inserting a
        /// member shifts the number of every member after it, which matters wherever the numeric
        /// value is stored rather than the name.
        /// </summary>
        public enum Fields
        {
            /// <summary>
            /// Value 0.
            /// </summary>
            AssetDetailsType1,
            AssetDetailsType2,
            AssetDetailsType3,
            AssetDetailsType4,
            AssetDetailsType5,
            AssetDetailsType6,
            AssetDetailsType7,
            AssetDetailsType8,
            AssetDetailsType9,
            AutoStartNumber,
            BalanceSheetGroup1,
            BalanceSheetGroup2,
            BalanceSheetGroup3,
            BalanceSheetGroup4,
            BalanceSheetGroup5,
            BalanceSheetGroup6,
            BalanceSheetGroup7,
            BalanceSheetSuspense,
            CurrentPeriod,
            CurrentYear,
            DeleteLiveAssets,
            DepreciationRun,
            DeprWeightingDays,
            DisposalType1,
            /// <summary>
            /// Text ordering places DisposalType10 here, before DisposalType2. The implicit values
            /// follow this position, not the number in the name.
            /// </summary>
            DisposalType10,
            DisposalType11,
            DisposalType12,
            DisposalType2,
            DisposalType3,
            DisposalType4,
            DisposalType5,
            DisposalType6,
            DisposalType7,
            DisposalType8,
            DisposalType9,
            EndOfYear,
            KeepAssets,
            NominalCompanyId,
            /// <summary>
            /// Period01 is value 38, counting from AssetDetailsType1 at 0.
            /// </summary>
            Period01,
            Period02,
            Period03,
            Period04,
            Period05,
            Period06,
            Period07,
            Period08,
            Period09,
            Period10,
            Period11,
            Period12,
            Period13,
            Period14,
            Period15,
            Period16,
            Period17,
            Period18,
            Period19,
            Period20,
            Period21,
            Period22,
            Period23,
            Period24,
            Periods,
            PostDispToNominalLedger,
            ProfitAndLossSuspense,
            /// <summary>
            /// Listed so copies can move the status. There is no member for RecordCreationDate or
            /// RecordLastModifiedDate.
            /// </summary>
            RecordStatus,
            RevaluationExpense,
            RevaluationReserve,
            TransferRunForPer,
            UseCostCentres,
            /// <summary>
            /// Value 70, the last member. A column added to the class needs a member here and a
            /// matching check in Into before a copy can move it.
            /// </summary>
            UseLocations
        }
    }
}
