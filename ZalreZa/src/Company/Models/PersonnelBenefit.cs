using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace ZalreZa.OData.Company.Models;

/// <summary>
/// Personnel benefits
/// </summary>
[System.ComponentModel.DataAnnotations.Schema.Table("hbenft")]
[PrimaryKey(nameof(EmployeeReference))]
public class PersonnelBenefit
{
    /// <summary>
    /// This is an indexed global identifier within the table and the sync log
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("id")]
    [Display(Name="RecordId")]
    public virtual int RecordId { get; set; }

    /// <summary>
    /// This is the date on which the record is created
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("datecreated")]
    [Display(Name="RecordCreationDate")]
    public virtual DateTime RecordCreationDate { get; set; }

    /// <summary>
    /// This is the date on which the record is last modified
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("datemodified")]
    [Display(Name="RecordLastModifiedDate")]
    public virtual DateTime RecordLastModifiedDate { get; set; }

    /// <summary>
    /// This is the state of the record.
    /// 
    ///Permitted values are:
    ///[720:Deleted]
    ///[740:Live]
    ///[750:No longer Live]
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("state")]
    [Display(Name="RecordStatus")]
    public virtual short RecordStatus { get; set; }

    /// <summary>
    /// This will be the employee reference
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_ref")]
    [Display(Name="EmployeeReference")]
    [Key]
    public virtual string EmployeeReference { get; set; } = null!;

    /// <summary>
    /// Employee's Payroll group code
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_group")]
    [Display(Name="PayrollGroupCode")]
    public virtual string? PayrollGroupCode { get; set; }

    /// <summary>
    /// Availability Description.  For section A.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_adesc")]
    [Display(Name="AssetDescription")]
    public virtual string? AssetDescription { get; set; }

    /// <summary>
    /// Cost or Market Value Foreign Currency.  For Section A
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_acostmk")]
    [Display(Name="CstMktValAmtFrgnSectionA")]
    public virtual decimal? CstMktValAmtFrgnSectionA { get; set; }

    /// <summary>
    /// Amount made good/Tax deducted - Section A
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_aamtgd")]
    [Display(Name="AmountMdeGoodTaxDedSectionA")]
    public virtual decimal? AmountMdeGoodTaxDedSectionA { get; set; }

    /// <summary>
    /// Cash Equivalent Relevant Amount - Section A
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_acashe")]
    [Display(Name="CshEqvRlvtAmountSectionA")]
    public virtual decimal? CshEqvRlvtAmountSectionA { get; set; }

    /// <summary>
    /// Section A Comments
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_acomnt")]
    [Display(Name="CommentsSectionA")]
    public virtual string? CommentsSectionA { get; set; }

    /// <summary>
    /// Cash/Notional Payment or Benefit Description - Section B
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_bdesc")]
    [Display(Name="PaymentDescriptionSectionB")]
    public virtual string? PaymentDescriptionSectionB { get; set; }

    /// <summary>
    /// Amount Paid - Section B
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_bamtpd")]
    [Display(Name="AmountPaidSectionB")]
    public virtual decimal? AmountPaidSectionB { get; set; }

    /// <summary>
    /// Tax On Notional Payments - Section B
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_btaxnot")]
    [Display(Name="TaxOnNotionalPaymentsSectionB")]
    public virtual decimal? TaxOnNotionalPaymentsSectionB { get; set; }

    /// <summary>
    /// Comments - Section B
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_bcomnt")]
    [Display(Name="CommentsSectionB")]
    public virtual string? CommentsSectionB { get; set; }

    /// <summary>
    /// Gross Amount Foreign Currency - Section C
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_cgross")]
    [Display(Name="GrossAmtAmtFrgnSectionC")]
    public virtual decimal? GrossAmtAmtFrgnSectionC { get; set; }

    /// <summary>
    /// Amount Made Good /Tax Deducted - Section C
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_camtgd")]
    [Display(Name="AmountMdeGoodTaxDedSectionC")]
    public virtual decimal? AmountMdeGoodTaxDedSectionC { get; set; }

    /// <summary>
    /// Cash Equivalent Relevant Amount - Section C
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_ccashe")]
    [Display(Name="CshEqvRlvtAmountSectionC")]
    public virtual decimal? CshEqvRlvtAmountSectionC { get; set; }

    /// <summary>
    /// Comments - Section C
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_ccomnt")]
    [Display(Name="CommentsSectionC")]
    public virtual string? CommentsSectionC { get; set; }

    /// <summary>
    /// Cash Equivalent Relevant Amount - Section D
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_dcashe")]
    [Display(Name="CshEqvRlvtAmountD")]
    public virtual decimal? CshEqvRlvtAmountD { get; set; }

    /// <summary>
    /// Comments - Section D
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_dcomnt")]
    [Display(Name="CommentsD")]
    public virtual string? CommentsD { get; set; }

    /// <summary>
    /// Gross Amount Foreign Currency - Section E
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_egross")]
    [Display(Name="GrossAmountSectionE")]
    public virtual decimal? GrossAmountSectionE { get; set; }

    /// <summary>
    /// Amount Made Good / Tax Deducted - Section E
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_eamtgd")]
    [Display(Name="AmountMadeGoodSectionE")]
    public virtual decimal? AmountMadeGoodSectionE { get; set; }

    /// <summary>
    /// Taxable Payment  - Section E
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_etxpay")]
    [Display(Name="TaxablePaymentSectionE")]
    public virtual decimal? TaxablePaymentSectionE { get; set; }

    /// <summary>
    /// Comments - Section E
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_ecomnt")]
    [Display(Name="CommentsSectionE")]
    public virtual string? CommentsSectionE { get; set; }

    /// <summary>
    /// Car Make and Model - 1st Vehicle in Section F
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_f1mkmdl")]
    [Display(Name="Car1MakeModelSectionF")]
    public virtual string? Car1MakeModelSectionF { get; set; }

    /// <summary>
    /// Date First Registration - 1st Vehicle  - Section F
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_f1datfr")]
    [Display(Name="Car1DateFirstRegistrationSectionF")]
    public virtual DateTime? Car1DateFirstRegistrationSectionF { get; set; }

    /// <summary>
    /// Date available from - Section F
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_f1dataf")]
    [Display(Name="Car1DateAvailableFromSectionF")]
    public virtual DateTime? Car1DateAvailableFromSectionF { get; set; }

    /// <summary>
    /// Date available to - Section F
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_f1datat")]
    [Display(Name="Car1DateAvailableToSectionF")]
    public virtual DateTime? Car1DateAvailableToSectionF { get; set; }

    /// <summary>
    /// Business Mileage  Indicator - Section F
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_f1busml")]
    [Display(Name="Car1BusinessMileageIndicatorSectionF")]
    public virtual decimal? Car1BusinessMileageIndicatorSectionF { get; set; }

    /// <summary>
    /// Engine Size  -  Section F
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_f1engsz")]
    [Display(Name="Car1EngineSizeSectionF")]
    public virtual decimal? Car1EngineSizeSectionF { get; set; }

    /// <summary>
    /// Fuel Type Indicator - Section F
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_f1fuelt")]
    [Display(Name="Car1FuelTypeIndicatorSectionF")]
    public virtual decimal? Car1FuelTypeIndicatorSectionF { get; set; }

    /// <summary>
    /// CO2 Emissions - Section F
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_f1co2em")]
    [Display(Name="Car1Co2EmissionsSectionF")]
    public virtual decimal? Car1Co2EmissionsSectionF { get; set; }

    /// <summary>
    /// List Price - Section F
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_f1lispr")]
    [Display(Name="Car1ListPriceSectionF")]
    public virtual decimal? Car1ListPriceSectionF { get; set; }

    /// <summary>
    /// Accessory Price - First - Section F
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_f1accfr")]
    [Display(Name="Car1AccPriceFirstSectionF")]
    public virtual decimal? Car1AccPriceFirstSectionF { get; set; }

    /// <summary>
    /// Accessory Price - After - Section F
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_f1accaf")]
    [Display(Name="Car1AccPriceAfterSectionF")]
    public virtual decimal? Car1AccPriceAfterSectionF { get; set; }

    /// <summary>
    /// Capital Contribution  - Section F
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_f1capct")]
    [Display(Name="Car1CapitalContribSectionF")]
    public virtual decimal? Car1CapitalContribSectionF { get; set; }

    /// <summary>
    /// Amount Paid - Section F
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_f1amtpd")]
    [Display(Name="Car1AmountPaidSectionF")]
    public virtual decimal? Car1AmountPaidSectionF { get; set; }

    /// <summary>
    /// Cash Equivalent Relevant Amount - Section F
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_f1cashe")]
    [Display(Name="Car1CshEqvRlvtAmountSectionF")]
    public virtual decimal? Car1CshEqvRlvtAmountSectionF { get; set; }

    /// <summary>
    /// Cash Equivalent Amount - Foreign Currency: Section F
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_f1cshef")]
    [Display(Name="Cr1FlCshEqvAmtFrgnSectionF")]
    public virtual decimal? Cr1FlCshEqvAmtFrgnSectionF { get; set; }

    /// <summary>
    /// Comments  - Section  F
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_f1comnt")]
    [Display(Name="Car1CommentsSectionF")]
    public virtual string? Car1CommentsSectionF { get; set; }

    /// <summary>
    /// Car Make Model - 2nd Vehicle in Section F
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_f2mkmdl")]
    [Display(Name="Car2MakeModelSectionF")]
    public virtual string? Car2MakeModelSectionF { get; set; }

    /// <summary>
    /// Date First Registration - 2nd Vehicle  - Section F
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_f2datfr")]
    [Display(Name="Car2DateFirstRegistrationSectionF")]
    public virtual DateTime? Car2DateFirstRegistrationSectionF { get; set; }

    /// <summary>
    /// Date available From - Section F - 2nd Vehicle
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_f2dataf")]
    [Display(Name="Car2DateAvailableFromSectionF")]
    public virtual DateTime? Car2DateAvailableFromSectionF { get; set; }

    /// <summary>
    /// Business Mileage Indicator  - Section F - 2nd Vehicle
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_f2busml")]
    [Display(Name="Car2BusinessMileageIndicatorSectionF")]
    public virtual decimal? Car2BusinessMileageIndicatorSectionF { get; set; }

    /// <summary>
    /// Engine Size  - Section F  - 2nd Vehicle
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_f2engsz")]
    [Display(Name="Car2EngineSizeSectionF")]
    public virtual decimal? Car2EngineSizeSectionF { get; set; }

    /// <summary>
    /// Fuel Type - Section F  - 2nd Vehicle
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_f2fuelt")]
    [Display(Name="Car2FuelTypeIndicatorSectionF")]
    public virtual decimal? Car2FuelTypeIndicatorSectionF { get; set; }

    /// <summary>
    /// CO2 Emissions  - Section F - 2nd Vehicle
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_f2co2em")]
    [Display(Name="Car2Co2EmissionsSectionF")]
    public virtual decimal? Car2Co2EmissionsSectionF { get; set; }

    /// <summary>
    /// List Price  - Section F - 2nd Vehicle
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_f2lispr")]
    [Display(Name="Car2ListPriceSectionF")]
    public virtual decimal? Car2ListPriceSectionF { get; set; }

    /// <summary>
    /// Accessory Price - First - Section F - 2nd Vehicle
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_f2accfr")]
    [Display(Name="Car2AccPriceFirstSectionF")]
    public virtual decimal? Car2AccPriceFirstSectionF { get; set; }

    /// <summary>
    /// Accessory Price - After - Section F - 2nd vehicle
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_f2accaf")]
    [Display(Name="Car2AccPriceAfterSectionF")]
    public virtual decimal? Car2AccPriceAfterSectionF { get; set; }

    /// <summary>
    /// Capital Contribution  - Section F - 2nd Vehicle
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_f2capct")]
    [Display(Name="Car2CapitalContribSectionF")]
    public virtual decimal? Car2CapitalContribSectionF { get; set; }

    /// <summary>
    /// Amount Paid - Section F -  2nd Vehicle
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_f2amtpd")]
    [Display(Name="Car2AmountPaidSectionF")]
    public virtual decimal? Car2AmountPaidSectionF { get; set; }

    /// <summary>
    /// Cash Equivalent Relevant Amount  - Section F - 2nd vehicle
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_f2cashe")]
    [Display(Name="Car2CshEqvRlvtAmountSectionF")]
    public virtual decimal? Car2CshEqvRlvtAmountSectionF { get; set; }

    /// <summary>
    /// Cash Equivalent Amount - Foreign Currency  - Section F- 2nd Vehicle
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_f2cshef")]
    [Display(Name="Cr2FlCshEqvAmtFrgnSectionF")]
    public virtual decimal? Cr2FlCshEqvAmtFrgnSectionF { get; set; }

    /// <summary>
    /// Comments  - Section F - 2nd Vehicle
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_f2comnt")]
    [Display(Name="Car2CommentsSectionF")]
    public virtual string? Car2CommentsSectionF { get; set; }

    /// <summary>
    /// Date Available to - Section F - 2nd Vehicle
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_f2datat")]
    [Display(Name="Car2DateAvailableToSectionF")]
    public virtual DateTime? Car2DateAvailableToSectionF { get; set; }

    /// <summary>
    /// Car Make and Model -  Section F - 3rd Vehicle
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_f3mkmdl")]
    [Display(Name="Car3MakeModelSectionF")]
    public virtual string? Car3MakeModelSectionF { get; set; }

    /// <summary>
    /// Date First Registration - Section F 3rd Vehicle
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_f3datfr")]
    [Display(Name="Car3DateFirstRegistrationSectionF")]
    public virtual DateTime? Car3DateFirstRegistrationSectionF { get; set; }

    /// <summary>
    /// Date available from - Section F - 3rd Vehicle
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_f3dataf")]
    [Display(Name="Car3DateAvailableFromSectionF")]
    public virtual DateTime? Car3DateAvailableFromSectionF { get; set; }

    /// <summary>
    /// Date Available to - Section F - 3rd Vehicle
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_f3datat")]
    [Display(Name="Car3DateAvailableToSectionF")]
    public virtual DateTime? Car3DateAvailableToSectionF { get; set; }

    /// <summary>
    /// Business Mileage indicator - Section F - 3rd Vehicle
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_f3busml")]
    [Display(Name="Car3BusinessMileageIndicatorSectionF")]
    public virtual decimal? Car3BusinessMileageIndicatorSectionF { get; set; }

    /// <summary>
    /// Engine Size - Section F - 3rd Vehicle
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_f3engsz")]
    [Display(Name="Car3EngineSizeSectionF")]
    public virtual decimal? Car3EngineSizeSectionF { get; set; }

    /// <summary>
    /// Fuel Type Indicator - Section F - 3rd Vehicle
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_f3fuelt")]
    [Display(Name="Car3FuelTypeIndicatorSectionF")]
    public virtual decimal? Car3FuelTypeIndicatorSectionF { get; set; }

    /// <summary>
    /// CO2 Emissions - 3rd Vehicle - Section F
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_f3co2em")]
    [Display(Name="Car3Co2EmissionsSectionF")]
    public virtual decimal? Car3Co2EmissionsSectionF { get; set; }

    /// <summary>
    /// List Price - Section F - 3rd Vehicle
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_f3lispr")]
    [Display(Name="Car3ListPriceSectionF")]
    public virtual decimal? Car3ListPriceSectionF { get; set; }

    /// <summary>
    /// Accessory price - First - Section F - 3rd Vehicle
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_f3accfr")]
    [Display(Name="Car3AccPriceFirstSectionF")]
    public virtual decimal? Car3AccPriceFirstSectionF { get; set; }

    /// <summary>
    /// Accessory Price - After - Section F - 3rd Vehicle
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_f3accaf")]
    [Display(Name="Car3AccPriceAfterSectionF")]
    public virtual decimal? Car3AccPriceAfterSectionF { get; set; }

    /// <summary>
    /// Capital Contribution - Section F - 3rd Vehicle
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_f3capct")]
    [Display(Name="Car3CapitalContribSectionF")]
    public virtual decimal? Car3CapitalContribSectionF { get; set; }

    /// <summary>
    /// Amount Paid - Section F - 3rd Vehicle
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_f3amtpd")]
    [Display(Name="Car3AmountPaidSectionF")]
    public virtual decimal? Car3AmountPaidSectionF { get; set; }

    /// <summary>
    /// Cash Equivalent Relevant Amount - Section F - 3rd Vehicle
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_f3cashe")]
    [Display(Name="Car3CshEqvRlvtAmountSectionF")]
    public virtual decimal? Car3CshEqvRlvtAmountSectionF { get; set; }

    /// <summary>
    /// Cash Equivalent Amount Foreign Currency- Section F - 3rd Vehicle
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_f3cshef")]
    [Display(Name="Cr3FlCshEqvAmtFrgnSectionF")]
    public virtual decimal? Cr3FlCshEqvAmtFrgnSectionF { get; set; }

    /// <summary>
    /// Section F - 3rd Vehicle Comments
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_f3comnt")]
    [Display(Name="Car3CommentsSectionF")]
    public virtual string? Car3CommentsSectionF { get; set; }

    /// <summary>
    /// Section G - Cash Equivalent Amount - Foreign Currency AND Section G - 3rd Vehicle Comments
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_gcashe")]
    [Display(Name="CshEqvAmtFrgnG")]
    public virtual decimal? CshEqvAmtFrgnG { get; set; }

    /// <summary>
    /// Comments Section G
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_gcomnt")]
    [Display(Name="CommentsG")]
    public virtual string? CommentsG { get; set; }

    /// <summary>
    /// Number of Borrowers - Section H
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_h1nojb")]
    [Display(Name="Loan1BorrowersSectionH")]
    public virtual decimal? Loan1BorrowersSectionH { get; set; }

    /// <summary>
    /// Amount Outstanding 1 - Section H - Loan 1
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_h1amt1")]
    [Display(Name="Loan1AmountOutstanding1SectionH")]
    public virtual decimal? Loan1AmountOutstanding1SectionH { get; set; }

    /// <summary>
    /// Amount Oustanding 2 - Section H - Loan 1
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_h1amt2")]
    [Display(Name="Loan1AmountOutstanding2SectionH")]
    public virtual decimal? Loan1AmountOutstanding2SectionH { get; set; }

    /// <summary>
    /// Amount Outstanding 3 - Section H - Loan 1
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_h1amt3")]
    [Display(Name="Loan1AmountOutstanding3SectionH")]
    public virtual decimal? Loan1AmountOutstanding3SectionH { get; set; }

    /// <summary>
    /// Amount Outstanding 4 - Section H - Loan 1
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_h1amt4")]
    [Display(Name="Loan1TotalInterestSectionH")]
    public virtual decimal? Loan1TotalInterestSectionH { get; set; }

    /// <summary>
    /// Date Made - Section H - Loan 1
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_h1datmd")]
    [Display(Name="Loan1DateMadeSectionH")]
    public virtual DateTime? Loan1DateMadeSectionH { get; set; }

    /// <summary>
    /// Date Discharged - Section H - Loan 1
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_h1datds")]
    [Display(Name="Loan1DateDischargedSectionH")]
    public virtual DateTime? Loan1DateDischargedSectionH { get; set; }

    /// <summary>
    /// Cash Equivalent Relevant Amount - Section H - Loan 1
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_h1cashe")]
    [Display(Name="Loan1CshEqvRlvtAmountSectionH")]
    public virtual decimal? Loan1CshEqvRlvtAmountSectionH { get; set; }

    /// <summary>
    /// Number of Borrowers - Section H - Loan 2
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_h2nojb")]
    [Display(Name="Loan2BorrowersSectionH")]
    public virtual decimal? Loan2BorrowersSectionH { get; set; }

    /// <summary>
    /// Amount Outstanding 1 - Section H - Loan 2
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_h2amt1")]
    [Display(Name="Loan2AmountOutstanding1SectionH")]
    public virtual decimal? Loan2AmountOutstanding1SectionH { get; set; }

    /// <summary>
    /// Amount Outstanding 2 - Section H - Loan 2
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_h2amt2")]
    [Display(Name="Loan2AmountOutstanding2SectionH")]
    public virtual decimal? Loan2AmountOutstanding2SectionH { get; set; }

    /// <summary>
    /// Amount Outstanding 3 - Section H - Loan 2
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_h2amt3")]
    [Display(Name="Loan2AmountOutstanding3SectionH")]
    public virtual decimal? Loan2AmountOutstanding3SectionH { get; set; }

    /// <summary>
    /// Amount Outstanding 4 - Section H - Loan 2
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_h2amt4")]
    [Display(Name="Loan2TotalInterestSectionH")]
    public virtual decimal? Loan2TotalInterestSectionH { get; set; }

    /// <summary>
    /// Date Made - Section H - Loan 2
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_h2datmd")]
    [Display(Name="Loan2DateMadeSectionH")]
    public virtual DateTime? Loan2DateMadeSectionH { get; set; }

    /// <summary>
    /// Date Discharged - Section H - Loan 2
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_h2datds")]
    [Display(Name="Loan2DateDischargedSectionH")]
    public virtual DateTime? Loan2DateDischargedSectionH { get; set; }

    /// <summary>
    /// Cash Equivalent Relevant Amount - Section H - Loan 2
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_h2cashe")]
    [Display(Name="Loan2CshEqvRlvtAmountSectionH")]
    public virtual decimal? Loan2CshEqvRlvtAmountSectionH { get; set; }

    /// <summary>
    /// Section H Comments
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_hcomnt")]
    [Display(Name="CommentsSectionH")]
    public virtual string? CommentsSectionH { get; set; }

    /// <summary>
    /// Cost to You - Foreign Currency - Section I
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_icostu")]
    [Display(Name="CstToYouAmtFrgnSectionI")]
    public virtual decimal? CstToYouAmtFrgnSectionI { get; set; }

    /// <summary>
    /// Amount Made Good / Tax Deducted  - Section I
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_iamtgd")]
    [Display(Name="AmountMdeGoodTaxDedSectionI")]
    public virtual decimal? AmountMdeGoodTaxDedSectionI { get; set; }

    /// <summary>
    /// Cash Equivalent Relevant Amount - Section I
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_icashe")]
    [Display(Name="CshEqvRlvtAmountSectionI")]
    public virtual decimal? CshEqvRlvtAmountSectionI { get; set; }

    /// <summary>
    /// Section I Comments
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_icomnt")]
    [Display(Name="CommentsSectionI")]
    public virtual string? CommentsSectionI { get; set; }

    /// <summary>
    /// Excess and Benefit Amount - Section J
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_jexcbn")]
    [Display(Name="ExcessAndBenefitJ")]
    public virtual decimal? ExcessAndBenefitJ { get; set; }

    /// <summary>
    /// Comments - Section J 
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_jcomnt")]
    [Display(Name="CommentsJ")]
    public virtual string? CommentsJ { get; set; }

    /// <summary>
    /// Cost to You - Foreign Currency - Section K
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_kcostu")]
    [Display(Name="CstToYouAmtFrgnK")]
    public virtual decimal? CstToYouAmtFrgnK { get; set; }

    /// <summary>
    /// Amount Made Good / Tax Deducted - Section K
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_kamtgd")]
    [Display(Name="AmountMdeGoodTaxDedK")]
    public virtual decimal? AmountMdeGoodTaxDedK { get; set; }

    /// <summary>
    /// Cash Equivalent Amount Section K
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_kcashe")]
    [Display(Name="CshEqvRlvtAmountK")]
    public virtual decimal? CshEqvRlvtAmountK { get; set; }

    /// <summary>
    /// Comment - Section K
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_kcomnt")]
    [Display(Name="CommentsK")]
    public virtual string? CommentsK { get; set; }

    /// <summary>
    /// Asset Description - Section L
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_ldesc")]
    [Display(Name="AssetDescriptionSectionL")]
    public virtual string? AssetDescriptionSectionL { get; set; }

    /// <summary>
    /// Cost of the benefit - foreign currency Section L
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_lannval")]
    [Display(Name="CstOfTheBenfAmtFrgnSectionL")]
    public virtual decimal? CstOfTheBenfAmtFrgnSectionL { get; set; }

    /// <summary>
    /// Amount made good / Tax dedcuted - Section L
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_lamtgd")]
    [Display(Name="AmountMdeGoodTaxDedSectionL")]
    public virtual decimal? AmountMdeGoodTaxDedSectionL { get; set; }

    /// <summary>
    /// Cash Equivalent relevant Amount - Section L
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_lcashe")]
    [Display(Name="CshEqvRlvtAmountSectionL")]
    public virtual decimal? CshEqvRlvtAmountSectionL { get; set; }

    /// <summary>
    /// Comments - Section L
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_lcomnt")]
    [Display(Name="CommentsSectionL")]
    public virtual string? CommentsSectionL { get; set; }

    /// <summary>
    /// Section M Are there any related payments, benefits or loans that you share with someone else?
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_mshare")]
    [Display(Name="ShareRelatedBenefitsM")]
    public virtual bool? ShareRelatedBenefitsM { get; set; }

    /// <summary>
    /// Comments - Section M
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_mcomnt")]
    [Display(Name="CommentsMOld")]
    public virtual string? CommentsMOld { get; set; }

    /// <summary>
    /// Item 1 description - Section M
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_n1desc")]
    [Display(Name="Item1DescriptionM")]
    public virtual string? Item1DescriptionM { get; set; }

    /// <summary>
    /// Item 1 Cost To You - Section M
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_n1costu")]
    [Display(Name="Itm1CstToYouAmtFrgnM")]
    public virtual decimal? Itm1CstToYouAmtFrgnM { get; set; }

    /// <summary>
    /// Item 1 - Amount made good/tax deducted - Section M
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_n1amtgd")]
    [Display(Name="Itm1AmountMdeGdTaxDedM")]
    public virtual decimal? Itm1AmountMdeGdTaxDedM { get; set; }

    /// <summary>
    /// Item 1 - Cash Equivalent Relevant - Section M
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_n1cashe")]
    [Display(Name="Itm1CshEqvRlvtAmountM")]
    public virtual decimal? Itm1CshEqvRlvtAmountM { get; set; }

    /// <summary>
    /// Item 2 - Description - Section M
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_n2desc")]
    [Display(Name="Item2DescriptionM")]
    public virtual string? Item2DescriptionM { get; set; }

    /// <summary>
    /// Item 2 - Cost To You - Section M
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_n2costu")]
    [Display(Name="Itm2CstToYouAmtFrgnM")]
    public virtual decimal? Itm2CstToYouAmtFrgnM { get; set; }

    /// <summary>
    /// Item 2 - Amount made Good/Tax Deducted - Section M
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_n2amtgd")]
    [Display(Name="Itm2AmountMdeGdTaxDedM")]
    public virtual decimal? Itm2AmountMdeGdTaxDedM { get; set; }

    /// <summary>
    /// Item 2 - Cash Equivalent Relevant Amount
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_n2cashe")]
    [Display(Name="Itm2CshEqvRlvtAmountM")]
    public virtual decimal? Itm2CshEqvRlvtAmountM {get; set; }

    /// <summary>
    /// Tax Paid - Section M
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_ntaxpd")]
    [Display(Name="TaxPaidM")]
    public virtual decimal? TaxPaidM { get; set; }

    /// <summary>
    /// Comments - Section N
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_ncomnt")]
    [Display(Name="CommentsSectionN")]
    public virtual string? CommentsSectionN { get; set; }

    /// <summary>
    /// TEF Section N Tavel and Subsistance Expenses Cost To You- Foreign Currency
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_ovcostu")]
    [Display(Name="TvlCstToYouAmtFrgnSectionN")]
    public virtual decimal? TvlCstToYouAmtFrgnSectionN { get; set; }

    /// <summary>
    /// Amount made good/Tax Deducted - Section N Travel and Subsistence
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_ovamtgd")]
    [Display(Name="TvlAmountMdeGoodTaxDedSectionN")]
    public virtual decimal? TvlAmountMdeGoodTaxDedSectionN { get; set; }

    /// <summary>
    /// Taxable Payment Relevant Amount - Section N
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_ovtxpay")]
    [Display(Name="TvlTaxablePaymentRlvtAmountSectionN")]
    public virtual decimal? TvlTaxablePaymentRlvtAmountSectionN { get; set; }

    /// <summary>
    /// Entertaining Expenses Where the Applicant or Associated Person works for a trading or professional Entertainer
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_oetrad")]
    [Display(Name="EntertainTradingOrgSectionN")]
    public virtual bool? EntertainTradingOrgSectionN {get; set; }

    /// <summary>
    /// Entertaining Expenses - Cost To You - Section N
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_oecostu")]
    [Display(Name="EntCstToYouAmtFrgnSectionN")]
    public virtual decimal? EntCstToYouAmtFrgnSectionN { get; set; }

    /// <summary>
    /// Entertainment Expenses - Amount Made Good Tax Deducted  - Section N Entertainment
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_oeamtgd")]
    [Display(Name="EntAmountMdeGoodTaxDedSectionN")]
    public virtual decimal? EntAmountMdeGoodTaxDedSectionN { get; set; }

    /// <summary>
    /// Entertainment expensed -Taxable Payment Relevant Amount - Section N
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_oetxpay")]
    [Display(Name="EntTaxablePaymentRlvtAmountSectionN")]
    public virtual decimal? EntTaxablePaymentRlvtAmountSectionN { get; set; }

    /// <summary>
    /// General Expenses - Cost To You - Section N
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_ogcostu")]
    [Display(Name="GenCstToYouAmtFrgnSectionN")]
    public virtual decimal? GenCstToYouAmtFrgnSectionN { get; set; }

    /// <summary>
    /// General Expenses - Amount Made Good / Tax Deducted - Section N
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_ogamtgd")]
    [Display(Name="GenAmountMdeGoodTaxDedSectionN")]
    public virtual decimal? GenAmountMdeGoodTaxDedSectionN { get; set; }

    /// <summary>
    /// General expenses - Taxable Payment Relevant Amount - Section N
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_ogtxpay")]
    [Display(Name="GenTaxablePaymentRlvtAmountSectionN")]
    public virtual decimal? GenTaxablePaymentRlvtAmountSectionN { get; set; }

    /// <summary>
    /// Telephone and internet - Cost to you - Section N
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_opcostu")]
    [Display(Name="TelCstToYouAmtFrgnSectionN")]
    public virtual decimal? TelCstToYouAmtFrgnSectionN { get; set; }

    /// <summary>
    /// Telephone & Internet - Amount Made Good / Tax Deducted - Section N
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_opamtgd")]
    [Display(Name="TelAmountMdeGoodTaxDedSectionN")]
    public virtual decimal? TelAmountMdeGoodTaxDedSectionN { get; set; }

    /// <summary>
    /// Telephone & internet - Taxable Payment Relevant Amount - Section N
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_optxpay")]
    [Display(Name="TelTaxablePaymentRlvtAmountSectionN")]
    public virtual decimal? TelTaxablePaymentRlvtAmountSectionN { get; set; }

    /// <summary>
    /// Non-qualifying certain removal expenses - Cost To You
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_oncostu")]
    [Display(Name="NonQualCstYouAmtFrgnSectionN")]
    public virtual decimal? NonQualCstYouAmtFrgnSectionN { get; set; }

    /// <summary>
    /// Non-qualifying removal expenses - Amount Made Good / Tax Deducted
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_onamtgd")]
    [Display(Name="NonQlAmountMdeGdTaxDedSectionN")]
    public virtual decimal? NonQlAmountMdeGdTaxDedSectionN { get; set; }

    /// <summary>
    /// Non-qualifying removal expenses - Taxable Payment Relevant amount
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_ontxpay")]
    [Display(Name="NonQualTaxPyRlvtAmtN")]
    public virtual decimal? NonQualTaxPyRlvtAmtN {get; set; }

    /// <summary>
    /// Description Of Other Expenses 
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_oodesc")]
    [Display(Name="DescOfOtherExpensesSectionN")]
    public virtual string? DescOfOtherExpensesSectionN {get; set; }

    /// <summary>
    /// Other Expenses - Cost To You - Foreign Currency - Section N
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_oocostu")]
    [Display(Name="OtherCstToYouAmtFrgnSectionN")]
    public virtual decimal? OtherCstToYouAmtFrgnSectionN {get; set; }

    /// <summary>
    /// Other Expenses  - Amoiunt Made Good Section N
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_ooamtgd")]
    [Display(Name="OthAmountMdeGoodTaxDedSectionN")]
    public virtual decimal? OthAmountMdeGoodTaxDedSectionN {get; set; }

    /// <summary>
    /// Other Expenses - Taxable Payment Realvant Amount - Section N
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_ootxpay")]
    [Display(Name="OthTaxablePaymentRlvtAmountSectionN")]
    public virtual decimal? OthTaxablePaymentRlvtAmountSectionN {get; set; }

    /// <summary>
    /// Comments - Section O
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_ocomnt")]
    [Display(Name="CommentsSectionOOld")]
    public virtual string? CommentsSectionOOld {get; set; }


    /// <summary>
    /// Audit creation date, nullable and held apart from the non-nullable RecordCreationDate in the
    /// datecreated column. The two are mapped independently, so setting one leaves the other
    /// unchanged. The time of day is not held here but in CreationTime, so building a full
    /// timestamp means reading both columns.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("sq_crdate")]
    [Display(Name = "CreationDate")]
    public virtual DateTime? CreationDate { get; set; }

    /// <summary>
    /// Time of creation, stored as text rather than as a time type and paired with CreationDate.
    /// Because it is a string, sorting or comparing it is ordinal, not chronological, unless every
    /// stored value shares one fixed-width format. It is nullable, so a row can carry a creation
    /// date with no time.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("sq_crtime")]
    [Display(Name = "CreationTime")]
    public virtual string? CreationTime { get; set; }

    /// <summary>
    /// User recorded against the creation audit entry, stored as free text. Nothing in this class
    /// ties it to a user table or checks its length, so any limit comes from the column in the
    /// database.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("sq_cruser")]
    [Display(Name = "CreationUser")]
    public virtual string? CreationUser { get; set; }

    /// <summary>
    /// Audit amendment date, nullable and mapped independently of RecordLastModifiedDate in the
    /// datemodified column. Updating one does not update the other, so code that edits a record has
    /// to set each one itself if both are meant to stay in step. The time of day is held in
    /// AmendmentTime.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("sq_amdate")]
    [Display(Name = "AmendmentDate")]
    public virtual DateTime? AmendmentDate { get; set; }

    /// <summary>
    /// Time of the last amendment, stored as text alongside AmendmentDate. The same comparison rule
    /// applies as for CreationTime: values sort by string order, so ordering by them is only
    /// reliable if they share a fixed-width format.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("sq_amtime")]
    [Display(Name = "AmendmentTime")]
    public virtual string? AmendmentTime { get; set; }

    /// <summary>
    /// User recorded against the last amendment, stored as free text with no link to another entity
    /// in this class.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("sq_amuser")]
    [Display(Name = "AmendmentUser")]
    public virtual string? AmendmentUser { get; set; }

    /// <summary>
    /// Total cash equivalent amount for vehicle - Section F
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_ftcashe")]
    [Display(Name="TotalCshEqvRlvtAmountSectionF")]
    public virtual decimal? TotalCshEqvRlvtAmountSectionF { get; set; }

    /// <summary>
    /// Total cash equivalence of vehicle - Foreign currency - Section F
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_ftcshef")]
    [Display(Name="TotalFlCshEqvAmtFrgnSectionF")]
    public virtual decimal? TotalFlCshEqvAmtFrgnSectionF { get; set; }

    /// <summary>
    /// Section M, Item 3 Description
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_n3desc")]
    [Display(Name="Item3DescriptionM")]
    public virtual string? Item3DescriptionM {get; set; }

    /// <summary>
    /// Section M, Item 3 Cost to you.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_n3costu")]
    [Display(Name="Itm3CstToYouM")]
    public virtual decimal? Itm3CstToYouM {get; set;}

    /// <summary>
    /// Section M, Item 3 Amount Made Good
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_n3amtgd")]
    [Display(Name="Itm3AmountMadeGoodM")]
    public virtual decimal? Itm3AmountMadeGoodM {get; set; }

    /// <summary>
    /// Section M, Item 3 Cash Equivalent Amount
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_n3cashe")]
    [Display(Name="Itm3CshEqvM")]
    public virtual decimal? Itm3CshEqvM {get; set; }

    /// <summary>
    /// Section H, Loan 1 Interest Rate
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_h1intrs")]
    [Display(Name="Loan1InterestRateSectionH")]
    public virtual decimal? Loan1InterestRateSectionH {get; set; }

    /// <summary>
    /// Section H, Loan 2 Interest Rate
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_h2intrs")]
    [Display(Name="Loan2InterestRateSectionH")]
    public virtual decimal? Loan2InterestRateSectionH {get; set; }

    /// <summary>
    /// Section F, Car 1
    /// 
    ///Co2 figures are approved for assessment purposes. Yes/No
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_f1co2na")]
    [Display(Name="Car1NoApprovedCo2FigSectionF")]
    public virtual bool? Car1NoApprovedCo2FigSectionF {get; set; }

    /// <summary>
    /// Section F, Car 2
    /// 
    ///Co2 figures are approved for assessment purposes. Yes/No
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_f2co2na")]
    [Display(Name="Car2NoApprovedCo2FigSectionF")]
    public virtual bool? Car2NoApprovedCo2FigSectionF {get; set; }

    /// <summary>
    /// Section F, Car 3 
    /// 
    ///Co2 figures are approved for assessment purposes. Yes/No
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_f3co2na")]
    [Display(Name="Car3NoApprovedCo2FigSectionF")]
    public virtual bool? Car3NoApprovedCo2FigSectionF {get; set; }

    /// <summary>
    /// Section F, Car 1.
    /// Date Free Fuel Withdrawn - 23 Nov 2009 -   For a cheap vehicle
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_ftdtfwd")]
    [Display(Name="DateFreeFuelWithdrawnCar1")]
    public virtual DateTime? DateFreeFuelWithdrawnCar1 {get; set; }

    /// <summary>
    /// Section F, Car 1.  Free Fuel Reinstated. For Cheap Vehicles.  This was withdrawn from 1st April 2014.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_ftrein")]
    [Display(Name="FreeFuelReinstatedCar1")]
    public virtual bool? FreeFuelReinstatedCar1 {get; set; }

    /// <summary>
    /// Section F, Car 2.  Date Free Fuel Withdrawn.  For Cheap Fuel.  This was withdrawn from 1st April 2014.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_fdtfwd2")]
    [Display(Name="DateFreeFuelWithdrawnCar2")]
    public virtual DateTime? DateFreeFuelWithdrawnCar2 {get; set; }

    /// <summary>
    /// Section F, Car 2.  Free Fuel Reinstated. For Cheap Vehicles.  This was withdrawn from 1st April 2014.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_frein2")]
    [Display(Name="FreeFuelReinstatedCar2")]
    public virtual bool? FreeFuelReinstatedCar2 {get; set; }

    /// <summary>
    /// Section F, Car 3.  Date Free Fuel Withdrawn.  For Cheap Fuel.  This was withdrawn from 1st April 2014.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_fdtfwd3")]
    [Display(Name="DateFreeFuelWithdrawnCar3")]
    public virtual DateTime? DateFreeFuelWithdrawnCar3 {get; set; }

    /// <summary>
    /// Section F, Car 3.  Free Fuel Reinstated. For Cheap Vehicles.  This was withdrawn from 1st April 2014.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_frein3")]
    [Display(Name="FreeFuelReinstatedCar3")]
    public virtual bool? FreeFuelReinstatedCar3 {get; set; }

    /// <summary>
    /// Section G, Cash Equivalence Amount - Foreign Currency - Fuel.  For Cheap Fuel. This was withdrawn on 1st April 2014.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_gcashfe")]
    [Display(Name="CshEqvAmtFrgnFuelG")]
    public virtual decimal? CshEqvAmtFrgnFuelG {get; set; }


    /// <summary>
    /// Section F, Car 1. Fuel Type
    /// 
    ///Permitted values are:
    ///[1:Diesel]
    ///[2:Electricity]
    ///[3:Petrol]
    ///[4:Dual fuel - diesel]
    ///[5:Dual fuel - petrol]
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_f1ft12")]
    [Display(Name="Car1FuelTypeSectionF")]
    public virtual decimal? Car1FuelTypeSectionF {get; set; }

    /// <summary>
    /// Section F, Car 1.  Fuel Type - Description
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("_Calculation_enumdisplay_hbenft_Car1FuelTypeSectionFDisplayText")]
    [Display(Name="Car1FuelTypeSectionFDisplayText")]
    public virtual string? Car1FuelTypeSectionFDisplayText {get; set; }

    /// <summary>
    /// Section F: Car 2.  Fuel Type
    /// 
    ///Permitted values are:
    ///[0:No fuel]
    ///[1:Diesel]
    ///[2:Electricity]
    ///[3:Petrol]
    ///[4:Dual fuel - diesel]
    ///[5:Dual fuel - petrol]
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_f2ft12")]
    [Display(Name="Car2FuelTypeSectionF")]
    public virtual decimal? Car2FuelTypeSectionF {get; set; }

    /// <summary>
    /// Section F, Car 2.  Fuel Type - Description
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("_Calculation_enumdisplay_hbenft_Car2FuelTypeSectionFDisplayText")]
    [Display(Name="Car2FuelTypeSectionFDisplayText")]
    public virtual string? Car2FuelTypeSectionFDisplayText {get; set; }

    /// <summary>
    /// Section F, Car 3. Fuel Type
    /// 
    ///Permitted values are:
    ///[0:No fuel]
    ///[1:Diesel]
    ///[2:Electricity]
    ///[3:Petrol]
    ///[4:Dual fuel - diesel]
    ///[5:Dual fuel - petrol]
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_f3ft12")]
    [Display(Name="Car3FuelTypeSectionF")]
    public virtual decimal? Car3FuelTypeSectionF {get; set; }

    /// <summary>
    /// Section F, Car 3.  Fuel Type - Description
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("_Calculation_enumdisplay_hbenft_Car3FuelTypeSectionFDisplayText")]
    [Display(Name="Car3FuelTypeSectionFDisplayText")]
    public virtual string? Car3FuelTypeSectionFDisplayText {get; set; }
    /// <summary>
    /// Section F, Car 1.  Miles Mandatory.  For Vehicles with Zero CO2.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_f1co2am")]
    [Display(Name="Car1ApprZeroCo2Mileage")]
    public virtual decimal? Car1ApprZeroCo2Mileage {get; set; }

    /// <summary>
    /// Section F, Car 1.  Zero Mile Co2 not applicable due to NEDO assessment, OSP assessment, or greater than 12 miles a day average.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_f1co2mt")]
    [Display(Name="Car1ApprZeroCo2Mile")]
    public virtual bool? Car1ApprZeroCo2Mile {get; set; }

    /// <summary>
    /// Section F, Car 2.  Miles Mandatory.  For Vehicles with Zero CO2.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_f2co2am")]
    [Display(Name="Car2ApprZeroCo2Mileage")]
    public virtual decimal? Car2ApprZeroCo2Mileage {get; set; }

    /// <summary>
    /// Section F, Car 2.  Zero Mile Co2 not applicable due to NEDO assessment, OSP assessment, or greater than 12 miles a day average.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_f2co2mt")]
    [Display(Name="Car2ApprZeroCo2Mile")]
    public virtual bool? Car2ApprZeroCo2Mile {get; set; }

    /// <summary>
    /// Section F, Car 3.  Miles Mandatory.  For Vehicles with Zero CO2.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_f3co2am")]
    [Display(Name="Car3ApprZeroCo2Mileage")]
    public virtual decimal? Car3ApprZeroCo2Mileage {get; set; }

    /// <summary>
    /// Section F, Car 3.  Zero Mile Co2 not applicable due to NEDO assessment, OSP assessment, or greater than 12 miles a day average.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("hf_f3co2mt")]
    [Display(Name="Car3ApprZeroCo2Mile")]
    public virtual bool? Car3ApprZeroCo2Mile {get; set; }



    /// <summary>
    /// Navigation to the employee this benefit record belongs to. It has no Column attribute, so
    /// Entity Framework Core treats it as a relationship rather than a column in hbenft. It holds a
    /// value only when a query includes it, for example through an OData $expand or an Include
    /// call, or when lazy loading fills it in. Otherwise it reads as null even though its type is
    /// declared non-nullable, so callers should check it before use.
    /// </summary>
    public virtual PayrollEmployee Employee { get; set; }
}
