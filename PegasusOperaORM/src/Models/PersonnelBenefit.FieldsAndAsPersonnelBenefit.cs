using Pegasus.Opera3SE.Data.OperaORM.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using DelegateDecompiler;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public partial class PersonnelBenefit : CoreModelClass
    {
        #region Fields enum
        /// <summary>
        /// Each member names one copyable field of a personnel benefit record and is used by the
        /// copy request to choose which fields to include or leave out. The members are in
        /// alphabetical order, so their numeric values follow that order and not the table's column
        /// order. Adding a member in the middle renumbers every member after it, which matters
        /// wherever a member's numeric value has been stored or persisted.
        /// </summary>
        public enum Fields
        {
            /// <summary>
            /// Amendment Date
            /// </summary>
            AmendmentDate,
            /// <summary>
            /// Amendment Time
            /// </summary>
            AmendmentTime,
            /// <summary>
            /// Amendment User
            /// </summary>
            AmendmentUser,
            /// <summary>
            /// Amount Made Good Section E Amount
            /// </summary>
            AmountMadeGoodSectionE,
            /// <summary>
            /// Amount mde good for tax Ded. - K Amount
            /// </summary>
            AmountMdeGoodTaxDedK,
            /// <summary>
            /// Amount mde good tax ded. section A
            /// </summary>
            AmountMdeGoodTaxDedSectionA,
            /// <summary>
            /// Amount mde good tax ded. section C
            /// </summary>
            AmountMdeGoodTaxDedSectionC,
            /// <summary>
            /// Amount mde good tax ded. section I
            /// </summary>
            AmountMdeGoodTaxDedSectionI,
            /// <summary>
            /// Amount mde good tax ded. section L
            /// </summary>
            AmountMdeGoodTaxDedSectionL,
            /// <summary>
            /// Amount paid Section B Amount
            /// </summary>
            AmountPaidSectionB,
            /// <summary>
            /// Asset Description Section L Amount
            /// </summary>
            AssetDescription,
            /// <summary>
            /// Asset description Section L Amount
            /// </summary>
            AssetDescriptionSectionL,
            /// <summary>
            /// Section F Car 1 Accessories price after
            /// </summary>
            Car1AccPriceAfterSectionF,
            /// <summary>
            /// Section F Car 1 Accessories price first £
            /// </summary>
            Car1AccPriceFirstSectionF,
            /// <summary>
            /// Section F Car 1 Amount the employee paid
            /// </summary>
            Car1AmountPaidSectionF,
            /// <summary>
            /// Section F Car 1 Approved Zero CO2 Tax M
            /// </summary>
            Car1ApprZeroCo2Mile,
            /// <summary>
            /// Section F Car 1 Approved Zero CO2 Tax M
            /// </summary>
            Car1ApprZeroCo2Mileage,
            /// <summary>
            /// Section F Car 1 Business Mileage Indica
            /// </summary>
            Car1BusinessMileageIndicatorSectionF,
            /// <summary>
            /// Section F Car 1 Capital contributions ma
            /// </summary>
            Car1CapitalContribSectionF,
            /// <summary>
            /// Section F Car 1 CO2 emission <g/km>
            /// </summary>
            Car1Co2EmissionsSectionF,
            /// <summary>
            /// Section F Car 1 Comments
            /// </summary>
            Car1CommentsSectionF,
            /// <summary>
            /// Section F Car 1 Car Cash Equivalent
            /// </summary>
            Car1CshEqvRlvtAmountSectionF,
            /// <summary>
            /// Section F Car 1 Date car first available
            /// </summary>
            Car1DateAvailableFromSectionF,
            /// <summary>
            /// Section F Car 1 Date last available (lea
            /// </summary>
            Car1DateAvailableToSectionF,
            /// <summary>
            /// Section F Car 1 Date of first registrati
            /// </summary>
            Car1DateFirstRegistrationSectionF,
            /// <summary>
            /// Section F Car 1 Engine size <cc>
            /// </summary>
            Car1EngineSizeSectionF,
            /// <summary>
            /// Section F Car 1 Fuel Type
            /// </summary>
            Car1FuelTypeIndicatorSectionF,
            /// <summary>
            /// Section F Car 1 Fuel Type
            /// </summary>
            Car1FuelTypeSectionF,
            /// <summary>
            /// Section F Car 1 List price
            /// </summary>
            Car1ListPriceSectionF,
            /// <summary>
            /// Section F Car 1 Make and model  (see no
            /// </summary>
            Car1MakeModelSectionF,
            /// <summary>
            /// Section F Car 1 No approved CO2 figure -
            /// </summary>
            Car1NoApprovedCo2FigSectionF,
            /// <summary>
            /// Section F Car 2 Accessories price after
            /// </summary>
            Car2AccPriceAfterSectionF,
            /// <summary>
            /// Section F Car 2 Accessories price first £
            /// </summary>
            Car2AccPriceFirstSectionF,
            /// <summary>
            /// Section F Car 2 Amount the employee paid
            /// </summary>
            Car2AmountPaidSectionF,
            /// <summary>
            /// Section F Car 2 Approved Zero CO2 Tax M
            /// </summary>
            Car2ApprZeroCo2Mile,
            /// <summary>
            /// Section F Car 2 Approved Zero CO2 Tax M
            /// </summary>
            Car2ApprZeroCo2Mileage,
            /// <summary>
            /// Section F Car 2 Business Mileage Indica
            /// </summary>
            Car2BusinessMileageIndicatorSectionF,
            /// <summary>
            /// Section F Car 2 Capital contributions ma
            /// </summary>
            Car2CapitalContribSectionF,
            /// <summary>
            /// Section F Car 2 CO2 emission <g/km>
            /// </summary>
            Car2Co2EmissionsSectionF,
            /// <summary>
            /// Section F Car 2 Comments
            /// </summary>
            Car2CommentsSectionF,
            /// <summary>
            /// Section F Car 2 Car Cash Equivalent
            /// </summary>
            Car2CshEqvRlvtAmountSectionF,
            /// <summary>
            /// Section F Car 2 Date car first available
            /// </summary>
            Car2DateAvailableFromSectionF,
            /// <summary>
            /// Section F Car 2 Date last available (lea
            /// </summary>
            Car2DateAvailableToSectionF,
            /// <summary>
            /// Section F Car 2 Date of first registrati
            /// </summary>
            Car2DateFirstRegistrationSectionF,
            /// <summary>
            /// Section F Car 2 Engine size <cc>
            /// </summary>
            Car2EngineSizeSectionF,
            /// <summary>
            /// Section F Car 2 Fuel Type
            /// </summary>
            Car2FuelTypeIndicatorSectionF,
            /// <summary>
            /// Section F Car 2 Fuel Type
            /// </summary>
            Car2FuelTypeSectionF,
            /// <summary>
            /// Section F Car 2 List price
            /// </summary>
            Car2ListPriceSectionF,
            /// <summary>
            /// Section F Car 2 Make and model  (see no
            /// </summary>
            Car2MakeModelSectionF,
            /// <summary>
            /// Section F Car 2 No approved CO2 figure -
            /// </summary>
            Car2NoApprovedCo2FigSectionF,
            /// <summary>
            /// Section F Car 3 Accessories price after
            /// </summary>
            Car3AccPriceAfterSectionF,
            /// <summary>
            /// Section F Car 3 Accessories price first £
            /// </summary>
            Car3AccPriceFirstSectionF,
            /// <summary>
            /// Section F Car 3 Amount the employee paid
            /// </summary>
            Car3AmountPaidSectionF,
            /// <summary>
            /// Section F Car 3 Approved Zero CO2 Tax M
            /// </summary>
            Car3ApprZeroCo2Mile,
            /// <summary>
            /// Section F Car 3 Approved Zero CO2 Tax M
            /// </summary>
            Car3ApprZeroCo2Mileage,
            /// <summary>
            /// Section F Car 3 Business Mileage Indica
            /// </summary>
            Car3BusinessMileageIndicatorSectionF,
            /// <summary>
            /// Section F Car 3 Capital contributions ma
            /// </summary>
            Car3CapitalContribSectionF,
            /// <summary>
            /// Section F Car 3 CO2 emission <g/km>
            /// </summary>
            Car3Co2EmissionsSectionF,
            /// <summary>
            /// Section F Car 3 Comments
            /// </summary>
            Car3CommentsSectionF,
            /// <summary>
            /// Section F Car 3 Car Cash Equivalent
            /// </summary>
            Car3CshEqvRlvtAmountSectionF,
            /// <summary>
            /// Section F Car 3 Date car first available
            /// </summary>
            Car3DateAvailableFromSectionF,
            /// <summary>
            /// Section F Car 3 Date last available (lea
            /// </summary>
            Car3DateAvailableToSectionF,
            /// <summary>
            /// Section F Car 3 Date of first registrati
            /// </summary>
            Car3DateFirstRegistrationSectionF,
            /// <summary>
            /// Section F Car 3 Engine size <cc>
            /// </summary>
            Car3EngineSizeSectionF,
            /// <summary>
            /// Section F Car 3 Fuel Type
            /// </summary>
            Car3FuelTypeIndicatorSectionF,
            /// <summary>
            /// Section F Car 3 Fuel Type
            /// </summary>
            Car3FuelTypeSectionF,
            /// <summary>
            /// Section F Car 3 List price
            /// </summary>
            Car3ListPriceSectionF,
            /// <summary>
            /// Section F Car 3 Make and model  (see no
            /// </summary>
            Car3MakeModelSectionF,
            /// <summary>
            /// Section F Car 3 No approved CO2 figure -
            /// </summary>
            Car3NoApprovedCo2FigSectionF,
            /// <summary>
            /// Share Incnts, Options or other shr rlt b
            /// </summary>
            CommentsD,
            /// <summary>
            /// Assets Transferred or chargable events -
            /// </summary>
            CommentsG,
            /// <summary>
            /// Find Director ward s liability to pay ta
            /// </summary>
            CommentsJ,
            /// <summary>
            /// Pymts made by emp or relatives to 3rd pa
            /// </summary>
            CommentsK,
            /// <summary>
            /// Also complete items 300 and 308 below. C
            /// </summary>
            CommentsMOld,
            /// <summary>
            /// Payments not via Payroll Comments Section
            /// </summary>
            CommentsSectionA,
            /// <summary>
            /// Expenses Comments Section B
            /// </summary>
            CommentsSectionB,
            /// <summary>
            /// Medical & Dental Comments Section C
            /// </summary>
            CommentsSectionC,
            /// <summary>
            /// Living Accommodation Comments Section E
            /// </summary>
            CommentsSectionE,
            /// <summary>
            /// Loans from Employer Comments Section H
            /// </summary>
            CommentsSectionH,
            /// <summary>
            /// Dicounted goods and services Comments Se
            /// </summary>
            CommentsSectionI,
            /// <summary>
            /// Vouchers credit cards Comments Section L
            /// </summary>
            CommentsSectionL,
            /// <summary>
            /// Other items Comments Section N
            /// </summary>
            CommentsSectionN,
            /// <summary>
            /// Please enter the sum of any earnings not
            /// </summary>
            CommentsSectionOOld,
            /// <summary>
            /// Free Fuel Car 1 Amount Fgn
            /// </summary>
            Cr1FlCshEqvAmtFrgnSectionF,
            /// <summary>
            /// Free Fuel Car 2 Amount Fgn
            /// </summary>
            Cr2FlCshEqvAmtFrgnSectionF,
            /// <summary>
            /// Free Fuel Car 3 Amount Fgn
            /// </summary>
            Cr3FlCshEqvAmtFrgnSectionF,
            /// <summary>
            /// Creation Date
            /// </summary>
            CreationDate,
            /// <summary>
            /// Creation Time
            /// </summary>
            CreationTime,
            /// <summary>
            /// Creation User
            /// </summary>
            CreationUser,
            /// <summary>
            /// Fuel cash eqv amt Fgn
            /// </summary>
            CshEqvAmtFrgnFuelG,
            /// <summary>
            /// Cash eqv amt Fgn
            /// </summary>
            CshEqvAmtFrgnG,
            /// <summary>
            /// Admin Costs - D Amount
            /// </summary>
            CshEqvRlvtAmountD,
            /// <summary>
            /// Employee Contribution - K Amount
            /// </summary>
            CshEqvRlvtAmountK,
            /// <summary>
            /// Cash eqv rvlt amt Sect A
            /// </summary>
            CshEqvRlvtAmountSectionA,
            /// <summary>
            /// Cash equiv rvlt amt sect C
            /// </summary>
            CshEqvRlvtAmountSectionC,
            /// <summary>
            /// Cash equiv rvlt amt Sect I
            /// </summary>
            CshEqvRlvtAmountSectionI,
            /// <summary>
            /// Cash eqv rlt amount Sect L
            /// </summary>
            CshEqvRlvtAmountSectionL,
            /// <summary>
            /// Cst mkt val amt Fgn Sect A
            /// </summary>
            CstMktValAmtFrgnSectionA,
            /// <summary>
            /// Cst of the benf amt Fgn Sect L
            /// </summary>
            CstOfTheBenfAmtFrgnSectionL,
            /// <summary>
            /// Cost to You Amount Fgn - K
            /// </summary>
            CstToYouAmtFrgnK,
            /// <summary>
            /// Cost to you amt Fgn Sect I
            /// </summary>
            CstToYouAmtFrgnSectionI,
            /// <summary>
            /// Date Free Fuel Withdrawn Car 1
            /// </summary>
            DateFreeFuelWithdrawnCar1,
            /// <summary>
            /// Date Free Fuel Withdrawn Car 2
            /// </summary>
            DateFreeFuelWithdrawnCar2,
            /// <summary>
            /// Date Free Fuel Withdrawn Car 3
            /// </summary>
            DateFreeFuelWithdrawnCar3,
            /// <summary>
            /// N OTHER: Description of other expenses
            /// </summary>
            DescOfOtherExpensesSectionN,
            /// <summary>
            /// Employee Reference
            /// </summary>
            EmployeeReference,
            /// <summary>
            /// Amt mde goot tax ded. sect N ENT
            /// </summary>
            EntAmountMdeGoodTaxDedSectionN,
            /// <summary>
            /// Cost to you AmtFgn Sect N ENT
            /// </summary>
            EntCstToYouAmtFrgnSectionN,
            /// <summary>
            /// Entertaining - Trading Organisation
            /// </summary>
            EntertainTradingOrgSectionN,
            /// <summary>
            /// Taxable pymt rlvt amt Sect N ENT
            /// </summary>
            EntTaxablePaymentRlvtAmountSectionN,
            /// <summary>
            /// Excess ops fund and Sect J Benefit
            /// </summary>
            ExcessAndBenefitJ,
            /// <summary>
            /// Date Free Fuel Reinstated Car 1
            /// </summary>
            FreeFuelReinstatedCar1,
            /// <summary>
            /// Date Free Fuel Reinstated Car 2
            /// </summary>
            FreeFuelReinstatedCar2,
            /// <summary>
            /// Date Free Fuel Reinstated Car 3
            /// </summary>
            FreeFuelReinstatedCar3,
            /// <summary>
            /// Amt mde good taxded Sect N GEN ops
            /// </summary>
            GenAmountMdeGoodTaxDedSectionN,
            /// <summary>
            /// Cost to You Amt Fgn - Section N - GEN - ops &amp; wellbeing
            /// </summary>
            GenCstToYouAmtFrgnSectionN,
            /// <summary>
            /// Taxable pymt rlvt amt Sect N GEN
            /// </summary>
            GenTaxablePaymentRlvtAmountSectionN,
            /// <summary>
            /// Gross Amount Section E Amount
            /// </summary>
            GrossAmountSectionE,
            /// <summary>
            /// Gross Amount Fgn - C
            /// </summary>
            GrossAmtAmtFrgnSectionC,
            /// <summary>
            /// Description Item 1 Section M Amount
            /// </summary>
            Item1DescriptionM,
            /// <summary>
            /// Description Item 2 Section M Amount
            /// </summary>
            Item2DescriptionM,
            /// <summary>
            /// Description Item 3 Section M Amount
            /// </summary>
            Item3DescriptionM,
            /// <summary>
            /// Amt mde good tax ded Itm 1 sect M
            /// </summary>
            Itm1AmountMdeGdTaxDedM,
            /// <summary>
            /// Cash eqv rlvt amt - Itm 1 M
            /// </summary>
            Itm1CshEqvRlvtAmountM,
            /// <summary>
            /// Cost to you Amt Fgn Itm 1 Sect M
            /// </summary>
            Itm1CstToYouAmtFrgnM,
            /// <summary>
            /// Amt mde good tax ded Itm 2 sect M
            /// </summary>
            Itm2AmountMdeGdTaxDedM,
            /// <summary>
            /// Cash eqv rlvt amt - Itm 2 M
            /// </summary>
            Itm2CshEqvRlvtAmountM,
            /// <summary>
            /// Cost to you Amt Fgn Itm 2 Sect M
            /// </summary>
            Itm2CstToYouAmtFrgnM,
            /// <summary>
            /// Amt mde good tax ded Itm 3 sect M
            /// </summary>
            Itm3AmountMadeGoodM,
            /// <summary>
            /// Cash eqv rlvt amt Itm 3 sect M
            /// </summary>
            Itm3CshEqvM,
            /// <summary>
            /// Cost to you AmtFgn itm 3 sect M
            /// </summary>
            Itm3CstToYouM,
            /// <summary>
            /// Loan 1 Amount outstanding 1 Section H Am
            /// </summary>
            Loan1AmountOutstanding1SectionH,
            /// <summary>
            /// Loan 1 Amount outstanding day 2 Section
            /// </summary>
            Loan1AmountOutstanding2SectionH,
            /// <summary>
            /// Loan 1 Amount outstanding 3 Section H Am
            /// </summary>
            Loan1AmountOutstanding3SectionH,
            /// <summary>
            /// Loan 1 Name(s) of borrower(s) Section H
            /// </summary>
            Loan1BorrowersSectionH,
            /// <summary>
            /// Loan 1 Cash Eqv rlvt amt - H Amount
            /// </summary>
            Loan1CshEqvRlvtAmountSectionH,
            /// <summary>
            /// Loan 1 Date discharged Section H Amount
            /// </summary>
            Loan1DateDischargedSectionH,
            /// <summary>
            /// Loan 1 Date loan made Section H Amount
            /// </summary>
            Loan1DateMadeSectionH,
            /// <summary>
            /// Loan 1 Interest rate Section H Amount
            /// </summary>
            Loan1InterestRateSectionH,
            /// <summary>
            /// Loan 1 Total interest eligible for relie
            /// </summary>
            Loan1TotalInterestSectionH,
            /// <summary>
            /// Loan 2 Amount outstanding 1 Section H Am
            /// </summary>
            Loan2AmountOutstanding1SectionH,
            /// <summary>
            /// Loan 2 Amount outstanding 2 Section H Am
            /// </summary>
            Loan2AmountOutstanding2SectionH,
            /// <summary>
            /// Loan 2 Amount outstanding 3 Section H Am
            /// </summary>
            Loan2AmountOutstanding3SectionH,
            /// <summary>
            /// Loan 2 Name(s) of borrower(s) - Section
            /// </summary>
            Loan2BorrowersSectionH,
            /// <summary>
            /// Loan 2 Cash eqv rlvt amt - H Amount
            /// </summary>
            Loan2CshEqvRlvtAmountSectionH,
            /// <summary>
            /// Loan 2 Date discharged Section H Amount
            /// </summary>
            Loan2DateDischargedSectionH,
            /// <summary>
            /// Loan 2 Date loan made Section H Amount
            /// </summary>
            Loan2DateMadeSectionH,
            /// <summary>
            /// Loan 2 Interest rate Section H Amount
            /// </summary>
            Loan2InterestRateSectionH,
            /// <summary>
            /// Loan 2 Total interest eligible for relie
            /// </summary>
            Loan2TotalInterestSectionH,
            /// <summary>
            /// Amt mde good taxd Sect N GEN non qual
            /// </summary>
            NonQlAmountMdeGdTaxDedSectionN,
            /// <summary>
            /// Cst to yu amt Fgn sect N GEN Non qual
            /// </summary>
            NonQualCstYouAmtFrgnSectionN,
            /// <summary>
            /// Non qual tax pay rlvt amt Sect N
            /// </summary>
            NonQualTaxPyRlvtAmtN,
            /// <summary>
            /// Amt mde good tax ded Sect N GEN Other
            /// </summary>
            OthAmountMdeGoodTaxDedSectionN,
            /// <summary>
            /// Cost to you AmtFgnSectN GEN Other
            /// </summary>
            OtherCstToYouAmtFrgnSectionN,
            /// <summary>
            /// Tax pyble rlvt amt Sect N GEN other
            /// </summary>
            OthTaxablePaymentRlvtAmountSectionN,
            /// <summary>
            /// Week N Payment Description
            /// </summary>
            PaymentDescriptionSectionB,
            /// <summary>
            /// Payroll Group Code
            /// </summary>
            PayrollGroupCode,
            /// <summary>
            /// State
            /// </summary>
            RecordStatus,
            /// <summary>
            /// Employee had share-related benefits / ea
            /// </summary>
            ShareRelatedBenefitsM,
            /// <summary>
            /// Taxable Payment Section E Amount
            /// </summary>
            TaxablePaymentSectionE,
            /// <summary>
            /// Tax on notional payments Section B Amou
            /// </summary>
            TaxOnNotionalPaymentsSectionB,
            /// <summary>
            /// Tax drtcted or emp paid tax over chrgbl
            /// </summary>
            TaxPaidM,
            /// <summary>
            /// Amt mde good tax ded. sect N TEL
            /// </summary>
            TelAmountMdeGoodTaxDedSectionN,
            /// <summary>
            /// Cost to you Amt Fgn Sect N TEL
            /// </summary>
            TelCstToYouAmtFrgnSectionN,
            /// <summary>
            /// Taxable pymt rlvt amt Sect N TEL
            /// </summary>
            TelTaxablePaymentRlvtAmountSectionN,
            /// <summary>
            /// Total Car Cash Equiv Section F Amount
            /// </summary>
            TotalCshEqvRlvtAmountSectionF,
            /// <summary>
            /// Total fuel cash eqv Section F Amount
            /// </summary>
            TotalFlCshEqvAmtFrgnSectionF,
            /// <summary>
            /// Amt made good taxB ded Sect N TVL
            /// </summary>
            TvlAmountMdeGoodTaxDedSectionN,
            /// <summary>
            /// Cost to You AmtFgn Sect N TVL
            /// </summary>
            TvlCstToYouAmtFrgnSectionN,
            /// <summary>
            /// Taxable pymt rlt amt sect N TVL
            /// </summary>
            TvlTaxablePaymentRlvtAmountSectionN,
        }
        #endregion

        #region Copy Functionality
        public partial class PersonnelBenefitCopyRecordRequest
        {
            /// <summary>
            /// Builds a new personnel benefit record from this request's source entity and copies
            /// the selected fields into it. When the source record belongs to a database context,
            /// the new record is obtained from that context with a fresh record id but without
            /// default values. Otherwise it is a bare instance with no context, no id and no
            /// defaults. Any field the copy leaves out keeps whatever the new record started with.
            /// </summary>
            public PersonnelBenefit AsPersonnelBenefit()
            {
                // The cast to CompanyDatabase uses "as", so if the parent context is of some other
                // type the result is null and the call that follows throws a
                // NullReferenceException. Defaults are switched off here because the copy would
                // overwrite them anyway. A new record id is requested so the copy does not share
                // the source record's id.
                var newEntity = (ParentEntity.ParentContext != null) ? 
                    (ParentEntity.ParentContext as Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase).GetNewPersonnelBenefit(initialiseValues: false, initialiseRecordId: true) : 
                    new PersonnelBenefit();
				// This copy step runs after the new record exists. Because of that, a copied field
				// such as the unique id or the status overwrites anything the context may have set
				// on the new record.
				this.Into(newEntity);
				return newEntity;
            }
        }
        #endregion
    }
}
