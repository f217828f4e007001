using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using System;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// A data-centric view of the 'wname' table in the company database
    /// </summary>
    public partial class PayrollEmployee : CoreModelClass
    {
        /// <summary>
        /// wl_PyAftSt
        /// Property description: Payrule=
        /// </summary>
        [Column("wl_pyaftst")]
        [Display(Name = "Pay After Stat Ded TP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal PayAfterStatDedThisPeriod
        {
            // Range is checked only when the object goes through DataAnnotations validation.
            // Assigning the property directly, or saving it through Entity Framework, does not
            // enforce it. The bounds are uneven: -999999999 has nine digits because the minus sign
            // takes up one character of the same width as 9999999999, which has ten digits.
            get;
            set;
        }

        /// <summary>
        /// wl_pyaftst
        /// Type: decimal
        /// Helper property to provide compatibility with legacy code
        /// </summary>
        [Obsolete("Use property 'PayAfterStatDedThisPeriod' instead.", true)]
        [NotMapped]
        public virtual decimal _wl_pyaftst
        {
            // Obsolete with error set to true makes any use of this alias a compile error. It
            // survives only so legacy names still resolve to a clear message. It is an independent
            // auto-property, not a pass-through, so a value set here never reaches
            // PayAfterStatDedThisPeriod or the database.
            get;
            set;
        }

        /// <summary>
        /// wn_TotBft
        /// Property description: Payrule=0;File=wname
        /// </summary>
        [Column("wn_totbft")]
        [Display(Name = "Benf. Taxed TD")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal BenfTaxedToDate
        {
            // This is the to-date figure. BenfTaxedToDateThisPeriod holds the to-date figure
            // including the current period, so the two sit in separate columns (wn_ versus wl_)
            // and one is not derived from the other in this class.
            get;
            set;
        }

        /// <summary>
        /// wn_totbft
        /// Type: decimal
        /// Helper property to provide compatibility with legacy code
        /// </summary>
        [Obsolete("Use property 'BenfTaxedToDate' instead.", true)]
        [NotMapped]
        public virtual decimal _wn_totbft
        {
            // This alias is NotMapped and stores its own value. Reading it would never reflect
            // BenfTaxedToDate, and compile-time Obsolete(true) blocks any such read anyway.
            get;
            set;
        }

        /// <summary>
        /// wl_TotBft
        /// Property description: Payrule=w_BnfTsTP(r,n,w_PayDate)
        /// </summary>
        [Column("wl_totbft")]
        [Display(Name = "Benf. Taxed TDTP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal BenfTaxedToDateThisPeriod
        {
            // This value is only stored here. Any pay rule that produces it runs outside this
            // class.
            get;
            set;
        }

        /// <summary>
        /// wl_totbft
        /// Type: decimal
        /// Helper property to provide compatibility with legacy code
        /// </summary>
        [Obsolete("Use property 'BenfTaxedToDateThisPeriod' instead.", true)]
        [NotMapped]
        public virtual decimal _wl_totbft
        {
            get;
            set;
        }

        /// <summary>
        /// wn_totnnpn
        /// Property description: Payrule=Non Net Pay PcPn &lt;&lt;Non netpay pension&gt;&gt;
        /// </summary>
        [Column("wn_totnnpn")]
        [Display(Name = "Not Net Pay Pen TD")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal NotNetPayPenToDate
        {
            // The to-date and this-period (wl_totnnpn) pension totals are separate columns.
            // Keeping them consistent is left to the payroll logic, not this model.
            get;
            set;
        }

        /// <summary>
        /// wn_totnnpn
        /// Type: decimal
        /// Helper property to provide compatibility with legacy code
        /// </summary>
        [Obsolete("Use property 'NotNetPayPenToDate' instead.", true)]
        [NotMapped]
        public virtual decimal _wn_totnnpn
        {
            get;
            set;
        }

        /// <summary>
        /// wl_totnnpn
        /// Property description: Payrule=w_NnpnTP_Pn(r,n,m,w_PayDate)
        /// </summary>
        [Column("wl_totnnpn")]
        [Display(Name = "Not Net Pay Pen TDTP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal NotNetPayPenToDateThisPeriod
        {
            // These decimal fields hold no precision or scale attribute here, so the column type
            // alone decides rounding on save.
            get;
            set;
        }

        /// <summary>
        /// wl_totnnpn
        /// Type: decimal
        /// Helper property to provide compatibility with legacy code
        /// </summary>
        [Obsolete("Use property 'NotNetPayPenToDateThisPeriod' instead.", true)]
        [NotMapped]
        public virtual decimal _wl_totnnpn
        {
            get;
            set;
        }

        /// <summary>
        /// wl_nnpn
        /// Property description: Payrule=Non Net Pay &lt;&lt;netpay&gt;&gt;
        /// </summary>
        [Column("wl_nnpn")]
        [Display(Name = "Not Net Pay Pen TP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal NotNetPayPenThisPeriod
        {
            // The this-period value lives in wl_nnpn. Changing one of the three not-net-pay
            // pension columns does not update the others.
            get;
            set;
        }

        /// <summary>
        /// wl_nnpn
        /// Type: decimal
        /// Helper property to provide compatibility with legacy code
        /// </summary>
        [Obsolete("Use property 'NotNetPayPenThisPeriod' instead.", true)]
        [NotMapped]
        public virtual decimal _wl_nnpn
        {
            get;
            set;
        }

        /// <summary>
        /// wl_nintx
        /// Property description: 
        /// </summary>
        [Column("wl_nintx")]
        [Display(Name = "NI Only Items")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal NiOnlyItems
        {
            // There is no description. The display name is the only meaning given, and this field
            // is range-checked like the other money fields.
            get;
            set;
        }

        /// <summary>
        /// wl_nintx
        /// Type: decimal
        /// Helper property to provide compatibility with legacy code
        /// </summary>
        [Obsolete("Use property 'NiOnlyItems' instead.", true)]
        [NotMapped]
        public virtual decimal _wl_nintx
        {
            get;
            set;
        }

        /// <summary>
        /// wn_UnpAbs
        /// Property description: 
        /// </summary>
        [Column("wn_unpabs")]
        [Display(Name = "Unpaid Absence")]
        public virtual bool UnpaidAbsence
        {
            // bool is non-nullable, so an unset flag reads as false. A row whose column is null
            // cannot be represented by this type.
            get;
            set;
        }

        /// <summary>
        /// wn_unpabs
        /// Type: bool
        /// Helper property to provide compatibility with legacy code
        /// </summary>
        [Obsolete("Use property 'UnpaidAbsence' instead.", true)]
        [NotMapped]
        public virtual bool _wn_unpabs
        {
            get;
            set;
        }

        /// <summary>
        /// wn_FPSS
        /// Property description: 
        /// </summary>
        [Column("wn_fpss")]
        [Display(Name = "1st FPS Submitted")]
        public virtual bool FirstFpsSubmitted
        {
            // Like every bool here, this defaults to false on a new object until it is set.
            get;
            set;
        }

        /// <summary>
        /// wn_fpss
        /// Type: bool
        /// Helper property to provide compatibility with legacy code
        /// </summary>
        [Obsolete("Use property 'FirstFpsSubmitted' instead.", true)]
        [NotMapped]
        public virtual bool _wn_fpss
        {
            get;
            set;
        }

        /// <summary>
        /// wn_PyNoNi
        /// Property description: 
        /// </summary>
        [Column("wn_pynoni")]
        [Display(Name = "Pen. Pay to Non-Indv")]
        public virtual bool PensionPayToNonIndv
        {
            // The aliases in this class are declared virtual yet carry no mapping. Overriding them
            // in a proxy or subclass has no effect on persistence.
            get;
            set;
        }

        /// <summary>
        /// wn_pynoni
        /// Type: bool
        /// Helper property to provide compatibility with legacy code
        /// </summary>
        [Obsolete("Use property 'PensionPayToNonIndv' instead.", true)]
        [NotMapped]
        public virtual bool _wn_pynoni
        {
            get;
            set;
        }

        /// <summary>
        /// wn_OccPen
        /// Property description: 
        /// </summary>
        [Column("wn_occpen")]
        [Display(Name = "Occ. Pen or Annuity")]
        public virtual bool OccPenOrAnnuity
        {
            // This flag is a non-nullable bool, so an unset value reads as false.
            get;
            set;
        }

        /// <summary>
        /// wn_occpen
        /// Type: bool
        /// Helper property to provide compatibility with legacy code
        /// </summary>
        [Obsolete("Use property 'OccPenOrAnnuity' instead.", true)]
        [NotMapped]
        public virtual bool _wn_occpen
        {
            get;
            set;
        }

        /// <summary>
        /// wl_TrvPym
        /// Property description: Payrule=w_TotAuthP(r,n,m,w_PayDate,@FiTx)
        /// </summary>
        [Column("wl_trvpym")]
        [Display(Name = "Total Triv. Comm. Pay TP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal TotalTrivCommPayThisPeriod
        {
            // This value is only stored here. Any pay rule that produces it runs outside this
            // class.
            get;
            set;
        }

        /// <summary>
        /// wl_trvpym
        /// Type: decimal
        /// Helper property to provide compatibility with legacy code
        /// </summary>
        [Obsolete("Use property 'TotalTrivCommPayThisPeriod' instead.", true)]
        [NotMapped]
        public virtual decimal _wl_trvpym
        {
            get;
            set;
        }

        /// <summary>
        /// wn_PssPy
        /// Property description: 
        /// </summary>
        [Column("wn_psspy")]
        [Display(Name = "PSS Payslip Only")]
        public virtual bool PssPayslipOnly
        {
            // This flag is a non-nullable bool, so an unset value reads as false.
            get;
            set;
        }

        /// <summary>
        /// wn_psspy
        /// Type: bool
        /// Helper property to provide compatibility with legacy code
        /// </summary>
        [Obsolete("Use property 'PssPayslipOnly' instead.", true)]
        [NotMapped]
        public virtual bool _wn_psspy
        {
            get;
            set;
        }

        /// <summary>
        /// wn_PssDept
        /// Property description: 
        /// </summary>
        [Column("wn_pssdept")]
        [Display(Name = "PWX Department Code")]
        public virtual string PwxDepartmentCode
        {
            // Strings carry no length or required attribute. Null, empty and overlong values all
            // pass DataAnnotations validation here.
            get;
            set;
        }

        /// <summary>
        /// wn_pssdept
        /// Type: string
        /// Helper property to provide compatibility with legacy code
        /// </summary>
        [Obsolete("Use property 'PwxDepartmentCode' instead.", true)]
        [NotMapped]
        public virtual string _wn_pssdept
        {
            get;
            set;
        }

        /// <summary>
        /// pwxid
        /// Property description: 
        /// </summary>
        [Column("pwxid")]
        [Display(Name = "PWX Unique ID")]
        public virtual string PwxUniqueId
        {
            // This column name has no prefix, unlike the wn_ and wl_ columns. The Column attribute
            // is what ties it to the table, so renaming the property is harmless but changing the
            // attribute is not.
            get;
            set;
        }

        /// <summary>
        /// pwxid
        /// Type: string
        /// Helper property to provide compatibility with legacy code
        /// </summary>
        [Obsolete("Use property 'PwxUniqueId' instead.", true)]
        [NotMapped]
        public virtual string _pwxid
        {
            get;
            set;
        }

        /// <summary>
        /// wn_LateRsn
        /// Property description: 
        /// </summary>
        [Column("wn_latersn")]
        [Display(Name = "Late PAYE Reason")]
        public virtual string LatePayeReason
        {
            // This string has no length check. Anything the column cannot hold will fail only when
            // the database writes it.
            get;
            set;
        }

        /// <summary>
        /// wn_latersn
        /// Type: string
        /// Helper property to provide compatibility with legacy code
        /// </summary>
        [Obsolete("Use property 'LatePayeReason' instead.", true)]
        [NotMapped]
        public virtual string _wn_latersn
        {
            get;
            set;
        }

        /// <summary>
        /// wn_FlexPen
        /// Property description: 
        /// </summary>
        [Column("wn_flexpen")]
        [Display(Name = "Flex. Pen. Access")]
        public virtual bool FlexPensionAccess
        {
            // This flag is a non-nullable bool, so an unset value reads as false.
            get;
            set;
        }

        /// <summary>
        /// wn_flexpen
        /// Type: bool
        /// Helper property to provide compatibility with legacy code
        /// </summary>
        [Obsolete("Use property 'FlexPensionAccess' instead.", true)]
        [NotMapped]
        public virtual bool _wn_flexpen
        {
            get;
            set;
        }

        /// <summary>
        /// wn_Slflag2
        /// Property description: 
        /// </summary>
        [Column("wn_slflag2")]
        [Display(Name = "Student Loan Plan 2")]
        public virtual bool StudentLoanPlan2
        {
            // Each student loan plan has its own independent flag: plan 2, plan 4 and plan 5.
            // Nothing in this model stops several from being set at once.
            get;
            set;
        }

        /// <summary>
        /// wn_slflag2
        /// Type: bool
        /// Helper property to provide compatibility with legacy code
        /// </summary>
        [Obsolete("Use property 'StudentLoanPlan2' instead.", true)]
        [NotMapped]
        public virtual bool _wn_slflag2
        {
            get;
            set;
        }

        /// <summary>
        /// wn_pendb
        /// Property description: 
        /// </summary>
        [Column("wn_pendb")]
        [Display(Name = "Pen. Death Benefit")]
        public virtual bool PensionDeathBenefit
        {
            // This flag is a non-nullable bool, so an unset value reads as false.
            get;
            set;
        }

        /// <summary>
        /// wn_pendb
        /// Type: bool
        /// Helper property to provide compatibility with legacy code
        /// </summary>
        [Obsolete("Use property 'PensionDeathBenefit' instead.", true)]
        [NotMapped]
        public virtual bool _wn_pendb
        {
            get;
            set;
        }

        /// <summary>
        /// wn_pwxretn
        /// Property description: 
        /// </summary>
        [Column("wn_pwxretn")]
        [Display(Name = "PSS retain indicator")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal PssRetainIndicator
        {
            // The range 0 to 9 allows one digit, but the type is decimal. A value such as 2.5
            // still passes the Range check.
            get;
            set;
        }

        /// <summary>
        /// wn_pwxretn
        /// Type: decimal
        /// Helper property to provide compatibility with legacy code
        /// </summary>
        [Obsolete("Use property 'PssRetainIndicator' instead.", true)]
        [NotMapped]
        public virtual decimal _wn_pwxretn
        {
            get;
            set;
        }

        /// <summary>
        /// wn_CntryAd
        /// Property description: 
        /// </summary>
        [Column("wn_cntryad")]
        [Display(Name = "Country of Address")]
        public virtual string CountryOfAddress
        {
            // This string has no length or format check here.
            get;
            set;
        }

        /// <summary>
        /// wn_cntryad
        /// Type: string
        /// Helper property to provide compatibility with legacy code
        /// </summary>
        [Obsolete("Use property 'CountryOfAddress' instead.", true)]
        [NotMapped]
        public virtual string _wn_cntryad
        {
            get;
            set;
        }

        /// <summary>
        /// wn_PensIH
        /// Property description: 
        /// </summary>
        [Column("wn_pensih")]
        [Display(Name = "Pen. Serious Ill Health")]
        public virtual bool PensionSeriousIllHealth
        {
            // This flag is a non-nullable bool, so an unset value reads as false.
            get;
            set;
        }

        /// <summary>
        /// wn_pensih
        /// Type: bool
        /// Helper property to provide compatibility with legacy code
        /// </summary>
        [Obsolete("Use property 'PensionSeriousIllHealth' instead.", true)]
        [NotMapped]
        public virtual bool _wn_pensih
        {
            get;
            set;
        }

        /// <summary>
        /// wn_PlFlag
        /// Property description: 
        /// </summary>
        [Column("wn_plflag")]
        [Display(Name = "Post Grad Loan")]
        public virtual bool PostGradLoan
        {
            // The postgraduate loan flag is independent of the student loan plan flags.
            get;
            set;
        }

        /// <summary>
        /// wn_plflag
        /// Type: bool
        /// Helper property to provide compatibility with legacy code
        /// </summary>
        [Obsolete("Use property 'PostGradLoan' instead.", true)]
        [NotMapped]
        public virtual bool _wn_plflag
        {
            get;
            set;
        }

        /// <summary>
        /// wn_PlBfwd
        /// Property description: 
        /// </summary>
        [Column("wn_plbfwd")]
        [Display(Name = "Post Grad B/Fwd")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal PostGradBroughtForward
        {
            // The brought-forward (wn_), carried-forward (wl_) and this-period (wl_) amounts are
            // separate stored columns. The model does not derive any one of them from the others.
            get;
            set;
        }

        /// <summary>
        /// wn_plbfwd
        /// Type: decimal
        /// Helper property to provide compatibility with legacy code
        /// </summary>
        [Obsolete("Use property 'PostGradBroughtForward' instead.", true)]
        [NotMapped]
        public virtual decimal _wn_plbfwd
        {
            get;
            set;
        }

        /// <summary>
        /// wl_PlCfwd
        /// Property description: 
        /// </summary>
        [Column("wl_plcfwd")]
        [Display(Name = "Post Grad C/fwd")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal PostGradCarryForward
        {
            // This value is stored as given, with no calculation from PostGradBroughtForward or
            // PostGradThisPeriod.
            get;
            set;
        }

        /// <summary>
        /// wl_plcfwd
        /// Type: decimal
        /// Helper property to provide compatibility with legacy code
        /// </summary>
        [Obsolete("Use property 'PostGradCarryForward' instead.", true)]
        [NotMapped]
        public virtual decimal _wl_plcfwd
        {
            get;
            set;
        }

        /// <summary>
        /// wl_PlTP
        /// Property description: 
        /// </summary>
        [Column("wl_pltp")]
        [Display(Name = "Post Grad TP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal PostGradThisPeriod
        {
            // This value is range-checked only when validation runs.
            get;
            set;
        }

        /// <summary>
        /// wl_pltp
        /// Type: decimal
        /// Helper property to provide compatibility with legacy code
        /// </summary>
        [Obsolete("Use property 'PostGradThisPeriod' instead.", true)]
        [NotMapped]
        public virtual decimal _wl_pltp
        {
            get;
            set;
        }

        /// <summary>
        /// wn_SPBP
        /// Property description: 
        /// </summary>
        [Column("wn_spbp")]
        [Display(Name = "SPBP TD")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SpbpToDate
        {
            // The to-date value is in wn_spbp and the to-date-including-this-period value is in
            // wl_spbp.
            get;
            set;
        }

        /// <summary>
        /// wn_spbp
        /// Type: decimal
        /// Helper property to provide compatibility with legacy code
        /// </summary>
        [Obsolete("Use property 'SpbpToDate' instead.", true)]
        [NotMapped]
        public virtual decimal _wn_spbp
        {
            get;
            set;
        }

        /// <summary>
        /// wl_SPBP
        /// Property description: Payrule=
        /// </summary>
        [Column("wl_spbp")]
        [Display(Name = "SPBP TDTP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SpbpToDateThisPeriod
        {
            // The pay rule for this field is empty. The value is only what the caller stores.
            get;
            set;
        }

        /// <summary>
        /// wl_spbp
        /// Type: decimal
        /// Helper property to provide compatibility with legacy code
        /// </summary>
        [Obsolete("Use property 'SpbpToDateThisPeriod' instead.", true)]
        [NotMapped]
        public virtual decimal _wl_spbp
        {
            get;
            set;
        }

        /// <summary>
        /// wn_HolPayD
        /// Property description: 
        /// </summary>
        [Column("wn_holpayd")]
        [Display(Name = "Hol. Avg. Days")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal HolAverageDays
        {
            // The range 0 to 9 allows one digit, yet fractional values within it are still
            // accepted by the Range check on this decimal.
            get;
            set;
        }

        /// <summary>
        /// wn_holpayd
        /// Type: decimal
        /// Helper property to provide compatibility with legacy code
        /// </summary>
        [Obsolete("Use property 'HolAverageDays' instead.", true)]
        [NotMapped]
        public virtual decimal _wn_holpayd
        {
            get;
            set;
        }

        /// <summary>
        /// wn_offpay
        /// Property description: 
        /// </summary>
        [Column("wn_offpay")]
        [Display(Name = "Off-payroll worker")]
        public virtual bool OffPayrollWorker
        {
            // This flag is a non-nullable bool, so an unset value reads as false.
            get;
            set;
        }

        /// <summary>
        /// wn_offpay
        /// Type: bool
        /// Helper property to provide compatibility with legacy code
        /// </summary>
        [Obsolete("Use property 'OffPayrollWorker' instead.", true)]
        [NotMapped]
        public virtual bool _wn_offpay
        {
            get;
            set;
        }

        /// <summary>
        /// wn_Class1a
        /// Property description: 
        /// </summary>
        [Column("wn_class1a")]
        [Display(Name = "Class 1A NIC TD")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Class1aNicToDate
        {
            // The to-date value is in wn_class1a and the to-date-including-this-period value is in
            // wl_class1a.
            get;
            set;
        }

        /// <summary>
        /// wn_class1a
        /// Type: decimal
        /// Helper property to provide compatibility with legacy code
        /// </summary>
        [Obsolete("Use property 'Class1aNicToDate' instead.", true)]
        [NotMapped]
        public virtual decimal _wn_class1a
        {
            get;
            set;
        }

        /// <summary>
        /// wl_Class1a
        /// Property description: Payrule=w_Gross_In(r,n,m,w_PayDate,0)
        /// </summary>
        [Column("wl_class1a")]
        [Display(Name = "Class 1A NIC TDTP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Class1aNicToDateThisPeriod
        {
            // This value is stored only. Any rule producing it runs elsewhere.
            get;
            set;
        }

        /// <summary>
        /// wl_class1a
        /// Type: decimal
        /// Helper property to provide compatibility with legacy code
        /// </summary>
        [Obsolete("Use property 'Class1aNicToDateThisPeriod' instead.", true)]
        [NotMapped]
        public virtual decimal _wl_class1a
        {
            get;
            set;
        }

        /// <summary>
        /// wn_Slflag4
        /// Property description: 
        /// </summary>
        [Column("wn_slflag4")]
        [Display(Name = "Student loan plan 4")]
        public virtual bool StudentLoanPlan4
        {
            // This flag is independent of the other plan flags.
            get;
            set;
        }

        /// <summary>
        /// wn_slflag4
        /// Type: bool
        /// Helper property to provide compatibility with legacy code
        /// </summary>
        [Obsolete("Use property 'StudentLoanPlan4' instead.", true)]
        [NotMapped]
        public virtual bool _wn_slflag4
        {
            get;
            set;
        }

        /// <summary>
        /// wn_DPSChg
        /// Property description: 
        /// </summary>
        [Column("wn_dpschg")]
        [Display(Name = "DPS Change TP")]
        public virtual bool DpsChangeThisPeriod
        {
            // This flag is a non-nullable bool, so an unset value reads as false.
            get;
            set;
        }

        /// <summary>
        /// wn_dpschg
        /// Type: bool
        /// Helper property to provide compatibility with legacy code
        /// </summary>
        [Obsolete("Use property 'DpsChangeThisPeriod' instead.", true)]
        [NotMapped]
        public virtual bool _wn_dpschg
        {
            get;
            set;
        }

        /// <summary>
        /// wn_freep
        /// Property description: 
        /// </summary>
        [Column("wn_freep")]
        [Display(Name = "Freeport Relief")]
        public virtual bool FreeportRelief
        {
            // This relief flag is independent of IzenrRelief.
            get;
            set;
        }

        /// <summary>
        /// wn_freep
        /// Type: bool
        /// Helper property to provide compatibility with legacy code
        /// </summary>
        [Obsolete("Use property 'FreeportRelief' instead.", true)]
        [NotMapped]
        public virtual bool _wn_freep
        {
            get;
            set;
        }

        /// <summary>
        /// wn_aprn
        /// Property description: 
        /// </summary>
        [Column("wn_aprn")]
        [Display(Name = "Apprentice")]
        public virtual bool Apprentice
        {
            // This flag is a non-nullable bool, so an unset value reads as false.
            get;
            set;
        }

        /// <summary>
        /// wn_aprn
        /// Type: bool
        /// Helper property to provide compatibility with legacy code
        /// </summary>
        [Obsolete("Use property 'Apprentice' instead.", true)]
        [NotMapped]
        public virtual bool _wn_aprn
        {
            get;
            set;
        }

        /// <summary>
        /// wn_vt1st
        /// Property description: 
        /// </summary>
        [Column("wn_vt1st")]
        [Display(Name = "Veteran first day")]
        public virtual DateTime? VeteranFirstDay
        {
            // Unlike the audit dates, this date is nullable, so "not set" is null rather than a
            // default date.
            get;
            set;
        }

        /// <summary>
        /// wn_vt1st
        /// Type: DateTime?
        /// Helper property to provide compatibility with legacy code
        /// </summary>
        [Obsolete("Use property 'VeteranFirstDay' instead.", true)]
        [NotMapped]
        public virtual DateTime? _wn_vt1st
        {
            get;
            set;
        }

        /// <summary>
        /// wn_izenr
        /// Property description: 
        /// </summary>
        [Column("wn_izenr")]
        [Display(Name = "IZENR Relief")]
        public virtual bool IzenrRelief
        {
            // This flag is a non-nullable bool, so an unset value reads as false.
            get;
            set;
        }

        /// <summary>
        /// wn_izenr
        /// Type: bool
        /// Helper property to provide compatibility with legacy code
        /// </summary>
        [Obsolete("Use property 'IzenrRelief' instead.", true)]
        [NotMapped]
        public virtual bool _wn_izenr
        {
            get;
            set;
        }

        /// <summary>
        /// wn_Nire
        /// Property description: 
        /// </summary>
        [Column("wn_nire")]
        [Display(Name = "Northern Ireland EE")]
        public virtual bool NorthernIrelandEmployee
        {
            // This flag is a non-nullable bool, so an unset value reads as false.
            get;
            set;
        }

        /// <summary>
        /// wn_nire
        /// Type: bool
        /// Helper property to provide compatibility with legacy code
        /// </summary>
        [Obsolete("Use property 'NorthernIrelandEmployee' instead.", true)]
        [NotMapped]
        public virtual bool _wn_nire
        {
            get;
            set;
        }

        /// <summary>
        /// wn_SNLP
        /// Property description: 
        /// </summary>
        [Column("wn_snlp")]
        [Display(Name = "SNCP TD")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SncpToDate
        {
            // The column is wn_snlp, while the display name says SNCP. The Column attribute
            // decides what is read and written.
            get;
            set;
        }

        /// <summary>
        /// wn_snlp
        /// Type: decimal
        /// Helper property to provide compatibility with legacy code
        /// </summary>
        [Obsolete("Use property 'SncpToDate' instead.", true)]
        [NotMapped]
        public virtual decimal _wn_snlp
        {
            get;
            set;
        }

        /// <summary>
        /// wl_SNLP
        /// Property description: 
        /// </summary>
        [Column("wl_snlp")]
        [Display(Name = "SNCP TDTP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SncpToDateThisPeriod
        {
            // The column is wl_snlp. It is the this-period counterpart of SncpToDate.
            get;
            set;
        }

        /// <summary>
        /// wl_snlp
        /// Type: decimal
        /// Helper property to provide compatibility with legacy code
        /// </summary>
        [Obsolete("Use property 'SncpToDateThisPeriod' instead.", true)]
        [NotMapped]
        public virtual decimal _wl_snlp
        {
            get;
            set;
        }

        /// <summary>
        /// wn_pcels
        /// Property description: 
        /// </summary>
        [Column("wn_pcels")]
        [Display(Name = "Pen Comm Excess")]
        public virtual bool PenCommExcess
        {
            // This flag is a non-nullable bool, so an unset value reads as false.
            get;
            set;
        }

        /// <summary>
        /// wn_pcels
        /// Type: bool
        /// Helper property to provide compatibility with legacy code
        /// </summary>
        [Obsolete("Use property 'PenCommExcess' instead.", true)]
        [NotMapped]
        public virtual bool _wn_pcels
        {
            get;
            set;
        }

        /// <summary>
        /// wn_SALS
        /// Property description: 
        /// </summary>
        [Column("wn_sals")]
        [Display(Name = "Stand Alone Lump Sum")]
        public virtual bool StandAloneLumpSum
        {
            // This flag is a non-nullable bool, so an unset value reads as false.
            get;
            set;
        }

        /// <summary>
        /// wn_sals
        /// Type: bool
        /// Helper property to provide compatibility with legacy code
        /// </summary>
        [Obsolete("Use property 'StandAloneLumpSum' instead.", true)]
        [NotMapped]
        public virtual bool _wn_sals
        {
            get;
            set;
        }

        /// <summary>
        /// wn_lump
        /// Property description: 
        /// </summary>
        [Column("wn_lump")]
        [Display(Name = "Lump Sum Types This Year")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal LumpSumTypesThisYear
        {
            // The range -9 to 99 fits a two-character field where the minus sign takes one
            // position. The type is decimal, so fractions are not rejected by this check.
            get;
            set;
        }

        /// <summary>
        /// wn_lump
        /// Type: decimal
        /// Helper property to provide compatibility with legacy code
        /// </summary>
        [Obsolete("Use property 'LumpSumTypesThisYear' instead.", true)]
        [NotMapped]
        public virtual decimal _wn_lump
        {
            get;
            set;
        }

        /// <summary>
        /// wn_PowPC
        /// Property description: 
        /// </summary>
        [Column("wn_powpc")]
        [Display(Name = "Place Of Work")]
        public virtual string PlaceOfWork
        {
            // The string has no length check here.
            get;
            set;
        }

        /// <summary>
        /// wn_powpc
        /// Type: string
        /// Helper property to provide compatibility with legacy code
        /// </summary>
        [Obsolete("Use property 'PlaceOfWork' instead.", true)]
        [NotMapped]
        public virtual string _wn_powpc
        {
            get;
            set;
        }

        /// <summary>
        /// wn_LLump
        /// Property description: 
        /// </summary>
        [Column("wn_llump")]
        [Display(Name = "Last Lump Sum Type")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal LastLumpSumType
        {
            // This uses the same -9 to 99 range as LumpSumTypesThisYear.
            get;
            set;
        }

        /// <summary>
        /// wn_llump
        /// Type: decimal
        /// Helper property to provide compatibility with legacy code
        /// </summary>
        [Obsolete("Use property 'LastLumpSumType' instead.", true)]
        [NotMapped]
        public virtual decimal _wn_llump
        {
            get;
            set;
        }

        /// <summary>
        /// wn_Slflag5
        /// Property description: 
        /// </summary>
        [Column("wn_slflag5")]
        [Display(Name = "Student Loan Plan 5")]
        public virtual bool StudentLoanPlan5
        {
            // This flag is independent of the plan 2 and plan 4 flags.
            get;
            set;
        }

        /// <summary>
        /// wn_slflag5
        /// Type: bool
        /// Helper property to provide compatibility with legacy code
        /// </summary>
        [Obsolete("Use property 'StudentLoanPlan5' instead.", true)]
        [NotMapped]
        public virtual bool _wn_slflag5
        {
            get;
            set;
        }

        /// <summary>
        /// datecreated
        /// Property description: 
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate
        {
            // This is a non-nullable DateTime, so a new object holds DateTime.MinValue until it is
            // set. OperaRequired is what is meant to catch an unset date.
            get;
            set;
        }

        /// <summary>
        /// datecreated
        /// Type: DateTime
        /// Helper property to provide compatibility with legacy code
        /// </summary>
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        [NotMapped]
        public virtual DateTime _datecreated
        {
            get;
            set;
        }

        /// <summary>
        /// datemodified
        /// Property description: 
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate
        {
            // This starts as DateTime.MinValue too. Nothing in this class updates it when other
            // properties change.
            get;
            set;
        }

        /// <summary>
        /// datemodified
        /// Type: DateTime
        /// Helper property to provide compatibility with legacy code
        /// </summary>
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        [NotMapped]
        public virtual DateTime _datemodified
        {
            get;
            set;
        }

        /// <summary>
        /// state
        /// Property description: 
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus
        {
            // A short defaults to 0, so an object never assigned a status reads as 0 rather than
            // as missing.
            get;
            set;
        }

        /// <summary>
        /// state
        /// Type: short
        /// Helper property to provide compatibility with legacy code
        /// </summary>
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        [NotMapped]
        public virtual short _state
        {
            // The alias keeps its own value, separate from RecordStatus. Obsolete(true) makes any
            // use a compile error.
            get;
            set;
        }

        /// <summary> Navigation property for collection of "PersonnelAbsenceRecord" </summary>
        [Display(Name = "Collection of Absence Records")]
        public virtual ICollection<PersonnelAbsenceRecord> PersonnelAbsenceRecords { get; set; }
        /// <summary> Navigation property for "PersonnelBenefit" </summary>
        [Display(Name = "Benefit")]
        public virtual PersonnelBenefit PersonnelBenefit { get; set; }
        /// <summary> Navigation property for collection of "PersonnelDisciplineRecord" </summary>
        [Display(Name = "Collection of Discipline Records")]
        public virtual ICollection<PersonnelDisciplineRecord> PersonnelDisciplineRecords { get; set; }
        /// <summary> Navigation property for collection of "PersonnelEmployeePattern" </summary>
        [Display(Name = "Collection of Employee Patterns")]
        public virtual ICollection<PersonnelEmployeePattern> PersonnelEmployeePatterns { get; set; }
        /// <summary> Navigation property for collection of "PersonnelJobDetail" </summary>
        [Display(Name = "Collection of Job Details")]
        public virtual ICollection<PersonnelJobDetail> PersonnelJobDetails { get; set; }
        /// <summary> Navigation property for collection of "PersonnelSalaryHistory" </summary>
        [Display(Name = "Collection of Salary Histories")]
        public virtual ICollection<PersonnelSalaryHistory> PersonnelSalaryHistories { get; set; }
        /// <summary> Navigation property for collection of "PersonnelTrainingRecord" </summary>
        [Display(Name = "Collection of Training Records")]
        public virtual ICollection<PersonnelTrainingRecord> PersonnelTrainingRecords { get; set; }
        /// <summary> Navigation property for collection of "CostingBatchDetail" </summary>
        [Display(Name = "Collection of Batch Details")]
        public virtual ICollection<CostingBatchDetail> CostingBatchDetails { get; set; }
        /// <summary> Navigation property for collection of "CostingWorkInProgress" </summary>
        [Display(Name = "Collection of Work in Progress")]
        public virtual ICollection<CostingWorkInProgress> CostingWorkInProgressItems { get; set; }
        /// <summary> Navigation property for collection of "PayrollCoverLetterContent" </summary>
        [Display(Name = "Collection of Cover Letter Contents")]
        public virtual ICollection<PayrollCoverLetterContent> PayrollCoverLetterContents { get; set; }
        /// <summary> Navigation property for collection of "PayrollEmpAttachOrder" </summary>
        [Display(Name = "Collection of Emp Attach Orders")]
        public virtual ICollection<PayrollEmpAttachOrder> PayrollEmpAttachOrders { get; set; }
        /// <summary> Navigation property for collection of "PayrollP60History" </summary>
        [Display(Name = "Collection of P60 Histories")]
        public virtual ICollection<PayrollP60History> PayrollP60Histories { get; set; }
    }
}
