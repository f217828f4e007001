/*
 * Converts the stored integer code for car 3's section F fuel type to and from a typed enum and a
 * readable label, and adds a nested fluent request that names which PersonnelBenefit fields to
 * include in or exclude from a copy. The enum getter, the enum setter and the label getter all
 * read or write the single Car3FuelTypeSectionF code, so codes 0 to 7 must stay aligned across all
 * three. The copy request keeps the entity it was built from and two field lists that its chained
 * methods replace.
 */
using DelegateDecompiler;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Linq;
using System;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    public partial class PersonnelBenefit : Pegasus.Opera3SE.Data.OperaORM.Core.CoreModelClass
    {
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [DelegateDecompiler.Computed]
        [System.ComponentModel.DataAnnotations.Display(Name = "Car 3 Fuel Type (F)")]
        public PersonnelBenefitCar3FuelTypeSectionFEnums Car3FuelTypeSectionFEnum
        {
            get
            {
                // Codes 0 to 7 map one to one onto enum members. Any other code, such as 8 or -1,
                // reads as Unknown, so an unexpected stored value is never lost by reading it.
                if (this.Car3FuelTypeSectionF == 0)
                    return PersonnelBenefitCar3FuelTypeSectionFEnums.NA;
                else if (this.Car3FuelTypeSectionF == 1)
                    return PersonnelBenefitCar3FuelTypeSectionFEnums.NotApplicable;
                else if (this.Car3FuelTypeSectionF == 2)
                    return PersonnelBenefitCar3FuelTypeSectionFEnums.DieselCars;
                else if (this.Car3FuelTypeSectionF == 3)
                    return PersonnelBenefitCar3FuelTypeSectionFEnums.AllOtherCars;
                else if (this.Car3FuelTypeSectionF == 4)
                    return PersonnelBenefitCar3FuelTypeSectionFEnums.Electric;
                else if (this.Car3FuelTypeSectionF == 5)
                    return PersonnelBenefitCar3FuelTypeSectionFEnums.BiFuel;
                else if (this.Car3FuelTypeSectionF == 6)
                    return PersonnelBenefitCar3FuelTypeSectionFEnums.ConvOrOlder;
                else if (this.Car3FuelTypeSectionF == 7)
                    return PersonnelBenefitCar3FuelTypeSectionFEnums.NoFuel;
                else
                    return PersonnelBenefitCar3FuelTypeSectionFEnums.Unknown;
            }
            set
            {
                // This is the inverse of the getter. Unknown and any undefined enum value match no
                // case, so the stored code stays unchanged; setting Unknown after reading an
                // out-of-range code keeps that code.
                switch (value)
                {
                    case PersonnelBenefitCar3FuelTypeSectionFEnums.NA:
                        {
                            Car3FuelTypeSectionF = 0;
                            break;
                        }
                    case PersonnelBenefitCar3FuelTypeSectionFEnums.NotApplicable:
                        {
                            Car3FuelTypeSectionF = 1;
                            break;
                        }
                    case PersonnelBenefitCar3FuelTypeSectionFEnums.DieselCars:
                        {
                            Car3FuelTypeSectionF = 2;
                            break;
                        }
                    case PersonnelBenefitCar3FuelTypeSectionFEnums.AllOtherCars:
                        {
                            Car3FuelTypeSectionF = 3;
                            break;
                        }
                    case PersonnelBenefitCar3FuelTypeSectionFEnums.Electric:
                        {
                            Car3FuelTypeSectionF = 4;
                            break;
                        }
                    case PersonnelBenefitCar3FuelTypeSectionFEnums.BiFuel:
                        {
                            Car3FuelTypeSectionF = 5;
                            break;
                        }
                    case PersonnelBenefitCar3FuelTypeSectionFEnums.ConvOrOlder:
                        {
                            Car3FuelTypeSectionF = 6;
                            break;
                        }
                    case PersonnelBenefitCar3FuelTypeSectionFEnums.NoFuel:
                        {
                            Car3FuelTypeSectionF = 7;
                            break;
                        }
                }
                ;
            }
        }

        /// <summary>
        /// This label is derived only from the stored code, so it changes whenever the enum setter
        /// writes a new one.
        /// </summary>
        [DelegateDecompiler.Computed]
        [System.ComponentModel.DataAnnotations.Display(Name = "Car 3 Fuel Type (F)")]
        public virtual string Car3FuelTypeSectionFDisplayText
        {
            get
            {
                // Codes 0 and 1 both give "Not applicable", so the label cannot tell NA and
                // NotApplicable apart. Any code outside 0 to 7 gives an empty string rather than
                // "Unknown".
                if (this.Car3FuelTypeSectionF == 0)
                    return "Not applicable";
                else if (this.Car3FuelTypeSectionF == 1)
                    return "Not applicable";
                else if (this.Car3FuelTypeSectionF == 2)
                    return "Diesel cars";
                else if (this.Car3FuelTypeSectionF == 3)
                    return "All other cars";
                else if (this.Car3FuelTypeSectionF == 4)
                    return "Electric";
                else if (this.Car3FuelTypeSectionF == 5)
                    return "Bi-Fuel";
                else if (this.Car3FuelTypeSectionF == 6)
                    return "Conv or Older";
                else if (this.Car3FuelTypeSectionF == 7)
                    return "No Fuel";
                else
                    return "";
            }
        }

        public partial class PersonnelBenefitCopyRecordRequest
        {
            /// <summary>
            /// This is the record the request was created for. It is set once by the constructor
            /// and cannot be reassigned from outside.
            /// </summary>
            private Pegasus.Opera3SE.Data.OperaORM.Company.Models.PersonnelBenefit ParentEntity { get; set; }

            private Pegasus.Opera3SE.Data.OperaORM.Company.Models.PersonnelBenefit TemplateSalesAccount { get; set; }

            /// <summary>
            /// These lists start empty, so a request on which neither WithFields nor ExceptFields
            /// is called carries no field selection.
            /// </summary>
            private List<Pegasus.Opera3SE.Data.OperaORM.Company.Models.PersonnelBenefit.Fields> IncludedFields { get; set; } = new System.Collections.Generic.List<Pegasus.Opera3SE.Data.OperaORM.Company.Models.PersonnelBenefit.Fields>();

            private List<Pegasus.Opera3SE.Data.OperaORM.Company.Models.PersonnelBenefit.Fields> ExcludedFields { get; set; } = new System.Collections.Generic.List<Pegasus.Opera3SE.Data.OperaORM.Company.Models.PersonnelBenefit.Fields>();

            public PersonnelBenefitCopyRecordRequest(Pegasus.Opera3SE.Data.OperaORM.Company.Models.PersonnelBenefit entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// The signature needs at least one field. Each call replaces the included list rather
            /// than adding to it, and duplicates are kept. Returning this lets calls be chained.
            /// </summary>
            public Pegasus.Opera3SE.Data.OperaORM.Company.Models.PersonnelBenefit.PersonnelBenefitCopyRecordRequest WithFields(Pegasus.Opera3SE.Data.OperaORM.Company.Models.PersonnelBenefit.Fields field, params Pegasus.Opera3SE.Data.OperaORM.Company.Models.PersonnelBenefit.Fields[] fields)
            {
                // The params array is copied first and the required field is appended last. For
                // example, WithFields(A, B, C) stores [B, C, A].
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// This works like WithFields but fills the exclusion list. A second call discards the
            /// fields given by the first, and ExceptFields(A, B) stores [B, A].
            /// </summary>
            public Pegasus.Opera3SE.Data.OperaORM.Company.Models.PersonnelBenefit.PersonnelBenefitCopyRecordRequest ExceptFields(Pegasus.Opera3SE.Data.OperaORM.Company.Models.PersonnelBenefit.Fields field, params Pegasus.Opera3SE.Data.OperaORM.Company.Models.PersonnelBenefit.Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);

                return this;
            }
        }
    }
}
