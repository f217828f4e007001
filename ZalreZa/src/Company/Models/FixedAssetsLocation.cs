/*
 * Maps one row of the floc table to an Entity Framework Core entity. Each property is bound to an
 * fl_-prefixed column, apart from the shared id, datecreated, datemodified, state and sq_memo
 * columns. The class has no behaviour, so data moves only between the database and code that reads
 * or sets these properties. RecordId is the key, declared both at class level and on the property.
 * Every property is virtual, so EF Core proxies can override them when a context enables proxies.
 */
#pragma warning disable 1591

namespace ZalreZa.OData.Company.Models {
    /// <summary>
    /// EF Core resolves the table by this string, not by the class name.
    /// </summary>
    [global::System.ComponentModel.DataAnnotations.Schema.TableAttribute(@"floc")]
    [Microsoft.EntityFrameworkCore.PrimaryKeyAttribute("RecordId")]
	public class FixedAssetsLocation {
        
        /// <summary>
        /// Both PrimaryKeyAttribute and KeyAttribute name this property. Renaming it means updating
        /// the string in the class attribute too, or model building cannot find the named key
        /// property.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute(@"id")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = @"RecordId")]
        [global::System.ComponentModel.DataAnnotations.KeyAttribute()]
        public virtual int RecordId {
            get;
            set;
        }

        /// <summary>
        /// The four record columns have the same names and types as those in the insurance-company
        /// model, so both types can be handled alike for these fields.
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
        /// Stored as a short, so a status value must fit in -32768 to 32767.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute(@"state")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = @"RecordStatus")]
        public virtual short RecordStatus {
            get;
            set;
        }

        /// <summary>
        /// LocationCode is a plain string column, not the key. Nothing here enforces uniqueness, so
        /// as far as this class is concerned two rows may share a code.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute(@"fl_loc")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = @"LocationCode")]
        public virtual string LocationCode {
            get;
            set;
        }

        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute(@"fl_name")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = @"Name")]
        public virtual string Name {
            get;
            set;
        }

        /// <summary>
        /// Address lines one to four map to separate columns, so whoever reads them assembles the
        /// full address. Each line may be null independently.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute(@"fl_addr1")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = @"AddressLine1")]
        public virtual string AddressLine1 {
            get;
            set;
        }

        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute(@"fl_addr2")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = @"AddressLine2")]
        public virtual string AddressLine2 {
            get;
            set;
        }

        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute(@"fl_addr3")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = @"AddressLine3")]
        public virtual string AddressLine3 {
            get;
            set;
        }

        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute(@"fl_addr4")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = @"AddressLine4")]
        public virtual string AddressLine4 {
            get;
            set;
        }

        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute(@"fl_pstcode")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = @"PostCode")]
        public virtual string PostCode {
            get;
            set;
        }

        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute(@"fl_contact")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = @"Contact")]
        public virtual string Contact {
            get;
            set;
        }

        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute(@"fl_tel")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = @"Telephone")]
        public virtual string Telephone {
            get;
            set;
        }

        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute(@"fl_faxno")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = @"Facsimile")]
        public virtual string Facsimile {
            get;
            set;
        }

        /// <summary>
        /// The four key fields are string columns fl_key1 to fl_key4 with no key attribute. Despite
        /// their names, EF Core does not treat them as part of the primary key.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute(@"fl_key1")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = @"Key1Field")]
        public virtual string Key1Field {
            get;
            set;
        }

        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute(@"fl_key2")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = @"Key2Field")]
        public virtual string Key2Field {
            get;
            set;
        }

        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute(@"fl_key3")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = @"Key3Field")]
        public virtual string Key3Field {
            get;
            set;
        }

        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute(@"fl_key4")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = @"Key4Field")]
        public virtual string Key4Field {
            get;
            set;
        }

        /// <summary>
        /// Memo maps to sq_memo, the same column name used by the insurance-company model. Every
        /// other location-specific column here uses the fl_ prefix.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute(@"sq_memo")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = @"Memo")]
        public virtual string Memo {
            get;
            set;
        }

        /// <summary>
        /// Email is the last mapped property. Unlike the insurance-company model, this type has no
        /// web page column.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute(@"fl_email")]
        [global::System.ComponentModel.DataAnnotations.DisplayAttribute(Name = @"Email")]
        public virtual string Email {
            get;
            set;
        }

    }
}
#pragma warning restore 1591
