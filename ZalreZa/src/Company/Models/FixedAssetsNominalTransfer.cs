/*
 * Maps one row of the fnoml table to an Entity Framework Core entity. It pairs nominal account and
 * cost centre codes with a date, value, reference, journal number and transfer flags. The class
 * holds values only and runs no logic when they change. Nullable value types mark columns that may
 * be NULL, while loading a NULL into a non-nullable property such as RecordCreationDate would
 * throw. RecordId is the key, named both by PrimaryKeyAttribute and by KeyAttribute.
 */
#pragma warning disable 1591

namespace ZalreZa.OData.Company.Models {
    /// <summary>
    /// Changing this string retargets every query for the type.
    /// </summary>
    [global::System.ComponentModel.DataAnnotations.Schema.TableAttribute(@"fnoml")]
    [Microsoft.EntityFrameworkCore.PrimaryKeyAttribute("RecordId")]
	public class FixedAssetsNominalTransfer {
        
        /// <summary>
        /// RecordId is an int, so keys above 2147483647 cannot be represented.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute(@"id")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = @"RecordId")]
        [global::System.ComponentModel.DataAnnotations.KeyAttribute()]
        public virtual int RecordId {
            get;
            set;
        }

        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute(@"datecreated")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = @"RecordCreationDate")]
        public virtual global::System.DateTime RecordCreationDate {
            get;
            set;
        }

        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute(@"datemodified")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = @"RecordLastModifiedDate")]
        public virtual global::System.DateTime RecordLastModifiedDate {
            get;
            set;
        }

        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute(@"state")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = @"RecordStatus")]
        public virtual short RecordStatus {
            get;
            set;
        }

        /// <summary>
        /// The account and cost centre codes are separate strings with no relation declared in this
        /// class, so this mapping does not enforce any link to other tables.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute(@"fx_nacnt")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = @"NominalAccountCode")]
        public virtual string NominalAccountCode {
            get;
            set;
        }

        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute(@"fx_ncntr")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = @"CostCentreCode")]
        public virtual string CostCentreCode {
            get;
            set;
        }

        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute(@"fx_date")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = @"Date")]
        public virtual global::System.Nullable<global::System.DateTime> Date {
            get;
            set;
        }

        /// <summary>
        /// Decimal keeps base-10 amounts exact, so 0.1 + 0.2 equals 0.3. Nullability lets a row
        /// with no value load as null. With the + operator a null operand makes the result null,
        /// while Enumerable.Sum over decimal? skips nulls.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute(@"fx_value")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = @"Value")]
        public virtual global::System.Nullable<decimal> Value {
            get;
            set;
        }

        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute(@"fx_tref")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = @"Reference")]
        public virtual string Reference {
            get;
            set;
        }

        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute(@"fx_comment")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = @"Comments")]
        public virtual string Comments {
            get;
            set;
        }

        /// <summary>
        /// Transferred is a string, not a bool, so checks against it compare text. Its display
        /// companion below maps to a separate column and is not derived from it inside this class.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute(@"fx_done")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = @"Transferred")]
        public virtual string Transferred {
            get;
            set;
        }

        /// <summary>
        /// This property is read from its own column like any other. Setting Transferred on an
        /// entity does not update TransferredDisplayText in memory.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute(@"_Calculation_enumdisplay_fnoml_TransferredDisplayText")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = @"TransferredDisplayText")]
        public virtual string TransferredDisplayText {
            get;
            set;
        }

        /// <summary>
        /// A bool? has three states: true, false and null. A test such as == true treats null the
        /// same as false.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute(@"fx_bsacc")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = @"BalanceSheetAccnt")]
        public virtual global::System.Nullable<bool> BalanceSheetAccnt {
            get;
            set;
        }

        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute(@"fx_nlpdate")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = @"NominalLedgerPostingDate")]
        public virtual global::System.Nullable<global::System.DateTime> NominalLedgerPostingDate {
            get;
            set;
        }

        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute(@"fx_project")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = @"NominalProject")]
        public virtual string NominalProject {
            get;
            set;
        }

        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute(@"fx_job")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = @"NominalDepartment")]
        public virtual string NominalDepartment {
            get;
            set;
        }

        /// <summary>
        /// UniqueId is a string with no unique or key attribute, so EF Core does not use it for
        /// identity. RecordId remains the only key.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute(@"fx_unique")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = @"UniqueId")]
        public virtual string UniqueId {
            get;
            set;
        }

        /// <summary>
        /// Stored as decimal? rather than an integer type, so a journal number read here can carry
        /// a fractional part or be null.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute(@"fx_jrnl")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = @"JournalNumber")]
        public virtual global::System.Nullable<decimal> JournalNumber {
            get;
            set;
        }

    }
}
#pragma warning restore 1591
