/*
 * Maps one row of the wname table to an Entity Framework Core entity, with each column exposed as
 * a virtual auto-property that holds no logic of its own. The ColumnAttribute ties each property
 * to its column and the DisplayAttribute gives it a readable name, while the XML summaries record
 * the SQL type and nullability. Many columns come in wn_ and wl_ pairs with matching suffixes, and
 * the wl_ member's display name often contains ThisPeriod. The SQL type is the real limit on each
 * value: decimal(10, 2) holds at most 99999999.99 and decimal(4, 1) at most 999.9, far below what
 * System.Decimal can hold, and no MaxLength attribute bounds the strings to their nvarchar sizes.
 * Members named _Calculation_ carry display texts and join values beside the stored columns. The
 * closing block of navigation properties links the employee row to personnel, costing, payroll and
 * sales entities, and each of them is null until it is assigned or loaded.
 */
namespace ZalreZa.OData.Company.Models
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Maps to table wname with EmployeeReference (wn_ref, nvarchar(20) NOT NULL) as the primary
    /// key. The key is named both by this class-level PrimaryKeyAttribute and by KeyAttribute on
    /// the property, so the two must stay in agreement. RecordId, on the id column, is an ordinary
    /// int and is not part of the key. EF Core tracks one instance per key value in a context and
    /// does not let a tracked entity's key be reassigned. Every member is virtual, which EF Core's
    /// lazy-loading and change-tracking proxies need in order to override them.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.TableAttribute("wname")]
    [Microsoft.EntityFrameworkCore.PrimaryKeyAttribute("EmployeeReference")]
    public class PayrollEmployee
    {
        /// <summary>
        /// 
        /// Database column: [id] int NOT NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("id")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "RecordId")]
        public virtual int RecordId { get; set; }

        /// <summary>
        /// 
        /// Database column: [datecreated] datetime NOT NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("datecreated")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "RecordCreationDate")]
        public virtual System.DateTime RecordCreationDate { get; set; }

        /// <summary>
        /// 
        /// Database column: [datemodified] datetime NOT NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("datemodified")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "RecordLastModifiedDate")]
        public virtual System.DateTime RecordLastModifiedDate { get; set; }

        /// <summary>
        /// 
        /// Database column: [state] smallint NOT NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("state")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "RecordStatus")]
        public virtual short RecordStatus { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_ref] nvarchar(20) NOT NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_ref")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "EmployeeReference")]
        [System.ComponentModel.DataAnnotations.KeyAttribute()]
        public virtual string EmployeeReference { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_surname] nvarchar(30) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_surname")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "Surname")]
        public virtual string Surname { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_forenam] nvarchar(20) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_forenam")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "Forenames")]
        public virtual string Forenames { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_dirctr] nvarchar(1) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_dirctr")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "DirFlag")]
        public virtual string DirFlag { get; set; }

        /// <summary>
        /// 
        /// Database column as part of calculation: 
        /// Calculated field assigning 'DirFlag' enumdisplay value.</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("_Calculation_enumdisplay_wname_DirFlagDisplayText")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "DirFlagDisplayText")]
        public virtual string DirFlagDisplayText { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_lvr] nvarchar(1) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_lvr")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "LvrStatus")]
        public virtual string LvrStatus { get; set; }

        /// <summary>
        /// 
        /// Database column as part of calculation: 
        /// Calculated field assigning 'LvrStatus' enumdisplay value.</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("_Calculation_enumdisplay_wname_LvrStatusDisplayText")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "LvrStatusDisplayText")]
        public virtual string LvrStatusDisplayText { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_holidtp] nvarchar(1) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_holidtp")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "HolIndicator")]
        public virtual string HolIndicator { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_holidlp] nvarchar(4) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_holidlp")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "HolLastPeriod")]
        public virtual string HolLastPeriod { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_cstcde] nvarchar(10) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_cstcde")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "DeptCostCode")]
        public virtual string DeptCostCode { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_taxcde] nvarchar(8) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_taxcde")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "TaxCode")]
        public virtual string TaxCode { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_wk1flg] nvarchar(1) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_wk1flg")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "Wk1Mth1Flag")]
        public virtual string Wk1Mth1Flag { get; set; }

        /// <summary>
        /// 
        /// Database column as part of calculation: 
        /// Calculated field assigning 'Wk1Mth1Flag' enumdisplay value.</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("_Calculation_enumdisplay_wname_Wk1Mth1FlagDisplayText")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "Wk1Mth1FlagDisplayText")]
        public virtual string Wk1Mth1FlagDisplayText { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_nicde] nvarchar(4) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_nicde")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "NiCode")]
        public virtual string NiCode { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_ninum] nvarchar(9) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_ninum")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "NatInsNumber")]
        public virtual string NatInsNumber { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_sex] nvarchar(1) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_sex")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "Sex")]
        public virtual string Sex { get; set; }

        /// <summary>
        /// 
        /// Database column as part of calculation: 
        /// Calculated field from 'Sex' with datatype conversion to string.</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("_Calculation_enumdisplay_wname_SexDisplayText")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "SexDisplayText")]
        public virtual string SexDisplayText { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_payee] nvarchar(34) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_payee")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "Payee")]
        public virtual string Payee { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_bksort] nvarchar(6) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_bksort")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "BankSortCode")]
        public virtual string BankSortCode { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_bankacn] nvarchar(8) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_bankacn")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "BankAccountNumber")]
        public virtual string BankAccountNumber { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_atpycd] nvarchar(3) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_atpycd")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "AutopayCode")]
        public virtual string AutopayCode { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_chqno] decimal(7, 0) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_chqno")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "ChequeNumber")]
        public virtual System.Nullable<decimal> ChequeNumber { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_lelval] decimal(10, 0) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_lelval")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "LowerEarningsLimit")]
        public virtual System.Nullable<decimal> LowerEarningsLimit { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_dirstpd] int NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_dirstpd")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "DirStartPeriod")]
        public virtual System.Nullable<decimal> DirStartPeriod { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_payfrq] nvarchar(1) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_payfrq")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "PayFrequency")]
        public virtual string PayFrequency { get; set; }

        /// <summary>
        /// 
        /// Database column as part of calculation: 
        /// Calculated field assigning 'PayFrequency' enumdisplay value.</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("_Calculation_enumdisplay_wname_PayFrequencyDisplayText")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "PayFrequencyDisplayText")]
        public virtual string PayFrequencyDisplayText { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_birth] datetime NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_birth")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "BirthDate")]
        public virtual System.Nullable<System.DateTime> BirthDate { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_startdt] datetime NOT NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_startdt")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "StartDate")]
        public virtual System.DateTime StartDate { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_leavdt] datetime NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_leavdt")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "LeaveDate")]
        public virtual System.Nullable<System.DateTime> LeaveDate { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_grsprv] decimal(9, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_grsprv")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "GrossPayPreviousEmp")]
        public virtual System.Nullable<decimal> GrossPayPreviousEmp { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_taxprv] decimal(9, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_taxprv")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "TaxPaidPreviousEmp")]
        public virtual System.Nullable<decimal> TaxPaidPreviousEmp { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_ovride] nvarchar(1) NOT NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_ovride")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "OvrFlag")]
        public virtual string OvrFlag { get; set; }

        /// <summary>
        /// 
        /// Database column as part of calculation: 
        /// Calculated field assigning 'OvrFlag' enumdisplay value.</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("_Calculation_enumdisplay_wname_OvrFlagDisplayText")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "OvrFlagDisplayText")]
        public virtual string OvrFlagDisplayText { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_title] nvarchar(5) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_title")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "Title")]
        public virtual string Title { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_lvrpd] int NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_lvrpd")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "LvrPeriod")]
        public virtual System.Nullable<decimal> LvrPeriod { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_addrs1] nvarchar(30) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_addrs1")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "AddressLine1")]
        public virtual string AddressLine1 { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_addrs2] nvarchar(30) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_addrs2")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "AddressLine2")]
        public virtual string AddressLine2 { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_addrs3] nvarchar(30) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_addrs3")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "AddressLine3")]
        public virtual string AddressLine3 { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_addrs4] nvarchar(30) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_addrs4")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "AddressLine4")]
        public virtual string AddressLine4 { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_addrs5] nvarchar(30) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_addrs5")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "AddressLine5")]
        public virtual string AddressLine5 { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_pstcde] nvarchar(9) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_pstcde")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "PostCode")]
        public virtual string PostCode { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_key1] nvarchar(50) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_key1")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "Key1Field")]
        public virtual string Key1Field { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_key2] nvarchar(50) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_key2")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "Key2Field")]
        public virtual string Key2Field { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_key3] nvarchar(50) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_key3")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "Key3Field")]
        public virtual string Key3Field { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_key4] nvarchar(50) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_key4")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "Key4Field")]
        public virtual string Key4Field { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_new] nvarchar(1) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_new")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "NewEmployeeFlag")]
        public virtual string NewEmployeeFlag { get; set; }

        /// <summary>
        /// 
        /// Database column as part of calculation: 
        /// Calculated field assigning 'NewEmployeeFlag' enumdisplay value.</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("_Calculation_enumdisplay_wname_NewEmployeeFlagDisplayText")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "NewEmployeeFlagDisplayText")]
        public virtual string NewEmployeeFlagDisplayText { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_totsspd] decimal(3, 0) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_totsspd")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "ToDateSspDays")]
        public virtual System.Nullable<decimal> ToDateSspDays { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_totabs] decimal(3, 0) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_totabs")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "ToDateAbsDays")]
        public virtual System.Nullable<decimal> ToDateAbsDays { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_tgrspay] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_tgrspay")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "ToDateTaxablePay")]
        public virtual System.Nullable<decimal> ToDateTaxablePay { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_tottax] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_tottax")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "ToDateTaxPaid")]
        public virtual System.Nullable<decimal> ToDateTaxPaid { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_totpens] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_totpens")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "ToDatePensionPaid")]
        public virtual System.Nullable<decimal> ToDatePensionPaid { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_totsspr] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_totsspr")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "ToDateSspReceived")]
        public virtual System.Nullable<decimal> ToDateSspReceived { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_totsmp] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_totsmp")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "ToDateSmpReceived")]
        public virtual System.Nullable<decimal> ToDateSmpReceived { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_totchrt] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_totchrt")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "ToDateCharityPaid")]
        public virtual System.Nullable<decimal> ToDateCharityPaid { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_totpenl] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_totpenl")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "ToDatePensionable")]
        public virtual System.Nullable<decimal> ToDatePensionable { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_totpay] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_totpay")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "ThisPeriodGrossPay")]
        public virtual System.Nullable<decimal> ThisPeriodGrossPay { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_tothol] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_tothol")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "ToDateHolidayDays")]
        public virtual System.Nullable<decimal> ToDateHolidayDays { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_roundbf] decimal(9, 4) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_roundbf")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "RoundingBroughtForward")]
        public virtual System.Nullable<decimal> RoundingBroughtForward { get; set; }

        /// <summary>
        /// 
        /// Database column: [wl_totsspd] decimal(4, 1) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wl_totsspd")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "ToDateThisPeriodSspDays")]
        public virtual System.Nullable<decimal> ToDateThisPeriodSspDays { get; set; }

        /// <summary>
        /// 
        /// Database column: [wl_totabs] decimal(4, 1) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wl_totabs")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "ToDateThisPeriodAbsDays")]
        public virtual System.Nullable<decimal> ToDateThisPeriodAbsDays { get; set; }

        /// <summary>
        /// 
        /// Database column: [wl_tgrspay] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wl_tgrspay")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "ToDateThisPeriodTaxablePay")]
        public virtual System.Nullable<decimal> ToDateThisPeriodTaxablePay { get; set; }

        /// <summary>
        /// 
        /// Database column: [wl_tottax] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wl_tottax")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "ToDateThisPeriodTaxPaid")]
        public virtual System.Nullable<decimal> ToDateThisPeriodTaxPaid { get; set; }

        /// <summary>
        /// 
        /// Database column: [wl_totpens] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wl_totpens")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "ToDateThisPeriodPensionPaid")]
        public virtual System.Nullable<decimal> ToDateThisPeriodPensionPaid { get; set; }

        /// <summary>
        /// 
        /// Database column: [wl_totsspr] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wl_totsspr")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "ToDateThisPeriodSspReceived")]
        public virtual System.Nullable<decimal> ToDateThisPeriodSspReceived { get; set; }

        /// <summary>
        /// 
        /// Database column: [wl_totsmp] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wl_totsmp")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "ToDateThisPeriodSmpReceived")]
        public virtual System.Nullable<decimal> ToDateThisPeriodSmpReceived { get; set; }

        /// <summary>
        /// 
        /// Database column: [wl_totchrt] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wl_totchrt")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "ToDateThisPeriodCharityPaid")]
        public virtual System.Nullable<decimal> ToDateThisPeriodCharityPaid { get; set; }

        /// <summary>
        /// 
        /// Database column: [wl_totpenl] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wl_totpenl")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "ToDateThisPeriodPensionable")]
        public virtual System.Nullable<decimal> ToDateThisPeriodPensionable { get; set; }

        /// <summary>
        /// 
        /// Database column: [wl_totpay] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wl_totpay")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "TPGrossPay2")]
        public virtual System.Nullable<decimal> TPGrossPay2 { get; set; }

        /// <summary>
        /// 
        /// Database column: [wl_tothol] decimal(4, 1) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wl_tothol")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "ToDateThisPeriodHoliday")]
        public virtual System.Nullable<decimal> ToDateThisPeriodHoliday { get; set; }

        /// <summary>
        /// 
        /// Database column: [wl_txb] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wl_txb")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "ThisPeriodTaxablePay")]
        public virtual System.Nullable<decimal> ThisPeriodTaxablePay { get; set; }

        /// <summary>
        /// 
        /// Database column: [wl_tax] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wl_tax")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "ThisPeriodTax")]
        public virtual System.Nullable<decimal> ThisPeriodTax { get; set; }

        /// <summary>
        /// 
        /// Database column: [wl_net] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wl_net")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "ThisPeriodNetPay")]
        public virtual System.Nullable<decimal> ThisPeriodNetPay { get; set; }

        /// <summary>
        /// 
        /// Database column: [wl_erni] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wl_erni")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "ThisPeriodEmployersNi")]
        public virtual System.Nullable<decimal> ThisPeriodEmployersNi { get; set; }

        /// <summary>
        /// 
        /// Database column: [wl_eeni] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wl_eeni")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "ThisPeriodEmployeesNi")]
        public virtual System.Nullable<decimal> ThisPeriodEmployeesNi { get; set; }

        /// <summary>
        /// 
        /// Database column: [wl_cnoni] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wl_cnoni")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "ThisPeriodContractedOutNi")]
        public virtual System.Nullable<decimal> ThisPeriodContractedOutNi { get; set; }

        /// <summary>
        /// 
        /// Database column: [wl_nien] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wl_nien")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "ThisPeriodNiablePay")]
        public virtual System.Nullable<decimal> ThisPeriodNiablePay { get; set; }

        /// <summary>
        /// 
        /// Database column: [wl_nieco] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wl_nieco")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "ThisPeriodContractedOutNiablePay")]
        public virtual System.Nullable<decimal> ThisPeriodContractedOutNiablePay { get; set; }

        /// <summary>
        /// 
        /// Database column: [wl_compee] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wl_compee")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "ThisPeriodEmployeesComp")]
        public virtual System.Nullable<decimal> ThisPeriodEmployeesComp { get; set; }

        /// <summary>
        /// 
        /// Database column: [wl_comper] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wl_comper")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "ThisPeriodEmployersComp")]
        public virtual System.Nullable<decimal> ThisPeriodEmployersComp { get; set; }

        /// <summary>
        /// 
        /// Database column: [wl_pen] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wl_pen")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "ThisPeriodPension")]
        public virtual System.Nullable<decimal> ThisPeriodPension { get; set; }

        /// <summary>
        /// 
        /// Database column: [wl_penbl] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wl_penbl")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "ThisPeriodPensionable")]
        public virtual System.Nullable<decimal> ThisPeriodPensionable { get; set; }

        /// <summary>
        /// 
        /// Database column: [wl_roundcf] decimal(9, 4) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wl_roundcf")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "RoundingCarryForward")]
        public virtual System.Nullable<decimal> RoundingCarryForward { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_ssp1] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_ssp1")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "Ssp1CalculationGrossPay")]
        public virtual System.Nullable<decimal> Ssp1CalculationGrossPay { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_ssp2] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_ssp2")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "Ssp2CalculationGrossPay")]
        public virtual System.Nullable<decimal> Ssp2CalculationGrossPay { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_ssp3] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_ssp3")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "Ssp3CalculationGrossPay")]
        public virtual System.Nullable<decimal> Ssp3CalculationGrossPay { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_ssp4] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_ssp4")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "Ssp4CalculationGrossPay")]
        public virtual System.Nullable<decimal> Ssp4CalculationGrossPay { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_ssp5] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_ssp5")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "Ssp5CalculationGrossPay")]
        public virtual System.Nullable<decimal> Ssp5CalculationGrossPay { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_ssp6] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_ssp6")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "Ssp6CalculationGrossPay")]
        public virtual System.Nullable<decimal> Ssp6CalculationGrossPay { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_ssp7] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_ssp7")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "Ssp7CalculationGrossPay")]
        public virtual System.Nullable<decimal> Ssp7CalculationGrossPay { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_ssp8] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_ssp8")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "Ssp8CalculationGrossPay")]
        public virtual System.Nullable<decimal> Ssp8CalculationGrossPay { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_ssprate] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_ssprate")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "SspRate")]
        public virtual System.Nullable<decimal> SspRate { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_sspdate] datetime NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_sspdate")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "LastperiodLastSspDate")]
        public virtual System.Nullable<System.DateTime> LastperiodLastSspDate { get; set; }

        /// <summary>
        /// 
        /// Database column: [wl_sspdate] datetime NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wl_sspdate")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "ThisPeriodLastSspDate")]
        public virtual System.Nullable<System.DateTime> ThisPeriodLastSspDate { get; set; }

        /// <summary>
        /// 
        /// Database column: [wl_abstp] decimal(4, 1) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wl_abstp")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "ThisPeriodAbsDays")]
        public virtual System.Nullable<decimal> ThisPeriodAbsDays { get; set; }

        /// <summary>
        /// 
        /// Database column: [wl_holtp] decimal(4, 1) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wl_holtp")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "ThisPeriodHolidays")]
        public virtual System.Nullable<decimal> ThisPeriodHolidays { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_memo] text NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_memo")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "Memo")]
        public virtual string Memo { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_prof] int NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_prof")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "ProfileNumber")]
        public virtual System.Nullable<decimal> ProfileNumber { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_uelval] decimal(10, 0) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_uelval")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "UELimit")]
        public virtual System.Nullable<decimal> UELimit { get; set; }

        /// <summary>
        /// 
        /// Database column: [wl_holip] bit NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wl_holip")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "HolidayDaysFlag")]
        public virtual System.Nullable<bool> HolidayDaysFlag { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_holent] decimal(5, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_holent")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "HolidayEntitlement")]
        public virtual System.Nullable<decimal> HolidayEntitlement { get; set; }

        /// <summary>
        /// 
        /// Database column: [wl_ktax] decimal(9, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wl_ktax")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "TaxNotDeducted")]
        public virtual System.Nullable<decimal> TaxNotDeducted { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_bsref] nvarchar(20) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_bsref")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "BuildingSocietyRollNumber")]
        public virtual string BuildingSocietyRollNumber { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_group] nvarchar(8) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_group")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "PayrollGroupCode")]
        public virtual string PayrollGroupCode { get; set; }

        /// <summary>
        /// 
        /// Database column: [hr_onlyper] bit NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("hr_onlyper")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "OnlyPersonnelFlag")]
        public virtual System.Nullable<bool> OnlyPersonnelFlag { get; set; }

        /// <summary>
        /// 
        /// Database column: [sq_crdate] datetime NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("sq_crdate")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "CreationDate")]
        public virtual System.Nullable<System.DateTime> CreationDate { get; set; }

        /// <summary>
        /// 
        /// Database column: [sq_crtime] nvarchar(5) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("sq_crtime")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "CreationTime")]
        public virtual string CreationTime { get; set; }

        /// <summary>
        /// 
        /// Database column: [sq_cruser] nvarchar(10) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("sq_cruser")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "CreationUser")]
        public virtual string CreationUser { get; set; }

        /// <summary>
        /// 
        /// Database column: [sq_amdate] datetime NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("sq_amdate")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "AmendmentDate")]
        public virtual System.Nullable<System.DateTime> AmendmentDate { get; set; }

        /// <summary>
        /// 
        /// Database column: [sq_amtime] nvarchar(5) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("sq_amtime")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "AmendmentTime")]
        public virtual string AmendmentTime { get; set; }

        /// <summary>
        /// 
        /// Database column: [sq_amuser] nvarchar(10) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("sq_amuser")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "AmendmentUser")]
        public virtual string AmendmentUser { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_scon1] nvarchar(6) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_scon1")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "CurrentScon")]
        public virtual string CurrentScon { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_scon2] nvarchar(6) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_scon2")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "PreviousScon1")]
        public virtual string PreviousScon1 { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_scon3] nvarchar(6) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_scon3")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "PreviousScon2")]
        public virtual string PreviousScon2 { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_scon4] nvarchar(6) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_scon4")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "PreviousScon3")]
        public virtual string PreviousScon3 { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_p11d] bit NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_p11d")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "FlagForCsvFile")]
        public virtual System.Nullable<bool> FlagForCsvFile { get; set; }

        /// <summary>
        /// 
        /// Database column: [wl_tplee] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wl_tplee")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "EarningsUpToLelThisPeriod")]
        public virtual System.Nullable<decimal> EarningsUpToLelThisPeriod { get; set; }

        /// <summary>
        /// 
        /// Database column: [wl_tptee] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wl_tptee")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "EarningsUpToThrThisPeriod")]
        public virtual System.Nullable<decimal> EarningsUpToThrThisPeriod { get; set; }

        /// <summary>
        /// 
        /// Database column: [wl_tptue] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wl_tptue")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "EarningsUpToUelThisPeriod")]
        public virtual System.Nullable<decimal> EarningsUpToUelThisPeriod { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_reqp11d] bit NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_reqp11d")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "P11dRequired")]
        public virtual System.Nullable<bool> P11dRequired { get; set; }

        /// <summary>
        /// 
        /// Database column: [wl_grosstd] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wl_grosstd")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "TotalGrossPayTptd")]
        public virtual System.Nullable<decimal> TotalGrossPayTptd { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_grosstd] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_grosstd")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "TotalGrossPayToDate")]
        public virtual System.Nullable<decimal> TotalGrossPayToDate { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_stcde] nvarchar(2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_stcde")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "Taxpayer")]
        public virtual string Taxpayer { get; set; }

        /// <summary>
        /// 
        /// Database column as part of calculation: 
        /// Calculated field assigning 'ScottishCodePrefix' enumdisplay value.</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("_Calculation_enumdisplay_wname_ScottishCodePrefixDisplayText")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "ScottishCodePrefixDisplayText")]
        public virtual string ScottishCodePrefixDisplayText { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_slflag] bit NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_slflag")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "StudentLoanPlan1")]
        public virtual System.Nullable<bool> StudentLoanPlan1 { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_slbfwd] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_slbfwd")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "StudentLoanBroughtForward")]
        public virtual System.Nullable<decimal> StudentLoanBroughtForward { get; set; }

        /// <summary>
        /// 
        /// Database column: [wl_slcfwd] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wl_slcfwd")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "StudentLoanCarryForward")]
        public virtual System.Nullable<decimal> StudentLoanCarryForward { get; set; }

        /// <summary>
        /// 
        /// Database column: [wl_sltp] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wl_sltp")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "StudentLoanThisPeriod")]
        public virtual System.Nullable<decimal> StudentLoanThisPeriod { get; set; }

        /// <summary>
        /// 
        /// Database column: [wl_sspable] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wl_sspable")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "SspablePay")]
        public virtual System.Nullable<decimal> SspablePay { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_snapsho] nvarchar(255) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_snapsho")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "EmployeeSnapshotFilename")]
        public virtual string EmployeeSnapshotFilename { get; set; }

        /// <summary>
        /// 
        /// Database column: [wl_niereft] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wl_niereft")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "EmployeeNiRefundThisPeriod")]
        public virtual System.Nullable<decimal> EmployeeNiRefundThisPeriod { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_holav] decimal(4, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_holav")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "ThirteenWeekAveragePay")]
        public virtual System.Nullable<decimal> ThirteenWeekAveragePay { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_piwst] datetime NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_piwst")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "PiwStartDateToDate")]
        public virtual System.Nullable<System.DateTime> PiwStartDateToDate { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_piwend] datetime NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_piwend")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "PiwEndDateToDate")]
        public virtual System.Nullable<System.DateTime> PiwEndDateToDate { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_waitday] int NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_waitday")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "NumberWaitDaysToDate")]
        public virtual System.Nullable<decimal> NumberWaitDaysToDate { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_sspwks] int NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_sspwks")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "NumberWeeksSspToDate")]
        public virtual System.Nullable<decimal> NumberWeeksSspToDate { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_ssppayb] bit NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_ssppayb")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "SspPayblPiwToDate")]
        public virtual System.Nullable<bool> SspPayblPiwToDate { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_ssplnkl] datetime NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_ssplnkl")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "SspLinkLettStart")]
        public virtual System.Nullable<System.DateTime> SspLinkLettStart { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_sspavg] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_sspavg")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "SspAverageEarningsToDate")]
        public virtual System.Nullable<decimal> SspAverageEarningsToDate { get; set; }

        /// <summary>
        /// 
        /// Database column: [wl_piwst] datetime NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wl_piwst")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "PiwStartDateToDateThisPeriod")]
        public virtual System.Nullable<System.DateTime> PiwStartDateToDateThisPeriod { get; set; }

        /// <summary>
        /// 
        /// Database column: [wl_piwend] datetime NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wl_piwend")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "PiwEndDateToDateThisPeriod")]
        public virtual System.Nullable<System.DateTime> PiwEndDateToDateThisPeriod { get; set; }

        /// <summary>
        /// 
        /// Database column: [wl_waitday] int NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wl_waitday")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "NumberWaitDaysToDateThisPeriod")]
        public virtual System.Nullable<decimal> NumberWaitDaysToDateThisPeriod { get; set; }

        /// <summary>
        /// 
        /// Database column: [wl_sspwks] int NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wl_sspwks")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "NumberWeeksSspToDateThisPeriod")]
        public virtual System.Nullable<decimal> NumberWeeksSspToDateThisPeriod { get; set; }

        /// <summary>
        /// 
        /// Database column: [wl_ssppayb] bit NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wl_ssppayb")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "SspPayblPiwToDateThisPeriod")]
        public virtual System.Nullable<bool> SspPayblPiwToDateThisPeriod { get; set; }

        /// <summary>
        /// 
        /// Database column: [wl_sspavg] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wl_sspavg")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "SspAverageEarningsToDateThisPeriod")]
        public virtual System.Nullable<decimal> SspAverageEarningsToDateThisPeriod { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_sppbrth] int NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_sppbrth")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "SppBirthToDate")]
        public virtual System.Nullable<decimal> SppBirthToDate { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_sppadop] int NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_sppadop")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "SppAdoptionToDate")]
        public virtual System.Nullable<decimal> SppAdoptionToDate { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_sap] int NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_sap")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "SapToDate")]
        public virtual System.Nullable<decimal> SapToDate { get; set; }

        /// <summary>
        /// 
        /// Database column: [wl_sppbrth] decimal(4, 1) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wl_sppbrth")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "SppBirthToDateThisPeriod")]
        public virtual System.Nullable<decimal> SppBirthToDateThisPeriod { get; set; }

        /// <summary>
        /// 
        /// Database column: [wl_sppadop] decimal(4, 1) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wl_sppadop")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "SppAdoptionToDateThisPeriod")]
        public virtual System.Nullable<decimal> SppAdoptionToDateThisPeriod { get; set; }

        /// <summary>
        /// 
        /// Database column: [wl_sap] decimal(4, 1) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wl_sap")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "SapToDateThisPeriod")]
        public virtual System.Nullable<decimal> SapToDateThisPeriod { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_tnier] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_tnier")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "EmployersNiToDate")]
        public virtual System.Nullable<decimal> EmployersNiToDate { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_tniee] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_tniee")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "EmployeesNiToDate")]
        public virtual System.Nullable<decimal> EmployeesNiToDate { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_tniern] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_tniern")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "NiableEarningsToDate")]
        public virtual System.Nullable<decimal> NiableEarningsToDate { get; set; }

        /// <summary>
        /// 
        /// Database column: [wl_tnier] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wl_tnier")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "EmployersNiToDateThisPeriod")]
        public virtual System.Nullable<decimal> EmployersNiToDateThisPeriod { get; set; }

        /// <summary>
        /// 
        /// Database column: [wl_tniee] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wl_tniee")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "EmployeesNiToDateThisPeriod")]
        public virtual System.Nullable<decimal> EmployeesNiToDateThisPeriod { get; set; }

        /// <summary>
        /// 
        /// Database column: [wl_tniern] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wl_tniern")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "NiableEarningsToDateThisPeriod")]
        public virtual System.Nullable<decimal> NiableEarningsToDateThisPeriod { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_dirdtap] datetime NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_dirdtap")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "DirectorsDateOfAppointment")]
        public virtual System.Nullable<System.DateTime> DirectorsDateOfAppointment { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_trdisp] bit NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_trdisp")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "EmployeeOnTradeDispue")]
        public virtual System.Nullable<bool> EmployeeOnTradeDispue { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_txrfwt] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_txrfwt")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "TaxRefundWithheldToDate")]
        public virtual System.Nullable<decimal> TaxRefundWithheldToDate { get; set; }

        /// <summary>
        /// 
        /// Database column: [wl_txrfwt] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wl_txrfwt")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "TaxRefundWithheldToDateThisPeriod")]
        public virtual System.Nullable<decimal> TaxRefundWithheldToDateThisPeriod { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_project] nvarchar(20) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_project")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "DefaultNominalProjectCode")]
        public virtual string DefaultNominalProjectCode { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_job] nvarchar(20) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_job")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "DefaultNominalDepartmentCode")]
        public virtual string DefaultNominalDepartmentCode { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_dirapp] bit NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_dirapp")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "AppropriatePersonalPension")]
        public virtual System.Nullable<bool> AppropriatePersonalPension { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_prvtxcd] nvarchar(8) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_prvtxcd")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "TaxCodeAtPrevPeriod")]
        public virtual string TaxCodeAtPrevPeriod { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_frpaytd] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_frpaytd")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "TotalFreePayToDate")]
        public virtual System.Nullable<decimal> TotalFreePayToDate { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_adpaytd] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_adpaytd")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "TotalAdditionalPayToDate")]
        public virtual System.Nullable<decimal> TotalAdditionalPayToDate { get; set; }

        /// <summary>
        /// 
        /// Database column: [wl_frpaytd] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wl_frpaytd")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "TotalFreePayToDateThisPeriod")]
        public virtual System.Nullable<decimal> TotalFreePayToDateThisPeriod { get; set; }

        /// <summary>
        /// 
        /// Database column: [wl_adpaytd] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wl_adpaytd")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "TotalAdditionalPayToDateThisPeriod")]
        public virtual System.Nullable<decimal> TotalAdditionalPayToDateThisPeriod { get; set; }

        /// <summary>
        /// 
        /// Database column: [wl_eeniadj] decimal(9, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wl_eeniadj")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "EesNiAdjustmentThisPeriod")]
        public virtual System.Nullable<decimal> EesNiAdjustmentThisPeriod { get; set; }

        /// <summary>
        /// 
        /// Database column: [wl_erniadj] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wl_erniadj")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "ErsNiAdjustmentThisPeriod")]
        public virtual System.Nullable<decimal> ErsNiAdjustmentThisPeriod { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_niadj] bit NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_niadj")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "NiAdjustedThisTaxYear")]
        public virtual System.Nullable<bool> NiAdjustedThisTaxYear { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_prvwk1] nvarchar(1) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_prvwk1")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "Week1AtPrevPeriod")]
        public virtual string Week1AtPrevPeriod { get; set; }

        /// <summary>
        /// 
        /// Database column as part of calculation: 
        /// Calculated field assigning 'Week1AtPrevPeriod' enumdisplay value.</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("_Calculation_enumdisplay_wname_Week1AtPrevPeriodDisplayText")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "Week1AtPrevPeriodDisplayText")]
        public virtual string Week1AtPrevPeriodDisplayText { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_decease] bit NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_decease")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "Deceased")]
        public virtual System.Nullable<bool> Deceased { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_p45sprv] decimal(2, 0) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_p45sprv")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "P45StatusPreviousEmp")]
        public virtual System.Nullable<decimal> P45StatusPreviousEmp { get; set; }

        /// <summary>
        /// 
        /// Database column as part of calculation: 
        /// Calculated field assigning 'P45StatusPreviousEmp' enumdisplay value.</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("_Calculation_enumdisplay_wname_P45StatusPreviousEmpDisplayText")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "P45StatusPreviousEmpDisplayText")]
        public virtual string P45StatusPreviousEmpDisplayText { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_p46sprv] decimal(1, 0) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_p46sprv")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "P46StatementClassPreviousEmp")]
        public virtual System.Nullable<decimal> P46StatementClassPreviousEmp { get; set; }

        /// <summary>
        /// 
        /// Database column as part of calculation: 
        /// Calculated field assigning 'P46StatementClassPreviousEmp' enumdisplay value.</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("_Calculation_enumdisplay_wname_P46StatementClassPreviousEmpDisplayText")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "P46StatementClassPreviousEmpDisplayText")]
        public virtual string P46StatementClassPreviousEmpDisplayText { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_lvdtprv] datetime NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_lvdtprv")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "LeaveDatePreviousEmp")]
        public virtual System.Nullable<System.DateTime> LeaveDatePreviousEmp { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_txnoprv] nvarchar(13) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_txnoprv")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "OfficeNumberPrevEmp")]
        public virtual string OfficeNumberPrevEmp { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_txrfprv] nvarchar(20) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_txrfprv")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "OfficeReferencePreviousEmp")]
        public virtual string OfficeReferencePreviousEmp { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_txcdprv] nvarchar(8) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_txcdprv")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "FinalTaxCodePreviousEmp")]
        public virtual string FinalTaxCodePreviousEmp { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_w1m1prv] nvarchar(1) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_w1m1prv")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "Wk1Mth1PreviousEmp")]
        public virtual string Wk1Mth1PreviousEmp { get; set; }

        /// <summary>
        /// 
        /// Database column as part of calculation: 
        /// Calculated field assigning 'Wk1Mth1PreviousEmp' enumdisplay value.</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("_Calculation_enumdisplay_wname_Wk1Mth1PreviousEmpDisplayText")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "Wk1Mth1PreviousEmpDisplayText")]
        public virtual string Wk1Mth1PreviousEmpDisplayText { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_wmtyprv] decimal(1, 0) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_wmtyprv")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "Wk1Mth1TypePreviousEmp")]
        public virtual System.Nullable<decimal> Wk1Mth1TypePreviousEmp { get; set; }

        /// <summary>
        /// 
        /// Database column as part of calculation: 
        /// Calculated field assigning 'Wk1Mth1TypePreviousEmp' enumdisplay value.</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("_Calculation_enumdisplay_wname_Wk1Mth1TypePreviousEmpDisplayText")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "Wk1Mth1TypePreviousEmpDisplayText")]
        public virtual string Wk1Mth1TypePreviousEmpDisplayText { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_wmnoprv] decimal(2, 0) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_wmnoprv")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "WkMthNoPreviousEmp")]
        public virtual System.Nullable<decimal> WkMthNoPreviousEmp { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_agrsprv] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_agrsprv")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "PayAsShownOnP45")]
        public virtual System.Nullable<decimal> PayAsShownOnP45 { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_ataxprv] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_ataxprv")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "TaxAsShownOnP45")]
        public virtual System.Nullable<decimal> TaxAsShownOnP45 { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_lvrtp] bit NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_lvrtp")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "LvrSetCurrPrd")]
        public virtual System.Nullable<bool> LvrSetCurrPrd { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_p45] bit NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_p45")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "P45Done")]
        public virtual System.Nullable<bool> P45Done { get; set; }

        /// <summary>
        /// 
        /// Database column: [wl_tptua] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wl_tptua")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "EarningsUpToUapThisPeriod")]
        public virtual System.Nullable<decimal> EarningsUpToUapThisPeriod { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_rcntbrv] bit NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_rcntbrv")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "RecentlyBereaved")]
        public virtual System.Nullable<bool> RecentlyBereaved { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_annpen] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_annpen")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "AnnualPension")]
        public virtual System.Nullable<decimal> AnnualPension { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_eeacom] bit NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_eeacom")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "EeaOrCommonIndicator")]
        public virtual System.Nullable<bool> EeaOrCommonIndicator { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_epm6] bit NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_epm6")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "Epm6Indicator")]
        public virtual System.Nullable<bool> Epm6Indicator { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_p453] bit NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_p453")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "P453Produced")]
        public virtual System.Nullable<bool> P453Produced { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_p46] bit NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_p46")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "P46PenExpatProduced")]
        public virtual System.Nullable<bool> P46PenExpatProduced { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_asppbrt] int NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_asppbrt")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "ShppBirthToDate")]
        public virtual System.Nullable<decimal> ShppBirthToDate { get; set; }

        /// <summary>
        /// 
        /// Database column: [wl_asppbrt] decimal(4, 1) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wl_asppbrt")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "ShppBirthToDateThisPeriod")]
        public virtual System.Nullable<decimal> ShppBirthToDateThisPeriod { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_asppado] int NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_asppado")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "ShppAdoptToDate")]
        public virtual System.Nullable<decimal> ShppAdoptToDate { get; set; }

        /// <summary>
        /// 
        /// Database column: [wl_asppado] decimal(4, 1) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wl_asppado")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "ShppAdoptToDateThisPeriod")]
        public virtual System.Nullable<decimal> ShppAdoptToDateThisPeriod { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_aern] decimal(8, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_aern")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "AeEarningsLastperiod")]
        public virtual System.Nullable<decimal> AeEarningsLastperiod { get; set; }

        /// <summary>
        /// 
        /// Database column: [wl_aern] decimal(8, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wl_aern")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "AeEarningsThisPeriod")]
        public virtual System.Nullable<decimal> AeEarningsThisPeriod { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_aeql] decimal(8, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_aeql")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "QualAeEarningsLastperiod")]
        public virtual System.Nullable<decimal> QualAeEarningsLastperiod { get; set; }

        /// <summary>
        /// 
        /// Database column: [wl_aeql] decimal(8, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wl_aeql")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "QualAeEarningsThisPeriod")]
        public virtual System.Nullable<decimal> QualAeEarningsThisPeriod { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_aetr] decimal(8, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_aetr")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "AeTrigEarningsLastperiod")]
        public virtual System.Nullable<decimal> AeTrigEarningsLastperiod { get; set; }

        /// <summary>
        /// 
        /// Database column: [wl_aetr] decimal(8, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wl_aetr")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "AeTrigEarningsThisPeriod")]
        public virtual System.Nullable<decimal> AeTrigEarningsThisPeriod { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_passno] nvarchar(15) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_passno")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "PassportNumber")]
        public virtual string PassportNumber { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_prevref] nvarchar(20) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_prevref")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "PreviousPrdEmployeeReference")]
        public virtual string PreviousPrdEmployeeReference { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_irregpy] bit NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_irregpy")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "IrregularPayment")]
        public virtual System.Nullable<bool> IrregularPayment { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_pyaftlv] bit NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_pyaftlv")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "PayAfterLeave")]
        public virtual System.Nullable<bool> PayAfterLeave { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_hrswrk] decimal(4, 1) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_hrswrk")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "HoursWorked")]
        public virtual System.Nullable<decimal> HoursWorked { get; set; }

        /// <summary>
        /// 
        /// Database column: [wl_pyntxni] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wl_pyntxni")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "PayNoTaxOrNiThisPeriod")]
        public virtual System.Nullable<decimal> PayNoTaxOrNiThisPeriod { get; set; }

        /// <summary>
        /// 
        /// Database column: [wl_nonstnt] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wl_nonstnt")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "NonStatDedThisPeriod")]
        public virtual System.Nullable<decimal> NonStatDedThisPeriod { get; set; }

        /// <summary>
        /// 
        /// Database column: [wl_pyaftst] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wl_pyaftst")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "PayAfterStatDedThisPeriod")]
        public virtual System.Nullable<decimal> PayAfterStatDedThisPeriod { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_totbft] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_totbft")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "BenfTaxedToDate")]
        public virtual System.Nullable<decimal> BenfTaxedToDate { get; set; }

        /// <summary>
        /// 
        /// Database column: [wl_totbft] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wl_totbft")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "BenfTaxedToDateThisPeriod")]
        public virtual System.Nullable<decimal> BenfTaxedToDateThisPeriod { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_totnnpn] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_totnnpn")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "NotNetPayPenToDate")]
        public virtual System.Nullable<decimal> NotNetPayPenToDate { get; set; }

        /// <summary>
        /// 
        /// Database column: [wl_totnnpn] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wl_totnnpn")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "NotNetPayPenToDateThisPeriod")]
        public virtual System.Nullable<decimal> NotNetPayPenToDateThisPeriod { get; set; }

        /// <summary>
        /// 
        /// Database column: [wl_nnpn] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wl_nnpn")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "NotNetPayPenThisPeriod")]
        public virtual System.Nullable<decimal> NotNetPayPenThisPeriod { get; set; }

        /// <summary>
        /// 
        /// Database column: [wl_nintx] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wl_nintx")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "NiOnlyItems")]
        public virtual System.Nullable<decimal> NiOnlyItems { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_unpabs] bit NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_unpabs")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "UnpaidAbsence")]
        public virtual System.Nullable<bool> UnpaidAbsence { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_fpss] bit NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_fpss")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "FirstFpsSubmitted")]
        public virtual System.Nullable<bool> FirstFpsSubmitted { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_pynoni] bit NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_pynoni")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "PensionPayToNonIndv")]
        public virtual System.Nullable<bool> PensionPayToNonIndv { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_occpen] bit NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_occpen")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "OccPenOrAnnuity")]
        public virtual System.Nullable<bool> OccPenOrAnnuity { get; set; }

        /// <summary>
        /// 
        /// Database column: [wl_trvpym] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wl_trvpym")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "TotalTrivCommPayThisPeriod")]
        public virtual System.Nullable<decimal> TotalTrivCommPayThisPeriod { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_psspy] bit NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_psspy")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "PssPayslipOnly")]
        public virtual System.Nullable<bool> PssPayslipOnly { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_pssdept] nvarchar(30) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_pssdept")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "PwxDepartmentCode")]
        public virtual string PwxDepartmentCode { get; set; }

        /// <summary>
        /// 
        /// Database column: [pwxid] nvarchar(50) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("pwxid")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "PwxUniqueId")]
        public virtual string PwxUniqueId { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_cntryad] nvarchar(2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_cntryad")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "CountryOfAddress")]
        public virtual string CountryOfAddress { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_latersn] nvarchar(1) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_latersn")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "LatePayeReason")]
        public virtual string LatePayeReason { get; set; }

        /// <summary>
        /// 
        /// Database column as part of calculation: 
        /// Calculated field assigning 'LatePayeReason' enumdisplay value.</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("_Calculation_enumdisplay_wname_LatePayeReasonDisplayText")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "LatePayeReasonDisplayText")]
        public virtual string LatePayeReasonDisplayText { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_flexpen] bit NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_flexpen")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "FlexPensionAccess")]
        public virtual System.Nullable<bool> FlexPensionAccess { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_slflag2] bit NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_slflag2")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "StudentLoanPlan2")]
        public virtual System.Nullable<bool> StudentLoanPlan2 { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_pendb] bit NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_pendb")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "PensionDeathBenefit")]
        public virtual System.Nullable<bool> PensionDeathBenefit { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_pwxretn] decimal(1, 0) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_pwxretn")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "PssRetainIndicator")]
        public virtual System.Nullable<decimal> PssRetainIndicator { get; set; }

        /// <summary>
        /// 
        /// Database column as part of calculation: 
        /// Calculated field assigning 'PssRetainIndicator' enumdisplay value.</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("_Calculation_enumdisplay_wname_PssRetainIndicatorDisplayText")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "PssRetainIndicatorDisplayText")]
        public virtual string PssRetainIndicatorDisplayText { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_pensih] bit NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_pensih")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "PensionSeriousIllHealth")]
        public virtual System.Nullable<bool> PensionSeriousIllHealth { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_plflag] bit NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_plflag")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "PostGradLoan")]
        public virtual System.Nullable<bool> PostGradLoan { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_plbfwd] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_plbfwd")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "PostGradBroughtForward")]
        public virtual System.Nullable<decimal> PostGradBroughtForward { get; set; }

        /// <summary>
        /// 
        /// Database column: [wl_plcfwd] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wl_plcfwd")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "PostGradCarryForward")]
        public virtual System.Nullable<decimal> PostGradCarryForward { get; set; }

        /// <summary>
        /// 
        /// Database column: [wl_pltp] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wl_pltp")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "PostGradThisPeriod")]
        public virtual System.Nullable<decimal> PostGradThisPeriod { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_spbp] int NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_spbp")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "SpbpToDate")]
        public virtual System.Nullable<decimal> SpbpToDate { get; set; }

        /// <summary>
        /// 
        /// Database column: [wl_spbp] decimal(4, 1) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wl_spbp")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "SpbpToDateThisPeriod")]
        public virtual System.Nullable<decimal> SpbpToDateThisPeriod { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_holpayd] decimal(4, 1) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_holpayd")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "HolAverageDays")]
        public virtual System.Nullable<decimal> HolAverageDays { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_offpay] bit NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_offpay")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "OffPayrollWorker")]
        public virtual System.Nullable<bool> OffPayrollWorker { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_class1a] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_class1a")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "Class1aNicToDate")]
        public virtual System.Nullable<decimal> Class1aNicToDate { get; set; }

        /// <summary>
        /// 
        /// Database column: [wl_class1a] decimal(10, 2) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wl_class1a")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "Class1aNicToDateThisPeriod")]
        public virtual System.Nullable<decimal> Class1aNicToDateThisPeriod { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_slflag4] bit NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_slflag4")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "StudentLoanPlan4")]
        public virtual System.Nullable<bool> StudentLoanPlan4 { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_dpschg] bit NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_dpschg")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "DpsChangeThisPeriod")]
        public virtual System.Nullable<bool> DpsChangeThisPeriod { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_freep] bit NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_freep")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "FreeportRelief")]
        public virtual System.Nullable<bool> FreeportRelief { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_aprn] bit NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_aprn")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "Apprentice")]
        public virtual System.Nullable<bool> Apprentice { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_vt1st] datetime NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_vt1st")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "VeteranFirstDay")]
        public virtual System.Nullable<System.DateTime> VeteranFirstDay { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_izenr] bit NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_izenr")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "IzenrRelief")]
        public virtual System.Nullable<bool> IzenrRelief { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_nire] bit NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_nire")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "NorthernIrelandEmployee")]
        public virtual System.Nullable<bool> NorthernIrelandEmployee { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_snlp] int NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_snlp")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "SncpToDate")]
        public virtual System.Nullable<decimal> SncpToDate { get; set; }

        /// <summary>
        /// 
        /// Database column: [wl_snlp] decimal(4, 1) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wl_snlp")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "SncpToDateThisPeriod")]
        public virtual System.Nullable<decimal> SncpToDateThisPeriod { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_powpc] nvarchar(40) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_powpc")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "PlaceOfWork")]
        public virtual string PlaceOfWork { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_pcels] bit NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_pcels")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "PenCommExcess")]
        public virtual System.Nullable<bool> PenCommExcess { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_sals] bit NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_sals")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "StandAloneLumpSum")]
        public virtual System.Nullable<bool> StandAloneLumpSum { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_lump] decimal(2, 0) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_lump")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "LumpSumTypesThisYear")]
        public virtual System.Nullable<decimal> LumpSumTypesThisYear { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_llump] decimal(1, 0) NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_llump")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "LastLumpSumType")]
        public virtual System.Nullable<decimal> LastLumpSumType { get; set; }

        /// <summary>
        /// 
        /// Database column: [wn_slflag5] bit NULL</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("wn_slflag5")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "StudentLoanPlan5")]
        public virtual System.Nullable<bool> StudentLoanPlan5 { get; set; }
        /// <summary>
        /// This is the first of the navigation properties. None of them has an initializer, so on a
        /// newly constructed PayrollEmployee this collection is null, and calling Add on it throws
        /// a NullReferenceException until a collection is assigned. On an entity that comes from a
        /// query, EF Core fills it only through Include, explicit loading or a lazy-loading proxy.
        /// Otherwise it stays null or holds just the related rows that the context already tracks.
        /// </summary>
        public virtual System.Collections.Generic.ICollection<PersonnelAbsenceRecord> PersonnelAbsenceRecords { get; set; }
        /// <summary>
        /// This is a single reference rather than a collection, so from this side the model relates
        /// at most one PersonnelBenefit to each employee row. It reads null both when no related
        /// row exists and when the reference was never loaded, and the property alone cannot tell
        /// those two cases apart.
        /// </summary>
        public virtual PersonnelBenefit PersonnelBenefit { get; set; }
        /// <summary>
        /// Items added to or removed from this collection on a tracked employee are picked up by EF
        /// Core's change detection at SaveChanges. Changes made to the collection of an untracked
        /// employee are ignored until the entity is attached or updated.
        /// </summary>
        public virtual System.Collections.Generic.ICollection<PersonnelDisciplineRecord> PersonnelDisciplineRecords { get; set; }
        /// <summary>
        /// This is declared as ICollection, so the assigned object decides ordering and duplicates:
        /// a List keeps insertion order and accepts the same instance twice, while a HashSet does
        /// not. When EF Core creates the collection itself during loading, it uses a HashSet.
        /// </summary>
        public virtual System.Collections.Generic.ICollection<PersonnelEmployeePattern> PersonnelEmployeePatterns { get; set; }
        /// <summary>
        /// Loaded rows come back in no guaranteed order. Code that needs a particular order has to
        /// apply it in the query, for example with a filtered Include, or sort the items
        /// afterwards.
        /// </summary>
        public virtual System.Collections.Generic.ICollection<PersonnelJobDetail> PersonnelJobDetails { get; set; }
        /// <summary>
        /// This is named Employee but typed PersonnelEmployee, a different class from this
        /// PayrollEmployee. As a single reference, it links each payroll row to at most one
        /// personnel employee row from this side, and it is null when unloaded or absent.
        /// </summary>
        public virtual PersonnelEmployee Employee { get; set; }
        /// <summary>
        /// Including several collections in one query, such as this one and
        /// PersonnelTrainingRecords, makes the joined result grow as the product of their sizes.
        /// For example, 12 salary history rows and 5 training rows give 60 joined rows for that one
        /// employee, unless the query is split.
        /// </summary>
        public virtual System.Collections.Generic.ICollection<PersonnelSalaryHistory> PersonnelSalaryHistories { get; set; }
        /// <summary>
        /// Like the other collections, this holds only the related rows that were loaded. A null or
        /// short collection after a query therefore does not prove that the employee has no
        /// PersonnelTrainingRecord rows.
        /// </summary>
        public virtual System.Collections.Generic.ICollection<PersonnelTrainingRecord> PersonnelTrainingRecords { get; set; }
        /// <summary>
        /// When an item is removed from this collection on a tracked employee, SaveChanges may
        /// delete that row, clear its link or fail. Which one happens depends on whether the
        /// relationship is required and on its delete behaviour, and this class declares neither.
        /// </summary>
        public virtual System.Collections.Generic.ICollection<CostingBatchDetail> CostingBatchDetails { get; set; }
        /// <summary>
        /// The property name adds Items while the element type is CostingWorkInProgress. Include
        /// expressions, string includes and any query text that names this navigation must
        /// therefore use CostingWorkInProgressItems, not the type name.
        /// </summary>
        public virtual System.Collections.Generic.ICollection<CostingWorkInProgress> CostingWorkInProgressItems { get; set; }
        /// <summary>
        /// With lazy-loading proxies enabled, the first read of this getter on an attached entity
        /// issues its own query. Reading it inside a loop over many employees therefore costs one
        /// extra database round trip per employee, for example 200 extra queries for 200 employees.
        /// </summary>
        public virtual System.Collections.Generic.ICollection<PayrollCoverLetterContent> PayrollCoverLetterContents { get; set; }
        /// <summary>
        /// This is a collection of PayrollEmpAttachOrder with a public setter, like every
        /// navigation here. Replacing the whole collection object, instead of adding or removing
        /// items, changes which instance EF Core compares against on the next change detection.
        /// </summary>
        public virtual System.Collections.Generic.ICollection<PayrollEmpAttachOrder> PayrollEmpAttachOrders { get; set; }
        /// <summary>
        /// The plural here is irregular, so the spelling PayrollP60Histories is what lambda
        /// includes, string includes such as Include("PayrollP60Histories") and any serialized
        /// property names must use.
        /// </summary>
        public virtual System.Collections.Generic.ICollection<PayrollP60History> PayrollP60Histories { get; set; }
        /// <summary>
        /// This collection of PayrollNic is separate from the NI amounts stored directly on this
        /// row, such as ThisPeriodEmployeesNi or EmployeesNiToDate. Nothing in this class keeps
        /// those columns in step with the related rows.
        /// </summary>
        public virtual System.Collections.Generic.ICollection<PayrollNic> PayrollNics { get; set; }
        /// <summary>
        /// The pension figures on this row, such as ThisPeriodPension and ToDatePensionPaid, are
        /// stored columns and not sums over this collection, because the class computes nothing
        /// from its navigations.
        /// </summary>
        public virtual System.Collections.Generic.ICollection<PayrollEmpPensionDetail> PayrollEmpPensionDetails { get; set; }
        /// <summary>
        /// The ToDateSmpReceived and ToDateThisPeriodSmpReceived amounts on this row are separate
        /// nullable decimal(10, 2) columns. They can be null even when this collection has rows,
        /// and the reverse is also possible.
        /// </summary>
        public virtual System.Collections.Generic.ICollection<PayrollSmpEmpDetail> PayrollSmpEmpDetails { get; set; }
        /// <summary>
        /// The abbreviated spellings Pater and Detls are part of the navigation name and must be
        /// used exactly as written in Include expressions. Columns with Spp in their names, such as
        /// SppBirthToDate and SppAdoptionToDate, are stored directly on this row independently of
        /// this collection.
        /// </summary>
        public virtual System.Collections.Generic.ICollection<PayrollPaterAdoptEmpDetl> PayrollPaterAdoptEmpDetls { get; set; }
        /// <summary>
        /// The row-level SSP fields, such as LastperiodLastSspDate, NumberWaitDaysToDate and the
        /// eight Ssp1 to Ssp8 gross pay columns, are stored independently of this collection.
        /// Loading the collection neither fills nor changes them.
        /// </summary>
        public virtual System.Collections.Generic.ICollection<PayrollSspEmployeeQualifyingDay> PayrollSspEmployeeQualifyingDays { get; set; }
        /// <summary>
        /// Every loaded item becomes a tracked entity with its own snapshot. For read-only listing,
        /// AsNoTracking avoids that cost per row, but any changes then made to the items are not
        /// saved by SaveChanges.
        /// </summary>
        public virtual System.Collections.Generic.ICollection<PayrollSspEmpDailyDetail> PayrollSspEmpDailyDetails { get; set; }
        /// <summary>
        /// On a freshly constructed employee this collection is null. Code that builds a new
        /// employee together with its tax credits must first assign a collection, such as new
        /// List&lt;PayrollEmpTaxCredit&gt;(), and only then add items to it.
        /// </summary>
        public virtual System.Collections.Generic.ICollection<PayrollEmpTaxCredit> PayrollEmpTaxCredits { get; set; }
        /// <summary>
        /// Each PayrollHistory is a separate related entity. Loading this collection does not
        /// replace or sum into the to-date and this-period columns held on the employee row itself.
        /// </summary>
        public virtual System.Collections.Generic.ICollection<PayrollHistory> PayrollHistories { get; set; }
        /// <summary>
        /// This collection of PayrollTransactionHistory is distinct from PayrollTransactions
        /// further down, which has element type PayrollTransaction. An Include for one does not
        /// load the other.
        /// </summary>
        public virtual System.Collections.Generic.ICollection<PayrollTransactionHistory> PayrollTransactionHistories { get; set; }
        /// <summary>
        /// This single reference is named BankAccount but typed PayrollBankDetail. The row also
        /// stores BankSortCode (nvarchar(6)), BankAccountNumber (nvarchar(8)) and
        /// BuildingSocietyRollNumber as its own columns, and this class has no code that copies
        /// values between the reference and those strings.
        /// </summary>
        public virtual PayrollBankDetail BankAccount { get; set; }
        /// <summary>
        /// This single reference has the same name as its type and is null unless loaded. AE
        /// earnings columns on this row, such as AeEarningsThisPeriod and QualAeEarningsThisPeriod,
        /// are readable whether or not it is loaded.
        /// </summary>
        public virtual PayrollEmpAutoEnrol PayrollEmpAutoEnrol { get; set; }
        /// <summary>
        /// The class has no code relating this reference to the PayrollGroupCode column (wn_group,
        /// nvarchar(8)). Both are plain virtual auto-properties that are set and read
        /// independently.
        /// </summary>
        public virtual PayrollGroup PayrollGroup { get; set; }
        /// <summary>
        /// Because the setter is public, assigning null to this reference on a tracked employee
        /// severs the relationship. What SaveChanges then does depends on whether EF Core treats
        /// the link as required.
        /// </summary>
        public virtual PayrollOption PayrollOption { get; set; }
        /// <summary>
        /// The row separately stores ProfileNumber (wn_prof) as a nullable decimal, and nothing in
        /// this class relates that number to this PayrollProfile reference.
        /// </summary>
        public virtual PayrollProfile PayrollProfile { get; set; }
        /// <summary>
        /// The five address lines, PostCode and CountryOfAddress are stored directly on this row.
        /// They are therefore available without loading this PayrollEmployeeContact reference.
        /// </summary>
        public virtual PayrollEmployeeContact PayrollEmployeeContact { get; set; }
        /// <summary>
        /// A query that needs only some transactions, or needs them in order, can express that
        /// through a filtered Include on this property, such as Include(e =&gt;
        /// e.PayrollTransactions.Where(...)), instead of loading every row.
        /// </summary>
        public virtual System.Collections.Generic.ICollection<PayrollTransaction> PayrollTransactions { get; set; }
        /// <summary>
        /// This collection is separate from the single PersonnelBenefit reference above. Through
        /// these navigations, an employee can have many PayrollCompanyCarBenefit rows but at most
        /// one PersonnelBenefit.
        /// </summary>
        public virtual System.Collections.Generic.ICollection<PayrollCompanyCarBenefit> PayrollCompanyCarBenefits { get; set; }
        /// <summary>
        /// Both _Calculation_joinfield_ properties that follow carry NotMapped, so EF Core neither
        /// reads nor writes them, and their ColumnAttribute names have no effect. They hold only
        /// what code assigns, which on a new instance is null for the string and 0 for the decimal.
        /// </summary>
        public virtual System.Collections.Generic.ICollection<SalesCorrespHistory> SalesCorrespHistories { get; set; }

        /// <summary>
        /// 
        /// Database column as part of calculation: 
        /// Calculated field assigning 'CompanyCode' field for linking to 'SalesCorresp' Navigation.</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("_Calculation_joinfield_wname_SalesCorrespHistories_"
            + "9c9c78f4d76048ad972f855fbff11441")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "_Calculation_joinfield_wname_SalesCorrespHistories_9c9c78f4d76048ad972f855fbff" +
            "11441")]
        [System.ComponentModel.DataAnnotations.Schema.NotMappedAttribute()]
        public virtual string _Calculation_joinfield_wname_SalesCorrespHistories_9c9c78f4d76048ad972f855fbff11441 { get; set; }

        /// <summary>
        /// 
        /// Database column as part of calculation: 
        /// Calculated field assigning 'AccountReference' field for linking to 'SalesCorresp' Navigation.</summary>
        [System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("_Calculation_joinfield_wname_SalesCorrespHistories_"
            + "674b6f26d51f4a3aa2d2935ade89c5c1")]
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "_Calculation_joinfield_wname_SalesCorrespHistories_674b6f26d51f4a3aa2d2935ade89" +
            "c5c1")]
        [System.ComponentModel.DataAnnotations.Schema.NotMappedAttribute()]
        public virtual decimal _Calculation_joinfield_wname_SalesCorrespHistories_674b6f26d51f4a3aa2d2935ade89c5c1 { get; set; }

        /// <summary>
        /// This is an ordinary collection navigation even though it is declared after the two
        /// NotMapped join fields. A member's position in the class has no effect on the EF Core
        /// model, so it is loaded and tracked like the other collections.
        /// </summary>
        public virtual System.Collections.Generic.ICollection<PayrollEeMainArchive> PayrollEeMainArchives { get; set; }
    }
}
