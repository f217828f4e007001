#pragma warning disable 1591

namespace ZalreZa.OData.Company.Models {
    /// <summary>
    /// EF Core queries the table named by this string, not by the class name, so changing it points
    /// every query for this type at a different table.
    /// </summary>
    [global::System.ComponentModel.DataAnnotations.Schema.TableAttribute(@"finsr")]
    [Microsoft.EntityFrameworkCore.PrimaryKeyAttribute("RecordId")]
	public class FixedAssetsInsuranceCompany {
        
        /// <summary>
        /// Property names differ from column names throughout. LINQ queries use the property name
        /// while generated SQL uses the quoted column. DisplayAttribute repeats the property name
        /// for any consumer that reads display metadata.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute(@"id")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = @"RecordId")]
        [global::System.ComponentModel.DataAnnotations.KeyAttribute()]
        public virtual int RecordId {
            get;
            set;
        }

        /// <summary>
        /// This is a non-nullable DateTime, so materializing a row where this column is NULL would
        /// throw. A new entity left unset carries DateTime.MinValue.
        /// </summary>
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

        /// <summary>
        /// Stored as a 16-bit short, so values range from -32768 to 32767. Nothing in this class
        /// restricts them further.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute(@"state")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = @"RecordStatus")]
        public virtual short RecordStatus {
            get;
            set;
        }

        /// <summary>
        /// String properties here carry no Required or length attribute. EF Core therefore treats
        /// them as optional and may read or write null.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute(@"fi_insr")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = @"InsuranceCode")]
        public virtual string InsuranceCode {
            get;
            set;
        }

        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute(@"fi_name")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = @"Company")]
        public virtual string Company {
            get;
            set;
        }

        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute(@"fi_addr1")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = @"AddressLine1")]
        public virtual string AddressLine1 {
            get;
            set;
        }

        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute(@"fi_addr2")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = @"AddressLine2")]
        public virtual string AddressLine2 {
            get;
            set;
        }

        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute(@"fi_addr3")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = @"AddressLine3")]
        public virtual string AddressLine3 {
            get;
            set;
        }

        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute(@"fi_addr4")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = @"AddressLine4")]
        public virtual string AddressLine4 {
            get;
            set;
        }

        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute(@"fi_pstcode")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = @"PostCode")]
        public virtual string PostCode {
            get;
            set;
        }

        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute(@"fi_contact")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = @"Contact")]
        public virtual string Contact {
            get;
            set;
        }

        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute(@"fi_tel")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = @"Telephone")]
        public virtual string Telephone {
            get;
            set;
        }

        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute(@"fi_faxno")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = @"Facsimile")]
        public virtual string Facsimile {
            get;
            set;
        }

        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute(@"fi_policy")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = @"PolicyNumber")]
        public virtual string PolicyNumber {
            get;
            set;
        }

        /// <summary>
        /// Nullable, so a row with no start date loads as null rather than failing. This class puts
        /// no ordering check between StartDate and RenewalDate.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute(@"fi_start")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = @"StartDate")]
        public virtual global::System.Nullable<global::System.DateTime> StartDate {
            get;
            set;
        }

        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute(@"fi_renewal")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = @"RenewalDate")]
        public virtual global::System.Nullable<global::System.DateTime> RenewalDate {
            get;
            set;
        }

        /// <summary>
        /// This column uses the sq_ prefix while its neighbours use fi_, so a pattern-based rename
        /// of columns would miss it. The same sq_memo name appears in the location model.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute(@"sq_memo")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = @"Memo")]
        public virtual string Memo {
            get;
            set;
        }

        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute(@"fi_email")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = @"Email")]
        public virtual string Email {
            get;
            set;
        }

        /// <summary>
        /// This is the last mapped column. Adding a column to the table needs a matching property
        /// with its own ColumnAttribute, or EF Core will not select it.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute(@"fi_wwwpage")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = @"WebPage")]
        public virtual string WebPage {
            get;
            set;
        }

    }
}
#pragma warning restore 1591
