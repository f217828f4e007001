using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Diagnostics;
using System.Linq;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
#if false // repeat of the Table attribute on PersonnelBenefit.cs
    [Table("hbenft")]
#endif
    [DebuggerDisplay("PersonnelBenefit [EmployeeReference={EmployeeReference}]")]
    public partial class PersonnelBenefit : CoreModelClass
    {
        public partial class PersonnelBenefitCopyRecordRequest
        {
            /// <summary>
            /// Copies values from ParentEntity into the given template, one field at a time, in
            /// place, and returns nothing. Fields that fail the filter keep whatever the template
            /// already held, so the result is a merge of the two records rather than a fresh copy.
            /// ParentEntity is read only for fields that pass the filter, so a null ParentEntity
            /// throws only once some field is selected. A null template throws on the first
            /// selected field. Each field has its own line, so a column added to PersonnelBenefit
            /// is never copied until a matching line is added here, even if its name appears in
            /// IncludedFields.
            /// </summary>
            public void Into(PersonnelBenefit template)
            {
                Func<Fields, bool> shouldCopy = field => !this.ExcludedFields.Contains(field) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(field));

                // The filter is applied to each Fields constant separately, and no assignment
                // reads another field of the template. The lines can be reordered, or a field
                // dropped from the copy, without changing any other field's result.
                if (shouldCopy(PersonnelBenefit.Fields.AmendmentDate)) template.AmendmentDate = this.ParentEntity.AmendmentDate;
                if (shouldCopy(PersonnelBenefit.Fields.AmendmentTime)) template.AmendmentTime = this.ParentEntity.AmendmentTime;
                if (shouldCopy(PersonnelBenefit.Fields.AmendmentUser)) template.AmendmentUser = this.ParentEntity.AmendmentUser;
                if (shouldCopy(PersonnelBenefit.Fields.AmountMadeGoodSectionE)) template.AmountMadeGoodSectionE = this.ParentEntity.AmountMadeGoodSectionE;
                // The "Mde" and "Made" spellings come from the Fields constants. Filter lists have
                // to use the constants rather than retyped names, or the names will not match and
                // the fields will be silently skipped.
                if (shouldCopy(PersonnelBenefit.Fields.AmountMdeGoodTaxDedK)) template.AmountMdeGoodTaxDedK = this.ParentEntity.AmountMdeGoodTaxDedK;
                if (shouldCopy(PersonnelBenefit.Fields.AmountMdeGoodTaxDedSectionA)) template.AmountMdeGoodTaxDedSectionA = this.ParentEntity.AmountMdeGoodTaxDedSectionA;
                if (shouldCopy(PersonnelBenefit.Fields.AmountMdeGoodTaxDedSectionC)) template.AmountMdeGoodTaxDedSectionC = this.ParentEntity.AmountMdeGoodTaxDedSectionC;
                if (shouldCopy(PersonnelBenefit.Fields.AmountMdeGoodTaxDedSectionI)) template.AmountMdeGoodTaxDedSectionI = this.ParentEntity.AmountMdeGoodTaxDedSectionI;
                if (shouldCopy(PersonnelBenefit.Fields.AmountMdeGoodTaxDedSectionL)) template.AmountMdeGoodTaxDedSectionL = this.ParentEntity.AmountMdeGoodTaxDedSectionL;
                if (shouldCopy(PersonnelBenefit.Fields.AmountPaidSectionB)) template.AmountPaidSectionB = this.ParentEntity.AmountPaidSectionB;
                if (shouldCopy(PersonnelBenefit.Fields.AssetDescription)) template.AssetDescription = this.ParentEntity.AssetDescription;
                if (shouldCopy(PersonnelBenefit.Fields.AssetDescriptionSectionL)) template.AssetDescriptionSectionL = this.ParentEntity.AssetDescriptionSectionL;
                // The three car blocks (Car1, Car2 and Car3) hold the same set of fields. Each
                // name is filtered on its own, so including only some Car1 fields copies just
                // those. The matching Car2 and Car3 fields then keep the template's values.
                if (shouldCopy(PersonnelBenefit.Fields.Car1AccPriceAfterSectionF)) template.Car1AccPriceAfterSectionF = this.ParentEntity.Car1AccPriceAfterSectionF;
                if (shouldCopy(PersonnelBenefit.Fields.Car1AccPriceFirstSectionF)) template.Car1AccPriceFirstSectionF = this.ParentEntity.Car1AccPriceFirstSectionF;
                if (shouldCopy(PersonnelBenefit.Fields.Car1AmountPaidSectionF)) template.Car1AmountPaidSectionF = this.ParentEntity.Car1AmountPaidSectionF;
                if (shouldCopy(PersonnelBenefit.Fields.Car1ApprZeroCo2Mile)) template.Car1ApprZeroCo2Mile = this.ParentEntity.Car1ApprZeroCo2Mile;
                if (shouldCopy(PersonnelBenefit.Fields.Car1ApprZeroCo2Mileage)) template.Car1ApprZeroCo2Mileage = this.ParentEntity.Car1ApprZeroCo2Mileage;
                if (shouldCopy(PersonnelBenefit.Fields.Car1BusinessMileageIndicatorSectionF)) template.Car1BusinessMileageIndicatorSectionF = this.ParentEntity.Car1BusinessMileageIndicatorSectionF;
                if (shouldCopy(PersonnelBenefit.Fields.Car1CapitalContribSectionF)) template.Car1CapitalContribSectionF = this.ParentEntity.Car1CapitalContribSectionF;
                if (shouldCopy(PersonnelBenefit.Fields.Car1Co2EmissionsSectionF)) template.Car1Co2EmissionsSectionF = this.ParentEntity.Car1Co2EmissionsSectionF;
                if (shouldCopy(PersonnelBenefit.Fields.Car1CommentsSectionF)) template.Car1CommentsSectionF = this.ParentEntity.Car1CommentsSectionF;
                if (shouldCopy(PersonnelBenefit.Fields.Car1CshEqvRlvtAmountSectionF)) template.Car1CshEqvRlvtAmountSectionF = this.ParentEntity.Car1CshEqvRlvtAmountSectionF;
                if (shouldCopy(PersonnelBenefit.Fields.Car1DateAvailableFromSectionF)) template.Car1DateAvailableFromSectionF = this.ParentEntity.Car1DateAvailableFromSectionF;
                if (shouldCopy(PersonnelBenefit.Fields.Car1DateAvailableToSectionF)) template.Car1DateAvailableToSectionF = this.ParentEntity.Car1DateAvailableToSectionF;
                if (shouldCopy(PersonnelBenefit.Fields.Car1DateFirstRegistrationSectionF)) template.Car1DateFirstRegistrationSectionF = this.ParentEntity.Car1DateFirstRegistrationSectionF;
                if (shouldCopy(PersonnelBenefit.Fields.Car1EngineSizeSectionF)) template.Car1EngineSizeSectionF = this.ParentEntity.Car1EngineSizeSectionF;
                if (shouldCopy(PersonnelBenefit.Fields.Car1FuelTypeIndicatorSectionF)) template.Car1FuelTypeIndicatorSectionF = this.ParentEntity.Car1FuelTypeIndicatorSectionF;
                if (shouldCopy(PersonnelBenefit.Fields.Car1FuelTypeSectionF)) template.Car1FuelTypeSectionF = this.ParentEntity.Car1FuelTypeSectionF;
                if (shouldCopy(PersonnelBenefit.Fields.Car1ListPriceSectionF)) template.Car1ListPriceSectionF = this.ParentEntity.Car1ListPriceSectionF;
                if (shouldCopy(PersonnelBenefit.Fields.Car1MakeModelSectionF)) template.Car1MakeModelSectionF = this.ParentEntity.Car1MakeModelSectionF;
                if (shouldCopy(PersonnelBenefit.Fields.Car1NoApprovedCo2FigSectionF)) template.Car1NoApprovedCo2FigSectionF = this.ParentEntity.Car1NoApprovedCo2FigSectionF;
                if (shouldCopy(PersonnelBenefit.Fields.Car2AccPriceAfterSectionF)) template.Car2AccPriceAfterSectionF = this.ParentEntity.Car2AccPriceAfterSectionF;
                if (shouldCopy(PersonnelBenefit.Fields.Car2AccPriceFirstSectionF)) template.Car2AccPriceFirstSectionF = this.ParentEntity.Car2AccPriceFirstSectionF;
                if (shouldCopy(PersonnelBenefit.Fields.Car2AmountPaidSectionF)) template.Car2AmountPaidSectionF = this.ParentEntity.Car2AmountPaidSectionF;
                if (shouldCopy(PersonnelBenefit.Fields.Car2ApprZeroCo2Mile)) template.Car2ApprZeroCo2Mile = this.ParentEntity.Car2ApprZeroCo2Mile;
                if (shouldCopy(PersonnelBenefit.Fields.Car2ApprZeroCo2Mileage)) template.Car2ApprZeroCo2Mileage = this.ParentEntity.Car2ApprZeroCo2Mileage;
                if (shouldCopy(PersonnelBenefit.Fields.Car2BusinessMileageIndicatorSectionF)) template.Car2BusinessMileageIndicatorSectionF = this.ParentEntity.Car2BusinessMileageIndicatorSectionF;
                if (shouldCopy(PersonnelBenefit.Fields.Car2CapitalContribSectionF)) template.Car2CapitalContribSectionF = this.ParentEntity.Car2CapitalContribSectionF;
                if (shouldCopy(PersonnelBenefit.Fields.Car2Co2EmissionsSectionF)) template.Car2Co2EmissionsSectionF = this.ParentEntity.Car2Co2EmissionsSectionF;
                if (shouldCopy(PersonnelBenefit.Fields.Car2CommentsSectionF)) template.Car2CommentsSectionF = this.ParentEntity.Car2CommentsSectionF;
                if (shouldCopy(PersonnelBenefit.Fields.Car2CshEqvRlvtAmountSectionF)) template.Car2CshEqvRlvtAmountSectionF = this.ParentEntity.Car2CshEqvRlvtAmountSectionF;
                if (shouldCopy(PersonnelBenefit.Fields.Car2DateAvailableFromSectionF)) template.Car2DateAvailableFromSectionF = this.ParentEntity.Car2DateAvailableFromSectionF;
                if (shouldCopy(PersonnelBenefit.Fields.Car2DateAvailableToSectionF)) template.Car2DateAvailableToSectionF = this.ParentEntity.Car2DateAvailableToSectionF;
                if (shouldCopy(PersonnelBenefit.Fields.Car2DateFirstRegistrationSectionF)) template.Car2DateFirstRegistrationSectionF = this.ParentEntity.Car2DateFirstRegistrationSectionF;
                if (shouldCopy(PersonnelBenefit.Fields.Car2EngineSizeSectionF)) template.Car2EngineSizeSectionF = this.ParentEntity.Car2EngineSizeSectionF;
                if (shouldCopy(PersonnelBenefit.Fields.Car2FuelTypeIndicatorSectionF)) template.Car2FuelTypeIndicatorSectionF = this.ParentEntity.Car2FuelTypeIndicatorSectionF;
                if (shouldCopy(PersonnelBenefit.Fields.Car2FuelTypeSectionF)) template.Car2FuelTypeSectionF = this.ParentEntity.Car2FuelTypeSectionF;
                if (shouldCopy(PersonnelBenefit.Fields.Car2ListPriceSectionF)) template.Car2ListPriceSectionF = this.ParentEntity.Car2ListPriceSectionF;
                if (shouldCopy(PersonnelBenefit.Fields.Car2MakeModelSectionF)) template.Car2MakeModelSectionF = this.ParentEntity.Car2MakeModelSectionF;
                if (shouldCopy(PersonnelBenefit.Fields.Car2NoApprovedCo2FigSectionF)) template.Car2NoApprovedCo2FigSectionF = this.ParentEntity.Car2NoApprovedCo2FigSectionF;
                if (shouldCopy(PersonnelBenefit.Fields.Car3AccPriceAfterSectionF)) template.Car3AccPriceAfterSectionF = this.ParentEntity.Car3AccPriceAfterSectionF;
                if (shouldCopy(PersonnelBenefit.Fields.Car3AccPriceFirstSectionF)) template.Car3AccPriceFirstSectionF = this.ParentEntity.Car3AccPriceFirstSectionF;
                if (shouldCopy(PersonnelBenefit.Fields.Car3AmountPaidSectionF)) template.Car3AmountPaidSectionF = this.ParentEntity.Car3AmountPaidSectionF;
                if (shouldCopy(PersonnelBenefit.Fields.Car3ApprZeroCo2Mile)) template.Car3ApprZeroCo2Mile = this.ParentEntity.Car3ApprZeroCo2Mile;
                if (shouldCopy(PersonnelBenefit.Fields.Car3ApprZeroCo2Mileage)) template.Car3ApprZeroCo2Mileage = this.ParentEntity.Car3ApprZeroCo2Mileage;
                if (shouldCopy(PersonnelBenefit.Fields.Car3BusinessMileageIndicatorSectionF)) template.Car3BusinessMileageIndicatorSectionF = this.ParentEntity.Car3BusinessMileageIndicatorSectionF;
                if (shouldCopy(PersonnelBenefit.Fields.Car3CapitalContribSectionF)) template.Car3CapitalContribSectionF = this.ParentEntity.Car3CapitalContribSectionF;
                if (shouldCopy(PersonnelBenefit.Fields.Car3Co2EmissionsSectionF)) template.Car3Co2EmissionsSectionF = this.ParentEntity.Car3Co2EmissionsSectionF;
                if (shouldCopy(PersonnelBenefit.Fields.Car3CommentsSectionF)) template.Car3CommentsSectionF = this.ParentEntity.Car3CommentsSectionF;
                if (shouldCopy(PersonnelBenefit.Fields.Car3CshEqvRlvtAmountSectionF)) template.Car3CshEqvRlvtAmountSectionF = this.ParentEntity.Car3CshEqvRlvtAmountSectionF;
                if (shouldCopy(PersonnelBenefit.Fields.Car3DateAvailableFromSectionF)) template.Car3DateAvailableFromSectionF = this.ParentEntity.Car3DateAvailableFromSectionF;
                if (shouldCopy(PersonnelBenefit.Fields.Car3DateAvailableToSectionF)) template.Car3DateAvailableToSectionF = this.ParentEntity.Car3DateAvailableToSectionF;
                if (shouldCopy(PersonnelBenefit.Fields.Car3DateFirstRegistrationSectionF)) template.Car3DateFirstRegistrationSectionF = this.ParentEntity.Car3DateFirstRegistrationSectionF;
                if (shouldCopy(PersonnelBenefit.Fields.Car3EngineSizeSectionF)) template.Car3EngineSizeSectionF = this.ParentEntity.Car3EngineSizeSectionF;
                if (shouldCopy(PersonnelBenefit.Fields.Car3FuelTypeIndicatorSectionF)) template.Car3FuelTypeIndicatorSectionF = this.ParentEntity.Car3FuelTypeIndicatorSectionF;
                if (shouldCopy(PersonnelBenefit.Fields.Car3FuelTypeSectionF)) template.Car3FuelTypeSectionF = this.ParentEntity.Car3FuelTypeSectionF;
                if (shouldCopy(PersonnelBenefit.Fields.Car3ListPriceSectionF)) template.Car3ListPriceSectionF = this.ParentEntity.Car3ListPriceSectionF;
                if (shouldCopy(PersonnelBenefit.Fields.Car3MakeModelSectionF)) template.Car3MakeModelSectionF = this.ParentEntity.Car3MakeModelSectionF;
                if (shouldCopy(PersonnelBenefit.Fields.Car3NoApprovedCo2FigSectionF)) template.Car3NoApprovedCo2FigSectionF = this.ParentEntity.Car3NoApprovedCo2FigSectionF;
                if (shouldCopy(PersonnelBenefit.Fields.CommentsD)) template.CommentsD = this.ParentEntity.CommentsD;
                if (shouldCopy(PersonnelBenefit.Fields.CommentsG)) template.CommentsG = this.ParentEntity.CommentsG;
                if (shouldCopy(PersonnelBenefit.Fields.CommentsJ)) template.CommentsJ = this.ParentEntity.CommentsJ;
                if (shouldCopy(PersonnelBenefit.Fields.CommentsK)) template.CommentsK = this.ParentEntity.CommentsK;
                // CommentsMOld and CommentsSectionOOld are copied under the same rule as the
                // current comment fields, so they are not skipped by default.
                if (shouldCopy(PersonnelBenefit.Fields.CommentsMOld)) template.CommentsMOld = this.ParentEntity.CommentsMOld;
                if (shouldCopy(PersonnelBenefit.Fields.CommentsSectionA)) template.CommentsSectionA = this.ParentEntity.CommentsSectionA;
                if (shouldCopy(PersonnelBenefit.Fields.CommentsSectionB)) template.CommentsSectionB = this.ParentEntity.CommentsSectionB;
                if (shouldCopy(PersonnelBenefit.Fields.CommentsSectionC)) template.CommentsSectionC = this.ParentEntity.CommentsSectionC;
                if (shouldCopy(PersonnelBenefit.Fields.CommentsSectionE)) template.CommentsSectionE = this.ParentEntity.CommentsSectionE;
                if (shouldCopy(PersonnelBenefit.Fields.CommentsSectionH)) template.CommentsSectionH = this.ParentEntity.CommentsSectionH;
                if (shouldCopy(PersonnelBenefit.Fields.CommentsSectionI)) template.CommentsSectionI = this.ParentEntity.CommentsSectionI;
                if (shouldCopy(PersonnelBenefit.Fields.CommentsSectionL)) template.CommentsSectionL = this.ParentEntity.CommentsSectionL;
                if (shouldCopy(PersonnelBenefit.Fields.CommentsSectionN)) template.CommentsSectionN = this.ParentEntity.CommentsSectionN;
                if (shouldCopy(PersonnelBenefit.Fields.CommentsSectionOOld)) template.CommentsSectionOOld = this.ParentEntity.CommentsSectionOOld;
                // These three fields use the Cr1, Cr2 and Cr3 prefix rather than Car1, Car2 and
                // Car3. A filter listing names by the Car prefix will not select them.
                if (shouldCopy(PersonnelBenefit.Fields.Cr1FlCshEqvAmtFrgnSectionF)) template.Cr1FlCshEqvAmtFrgnSectionF = this.ParentEntity.Cr1FlCshEqvAmtFrgnSectionF;
                if (shouldCopy(PersonnelBenefit.Fields.Cr2FlCshEqvAmtFrgnSectionF)) template.Cr2FlCshEqvAmtFrgnSectionF = this.ParentEntity.Cr2FlCshEqvAmtFrgnSectionF;
                if (shouldCopy(PersonnelBenefit.Fields.Cr3FlCshEqvAmtFrgnSectionF)) template.Cr3FlCshEqvAmtFrgnSectionF = this.ParentEntity.Cr3FlCshEqvAmtFrgnSectionF;
                // Creation date, time and user are copied along with the data fields. Unless they
                // are excluded, the template reports ParentEntity's creation details rather than
                // its own.
                if (shouldCopy(PersonnelBenefit.Fields.CreationDate)) template.CreationDate = this.ParentEntity.CreationDate;
                if (shouldCopy(PersonnelBenefit.Fields.CreationTime)) template.CreationTime = this.ParentEntity.CreationTime;
                if (shouldCopy(PersonnelBenefit.Fields.CreationUser)) template.CreationUser = this.ParentEntity.CreationUser;
                if (shouldCopy(PersonnelBenefit.Fields.CshEqvAmtFrgnFuelG)) template.CshEqvAmtFrgnFuelG = this.ParentEntity.CshEqvAmtFrgnFuelG;
                if (shouldCopy(PersonnelBenefit.Fields.CshEqvAmtFrgnG)) template.CshEqvAmtFrgnG = this.ParentEntity.CshEqvAmtFrgnG;
                if (shouldCopy(PersonnelBenefit.Fields.CshEqvRlvtAmountD)) template.CshEqvRlvtAmountD = this.ParentEntity.CshEqvRlvtAmountD;
                if (shouldCopy(PersonnelBenefit.Fields.CshEqvRlvtAmountK)) template.CshEqvRlvtAmountK = this.ParentEntity.CshEqvRlvtAmountK;
                if (shouldCopy(PersonnelBenefit.Fields.CshEqvRlvtAmountSectionA)) template.CshEqvRlvtAmountSectionA = this.ParentEntity.CshEqvRlvtAmountSectionA;
                if (shouldCopy(PersonnelBenefit.Fields.CshEqvRlvtAmountSectionC)) template.CshEqvRlvtAmountSectionC = this.ParentEntity.CshEqvRlvtAmountSectionC;
                if (shouldCopy(PersonnelBenefit.Fields.CshEqvRlvtAmountSectionI)) template.CshEqvRlvtAmountSectionI = this.ParentEntity.CshEqvRlvtAmountSectionI;
                if (shouldCopy(PersonnelBenefit.Fields.CshEqvRlvtAmountSectionL)) template.CshEqvRlvtAmountSectionL = this.ParentEntity.CshEqvRlvtAmountSectionL;
                if (shouldCopy(PersonnelBenefit.Fields.CstMktValAmtFrgnSectionA)) template.CstMktValAmtFrgnSectionA = this.ParentEntity.CstMktValAmtFrgnSectionA;
                if (shouldCopy(PersonnelBenefit.Fields.CstOfTheBenfAmtFrgnSectionL)) template.CstOfTheBenfAmtFrgnSectionL = this.ParentEntity.CstOfTheBenfAmtFrgnSectionL;
                if (shouldCopy(PersonnelBenefit.Fields.CstToYouAmtFrgnK)) template.CstToYouAmtFrgnK = this.ParentEntity.CstToYouAmtFrgnK;
                if (shouldCopy(PersonnelBenefit.Fields.CstToYouAmtFrgnSectionI)) template.CstToYouAmtFrgnSectionI = this.ParentEntity.CstToYouAmtFrgnSectionI;
                // The free-fuel withdrawn dates and reinstated flags for each car are separate
                // fields from that car's block. Including one group does not bring in the other.
                if (shouldCopy(PersonnelBenefit.Fields.DateFreeFuelWithdrawnCar1)) template.DateFreeFuelWithdrawnCar1 = this.ParentEntity.DateFreeFuelWithdrawnCar1;
                if (shouldCopy(PersonnelBenefit.Fields.DateFreeFuelWithdrawnCar2)) template.DateFreeFuelWithdrawnCar2 = this.ParentEntity.DateFreeFuelWithdrawnCar2;
                if (shouldCopy(PersonnelBenefit.Fields.DateFreeFuelWithdrawnCar3)) template.DateFreeFuelWithdrawnCar3 = this.ParentEntity.DateFreeFuelWithdrawnCar3;
                if (shouldCopy(PersonnelBenefit.Fields.DescOfOtherExpensesSectionN)) template.DescOfOtherExpensesSectionN = this.ParentEntity.DescOfOtherExpensesSectionN;
                // EmployeeReference is copied like any other field unless it is filtered out.
                // Without an exclusion, the template ends up with the same EmployeeReference as
                // ParentEntity, which is the value the debugger display shows for the record.
                // Callers building a record for a different employee need to exclude this field or
                // set it again afterwards.
                if (shouldCopy(PersonnelBenefit.Fields.EmployeeReference)) template.EmployeeReference = this.ParentEntity.EmployeeReference;
                // The Ent, Gen, NonQual, Oth, Tel and Tvl groups each have their own fields for
                // the amount made good, the cost, and the taxable payment. Each field is filtered
                // separately, so a partial include can copy one part of a group without the rest.
                if (shouldCopy(PersonnelBenefit.Fields.EntAmountMdeGoodTaxDedSectionN)) template.EntAmountMdeGoodTaxDedSectionN = this.ParentEntity.EntAmountMdeGoodTaxDedSectionN;
                if (shouldCopy(PersonnelBenefit.Fields.EntCstToYouAmtFrgnSectionN)) template.EntCstToYouAmtFrgnSectionN = this.ParentEntity.EntCstToYouAmtFrgnSectionN;
                if (shouldCopy(PersonnelBenefit.Fields.EntertainTradingOrgSectionN)) template.EntertainTradingOrgSectionN = this.ParentEntity.EntertainTradingOrgSectionN;
                if (shouldCopy(PersonnelBenefit.Fields.EntTaxablePaymentRlvtAmountSectionN)) template.EntTaxablePaymentRlvtAmountSectionN = this.ParentEntity.EntTaxablePaymentRlvtAmountSectionN;
                if (shouldCopy(PersonnelBenefit.Fields.ExcessAndBenefitJ)) template.ExcessAndBenefitJ = this.ParentEntity.ExcessAndBenefitJ;
                if (shouldCopy(PersonnelBenefit.Fields.FreeFuelReinstatedCar1)) template.FreeFuelReinstatedCar1 = this.ParentEntity.FreeFuelReinstatedCar1;
                if (shouldCopy(PersonnelBenefit.Fields.FreeFuelReinstatedCar2)) template.FreeFuelReinstatedCar2 = this.ParentEntity.FreeFuelReinstatedCar2;
                if (shouldCopy(PersonnelBenefit.Fields.FreeFuelReinstatedCar3)) template.FreeFuelReinstatedCar3 = this.ParentEntity.FreeFuelReinstatedCar3;
                if (shouldCopy(PersonnelBenefit.Fields.GenAmountMdeGoodTaxDedSectionN)) template.GenAmountMdeGoodTaxDedSectionN = this.ParentEntity.GenAmountMdeGoodTaxDedSectionN;
                if (shouldCopy(PersonnelBenefit.Fields.GenCstToYouAmtFrgnSectionN)) template.GenCstToYouAmtFrgnSectionN = this.ParentEntity.GenCstToYouAmtFrgnSectionN;
                if (shouldCopy(PersonnelBenefit.Fields.GenTaxablePaymentRlvtAmountSectionN)) template.GenTaxablePaymentRlvtAmountSectionN = this.ParentEntity.GenTaxablePaymentRlvtAmountSectionN;
                if (shouldCopy(PersonnelBenefit.Fields.GrossAmountSectionE)) template.GrossAmountSectionE = this.ParentEntity.GrossAmountSectionE;
                if (shouldCopy(PersonnelBenefit.Fields.GrossAmtAmtFrgnSectionC)) template.GrossAmtAmtFrgnSectionC = this.ParentEntity.GrossAmtAmtFrgnSectionC;
                // The three item groups are not named alike. Item 3 uses Itm3AmountMadeGoodM,
                // Itm3CshEqvM and Itm3CstToYouM, while items 1 and 2 use the longer names. A
                // filter built by swapping the item number in one name will miss item 3.
                if (shouldCopy(PersonnelBenefit.Fields.Item1DescriptionM)) template.Item1DescriptionM = this.ParentEntity.Item1DescriptionM;
                if (shouldCopy(PersonnelBenefit.Fields.Item2DescriptionM)) template.Item2DescriptionM = this.ParentEntity.Item2DescriptionM;
                if (shouldCopy(PersonnelBenefit.Fields.Item3DescriptionM)) template.Item3DescriptionM = this.ParentEntity.Item3DescriptionM;
                if (shouldCopy(PersonnelBenefit.Fields.Itm1AmountMdeGdTaxDedM)) template.Itm1AmountMdeGdTaxDedM = this.ParentEntity.Itm1AmountMdeGdTaxDedM;
                if (shouldCopy(PersonnelBenefit.Fields.Itm1CshEqvRlvtAmountM)) template.Itm1CshEqvRlvtAmountM = this.ParentEntity.Itm1CshEqvRlvtAmountM;
                if (shouldCopy(PersonnelBenefit.Fields.Itm1CstToYouAmtFrgnM)) template.Itm1CstToYouAmtFrgnM = this.ParentEntity.Itm1CstToYouAmtFrgnM;
                if (shouldCopy(PersonnelBenefit.Fields.Itm2AmountMdeGdTaxDedM)) template.Itm2AmountMdeGdTaxDedM = this.ParentEntity.Itm2AmountMdeGdTaxDedM;
                if (shouldCopy(PersonnelBenefit.Fields.Itm2CshEqvRlvtAmountM)) template.Itm2CshEqvRlvtAmountM = this.ParentEntity.Itm2CshEqvRlvtAmountM;
                if (shouldCopy(PersonnelBenefit.Fields.Itm2CstToYouAmtFrgnM)) template.Itm2CstToYouAmtFrgnM = this.ParentEntity.Itm2CstToYouAmtFrgnM;
                if (shouldCopy(PersonnelBenefit.Fields.Itm3AmountMadeGoodM)) template.Itm3AmountMadeGoodM = this.ParentEntity.Itm3AmountMadeGoodM;
                if (shouldCopy(PersonnelBenefit.Fields.Itm3CshEqvM)) template.Itm3CshEqvM = this.ParentEntity.Itm3CshEqvM;
                if (shouldCopy(PersonnelBenefit.Fields.Itm3CstToYouM)) template.Itm3CstToYouM = this.ParentEntity.Itm3CstToYouM;
                // Each loan has three outstanding-amount fields, each filtered separately.
                // Including only Loan1AmountOutstanding1SectionH leaves the other two untouched on
                // the template.
                if (shouldCopy(PersonnelBenefit.Fields.Loan1AmountOutstanding1SectionH)) template.Loan1AmountOutstanding1SectionH = this.ParentEntity.Loan1AmountOutstanding1SectionH;
                if (shouldCopy(PersonnelBenefit.Fields.Loan1AmountOutstanding2SectionH)) template.Loan1AmountOutstanding2SectionH = this.ParentEntity.Loan1AmountOutstanding2SectionH;
                if (shouldCopy(PersonnelBenefit.Fields.Loan1AmountOutstanding3SectionH)) template.Loan1AmountOutstanding3SectionH = this.ParentEntity.Loan1AmountOutstanding3SectionH;
                if (shouldCopy(PersonnelBenefit.Fields.Loan1BorrowersSectionH)) template.Loan1BorrowersSectionH = this.ParentEntity.Loan1BorrowersSectionH;
                if (shouldCopy(PersonnelBenefit.Fields.Loan1CshEqvRlvtAmountSectionH)) template.Loan1CshEqvRlvtAmountSectionH = this.ParentEntity.Loan1CshEqvRlvtAmountSectionH;
                if (shouldCopy(PersonnelBenefit.Fields.Loan1DateDischargedSectionH)) template.Loan1DateDischargedSectionH = this.ParentEntity.Loan1DateDischargedSectionH;
                if (shouldCopy(PersonnelBenefit.Fields.Loan1DateMadeSectionH)) template.Loan1DateMadeSectionH = this.ParentEntity.Loan1DateMadeSectionH;
                if (shouldCopy(PersonnelBenefit.Fields.Loan1InterestRateSectionH)) template.Loan1InterestRateSectionH = this.ParentEntity.Loan1InterestRateSectionH;
                if (shouldCopy(PersonnelBenefit.Fields.Loan1TotalInterestSectionH)) template.Loan1TotalInterestSectionH = this.ParentEntity.Loan1TotalInterestSectionH;
                if (shouldCopy(PersonnelBenefit.Fields.Loan2AmountOutstanding1SectionH)) template.Loan2AmountOutstanding1SectionH = this.ParentEntity.Loan2AmountOutstanding1SectionH;
                if (shouldCopy(PersonnelBenefit.Fields.Loan2AmountOutstanding2SectionH)) template.Loan2AmountOutstanding2SectionH = this.ParentEntity.Loan2AmountOutstanding2SectionH;
                if (shouldCopy(PersonnelBenefit.Fields.Loan2AmountOutstanding3SectionH)) template.Loan2AmountOutstanding3SectionH = this.ParentEntity.Loan2AmountOutstanding3SectionH;
                if (shouldCopy(PersonnelBenefit.Fields.Loan2BorrowersSectionH)) template.Loan2BorrowersSectionH = this.ParentEntity.Loan2BorrowersSectionH;
                if (shouldCopy(PersonnelBenefit.Fields.Loan2CshEqvRlvtAmountSectionH)) template.Loan2CshEqvRlvtAmountSectionH = this.ParentEntity.Loan2CshEqvRlvtAmountSectionH;
                if (shouldCopy(PersonnelBenefit.Fields.Loan2DateDischargedSectionH)) template.Loan2DateDischargedSectionH = this.ParentEntity.Loan2DateDischargedSectionH;
                if (shouldCopy(PersonnelBenefit.Fields.Loan2DateMadeSectionH)) template.Loan2DateMadeSectionH = this.ParentEntity.Loan2DateMadeSectionH;
                if (shouldCopy(PersonnelBenefit.Fields.Loan2InterestRateSectionH)) template.Loan2InterestRateSectionH = this.ParentEntity.Loan2InterestRateSectionH;
                if (shouldCopy(PersonnelBenefit.Fields.Loan2TotalInterestSectionH)) template.Loan2TotalInterestSectionH = this.ParentEntity.Loan2TotalInterestSectionH;
                if (shouldCopy(PersonnelBenefit.Fields.NonQlAmountMdeGdTaxDedSectionN)) template.NonQlAmountMdeGdTaxDedSectionN = this.ParentEntity.NonQlAmountMdeGdTaxDedSectionN;
                if (shouldCopy(PersonnelBenefit.Fields.NonQualCstYouAmtFrgnSectionN)) template.NonQualCstYouAmtFrgnSectionN = this.ParentEntity.NonQualCstYouAmtFrgnSectionN;
                if (shouldCopy(PersonnelBenefit.Fields.NonQualTaxPyRlvtAmtN)) template.NonQualTaxPyRlvtAmtN = this.ParentEntity.NonQualTaxPyRlvtAmtN;
                if (shouldCopy(PersonnelBenefit.Fields.OthAmountMdeGoodTaxDedSectionN)) template.OthAmountMdeGoodTaxDedSectionN = this.ParentEntity.OthAmountMdeGoodTaxDedSectionN;
                if (shouldCopy(PersonnelBenefit.Fields.OtherCstToYouAmtFrgnSectionN)) template.OtherCstToYouAmtFrgnSectionN = this.ParentEntity.OtherCstToYouAmtFrgnSectionN;
                if (shouldCopy(PersonnelBenefit.Fields.OthTaxablePaymentRlvtAmountSectionN)) template.OthTaxablePaymentRlvtAmountSectionN = this.ParentEntity.OthTaxablePaymentRlvtAmountSectionN;
                if (shouldCopy(PersonnelBenefit.Fields.PaymentDescriptionSectionB)) template.PaymentDescriptionSectionB = this.ParentEntity.PaymentDescriptionSectionB;
                // PayrollGroupCode follows the same rule as the other fields. It is copied unless
                // excluded, or unless IncludedFields is non-empty and omits it.
                if (shouldCopy(PersonnelBenefit.Fields.PayrollGroupCode)) template.PayrollGroupCode = this.ParentEntity.PayrollGroupCode;
                // RecordStatus is copied unfiltered by default, so the template takes on
                // ParentEntity's status unless the caller excludes it.
                if (shouldCopy(PersonnelBenefit.Fields.RecordStatus)) template.RecordStatus = this.ParentEntity.RecordStatus;
                if (shouldCopy(PersonnelBenefit.Fields.ShareRelatedBenefitsM)) template.ShareRelatedBenefitsM = this.ParentEntity.ShareRelatedBenefitsM;
                if (shouldCopy(PersonnelBenefit.Fields.TaxablePaymentSectionE)) template.TaxablePaymentSectionE = this.ParentEntity.TaxablePaymentSectionE;
                if (shouldCopy(PersonnelBenefit.Fields.TaxOnNotionalPaymentsSectionB)) template.TaxOnNotionalPaymentsSectionB = this.ParentEntity.TaxOnNotionalPaymentsSectionB;
                if (shouldCopy(PersonnelBenefit.Fields.TaxPaidM)) template.TaxPaidM = this.ParentEntity.TaxPaidM;
                if (shouldCopy(PersonnelBenefit.Fields.TelAmountMdeGoodTaxDedSectionN)) template.TelAmountMdeGoodTaxDedSectionN = this.ParentEntity.TelAmountMdeGoodTaxDedSectionN;
                if (shouldCopy(PersonnelBenefit.Fields.TelCstToYouAmtFrgnSectionN)) template.TelCstToYouAmtFrgnSectionN = this.ParentEntity.TelCstToYouAmtFrgnSectionN;
                if (shouldCopy(PersonnelBenefit.Fields.TelTaxablePaymentRlvtAmountSectionN)) template.TelTaxablePaymentRlvtAmountSectionN = this.ParentEntity.TelTaxablePaymentRlvtAmountSectionN;
                // The total fields are copied as stored on ParentEntity. They are not recomputed
                // from the per-car values, so a partial copy can leave a total that does not match
                // the car fields now on the template.
                if (shouldCopy(PersonnelBenefit.Fields.TotalCshEqvRlvtAmountSectionF)) template.TotalCshEqvRlvtAmountSectionF = this.ParentEntity.TotalCshEqvRlvtAmountSectionF;
                if (shouldCopy(PersonnelBenefit.Fields.TotalFlCshEqvAmtFrgnSectionF)) template.TotalFlCshEqvAmtFrgnSectionF = this.ParentEntity.TotalFlCshEqvAmtFrgnSectionF;
                if (shouldCopy(PersonnelBenefit.Fields.TvlAmountMdeGoodTaxDedSectionN)) template.TvlAmountMdeGoodTaxDedSectionN = this.ParentEntity.TvlAmountMdeGoodTaxDedSectionN;
                if (shouldCopy(PersonnelBenefit.Fields.TvlCstToYouAmtFrgnSectionN)) template.TvlCstToYouAmtFrgnSectionN = this.ParentEntity.TvlCstToYouAmtFrgnSectionN;
                if (shouldCopy(PersonnelBenefit.Fields.TvlTaxablePaymentRlvtAmountSectionN)) template.TvlTaxablePaymentRlvtAmountSectionN = this.ParentEntity.TvlTaxablePaymentRlvtAmountSectionN;
            }
        }
    }
}
