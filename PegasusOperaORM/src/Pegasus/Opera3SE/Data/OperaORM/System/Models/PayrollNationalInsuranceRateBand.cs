/*
 * Maps one row of the frwnitb table to an entity made of decimal Wt columns, a creation date, a
 * last-modified date and a short status code. It also carries a nested builder that copies values
 * from one instance to another. The constructor that takes a context can stamp default dates and
 * status and can assign a new record id; the parameterless one leaves every value at its type
 * default. CopyRecord starts a copy request, WithFields or ExceptFields narrow it, and Into or
 * AsPayrollNationalInsuranceRateBand writes the chosen values into another instance. The Fields
 * enum names the copyable values, and Into never copies the dates or the record id.
 */
using System;
using System.Collections.Generic;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Pegasus.Opera3SE.Data.OperaORM.System.Context;
using DelegateDecompiler;

namespace Pegasus.Opera3SE.Data.OperaORM.System.Models
{
    /// <summary>
    /// The table name is written out three times: here, in GetTableName and in
    /// GetDatabaseTableName. All three must be changed together, or the mapping and the name
    /// reported by the methods will disagree.
    /// </summary>
    [Table("frwnitb")]
    public class PayrollNationalInsuranceRateBand : CoreModelClass
    {
        /// <summary>
        /// Instance override of the base member; it returns the same literal as the Table attribute
        /// above.
        /// </summary>
        public override string GetTableName()
        {
            return "frwnitb";
        }

        /// <summary>
        /// Static form of the same name, so it can be read without creating an instance.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "frwnitb";
        }

        /// <summary>
        /// Leaves ParentContext unset, RecordStatus at 0 and both dates at DateTime.MinValue, and
        /// never calls SetNewRecordId. RecordStatusType therefore reads UnknownType on such an
        /// instance until a status is assigned or copied in.
        /// </summary>
        public PayrollNationalInsuranceRateBand()
        {
        }

        /// <summary>
        /// With both flags false, the result differs from the parameterless constructor only in
        /// having a context. With both true, it gets current dates, status 1 and a fresh id.
        /// </summary>
        public PayrollNationalInsuranceRateBand(SystemDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // The context is assigned before either optional step, so it is already in place when
            // SetDefaultValues or SetNewRecordId runs.
            this.ParentContext = parentContext;

            if (setDefaultValues)
                this.SetDefaultValues();

            // Id assignment does not depend on the first flag. Passing false and then true gives a
            // fresh id but status 0 and unset dates.
            if (setRecordNewId)
            {
                this.SetNewRecordId();
            }
        }

        /// <summary>
        /// Fills the creation date, the modification date and the status in one step; nothing else
        /// in this class sets either date.
        /// </summary>
        public void SetDefaultValues()
        {
            // Each date gets its own Now() call, so the two values come from separate calls rather
            // than from one shared reading.
            this.RecordCreationDate = this.Now();
            this.RecordLastModifiedDate = this.Now();
            // Code 1 is what the RecordStatusType getter reads as Active. If either number changes
            // without the other, new rows read back as a different type.
            this.RecordStatus = 1;
        }

        /// <summary>
        /// Replaces any RecordId the instance already holds with the result of NewId, including on
        /// a row that was loaded rather than newly created.
        /// </summary>
        public void SetNewRecordId()
        {
            this.RecordId = NewId();
        }

        /// <summary>
        /// Returns a request that keeps a reference to this instance as the source. Nothing is
        /// copied until Into or AsPayrollNationalInsuranceRateBand runs, so edits made to this
        /// instance before then are still picked up.
        /// </summary>
        public PayrollNationalInsuranceRateBandCopyRecordRequest CopyRecord()
        {
            // A fresh request starts with empty include and exclude lists, which means every
            // Fields member would be copied.
            return new PayrollNationalInsuranceRateBandCopyRecordRequest(this);
        }


