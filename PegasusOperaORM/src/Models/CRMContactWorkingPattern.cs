/*
 * Maps one row of the dmhewpr table to an entity holding a contact link, a working pattern code, a
 * start date, audit fields and a numeric state. The constructors can fill in defaults. CRMContacts
 * loads the matching contact from the parent CompanyDatabase on first read, and PreSave writes an
 * assigned or loaded contact's ContactID back into ContactID. CopyRecord starts a fluent request:
 * WithFields and ExceptFields narrow which Fields members are copied, and Into or
 * AsCRMContactWorkingPattern does the copy. RecordStatusType converts between the stored short
 * state and RecordStatusTypes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using DelegateDecompiler;
using System.Data.Entity;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	[Table("dmhewpr")]
	public class CRMContactWorkingPattern : CoreModelClass
	{
		/// <summary>
		/// GetTableName and the static GetDatabaseTableName return the same name as the Table
		/// attribute, so all three must change together.
		/// </summary>
		public override string GetTableName()
		{
			return "dmhewpr";
		}
	
		/// <summary>
		/// Cache for the CRMContacts navigation; it is null both before loading and after a lookup
		/// that found no contact, so only __FetchedCRMContacts tells those two cases apart.
		/// </summary>
		private CRMContact __CRMContacts = null;
		/// <summary>
		/// Set once CRMContacts has been queried or assigned; it stops repeat queries and tells
		/// PreSave that the cached contact decides ContactID.
		/// </summary>
		private bool __FetchedCRMContacts = false;
		
		public static string GetDatabaseTableName()
		{
			return "dmhewpr";
		}
		public CRMContactWorkingPattern() {}
		
		/// <summary>
		/// ParentContext is stored first because CRMContacts and AsCRMContactWorkingPattern read
		/// it. Defaults run before SetNewRecordId, so anything that method assigns is applied after
		/// the defaults.
		/// </summary>
		public CRMContactWorkingPattern(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
		{
			ParentContext = parentContext;
			
			if (setDefaultValues)
				SetDefaultValues();
			
			if (setRecordNewId)
				SetNewRecordId();
		}
		
		/// <summary>
		/// Gives RecordId a JxNewId value, sets the text fields to empty strings rather than null,
		/// stamps both record dates with Now() and sets state 1, which RecordStatusType reads as
		/// Active. ContactID stays 0, and StartDate, DateCreated and DateAmended stay null.
		/// </summary>
		public void SetDefaultValues() {
			RecordId = JxNewId();
			WorkingPatternCode = "";
			TimeCreated = "";
			CreatedByID = "";
			TimeAmended = "";
			AmendedBy = "";
			Notes = "";
			RecordCreationDate = Now();
			RecordLastModifiedDate = Now();
			RecordStatus = 1;
		}

		/// <summary>
		/// An assigned or loaded contact overrides any ContactID set directly: setting ContactID =
		/// 5 and then CRMContacts to a contact whose ContactID is 9 leaves 9. If the navigation was
		/// never touched, or was set to null, ContactID is left as it is.
		/// </summary>
		internal override void PreSave(CoreContext context)
		{
			if(__FetchedCRMContacts && __CRMContacts != null)
			{
				ContactID = __CRMContacts.ContactID;
			}
		}
		
		public void SetNewRecordId()
		{
		}
		
		/// <summary>
		/// Start a copy of this record
		/// </summary>
		public CRMContactWorkingPatternCopyRecordRequest CopyRecord()
		{
			// Nothing is copied yet; the request only keeps this entity as the source until Into
			// or AsCRMContactWorkingPattern is called.
			return new CRMContactWorkingPatternCopyRecordRequest(this);
		}
		
		public class CRMContactWorkingPatternCopyRecordRequest
		{
			/// <summary>
			/// Source record whose values Into reads.
			/// </summary>
			private CRMContactWorkingPattern ParentEntity { get; set; }

			private CRMContactWorkingPattern TemplateSalesAccount { get; set; }
			
			/// <summary>
			/// Selected fields to include when copying
			/// </summary>
			private List<Fields> IncludedFields { get; set; } = new List<Fields>();
			
			/// <summary>
			/// Selected fields to exclude when copying
			/// </summary>
			private List<Fields> ExcludedFields { get; set; } = new List<Fields>();
			
			/// <summary>
			/// Copy record constructor
			/// </summary>
			public CRMContactWorkingPatternCopyRecordRequest(CRMContactWorkingPattern entity)
			{
				ParentEntity = entity;
			}
			
			/// <summary>
			/// Specify the fields to include when copying from the source
			/// </summary>
			/// <returns></returns>
			public CRMContactWorkingPatternCopyRecordRequest WithFields(Fields field, params Fields[] fields)
			{
				// Replaces any earlier include list rather than adding to it, so
				// WithFields(Notes).WithFields(StartDate) copies only StartDate. The required
				// first argument means this call always leaves at least one field in the list.
				IncludedFields = fields.ToList();
				IncludedFields.Add(field);
				
				return this;
			}
			
			/// <summary>
			/// Specify the fields to exclude when copying from the source
			/// </summary>
			/// <returns></returns>
			public CRMContactWorkingPatternCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
			{
				// Replaces any earlier exclusion list. Into checks exclusions first, so a field
				// named both here and in WithFields is not copied.
				ExcludedFields = fields.ToList();
				ExcludedFields.Add(field);
				
				return this;
			}
			
			/// <summary>
			/// Copy record into the destination argument and handle the execution of the actual copy
			/// </summary>
			public void Into(CRMContactWorkingPattern template)
			{
				// A field is copied when it is not excluded and either no include list was given
				// or the list names it. For example, WithFields(Notes,
				// StartDate).ExceptFields(Notes) copies only StartDate. RecordId,
				// RecordCreationDate, RecordLastModifiedDate and the CRMContacts navigation are
				// not in Fields, so they are never copied.
				if (!ExcludedFields.Contains(Fields.AmendedBy) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.AmendedBy)))
					template.AmendedBy = ParentEntity.AmendedBy;

				if (!ExcludedFields.Contains(Fields.ContactID) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.ContactID)))
					template.ContactID = ParentEntity.ContactID;

				if (!ExcludedFields.Contains(Fields.CreatedByID) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.CreatedByID)))
					template.CreatedByID = ParentEntity.CreatedByID;

				if (!ExcludedFields.Contains(Fields.DateAmended) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.DateAmended)))
					template.DateAmended = ParentEntity.DateAmended;

				if (!ExcludedFields.Contains(Fields.DateCreated) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.DateCreated)))
					template.DateCreated = ParentEntity.DateCreated;

				if (!ExcludedFields.Contains(Fields.Notes) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.Notes)))
					template.Notes = ParentEntity.Notes;

				if (!ExcludedFields.Contains(Fields.RecordStatus) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.RecordStatus)))
					template.RecordStatus = ParentEntity.RecordStatus;

				if (!ExcludedFields.Contains(Fields.StartDate) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.StartDate)))
					template.StartDate = ParentEntity.StartDate;

				if (!ExcludedFields.Contains(Fields.TimeAmended) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.TimeAmended)))
					template.TimeAmended = ParentEntity.TimeAmended;

				if (!ExcludedFields.Contains(Fields.TimeCreated) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.TimeCreated)))
					template.TimeCreated = ParentEntity.TimeCreated;

				if (!ExcludedFields.Contains(Fields.WorkingPatternCode) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.WorkingPatternCode)))
					template.WorkingPatternCode = ParentEntity.WorkingPatternCode;

			}
			
			public CRMContactWorkingPattern AsCRMContactWorkingPattern()
			{
				// With no parent context the target is a bare instance with no defaults applied;
				// otherwise the context supplies it. In both cases Into then overwrites only the
				// selected fields.
				var _crmcontactworkingpattern = (ParentEntity.ParentContext == null) ? new CRMContactWorkingPattern() : ((CompanyDatabase)ParentEntity.ParentContext).GetNewCRMContactWorkingPattern(false, true);
				Into(_crmcontactworkingpattern);					
				
				return _crmcontactworkingpattern;
			}
		}
		
		/// <summary>
		/// Contact ID
		/// </summary>
		[Column("contid"), Display(Name = "Contact ID"), OperaRequired(ErrorMessage = "Contact ID must be specified", DataType = OperaRequiredAttributeDataTypes.IntegerType)]
		public virtual int ContactID { get; set; }
		/// <summary>
		/// Each of these NotMapped aliases carries an error-level Obsolete attribute, so code that
		/// uses the raw column name fails to compile; they are not stored in the table.
		/// </summary>
		[NotMapped][Obsolete("Use property 'ContactID' instead.", true)]
		public virtual int _contid { get; set; } 

		/// <summary>
		/// Start Date
		/// </summary>
		[Column("hw_date"), Display(Name = "Start Date")]
		public virtual DateTime? StartDate { get; set; }
		[NotMapped][Obsolete("Use property 'StartDate' instead.", true)]
		public virtual DateTime? _hw_date { get; set; } 

		/// <summary>
		/// Working Pattern Code
		/// </summary>
		[Column("hw_code"), Display(Name = "Working Pattern Code"), OperaRequired(ErrorMessage = "Working Pattern Code must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
		public virtual string WorkingPatternCode { get; set; }
		[NotMapped][Obsolete("Use property 'WorkingPatternCode' instead.", true)]
		public virtual string _hw_code { get; set; } 

		/// <summary>
		/// Date Created
		/// </summary>
		[Column("sq_crdate"), Display(Name = "Date Created")]
		public virtual DateTime? DateCreated { get; set; }
		[NotMapped][Obsolete("Use property 'DateCreated' instead.", true)]
		public virtual DateTime? _sq_crdate { get; set; } 

		/// <summary>
		/// Time Created
		/// </summary>
		[Column("sq_crtime"), Display(Name = "Time Created")]
		public virtual string TimeCreated { get; set; }
		[NotMapped][Obsolete("Use property 'TimeCreated' instead.", true)]
		public virtual string _sq_crtime { get; set; } 

		/// <summary>
		/// Created By ID
		/// </summary>
		[Column("sq_cruser"), Display(Name = "Created By ID")]
		public virtual string CreatedByID { get; set; }
		[NotMapped][Obsolete("Use property 'CreatedByID' instead.", true)]
		public virtual string _sq_cruser { get; set; } 

		/// <summary>
		/// Date Amended
		/// </summary>
		[Column("sq_amdate"), Display(Name = "Date Amended")]
		public virtual DateTime? DateAmended { get; set; }
		[NotMapped][Obsolete("Use property 'DateAmended' instead.", true)]
		public virtual DateTime? _sq_amdate { get; set; } 

		/// <summary>
		/// Time Amended
		/// </summary>
		[Column("sq_amtime"), Display(Name = "Time Amended")]
		public virtual string TimeAmended { get; set; }
		[NotMapped][Obsolete("Use property 'TimeAmended' instead.", true)]
		public virtual string _sq_amtime { get; set; } 

		/// <summary>
		/// Amended By
		/// </summary>
		[Column("sq_amuser"), Display(Name = "Amended By")]
		public virtual string AmendedBy { get; set; }
		[NotMapped][Obsolete("Use property 'AmendedBy' instead.", true)]
		public virtual string _sq_amuser { get; set; } 

		/// <summary>
		/// Notes
		/// </summary>
		[Column("hw_memo"), Display(Name = "Notes")]
		public virtual string Notes { get; set; }
		[NotMapped][Obsolete("Use property 'Notes' instead.", true)]
		public virtual string _hw_memo { get; set; } 

		/// <summary>
		/// Date created
		/// </summary>
		[Column("datecreated"), Display(Name = "Date created"), OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordCreationDate { get; set; }
		[NotMapped][Obsolete("Use property 'RecordCreationDate' instead.", true)]
		public virtual DateTime _datecreated { get; set; } 

		/// <summary>
		/// Date modified
		/// </summary>
		[Column("datemodified"), Display(Name = "Date modified"), OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordLastModifiedDate { get; set; }
		[NotMapped][Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
		public virtual DateTime _datemodified { get; set; } 

		/// <summary>
		/// State
		/// </summary>
		[Column("state"), Display(Name = "State"), OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
		public virtual short RecordStatus { get; set; }
		[NotMapped][Obsolete("Use property 'RecordStatus' instead.", true)]
		public virtual short _state { get; set; } 

		// NOTE: Virtual Foreign Key properties must have the same name and class type (including null value state) as it's parent table's primary key to function properly in the relationship

        /// <summary>
        /// Foreign key field for dmcont to dmhewpr - CRMContacts to CRMContactWorkingPattern
		/// </summary>
		[Column("_fk_company_dmhewpr_dmcont_crmcontacts_contid"), Display(Name = "Foreign key field for dmcont to dmhewpr - CRMContacts to CRMContactWorkingPattern")]
		public virtual int? _VirtualForeignKeyForfkcompanydmhewprdmcontcrmcontactscontid { get; set; }
		[NotMapped][Obsolete("Use property '_VirtualForeignKeyForfkcompanydmhewprdmcontcrmcontactscontid' instead.", true)]
		public virtual int? __fk_company_dmhewpr_dmcont_crmcontacts_contid { get; set; }

        // Table Relationships (Active, Virtual, and Computed)

        /// <summary>
        /// Contact Details
        /// </summary>
		[Display(Name = "Contact Details")]
		public virtual CRMContact CRMContacts
		{
			get
			{
				// Loads only when nothing has been fetched or assigned yet, the virtual foreign
				// key is empty and nothing is cached. When the foreign key has a value, the getter
				// returns whatever is cached, which is null unless a contact was assigned.
				if (!__FetchedCRMContacts && !_VirtualForeignKeyForfkcompanydmhewprdmcontcrmcontactscontid.HasValue 
				    && __CRMContacts == null)
				{
				    // A ParentContext that is not a CompanyDatabase makes this cast throw an
				    // InvalidCastException.
				    var _context = (CompanyDatabase)ParentContext;
				    if (_context == null)
				    {
				        throw new Exception("Unable to obtain parent context");
				    }
				
					// FirstOrDefault returns null when no contact has this ContactID. The flag
					// below is still set, so that miss is not queried again.
					__CRMContacts = _context.CRMContacts.FirstOrDefault(p => p.ContactID == ContactID);
												
					__FetchedCRMContacts = true;
				}
			
				return __CRMContacts;
			}
			set
			{
				// Marking the navigation as fetched, even for null, stops the getter from querying
				// and makes PreSave skip the ContactID update.
				__FetchedCRMContacts = true;
				__CRMContacts = value;
			}
		}
		
		[NotMapped][Computed]
		public RecordStatusTypes RecordStatusType 
		{ 
			get
			{
				// Stored codes are 1 Active, 2 Deleted and 3 Transaction; any other value, such as
				// 0, reads as UnknownType.
				short recordactive = 1;
				short recorddeleted = 2;
				short recordtransaction = 3;
				
				if (RecordStatus                    == recordactive) 
					return RecordStatusTypes.Active;
				else if (RecordStatus               == recorddeleted) 
					return RecordStatusTypes.Deleted;
				else if (RecordStatus               == recordtransaction) 
					return RecordStatusTypes.Transaction;
				
				return RecordStatusTypes.UnknownType;
			}
			set
			{
				// Only Active and Deleted are written; assigning any other RecordStatusTypes value
				// leaves RecordStatus unchanged.
				switch (value)
				{
					case RecordStatusTypes.Active:
						RecordStatus = 1;
						break;
					case RecordStatusTypes.Deleted:
						RecordStatus = 2;
						break;
				}
			}
		}

		/// <summary>
		/// Lists the columns the copy request can select. Each member has a matching branch in
		/// Into, so a member added here needs a branch there as well.
		/// </summary>
		public enum Fields
		{
			AmendedBy,
			ContactID,
			CreatedByID,
			DateAmended,
			DateCreated,
			Notes,
			RecordStatus,
			StartDate,
			TimeAmended,
			TimeCreated,
			WorkingPatternCode,
		}

	}
}
