/*
 * Maps one row of the hbenft table onto a partial entity class, with one typed property per
 * column, each tied to its column name, display label and, for most numeric fields, an inclusive
 * range check. The two constructors differ in setup: the parameterless one leaves every property
 * at its CLR default, while the three-argument one attaches a CompanyDatabase and can then fill
 * defaults and assign a fresh RecordId, in that order. GetTableName and GetDatabaseTableName both
 * resolve to the same table literal used in the Table attribute. CopyRecord wraps the current
 * instance in a nested copy-request object.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    [Table("hbenft")]
    [DebuggerDisplay("PersonnelBenefit [EmployeeReference={EmployeeReference}]")]
    public partial class PersonnelBenefit: CoreModelClass
    {
      /// <summary>
      /// Column hf_ref is the only property here marked as required, and it is also what the
      /// DebuggerDisplay attribute shows for an instance. SetDefaultValues puts an empty string
      /// here rather than leaving it null.
      /// </summary>
      [Column("hf_ref"), Display(Name="Employee Reference"), OperaRequired(ErrorMessage = "Employee Reference must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
      public virtual string EmployeeReference  { get; set; }
      /// <summary>
      /// Each _hf_ property follows the same pattern: NotMapped keeps it out of the table mapping,
      /// and Obsolete with true turns any compile-time use into a build error whose message names
      /// the property to use instead. Code written against raw column names therefore fails to
      /// compile rather than silently reading an unmapped value.
      /// </summary>
      [NotMapped, Obsolete("Use property 'EmployeeReference' instead.", true)]
      public virtual string  _hf_ref { get; set; }
      
      /// <summary>
      /// PayrollGroupCode carries no range or required attribute, so any string, including empty,
      /// passes validation; SetDefaultValues sets it to an empty string.
      /// </summary>
      [Column("hf_group"), Display(Name="Employee Group")]
      public virtual string PayrollGroupCode  { get; set; }
      [NotMapped, Obsolete("Use property 'PayrollGroupCode' instead.", true)]
      public virtual string  _hf_group { get; set; }
      
      [Column("hf_adesc"), Display(Name="Asset Description")]
      public virtual string AssetDescription  { get; set; }
      [NotMapped, Obsolete("Use property 'AssetDescription' instead.", true)]
      public virtual string  _hf_adesc { get; set; }
      
      /// <summary>
      /// Range bounds are inclusive and parsed as decimals from the strings, giving -99999999 to
      /// 999999999 for this and every other money-style field in the class. For example 999999999
      /// passes and 1000000000 fails; -99999999 passes and -100000000 fails. Being a non-nullable
      /// decimal, the value is 0 on either constructor unless set.
      /// </summary>
      [Column("hf_acostmk"), Display(Name="Cst/Mkt Val./Amt Frgn. (A)"), Range(typeof(decimal),"-99999999","999999999", ErrorMessage = "Value is outside the range allowed for this field")]
      public virtual decimal CstMktValAmtFrgnSectionA  { get; set; }
      [NotMapped, Obsolete("Use property 'CstMktValAmtFrgnSectionA' instead.", true)]
      public virtual decimal  _hf_acostmk { get; set; }
      
      [Column("hf_aamtgd"), Display(Name="Amt Mde Good/Tax Ded. (A)"), Range(typeof(decimal),"-99999999","999999999", ErrorMessage = "Value is outside the range allowed for this field")]
      public virtual decimal AmountMdeGoodTaxDedSectionA  { get; set; }
      [NotMapped, Obsolete("Use property 'AmountMdeGoodTaxDedSectionA' instead.", true)]
      public virtual decimal  _hf_aamtgd { get; set; }
      
      [Column("hf_acashe"), Display(Name="Csh Eqv./Rlvt Amt (A)"), Range(typeof(decimal),"-99999999","999999999", ErrorMessage = "Value is outside the range allowed for this field")]
      public virtual decimal CshEqvRlvtAmountSectionA  { get; set; }
      [NotMapped, Obsolete("Use property 'CshEqvRlvtAmountSectionA' instead.", true)]
      public virtual decimal  _hf_acashe { get; set; }
      
      /// <summary>
      /// Comment columns carry no length or range attribute here, so the class itself does not
      /// limit what is stored; SetDefaultValues sets each of them to an empty string.
      /// </summary>
      [Column("hf_acomnt"), Display(Name="Comments (A)")]
      public virtual string CommentsSectionA  { get; set; }
      [NotMapped, Obsolete("Use property 'CommentsSectionA' instead.", true)]
      public virtual string  _hf_acomnt { get; set; }
      
      [Column("hf_bdesc"), Display(Name="Payment Description (B)")]
      public virtual string PaymentDescriptionSectionB  { get; set; }
      [NotMapped, Obsolete("Use property 'PaymentDescriptionSectionB' instead.", true)]
      public virtual string  _hf_bdesc { get; set; }
      
      /// <summary>
      /// Section B fields follow the same shape as section A: a description string, decimals
      /// checked against the wide range, and a comments string.
      /// </summary>
      [Column("hf_bamtpd"), Display(Name="Amount Paid (B)"), Range(typeof(decimal),"-99999999","999999999", ErrorMessage = "Value is outside the range allowed for this field")]
      public virtual decimal AmountPaidSectionB  { get; set; }
      [NotMapped, Obsolete("Use property 'AmountPaidSectionB' instead.", true)]
      public virtual decimal  _hf_bamtpd { get; set; }
      
      [Column("hf_btaxnot"), Display(Name="Tax on Notional Payments (B)"), Range(typeof(decimal),"-99999999","999999999", ErrorMessage = "Value is outside the range allowed for this field")]
      public virtual decimal TaxOnNotionalPaymentsSectionB  { get; set; }
      [NotMapped, Obsolete("Use property 'TaxOnNotionalPaymentsSectionB' instead.", true)]
      public virtual decimal  _hf_btaxnot { get; set; }
      
      [Column("hf_bcomnt"), Display(Name="Comments (B)")]
      public virtual string CommentsSectionB  { get; set; }
      [NotMapped, Obsolete("Use property 'CommentsSectionB' instead.", true)]
      public virtual string  _hf_bcomnt { get; set; }
      
      [Column("hf_cgross"), Display(Name="Gross Amt/Amt Frgn. (C)"), Range(typeof(decimal),"-99999999","999999999", ErrorMessage = "Value is outside the range allowed for this field")]
      public virtual decimal GrossAmtAmtFrgnSectionC  { get; set; }
      [NotMapped, Obsolete("Use property 'GrossAmtAmtFrgnSectionC' instead.", true)]
      public virtual decimal  _hf_cgross { get; set; }
      
      [Column("hf_camtgd"), Display(Name="Amt Mde Good/Tax Ded. (C)"), Range(typeof(decimal),"-99999999","999999999", ErrorMessage = "Value is outside the range allowed for this field")]
      public virtual decimal AmountMdeGoodTaxDedSectionC  { get; set; }
      [NotMapped, Obsolete("Use property 'AmountMdeGoodTaxDedSectionC' instead.", true)]
      public virtual decimal  _hf_camtgd { get; set; }
      
      [Column("hf_ccashe"), Display(Name="Csh Eqv./Rlvt Amt (C)"), Range(typeof(decimal),"-99999999","999999999", ErrorMessage = "Value is outside the range allowed for this field")]
      public virtual decimal CshEqvRlvtAmountSectionC  { get; set; }
      [NotMapped, Obsolete("Use property 'CshEqvRlvtAmountSectionC' instead.", true)]
      public virtual decimal  _hf_ccashe { get; set; }
      
      [Column("hf_ccomnt"), Display(Name="Comments (C)")]
      public virtual string CommentsSectionC  { get; set; }
      [NotMapped, Obsolete("Use property 'CommentsSectionC' instead.", true)]
      public virtual string  _hf_ccomnt { get; set; }
      
      /// <summary>
      /// Section D's two properties lack the "Section" infix that most others carry
      /// (CshEqvRlvtAmountD, CommentsD), so searches by naming pattern miss them; the columns are
      /// hf_dcashe and hf_dcomnt.
      /// </summary>
      [Column("hf_dcashe"), Display(Name="Csh Eqv./Rlvt Amt (D)"), Range(typeof(decimal),"-99999999","999999999", ErrorMessage = "Value is outside the range allowed for this field")]
      public virtual decimal CshEqvRlvtAmountD  { get; set; }
      [NotMapped, Obsolete("Use property 'CshEqvRlvtAmountD' instead.", true)]
      public virtual decimal  _hf_dcashe { get; set; }
      
      [Column("hf_dcomnt"), Display(Name="Comments (D)")]
      public virtual string CommentsD  { get; set; }
      [NotMapped, Obsolete("Use property 'CommentsD' instead.", true)]
      public virtual string  _hf_dcomnt { get; set; }
      
      /// <summary>
      /// Section E has three decimals under the wide range plus a comments string; SetDefaultValues
      /// sets only the comments, leaving the decimals at 0.
      /// </summary>
      [Column("hf_egross"), Display(Name="Gross Amount (E)"), Range(typeof(decimal),"-99999999","999999999", ErrorMessage = "Value is outside the range allowed for this field")]
      public virtual decimal GrossAmountSectionE  { get; set; }
      [NotMapped, Obsolete("Use property 'GrossAmountSectionE' instead.", true)]
      public virtual decimal  _hf_egross { get; set; }
      
      [Column("hf_eamtgd"), Display(Name="Amount Made Good (E)"), Range(typeof(decimal),"-99999999","999999999", ErrorMessage = "Value is outside the range allowed for this field")]
      public virtual decimal AmountMadeGoodSectionE  { get; set; }
      [NotMapped, Obsolete("Use property 'AmountMadeGoodSectionE' instead.", true)]
      public virtual decimal  _hf_eamtgd { get; set; }
      
      [Column("hf_etxpay"), Display(Name="Taxable Payment (E)"), Range(typeof(decimal),"-99999999","999999999", ErrorMessage = "Value is outside the range allowed for this field")]
      public virtual decimal TaxablePaymentSectionE  { get; set; }
      [NotMapped, Obsolete("Use property 'TaxablePaymentSectionE' instead.", true)]
      public virtual decimal  _hf_etxpay { get; set; }
      
      [Column("hf_ecomnt"), Display(Name="Comments (E)")]
      public virtual string CommentsSectionE  { get; set; }
      [NotMapped, Obsolete("Use property 'CommentsSectionE' instead.", true)]
      public virtual string  _hf_ecomnt { get; set; }
      
      /// <summary>
      /// Car 1 properties all map to hf_f1 columns; the Car 2 block below repeats the same column
      /// suffixes and ranges under hf_f2.
      /// </summary>
      [Column("hf_f1mkmdl"), Display(Name="Car 1 Make/Model (F)")]
      public virtual string Car1MakeModelSectionF  { get; set; }
      [NotMapped, Obsolete("Use property 'Car1MakeModelSectionF' instead.", true)]
      public virtual string  _hf_f1mkmdl { get; set; }
      
      /// <summary>
      /// The date columns are DateTime? so an absent date is held as null; SetDefaultValues never
      /// assigns any of them, so a newly built record keeps all car dates null until set.
      /// </summary>
      [Column("hf_f1datfr"), Display(Name="Car 1 Date 1st Reg (F)")]
      public virtual DateTime? Car1DateFirstRegistrationSectionF  { get; set; }
      [NotMapped, Obsolete("Use property 'Car1DateFirstRegistrationSectionF' instead.", true)]
      public virtual DateTime?  _hf_f1datfr { get; set; }
      
      [Column("hf_f1dataf"), Display(Name="Car 1 Date Available From (F)")]
      public virtual DateTime? Car1DateAvailableFromSectionF  { get; set; }
      [NotMapped, Obsolete("Use property 'Car1DateAvailableFromSectionF' instead.", true)]
      public virtual DateTime?  _hf_f1dataf { get; set; }
      
      [Column("hf_f1datat"), Display(Name="Car 1 Date Available To (F)")]
      public virtual DateTime? Car1DateAvailableToSectionF  { get; set; }
      [NotMapped, Obsolete("Use property 'Car1DateAvailableToSectionF' instead.", true)]
      public virtual DateTime?  _hf_f1datat { get; set; }
      
      /// <summary>
      /// The 0 to 9 range allows exactly one digit: 3 passes, while 10 or -1 fails validation. The
      /// fuel type indicator uses the same range.
      /// </summary>
      [Column("hf_f1busml"), Display(Name="Car 1 Business Mileage Ind (F)"), Range(typeof(decimal),"0","9", ErrorMessage = "Value is outside the range allowed for this field")]
      public virtual decimal Car1BusinessMileageIndicatorSectionF  { get; set; }
      [NotMapped, Obsolete("Use property 'Car1BusinessMileageIndicatorSectionF' instead.", true)]
      public virtual decimal  _hf_f1busml { get; set; }
      
      /// <summary>
      /// Engine size accepts -999 to 9999 inclusive, so 1598 passes and 10000 fails.
      /// </summary>
      [Column("hf_f1engsz"), Display(Name="Car 1 Engine Size (F)"), Range(typeof(decimal),"-999","9999", ErrorMessage = "Value is outside the range allowed for this field")]
      public virtual decimal Car1EngineSizeSectionF  { get; set; }
      [NotMapped, Obsolete("Use property 'Car1EngineSizeSectionF' instead.", true)]
      public virtual decimal  _hf_f1engsz { get; set; }
      
      [Column("hf_f1fuelt"), Display(Name="Car 1 Fuel Type Ind (F)"), Range(typeof(decimal),"0","9", ErrorMessage = "Value is outside the range allowed for this field")]
      public virtual decimal Car1FuelTypeIndicatorSectionF  { get; set; }
      [NotMapped, Obsolete("Use property 'Car1FuelTypeIndicatorSectionF' instead.", true)]
      public virtual decimal  _hf_f1fuelt { get; set; }
      
      /// <summary>
      /// CO2 emissions accept -99 to 999 inclusive, so 145 passes and 1000 fails.
      /// </summary>
      [Column("hf_f1co2em"), Display(Name="Car 1 CO2 Emissions (F)"), Range(typeof(decimal),"-99","999", ErrorMessage = "Value is outside the range allowed for this field")]
      public virtual decimal Car1Co2EmissionsSectionF  { get; set; }
      [NotMapped, Obsolete("Use property 'Car1Co2EmissionsSectionF' instead.", true)]
      public virtual decimal  _hf_f1co2em { get; set; }
      
      /// <summary>
      /// List price, both accessory prices, the capital contribution, amount paid and both
      /// cash-equivalent amounts for car 1 all share the wide -99999999 to 999999999 range.
      /// </summary>
      [Column("hf_f1lispr"), Display(Name="Car 1 List Price (F)"), Range(typeof(decimal),"-99999999","999999999", ErrorMessage = "Value is outside the range allowed for this field")]
      public virtual decimal Car1ListPriceSectionF  { get; set; }
      [NotMapped, Obsolete("Use property 'Car1ListPriceSectionF' instead.", true)]
      public virtual decimal  _hf_f1lispr { get; set; }
      
      [Column("hf_f1accfr"), Display(Name="Car 1 Acc Price 1st (F)"), Range(typeof(decimal),"-99999999","999999999", ErrorMessage = "Value is outside the range allowed for this field")]
      public virtual decimal Car1AccPriceFirstSectionF  { get; set; }
      [NotMapped, Obsolete("Use property 'Car1AccPriceFirstSectionF' instead.", true)]
      public virtual decimal  _hf_f1accfr { get; set; }
      
      [Column("hf_f1accaf"), Display(Name="Car 1 Acc Price After (F)"), Range(typeof(decimal),"-99999999","999999999", ErrorMessage = "Value is outside the range allowed for this field")]
      public virtual decimal Car1AccPriceAfterSectionF  { get; set; }
      [NotMapped, Obsolete("Use property 'Car1AccPriceAfterSectionF' instead.", true)]
      public virtual decimal  _hf_f1accaf { get; set; }
      
      [Column("hf_f1capct"), Display(Name="Car 1 Capital Contrib (F)"), Range(typeof(decimal),"-99999999","999999999", ErrorMessage = "Value is outside the range allowed for this field")]
      public virtual decimal Car1CapitalContribSectionF  { get; set; }
      [NotMapped, Obsolete("Use property 'Car1CapitalContribSectionF' instead.", true)]
      public virtual decimal  _hf_f1capct { get; set; }
      
      [Column("hf_f1amtpd"), Display(Name="Car 1 Amount Paid (F)"), Range(typeof(decimal),"-99999999","999999999", ErrorMessage = "Value is outside the range allowed for this field")]
      public virtual decimal Car1AmountPaidSectionF  { get; set; }
      [NotMapped, Obsolete("Use property 'Car1AmountPaidSectionF' instead.", true)]
      public virtual decimal  _hf_f1amtpd { get; set; }
      
      [Column("hf_f1cashe"), Display(Name="Car 1 Csh Eqv./Rlvt Amt (F)"), Range(typeof(decimal),"-99999999","999999999", ErrorMessage = "Value is outside the range allowed for this field")]
      public virtual decimal Car1CshEqvRlvtAmountSectionF  { get; set; }
      [NotMapped, Obsolete("Use property 'Car1CshEqvRlvtAmountSectionF' instead.", true)]
      public virtual decimal  _hf_f1cashe { get; set; }
      
      /// <summary>
      /// The property name starts with "Cr1Fl" while its column is hf_f1cshef and its label reads
      /// "Cr 1 Fl Csh Eqv./Amt Frgn. (F)"; it follows the same wide range as the other car 1
      /// amounts.
      /// </summary>
      [Column("hf_f1cshef"), Display(Name="Cr 1 Fl Csh Eqv./Amt Frgn. (F)"), Range(typeof(decimal),"-99999999","999999999", ErrorMessage = "Value is outside the range allowed for this field")]
      public virtual decimal Cr1FlCshEqvAmtFrgnSectionF  { get; set; }
      [NotMapped, Obsolete("Use property 'Cr1FlCshEqvAmtFrgnSectionF' instead.", true)]
      public virtual decimal  _hf_f1cshef { get; set; }
      
      [Column("hf_f1comnt"), Display(Name="Car 1 Comments (F)")]
      public virtual string Car1CommentsSectionF  { get; set; }
      [NotMapped, Obsolete("Use property 'Car1CommentsSectionF' instead.", true)]
      public virtual string  _hf_f1comnt { get; set; }
      
      /// <summary>
      /// Car 2 uses the same pattern as car 1, with hf_f2 columns, the same string and date types,
      /// and identical range limits on each matching field.
      /// </summary>
      [Column("hf_f2mkmdl"), Display(Name="Car 2 Make/Model (F)")]
      public virtual string Car2MakeModelSectionF  { get; set; }
      [NotMapped, Obsolete("Use property 'Car2MakeModelSectionF' instead.", true)]
      public virtual string  _hf_f2mkmdl { get; set; }
      
      [Column("hf_f2datfr"), Display(Name="Car 2 Date 1st Reg (F)")]
      public virtual DateTime? Car2DateFirstRegistrationSectionF  { get; set; }
      [NotMapped, Obsolete("Use property 'Car2DateFirstRegistrationSectionF' instead.", true)]
      public virtual DateTime?  _hf_f2datfr { get; set; }
      
      [Column("hf_f2dataf"), Display(Name="Car 2 Date Available From (F)")]
      public virtual DateTime? Car2DateAvailableFromSectionF  { get; set; }
      [NotMapped, Obsolete("Use property 'Car2DateAvailableFromSectionF' instead.", true)]
      public virtual DateTime?  _hf_f2dataf { get; set; }
      
      [Column("hf_f2datat"), Display(Name="Car 2 Date Available To (F)")]
      public virtual DateTime? Car2DateAvailableToSectionF  { get; set; }
      [NotMapped, Obsolete("Use property 'Car2DateAvailableToSectionF' instead.", true)]
      public virtual DateTime?  _hf_f2datat { get; set; }
      
      /// <summary>
      /// Same single-digit 0 to 9 limit as the car 1 business mileage indicator.
      /// </summary>
      [Column("hf_f2busml"), Display(Name="Car 2 Business Mileage Ind (F)"), Range(typeof(decimal),"0","9", ErrorMessage = "Value is outside the range allowed for this field")]
      public virtual decimal Car2BusinessMileageIndicatorSectionF  { get; set; }
      [NotMapped, Obsolete("Use property 'Car2BusinessMileageIndicatorSectionF' instead.", true)]
      public virtual decimal  _hf_f2busml { get; set; }
      
      /// <summary>
      /// Same -999 to 9999 limit as car 1 engine size.
      /// </summary>
      [Column("hf_f2engsz"), Display(Name="Car 2 Engine Size (F)"), Range(typeof(decimal),"-999","9999", ErrorMessage = "Value is outside the range allowed for this field")]
      public virtual decimal Car2EngineSizeSectionF  { get; set; }
      [NotMapped, Obsolete("Use property 'Car2EngineSizeSectionF' instead.", true)]
      public virtual decimal  _hf_f2engsz { get; set; }
      
      [Column("hf_f2fuelt"), Display(Name="Car 2 Fuel Type Ind (F)"), Range(typeof(decimal),"0","9", ErrorMessage = "Value is outside the range allowed for this field")]
      public virtual decimal Car2FuelTypeIndicatorSectionF  { get; set; }
      [NotMapped, Obsolete("Use property 'Car2FuelTypeIndicatorSectionF' instead.", true)]
      public virtual decimal  _hf_f2fuelt { get; set; }
      
      [Column("hf_f2co2em"), Display(Name="Car 2 CO2 Emissions (F)"), Range(typeof(decimal),"-99","999", ErrorMessage = "Value is outside the range allowed for this field")]
      public virtual decimal Car2Co2EmissionsSectionF  { get; set; }
      [NotMapped, Obsolete("Use property 'Car2Co2EmissionsSectionF' instead.", true)]
      public virtual decimal  _hf_f2co2em { get; set; }
      
      /// <summary>
      /// Car 2 list price uses the wide money range, matching car 1.
      /// </summary>
      [Column("hf_f2lispr"), Display(Name="Car 2 List Price (F)"), Range(typeof(decimal),"-99999999","999999999", ErrorMessage = "Value is outside the range allowed for this field")]
      public virtual decimal Car2ListPriceSectionF  { get; set; }
      [NotMapped, Obsolete("Use property 'Car2ListPriceSectionF' instead.", true)]
      public virtual decimal  _hf_f2lispr { get; set; }
      
      /// <summary>
      /// Instance override used through the CoreModelClass base; it delegates to the static method
      /// so instance and static callers always get the same name.
      /// </summary>
      public override string GetTableName()
      {
        // Routing through the static method keeps a single literal to edit, though that literal
        // must still match the Table attribute on the class.
        return PersonnelBenefit.GetDatabaseTableName();
      }
    
      /// <summary>
      /// Static access lets callers get the table name without creating an instance.
      /// </summary>
      public static string GetDatabaseTableName()
      {
        // Must stay identical to the string in the Table attribute; otherwise the attribute-based
        // mapping and callers of this method would point at different tables.
        return "hbenft";
      }

      /// <summary>
      /// Leaves strings null, decimals 0 and nullable dates null; no ParentContext, defaults or
      /// RecordId are set, so callers who need them must set them afterwards.
      /// </summary>
      public PersonnelBenefit()
      {
      }

      /// <summary>
      /// The two flags are independent, so a caller can fill defaults without taking a new id, or
      /// the reverse; passing false for both only attaches the context.
      /// </summary>
      public PersonnelBenefit(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
      {
        // Assigned first, so the context is already in place when SetDefaultValues and
        // SetNewRecordId run below.
        ParentContext = parentContext;
        // Defaults come before the new id, so a new RecordId is assigned on top of default values
        // and is not touched by them.
        if (setDefaultValues)
          SetDefaultValues();
        if (setRecordNewId)
          SetNewRecordId();
      }

      /// <summary>
      /// Sets every string column it names to an empty string instead of null, stamps both record
      /// dates and sets RecordStatus to 1. Decimals and nullable dates are not touched here, so
      /// they keep whatever value they already hold, which is 0 and null on a freshly constructed
      /// instance.
      /// </summary>
      public void SetDefaultValues()
      {
        EmployeeReference = "";
        PayrollGroupCode = "";
        AssetDescription = "";
        CommentsSectionA = "";
        PaymentDescriptionSectionB = "";
        CommentsSectionB = "";
        CommentsSectionC = "";
        CommentsD = "";
        CommentsSectionE = "";
        Car1MakeModelSectionF = "";
        Car1CommentsSectionF = "";
        Car2MakeModelSectionF = "";
        Car2CommentsSectionF = "";
        Car3MakeModelSectionF = "";
        Car3CommentsSectionF = "";
        CommentsG = "";
        CommentsSectionH = "";
        CommentsSectionI = "";
        CommentsJ = "";
        CommentsK = "";
        AssetDescriptionSectionL = "";
        CommentsSectionL = "";
        CommentsMOld = "";
        Item1DescriptionM = "";
        Item2DescriptionM = "";
        CommentsSectionN = "";
        DescOfOtherExpensesSectionN = "";
        CommentsSectionOOld = "";
        // The creation and amendment time and user fields are cleared to empty strings here,
        // unlike the two record dates below, which are filled from Now().
        CreationTime = "";
        CreationUser = "";
        AmendmentTime = "";
        AmendmentUser = "";
        Item3DescriptionM = "";
        // Now() is called separately for the creation and last-modified dates, so the two values
        // come from two separate calls.
        RecordCreationDate = Now();
        RecordLastModifiedDate = Now();
        // RecordStatus is set to the literal 1 on every call, overwriting any earlier value.
        RecordStatus = 1;
      }

      /// <summary>
      /// Public so a caller can also assign an id after using the parameterless constructor; each
      /// call replaces any existing RecordId.
      /// </summary>
      public void SetNewRecordId()
      {
        RecordId = NewId();
      }

      /// <summary>
      /// Returns the nested PersonnelBenefitCopyRecordRequest built around this instance; which
      /// fields are copied, and when, is decided by that type rather than here.
      /// </summary>
      public PersonnelBenefit.PersonnelBenefitCopyRecordRequest CopyRecord()
      {
        // The current instance is passed by reference to the request's constructor; this method
        // itself makes no copy of any property.
        return new PersonnelBenefit.PersonnelBenefitCopyRecordRequest(this);
      }

    }
}
