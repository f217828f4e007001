using Pegasus.Opera3SE.Data.OperaORM.Core;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public partial class PersonnelBenefit : CoreModelClass
    {
        /// <summary>
        /// The Range bounds are parsed from strings as Decimal and checked inclusively, but only
        /// when data-annotation validation runs, not on assignment. For example, -99999999 and
        /// 999999999 pass, while -100000000 and 1000000000 fail. The lower bound has one digit
        /// fewer than the upper, and the same pair recurs on every money field in this file. The
        /// error message is fixed text that names neither the field nor the bounds.
        /// </summary>
        [Column("hf_f2accfr"), Display(Name = "Car 2 Acc Price 1st (F)"), Range(typeof(Decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal Car2AccPriceFirstSectionF { get; set; }

        /// <summary>
        /// Passing true to Obsolete turns any reference to this member into a compile error rather
        /// than a warning. NotMapped keeps the mapper from treating it as a second column, so the
        /// twin exists only to point callers at the property named in the message.
        /// </summary>
        [NotMapped, Obsolete("Use property 'Car2AccPriceFirstSectionF' instead.", true)]
        public virtual Decimal _hf_f2accfr { get; set; }

        /// <summary>
        /// Has the same bounds as the first-price field above, so 0 is valid, and so are negative
        /// amounts down to -99999999.
        /// </summary>
        [Column("hf_f2accaf"), Display(Name = "Car 2 Acc Price After (F)"), Range(typeof(Decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal Car2AccPriceAfterSectionF { get; set; }

        [NotMapped, Obsolete("Use property 'Car2AccPriceAfterSectionF' instead.", true)]
        public virtual Decimal _hf_f2accaf { get; set; }

        [Column("hf_f2capct"), Display(Name = "Car 2 Capital Contrib (F)"), Range(typeof(Decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal Car2CapitalContribSectionF { get; set; }

        [NotMapped, Obsolete("Use property 'Car2CapitalContribSectionF' instead.", true)]
        public virtual Decimal _hf_f2capct { get; set; }

        /// <summary>
        /// Amount paid is a separate column from capital contribution. Validation checks each
        /// against its own bounds, and nothing in this class relates one to the other.
        /// </summary>
        [Column("hf_f2amtpd"), Display(Name = "Car 2 Amount Paid (F)"), Range(typeof(Decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal Car2AmountPaidSectionF { get; set; }

        [NotMapped, Obsolete("Use property 'Car2AmountPaidSectionF' instead.", true)]
        public virtual Decimal _hf_f2amtpd { get; set; }

        /// <summary>
        /// This amount and the foreign-amount field below are stored independently. No code here
        /// derives either from the prices or contributions above, so whatever sets them must keep
        /// them consistent.
        /// </summary>
        [Column("hf_f2cashe"), Display(Name = "Car 2 Csh Eqv./Rlvt Amt (F)"), Range(typeof(Decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal Car2CshEqvRlvtAmountSectionF { get; set; }

        [NotMapped, Obsolete("Use property 'Car2CshEqvRlvtAmountSectionF' instead.", true)]
        public virtual Decimal _hf_f2cashe { get; set; }

        /// <summary>
        /// The property name is abbreviated differently from its neighbours, but the Column
        /// attribute is what links it to hf_f2cshef. Renaming the property leaves the stored column
        /// unchanged as long as the attribute stays.
        /// </summary>
        [Column("hf_f2cshef"), Display(Name = "Cr 2 Fl Csh Eqv./Amt Frgn. (F)"), Range(typeof(Decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal Cr2FlCshEqvAmtFrgnSectionF { get; set; }

        [NotMapped, Obsolete("Use property 'Cr2FlCshEqvAmtFrgnSectionF' instead.", true)]
        public virtual Decimal _hf_f2cshef { get; set; }

        /// <summary>
        /// Comment strings carry no Range or length attribute, so these annotations accept any
        /// text, including null and empty strings.
        /// </summary>
        [Column("hf_f2comnt"), Display(Name = "Car 2 Comments (F)")]
        public virtual String Car2CommentsSectionF { get; set; }

        [NotMapped, Obsolete("Use property 'Car2CommentsSectionF' instead.", true)]
        public virtual String _hf_f2comnt { get; set; }

        /// <summary>
        /// The car 3 fields repeat the car 2 layout column for column, with f3 in place of f2 in
        /// each column name. Nothing in code ties the two groups together, so adding or removing a
        /// field has to be done in both.
        /// </summary>
        [Column("hf_f3mkmdl"), Display(Name = "Car 3 Make/Model (F)")]
        public virtual String Car3MakeModelSectionF { get; set; }

        [NotMapped, Obsolete("Use property 'Car3MakeModelSectionF' instead.", true)]
        public virtual String _hf_f3mkmdl { get; set; }

        /// <summary>
        /// Dates are nullable, so an absent date is held as null rather than as a default DateTime.
        /// No Range attribute applies to them.
        /// </summary>
        [Column("hf_f3datfr"), Display(Name = "Car 3 Date 1st Reg (F)")]
        public virtual DateTime? Car3DateFirstRegistrationSectionF { get; set; }

        [NotMapped, Obsolete("Use property 'Car3DateFirstRegistrationSectionF' instead.", true)]
        public virtual DateTime? _hf_f3datfr { get; set; }

        [Column("hf_f3dataf"), Display(Name = "Car 3 Date Available From (F)")]
        public virtual DateTime? Car3DateAvailableFromSectionF { get; set; }

        [NotMapped, Obsolete("Use property 'Car3DateAvailableFromSectionF' instead.", true)]
        public virtual DateTime? _hf_f3dataf { get; set; }

        /// <summary>
        /// The available-to date is independent of the available-from date. Nothing here rejects a
        /// to-date that is earlier than the from-date.
        /// </summary>
        [Column("hf_f3datat"), Display(Name = "Car 3 Date Available To (F)")]
        public virtual DateTime? Car3DateAvailableToSectionF { get; set; }

        [NotMapped, Obsolete("Use property 'Car3DateAvailableToSectionF' instead.", true)]
        public virtual DateTime? _hf_f3datat { get; set; }

        /// <summary>
        /// Indicator fields allow 0 through 9 inclusive, so 10 and -1 fail. Because the type is
        /// Decimal, a fractional value such as 2.5 still passes the Range check.
        /// </summary>
        [Column("hf_f3busml"), Display(Name = "Car 3 Business Mileage Ind (F)"), Range(typeof(Decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal Car3BusinessMileageIndicatorSectionF { get; set; }

        [NotMapped, Obsolete("Use property 'Car3BusinessMileageIndicatorSectionF' instead.", true)]
        public virtual Decimal _hf_f3busml { get; set; }

        /// <summary>
        /// Engine size accepts -999 through 9999, so 1998 passes and 10000 fails. As with the money
        /// fields, the negative bound has one digit fewer than the positive.
        /// </summary>
        [Column("hf_f3engsz"), Display(Name = "Car 3 Engine Size (F)"), Range(typeof(Decimal), "-999", "9999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal Car3EngineSizeSectionF { get; set; }

        [NotMapped, Obsolete("Use property 'Car3EngineSizeSectionF' instead.", true)]
        public virtual Decimal _hf_f3engsz { get; set; }

        /// <summary>
        /// Uses the same single-digit range as the business mileage indicator. The meaning of each
        /// digit is not defined in this class.
        /// </summary>
        [Column("hf_f3fuelt"), Display(Name = "Car 3 Fuel Type Ind (F)"), Range(typeof(Decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal Car3FuelTypeIndicatorSectionF { get; set; }

        [NotMapped, Obsolete("Use property 'Car3FuelTypeIndicatorSectionF' instead.", true)]
        public virtual Decimal _hf_f3fuelt { get; set; }

        /// <summary>
        /// CO2 emissions are limited to -99 through 999. A value of 1000 fails validation rather
        /// than being trimmed to fit.
        /// </summary>
        [Column("hf_f3co2em"), Display(Name = "Car 3 CO2 Emissions (F)"), Range(typeof(Decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal Car3Co2EmissionsSectionF { get; set; }

        [NotMapped, Obsolete("Use property 'Car3Co2EmissionsSectionF' instead.", true)]
        public virtual Decimal _hf_f3co2em { get; set; }

        /// <summary>
        /// Decimal is a value type, so an unset list price reads as 0 rather than null, and 0
        /// passes the Range check.
        /// </summary>
        [Column("hf_f3lispr"), Display(Name = "Car 3 List Price (F)"), Range(typeof(Decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal Car3ListPriceSectionF { get; set; }

        [NotMapped, Obsolete("Use property 'Car3ListPriceSectionF' instead.", true)]
        public virtual Decimal _hf_f3lispr { get; set; }

        [Column("hf_f3accfr"), Display(Name = "Car 3 Acc Price 1st (F)"), Range(typeof(Decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal Car3AccPriceFirstSectionF { get; set; }

        [NotMapped, Obsolete("Use property 'Car3AccPriceFirstSectionF' instead.", true)]
        public virtual Decimal _hf_f3accfr { get; set; }

        [Column("hf_f3accaf"), Display(Name = "Car 3 Acc Price After (F)"), Range(typeof(Decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal Car3AccPriceAfterSectionF { get; set; }

        [NotMapped, Obsolete("Use property 'Car3AccPriceAfterSectionF' instead.", true)]
        public virtual Decimal _hf_f3accaf { get; set; }

        /// <summary>
        /// The capital contribution is stored as its own figure. Nothing here subtracts it from the
        /// list or accessory prices.
        /// </summary>
        [Column("hf_f3capct"), Display(Name = "Car 3 Capital Contrib (F)"), Range(typeof(Decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal Car3CapitalContribSectionF { get; set; }

        [NotMapped, Obsolete("Use property 'Car3CapitalContribSectionF' instead.", true)]
        public virtual Decimal _hf_f3capct { get; set; }

        [Column("hf_f3amtpd"), Display(Name = "Car 3 Amount Paid (F)"), Range(typeof(Decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal Car3AmountPaidSectionF { get; set; }

        [NotMapped, Obsolete("Use property 'Car3AmountPaidSectionF' instead.", true)]
        public virtual Decimal _hf_f3amtpd { get; set; }

        [Column("hf_f3cashe"), Display(Name = "Car 3 Csh Eqv./Rlvt Amt (F)"), Range(typeof(Decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal Car3CshEqvRlvtAmountSectionF { get; set; }

        [NotMapped, Obsolete("Use property 'Car3CshEqvRlvtAmountSectionF' instead.", true)]
        public virtual Decimal _hf_f3cashe { get; set; }

        /// <summary>
        /// As with the car 2 field, the unusual abbreviation lives only in the property name. The
        /// Column attribute fixes the stored column as hf_f3cshef.
        /// </summary>
        [Column("hf_f3cshef"), Display(Name = "Cr 3 Fl Csh Eqv./Amt Frgn. (F)"), Range(typeof(Decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal Cr3FlCshEqvAmtFrgnSectionF { get; set; }

        [NotMapped, Obsolete("Use property 'Cr3FlCshEqvAmtFrgnSectionF' instead.", true)]
        public virtual Decimal _hf_f3cshef { get; set; }

        /// <summary>
        /// The car 3 comments are validated the same way as the car 2 comments: any string,
        /// including null, is accepted.
        /// </summary>
        [Column("hf_f3comnt"), Display(Name = "Car 3 Comments (F)")]
        public virtual String Car3CommentsSectionF { get; set; }

        [NotMapped, Obsolete("Use property 'Car3CommentsSectionF' instead.", true)]
        public virtual String _hf_f3comnt { get; set; }

        /// <summary>
        /// Section G maps only a foreign-amount figure and a comments field. Its property names end
        /// in G rather than SectionG, but the column names still follow the hf_g pattern.
        /// </summary>
        [Column("hf_gcashe"), Display(Name = "Csh Eqv./Amt Frgn. (G)"), Range(typeof(Decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal CshEqvAmtFrgnG { get; set; }

        [NotMapped, Obsolete("Use property 'CshEqvAmtFrgnG' instead.", true)]
        public virtual Decimal _hf_gcashe { get; set; }

        [Column("hf_gcomnt"), Display(Name = "Comments (G)")]
        public virtual String CommentsG { get; set; }

        [NotMapped, Obsolete("Use property 'CommentsG' instead.", true)]
        public virtual String _hf_gcomnt { get; set; }

        /// <summary>
        /// The borrower count shares the -99 to 999 bounds of the CO2 field. As a Decimal, a
        /// non-whole count such as 1.5 passes validation.
        /// </summary>
        [Column("hf_h1nojb"), Display(Name = "Loan 1 Borrowers (H)"), Range(typeof(Decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal Loan1BorrowersSectionH { get; set; }

        [NotMapped, Obsolete("Use property 'Loan1BorrowersSectionH' instead.", true)]
        public virtual Decimal _hf_h1nojb { get; set; }

        /// <summary>
        /// The three outstanding-amount columns differ only in their trailing digit. Each is
        /// validated alone, with no ordering or total enforced between them.
        /// </summary>
        [Column("hf_h1amt1"), Display(Name = "Loan 1 Amt O/S 1 (H)"), Range(typeof(Decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal Loan1AmountOutstanding1SectionH { get; set; }

        [NotMapped, Obsolete("Use property 'Loan1AmountOutstanding1SectionH' instead.", true)]
        public virtual Decimal _hf_h1amt1 { get; set; }

        [Column("hf_h1amt2"), Display(Name = "Loan 1 Amt O/S 2 (H)"), Range(typeof(Decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal Loan1AmountOutstanding2SectionH { get; set; }

        [NotMapped, Obsolete("Use property 'Loan1AmountOutstanding2SectionH' instead.", true)]
        public virtual Decimal _hf_h1amt2 { get; set; }

        [Column("hf_h1amt3"), Display(Name = "Loan 1 Amt O/S 3 (H)"), Range(typeof(Decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal Loan1AmountOutstanding3SectionH { get; set; }

        [NotMapped, Obsolete("Use property 'Loan1AmountOutstanding3SectionH' instead.", true)]
        public virtual Decimal _hf_h1amt3 { get; set; }

        /// <summary>
        /// The column hf_h1amt4 continues the amt1 to amt3 series, while the property and label
        /// describe total interest. Only the Column attribute links the two, so it must be kept if
        /// the property is renamed.
        /// </summary>
        [Column("hf_h1amt4"), Display(Name = "Loan 1 Total Interest (H)"), Range(typeof(Decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal Loan1TotalInterestSectionH { get; set; }

        [NotMapped, Obsolete("Use property 'Loan1TotalInterestSectionH' instead.", true)]
        public virtual Decimal _hf_h1amt4 { get; set; }

        /// <summary>
        /// A loan with no discharge date holds null in the next property. Nothing here checks that
        /// the discharge date falls after the date made.
        /// </summary>
        [Column("hf_h1datmd"), Display(Name = "Loan 1 Date Made (H)")]
        public virtual DateTime? Loan1DateMadeSectionH { get; set; }

        [NotMapped, Obsolete("Use property 'Loan1DateMadeSectionH' instead.", true)]
        public virtual DateTime? _hf_h1datmd { get; set; }

        [Column("hf_h1datds"), Display(Name = "Loan 1 Date Discharged (H)")]
        public virtual DateTime? Loan1DateDischargedSectionH { get; set; }

        [NotMapped, Obsolete("Use property 'Loan1DateDischargedSectionH' instead.", true)]
        public virtual DateTime? _hf_h1datds { get; set; }

        /// <summary>
        /// The loan's cash-equivalent amount is a stored column, not computed from the outstanding
        /// amounts or the interest.
        /// </summary>
        [Column("hf_h1cashe"), Display(Name = "Loan 1 Csh Eqv./Rlvt Amt (H)"), Range(typeof(Decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal Loan1CshEqvRlvtAmountSectionH { get; set; }

        [NotMapped, Obsolete("Use property 'Loan1CshEqvRlvtAmountSectionH' instead.", true)]
        public virtual Decimal _hf_h1cashe { get; set; }

        /// <summary>
        /// Loan 2 mirrors loan 1 field for field, with h2 in place of h1 in each column name.
        /// </summary>
        [Column("hf_h2nojb"), Display(Name = "Loan 2 Borrowers (H)"), Range(typeof(Decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal Loan2BorrowersSectionH { get; set; }

        [NotMapped, Obsolete("Use property 'Loan2BorrowersSectionH' instead.", true)]
        public virtual Decimal _hf_h2nojb { get; set; }

        [Column("hf_h2amt1"), Display(Name = "Loan 2 Amt O/S 1 (H)"), Range(typeof(Decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal Loan2AmountOutstanding1SectionH { get; set; }

        [NotMapped, Obsolete("Use property 'Loan2AmountOutstanding1SectionH' instead.", true)]
        public virtual Decimal _hf_h2amt1 { get; set; }

        [Column("hf_h2amt2"), Display(Name = "Loan 2 Amt O/S 2 (H)"), Range(typeof(Decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal Loan2AmountOutstanding2SectionH { get; set; }

        [NotMapped, Obsolete("Use property 'Loan2AmountOutstanding2SectionH' instead.", true)]
        public virtual Decimal _hf_h2amt2 { get; set; }

        [Column("hf_h2amt3"), Display(Name = "Loan 2 Amt O/S 3 (H)"), Range(typeof(Decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal Loan2AmountOutstanding3SectionH { get; set; }

        [NotMapped, Obsolete("Use property 'Loan2AmountOutstanding3SectionH' instead.", true)]
        public virtual Decimal _hf_h2amt3 { get; set; }

        /// <summary>
        /// Like loan 1, the column hf_h2amt4 keeps the amount-series name while the property
        /// describes total interest.
        /// </summary>
        [Column("hf_h2amt4"), Display(Name = "Loan 2 Total Interest (H)"), Range(typeof(Decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal Loan2TotalInterestSectionH { get; set; }

        [NotMapped, Obsolete("Use property 'Loan2TotalInterestSectionH' instead.", true)]
        public virtual Decimal _hf_h2amt4 { get; set; }

        [Column("hf_h2datmd"), Display(Name = "Loan 2 Date Made (H)")]
        public virtual DateTime? Loan2DateMadeSectionH { get; set; }

        [NotMapped, Obsolete("Use property 'Loan2DateMadeSectionH' instead.", true)]
        public virtual DateTime? _hf_h2datmd { get; set; }

        [Column("hf_h2datds"), Display(Name = "Loan 2 Date Discharged (H)")]
        public virtual DateTime? Loan2DateDischargedSectionH { get; set; }

        [NotMapped, Obsolete("Use property 'Loan2DateDischargedSectionH' instead.", true)]
        public virtual DateTime? _hf_h2datds { get; set; }

        [Column("hf_h2cashe"), Display(Name = "Loan 2 Csh Eqv./Rlvt Amt (H)"), Range(typeof(Decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal Loan2CshEqvRlvtAmountSectionH { get; set; }

        [NotMapped, Obsolete("Use property 'Loan2CshEqvRlvtAmountSectionH' instead.", true)]
        public virtual Decimal _hf_h2cashe { get; set; }

        /// <summary>
        /// Section H has a single comments column shared by both loans, unlike section F, where
        /// each car has its own.
        /// </summary>
        [Column("hf_hcomnt"), Display(Name = "Comments (H)")]
        public virtual String CommentsSectionH { get; set; }

        [NotMapped, Obsolete("Use property 'CommentsSectionH' instead.", true)]
        public virtual String _hf_hcomnt { get; set; }

        [Column("hf_icostu"), Display(Name = "Cst to You/Amt Frgn. (I)"), Range(typeof(Decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal CstToYouAmtFrgnSectionI { get; set; }

        [NotMapped, Obsolete("Use property 'CstToYouAmtFrgnSectionI' instead.", true)]
        public virtual Decimal _hf_icostu { get; set; }

        [Column("hf_iamtgd"), Display(Name = "Amt Mde Good/Tax Ded. (I)"), Range(typeof(Decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal AmountMdeGoodTaxDedSectionI { get; set; }

        [NotMapped, Obsolete("Use property 'AmountMdeGoodTaxDedSectionI' instead.", true)]
        public virtual Decimal _hf_iamtgd { get; set; }

        [Column("hf_icashe"), Display(Name = "Csh Eqv./Rlvt Amt (I)"), Range(typeof(Decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal CshEqvRlvtAmountSectionI { get; set; }

        [NotMapped, Obsolete("Use property 'CshEqvRlvtAmountSectionI' instead.", true)]
        public virtual Decimal _hf_icashe { get; set; }

        [Column("hf_icomnt"), Display(Name = "Comments (I)")]
        public virtual String CommentsSectionI { get; set; }

        [NotMapped, Obsolete("Use property 'CommentsSectionI' instead.", true)]
        public virtual String _hf_icomnt { get; set; }

        /// <summary>
        /// Section J has one money value with the standard bounds, plus comments. Like section G,
        /// it is named without the Section prefix.
        /// </summary>
        [Column("hf_jexcbn"), Display(Name = "Excess and Benefit (J)"), Range(typeof(Decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal ExcessAndBenefitJ { get; set; }

        /// <summary>
        /// Referencing this twin is a compile error, just like the other raw-name twins.
        /// </summary>
        [NotMapped, Obsolete("Use property 'ExcessAndBenefitJ' instead.", true)]
        public virtual Decimal _hf_jexcbn { get; set; }

        /// <summary>
        /// With no validation attribute, any string, null included, passes the annotations for this
        /// comments field.
        /// </summary>
        [Column("hf_jcomnt"), Display(Name = "Comments (J)")]
        public virtual String CommentsJ { get; set; }
    }
}
