/*
 * Maps one row of the wparm table to a PayrollOption entity for Entity Framework Core, holding one
 * payroll group's settings. These cover ledger account, cost-centre and mask columns, tax and
 * insurance thresholds kept as old and new pairs, statutory pay switches, and bank and reporting
 * references. Rows are identified by the string PayrollGroupCode, which both the class-level
 * PrimaryKey attribute and Key on the property name. The class holds no logic: each column is a
 * plain auto-property that EF Core fills on query and reads on save. The trailing navigation
 * properties link a row to related employee, history and control entities, which EF Core loads
 * only on request.
 */
using System;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic; namespace ZalreZa.OData.Company.Models
{ 
    /// <summary>
    /// Table overrides the table name EF Core would otherwise take from the DbSet or class name.
    /// PrimaryKey is EF Core's class-level key attribute, and it names the same single property
    /// that Key marks further down, so the two declarations agree.
    /// </summary>
    [Table("wparm")]
    [PrimaryKey("PayrollGroupCode")]
    public class PayrollOption
    {
        /// <summary>
        /// Maps the id column, but it is not the key. PayrollGroupCode is, so EF Core applies no
        /// key handling here. By default EF Core generates no value for a non-key int, so a new
        /// instance sends whatever it holds, which is 0 if never set. Display gives the same text
        /// as the property name, so metadata readers see the C# name rather than the column name.
        /// </summary>
        [Column("id")]
        [Display(Name = "RecordId")]
        public virtual int RecordId { get; set; } = default!;
        /// <summary>
        /// On a value type, default! is just default(DateTime), which is DateTime.MinValue; the !
        /// has no effect there. Nothing in this class stamps the value on insert, so a new row
        /// carries MinValue unless a caller sets it.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set; } = default!;
        /// <summary>
        /// This class does not touch this value when other properties change. A save that edits
        /// only, say, PayPeriods leaves RecordLastModifiedDate at whatever was loaded.
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set; } = default!;
        /// <summary>
        /// Held as short with a default of 0. This class assigns no meaning to particular values
        /// and does not check their range.
        /// </summary>
        [Column("state")]
        [Display(Name = "RecordStatus")]
        public virtual short RecordStatus { get; set; } = default!;
        /// <summary>
        /// bool? columns carry three states, and a NULL in the database arrives as null, not false.
        /// The test you choose decides how null is treated. CompFlag == true treats null as off,
        /// while CompFlag != false treats null as on, so keep one form across callers.
        /// </summary>
        [Column("wp_comp")]
        [Display(Name = "CompFlag")]
        public virtual bool? CompFlag { get; set; } = default!;
        [Column("wp_comper")]
        [Display(Name = "CompEmployersPaysEmployees")]
        public virtual bool? CompEmployersPaysEmployees { get; set; } = default!;
        /// <summary>
        /// Like the other flags here, this is stored as given. No property in the class is derived
        /// from another or checked against another.
        /// </summary>
        [Column("wp_compnil")]
        [Display(Name = "CompNiLelAndUel")]
        public virtual bool? CompNiLelAndUel { get; set; } = default!;
        [Column("wp_analdep")]
        [Display(Name = "Departments")]
        public virtual bool? Departments { get; set; } = default!;
        /// <summary>
        /// CompanyHolsWeeks and DaysCompanyHoliday further down are separate columns. The class
        /// does not convert one into the other or keep them in step.
        /// </summary>
        [Column("wp_wkdhol")]
        [Display(Name = "CompanyHolsWeeks")]
        public virtual decimal? CompanyHolsWeeks { get; set; } = default!;
        /// <summary>
        /// A non-nullable string initialised with default! is still null until EF Core loads a
        /// value or a caller assigns one; the ! only silences the compiler's nullable warning. If
        /// nullable reference types are enabled for the project, EF Core treats non-nullable string
        /// properties like this one as required columns.
        /// </summary>
        [Column("wp_payperd")]
        [Display(Name = "PayPeriods")]
        public virtual string PayPeriods { get; set; } = default!;
        /// <summary>
        /// Stored as a plain flag. This class does not convert any hour or minute values with it.
        /// </summary>
        [Column("wp_hrsdorm")]
        [Display(Name = "HoursAndMinutes")]
        public virtual bool? HoursAndMinutes { get; set; } = default!;
        /// <summary>
        /// LelForPensionCalculation and UelForPensionCalculation are independent decimal? columns.
        /// The class does not check that the first is below the second. A NULL column gives null,
        /// not 0, so callers choose their own fallback, for example value ?? 0.
        /// </summary>
        [Column("wp_lelval")]
        [Display(Name = "LelForPensionCalculation")]
        public virtual decimal? LelForPensionCalculation { get; set; } = default!;
        [Column("wp_uelpen")]
        [Display(Name = "UelForPensionCalculation")]
        public virtual decimal? UelForPensionCalculation { get; set; } = default!;
        /// <summary>
        /// MaxCharity and MaxTaxRefund are stored limits only. This class applies neither of them
        /// to any amount.
        /// </summary>
        [Column("wp_charity")]
        [Display(Name = "MaxCharity")]
        public virtual decimal? MaxCharity { get; set; } = default!;
        [Column("wp_taxrbat")]
        [Display(Name = "MaxTaxRefund")]
        public virtual decimal? MaxTaxRefund { get; set; } = default!;
        /// <summary>
        /// Reference strings such as this one and TaxDistrict are stored exactly as given. There is
        /// no format or length check in this class.
        /// </summary>
        [Column("wp_payeref")]
        [Display(Name = "PayeReference")]
        public virtual string PayeReference { get; set; } = default!;
        [Column("wp_taxdist")]
        [Display(Name = "TaxDistrict")]
        public virtual string TaxDistrict { get; set; } = default!;
        [Column("wp_cononum")]
        [Display(Name = "EconNumber")]
        public virtual string EconNumber { get; set; } = default!;
        /// <summary>
        /// Counts such as HistoryPeriods and PayslipHistPers are held as decimal?, so integer use
        /// needs a conversion. (int) truncates, turning 12.5 into 12, and .Value throws
        /// InvalidOperationException when the column was NULL.
        /// </summary>
        [Column("wp_summpp")]
        [Display(Name = "HistoryPeriods")]
        public virtual decimal? HistoryPeriods { get; set; } = default!;
        [Column("wp_slippp")]
        [Display(Name = "PayslipHistPers")]
        public virtual decimal? PayslipHistPers { get; set; } = default!;
        /// <summary>
        /// CurrentPeriod and PreviousPeriod are separate columns. Nothing here advances them
        /// together, so after a change both must be set if both are to move.
        /// </summary>
        [Column("wp_tperiod")]
        [Display(Name = "CurrentPeriod")]
        public virtual decimal? CurrentPeriod { get; set; } = default!;
        [Column("wp_lperiod")]
        [Display(Name = "PreviousPeriod")]
        public virtual decimal? PreviousPeriod { get; set; } = default!;
        /// <summary>
        /// Starts the wp_nl group of ledger account codes. Each column suffix here (nicst, nieer,
        /// paye, compr, compe, wgcon, wgsus) recurs in a wp_nc cost-centre column and a wp_nm
        /// mask-flag column below. That lets a maintainer pair them by column name even where the
        /// property names are worded differently.
        /// </summary>
        [Column("wp_nlnicst")]
        [Display(Name = "NominalAccountCodeEmployersNi")]
        public virtual string NominalAccountCodeEmployersNi { get; set; } = default!;
        [Column("wp_nlnieer")]
        [Display(Name = "NominalAccountCodeEmployeesNi")]
        public virtual string NominalAccountCodeEmployeesNi { get; set; } = default!;
        [Column("wp_nlpaye")]
        [Display(Name = "NominalAccountPaye")]
        public virtual string NominalAccountPaye { get; set; } = default!;
        [Column("wp_nlcompr")]
        [Display(Name = "NominalAccountEmployersComp")]
        public virtual string NominalAccountEmployersComp { get; set; } = default!;
        [Column("wp_nlcompe")]
        [Display(Name = "NominalAccountEmployeesComp")]
        public virtual string NominalAccountEmployeesComp { get; set; } = default!;
        [Column("wp_nlwgcon")]
        [Display(Name = "NominalAccountCodeContra")]
        public virtual string NominalAccountCodeContra { get; set; } = default!;
        [Column("wp_nlwgsus")]
        [Display(Name = "NominalAccountCodeSuspense")]
        public virtual string NominalAccountCodeSuspense { get; set; } = default!;
        /// <summary>
        /// MinimumCoinageNote, MinimumNumberOfNotes and UpperChequeLimit are plain stored amounts
        /// and counts. No calculation in this class uses them.
        /// </summary>
        [Column("wp_nofrmin")]
        [Display(Name = "MinimumCoinageNote")]
        public virtual decimal? MinimumCoinageNote { get; set; } = default!;
        [Column("wp_mimnum")]
        [Display(Name = "MinimumNumberOfNotes")]
        public virtual decimal? MinimumNumberOfNotes { get; set; } = default!;
        [Column("wp_chquplm")]
        [Display(Name = "UpperChequeLimit")]
        public virtual decimal? UpperChequeLimit { get; set; } = default!;
        /// <summary>
        /// Its column shares the wp_bsrt prefix with UkBrPointer2, ScotBrPointer1 and
        /// ScotBrPointer2 further down. All four are independent decimal? columns.
        /// </summary>
        [Column("wp_bsrtpnt")]
        [Display(Name = "BaseRatePayeTable")]
        public virtual decimal? BaseRatePayeTable { get; set; } = default!;
        /// <summary>
        /// The sort code and account number are strings. Leading zeros survive a round trip, which
        /// a numeric type would drop, and no digit-count check is made here.
        /// </summary>
        [Column("wp_bksort")]
        [Display(Name = "CompanyBankSortCode")]
        public virtual string CompanyBankSortCode { get; set; } = default!;
        [Column("wp_bkacno")]
        [Display(Name = "CmpyBankAccountNumber")]
        public virtual string CmpyBankAccountNumber { get; set; } = default!;
        /// <summary>
        /// NewEmergTaxCode pairs by name with OldEmergTaxCode, and likewise NewScotEtCode with
        /// OldScotEtCode. The class stores both sides of each pair and never picks one.
        /// </summary>
        [Column("wp_etcode")]
        [Display(Name = "NewEmergTaxCode")]
        public virtual string NewEmergTaxCode { get; set; } = default!;
        /// <summary>
        /// Held as one string. Whatever list or code format it carries is not parsed or validated
        /// in this class.
        /// </summary>
        [Column("wp_paymth")]
        [Display(Name = "PermittedPayMethds")]
        public virtual string PermittedPayMethds { get; set; } = default!;
        /// <summary>
        /// Begins the old and new pairs, such as OldLel and NewLel, OldUel and NewUel, and the
        /// week, month and year numbers below. Each side is its own nullable column, and choosing
        /// which side applies, for example by comparing a pay date with DateOfNewNiTable, happens
        /// outside this class.
        /// </summary>
        [Column("wp_oldlel")]
        [Display(Name = "OldLel")]
        public virtual decimal? OldLel { get; set; } = default!;
        [Column("wp_newlel")]
        [Display(Name = "NewLel")]
        public virtual decimal? NewLel { get; set; } = default!;
        [Column("wp_olduel")]
        [Display(Name = "OldUel")]
        public virtual decimal? OldUel { get; set; } = default!;
        [Column("wp_newuel")]
        [Display(Name = "NewUel")]
        public virtual decimal? NewUel { get; set; } = default!;
        /// <summary>
        /// DateOfOldNiTable and DateOfNewNiTable are DateTime?. A NULL column arrives as null
        /// rather than MinValue, unlike the non-nullable record dates above.
        /// </summary>
        [Column("wp_olddte")]
        [Display(Name = "DateOfOldNiTable")]
        public virtual DateTime? DateOfOldNiTable { get; set; } = default!;
        [Column("wp_newdte")]
        [Display(Name = "DateOfNewNiTable")]
        public virtual DateTime? DateOfNewNiTable { get; set; } = default!;
        /// <summary>
        /// The week and month numbers for the two NI tables are decimal?. They need the same null
        /// and truncation handling as the period counts above.
        /// </summary>
        [Column("wp_oldweek")]
        [Display(Name = "WeekNumberOldNi")]
        public virtual decimal? WeekNumberOldNi { get; set; } = default!;
        [Column("wp_newweek")]
        [Display(Name = "WeekNumberNewNi")]
        public virtual decimal? WeekNumberNewNi { get; set; } = default!;
        [Column("wp_oldmth")]
        [Display(Name = "MonthNumberOldNi")]
        public virtual decimal? MonthNumberOldNi { get; set; } = default!;
        [Column("wp_newmth")]
        [Display(Name = "MonthNumberNewNi")]
        public virtual decimal? MonthNumberNewNi { get; set; } = default!;
        /// <summary>
        /// The year numbers of the NI tables are strings, while CurrentYear below is decimal?.
        /// Comparing them needs an explicit parse or format, and a string that does not parse is
        /// not rejected by this class.
        /// </summary>
        [Column("wp_oldyear")]
        [Display(Name = "YearNumberOldNi")]
        public virtual string YearNumberOldNi { get; set; } = default!;
        [Column("wp_newyear")]
        [Display(Name = "YearNumberNewNi")]
        public virtual string YearNumberNewNi { get; set; } = default!;
        [Column("wp_year")]
        [Display(Name = "CurrentYear")]
        public virtual decimal? CurrentYear { get; set; } = default!;
        /// <summary>
        /// Stored rounding setting. No rounding is performed in this class.
        /// </summary>
        [Column("wp_round")]
        [Display(Name = "RoundingValue")]
        public virtual decimal? RoundingValue { get; set; } = default!;
        [Column("wp_costcnt")]
        [Display(Name = "DefaultCostCentreCode")]
        public virtual string DefaultCostCentreCode { get; set; } = default!;
        /// <summary>
        /// Unlike the bool? flags, BacsFlag is a string. Tests against it compare string values,
        /// and the class defines none of the values it may hold.
        /// </summary>
        [Column("wp_bacs")]
        [Display(Name = "BacsFlag")]
        public virtual string BacsFlag { get; set; } = default!;
        [Column("wp_bkacnam")]
        [Display(Name = "CmpyBankAccName")]
        public virtual string CmpyBankAccName { get; set; } = default!;
        /// <summary>
        /// BobsCustomerNum, BobsAppNumber and NextBobsBDCNumber are decimal? while the Bobs
        /// narrative and reference are strings. All of them are stored as given.
        /// </summary>
        [Column("wp_bobcnum")]
        [Display(Name = "BobsCustomerNum")]
        public virtual decimal? BobsCustomerNum { get; set; } = default!;
        [Column("wp_bobstna")]
        [Display(Name = "BobsStatmntNarr")]
        public virtual string BobsStatmntNarr { get; set; } = default!;
        [Column("wp_bobpyre")]
        [Display(Name = "BobsPaymentReference")]
        public virtual string BobsPaymentReference { get; set; } = default!;
        [Column("wp_bobappl")]
        [Display(Name = "BobsAppNumber")]
        public virtual decimal? BobsAppNumber { get; set; } = default!;
        /// <summary>
        /// LowGrossValue and LowNetValue are stored thresholds. This class compares no pay against
        /// them.
        /// </summary>
        [Column("wp_lowgros")]
        [Display(Name = "LowGrossValue")]
        public virtual decimal? LowGrossValue { get; set; } = default!;
        [Column("wp_lownet")]
        [Display(Name = "LowNetValue")]
        public virtual decimal? LowNetValue { get; set; } = default!;
        /// <summary>
        /// Starts the TaxRegulatoryPercentageLimit family, which continues as
        /// TaxRegulatoryPercentageLimit2 and the two Scottish limits further down. Each is an
        /// independent decimal? column.
        /// </summary>
        [Column("wp_klimit")]
        [Display(Name = "TaxRegulatoryPercentageLimit")]
        public virtual decimal? TaxRegulatoryPercentageLimit { get; set; } = default!;
        /// <summary>
        /// These ledger codes pair by suffix (round, erpc, holc) with the wp_nc cost-centre columns
        /// and the wp_nm mask flags that follow, the same way as the first wp_nl group.
        /// </summary>
        [Column("wp_nlround")]
        [Display(Name = "RoundingNominalLedgerAccountCode")]
        public virtual string RoundingNominalLedgerAccountCode { get; set; } = default!;
        [Column("wp_nlerpc")]
        [Display(Name = "EmployersPensNominalLedgerCreAccountCode")]
        public virtual string EmployersPensNominalLedgerCreAccountCode { get; set; } = default!;
        [Column("wp_nlholc")]
        [Display(Name = "HolidayNominalLedgerCreAccountCode")]
        public virtual string HolidayNominalLedgerCreAccountCode { get; set; } = default!;
        /// <summary>
        /// Day count of company holiday, kept apart from CompanyHolsWeeks above.
        /// </summary>
        [Column("wp_cohol")]
        [Display(Name = "DaysCompanyHoliday")]
        public virtual decimal? DaysCompanyHoliday { get; set; } = default!;
        /// <summary>
        /// PayslipDate is nullable, so an unset date loads as null.
        /// </summary>
        [Column("wp_slipdte")]
        [Display(Name = "PayslipDate")]
        public virtual DateTime? PayslipDate { get; set; } = default!;
        [Column("wp_nlcoid")]
        [Display(Name = "NominalLedgerCompanyCode")]
        public virtual string NominalLedgerCompanyCode { get; set; } = default!;
        /// <summary>
        /// Starts the wp_nc cost-centre group. Its suffixes match the wp_nl account columns one for
        /// one, for example wp_ncpaye with wp_nlpaye, and the group runs through wp_ncholc.
        /// </summary>
        [Column("wp_ncnicst")]
        [Display(Name = "EmployerNiCostCentreCode")]
        public virtual string EmployerNiCostCentreCode { get; set; } = default!;
        [Column("wp_ncnieer")]
        [Display(Name = "EmployersAndEmployeesNiCc")]
        public virtual string EmployersAndEmployeesNiCc { get; set; } = default!;
        [Column("wp_ncpaye")]
        [Display(Name = "PayeCostCentreCode")]
        public virtual string PayeCostCentreCode { get; set; } = default!;
        [Column("wp_nccompr")]
        [Display(Name = "EmployersCompCostCentre")]
        public virtual string EmployersCompCostCentre { get; set; } = default!;
        [Column("wp_nccompe")]
        [Display(Name = "EmployersAndEmployeesCompCc")]
        public virtual string EmployersAndEmployeesCompCc { get; set; } = default!;
        [Column("wp_ncwgcon")]
        [Display(Name = "ContraCostCentreCode")]
        public virtual string ContraCostCentreCode { get; set; } = default!;
        [Column("wp_ncwgsus")]
        [Display(Name = "SuspenseCostCentreCode")]
        public virtual string SuspenseCostCentreCode { get; set; } = default!;
        [Column("wp_ncround")]
        [Display(Name = "RoundingCostCentreCode")]
        public virtual string RoundingCostCentreCode { get; set; } = default!;
        [Column("wp_ncerpc")]
        [Display(Name = "EmployersPensCreCostCentreCode")]
        public virtual string EmployersPensCreCostCentreCode { get; set; } = default!;
        [Column("wp_ncholc")]
        [Display(Name = "HolNominalLedgerCreCostCentreCode")]
        public virtual string HolNominalLedgerCreCostCentreCode { get; set; } = default!;
        /// <summary>
        /// Stored as a flag. Any holiday figure per employee lives outside this class.
        /// </summary>
        [Column("wp_emphol")]
        [Display(Name = "IndividualHolDays")]
        public virtual bool? IndividualHolDays { get; set; } = default!;
        /// <summary>
        /// Named as a next-number counter, but this class never increments it. No property here
        /// carries ConcurrencyCheck or Timestamp, so these attributes give EF Core no token to
        /// detect two saves of different counter values.
        /// </summary>
        [Column("wp_bobsbdc")]
        [Display(Name = "NextBobsBDCNumber")]
        public virtual decimal? NextBobsBDCNumber { get; set; } = default!;
        /// <summary>
        /// NominalLedgerMaskFlag and the NominalLedgerMaskCodes string sit alongside the
        /// per-account wp_nm flags that follow. Each of those flags matches a wp_nl and wp_nc
        /// column by suffix, for example wp_nmpaye with wp_nlpaye and wp_ncpaye.
        /// </summary>
        [Column("wp_nlmask")]
        [Display(Name = "NominalLedgerMaskFlag")]
        public virtual bool? NominalLedgerMaskFlag { get; set; } = default!;
        [Column("wp_mcodes")]
        [Display(Name = "NominalLedgerMaskCodes")]
        public virtual string NominalLedgerMaskCodes { get; set; } = default!;
        [Column("wp_nmnicst")]
        [Display(Name = "EmployerNiNominalLedgerMaskFlag")]
        public virtual bool? EmployerNiNominalLedgerMaskFlag { get; set; } = default!;
        [Column("wp_nmnieer")]
        [Display(Name = "EmployeeNiNominalLedgerMaskFlag")]
        public virtual bool? EmployeeNiNominalLedgerMaskFlag { get; set; } = default!;
        [Column("wp_nmpaye")]
        [Display(Name = "PayeNominalLedgerMaskFlag")]
        public virtual bool? PayeNominalLedgerMaskFlag { get; set; } = default!;
        [Column("wp_nmcompr")]
        [Display(Name = "EmployerCompNominalLedgerMaskFlag")]
        public virtual bool? EmployerCompNominalLedgerMaskFlag { get; set; } = default!;
        [Column("wp_nmcompe")]
        [Display(Name = "EmployeeCompNominalLedgerMaskFlag")]
        public virtual bool? EmployeeCompNominalLedgerMaskFlag { get; set; } = default!;
        [Column("wp_nmwgcon")]
        [Display(Name = "ContraNominalLedgerMaskFlag")]
        public virtual bool? ContraNominalLedgerMaskFlag { get; set; } = default!;
        [Column("wp_nmwgsus")]
        [Display(Name = "SuspenseNominalLedgerMaskFlg")]
        public virtual bool? SuspenseNominalLedgerMaskFlg { get; set; } = default!;
        [Column("wp_nmround")]
        [Display(Name = "RoundingNominalLedgerMaskFlg")]
        public virtual bool? RoundingNominalLedgerMaskFlg { get; set; } = default!;
        [Column("wp_nmerpc")]
        [Display(Name = "EmployersPensNominalLedgerMaskFlg")]
        public virtual bool? EmployersPensNominalLedgerMaskFlg { get; set; } = default!;
        [Column("wp_nmholc")]
        [Display(Name = "HolAccrNominalLedgerMaskFlg")]
        public virtual bool? HolAccrNominalLedgerMaskFlg { get; set; } = default!;
        /// <summary>
        /// The key. On a new instance it is null, and EF Core will not track an entity whose
        /// non-generated key is null, so assign it before Add. Once tracked, changing it makes EF
        /// Core throw rather than update the key. The change tracker compares string keys
        /// ordinally, so "A1" and "a1" are distinct entities even where the database would match
        /// them.
        /// </summary>
        [Key]
        [Column("wp_group")]
        [Display(Name = "PayrollGroupCode")]
        public virtual string PayrollGroupCode { get; set; } = default!;
        /// <summary>
        /// UseGroupsFlag and BlankCtrlAccountCctre are stored switches. No code in this class reads
        /// them.
        /// </summary>
        [Column("wp_usegrp")]
        [Display(Name = "UseGroupsFlag")]
        public virtual bool? UseGroupsFlag { get; set; } = default!;
        [Column("wp_ccentre")]
        [Display(Name = "BlankCtrlAccountCctre")]
        public virtual bool? BlankCtrlAccountCctre { get; set; } = default!;
        /// <summary>
        /// The end-of-year permit number and code are free strings with no format check here.
        /// </summary>
        [Column("wp_eoyperm")]
        [Display(Name = "DssEoyPermitNo")]
        public virtual string DssEoyPermitNo { get; set; } = default!;
        [Column("wp_eoycode")]
        [Display(Name = "DssEoyCode")]
        public virtual string DssEoyCode { get; set; } = default!;
        [Column("wp_scon")]
        [Display(Name = "DefaultScon")]
        public virtual string DefaultScon { get; set; } = default!;
        [Column("wp_txtonly")]
        [Display(Name = "TextOnlyPSlImage")]
        public virtual bool? TextOnlyPSlImage { get; set; } = default!;
        /// <summary>
        /// NiPtLevel and OldNiPtLevel form another new and old pair. Their declaration order here
        /// runs new before old, and that only affects column order when EF Core creates the table,
        /// because mapping is by column name.
        /// </summary>
        [Column("wp_newtl")]
        [Display(Name = "NiPtLevel")]
        public virtual decimal? NiPtLevel { get; set; } = default!;
        [Column("wp_oldtl")]
        [Display(Name = "OldNiPtLevel")]
        public virtual decimal? OldNiPtLevel { get; set; } = default!;
        /// <summary>
        /// DefaultP14Form holds a numeric code, and the property on the next line carries its text
        /// from a separately named column.
        /// </summary>
        [Column("wp_formtyp")]
        [Display(Name = "DefaultP14Form")]
        public virtual decimal? DefaultP14Form { get; set; } = default!;
        /// <summary>
        /// This maps a column named after the table and DefaultP14Form rather than a wp_ column.
        /// The class has no logic linking the two, so setting DefaultP14Form leaves this text as
        /// loaded until the row is read again.
        /// </summary>
        [Column("_Calculation_enumdisplay_wparm_DefaultP14FormDisplayText")]
        [Display(Name = "DefaultP14FormDisplayText")]
        public virtual string DefaultP14FormDisplayText { get; set; } = default!;
        /// <summary>
        /// UapLevel and OldUapLevel are another independent new and old pair.
        /// </summary>
        [Column("wp_newetl")]
        [Display(Name = "UapLevel")]
        public virtual decimal? UapLevel { get; set; } = default!;
        [Column("wp_oldetl")]
        [Display(Name = "OldUapLevel")]
        public virtual decimal? OldUapLevel { get; set; } = default!;
        /// <summary>
        /// NewStudentLoanThresh and NewStudentLoanPercentage pair with OldStudentLoanThresh and
        /// OldStudentLoanPercentage further down. Later numbered loan pairs follow the same
        /// pattern, and whether a percentage is stored as a whole number or a fraction is not fixed
        /// by this class.
        /// </summary>
        [Column("wp_slthr")]
        [Display(Name = "NewStudentLoanThresh")]
        public virtual decimal? NewStudentLoanThresh { get; set; } = default!;
        [Column("wp_slperc")]
        [Display(Name = "NewStudentLoanPercentage")]
        public virtual decimal? NewStudentLoanPercentage { get; set; } = default!;
        [Column("wp_p45std")]
        [Display(Name = "PrePrintedP45s")]
        public virtual bool? PrePrintedP45s { get; set; } = default!;
        /// <summary>
        /// HolidayPayList is a string whose format this class does not parse. The holiday pay
        /// settings after it are decimal? counts and bool? switches.
        /// </summary>
        [Column("wp_holpayl")]
        [Display(Name = "HolidayPayList")]
        public virtual string HolidayPayList { get; set; } = default!;
        [Column("wp_holpayn")]
        [Display(Name = "HolidayPayPaymentNumber")]
        public virtual decimal? HolidayPayPaymentNumber { get; set; } = default!;
        [Column("wp_holpayw")]
        [Display(Name = "HolidayPayWeeks")]
        public virtual decimal? HolidayPayWeeks { get; set; } = default!;
        [Column("wp_holpayc")]
        [Display(Name = "CWeekHolPay")]
        public virtual bool? CWeekHolPay { get; set; } = default!;
        [Column("wp_holpaye")]
        [Display(Name = "EditHolPayHistory")]
        public virtual bool? EditHolPayHistory { get; set; } = default!;
        /// <summary>
        /// P45Type, P35Type and ChequeType are numeric codes with no matching display-text property
        /// in this class. Among the shown properties, only DefaultP14Form, P32PayFrequency and
        /// PensionProviderLink have one.
        /// </summary>
        [Column("wp_p45type")]
        [Display(Name = "P45Type")]
        public virtual decimal? P45Type { get; set; } = default!;
        [Column("wp_p35type")]
        [Display(Name = "P35Type")]
        public virtual decimal? P35Type { get; set; } = default!;
        [Column("wp_chqtype")]
        [Display(Name = "ChequeType")]
        public virtual decimal? ChequeType { get; set; } = default!;
        [Column("wp_fullssp")]
        [Display(Name = "UseFullSsp")]
        public virtual bool? UseFullSsp { get; set; } = default!;
        /// <summary>
        /// One flag for each weekday, Sunday through Saturday, each from its own column. The class
        /// does not check them against each other or against SspQualifyingDays.
        /// </summary>
        [Column("wp_sspqdsu")]
        [Display(Name = "SspQualifyingDayIndicatorSun")]
        public virtual bool? SspQualifyingDayIndicatorSun { get; set; } = default!;
        [Column("wp_sspqdmo")]
        [Display(Name = "SspQualifyingDayIndicatorMon")]
        public virtual bool? SspQualifyingDayIndicatorMon { get; set; } = default!;
        [Column("wp_sspqdtu")]
        [Display(Name = "SspQualifyingDayIndicatorTue")]
        public virtual bool? SspQualifyingDayIndicatorTue { get; set; } = default!;
        [Column("wp_sspqdwe")]
        [Display(Name = "SspQualifyingDayIndicatorWed")]
        public virtual bool? SspQualifyingDayIndicatorWed { get; set; } = default!;
        [Column("wp_sspqdth")]
        [Display(Name = "SspQualifyingDayIndicatorThu")]
        public virtual bool? SspQualifyingDayIndicatorThu { get; set; } = default!;
        [Column("wp_sspqdfr")]
        [Display(Name = "SspQualifyingDayIndicatorFri")]
        public virtual bool? SspQualifyingDayIndicatorFri { get; set; } = default!;
        [Column("wp_sspqdsa")]
        [Display(Name = "SspQualifyingDayIndicatorSat")]
        public virtual bool? SspQualifyingDayIndicatorSat { get; set; } = default!;
        /// <summary>
        /// Stored on its own and not counted from the seven day flags. With Monday to Friday true
        /// there are five set flags, yet this property still holds whatever the column held.
        /// </summary>
        [Column("wp_qdays")]
        [Display(Name = "SspQualifyingDays")]
        public virtual decimal? SspQualifyingDays { get; set; } = default!;
        [Column("wp_fullsmp")]
        [Display(Name = "UseFullSmp")]
        public virtual bool? UseFullSmp { get; set; } = default!;
        [Column("wp_ser")]
        [Display(Name = "SmallEmployerRelief")]
        public virtual bool? SmallEmployerRelief { get; set; } = default!;
        /// <summary>
        /// One of several retention settings, alongside KeepHistoryTransactions, PssRetainPeriods,
        /// EoyArchiveRetainYears and DpsRetainMonths. Each is a separate decimal? column, and the
        /// class neither converts between their units nor applies any of them.
        /// </summary>
        [Column("wp_retssmp")]
        [Display(Name = "SspSmpRetainYrs")]
        public virtual decimal? SspSmpRetainYrs { get; set; } = default!;
        [Column("wp_prevlel")]
        [Display(Name = "PreviousLelValue")]
        public virtual decimal? PreviousLelValue { get; set; } = default!;
        /// <summary>
        /// The journal type, source and export path are strings stored as given.
        /// NominalLedgerExportPath is not checked as a path here.
        /// </summary>
        [Column("wp_supjt")]
        [Display(Name = "NominalLedgerJournalType")]
        public virtual string NominalLedgerJournalType { get; set; } = default!;
        [Column("wp_supjs")]
        [Display(Name = "NominalLedgerJournalSource")]
        public virtual string NominalLedgerJournalSource { get; set; } = default!;
        /// <summary>
        /// Analysis category settings such as this one and the project categories below are
        /// decimal? numbers. They are not validated against any list in this class.
        /// </summary>
        [Column("wp_supca")]
        [Display(Name = "NominalLedgerCostCentreAnalysisCategory")]
        public virtual decimal? NominalLedgerCostCentreAnalysisCategory { get; set; } = default!;
        [Column("wp_supep")]
        [Display(Name = "NominalLedgerExportPath")]
        public virtual string NominalLedgerExportPath { get; set; } = default!;
        [Column("wp_p32comp")]
        [Display(Name = "P32ConsolidationCompanyCode")]
        public virtual string P32ConsolidationCompanyCode { get; set; } = default!;
        /// <summary>
        /// P32PayFrequency holds a numeric code, and its display text comes from the separately
        /// named column on the next line.
        /// </summary>
        [Column("wp_p32freq")]
        [Display(Name = "P32PayFrequency")]
        public virtual decimal? P32PayFrequency { get; set; } = default!;
        /// <summary>
        /// Read from its own column, like the other display-text properties. Changing
        /// P32PayFrequency in memory does not update it.
        /// </summary>
        [Column("_Calculation_enumdisplay_wparm_P32PayFrequencyDisplayText")]
        [Display(Name = "P32PayFrequencyDisplayText")]
        public virtual string P32PayFrequencyDisplayText { get; set; } = default!;
        [Column("wp_accoref")]
        [Display(Name = "AccountsOfficeReference")]
        public virtual string AccountsOfficeReference { get; set; } = default!;
        [Column("wp_advpen")]
        [Display(Name = "UseAdvancedPensions")]
        public virtual bool? UseAdvancedPensions { get; set; } = default!;
        [Column("wp_trdisp")]
        [Display(Name = "GroupOnTradeDispute")]
        public virtual bool? GroupOnTradeDispute { get; set; } = default!;
        [Column("wp_suppa")]
        [Display(Name = "NominalLedgerProjectAnalysisCategory")]
        public virtual decimal? NominalLedgerProjectAnalysisCategory { get; set; } = default!;
        [Column("wp_supja")]
        [Display(Name = "NominalLedgerProjectDeptCategory")]
        public virtual decimal? NominalLedgerProjectDeptCategory { get; set; } = default!;
        /// <summary>
        /// DedAttOrdAdmFee switches the deduction, and StndAoAdminFee and ScottAoAdminFee hold the
        /// amounts. The class does not apply the fee or choose between the two.
        /// </summary>
        [Column("wp_aoadm")]
        [Display(Name = "DedAttOrdAdmFee")]
        public virtual bool? DedAttOrdAdmFee { get; set; } = default!;
        [Column("wp_aostdf")]
        [Display(Name = "StndAoAdminFee")]
        public virtual decimal? StndAoAdminFee { get; set; } = default!;
        [Column("wp_aoscof")]
        [Display(Name = "ScottAoAdminFee")]
        public virtual decimal? ScottAoAdminFee { get; set; } = default!;
        [Column("wp_fullspp")]
        [Display(Name = "UseFullSppBirthProcessing")]
        public virtual bool? UseFullSppBirthProcessing { get; set; } = default!;
        /// <summary>
        /// The end-of-period switches for statutory pay are separate flags. Nothing here enforces a
        /// combination of them.
        /// </summary>
        [Column("wp_sspeopd")]
        [Display(Name = "PaySspToEndOfPeriod")]
        public virtual bool? PaySspToEndOfPeriod { get; set; } = default!;
        [Column("wp_smpeopd")]
        [Display(Name = "PaySmpSppSapEndOfPeriod")]
        public virtual bool? PaySmpSppSapEndOfPeriod { get; set; } = default!;
        /// <summary>
        /// The Irish BACS identifiers are free strings with no format check.
        /// </summary>
        [Column("wp_bcvolid")]
        [Display(Name = "BacsVolIdIrish")]
        public virtual string BacsVolIdIrish { get; set; } = default!;
        [Column("wp_bcautid")]
        [Display(Name = "BacsAutIdIrish")]
        public virtual string BacsAutIdIrish { get; set; } = default!;
        [Column("wp_rethtrn")]
        [Display(Name = "KeepHistoryTransactions")]
        public virtual decimal? KeepHistoryTransactions { get; set; } = default!;
        [Column("wp_ossprte")]
        [Display(Name = "OldSspRate1")]
        public virtual decimal? OldSspRate1 { get; set; } = default!;
        [Column("wp_splitpy")]
        [Display(Name = "SplitWeekPaymentsOfSmpSap")]
        public virtual bool? SplitWeekPaymentsOfSmpSap { get; set; } = default!;
        /// <summary>
        /// BacsBulkListTemplateReference is another stored reference string with no format check
        /// here.
        /// </summary>
        [Column("wp_bcbtref")]
        [Display(Name = "BacsBulkListTemplateReference")]
        public virtual string BacsBulkListTemplateReference { get; set; } = default!;
        [Column("wp_fullspa")]
        [Display(Name = "UseFullSppAdoptProcessing")]
        public virtual bool? UseFullSppAdoptProcessing { get; set; } = default!;
        [Column("wp_fullsap")]
        [Display(Name = "UseFullSapProcessing")]
        public virtual bool? UseFullSapProcessing { get; set; } = default!;
        [Column("wp_p32view")]
        [Display(Name = "P32ByIncomeTaxMonth")]
        public virtual bool? P32ByIncomeTaxMonth { get; set; } = default!;
        [Column("wp_fullasp")]
        [Display(Name = "UseFullAsppProcessing")]
        public virtual bool? UseFullAsppProcessing { get; set; } = default!;
        /// <summary>
        /// NiStLevel and OldNiStLevel form another new and old pair, again declared new first.
        /// </summary>
        [Column("wp_newst")]
        [Display(Name = "NiStLevel")]
        public virtual decimal? NiStLevel { get; set; } = default!;
        [Column("wp_oldst")]
        [Display(Name = "OldNiStLevel")]
        public virtual decimal? OldNiStLevel { get; set; } = default!;
        [Column("wp_cmecref")]
        [Display(Name = "CmecReference")]
        public virtual string CmecReference { get; set; } = default!;
        [Column("wp_oslthr")]
        [Display(Name = "OldStudentLoanThresh")]
        public virtual decimal? OldStudentLoanThresh { get; set; } = default!;
        [Column("wp_oslperc")]
        [Display(Name = "OldStudentLoanPercentage")]
        public virtual decimal? OldStudentLoanPercentage { get; set; } = default!;
        [Column("wp_oetcode")]
        [Display(Name = "OldEmergTaxCode")]
        public virtual string OldEmergTaxCode { get; set; } = default!;
        /// <summary>
        /// Despite its name, ApplyNewDeoProcess is a decimal?, not a bool?. Callers test it
        /// numerically, and the class gives its values no meaning.
        /// </summary>
        [Column("wp_newdeo")]
        [Display(Name = "ApplyNewDeoProcess")]
        public virtual decimal? ApplyNewDeoProcess { get; set; } = default!;
        [Column("wp_useae")]
        [Display(Name = "UseAeProcessing")]
        public virtual bool? UseAeProcessing { get; set; } = default!;
        [Column("wp_pssslip")]
        [Display(Name = "PssPayslipHistoryPeriods")]
        public virtual decimal? PssPayslipHistoryPeriods { get; set; } = default!;
        /// <summary>
        /// The pension group, payment source and pay code are strings stored as given.
        /// </summary>
        [Column("wp_npengp")]
        [Display(Name = "PensionGroupCode")]
        public virtual string PensionGroupCode { get; set; } = default!;
        [Column("wp_npenps")]
        [Display(Name = "PensionPaymentSrc")]
        public virtual string PensionPaymentSrc { get; set; } = default!;
        [Column("wp_pssp60")]
        [Display(Name = "PssP60HistoryYears")]
        public virtual decimal? PssP60HistoryYears { get; set; } = default!;
        /// <summary>
        /// OldEmpAllwLimit and EmpAllwLimit pair old and new, where the new side has no New prefix.
        /// </summary>
        [Column("wp_oealimt")]
        [Display(Name = "OldEmpAllwLimit")]
        public virtual decimal? OldEmpAllwLimit { get; set; } = default!;
        [Column("wp_ealimt")]
        [Display(Name = "EmpAllwLimit")]
        public virtual decimal? EmpAllwLimit { get; set; } = default!;
        [Column("wp_aeprp")]
        [Display(Name = "AePrpDefinition")]
        public virtual bool? AePrpDefinition { get; set; } = default!;
        /// <summary>
        /// PensionProviderLink is a numeric code, and the text on the next line comes from its own
        /// column.
        /// </summary>
        [Column("wp_prvdr")]
        [Display(Name = "PensionProviderLink")]
        public virtual decimal? PensionProviderLink { get; set; } = default!;
        [Column("_Calculation_enumdisplay_wparm_PensionProviderLinkDisplayText")]
        [Display(Name = "PensionProviderLinkDisplayText")]
        public virtual string PensionProviderLinkDisplayText { get; set; } = default!;
        [Column("wp_npenpc")]
        [Display(Name = "PensionPayCode")]
        public virtual string PensionPayCode { get; set; } = default!;
        [Column("wp_inceadr")]
        [Display(Name = "IncludeEmployeeAddressInRti")]
        public virtual bool? IncludeEmployeeAddressInRti { get; set; } = default!;
        /// <summary>
        /// The sender address and name are stored strings. No address format is validated in this
        /// class.
        /// </summary>
        [Column("wp_smladdr")]
        [Display(Name = "SendersEmailAddress")]
        public virtual string SendersEmailAddress { get; set; } = default!;
        [Column("wp_smlname")]
        [Display(Name = "SendersEmailName")]
        public virtual string SendersEmailName { get; set; } = default!;
        /// <summary>
        /// The second student loan set pairs OldStudLoan2Thr and OldStudentLoan2Percentage with
        /// their New counterparts.
        /// </summary>
        [Column("wp_oslthr2")]
        [Display(Name = "OldStudLoan2Thr")]
        public virtual decimal? OldStudLoan2Thr { get; set; } = default!;
        [Column("wp_oslper2")]
        [Display(Name = "OldStudentLoan2Percentage")]
        public virtual decimal? OldStudentLoan2Percentage { get; set; } = default!;
        [Column("wp_slthr2")]
        [Display(Name = "NewStudLoan2Thr")]
        public virtual decimal? NewStudLoan2Thr { get; set; } = default!;
        [Column("wp_slper2")]
        [Display(Name = "NewStudentLoan2Percentage")]
        public virtual decimal? NewStudentLoan2Percentage { get; set; } = default!;
        [Column("wp_psseoyp")]
        [Display(Name = "PssRetainPeriods")]
        public virtual decimal? PssRetainPeriods { get; set; } = default!;
        /// <summary>
        /// These pointer columns join BaseRatePayeTable above in the wp_bsrt family. Each is read
        /// and written independently.
        /// </summary>
        [Column("wp_bsrtpt2")]
        [Display(Name = "UkBrPointer2")]
        public virtual decimal? UkBrPointer2 { get; set; } = default!;
        [Column("wp_bsrtps")]
        [Display(Name = "ScotBrPointer1")]
        public virtual decimal? ScotBrPointer1 { get; set; } = default!;
        [Column("wp_bsrts2")]
        [Display(Name = "ScotBrPointer2")]
        public virtual decimal? ScotBrPointer2 { get; set; } = default!;
        [Column("wp_klimit2")]
        [Display(Name = "TaxRegulatoryPercentageLimit2")]
        public virtual decimal? TaxRegulatoryPercentageLimit2 { get; set; } = default!;
        [Column("wp_limits1")]
        [Display(Name = "ScotTaxRegulatoryPercentageLimit1")]
        public virtual decimal? ScotTaxRegulatoryPercentageLimit1 { get; set; } = default!;
        [Column("wp_limits2")]
        [Display(Name = "ScotTaxRegulatoryPercentageLimit2")]
        public virtual decimal? ScotTaxRegulatoryPercentageLimit2 { get; set; } = default!;
        [Column("wp_etcdes")]
        [Display(Name = "NewScotEtCode")]
        public virtual string NewScotEtCode { get; set; } = default!;
        [Column("wp_oetcdes")]
        [Display(Name = "OldScotEtCode")]
        public virtual string OldScotEtCode { get; set; } = default!;
        /// <summary>
        /// The apprenticeship levy rate and allowance are held in old and new pairs. This class
        /// applies neither side.
        /// </summary>
        [Column("wp_olvrate")]
        [Display(Name = "OldApprLevyRate")]
        public virtual decimal? OldApprLevyRate { get; set; } = default!;
        [Column("wp_lvrate")]
        [Display(Name = "ApprLevyRate")]
        public virtual decimal? ApprLevyRate { get; set; } = default!;
        [Column("wp_olvalw")]
        [Display(Name = "OldApprLevyAllw")]
        public virtual decimal? OldApprLevyAllw { get; set; } = default!;
        [Column("wp_lvalw")]
        [Display(Name = "ApprLevyAllw")]
        public virtual decimal? ApprLevyAllw { get; set; } = default!;
        [Column("wp_oplthr")]
        [Display(Name = "OldPostGradThr")]
        public virtual decimal? OldPostGradThr { get; set; } = default!;
        [Column("wp_oplper")]
        [Display(Name = "OldPostGradPercentage")]
        public virtual decimal? OldPostGradPercentage { get; set; } = default!;
        [Column("wp_plthr")]
        [Display(Name = "NewPostGradThr")]
        public virtual decimal? NewPostGradThr { get; set; } = default!;
        [Column("wp_plper")]
        [Display(Name = "NewPostGradPercentage")]
        public virtual decimal? NewPostGradPercentage { get; set; } = default!;
        /// <summary>
        /// Each override is a bool? flag plus a decimal? value, for example NewEaOverridden with
        /// NewEaOverValue. The class does not tie them, so a value can be present while its flag is
        /// false or null, and callers decide which one governs.
        /// </summary>
        [Column("wp_oeaovr")]
        [Display(Name = "OldEaOverridden")]
        public virtual bool? OldEaOverridden { get; set; } = default!;
        [Column("wp_oeaovv")]
        [Display(Name = "OldEaOverValue")]
        public virtual decimal? OldEaOverValue { get; set; } = default!;
        [Column("wp_eaovr")]
        [Display(Name = "NewEaOverridden")]
        public virtual bool? NewEaOverridden { get; set; } = default!;
        [Column("wp_eaovv")]
        [Display(Name = "NewEaOverValue")]
        public virtual decimal? NewEaOverValue { get; set; } = default!;
        /// <summary>
        /// OldErsNicLimit and NewErsNicLimit are another independent old and new pair.
        /// </summary>
        [Column("wp_oeaer")]
        [Display(Name = "OldErsNicLimit")]
        public virtual decimal? OldErsNicLimit { get; set; } = default!;
        [Column("wp_eaaer")]
        [Display(Name = "NewErsNicLimit")]
        public virtual decimal? NewErsNicLimit { get; set; } = default!;
        /// <summary>
        /// The levy overrides follow the same flag-plus-value pattern as the override pairs just
        /// above.
        /// </summary>
        [Column("wp_olvovr")]
        [Display(Name = "OldLevyOverridden")]
        public virtual bool? OldLevyOverridden { get; set; } = default!;
        [Column("wp_olvovv")]
        [Display(Name = "OldLevyOverValue")]
        public virtual decimal? OldLevyOverValue { get; set; } = default!;
        [Column("wp_lvovr")]
        [Display(Name = "NewLevyOverridden")]
        public virtual bool? NewLevyOverridden { get; set; } = default!;
        [Column("wp_lvovv")]
        [Display(Name = "NewLevyOvrValue")]
        public virtual decimal? NewLevyOvrValue { get; set; } = default!;
        /// <summary>
        /// HolAverageDays is stored on its own, and no averaging happens in this class.
        /// </summary>
        [Column("wp_holpayd")]
        [Display(Name = "HolAverageDays")]
        public virtual decimal? HolAverageDays { get; set; } = default!;
        [Column("wp_offpay")]
        [Display(Name = "AllowOffPayWorkers")]
        public virtual bool? AllowOffPayWorkers { get; set; } = default!;
        /// <summary>
        /// The Class1a percentage, term threshold and test threshold each come in old and new
        /// columns. This class does not use either side in any calculation.
        /// </summary>
        [Column("wp_otrmr1a")]
        [Display(Name = "OldClass1aPercentage")]
        public virtual decimal? OldClass1aPercentage { get; set; } = default!;
        [Column("wp_otrmthr")]
        [Display(Name = "OldTermThresh")]
        public virtual decimal? OldTermThresh { get; set; } = default!;
        [Column("wp_otstthr")]
        [Display(Name = "OldTestThresh")]
        public virtual decimal? OldTestThresh { get; set; } = default!;
        [Column("wp_trmr1a")]
        [Display(Name = "Class1aPercentage")]
        public virtual decimal? Class1aPercentage { get; set; } = default!;
        [Column("wp_trmthr")]
        [Display(Name = "TermThresh")]
        public virtual decimal? TermThresh { get; set; } = default!;
        [Column("wp_tstthr")]
        [Display(Name = "TestThresh")]
        public virtual decimal? TestThresh { get; set; } = default!;
        /// <summary>
        /// Another retention setting, independent of the others listed earlier.
        /// </summary>
        [Column("wp_retarc")]
        [Display(Name = "EoyArchiveRetainYears")]
        public virtual decimal? EoyArchiveRetainYears { get; set; } = default!;
        /// <summary>
        /// The fourth student loan set follows the old and new threshold and percentage pattern of
        /// the earlier sets.
        /// </summary>
        [Column("wp_oslthr4")]
        [Display(Name = "OldStudentLoan4Threshold")]
        public virtual decimal? OldStudentLoan4Threshold { get; set; } = default!;
        [Column("wp_oslper4")]
        [Display(Name = "OldStudentLoan4Percentage")]
        public virtual decimal? OldStudentLoan4Percentage { get; set; } = default!;
        [Column("wp_slthr4")]
        [Display(Name = "NewStudentLoan4Threshold")]
        public virtual decimal? NewStudentLoan4Threshold { get; set; } = default!;
        [Column("wp_slper4")]
        [Display(Name = "NewStudentLoan4Percentage")]
        public virtual decimal? NewStudentLoan4Percentage { get; set; } = default!;
        /// <summary>
        /// Old and new flags, stored separately with no rule linking them.
        /// </summary>
        [Column("wp_onlm")]
        [Display(Name = "OldPlannedNlmwIndicator")]
        public virtual bool? OldPlannedNlmwIndicator { get; set; } = default!;
        [Column("wp_nlm")]
        [Display(Name = "PlannedNlmwIndicator")]
        public virtual bool? PlannedNlmwIndicator { get; set; } = default!;
        [Column("wp_dps")]
        [Display(Name = "UseQuasalixDps")]
        public virtual bool? UseQuasalixDps { get; set; } = default!;
        /// <summary>
        /// DpsRetainMonths is a decimal? count, stored and not applied here.
        /// </summary>
        [Column("wp_retdps")]
        [Display(Name = "DpsRetainMonths")]
        public virtual decimal? DpsRetainMonths { get; set; } = default!;
        /// <summary>
        /// FreeportEmployer switches the group, and the old and new values and durations after it
        /// follow the same pattern that the Izenr columns repeat below.
        /// </summary>
        [Column("wp_freep")]
        [Display(Name = "FreeportEmployer")]
        public virtual bool? FreeportEmployer { get; set; } = default!;
        [Column("wp_oldfust")]
        [Display(Name = "OldFust")]
        public virtual decimal? OldFust { get; set; } = default!;
        [Column("wp_newfust")]
        [Display(Name = "NewFust")]
        public virtual decimal? NewFust { get; set; } = default!;
        [Column("wp_oldvdur")]
        [Display(Name = "OldVeteransDuration")]
        public virtual decimal? OldVeteransDuration { get; set; } = default!;
        [Column("wp_newvdur")]
        [Display(Name = "NewVeteransDuration")]
        public virtual decimal? NewVeteransDuration { get; set; } = default!;
        [Column("wp_oldfdur")]
        [Display(Name = "OldFreeportsDuration")]
        public virtual decimal? OldFreeportsDuration { get; set; } = default!;
        [Column("wp_newfdur")]
        [Display(Name = "NewFreeportsDuration")]
        public virtual decimal? NewFreeportsDuration { get; set; } = default!;
        /// <summary>
        /// IzenrEmployer, its two value columns and its two duration columns mirror the freeport
        /// set, one column for each side.
        /// </summary>
        [Column("wp_izenr")]
        [Display(Name = "IzenrEmployer")]
        public virtual bool? IzenrEmployer { get; set; } = default!;
        [Column("wp_oldzust")]
        [Display(Name = "OldIzust")]
        public virtual decimal? OldIzust { get; set; } = default!;
        [Column("wp_newzust")]
        [Display(Name = "NewIzust")]
        public virtual decimal? NewIzust { get; set; } = default!;
        [Column("wp_oldzdur")]
        [Display(Name = "OldIzenrDuration")]
        public virtual decimal? OldIzenrDuration { get; set; } = default!;
        [Column("wp_newzdur")]
        [Display(Name = "NewIzenrDuration")]
        public virtual decimal? NewIzenrDuration { get; set; } = default!;
        /// <summary>
        /// The fifth student loan set is declared new before old. This does not affect mapping,
        /// which goes by column name.
        /// </summary>
        [Column("wp_slper5")]
        [Display(Name = "NewStudentLoan5Percentage")]
        public virtual decimal? NewStudentLoan5Percentage { get; set; } = default!;
        [Column("wp_slthr5")]
        [Display(Name = "NewStudentLoan5Threshold")]
        public virtual decimal? NewStudentLoan5Threshold { get; set; } = default!;
        [Column("wp_oslper5")]
        [Display(Name = "OldStudentLoan5Percentage")]
        public virtual decimal? OldStudentLoan5Percentage { get; set; } = default!;
        [Column("wp_oslthr5")]
        [Display(Name = "OldStudentLoan5Threshold")]
        public virtual decimal? OldStudentLoan5Threshold { get; set; } = default!;
        /// <summary>
        /// Collection navigations start as null because of default!, so code must assign a
        /// collection, for example a new List, before calling Add. They fill only when loaded
        /// through Include, explicit loading, or lazy-loading proxies, which the virtual modifier
        /// allows if they are enabled.
        /// </summary>
        public virtual ICollection<PersonnelAbsenceRecord> PersonnelAbsenceRecords { get; set; } = default!;
        public virtual ICollection<PersonnelDisciplineRecord> PersonnelDisciplineRecords { get; set; } = default!;
        public virtual ICollection<PersonnelJobDetail> PersonnelJobDetails { get; set; } = default!;
        public virtual ICollection<PersonnelSalaryHistory> PersonnelSalaryHistories { get; set; } = default!;
        public virtual ICollection<PersonnelTrainingRecord> PersonnelTrainingRecords { get; set; } = default!;
        public virtual ICollection<PayrollEmpAttachOrder> PayrollEmpAttachOrders { get; set; } = default!;
        public virtual ICollection<PayrollEmpAutoEnrol> PayrollEmpAutoEnrols { get; set; } = default!;
        public virtual ICollection<PayrollHistory> PayrollHistories { get; set; } = default!;
        public virtual ICollection<PayrollEmployee> PayrollEmployees { get; set; } = default!;
        /// <summary>
        /// A single-reference navigation, null until loaded. No ForeignKey attribute appears in
        /// this class, so the columns that join these rows are set by EF Core conventions or model
        /// configuration rather than here.
        /// </summary>
        public virtual PayrollBankDetail CompanyBankAccount { get; set; } = default!;
        /// <summary>
        /// Like CompanyBankAccount, this stays null until it is loaded or assigned.
        /// </summary>
        public virtual PayrollControl PayrollControl { get; set; } = default!;
        /// <summary>
        /// Same rules as the other collections: null until loaded or assigned, and no foreign key
        /// is named in this class.
        /// </summary>
        public virtual ICollection<PayrollCompanyCarBenefit> PayrollCompanyCarBenefits { get; set; } = default!;
    }
}