        /// <summary>
        ///  (WtNumber)
        /// </summary>
        [Column("wt_number")]
        [Display(Name = "Wt_number")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WtNumber { get; set; }

        /// <summary>
        /// Alias under the raw column name, with no mapping. The true flag on Obsolete makes any
        /// reference a build error, so callers must use WtNumber. WtNumber's Range above allows -9
        /// through 99 inclusive, and the check runs only when DataAnnotations validation is
        /// invoked, not on assignment.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'WtNumber' instead.", true)]
        public virtual decimal _wt_number { get;set; }


        /// <summary>
        ///  (WtWeekly)
        /// </summary>
        [Column("wt_weekly")]
        [Display(Name = "Wt_weekly")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WtWeekly { get; set; }

        /// <summary>
        /// WtWeekly, and likewise WtMonthly and WtAnnual, allow -999999999 through 9999999999, so
        /// the ceiling has one more digit than the floor. As with every alias here, referencing the
        /// underscore property below fails the build.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'WtWeekly' instead.", true)]
        public virtual decimal _wt_weekly { get;set; }


        /// <summary>
        ///  (WtMonthly)
        /// </summary>
        [Column("wt_monthly")]
        [Display(Name = "Wt_monthly")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WtMonthly { get; set; }

        [NotMapped]
        [Obsolete("Use property 'WtMonthly' instead.", true)]
        public virtual decimal _wt_monthly { get;set; }


        /// <summary>
        ///  (WtAnnual)
        /// </summary>
        [Column("wt_annual")]
        [Display(Name = "Wt_annual")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WtAnnual { get; set; }

        [NotMapped]
        [Obsolete("Use property 'WtAnnual' instead.", true)]
        public virtual decimal _wt_annual { get;set; }


        /// <summary>
        ///  (WtAer)
        /// </summary>
        [Column("wt_aer")]
        [Display(Name = "Wt_aer")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WtAer { get; set; }

        /// <summary>
        /// From WtAer onwards, every Wt column shares the Range of -9999 to 99999. A value of
        /// 100000 fits in a decimal but fails validation.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'WtAer' instead.", true)]
        public virtual decimal _wt_aer { get;set; }


        /// <summary>
        ///  (WtBer)
        /// </summary>
        [Column("wt_ber")]
        [Display(Name = "Wt_ber")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WtBer { get; set; }

        [NotMapped]
        [Obsolete("Use property 'WtBer' instead.", true)]
        public virtual decimal _wt_ber { get;set; }


        /// <summary>
        ///  (WtCer)
        /// </summary>
        [Column("wt_cer")]
        [Display(Name = "Wt_cer")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WtCer { get; set; }

        [NotMapped]
        [Obsolete("Use property 'WtCer' instead.", true)]
        public virtual decimal _wt_cer { get;set; }


        /// <summary>
        ///  (WtDer)
        /// </summary>
        [Column("wt_der")]
        [Display(Name = "Wt_der")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WtDer { get; set; }

        [NotMapped]
        [Obsolete("Use property 'WtDer' instead.", true)]
        public virtual decimal _wt_der { get;set; }


        /// <summary>
        ///  (WtEer)
        /// </summary>
        [Column("wt_eer")]
        [Display(Name = "Wt_eer")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WtEer { get; set; }

        [NotMapped]
        [Obsolete("Use property 'WtEer' instead.", true)]
        public virtual decimal _wt_eer { get;set; }


        /// <summary>
        ///  (WtFer)
        /// </summary>
        [Column("wt_fer")]
        [Display(Name = "Wt_fer")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WtFer { get; set; }

        [NotMapped]
        [Obsolete("Use property 'WtFer' instead.", true)]
        public virtual decimal _wt_fer { get;set; }


        /// <summary>
        ///  (WtGer)
        /// </summary>
        [Column("wt_ger")]
        [Display(Name = "Wt_ger")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WtGer { get; set; }

        [NotMapped]
        [Obsolete("Use property 'WtGer' instead.", true)]
        public virtual decimal _wt_ger { get;set; }


        /// <summary>
        ///  (WtSer)
        /// </summary>
        [Column("wt_ser")]
        [Display(Name = "Wt_ser")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WtSer { get; set; }

        [NotMapped]
        [Obsolete("Use property 'WtSer' instead.", true)]
        public virtual decimal _wt_ser { get;set; }


        /// <summary>
        ///  (WtAee)
        /// </summary>
        [Column("wt_aee")]
        [Display(Name = "Wt_aee")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WtAee { get; set; }

        [NotMapped]
        [Obsolete("Use property 'WtAee' instead.", true)]
        public virtual decimal _wt_aee { get;set; }


        /// <summary>
        ///  (WtBee)
        /// </summary>
        [Column("wt_bee")]
        [Display(Name = "Wt_bee")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WtBee { get; set; }

        [NotMapped]
        [Obsolete("Use property 'WtBee' instead.", true)]
        public virtual decimal _wt_bee { get;set; }


        /// <summary>
        ///  (WtCee)
        /// </summary>
        [Column("wt_cee")]
        [Display(Name = "Wt_cee")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WtCee { get; set; }

        [NotMapped]
        [Obsolete("Use property 'WtCee' instead.", true)]
        public virtual decimal _wt_cee { get;set; }


        /// <summary>
        ///  (WtDee)
        /// </summary>
        [Column("wt_dee")]
        [Display(Name = "Wt_dee")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WtDee { get; set; }

        [NotMapped]
        [Obsolete("Use property 'WtDee' instead.", true)]
        public virtual decimal _wt_dee { get;set; }


        /// <summary>
        ///  (WtEee)
        /// </summary>
        [Column("wt_eee")]
        [Display(Name = "Wt_eee")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WtEee { get; set; }

        [NotMapped]
        [Obsolete("Use property 'WtEee' instead.", true)]
        public virtual decimal _wt_eee { get;set; }


        /// <summary>
        ///  (WtFee)
        /// </summary>
        [Column("wt_fee")]
        [Display(Name = "Wt_fee")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WtFee { get; set; }

        [NotMapped]
        [Obsolete("Use property 'WtFee' instead.", true)]
        public virtual decimal _wt_fee { get;set; }


        /// <summary>
        ///  (WtGee)
        /// </summary>
        [Column("wt_gee")]
        [Display(Name = "Wt_gee")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WtGee { get; set; }

        [NotMapped]
        [Obsolete("Use property 'WtGee' instead.", true)]
        public virtual decimal _wt_gee { get;set; }


        /// <summary>
        ///  (WtSee)
        /// </summary>
        [Column("wt_see")]
        [Display(Name = "Wt_see")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WtSee { get; set; }

        [NotMapped]
        [Obsolete("Use property 'WtSee' instead.", true)]
        public virtual decimal _wt_see { get;set; }


        /// <summary>
        ///  (WtJer)
        /// </summary>
        [Column("wt_jer")]
        [Display(Name = "Wt_jer")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WtJer { get; set; }

        /// <summary>
        /// WtJer and the columns after it follow the same pattern: a mapped decimal with the -9999
        /// to 99999 Range, then an unmapped alias that cannot be compiled against.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'WtJer' instead.", true)]
        public virtual decimal _wt_jer { get;set; }


        /// <summary>
        ///  (WtJee)
        /// </summary>
        [Column("wt_jee")]
        [Display(Name = "Wt_jee")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WtJee { get; set; }

        [NotMapped]
        [Obsolete("Use property 'WtJee' instead.", true)]
        public virtual decimal _wt_jee { get;set; }


        /// <summary>
        ///  (WtLer)
        /// </summary>
        [Column("wt_ler")]
        [Display(Name = "Wt_ler")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WtLer { get; set; }

        [NotMapped]
        [Obsolete("Use property 'WtLer' instead.", true)]
        public virtual decimal _wt_ler { get;set; }


        /// <summary>
        ///  (WtLee)
        /// </summary>
        [Column("wt_lee")]
        [Display(Name = "Wt_lee")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WtLee { get; set; }

        [NotMapped]
        [Obsolete("Use property 'WtLee' instead.", true)]
        public virtual decimal _wt_lee { get;set; }


        /// <summary>
        ///  (WtZer)
        /// </summary>
        [Column("wt_zer")]
        [Display(Name = "Wt_zer")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WtZer { get; set; }

        [NotMapped]
        [Obsolete("Use property 'WtZer' instead.", true)]
        public virtual decimal _wt_zer { get;set; }


        /// <summary>
        ///  (WtZee)
        /// </summary>
        [Column("wt_zee")]
        [Display(Name = "Wt_zee")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WtZee { get; set; }

        [NotMapped]
        [Obsolete("Use property 'WtZee' instead.", true)]
        public virtual decimal _wt_zee { get;set; }


        /// <summary>
        ///  (WtHer)
        /// </summary>
        [Column("wt_her")]
        [Display(Name = "Wt_her")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WtHer { get; set; }

        [NotMapped]
        [Obsolete("Use property 'WtHer' instead.", true)]
        public virtual decimal _wt_her { get;set; }


        /// <summary>
        ///  (WtHee)
        /// </summary>
        [Column("wt_hee")]
        [Display(Name = "Wt_hee")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WtHee { get; set; }

        [NotMapped]
        [Obsolete("Use property 'WtHee' instead.", true)]
        public virtual decimal _wt_hee { get;set; }


        /// <summary>
        ///  (WtIer)
        /// </summary>
        [Column("wt_ier")]
        [Display(Name = "Wt_ier")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WtIer { get; set; }

        [NotMapped]
        [Obsolete("Use property 'WtIer' instead.", true)]
        public virtual decimal _wt_ier { get;set; }


        /// <summary>
        ///  (WtIee)
        /// </summary>
        [Column("wt_iee")]
        [Display(Name = "Wt_iee")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WtIee { get; set; }

        [NotMapped]
        [Obsolete("Use property 'WtIee' instead.", true)]
        public virtual decimal _wt_iee { get;set; }


        /// <summary>
        ///  (WtMer)
        /// </summary>
        [Column("wt_mer")]
        [Display(Name = "Wt_mer")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WtMer { get; set; }

        [NotMapped]
        [Obsolete("Use property 'WtMer' instead.", true)]
        public virtual decimal _wt_mer { get;set; }


        /// <summary>
        ///  (WtMee)
        /// </summary>
        [Column("wt_mee")]
        [Display(Name = "Wt_mee")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WtMee { get; set; }

        [NotMapped]
        [Obsolete("Use property 'WtMee' instead.", true)]
        public virtual decimal _wt_mee { get;set; }


        /// <summary>
        ///  (WtVer)
        /// </summary>
        [Column("wt_ver")]
        [Display(Name = "Wt_ver")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WtVer { get; set; }

        [NotMapped]
        [Obsolete("Use property 'WtVer' instead.", true)]
        public virtual decimal _wt_ver { get;set; }


        /// <summary>
        ///  (WtVee)
        /// </summary>
        [Column("wt_vee")]
        [Display(Name = "Wt_vee")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WtVee { get; set; }

        [NotMapped]
        [Obsolete("Use property 'WtVee' instead.", true)]
        public virtual decimal _wt_vee { get;set; }


        /// <summary>
        ///  (WtNer)
        /// </summary>
        [Column("wt_ner")]
        [Display(Name = "Wt_ner")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WtNer { get; set; }

        [NotMapped]
        [Obsolete("Use property 'WtNer' instead.", true)]
        public virtual decimal _wt_ner { get;set; }


        /// <summary>
        ///  (WtNee)
        /// </summary>
        [Column("wt_nee")]
        [Display(Name = "Wt_nee")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WtNee { get; set; }

        [NotMapped]
        [Obsolete("Use property 'WtNee' instead.", true)]
        public virtual decimal _wt_nee { get;set; }


        /// <summary>
        ///  (WtKer)
        /// </summary>
        [Column("wt_ker")]
        [Display(Name = "Wt_ker")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WtKer { get; set; }

        [NotMapped]
        [Obsolete("Use property 'WtKer' instead.", true)]
        public virtual decimal _wt_ker { get;set; }


        /// <summary>
        ///  (WtKee)
        /// </summary>
        [Column("wt_kee")]
        [Display(Name = "Wt_kee")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WtKee { get; set; }

        /// <summary>
        /// WtKee is the last Wt column; the remaining mapped properties are the two dates and the
        /// status code, none of which has a Range.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'WtKee' instead.", true)]
        public virtual decimal _wt_kee { get;set; }


        /// <summary>
        ///  (RecordCreationDate)
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        /// <summary>
        /// RecordCreationDate carries OperaRequired with the date data type. SetDefaultValues fills
        /// it, while the parameterless constructor leaves it at DateTime.MinValue.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get;set; }


        /// <summary>
        ///  (RecordLastModifiedDate)
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        /// <summary>
        /// RecordLastModifiedDate is set only by SetDefaultValues in this class. No setter here
        /// refreshes it on later edits, and Into does not copy it.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get;set; }


        /// <summary>
        ///  (RecordStatus)
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        /// <summary>
        /// RecordStatus is the stored code behind RecordStatusType. Its OperaRequired attribute is
        /// typed as a small integer, matching the short property.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get;set; }


        /// <remarks>
        /// Calculated column.  
        /// </remarks>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            // Maps the stored code to the enum: 1 is Active, 2 is Deleted and 3 is Transaction.
            // Any other value, including the 0 left by the parameterless constructor, yields
            // UnknownType.
            get { 
                                // The codes are local variables, so the numbers used here, in
                                // SetDefaultValues and in the setter below have to be kept in step
                                // by hand.
                                short Active = 1;
                short Deleted = 2;
                short Transaction = 3;

                if (this.RecordStatus == Active)
                    return RecordStatusTypes.Active;
                else if (this.RecordStatus == Deleted)
                    return RecordStatusTypes.Deleted;
                else if (this.RecordStatus == Transaction)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            // Only Active and Deleted are written back. Assigning Transaction or UnknownType
            // leaves RecordStatus unchanged, so code 3 can only be set through RecordStatus itself
            // or copied in by Into.
            set { 
                switch (value)
                {
                    // Writes 1, the same code SetDefaultValues uses for a new record.
                    case RecordStatusTypes.Active: this.RecordStatus = 1; break;
                    case RecordStatusTypes.Deleted: this.RecordStatus = 2; break;
                }
            }
        }


        /// <summary>
        /// Fluent request that holds one source entity plus optional include and exclude lists. The
        /// lists are consulted only when Into runs, and each call to Into or
        /// AsPayrollNationalInsuranceRateBand applies them afresh.
        /// </summary>
        public class PayrollNationalInsuranceRateBandCopyRecordRequest
        {
            /// <summary>
            /// The source of every value Into writes. It is held by reference and read at copy
            /// time, so later edits to the source show up in later copies.
            /// </summary>
            private PayrollNationalInsuranceRateBand ParentEntity { get; set; }
            private PayrollNationalInsuranceRateBand TemplateSalesAccount { get; set; }
            /// <summary>
            /// When the list is empty, every field passes the include test. Once it holds any
            /// member, only the listed fields pass.
            /// </summary>
            private List<PayrollNationalInsuranceRateBand.Fields> IncludedFields { get; set; } = new List<PayrollNationalInsuranceRateBand.Fields>();
            /// <summary>
            /// Checked first in Into: a field listed here is never copied, even if it is also in
            /// the include list.
            /// </summary>
            private List<PayrollNationalInsuranceRateBand.Fields> ExcludedFields { get; set; } = new List<PayrollNationalInsuranceRateBand.Fields>();

            public PayrollNationalInsuranceRateBandCopyRecordRequest(PayrollNationalInsuranceRateBand entity)
            {
                // Only the source is captured; no values are read from it until Into runs.
                this.ParentEntity = entity;
            }

            /// <summary>
            /// Replaces the include list instead of adding to it. The params array becomes the list
            /// and the first argument is appended last, so WithFields(WtAee, WtBee) yields [WtBee,
            /// WtAee]. A second call discards the fields from the first call. Order does not
            /// matter, because Into only tests membership.
            /// </summary>
            public PayrollNationalInsuranceRateBandCopyRecordRequest WithFields(PayrollNationalInsuranceRateBand.Fields field, params PayrollNationalInsuranceRateBand.Fields[] fields)
            {
                this.IncludedFields = fields.ToList();
                this.IncludedFields.Add(field);

                // Returns the same request, so ExceptFields and then Into or
                // AsPayrollNationalInsuranceRateBand can be chained onto it.
                return this;
            }

            /// <summary>
            /// Same replace-then-append behaviour as WithFields, applied to the exclude list.
            /// Calling ExceptFields(WtAer) and then ExceptFields(WtBer) leaves only WtBer excluded.
            /// </summary>
            public PayrollNationalInsuranceRateBandCopyRecordRequest ExceptFields(PayrollNationalInsuranceRateBand.Fields field, params PayrollNationalInsuranceRateBand.Fields[] fields)
            {
                this.ExcludedFields = fields.ToList();
                this.ExcludedFields.Add(field);

                // Returning the request lets WithFields and ExceptFields be combined in either
                // order, since each one only touches its own list.
                return this;
            }

            /// <summary>
            /// Writes the selected source values into template in place. Unselected properties,
            /// both dates and the record id of template keep whatever they held. Every branch uses
            /// the same rule: copy when the field is not excluded and the include list is empty or
            /// contains it.
            /// </summary>
            public void Into(PayrollNationalInsuranceRateBand template)
            {
                // Worked case: WithFields(WtAee, WtAer) followed by ExceptFields(WtAer).
                // RecordStatus fails the include test and is skipped. WtAee passes and is copied.
                // WtAer is skipped, because the exclusion check comes first and wins.
                if (!(ExcludedFields.Contains(PayrollNationalInsuranceRateBand.Fields.RecordStatus)) && (IncludedFields.Count() == 0 || IncludedFields.Contains(PayrollNationalInsuranceRateBand.Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;

                // Each Contains call scans its list, so a request with many listed fields repeats
                // that scan in every branch below.
                if (!(ExcludedFields.Contains(PayrollNationalInsuranceRateBand.Fields.WtAee)) && (IncludedFields.Count() == 0 || IncludedFields.Contains(PayrollNationalInsuranceRateBand.Fields.WtAee)))
                    template.WtAee = ParentEntity.WtAee;

                if (!(ExcludedFields.Contains(PayrollNationalInsuranceRateBand.Fields.WtAer)) && (IncludedFields.Count() == 0 || IncludedFields.Contains(PayrollNationalInsuranceRateBand.Fields.WtAer)))
                    template.WtAer = ParentEntity.WtAer;

                if (!(ExcludedFields.Contains(PayrollNationalInsuranceRateBand.Fields.WtAnnual)) && (IncludedFields.Count() == 0 || IncludedFields.Contains(PayrollNationalInsuranceRateBand.Fields.WtAnnual)))
                    template.WtAnnual = ParentEntity.WtAnnual;

                if (!(ExcludedFields.Contains(PayrollNationalInsuranceRateBand.Fields.WtBee)) && (IncludedFields.Count() == 0 || IncludedFields.Contains(PayrollNationalInsuranceRateBand.Fields.WtBee)))
                    template.WtBee = ParentEntity.WtBee;

                if (!(ExcludedFields.Contains(PayrollNationalInsuranceRateBand.Fields.WtBer)) && (IncludedFields.Count() == 0 || IncludedFields.Contains(PayrollNationalInsuranceRateBand.Fields.WtBer)))
                    template.WtBer = ParentEntity.WtBer;

                if (!(ExcludedFields.Contains(PayrollNationalInsuranceRateBand.Fields.WtCee)) && (IncludedFields.Count() == 0 || IncludedFields.Contains(PayrollNationalInsuranceRateBand.Fields.WtCee)))
                    template.WtCee = ParentEntity.WtCee;

                if (!(ExcludedFields.Contains(PayrollNationalInsuranceRateBand.Fields.WtCer)) && (IncludedFields.Count() == 0 || IncludedFields.Contains(PayrollNationalInsuranceRateBand.Fields.WtCer)))
                    template.WtCer = ParentEntity.WtCer;

                if (!(ExcludedFields.Contains(PayrollNationalInsuranceRateBand.Fields.WtDee)) && (IncludedFields.Count() == 0 || IncludedFields.Contains(PayrollNationalInsuranceRateBand.Fields.WtDee)))
                    template.WtDee = ParentEntity.WtDee;

                if (!(ExcludedFields.Contains(PayrollNationalInsuranceRateBand.Fields.WtDer)) && (IncludedFields.Count() == 0 || IncludedFields.Contains(PayrollNationalInsuranceRateBand.Fields.WtDer)))
                    template.WtDer = ParentEntity.WtDer;

                if (!(ExcludedFields.Contains(PayrollNationalInsuranceRateBand.Fields.WtEee)) && (IncludedFields.Count() == 0 || IncludedFields.Contains(PayrollNationalInsuranceRateBand.Fields.WtEee)))
                    template.WtEee = ParentEntity.WtEee;

                if (!(ExcludedFields.Contains(PayrollNationalInsuranceRateBand.Fields.WtEer)) && (IncludedFields.Count() == 0 || IncludedFields.Contains(PayrollNationalInsuranceRateBand.Fields.WtEer)))
                    template.WtEer = ParentEntity.WtEer;

                if (!(ExcludedFields.Contains(PayrollNationalInsuranceRateBand.Fields.WtFee)) && (IncludedFields.Count() == 0 || IncludedFields.Contains(PayrollNationalInsuranceRateBand.Fields.WtFee)))
                    template.WtFee = ParentEntity.WtFee;

                if (!(ExcludedFields.Contains(PayrollNationalInsuranceRateBand.Fields.WtFer)) && (IncludedFields.Count() == 0 || IncludedFields.Contains(PayrollNationalInsuranceRateBand.Fields.WtFer)))
                    template.WtFer = ParentEntity.WtFer;

                if (!(ExcludedFields.Contains(PayrollNationalInsuranceRateBand.Fields.WtGee)) && (IncludedFields.Count() == 0 || IncludedFields.Contains(PayrollNationalInsuranceRateBand.Fields.WtGee)))
                    template.WtGee = ParentEntity.WtGee;

                if (!(ExcludedFields.Contains(PayrollNationalInsuranceRateBand.Fields.WtGer)) && (IncludedFields.Count() == 0 || IncludedFields.Contains(PayrollNationalInsuranceRateBand.Fields.WtGer)))
                    template.WtGer = ParentEntity.WtGer;

                if (!(ExcludedFields.Contains(PayrollNationalInsuranceRateBand.Fields.WtHee)) && (IncludedFields.Count() == 0 || IncludedFields.Contains(PayrollNationalInsuranceRateBand.Fields.WtHee)))
                    template.WtHee = ParentEntity.WtHee;

                if (!(ExcludedFields.Contains(PayrollNationalInsuranceRateBand.Fields.WtHer)) && (IncludedFields.Count() == 0 || IncludedFields.Contains(PayrollNationalInsuranceRateBand.Fields.WtHer)))
                    template.WtHer = ParentEntity.WtHer;

                if (!(ExcludedFields.Contains(PayrollNationalInsuranceRateBand.Fields.WtIee)) && (IncludedFields.Count() == 0 || IncludedFields.Contains(PayrollNationalInsuranceRateBand.Fields.WtIee)))
                    template.WtIee = ParentEntity.WtIee;

                if (!(ExcludedFields.Contains(PayrollNationalInsuranceRateBand.Fields.WtIer)) && (IncludedFields.Count() == 0 || IncludedFields.Contains(PayrollNationalInsuranceRateBand.Fields.WtIer)))
                    template.WtIer = ParentEntity.WtIer;

                if (!(ExcludedFields.Contains(PayrollNationalInsuranceRateBand.Fields.WtJee)) && (IncludedFields.Count() == 0 || IncludedFields.Contains(PayrollNationalInsuranceRateBand.Fields.WtJee)))
                    template.WtJee = ParentEntity.WtJee;

                if (!(ExcludedFields.Contains(PayrollNationalInsuranceRateBand.Fields.WtJer)) && (IncludedFields.Count() == 0 || IncludedFields.Contains(PayrollNationalInsuranceRateBand.Fields.WtJer)))
                    template.WtJer = ParentEntity.WtJer;

                if (!(ExcludedFields.Contains(PayrollNationalInsuranceRateBand.Fields.WtKee)) && (IncludedFields.Count() == 0 || IncludedFields.Contains(PayrollNationalInsuranceRateBand.Fields.WtKee)))
                    template.WtKee = ParentEntity.WtKee;

                if (!(ExcludedFields.Contains(PayrollNationalInsuranceRateBand.Fields.WtKer)) && (IncludedFields.Count() == 0 || IncludedFields.Contains(PayrollNationalInsuranceRateBand.Fields.WtKer)))
                    template.WtKer = ParentEntity.WtKer;

                if (!(ExcludedFields.Contains(PayrollNationalInsuranceRateBand.Fields.WtLee)) && (IncludedFields.Count() == 0 || IncludedFields.Contains(PayrollNationalInsuranceRateBand.Fields.WtLee)))
                    template.WtLee = ParentEntity.WtLee;

                if (!(ExcludedFields.Contains(PayrollNationalInsuranceRateBand.Fields.WtLer)) && (IncludedFields.Count() == 0 || IncludedFields.Contains(PayrollNationalInsuranceRateBand.Fields.WtLer)))
                    template.WtLer = ParentEntity.WtLer;

                if (!(ExcludedFields.Contains(PayrollNationalInsuranceRateBand.Fields.WtMee)) && (IncludedFields.Count() == 0 || IncludedFields.Contains(PayrollNationalInsuranceRateBand.Fields.WtMee)))
                    template.WtMee = ParentEntity.WtMee;

                if (!(ExcludedFields.Contains(PayrollNationalInsuranceRateBand.Fields.WtMer)) && (IncludedFields.Count() == 0 || IncludedFields.Contains(PayrollNationalInsuranceRateBand.Fields.WtMer)))
                    template.WtMer = ParentEntity.WtMer;

                // WtMonthly sits among the rate columns in alphabetical order, matching its place
                // in the Fields enum, and is copied under the same rule as the others.
                if (!(ExcludedFields.Contains(PayrollNationalInsuranceRateBand.Fields.WtMonthly)) && (IncludedFields.Count() == 0 || IncludedFields.Contains(PayrollNationalInsuranceRateBand.Fields.WtMonthly)))
                    template.WtMonthly = ParentEntity.WtMonthly;

                if (!(ExcludedFields.Contains(PayrollNationalInsuranceRateBand.Fields.WtNee)) && (IncludedFields.Count() == 0 || IncludedFields.Contains(PayrollNationalInsuranceRateBand.Fields.WtNee)))
                    template.WtNee = ParentEntity.WtNee;

                if (!(ExcludedFields.Contains(PayrollNationalInsuranceRateBand.Fields.WtNer)) && (IncludedFields.Count() == 0 || IncludedFields.Contains(PayrollNationalInsuranceRateBand.Fields.WtNer)))
                    template.WtNer = ParentEntity.WtNer;

                // WtNumber is copied like the rate columns. A request with no lists therefore
                // gives the target the source's WtNumber too, so exclude it when the template must
                // keep its own.
                if (!(ExcludedFields.Contains(PayrollNationalInsuranceRateBand.Fields.WtNumber)) && (IncludedFields.Count() == 0 || IncludedFields.Contains(PayrollNationalInsuranceRateBand.Fields.WtNumber)))
                    template.WtNumber = ParentEntity.WtNumber;

                if (!(ExcludedFields.Contains(PayrollNationalInsuranceRateBand.Fields.WtSee)) && (IncludedFields.Count() == 0 || IncludedFields.Contains(PayrollNationalInsuranceRateBand.Fields.WtSee)))
                    template.WtSee = ParentEntity.WtSee;

                if (!(ExcludedFields.Contains(PayrollNationalInsuranceRateBand.Fields.WtSer)) && (IncludedFields.Count() == 0 || IncludedFields.Contains(PayrollNationalInsuranceRateBand.Fields.WtSer)))
                    template.WtSer = ParentEntity.WtSer;

                if (!(ExcludedFields.Contains(PayrollNationalInsuranceRateBand.Fields.WtVee)) && (IncludedFields.Count() == 0 || IncludedFields.Contains(PayrollNationalInsuranceRateBand.Fields.WtVee)))
                    template.WtVee = ParentEntity.WtVee;

                if (!(ExcludedFields.Contains(PayrollNationalInsuranceRateBand.Fields.WtVer)) && (IncludedFields.Count() == 0 || IncludedFields.Contains(PayrollNationalInsuranceRateBand.Fields.WtVer)))
                    template.WtVer = ParentEntity.WtVer;

                if (!(ExcludedFields.Contains(PayrollNationalInsuranceRateBand.Fields.WtWeekly)) && (IncludedFields.Count() == 0 || IncludedFields.Contains(PayrollNationalInsuranceRateBand.Fields.WtWeekly)))
                    template.WtWeekly = ParentEntity.WtWeekly;

                if (!(ExcludedFields.Contains(PayrollNationalInsuranceRateBand.Fields.WtZee)) && (IncludedFields.Count() == 0 || IncludedFields.Contains(PayrollNationalInsuranceRateBand.Fields.WtZee)))
                    template.WtZee = ParentEntity.WtZee;

                // This is the last branch. Any column added to the class needs both a Fields
                // member and a branch here, or Into will never copy it.
                if (!(ExcludedFields.Contains(PayrollNationalInsuranceRateBand.Fields.WtZer)) && (IncludedFields.Count() == 0 || IncludedFields.Contains(PayrollNationalInsuranceRateBand.Fields.WtZer)))
                    template.WtZer = ParentEntity.WtZer;
            }

            /// <summary>
            /// Builds a new target and fills it through Into. When the source has a context, the
            /// target comes from that context's factory, called with initialiseValues false and
            /// initialiseRecordId true. When it has none, a parameterless instance is used, which
            /// has no new record id and default dates.
            /// </summary>
            public PayrollNationalInsuranceRateBand AsPayrollNationalInsuranceRateBand()
            {
                // The cast requires the source's context to be a SystemDatabase; any other context
                // type makes the cast throw InvalidCastException.
                var template = this.ParentEntity.ParentContext != null ? ((SystemDatabase)this.ParentEntity.ParentContext).GetNewPayrollNationalInsuranceRateBand(initialiseValues: false, initialiseRecordId: true) : new PayrollNationalInsuranceRateBand();

                // Into decides which fields reach the new object. With ExceptFields(RecordStatus),
                // for example, the result keeps whatever status the factory or the constructor
                // gave it.
                this.Into(template);

                // The result has not been saved or attached by anything shown in this method; the
                // caller decides what to do with it.
                return template;
            }
        }

        /// <summary>
        /// Names every value Into can copy. The dates have no member, so no request can select
        /// them. The members list RecordStatus and then the Wt columns alphabetically, in the same
        /// order as the branches in Into, though Into matches by membership and does not rely on
        /// this order.
        /// </summary>
        public enum Fields
        {
            /// <summary>
            /// The only status member. It copies the raw short, so a source holding 3 gives the
            /// target 3 even though the RecordStatusType setter cannot write that code.
            /// </summary>
            RecordStatus,
            WtAee,
            WtAer,
            WtAnnual,
            WtBee,
            WtBer,
            WtCee,
            WtCer,
            WtDee,
            WtDer,
            WtEee,
            WtEer,
            WtFee,
            WtFer,
            WtGee,
            WtGer,
            WtHee,
            WtHer,
            WtIee,
            WtIer,
            WtJee,
            WtJer,
            WtKee,
            WtKer,
            WtLee,
            WtLer,
            WtMee,
            WtMer,
            WtMonthly,
            WtNee,
            WtNer,
            /// <summary>
            /// WtNumber's Range of -9 to 99 still applies to the target, but Into writes values
            /// without running any validation.
            /// </summary>
            WtNumber,
            WtSee,
            WtSer,
            WtVee,
            WtVer,
            WtWeekly,
            WtZee,
            /// <summary>
            /// Adding a member here without a matching branch in Into makes WithFields or
            /// ExceptFields accept it while Into ignores it.
            /// </summary>
            WtZer
        }
    }
}
