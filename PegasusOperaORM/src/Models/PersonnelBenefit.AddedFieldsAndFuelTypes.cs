/*
 * Maps more columns of the personnel benefit table onto the PersonnelBenefit entity, each with
 * validation and display attributes. Each mapped property is paired with a shadow property under
 * the raw column name. The shadow is marked obsolete as an error and not mapped, so it can't be
 * used and isn't stored. The computed properties at the end turn the raw numeric codes in
 * RecordStatus, Car1FuelTypeSectionF and Car2FuelTypeSectionF into enum values and display text.
 * They hold no state of their own. They read or write the underlying column on every access, so
 * the code view and the enum or text view always agree.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Core;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public partial class PersonnelBenefit : Core.CoreModelClass
    {

        // hf_ftcashe: decimal(11,2) : Total Cash Equiv/Section Ff amount remainingline 1 
        [Column("hf_ftcashe")]
        [Display(Name = "Tot. Csh Eqv./Rlvt Amt (F)")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal TotalCshEqvRlvtAmountSectionF { get; set; }

        /// <summary>
        /// Passing true to Obsolete makes any code that still reads or writes the raw column name
        /// fail to compile, and the message names the property to use. NotMapped keeps the ORM from
        /// treating this auto-property as a second column, so only TotalCshEqvRlvtAmountSectionF is
        /// stored in hf_ftcashe. Every column below repeats this same pairing.
        /// </summary>
        [Obsolete("Use property 'TotalCshEqvRlvtAmountSectionF' instead.", true)]
        [NotMapped]
        public virtual decimal _hf_ftcashe { get; set; }

        // hf_ftcshef: decimal(11,2) : Total foreign currency tax deductions remain
        [Column("hf_ftcshef")]
        [Display(Name = "Tot. Fl Csh Eqv./Amt Frgn. (F)")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal TotalFlCshEqvAmtFrgnSectionF { get; set; }

        /// <summary>
        /// The Range check on the amount above treats its string bounds as decimal limits only, so
        /// 12345.67 and -500.25 both pass while 1000000000 fails; the two-place scale named for the
        /// column is not checked by the attribute.
        /// </summary>
        [Obsolete("Use property 'TotalFlCshEqvAmtFrgnSectionF' instead.", true)]
        [NotMapped]
        public virtual decimal _hf_ftcshef { get; set; }

        // hf_n3desc: char(26) : Item 3 description
        [Column("hf_n3desc")]
        [Display(Name = "Item 3 Description (M)")]
        public virtual string Item3DescriptionM { get; set; }

        /// <summary>
        /// Item3DescriptionM carries no length or required attribute, so validation in this class
        /// accepts null or a string of any length for it.
        /// </summary>
        [Obsolete("Use property 'Item3DescriptionM' instead.", true)]
        [NotMapped]
        public virtual string _hf_n3desc { get; set; }

        // hf_n3costu: decimal(11,2) : Item 3 cost value (inc ncontv)
        [Column("hf_n3costu")]
        [Display(Name = "Itm 3 Cst to You (M)")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Itm3CstToYouM { get; set; }

        /// <summary>
        /// Shadow of Itm3CstToYouM, which uses the same -99999999 to 999999999 bounds as the other
        /// money amounts in this class.
        /// </summary>
        [Obsolete("Use property 'Itm3CstToYouM' instead.", true)]
        [NotMapped]
        public virtual decimal _hf_n3costu { get; set; }

        // hf_n3amtgd: decimal(11,2) : Item 3 amount made good
        [Column("hf_n3amtgd")]
        [Display(Name = "Itm 3 Amt Made Good (M)")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Itm3AmountMadeGoodM { get; set; }

        [Obsolete("Use property 'Itm3AmountMadeGoodM' instead.", true)]
        [NotMapped]
        public virtual decimal _hf_n3amtgd { get; set; }

        // hf_n3cashe: decimal(11,2) : Item 3 cash equivalent value
        [Column("hf_n3cashe")]
        [Display(Name = "Itm 3 Csh Eqv. (M)")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Itm3CshEqvM { get; set; }

        /// <summary>
        /// Shadow of Itm3CshEqvM; the three item 3 amounts above are independent columns, and no
        /// property here derives one from the others.
        /// </summary>
        [Obsolete("Use property 'Itm3CshEqvM' instead.", true)]
        [NotMapped]
        public virtual decimal _hf_n3cashe { get; set; }

        // hf_h1intrs: decimal(5,2) : Loan 1 interest rate
        [Column("hf_h1intrs")]
        [Display(Name = "Loan 1 Interest Rate (H)")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Loan1InterestRateSectionH { get; set; }

        /// <summary>
        /// The interest rates above use a narrower Range of -9999 to 99999, so a rate such as 4.75
        /// validates while 100000 is rejected.
        /// </summary>
        [Obsolete("Use property 'Loan1InterestRateSectionH' instead.", true)]
        [NotMapped]
        public virtual decimal _hf_h1intrs { get; set; }

        // hf_h2intrs: decimal(5,2) : Loan 2 interest rate
        [Column("hf_h2intrs")]
        [Display(Name = "Loan 2 Interest Rate (H)")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Loan2InterestRateSectionH { get; set; }

        [Obsolete("Use property 'Loan2InterestRateSectionH' instead.", true)]
        [NotMapped]
        public virtual decimal _hf_h2intrs { get; set; }

        // hf_f1co2na: bit : Car 1 No approved CO2 fig. yes/no
        [Column("hf_f1co2na")]
        [Display(Name = "Car 1 No approved CO2 fig. (F)")]
        public virtual bool Car1NoApprovedCo2FigSectionF { get; set; }

        /// <summary>
        /// The car CO2 flags are non-nullable bool, so a new instance holds false for each until it
        /// is set or loaded.
        /// </summary>
        [Obsolete("Use property 'Car1NoApprovedCo2FigSectionF' instead.", true)]
        [NotMapped]
        public virtual bool _hf_f1co2na { get; set; }

        // hf_f2co2na: bit : Car 2 No approved CO2 fig. yes/no
        [Column("hf_f2co2na")]
        [Display(Name = "Car 2 No approved CO2 fig. (F)")]
        public virtual bool Car2NoApprovedCo2FigSectionF { get; set; }

        [Obsolete("Use property 'Car2NoApprovedCo2FigSectionF' instead.", true)]
        [NotMapped]
        public virtual bool _hf_f2co2na { get; set; }

        // hf_f3co2na: bit : Car 3 No approved CO2 fig. yes/no
        [Column("hf_f3co2na")]
        [Display(Name = "Car 3 No approved CO2 fig. (F)")]
        public virtual bool Car3NoApprovedCo2FigSectionF { get; set; }

        [Obsolete("Use property 'Car3NoApprovedCo2FigSectionF' instead.", true)]
        [NotMapped]
        public virtual bool _hf_f3co2na { get; set; }

        // hf_ftdtfwd: date : Date Free Fuel Withdrawn Car 1
        [Column("hf_ftdtfwd")]
        [Display(Name = "Date free fuel withdrawn Car 1")]
        public virtual DateTime? DateFreeFuelWithdrawnCar1 { get; set; }

        /// <summary>
        /// The withdrawal dates are DateTime?, so null is an allowed value for them, unlike the
        /// reinstated flags, which always hold true or false.
        /// </summary>
        [Obsolete("Use property 'DateFreeFuelWithdrawnCar1' instead.", true)]
        [NotMapped]
        public virtual DateTime? _hf_ftdtfwd { get; set; }

        // hf_ftrein: bit : Carr 1 free fuel reinstated yes/no
        [Column("hf_ftrein")]
        [Display(Name = "Free fuel reinstated Car 1")]
        public virtual bool FreeFuelReinstatedCar1 { get; set; }

        [Obsolete("Use property 'FreeFuelReinstatedCar1' instead.", true)]
        [NotMapped]
        public virtual bool _hf_ftrein { get; set; }

        // hf_fdtfwd2: date : Date Free Fuel Withdrawn Car 2
        [Column("hf_fdtfwd2")]
        [Display(Name = "Date Free Fuel Withdrawn Car 2")]
        public virtual DateTime? DateFreeFuelWithdrawnCar2 { get; set; }

        [Obsolete("Use property 'DateFreeFuelWithdrawnCar2' instead.", true)]
        [NotMapped]
        public virtual DateTime? _hf_fdtfwd2 { get; set; }

        // hf_frein2: bit : Carr 2 free fuel reinstated yes/no
        [Column("hf_frein2")]
        [Display(Name = "Free Fuel Reinstated Car 2")]
        public virtual bool FreeFuelReinstatedCar2 { get; set; }

        [Obsolete("Use property 'FreeFuelReinstatedCar2' instead.", true)]
        [NotMapped]
        public virtual bool _hf_frein2 { get; set; }

        // hf_fdtfwd3: date : Date Free Fuel Withdrawn Car 3
        [Column("hf_fdtfwd3")]
        [Display(Name = "Date Free Fuel Withdrawn Car 3")]
        public virtual DateTime? DateFreeFuelWithdrawnCar3 { get; set; }

        [Obsolete("Use property 'DateFreeFuelWithdrawnCar3' instead.", true)]
        [NotMapped]
        public virtual DateTime? _hf_fdtfwd3 { get; set; }

        // hf_frein3: bit : Carr 3 free fuel reinstated yes/no
        [Column("hf_frein3")]
        [Display(Name = "Free Fuel Reinstated Car 3")]
        public virtual bool FreeFuelReinstatedCar3 { get; set; }

        [Obsolete("Use property 'FreeFuelReinstatedCar3' instead.", true)]
        [NotMapped]
        public virtual bool _hf_frein3 { get; set; }

        // hf_gcashfe: decimal(11,2) : Cash Equivalent/ Amount in Foreign Currency [for Fuel]
        [Column("hf_gcashfe")]
        [Display(Name = "Csh Eqv./Amt Frgn. Fuel (G)")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal CshEqvAmtFrgnFuelG { get; set; }

        /// <summary>
        /// Shadow of CshEqvAmtFrgnFuelG, which is validated with the same wide money bounds as the
        /// section F totals.
        /// </summary>
        [Obsolete("Use property 'CshEqvAmtFrgnFuelG' instead.", true)]
        [NotMapped]
        public virtual decimal _hf_gcashfe { get; set; }

        // hf_f1ft12: decimal(1,0) : Car 1 fuel type CA1 - CA6
        [Column("hf_f1ft12")]
        [Display(Name = "Car 1 Fuel Type (F)")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Car1FuelTypeSectionF { get; set; }

        /// <summary>
        /// The fuel type columns are validated to 0 through 9, but the enum and text properties
        /// below recognise only 0 through 7. A stored 8 or 9 passes validation, yet it reads back
        /// as Unknown and as an empty string.
        /// </summary>
        [Obsolete("Use property 'Car1FuelTypeSectionF' instead.", true)]
        [NotMapped]
        public virtual decimal _hf_f1ft12 { get; set; }

        // hf_f2ft12: decimal(1,0) : Car 2 fuel type CA1 - CA6
        [Column("hf_f2ft12")]
        [Display(Name = "Car 2 Fuel Type (F)")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Car2FuelTypeSectionF { get; set; }

        [Obsolete("Use property 'Car2FuelTypeSectionF' instead.", true)]
        [NotMapped]
        public virtual decimal _hf_f2ft12 { get; set; }

        // hf_f3ft12: decimal(1,0) : Car 3 fuel type CA1 - CA6
        [Column("hf_f3ft12")]
        [Display(Name = "Car 3 Fuel Type (F)")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Car3FuelTypeSectionF { get; set; }

        [Obsolete("Use property 'Car3FuelTypeSectionF' instead.", true)]
        [NotMapped]
        public virtual decimal _hf_f3ft12 { get; set; }

        // hf_f1co2am: decimal(4,0) : Car 1 Appr. Zero CO2 Miles e.g. 10 miles
        [Column("hf_f1co2am")]
        [Display(Name = "Car 1 Appr. Zero CO2 Mileage")]
        [Range(typeof(decimal), "-999", "9999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Car1ApprZeroCo2Mileage { get; set; }

        /// <summary>
        /// The approved zero CO2 mileage is limited to -999 through 9999; the Range attribute
        /// itself does not reject a fraction such as 10.5.
        /// </summary>
        [Obsolete("Use property 'Car1ApprZeroCo2Mileage' instead.", true)]
        [NotMapped]
        public virtual decimal _hf_f1co2am { get; set; }

        // hf_f1co2mt: bit : Car 1 Appr. Zero CO2 Miles e.g. 10 miles
        [Column("hf_f1co2mt")]
        [Display(Name = "Car 1 Appr. Zero CO2 Mile")]
        public virtual bool Car1ApprZeroCo2Mile { get; set; }

        /// <summary>
        /// The bool Car1ApprZeroCo2Mile is stored in its own column, separate from the mileage
        /// figure, and nothing in this class links the two values.
        /// </summary>
        [Obsolete("Use property 'Car1ApprZeroCo2Mile' instead.", true)]
        [NotMapped]
        public virtual bool _hf_f1co2mt { get; set; }

        // hf_f2co2am: decimal(4,0) : Car 2 Appr. Zero CO2 Miles e.g. 10 miles
        [Column("hf_f2co2am")]
        [Display(Name = "Car 2 Appr. Zero CO2 Mileage")]
        [Range(typeof(decimal), "-999", "9999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Car2ApprZeroCo2Mileage { get; set; }

        [Obsolete("Use property 'Car2ApprZeroCo2Mileage' instead.", true)]
        [NotMapped]
        public virtual decimal _hf_f2co2am { get; set; }

        // hf_f2co2mt: bit : Car 2 Appr. Zero CO2 Miles e.g. 10 miles
        [Column("hf_f2co2mt")]
        [Display(Name = "Car 2 Appr. Zero CO2 Mile")]
        public virtual bool Car2ApprZeroCo2Mile { get; set; }

        [Obsolete("Use property 'Car2ApprZeroCo2Mile' instead.", true)]
        [NotMapped]
        public virtual bool _hf_f2co2mt { get; set; }

        // hf_f3co2am: decimal(4,0) : Car 3 Appr. Zero CO2 Miles e.g. 10 miles
        [Column("hf_f3co2am")]
        [Display(Name = "Car 3 Appr. Zero CO2 Mileage")]
        [Range(typeof(decimal), "-999", "9999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Car3ApprZeroCo2Mileage { get; set; }

        [Obsolete("Use property 'Car3ApprZeroCo2Mileage' instead.", true)]
        [NotMapped]
        public virtual decimal _hf_f3co2am { get; set; }

        // hf_f3co2mt: bit : Car 3 Appr. Zero CO2 Miles e.g. 10 miles
        [Column("hf_f3co2mt")]
        [Display(Name = "Car 3 Appr. Zero CO2 Mile")]
        public virtual bool Car3ApprZeroCo2Mile { get; set; }

        [Obsolete("Use property 'Car3ApprZeroCo2Mile' instead.", true)]
        [NotMapped]
        public virtual bool _hf_f3co2mt { get; set; }

        // datecreated: date : Record creation date/time
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        /// <summary>
        /// RecordCreationDate and RecordLastModifiedDate are non-nullable and carry OperaRequired
        /// tagged as a date type. Nothing in this class assigns them, so whoever creates or updates
        /// the record must set both.
        /// </summary>
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        [NotMapped]
        public virtual DateTime _datecreated { get; set; }

        // datemodified: date : Record last modified date/time
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        [NotMapped]
        public virtual DateTime _datemodified { get; set; }

        // state: smallint : Record status
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        /// <summary>
        /// RecordStatus holds the raw status code that RecordStatusType below reads and writes; its
        /// OperaRequired check is tagged as a small integer.
        /// </summary>
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        [NotMapped]
        public virtual short _state { get; set; }
        
        /// <summary>
        /// A navigation property to the related employee entity rather than a stored column value.
        /// </summary>
        [Display(Name = "Employee")]
        public virtual PayrollEmployee Employee { get; set; }

        #region Enums

        /// <summary>
        /// NotMapped keeps this enum view out of the table. Computed marks the getter so that its
        /// body can be expanded into query expressions, which lets LINQ filters on RecordStatusType
        /// be translated into conditions on RecordStatus.
        /// </summary>
        [NotMapped]
        [Computed()]
        public Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes RecordStatusType
        {
            // The getter compares RecordStatus against fixed codes. For example, RecordStatus 3
            // returns Transaction, while 0, a negative value or 4 falls through to UnknownType.
            get
            {
                // The getter keeps the codes in locals, but the setter below repeats 1 and 2 as
                // literals, so changing a code means editing both places.
                short activeRecordStateId = 1;
                short deletedRecordStateId = 2;
                short transactionRecordStateId = 3;
                if (RecordStatus == activeRecordStateId)
                    return Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Active;
                else if (RecordStatus == deletedRecordStateId)
                    return Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Deleted;
                else if (RecordStatus == transactionRecordStateId)
                    return Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Transaction;
                else
                    return Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.UnknownType;
            }

            // Only Active and Deleted write a code. Assigning Transaction or UnknownType matches
            // no case and leaves RecordStatus unchanged, so a later read returns the earlier
            // status.
            set
            {
                switch (value)
                {
                    // Setting Active writes 1, which the getter reads back as Active, so the two
                    // directions match for this value.
                    case Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Active:
                        this.RecordStatus = 1;
                        break;
                    case Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Deleted:
                        this.RecordStatus = 2;
                        break;
                }
            }
        }
        
        /// <summary>
        /// An enum view over Car1FuelTypeSectionF. Reads and writes go straight through the decimal
        /// column, so the enum, the display text and the raw code stay in step with no extra state.
        /// </summary>
        [Computed()]
        [NotMapped]
        [Display(Name = "Car 1 Fuel Type (F)")]
        public PersonnelBenefitCar1FuelTypeSectionFEnums Car1FuelTypeSectionFEnum
        {
            // The decimal is compared with integer literals, so only whole values 0 to 7 match. A
            // fractional value such as 2.5 matches none and returns Unknown, and so does 8 or 9.
            get
            {
                // Codes 0 and 1 map to the distinct enum values NA and NotApplicable, so the two
                // codes stay apart in the enum even though their display text below is the same.
                if (this.Car1FuelTypeSectionF == 0)
                    return PersonnelBenefitCar1FuelTypeSectionFEnums.NA;
                else if (this.Car1FuelTypeSectionF == 1)
                    return PersonnelBenefitCar1FuelTypeSectionFEnums.NotApplicable;
                else if (this.Car1FuelTypeSectionF == 2)
                    return PersonnelBenefitCar1FuelTypeSectionFEnums.DieselCars;
                else if (this.Car1FuelTypeSectionF == 3)
                    return PersonnelBenefitCar1FuelTypeSectionFEnums.AllOtherCars;
                else if (this.Car1FuelTypeSectionF == 4)
                    return PersonnelBenefitCar1FuelTypeSectionFEnums.Electric;
                else if (this.Car1FuelTypeSectionF == 5)
                    return PersonnelBenefitCar1FuelTypeSectionFEnums.BiFuel;
                else if (this.Car1FuelTypeSectionF == 6)
                    return PersonnelBenefitCar1FuelTypeSectionFEnums.ConvOrOlder;
                else if (this.Car1FuelTypeSectionF == 7)
                    return PersonnelBenefitCar1FuelTypeSectionFEnums.NoFuel;
                else
                    return PersonnelBenefitCar1FuelTypeSectionFEnums.Unknown;
            }

            // The setter is the inverse of the getter for codes 0 through 7. For example,
            // DieselCars writes 2, which reads back as DieselCars. Unknown has no case, so
            // assigning it leaves the column as it was.
            set
            {
                switch (value)
                {
                    case PersonnelBenefitCar1FuelTypeSectionFEnums.NA:
                        this.Car1FuelTypeSectionF = 0;
                        break;
                    case PersonnelBenefitCar1FuelTypeSectionFEnums.NotApplicable:
                        this.Car1FuelTypeSectionF = 1;
                        break;
                    case PersonnelBenefitCar1FuelTypeSectionFEnums.DieselCars:
                        this.Car1FuelTypeSectionF = 2;
                        break;
                    case PersonnelBenefitCar1FuelTypeSectionFEnums.AllOtherCars:
                        this.Car1FuelTypeSectionF = 3;
                        break;
                    case PersonnelBenefitCar1FuelTypeSectionFEnums.Electric:
                        this.Car1FuelTypeSectionF = 4;
                        break;
                    case PersonnelBenefitCar1FuelTypeSectionFEnums.BiFuel:
                        this.Car1FuelTypeSectionF = 5;
                        break;
                    case PersonnelBenefitCar1FuelTypeSectionFEnums.ConvOrOlder:
                        this.Car1FuelTypeSectionF = 6;
                        break;
                    // NoFuel writes 7, the highest code this mapping produces; the Range attribute
                    // on the column would still accept 8 and 9.
                    case PersonnelBenefitCar1FuelTypeSectionFEnums.NoFuel:
                        this.Car1FuelTypeSectionF = 7;
                        break;
                }
            }
        }

        /// <summary>
        /// Read-only text for display, derived on each read from the same decimal column as the
        /// enum property above.
        /// </summary>
        [Computed()]
        [Display(Name = "Car 1 Fuel Type (F)")]
        public virtual string Car1FuelTypeSectionFDisplayText
        {
            get
            {
                // Codes 0 and 1 both give "Not applicable", so the text can't tell them apart. For
                // example, 5 gives "Bi-Fuel", and anything outside 0 to 7 gives an empty string
                // rather than an error.
                if (this.Car1FuelTypeSectionF == 0)
                    return "Not applicable";
                else if (this.Car1FuelTypeSectionF == 1)
                    return "Not applicable";
                else if (this.Car1FuelTypeSectionF == 2)
                    return "Diesel cars";
                else if (this.Car1FuelTypeSectionF == 3)
                    return "All other cars";
                else if (this.Car1FuelTypeSectionF == 4)
                    return "Electric";
                else if (this.Car1FuelTypeSectionF == 5)
                    return "Bi-Fuel";
                else if (this.Car1FuelTypeSectionF == 6)
                    return "Conv or Older";
                else if (this.Car1FuelTypeSectionF == 7)
                    return "No Fuel";
                else
                    return "";
            }
        }
        
        /// <summary>
        /// This repeats the car 1 mapping for Car2FuelTypeSectionF with its own enum type. A change
        /// to the fuel codes must be made in both getters, both setters and both text properties.
        /// </summary>
        [Computed()]
        [NotMapped]
        [Display(Name = "Car 2 Fuel Type (F)")]
        public PersonnelBenefitCar2FuelTypeSectionFEnums Car2FuelTypeSectionFEnum
        {
            get
            {
                // This uses the same code table as car 1. For example, Car2FuelTypeSectionF 4
                // returns Electric, and 9 returns Unknown.
                if (this.Car2FuelTypeSectionF == 0)
                    return PersonnelBenefitCar2FuelTypeSectionFEnums.NA;
                else if (this.Car2FuelTypeSectionF == 1)
                    return PersonnelBenefitCar2FuelTypeSectionFEnums.NotApplicable;
                else if (this.Car2FuelTypeSectionF == 2)
                    return PersonnelBenefitCar2FuelTypeSectionFEnums.DieselCars;
                else if (this.Car2FuelTypeSectionF == 3)
                    return PersonnelBenefitCar2FuelTypeSectionFEnums.AllOtherCars;
                else if (this.Car2FuelTypeSectionF == 4)
                    return PersonnelBenefitCar2FuelTypeSectionFEnums.Electric;
                else if (this.Car2FuelTypeSectionF == 5)
                    return PersonnelBenefitCar2FuelTypeSectionFEnums.BiFuel;
                else if (this.Car2FuelTypeSectionF == 6)
                    return PersonnelBenefitCar2FuelTypeSectionFEnums.ConvOrOlder;
                else if (this.Car2FuelTypeSectionF == 7)
                    return PersonnelBenefitCar2FuelTypeSectionFEnums.NoFuel;
                else
                    return PersonnelBenefitCar2FuelTypeSectionFEnums.Unknown;
            }

            // Mirrors the car 1 setter. Unknown has no case here either, so it leaves
            // Car2FuelTypeSectionF unchanged.
            set
            {
                switch (value)
                {
                    case PersonnelBenefitCar2FuelTypeSectionFEnums.NA:
                        this.Car2FuelTypeSectionF = 0;
                        break;
                    case PersonnelBenefitCar2FuelTypeSectionFEnums.NotApplicable:
                        this.Car2FuelTypeSectionF = 1;
                        break;
                    case PersonnelBenefitCar2FuelTypeSectionFEnums.DieselCars:
                        this.Car2FuelTypeSectionF = 2;
                        break;
                    case PersonnelBenefitCar2FuelTypeSectionFEnums.AllOtherCars:
                        this.Car2FuelTypeSectionF = 3;
                        break;
                    case PersonnelBenefitCar2FuelTypeSectionFEnums.Electric:
                        this.Car2FuelTypeSectionF = 4;
                        break;
                    case PersonnelBenefitCar2FuelTypeSectionFEnums.BiFuel:
                        this.Car2FuelTypeSectionF = 5;
                        break;
                    case PersonnelBenefitCar2FuelTypeSectionFEnums.ConvOrOlder:
                        this.Car2FuelTypeSectionF = 6;
                        break;
                    case PersonnelBenefitCar2FuelTypeSectionFEnums.NoFuel:
                        this.Car2FuelTypeSectionF = 7;
                        break;
                }
            }
        }

        /// <summary>
        /// Display text for car 2, built from the same literals as the car 1 text, so wording
        /// changes need to be copied to both.
        /// </summary>
        [Computed()]
        [Display(Name = "Car 2 Fuel Type (F)")]
        public virtual string Car2FuelTypeSectionFDisplayText
        {
            get
            {
                // For example, 6 gives "Conv or Older", 0 and 1 both give "Not applicable", and 8
                // gives an empty string.
                if (this.Car2FuelTypeSectionF == 0)
                    return "Not applicable";
                else if (this.Car2FuelTypeSectionF == 1)
                    return "Not applicable";
                else if (this.Car2FuelTypeSectionF == 2)
                    return "Diesel cars";
                else if (this.Car2FuelTypeSectionF == 3)
                    return "All other cars";
                else if (this.Car2FuelTypeSectionF == 4)
                    return "Electric";
                else if (this.Car2FuelTypeSectionF == 5)
                    return "Bi-Fuel";
                else if (this.Car2FuelTypeSectionF == 6)
                    return "Conv or Older";
                else if (this.Car2FuelTypeSectionF == 7)
                    return "No Fuel";
                else
                    return "";
            }
        }

        #endregion

    }
}
