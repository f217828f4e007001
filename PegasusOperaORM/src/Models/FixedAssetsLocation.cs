using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
	/// <summary>
	/// Entity class <see cref="FixedAssetsLocation"/>, mapped to <b>FixedAssetsLocation</b>. <br />
	/// [O3 ORM to C# EF Code First Table] <b>floc</b> - FixedAssetsLocation
	/// </summary>
	[DebuggerDisplay("FixedAssetsLocation [LocationCode={LocationCode}, Name={Name}]")]
	[System.ComponentModel.DataAnnotations.Schema.Table("floc")]
	public class FixedAssetsLocation : Pegasus.Opera3SE.Data.OperaORM.Core.CoreModelClass
	{
        /// <summary>
        /// Must match the Table attribute on the class and GetDatabaseTableName, because all three
        /// name the same table.
        /// </summary>
        public override string GetTableName()
        {
            return "floc";
        }
        /// <summary>
        /// Static version of GetTableName, for callers that have no instance.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "floc";
        }
        /// <summary>
        /// Create a new instance of <b>FixedAssetsLocation</b>.
        /// </summary>
        public FixedAssetsLocation()
		{
		}

        /// <summary>
        /// Create a new instance of <b>FixedAssetsLocation</b> with a <b>ParentContext</b>, optionally applying default values and a new <b>RecordId</b>.
        /// </summary>
        /// <param name="parentContext">Sets the parent context.</param>
        /// <param name="setDefaultValues">Apply the model default values.</param>
        /// <param name="setRecordNewId">Assign a new <b>RecordId</b>.</param>
        public FixedAssetsLocation(Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // The context is stored even when both flags are false. AsFixedAssetsLocation later
            // uses it to decide how a copy is created.
            this.ParentContext = parentContext;

            // Defaults are applied before the new id is set. The two steps touch different
            // properties, so either flag can be used without the other.
            if (setDefaultValues) this.SetDefaultValues();
            if (setRecordNewId) this.SetNewRecordId();
        }
        /// <summary>
        /// Every string column starts as an empty string rather than null, both dates start at the
        /// same current time, and the status starts as active. RecordId is left as it was.
        /// </summary>
        public void SetDefaultValues()
        {
            this.LocationCode = "";
            this.Name = "";
            this.AddressLine1 = "";
            this.AddressLine2 = "";
            this.AddressLine3 = "";
            this.AddressLine4 = "";
            this.PostCode = "";
            this.Contact = "";
            this.Telephone = "";
            this.Facsimile = "";
            this.Key1Field = "";
            this.Key2Field = "";
            this.Key3Field = "";
            this.Key4Field = "";
            this.Memo = "";
            this.Email = "";
            // Now and NewId come from the base class, so the clock and the id scheme follow
            // CoreModelClass and are not fixed here.
            this.RecordCreationDate = this.Now();
            this.RecordLastModifiedDate = this.Now();
            // 1 is the value that RecordStatusType reads as Active.
            this.RecordStatus = 1;
        }
        /// <summary>
        /// Replaces any existing RecordId, so calling this on a loaded record gives it a different
        /// identity.
        /// </summary>
        public void SetNewRecordId()
        {
            this.RecordId = this.NewId();
        }
		/// <summary>
		/// A [<b>FixedAssetsLocation</b>] property.<br />
		/// [O3 ORM to C# EF Code First Field] <b>fl_loc</b> - Location.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Display(Name = "Location")]
		[System.ComponentModel.DataAnnotations.Schema.Column("fl_loc")]
		public virtual string LocationCode
		{
		    get;
		    set;
		}
        /// <summary>
        /// The error flag on Obsolete turns any use of this alias into a compile error. NotMapped
        /// keeps it out of the EF model, so only the named property is tied to the column.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        [System.Obsolete("Use property 'LocationCode' instead.", true)]
        public virtual string _fl_loc
        {
            get;
            set;
        }
		/// <summary>
		/// A [<b>FixedAssetsLocation</b>] property.<br />
		/// [O3 ORM to C# EF Code First Field] <b>fl_name</b> - Name.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Display(Name = "Name")]
		[System.ComponentModel.DataAnnotations.Schema.Column("fl_name")]
		public virtual string Name
		{
		    get;
		    set;
		}
        [System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        [System.Obsolete("Use property 'Name' instead.", true)]
        public virtual string _fl_name
        {
            get;
            set;
        }
		/// <summary>
		/// A [<b>FixedAssetsLocation</b>] property.<br />
		/// [O3 ORM to C# EF Code First Field] <b>fl_addr1</b> - Address Line 1.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Display(Name = "Address Line 1")]
		[System.ComponentModel.DataAnnotations.Schema.Column("fl_addr1")]
		public virtual string AddressLine1
		{
		    get;
		    set;
		}
        [System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        [System.Obsolete("Use property 'AddressLine1' instead.", true)]
        public virtual string _fl_addr1
        {
            get;
            set;
        }
		/// <summary>
		/// A [<b>FixedAssetsLocation</b>] property.<br />
		/// [O3 ORM to C# EF Code First Field] <b>fl_addr2</b> - Address Line 2.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Display(Name = "Address Line 2")]
		[System.ComponentModel.DataAnnotations.Schema.Column("fl_addr2")]
		public virtual string AddressLine2
		{
		    get;
		    set;
		}
        [System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        [System.Obsolete("Use property 'AddressLine2' instead.", true)]
        public virtual string _fl_addr2
        {
            get;
            set;
        }
		/// <summary>
		/// A [<b>FixedAssetsLocation</b>] property.<br />
		/// [O3 ORM to C# EF Code First Field] <b>fl_addr3</b> - Address Line 3.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Display(Name = "Address Line 3")]
		[System.ComponentModel.DataAnnotations.Schema.Column("fl_addr3")]
		public virtual string AddressLine3
		{
		    get;
		    set;
		}
        [System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        [System.Obsolete("Use property 'AddressLine3' instead.", true)]
        public virtual string _fl_addr3
        {
            get;
            set;
        }
		/// <summary>
		/// A [<b>FixedAssetsLocation</b>] property.<br />
		/// [O3 ORM to C# EF Code First Field] <b>fl_addr4</b> - Address Line 4.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Display(Name = "Address Line 4")]
		[System.ComponentModel.DataAnnotations.Schema.Column("fl_addr4")]
		public virtual string AddressLine4
		{
		    get;
		    set;
		}
        [System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        [System.Obsolete("Use property 'AddressLine4' instead.", true)]
        public virtual string _fl_addr4
        {
            get;
            set;
        }
		/// <summary>
		/// A [<b>FixedAssetsLocation</b>] property.<br />
		/// [O3 ORM to C# EF Code First Field] <b>fl_pstcode</b> - Post Code.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Display(Name = "Post Code")]
		[System.ComponentModel.DataAnnotations.Schema.Column("fl_pstcode")]
		public virtual string PostCode
		{
		    get;
		    set;
		}
        [System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        [System.Obsolete("Use property 'PostCode' instead.", true)]
        public virtual string _fl_pstcode
        {
            get;
            set;
        }
		/// <summary>
		/// A [<b>FixedAssetsLocation</b>] property.<br />
		/// [O3 ORM to C# EF Code First Field] <b>fl_contact</b> - Contact.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Display(Name = "Contact")]
		[System.ComponentModel.DataAnnotations.Schema.Column("fl_contact")]
		public virtual string Contact
		{
		    get;
		    set;
		}
        [System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        [System.Obsolete("Use property 'Contact' instead.", true)]
        public virtual string _fl_contact
        {
            get;
            set;
        }
		/// <summary>
		/// A [<b>FixedAssetsLocation</b>] property.<br />
		/// [O3 ORM to C# EF Code First Field] <b>fl_tel</b> - Telephone.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Display(Name = "Telephone")]
		[System.ComponentModel.DataAnnotations.Schema.Column("fl_tel")]
		public virtual string Telephone
		{
		    get;
		    set;
		}
        [System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        [System.Obsolete("Use property 'Telephone' instead.", true)]
        public virtual string _fl_tel
        {
            get;
            set;
        }
		/// <summary>
		/// A [<b>FixedAssetsLocation</b>] property.<br />
		/// [O3 ORM to C# EF Code First Field] <b>fl_faxno</b> - Facsimile.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Display(Name = "Facsimile")]
		[System.ComponentModel.DataAnnotations.Schema.Column("fl_faxno")]
		public virtual string Facsimile
		{
		    get;
		    set;
		}
        [System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        [System.Obsolete("Use property 'Facsimile' instead.", true)]
        public virtual string _fl_faxno
        {
            get;
            set;
        }
		/// <summary>
		/// A [<b>FixedAssetsLocation</b>] property.<br />
		/// [O3 ORM to C# EF Code First Field] <b>fl_key1</b> - Key 1 Field.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Display(Name = "Key 1 Field")]
		[System.ComponentModel.DataAnnotations.Schema.Column("fl_key1")]
		public virtual string Key1Field
		{
		    get;
		    set;
		}
        [System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        [System.Obsolete("Use property 'Key1Field' instead.", true)]
        public virtual string _fl_key1
        {
            get;
            set;
        }
		/// <summary>
		/// A [<b>FixedAssetsLocation</b>] property.<br />
		/// [O3 ORM to C# EF Code First Field] <b>fl_key2</b> - Key 2 Field.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Display(Name = "Key 2 Field")]
		[System.ComponentModel.DataAnnotations.Schema.Column("fl_key2")]
		public virtual string Key2Field
		{
		    get;
		    set;
		}
        [System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        [System.Obsolete("Use property 'Key2Field' instead.", true)]
        public virtual string _fl_key2
        {
            get;
            set;
        }
		/// <summary>
		/// A [<b>FixedAssetsLocation</b>] property.<br />
		/// [O3 ORM to C# EF Code First Field] <b>fl_key3</b> - Key 3 Field.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Display(Name = "Key 3 Field")]
		[System.ComponentModel.DataAnnotations.Schema.Column("fl_key3")]
		public virtual string Key3Field
		{
		    get;
		    set;
		}
        [System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        [System.Obsolete("Use property 'Key3Field' instead.", true)]
        public virtual string _fl_key3
        {
            get;
            set;
        }
		/// <summary>
		/// A [<b>FixedAssetsLocation</b>] property.<br />
		/// [O3 ORM to C# EF Code First Field] <b>fl_key4</b> - Key 4 Field.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Display(Name = "Key 4 Field")]
		[System.ComponentModel.DataAnnotations.Schema.Column("fl_key4")]
		public virtual string Key4Field
		{
		    get;
		    set;
		}
        [System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        [System.Obsolete("Use property 'Key4Field' instead.", true)]
        public virtual string _fl_key4
        {
            get;
            set;
        }
		/// <summary>
		/// A [<b>FixedAssetsLocation</b>] property.<br />
		/// [O3 ORM to C# EF Code First Field] <b>sq_memo</b> - Memo.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Display(Name = "Memo")]
		[System.ComponentModel.DataAnnotations.Schema.Column("sq_memo")]
		public virtual string Memo
		{
		    get;
		    set;
		}
        [System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        [System.Obsolete("Use property 'Memo' instead.", true)]
        public virtual string _sq_memo
        {
            get;
            set;
        }
		/// <summary>
		/// A [<b>FixedAssetsLocation</b>] property.<br />
		/// [O3 ORM to C# EF Code First Field] <b>fl_email</b> - E-Mail.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Display(Name = "E-Mail")]
		[System.ComponentModel.DataAnnotations.Schema.Column("fl_email")]
		public virtual string Email
		{
		    get;
		    set;
		}
        [System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        [System.Obsolete("Use property 'Email' instead.", true)]
        public virtual string _fl_email
        {
            get;
            set;
        }
		/// <summary>
		/// A [<b>FixedAssetsLocation</b>] property.<br />
		/// [O3 ORM to C# EF Code First Field] <b>datecreated</b> - Date created.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Display(Name = "Date created")]
        [OperaRequired(DataType = OperaRequiredAttributeDataTypes.DateType, ErrorMessage = "Date created must be specified")]
		[System.ComponentModel.DataAnnotations.Schema.Column("datecreated")]
		public virtual DateTime RecordCreationDate
		{
		    get;
		    set;
		}
        [System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        [System.Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated
        {
            get;
            set;
        }
		/// <summary>
		/// A [<b>FixedAssetsLocation</b>] property.<br />
		/// [O3 ORM to C# EF Code First Field] <b>datemodified</b> - Date modified.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Display(Name = "Date modified")]
        [OperaRequired(DataType = OperaRequiredAttributeDataTypes.DateType, ErrorMessage = "Date modified must be specified")]
		[System.ComponentModel.DataAnnotations.Schema.Column("datemodified")]
		public virtual DateTime RecordLastModifiedDate
		{
		    get;
		    set;
		}
        [System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        [System.Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified
        {
            get;
            set;
        }
		/// <summary>
		/// A [<b>FixedAssetsLocation</b>] property.<br />
		/// [O3 ORM to C# EF Code First Field] <b>state</b> - State.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Display(Name = "State")]
        [OperaRequired(DataType = OperaRequiredAttributeDataTypes.SmallIntegerType, ErrorMessage = "State must be specified")]
		[System.ComponentModel.DataAnnotations.Schema.Column("state")]
		public virtual Int16 RecordStatus
		{
		    get;
		    set;
		}
        [System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        [System.Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual Int16 _state
        {
            get;
            set;
        }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [ComputedAttribute]
        public Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes RecordStatusType
        {
            // Maps the stored small integer to RecordStatusTypes: 1 is Active, 2 is Deleted, 3 is
            // Transaction, and any other value, 0 included, is UnknownType.
            get
            {
                Int16 active = 1;
                Int16 deleted = 2;
                Int16 transaction = 3;
                if (this.RecordStatus == active) { return Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Active; }
                else if (this.RecordStatus == deleted) { return Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Deleted; }
                else if (this.RecordStatus == transaction) { return Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Transaction; }
                return Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active and Deleted change RecordStatus. Assigning Transaction or
                // UnknownType leaves the stored value as it was, so setting this property and then
                // reading it back can return a different type.
                switch (value)
                {
                    case RecordStatusTypes.Active:
                        this.RecordStatus = 1;
                        break;
                    case RecordStatusTypes.Deleted:
                        this.RecordStatus = 2;
                        break;
                }
            }
        }


        /// <summary>
        /// Create a new request to copy values from this instance.
        /// </summary>
        /// <returns>
        /// Returns an instance of <see cref="FixedAssetsLocationCopyRecordRequest">FixedAssetsLocationCopyRecordRequest</see>.
        /// </returns>
        public FixedAssetsLocationCopyRecordRequest CopyRecord()
        {
            // Returns a request bound to this instance as the source. Nothing is copied until Into
            // or AsFixedAssetsLocation is called.
            return new FixedAssetsLocationCopyRecordRequest(this);
        }

        /// <summary>
        /// Fluent copy request. The source is fixed at construction, and the included and excluded
        /// lists start empty, which means all fields are copied.
        /// </summary>
        public class FixedAssetsLocationCopyRecordRequest
        {
            /// <summary>
            /// The source of every copy. It is set once in the constructor and never reassigned.
            /// </summary>
            private FixedAssetsLocation ParentEntity { get; set; }

            private FixedAssetsLocation TemplateSalesAccount { get; set; }

            /// <summary>
            /// Both lists start empty rather than null, so Into can test them without null checks
            /// when WithFields or ExceptFields was never called.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// Instantiate a new instance of this request.
            /// </summary>
            /// <param name="entity">The <b>FixedAssetsLocation</b> instance.</param>
            public FixedAssetsLocationCopyRecordRequest(FixedAssetsLocation entity)
            {
                // The source is held by reference, so Into reads the source's values at the time
                // it runs, not when the request was created.
                this.ParentEntity = entity;
            }

            /// <summary>
            /// Include the value(s) from the specified field(s) in the copy operation.
            /// </summary>
            /// <param name="field">The first field value to include in the copy operation.</param>
            /// <param name="fields">Additional field value(s) to include in the copy operation.</param>
            /// <returns>
            /// Returns self for fluent API.
            /// </returns>
            public FixedAssetsLocationCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // Each call replaces the whole included list instead of adding to it, so only the
                // last WithFields call counts. For example, WithFields(Name) followed by
                // WithFields(Memo, Email) includes Memo, Email and Name from the second call only.
                // The required first argument means the list is never empty after a call, so the
                // copy then becomes selective.
                this.IncludedFields = fields.ToList();
                // The first field is added after the params array, so the list order differs from
                // the argument order. Into only tests membership, so the order has no effect.
                this.IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Exclude the value(s) from the specified field(s) in the copy operation.
            /// </summary>
            /// <param name="field">The first field value to exclude in the copy operation.</param>
            /// <param name="fields">Additional field value(s) to exclude in the copy operation.</param>
            /// <returns>
            /// Returns self for fluent API.
            /// </returns>
            public FixedAssetsLocationCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // Like WithFields, each call replaces the excluded list, so only the last
                // ExceptFields call counts.
                this.ExcludedFields = fields.ToList();
                this.ExcludedFields.Add(field);
                return this;
            }


            /// <summary>
            /// Execute the copy operation and store the result in the specified entity instance.
            /// </summary>
            /// <param name="template">The destination <b>FixedAssetsLocation</b> instance.</param>
            public void Into(FixedAssetsLocation template)
            {
				// A field is copied only when it is not excluded and either no fields were
				// included or this one was. Exclusion always wins, so a field named in both
				// WithFields and ExceptFields is not copied. With no WithFields or ExceptFields
				// call, all seventeen listed fields are copied. RecordId, RecordCreationDate,
				// RecordLastModifiedDate and ParentContext are never copied, so the destination
				// keeps its own id and dates.
				if (this.ExcludedFields.Contains(Fields.AddressLine1) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.AddressLine1)))
				{
					template.AddressLine1 = this.ParentEntity.AddressLine1;
				}
				if (this.ExcludedFields.Contains(Fields.AddressLine2) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.AddressLine2)))
				{
					template.AddressLine2 = this.ParentEntity.AddressLine2;
				}
				if (this.ExcludedFields.Contains(Fields.AddressLine3) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.AddressLine3)))
				{
					template.AddressLine3 = this.ParentEntity.AddressLine3;
				}
				if (this.ExcludedFields.Contains(Fields.AddressLine4) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.AddressLine4)))
				{
					template.AddressLine4 = this.ParentEntity.AddressLine4;
				}
				if (this.ExcludedFields.Contains(Fields.Contact) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Contact)))
				{
					template.Contact = this.ParentEntity.Contact;
				}
				if (this.ExcludedFields.Contains(Fields.Email) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Email)))
				{
					template.Email = this.ParentEntity.Email;
				}
				if (this.ExcludedFields.Contains(Fields.Facsimile) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Facsimile)))
				{
					template.Facsimile = this.ParentEntity.Facsimile;
				}
				if (this.ExcludedFields.Contains(Fields.Key1Field) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Key1Field)))
				{
					template.Key1Field = this.ParentEntity.Key1Field;
				}
				if (this.ExcludedFields.Contains(Fields.Key2Field) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Key2Field)))
				{
					template.Key2Field = this.ParentEntity.Key2Field;
				}
				if (this.ExcludedFields.Contains(Fields.Key3Field) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Key3Field)))
				{
					template.Key3Field = this.ParentEntity.Key3Field;
				}
				if (this.ExcludedFields.Contains(Fields.Key4Field) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Key4Field)))
				{
					template.Key4Field = this.ParentEntity.Key4Field;
				}
				if (this.ExcludedFields.Contains(Fields.LocationCode) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.LocationCode)))
				{
					template.LocationCode = this.ParentEntity.LocationCode;
				}
				if (this.ExcludedFields.Contains(Fields.Memo) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Memo)))
				{
					template.Memo = this.ParentEntity.Memo;
				}
				if (this.ExcludedFields.Contains(Fields.Name) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Name)))
				{
					template.Name = this.ParentEntity.Name;
				}
				if (this.ExcludedFields.Contains(Fields.PostCode) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.PostCode)))
				{
					template.PostCode = this.ParentEntity.PostCode;
				}
				if (this.ExcludedFields.Contains(Fields.RecordStatus) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RecordStatus)))
				{
					template.RecordStatus = this.ParentEntity.RecordStatus;
				}
				if (this.ExcludedFields.Contains(Fields.Telephone) == false && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Telephone)))
				{
					template.Telephone = this.ParentEntity.Telephone;
				}
			}


            /// <summary>
            /// Create a new copy instance of the <b>FixedAssetsLocation</b> entity based on this instance.
            /// </summary>
            /// <returns>
            /// Returns an instance of type <b>FixedAssetsLocation</b>.
            /// </returns>
            public Pegasus.Opera3SE.Data.OperaORM.Company.Models.FixedAssetsLocation AsFixedAssetsLocation()
            {
                Pegasus.Opera3SE.Data.OperaORM.Company.Models.FixedAssetsLocation template;

                // With a context, the copy is created through the company database with
                // setDefaultValues false and setRecordNewId true, so it gets a fresh RecordId but
                // no defaults. Without a context, the parameterless constructor gives no id, no
                // defaults and null strings. In both cases, fields that Into does not copy keep
                // those starting values, so the dates stay at DateTime's default.
                if (this.ParentEntity.ParentContext != null)
                {
                    template = ((CompanyDatabase)this.ParentEntity.ParentContext).GetNewFixedAssetsLocation(false, true);
                }
                else
                {
                    template = new Pegasus.Opera3SE.Data.OperaORM.Company.Models.FixedAssetsLocation();
                }

                // Uses the same include and exclude rules as a direct Into call, so a selective
                // request gives a partly filled new record.
                this.Into(template);
                return template;
            }
        }

        /// <summary>
        /// Lists only the fields that Into can copy. Adding a member here has no effect unless Into
        /// is given a matching branch, and dates and RecordId are left out on purpose so they can
        /// never be copied.
        /// </summary>
        public enum Fields
        {
			AddressLine1,
			AddressLine2,
			AddressLine3,
			AddressLine4,
			Contact,
			Email,
			Facsimile,
			Key1Field,
			Key2Field,
			Key3Field,
			Key4Field,
			LocationCode,
			Memo,
			Name,
			PostCode,
			RecordStatus,
			Telephone,
        }
    }
}
