/*
 * Maps one row of the wssmp table to an Entity Framework entity that holds payroll SSP and SMP
 * parameters, along with the SPP, SAP, ShPP, SPBP and SNCP rates, week counts and notice days. New
 * rows usually come from the context-taking constructor, which attaches the company context and
 * can then fill default values and a fresh record id. Each stored column has a mapped property and
 * an unmapped twin under the raw column name, and any use of that twin is a compile error.
 * CopyRecord wraps this entity in a nested request object: WithFields and ExceptFields narrow the
 * copy, then Into writes onto an existing instance, or AsPayrollSspSmpParameter creates the target
 * first. The nested Fields enum names the copyable properties, and RecordStatusType translates the
 * numeric state column to and from RecordStatusTypes.
 */
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;

using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
   /// <summary>
   /// The Table attribute, GetTableName and GetDatabaseTableName each give the same table name, so
   /// renaming the table means changing all three together. System in these attribute paths goes
   /// through the namespace-level alias to the global System namespace, so no nested namespace
   /// named System can capture it.
   /// </summary>
   [System.ComponentModel.DataAnnotations.Schema.Table("wssmp")]
   public class PayrollSspSmpParameter : CoreModelClass
   {
        /// <summary>
        /// This is an instance override, so a caller holding only a CoreModelClass reference still
        /// gets this table's name through virtual dispatch.
        /// </summary>
        public override string GetTableName() => "wssmp";

        /// <summary>
        /// This is static and declared with new, so it hides the base member rather than overriding
        /// it. The call must name PayrollSspSmpParameter to get this table; a call made through
        /// CoreModelClass runs the base version.
        /// </summary>
        public new static string GetDatabaseTableName() => "wssmp";



        /// <summary>
        /// Leaves everything at language defaults: ParentContext unset, every decimal 0, every bool
        /// false, both dates DateTime.MinValue and RecordStatus 0, which RecordStatusType reads as
        /// UnknownType. Entity Framework needs a parameterless constructor to build entities from
        /// rows, and AsPayrollSspSmpParameter uses this one when the source record has no context.
        /// </summary>
        public PayrollSspSmpParameter()
        {
        }


        /// <summary>
        /// The two flags are independent. With (true, false) you get defaults but no RecordId. With
        /// (false, true) you get an id, but numbers stay zero, dates stay MinValue and RecordStatus
        /// stays 0. With (false, false) the context is only attached.
        /// </summary>
        public PayrollSspSmpParameter(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId) : base()
        {
            // The context is stored before anything else. Records made by this constructor carry
            // it, and AsPayrollSspSmpParameter later checks it to choose between asking the
            // context for a copy target and using the parameterless constructor.
            ParentContext = parentContext;

            // Defaults are applied before the id. SetDefaultValues does not touch RecordId, so the
            // order only matters if it is ever changed to do so.
            if(setDefaultValues) SetDefaultValues();
            if(setRecordNewId) SetNewRecordId();
        }


        /// <summary>
        /// Can be called at any time, not only on construction. On a loaded record it overwrites
        /// the seven qualifying-day fractions, the three other defaults, both dates and
        /// RecordStatus, and leaves every other parameter as it was. For example, a record with
        /// RecordStatus 2 comes back with 1, which reads as Active.
        /// </summary>
        public void SetDefaultValues()
        {
            // The seven fractions fall from 1 for day 1 to 0.143 for day 7, each close to 1
            // divided by its day number and given to three places. They are well inside the -9999
            // to 99999 range their properties declare.
            SspQualifyingDay1Fraction = 1M;

            SspQualifyingDay2Fraction = 0.5M;

            SspQualifyingDay3Fraction = 0.334M;

            SspQualifyingDay4Fraction = 0.25M;

            SspQualifyingDay5Fraction = 0.2M;

            SspQualifyingDay6Fraction = 0.167M;

            SspQualifyingDay7Fraction = 0.143M;

            // These three are the only other parameters given non-zero defaults. NireSppAllowance
            // 56 fits its -99 to 999 range, and SppPregEndWeeks 16 and ChildLossPeriod 8 fit their
            // -9 to 99 ranges. On a fresh object every rate, week count and flag not named in this
            // method stays at zero or false.
            NireSppAllowance = 56M;

            SppPregEndWeeks = 16M;

            ChildLossPeriod = 8M;

            // Both date columns are stamped from the inherited Now() at the time of this call. In
            // this class, only this method assigns either date.
            RecordCreationDate = Now();

            RecordLastModifiedDate = Now();

            // Writing 1 directly is the same as setting RecordStatusType to Active, and the getter
            // reads it back as Active.
            RecordStatus = 1;
        }


        /// <summary>
        /// RecordId and NewId are inherited. This is kept apart from SetDefaultValues so a caller
        /// can choose either step alone. It overwrites any existing id, so calling it on a loaded
        /// record gives that object a different key.
        /// </summary>
        public void SetNewRecordId()
        {
            RecordId = NewId();
        }


        /// <summary>
        /// Nothing is copied yet. The request only keeps a reference to this entity and reads its
        /// properties when Into runs, so edits made between CopyRecord and Into show up in the
        /// copy. Typical use: record.CopyRecord().ExceptFields(Fields.RecordStatus).Into(other).
        /// </summary>
        public PayrollSspSmpParameterCopyRecordRequest CopyRecord()
        {
            return new PayrollSspSmpParameterCopyRecordRequest(this);
        }
        





        /// <summary>
        /// Every mapped property follows this pattern. Column names the wssmp column, Display gives
        /// the label, and Range gives inclusive decimal bounds parsed from the strings. Here -9 and
        /// 99 pass and 100 fails with the message. Range is checked only when DataAnnotations
        /// validation runs; assigning an out-of-range value does not throw.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("wm_number")]
        [Display(Name = "Table Number")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal TableNumber { get; set; }
        /// <summary>
        /// Every obsolete twin follows this pattern. NotMapped keeps Entity Framework from treating
        /// it as a column, and Obsolete with true makes any reference a compile error whose message
        /// names the mapped property to use. The twins hold no data tied to the row.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'TableNumber' instead.", true)]
        public virtual decimal _wm_number { get; set; }

        /// <summary>
        /// A day count that is stored as a decimal like the other counts, so fractional values such
        /// as 2.5 pass the Range check as well.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("wm_waitdys")]
        [Display(Name = "Max SSP Wait. Days")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal MaxSspWaitDays { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'MaxSspWaitDays' instead.", true)]
        public virtual decimal _wm_waitdys { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("wm_piwdys")]
        [Display(Name = "SSP PIW Days")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SspPiwDays { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'SspPiwDays' instead.", true)]
        public virtual decimal _wm_piwdys { get; set; }

        /// <summary>
        /// Ranges differ from column to column. This one allows -99 to 999, so 150 is valid here
        /// but would fail on SspPiwDays just above, which allows only -9 to 99.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("wm_piwlink")]
        [Display(Name = "SSP PIW Link Days")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SspPiwLinkDays { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'SspPiwLinkDays' instead.", true)]
        public virtual decimal _wm_piwlink { get; set; }

        /// <summary>
        /// Also -99 to 999, like SspPiwLinkDays and SspWarningWeeks below, while most other week
        /// counts in this entity use -9 to 99.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("wm_maxspwk")]
        [Display(Name = "Max SSP Wks Paybl.")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal MaxSspWeeksPaybl { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'MaxSspWeeksPaybl' instead.", true)]
        public virtual decimal _wm_maxspwk { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("wm_warnssp")]
        [Display(Name = "SSP Warning Weeks")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SspWarningWeeks { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'SspWarningWeeks' instead.", true)]
        public virtual decimal _wm_warnssp { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("wm_maxpiw")]
        [Display(Name = "Max PIW Years")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal MaxPiwYears { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'MaxPiwYears' instead.", true)]
        public virtual decimal _wm_maxpiw { get; set; }

        /// <summary>
        /// Allows -9999 to 99999, the same band as the qualifying-day fractions and the higher SMP
        /// rates that follow.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("wm_ssprecp")]
        [Display(Name = "SSP Recov. Perc.")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SspRecovPerc { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'SspRecovPerc' instead.", true)]
        public virtual decimal _wm_ssprecp { get; set; }

        /// <summary>
        /// Range checks bounds only, not decimal places, so 0.3335 passes validation just as the
        /// default 0.334 does. Any limit on stored precision comes from the column, not from this
        /// attribute.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("wm_qd1fr")]
        [Display(Name = "SSP QD 1 Fraction")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SspQualifyingDay1Fraction { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'SspQualifyingDay1Fraction' instead.", true)]
        public virtual decimal _wm_qd1fr { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("wm_qd2fr")]
        [Display(Name = "SSP QD 2 Fraction")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SspQualifyingDay2Fraction { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'SspQualifyingDay2Fraction' instead.", true)]
        public virtual decimal _wm_qd2fr { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("wm_qd3fr")]
        [Display(Name = "SSP QD 3 Fraction")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SspQualifyingDay3Fraction { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'SspQualifyingDay3Fraction' instead.", true)]
        public virtual decimal _wm_qd3fr { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("wm_qd4fr")]
        [Display(Name = "SSP QD 4 Fraction")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SspQualifyingDay4Fraction { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'SspQualifyingDay4Fraction' instead.", true)]
        public virtual decimal _wm_qd4fr { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("wm_qd5fr")]
        [Display(Name = "SSP QD 5 Fraction")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SspQualifyingDay5Fraction { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'SspQualifyingDay5Fraction' instead.", true)]
        public virtual decimal _wm_qd5fr { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("wm_qd6fr")]
        [Display(Name = "SSP QD 6 Fraction")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SspQualifyingDay6Fraction { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'SspQualifyingDay6Fraction' instead.", true)]
        public virtual decimal _wm_qd6fr { get; set; }

        /// <summary>
        /// The last of the seven per-day fractions. Into copies each one under its own Fields
        /// member, so a copy can take some days' fractions and not others.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("wm_qd7fr")]
        [Display(Name = "SSP QD 7 Fraction")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SspQualifyingDay7Fraction { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'SspQualifyingDay7Fraction' instead.", true)]
        public virtual decimal _wm_qd7fr { get; set; }

        /// <summary>
        /// The higher/lower rate pairs that follow share a shape: the higher rate allows -9999 to
        /// 99999 and the lower rate the wider -99999 to 999999. SMP, SPP, SAP, ShPP, SPBP and SPBP
        /// NI all follow this, while both SNCP rates use the wider range.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("wm_highper")]
        [Display(Name = "SMP Higher Rate")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SmpHigherRate { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'SmpHigherRate' instead.", true)]
        public virtual decimal _wm_highper { get; set; }

        /// <summary>
        /// The wider bound here, for example 250000, passes validation for this lower rate but
        /// would fail on SmpHigherRate above.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("wm_lowamt")]
        [Display(Name = "SMP Lower Rate")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SmpLowerRate { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'SmpLowerRate' instead.", true)]
        public virtual decimal _wm_lowamt { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("wm_highwks")]
        [Display(Name = "SMP Higher Weeks")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SmpHigherWeeks { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'SmpHigherWeeks' instead.", true)]
        public virtual decimal _wm_highwks { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("wm_lowwks")]
        [Display(Name = "SMP Lower Weeks")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SmpLowerWeeks { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'SmpLowerWeeks' instead.", true)]
        public virtual decimal _wm_lowwks { get; set; }

        /// <summary>
        /// Recovery-type rates for SMP come in two pairs (Reg and SER). In each pair the Rec or
        /// Recl rate allows -99999 to 999999 and the Comp rate -9999 to 99999.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("wm_regrper")]
        [Display(Name = "SMP Reg. Rec. Rate")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SmpRegRecRate { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'SmpRegRecRate' instead.", true)]
        public virtual decimal _wm_regrper { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("wm_regcper")]
        [Display(Name = "SMP Reg. Comp. Rate")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SmpRegCompRate { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'SmpRegCompRate' instead.", true)]
        public virtual decimal _wm_regcper { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("wm_serrper")]
        [Display(Name = "SMP SER Recl. Rate")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SmpSerReclRate { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'SmpSerReclRate' instead.", true)]
        public virtual decimal _wm_serrper { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("wm_sercper")]
        [Display(Name = "SMP SER Comp. Rate")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SmpSerCompRate { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'SmpSerCompRate' instead.", true)]
        public virtual decimal _wm_sercper { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("wm_mppwks")]
        [Display(Name = "SMP MPP Weeks")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SmpMppWeeks { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'SmpMppWeeks' instead.", true)]
        public virtual decimal _wm_mppwks { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("wm_mpstwks")]
        [Display(Name = "SMP MPP Start Weeks")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SmpMppStartWeeks { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'SmpMppStartWeeks' instead.", true)]
        public virtual decimal _wm_mpstwks { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("wm_medwks")]
        [Display(Name = "SMP Medical Weeks")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SmpMedicalWeeks { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'SmpMedicalWeeks' instead.", true)]
        public virtual decimal _wm_medwks { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("wm_qualwks")]
        [Display(Name = "SMP Qualifying Weeks")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SmpQualifyingWeeks { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'SmpQualifyingWeeks' instead.", true)]
        public virtual decimal _wm_qualwks { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("wm_contwks")]
        [Display(Name = "SMP Cont. Employ Wks")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SmpContEmployWeeks { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'SmpContEmployWeeks' instead.", true)]
        public virtual decimal _wm_contwks { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("wm_pendwks")]
        [Display(Name = "SMP Preg. End Wks")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SmpPregEndWeeks { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'SmpPregEndWeeks' instead.", true)]
        public virtual decimal _wm_pendwks { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("wm_pillwks")]
        [Display(Name = "SMP Preg. Illn. Wks")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SmpPregIllnWeeks { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'SmpPregIllnWeeks' instead.", true)]
        public virtual decimal _wm_pillwks { get; set; }

        /// <summary>
        /// One of several notice-day counts (SMP, SPP, ASPP) that all use -99 to 999 rather than
        /// the -9 to 99 used by the week counts.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("wm_ntfydys")]
        [Display(Name = "SMP Notify Days")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SmpNotifyDays { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'SmpNotifyDays' instead.", true)]
        public virtual decimal _wm_ntfydys { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("wm_rpsmp")]
        [Display(Name = "SMP Relevant Period")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SmpRelevantPeriod { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'SmpRelevantPeriod' instead.", true)]
        public virtual decimal _wm_rpsmp { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("wm_rpssp")]
        [Display(Name = "SSP Relevant Period")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SspRelevantPeriod { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'SspRelevantPeriod' instead.", true)]
        public virtual decimal _wm_rpssp { get; set; }

        /// <summary>
        /// A bool column with no Range attribute, so validation puts no limit on it. It defaults to
        /// false on any new object, since SetDefaultValues does not set it.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("wm_minval")]
        [Display(Name = "Underpin SMP rate")]
        public virtual bool UnderpinSmpRate { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'UnderpinSmpRate' instead.", true)]
        public virtual bool _wm_minval { get; set; }

        /// <summary>
        /// Like UnderpinSmpRate, a plain flag that starts false and is copied by Into only through
        /// its own Fields member.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("wm_mppst")]
        [Display(Name = "Any Day MPP Start")]
        public virtual bool AnyDayMppStart { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'AnyDayMppStart' instead.", true)]
        public virtual bool _wm_mppst { get; set; }

        /// <summary>
        /// The SPP pair starts at zero on a new record; SetDefaultValues sets no rate, so rates
        /// must be filled in or copied from another record.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("wm_spphigh")]
        [Display(Name = "Higher Rate for SPP")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal HigherRateForSpp { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'HigherRateForSpp' instead.", true)]
        public virtual decimal _wm_spphigh { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("wm_spplow")]
        [Display(Name = "Lower Rate for SPP")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal LowerRateForSpp { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'LowerRateForSpp' instead.", true)]
        public virtual decimal _wm_spplow { get; set; }

        /// <summary>
        /// Shares the -9 to 99 week-count range. At 99 it is the largest week count these
        /// attributes accept.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("wm_sppwks")]
        [Display(Name = "PPP Maximum Weeks")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal PppMaximumWeeks { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'PppMaximumWeeks' instead.", true)]
        public virtual decimal _wm_sppwks { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("wm_sppldys")]
        [Display(Name = "SPP Leave Limit in Days")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SppLeaveLimitInDays { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'SppLeaveLimitInDays' instead.", true)]
        public virtual decimal _wm_sppldys { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("wm_sppndys")]
        [Display(Name = "SPP Days Notification")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SppDaysNotification { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'SppDaysNotification' instead.", true)]
        public virtual decimal _wm_sppndys { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("wm_saphigh")]
        [Display(Name = "Higher Rate for SAP")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal HigherRateForSap { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'HigherRateForSap' instead.", true)]
        public virtual decimal _wm_saphigh { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("wm_saplow")]
        [Display(Name = "Lower Rate for SAP")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal LowerRateForSap { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'LowerRateForSap' instead.", true)]
        public virtual decimal _wm_saplow { get; set; }

        /// <summary>
        /// Mapped to wm_sapwks. Another property further down, APPMaximumWeeks2, shows the same
        /// label but maps to a different column.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("wm_sapwks")]
        [Display(Name = "APP Maximum Weeks")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal AppMaximumWeeks { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'AppMaximumWeeks' instead.", true)]
        public virtual decimal _wm_sapwks { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("wm_apstwks")]
        [Display(Name = "SAP APP Start Wks")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SapAppStartWeeks { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'SapAppStartWeeks' instead.", true)]
        public virtual decimal _wm_apstwks { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("wm_asphigh")]
        [Display(Name = "Higher Rate ShPP")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal HigherRateShpp { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'HigherRateShpp' instead.", true)]
        public virtual decimal _wm_asphigh { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("wm_asplow")]
        [Display(Name = "Lower Rate ShPP")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal LowerRateShpp { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'LowerRateShpp' instead.", true)]
        public virtual decimal _wm_asplow { get; set; }

        /// <summary>
        /// Has the same Display name as AppMaximumWeeks, but maps wm_aspwks instead of wm_sapwks.
        /// Screens that show only the label cannot tell the two apart, and the Fields enum also has
        /// two members that differ only in letter case.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("wm_aspwks")]
        [Display(Name = "APP Maximum Weeks")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal APPMaximumWeeks2 { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'APPMaximumWeeks2' instead.", true)]
        public virtual decimal _wm_aspwks { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("wm_aspswks")]
        [Display(Name = "ASPP Start Wks")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal AsppStartWeeks { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'AsppStartWeeks' instead.", true)]
        public virtual decimal _wm_aspswks { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("wm_aspmwks")]
        [Display(Name = "APL Min. Weeks")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal AplMinWeeks { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'AplMinWeeks' instead.", true)]
        public virtual decimal _wm_aspmwks { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("wm_aspndys")]
        [Display(Name = "ASPP Days Notification")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal AsppDaysNotification { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'AsppDaysNotification' instead.", true)]
        public virtual decimal _wm_aspndys { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("wm_spbhigh")]
        [Display(Name = "Higher Rate SPBP")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal HigherRateSpbp { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'HigherRateSpbp' instead.", true)]
        public virtual decimal _wm_spbhigh { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("wm_spblow")]
        [Display(Name = "Lower Rate SPBP")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal LowerRateSpbp { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'LowerRateSpbp' instead.", true)]
        public virtual decimal _wm_spblow { get; set; }

        /// <summary>
        /// Defaults to 56 through SetDefaultValues, which is inside this column's -99 to 999 range.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("wm_ppldyni")]
        [Display(Name = "NIre SPP Allowance")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal NireSppAllowance { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'NireSppAllowance' instead.", true)]
        public virtual decimal _wm_ppldyni { get; set; }

        /// <summary>
        /// Defaults to 16 through SetDefaultValues. It is separate from SmpPregEndWeeks, which has
        /// no default and its own Fields member.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("wm_ppndwks")]
        [Display(Name = "SPP Preg. End Wks")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SppPregEndWeeks { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'SppPregEndWeeks' instead.", true)]
        public virtual decimal _wm_ppndwks { get; set; }

        /// <summary>
        /// Defaults to 8 through SetDefaultValues, inside its -9 to 99 range.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("wm_closswk")]
        [Display(Name = "Child Loss Period")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ChildLossPeriod { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'ChildLossPeriod' instead.", true)]
        public virtual decimal _wm_closswk { get; set; }

        /// <summary>
        /// The SNCP pair differs from the other higher/lower pairs: both rates here allow -99999 to
        /// 999999.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("wm_snlphi")]
        [Display(Name = "Higher Rate SNCP")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal HigherRateSncp { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'HigherRateSncp' instead.", true)]
        public virtual decimal _wm_snlphi { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("wm_snlplo")]
        [Display(Name = "Lower Rate SNCP")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal LowerRateSncp { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'LowerRateSncp' instead.", true)]
        public virtual decimal _wm_snlplo { get; set; }

        /// <summary>
        /// The NI variant of the SPBP pair keeps the usual split: -9999 to 99999 for the higher
        /// rate, -99999 to 999999 for the lower.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("wm_spbpnih")]
        [Display(Name = "Higher Rate SPBP NI")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal HigherRateSpbpNi { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'HigherRateSpbpNi' instead.", true)]
        public virtual decimal _wm_spbpnih { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("wm_spbpnil")]
        [Display(Name = "Lower Rate SPBP NI")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal LowerRateSpbpNi { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'LowerRateSpbpNi' instead.", true)]
        public virtual decimal _wm_spbpnil { get; set; }

        /// <summary>
        /// DateTime cannot be null, so without SetDefaultValues it holds DateTime.MinValue. It has
        /// no Fields member, so copies never carry it and the target keeps its own creation date.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        /// <summary>
        /// Only SetDefaultValues in this class assigns it, and changing a parameter does not touch
        /// it. Like the creation date, it is not in Fields and is never copied.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// The raw state column. RecordStatusType reads 1, 2 and 3 as Active, Deleted and
        /// Transaction. Into copies this value unless it is excluded, so copying a record whose
        /// state is 2 produces a copy in state 2.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }
        /// <summary>
        /// Not mapped to any column and worked out entirely from RecordStatus. The Computed
        /// attribute marks it for query translation to expand the getter's comparisons, since no
        /// column backs it.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [DelegateDecompiler.Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // Only these three codes are recognised; anything else, including the 0 of a
                // record that never had defaults set, falls to UnknownType.
                var activeStatus = (short)1;
                var deletedStatus = (short)2;
                var transactionStatus = (short)3;

                // Checked in order, and the first match wins. For example, RecordStatus 3 skips
                // the first two tests and returns Transaction, while RecordStatus 7 returns
                // UnknownType.
                if(RecordStatus == activeStatus) return RecordStatusTypes.Active;
                else if(RecordStatus == deletedStatus) return RecordStatusTypes.Deleted;
                else if(RecordStatus == transactionStatus) return RecordStatusTypes.Transaction;
                else return RecordStatusTypes.UnknownType;
            }
            // The setter handles fewer cases than the getter. Only Active and Deleted change
            // RecordStatus, to 1 and 2. Setting Transaction or UnknownType leaves the current
            // value, so reading the property straight back returns the earlier status.
            set
            {
                switch(value)
                {
                    case RecordStatusTypes.Active:

                        RecordStatus = 1;
                        break;

                    case RecordStatusTypes.Deleted:

                        RecordStatus = 2;
                        break;

                    // Every other enum value ends here with no assignment.
                    default:

                        break;
                }
            }
        }




        /// <summary>
        /// Holds one source entity and two field filters, all in private properties. WithFields and
        /// ExceptFields return the same instance so calls can be chained, and the chain ends with
        /// Into or AsPayrollSspSmpParameter. One request can be used more than once: each Into call
        /// copies the current values again under the current filters.
        /// </summary>
        public class PayrollSspSmpParameterCopyRecordRequest  
        {
            /// <summary>
            /// The source of every copied value. Into reads it at copy time rather than taking a
            /// snapshot here.
            /// </summary>
            PayrollSspSmpParameter ParentEntity { get; set; }
            PayrollSspSmpParameter TemplateSalesAccount { get; set; }
            /// <summary>
            /// Both lists start empty. An empty inclusion list means every field is eligible, and
            /// an empty exclusion list removes none.
            /// </summary>
            List<Fields> IncludedFields { get; set; } = new List<Fields>();
            List<Fields> ExcludedFields { get; set; } = new List<Fields>();



            /// <summary>
            /// Stores the reference as given. A null entity is not rejected here. Into then throws
            /// on the first field it tries to copy, and AsPayrollSspSmpParameter throws when it
            /// reads ParentContext.
            /// </summary>
            public PayrollSspSmpParameterCopyRecordRequest(PayrollSspSmpParameter entity)
            {
                ParentEntity = entity;
            }



            /// <summary>
            /// The required first argument means at least one field is always named. The call
            /// replaces any earlier inclusion list rather than adding to it:
            /// WithFields(A).WithFields(B) copies only B. Order and duplicates make no difference,
            /// because Into only asks whether a list contains a member.
            /// </summary>
            public PayrollSspSmpParameterCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // ToList builds a new list, so changing the caller's array afterwards does not
                // change the request. Passing null explicitly as the params array makes ToList
                // throw.
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);

                return this;
            }


            /// <summary>
            /// Works like WithFields, replacing any earlier exclusion list. Exclusion always wins
            /// over inclusion. For example, WithFields(SmpHigherRate, SmpLowerRate) followed by
            /// ExceptFields(SmpLowerRate) copies only SmpHigherRate.
            /// </summary>
            public PayrollSspSmpParameterCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);

                return this;
            }


            /// <summary>
            /// Copies each property in Fields from the source onto template, one line per member,
            /// in the enum's alphabetical order. A field is copied only if it is not excluded and
            /// the inclusion list is empty or contains it. Properties outside Fields, such as
            /// RecordId and the two dates, are never written, so the target keeps its own values. A
            /// null template throws on the first field that passes the test. Adding a column means
            /// adding a property, an obsolete twin, a Fields member and a line here.
            /// </summary>
            public void Into(PayrollSspSmpParameter template)
            {
                // Every line repeats this test. With no filters all sixty fields are copied. With
                // ExceptFields(AnyDayMppStart) alone, this line is skipped and the other
                // fifty-nine run.
                if(!ExcludedFields.Contains(Fields.AnyDayMppStart) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AnyDayMppStart))) template.AnyDayMppStart = ParentEntity.AnyDayMppStart;
                if(!ExcludedFields.Contains(Fields.AplMinWeeks) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AplMinWeeks))) template.AplMinWeeks = ParentEntity.AplMinWeeks;
                if(!ExcludedFields.Contains(Fields.AppMaximumWeeks) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AppMaximumWeeks))) template.AppMaximumWeeks = ParentEntity.AppMaximumWeeks;
                if(!ExcludedFields.Contains(Fields.APPMaximumWeeks2) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.APPMaximumWeeks2))) template.APPMaximumWeeks2 = ParentEntity.APPMaximumWeeks2;
                if(!ExcludedFields.Contains(Fields.AsppDaysNotification) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AsppDaysNotification))) template.AsppDaysNotification = ParentEntity.AsppDaysNotification;
                if(!ExcludedFields.Contains(Fields.AsppStartWeeks) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AsppStartWeeks))) template.AsppStartWeeks = ParentEntity.AsppStartWeeks;
                if(!ExcludedFields.Contains(Fields.ChildLossPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ChildLossPeriod))) template.ChildLossPeriod = ParentEntity.ChildLossPeriod;
                if(!ExcludedFields.Contains(Fields.HigherRateForSap) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.HigherRateForSap))) template.HigherRateForSap = ParentEntity.HigherRateForSap;
                if(!ExcludedFields.Contains(Fields.HigherRateForSpp) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.HigherRateForSpp))) template.HigherRateForSpp = ParentEntity.HigherRateForSpp;
                if(!ExcludedFields.Contains(Fields.HigherRateShpp) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.HigherRateShpp))) template.HigherRateShpp = ParentEntity.HigherRateShpp;
                if(!ExcludedFields.Contains(Fields.HigherRateSncp) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.HigherRateSncp))) template.HigherRateSncp = ParentEntity.HigherRateSncp;
                if(!ExcludedFields.Contains(Fields.HigherRateSpbp) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.HigherRateSpbp))) template.HigherRateSpbp = ParentEntity.HigherRateSpbp;
                if(!ExcludedFields.Contains(Fields.HigherRateSpbpNi) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.HigherRateSpbpNi))) template.HigherRateSpbpNi = ParentEntity.HigherRateSpbpNi;
                if(!ExcludedFields.Contains(Fields.LowerRateForSap) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LowerRateForSap))) template.LowerRateForSap = ParentEntity.LowerRateForSap;
                if(!ExcludedFields.Contains(Fields.LowerRateForSpp) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LowerRateForSpp))) template.LowerRateForSpp = ParentEntity.LowerRateForSpp;
                if(!ExcludedFields.Contains(Fields.LowerRateShpp) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LowerRateShpp))) template.LowerRateShpp = ParentEntity.LowerRateShpp;
                if(!ExcludedFields.Contains(Fields.LowerRateSncp) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LowerRateSncp))) template.LowerRateSncp = ParentEntity.LowerRateSncp;
                if(!ExcludedFields.Contains(Fields.LowerRateSpbp) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LowerRateSpbp))) template.LowerRateSpbp = ParentEntity.LowerRateSpbp;
                if(!ExcludedFields.Contains(Fields.LowerRateSpbpNi) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LowerRateSpbpNi))) template.LowerRateSpbpNi = ParentEntity.LowerRateSpbpNi;
                if(!ExcludedFields.Contains(Fields.MaxPiwYears) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.MaxPiwYears))) template.MaxPiwYears = ParentEntity.MaxPiwYears;
                if(!ExcludedFields.Contains(Fields.MaxSspWaitDays) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.MaxSspWaitDays))) template.MaxSspWaitDays = ParentEntity.MaxSspWaitDays;
                if(!ExcludedFields.Contains(Fields.MaxSspWeeksPaybl) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.MaxSspWeeksPaybl))) template.MaxSspWeeksPaybl = ParentEntity.MaxSspWeeksPaybl;
                if(!ExcludedFields.Contains(Fields.NireSppAllowance) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NireSppAllowance))) template.NireSppAllowance = ParentEntity.NireSppAllowance;
                if(!ExcludedFields.Contains(Fields.PppMaximumWeeks) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PppMaximumWeeks))) template.PppMaximumWeeks = ParentEntity.PppMaximumWeeks;
                // Copies the raw state, so a deleted source gives a deleted target unless
                // RecordStatus is excluded.
                if(!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
                if(!ExcludedFields.Contains(Fields.SapAppStartWeeks) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SapAppStartWeeks))) template.SapAppStartWeeks = ParentEntity.SapAppStartWeeks;
                if(!ExcludedFields.Contains(Fields.SmpContEmployWeeks) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SmpContEmployWeeks))) template.SmpContEmployWeeks = ParentEntity.SmpContEmployWeeks;
                if(!ExcludedFields.Contains(Fields.SmpHigherRate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SmpHigherRate))) template.SmpHigherRate = ParentEntity.SmpHigherRate;
                if(!ExcludedFields.Contains(Fields.SmpHigherWeeks) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SmpHigherWeeks))) template.SmpHigherWeeks = ParentEntity.SmpHigherWeeks;
                if(!ExcludedFields.Contains(Fields.SmpLowerRate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SmpLowerRate))) template.SmpLowerRate = ParentEntity.SmpLowerRate;
                if(!ExcludedFields.Contains(Fields.SmpLowerWeeks) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SmpLowerWeeks))) template.SmpLowerWeeks = ParentEntity.SmpLowerWeeks;
                if(!ExcludedFields.Contains(Fields.SmpMedicalWeeks) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SmpMedicalWeeks))) template.SmpMedicalWeeks = ParentEntity.SmpMedicalWeeks;
                if(!ExcludedFields.Contains(Fields.SmpMppStartWeeks) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SmpMppStartWeeks))) template.SmpMppStartWeeks = ParentEntity.SmpMppStartWeeks;
                if(!ExcludedFields.Contains(Fields.SmpMppWeeks) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SmpMppWeeks))) template.SmpMppWeeks = ParentEntity.SmpMppWeeks;
                if(!ExcludedFields.Contains(Fields.SmpNotifyDays) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SmpNotifyDays))) template.SmpNotifyDays = ParentEntity.SmpNotifyDays;
                if(!ExcludedFields.Contains(Fields.SmpPregEndWeeks) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SmpPregEndWeeks))) template.SmpPregEndWeeks = ParentEntity.SmpPregEndWeeks;
                if(!ExcludedFields.Contains(Fields.SmpPregIllnWeeks) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SmpPregIllnWeeks))) template.SmpPregIllnWeeks = ParentEntity.SmpPregIllnWeeks;
                if(!ExcludedFields.Contains(Fields.SmpQualifyingWeeks) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SmpQualifyingWeeks))) template.SmpQualifyingWeeks = ParentEntity.SmpQualifyingWeeks;
                if(!ExcludedFields.Contains(Fields.SmpRegCompRate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SmpRegCompRate))) template.SmpRegCompRate = ParentEntity.SmpRegCompRate;
                if(!ExcludedFields.Contains(Fields.SmpRegRecRate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SmpRegRecRate))) template.SmpRegRecRate = ParentEntity.SmpRegRecRate;
                if(!ExcludedFields.Contains(Fields.SmpRelevantPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SmpRelevantPeriod))) template.SmpRelevantPeriod = ParentEntity.SmpRelevantPeriod;
                if(!ExcludedFields.Contains(Fields.SmpSerCompRate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SmpSerCompRate))) template.SmpSerCompRate = ParentEntity.SmpSerCompRate;
                if(!ExcludedFields.Contains(Fields.SmpSerReclRate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SmpSerReclRate))) template.SmpSerReclRate = ParentEntity.SmpSerReclRate;
                if(!ExcludedFields.Contains(Fields.SppDaysNotification) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SppDaysNotification))) template.SppDaysNotification = ParentEntity.SppDaysNotification;
                if(!ExcludedFields.Contains(Fields.SppLeaveLimitInDays) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SppLeaveLimitInDays))) template.SppLeaveLimitInDays = ParentEntity.SppLeaveLimitInDays;
                if(!ExcludedFields.Contains(Fields.SppPregEndWeeks) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SppPregEndWeeks))) template.SppPregEndWeeks = ParentEntity.SppPregEndWeeks;
                if(!ExcludedFields.Contains(Fields.SspPiwDays) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SspPiwDays))) template.SspPiwDays = ParentEntity.SspPiwDays;
                if(!ExcludedFields.Contains(Fields.SspPiwLinkDays) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SspPiwLinkDays))) template.SspPiwLinkDays = ParentEntity.SspPiwLinkDays;
                // The seven fraction lines are independent, so
                // WithFields(SspQualifyingDay1Fraction) copies only day 1 and leaves days 2 to 7
                // on the target unchanged.
                if(!ExcludedFields.Contains(Fields.SspQualifyingDay1Fraction) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SspQualifyingDay1Fraction))) template.SspQualifyingDay1Fraction = ParentEntity.SspQualifyingDay1Fraction;
                if(!ExcludedFields.Contains(Fields.SspQualifyingDay2Fraction) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SspQualifyingDay2Fraction))) template.SspQualifyingDay2Fraction = ParentEntity.SspQualifyingDay2Fraction;
                if(!ExcludedFields.Contains(Fields.SspQualifyingDay3Fraction) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SspQualifyingDay3Fraction))) template.SspQualifyingDay3Fraction = ParentEntity.SspQualifyingDay3Fraction;
                if(!ExcludedFields.Contains(Fields.SspQualifyingDay4Fraction) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SspQualifyingDay4Fraction))) template.SspQualifyingDay4Fraction = ParentEntity.SspQualifyingDay4Fraction;
                if(!ExcludedFields.Contains(Fields.SspQualifyingDay5Fraction) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SspQualifyingDay5Fraction))) template.SspQualifyingDay5Fraction = ParentEntity.SspQualifyingDay5Fraction;
                if(!ExcludedFields.Contains(Fields.SspQualifyingDay6Fraction) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SspQualifyingDay6Fraction))) template.SspQualifyingDay6Fraction = ParentEntity.SspQualifyingDay6Fraction;
                if(!ExcludedFields.Contains(Fields.SspQualifyingDay7Fraction) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SspQualifyingDay7Fraction))) template.SspQualifyingDay7Fraction = ParentEntity.SspQualifyingDay7Fraction;
                if(!ExcludedFields.Contains(Fields.SspRecovPerc) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SspRecovPerc))) template.SspRecovPerc = ParentEntity.SspRecovPerc;
                if(!ExcludedFields.Contains(Fields.SspRelevantPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SspRelevantPeriod))) template.SspRelevantPeriod = ParentEntity.SspRelevantPeriod;
                if(!ExcludedFields.Contains(Fields.SspWarningWeeks) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SspWarningWeeks))) template.SspWarningWeeks = ParentEntity.SspWarningWeeks;
                if(!ExcludedFields.Contains(Fields.TableNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TableNumber))) template.TableNumber = ParentEntity.TableNumber;
                if(!ExcludedFields.Contains(Fields.UnderpinSmpRate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UnderpinSmpRate))) template.UnderpinSmpRate = ParentEntity.UnderpinSmpRate;
            }


            /// <summary>
            /// Builds a new target and fills it through the same filters as Into. Whatever the copy
            /// leaves out keeps the value the new instance started with, which depends on how it
            /// was created.
            /// </summary>
            public PayrollSspSmpParameter AsPayrollSspSmpParameter()
            {
                // When the source has a context, the target comes from the context's
                // GetNewPayrollSspSmpParameter(false, true), and the cast assumes that context is
                // a CompanyDatabase. Without one, the parameterless constructor is used, so the
                // target has no context, no id, zero numbers, MinValue dates and RecordStatus 0
                // unless RecordStatus is copied.
                var template = ParentEntity.ParentContext != null ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewPayrollSspSmpParameter(false, true) : new PayrollSspSmpParameter();

                // Into runs after creation, so copied values overwrite whatever the new instance
                // started with, while fields left out of the copy keep it.
                Into(template);

                return template;
            }
        }
        /// <summary>
        /// Declared inside the entity rather than inside the request, so callers name it as
        /// PayrollSspSmpParameter.Fields. It has one member per property that Into copies. Both
        /// dates, RecordStatusType, RecordId and the obsolete twins have no member and can never be
        /// selected.
        /// </summary>
        public enum Fields
        {
            AnyDayMppStart,
            AplMinWeeks,
            AppMaximumWeeks,
            /// <summary>
            /// Differs from AppMaximumWeeks only in letter case, and refers to the property mapped
            /// to wm_aspwks.
            /// </summary>
            APPMaximumWeeks2,
            AsppDaysNotification,
            AsppStartWeeks,
            ChildLossPeriod,
            HigherRateForSap,
            HigherRateForSpp,
            HigherRateShpp,
            HigherRateSncp,
            HigherRateSpbp,
            HigherRateSpbpNi,
            LowerRateForSap,
            LowerRateForSpp,
            LowerRateShpp,
            LowerRateSncp,
            LowerRateSpbp,
            LowerRateSpbpNi,
            MaxPiwYears,
            MaxSspWaitDays,
            MaxSspWeeksPaybl,
            NireSppAllowance,
            PppMaximumWeeks,
            /// <summary>
            /// Refers to the raw short column, not to RecordStatusType. Excluding it keeps the
            /// target's own state during a copy.
            /// </summary>
            RecordStatus,
            SapAppStartWeeks,
            SmpContEmployWeeks,
            SmpHigherRate,
            SmpHigherWeeks,
            SmpLowerRate,
            SmpLowerWeeks,
            SmpMedicalWeeks,
            SmpMppStartWeeks,
            SmpMppWeeks,
            SmpNotifyDays,
            SmpPregEndWeeks,
            SmpPregIllnWeeks,
            SmpQualifyingWeeks,
            SmpRegCompRate,
            SmpRegRecRate,
            SmpRelevantPeriod,
            SmpSerCompRate,
            SmpSerReclRate,
            SppDaysNotification,
            SppLeaveLimitInDays,
            SppPregEndWeeks,
            SspPiwDays,
            SspPiwLinkDays,
            SspQualifyingDay1Fraction,
            SspQualifyingDay2Fraction,
            SspQualifyingDay3Fraction,
            SspQualifyingDay4Fraction,
            SspQualifyingDay5Fraction,
            SspQualifyingDay6Fraction,
            SspQualifyingDay7Fraction,
            SspRecovPerc,
            SspRelevantPeriod,
            SspWarningWeeks,
            TableNumber,
            /// <summary>
            /// The last member, matching the final line of Into. A member added here without a
            /// matching line in Into is accepted by WithFields and ExceptFields but is never
            /// copied.
            /// </summary>
            UnderpinSmpRate
        }
    }
}
