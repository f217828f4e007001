/*
 * Maps requisition header rows of the "drhead" table to a class whose properties carry column
 * names, display names and range or required checks, along with unmapped obsolete aliases under
 * the raw column names. New instances get their defaults and record id from the two setter
 * methods, which the context-aware constructor runs on request. CopyRecord starts a fluent
 * request: WithFields and ExceptFields choose which members of the Fields enum to copy, and Into
 * or AsPOPRequisitionHeader copies them onto another header. Computed properties convert the
 * numeric RecordStatus and OnOrder columns to and from enums and display text, using the code
 * constants at the end of the file.
 */
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
   /// <summary>
   /// The debugger shows each instance by its DocumentReference, which is an empty string straight
   /// after SetDefaultValues.
   /// </summary>
   [Table("drhead")]
   [System.Diagnostics.DebuggerDisplay("POPRequisitionHeader [DocumentReference={DocumentReference}]")]
   public class POPRequisitionHeader : CoreModelClass
   {
      #region DatabaseOperations

      /// <summary>
      /// Returns the same name as the static GetDatabaseTableName and the Table attribute, so all
      /// three must change together or instance and static callers would address different tables.
      /// </summary>
      public override string GetTableName()
      {
         return ("drhead");
      }

      public static string GetDatabaseTableName()
      {
         return ("drhead");
      }
      #endregion

      #region Setters

      /// <summary>
      /// Leaves everything at language defaults: no ParentContext, no record id, null strings,
      /// false flags and zero amounts. AsPOPRequisitionHeader falls back to this constructor when
      /// the source header has no context.
      /// </summary>
      public POPRequisitionHeader()
      {
      }

      /// <summary>
      /// The context is stored before the optional steps run, and AsPOPRequisitionHeader later
      /// reads it to create copies through that context.
      /// </summary>
      public POPRequisitionHeader(Context.CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
      {
         this.ParentContext = parentContext;

         if (setDefaultValues)
            SetDefaultValues();

         if (setRecordNewId)
            SetNewRecordId();
      }

      /// <summary>
      /// Gives every string column an empty string rather than null and stamps both record dates
      /// with Now(). Flags, OnOrder, TotalValue and the nullable dates are left alone, so a fresh
      /// header has OnOrder 0, which OnOrderEnum reads as Unknown and OnOrderDisplayText shows as
      /// "".
      /// </summary>
      public void SetDefaultValues()
      {
         DocumentReference = "";
         ForIndividual = "";
         POPPurchasingDepartmentCode = "";
         AuthorisedBy = "";
         TimeCreated = "";
         UserCreated = "";
         TimeLastAmendment = "";
         UserLastAmended = "";
         Comments = "";
         RecordCreationDate = Now();
         RecordLastModifiedDate = Now();
         // Status 1 is what RecordStatusType reads as Active.
         RecordStatus = 1;
      }
      public void SetNewRecordId()
      {
         // NewId comes from the base class. Into never copies RecordId, so a copy keeps whatever
         // id its target already had.
         RecordId = NewId();
      }

      /// <summary>
      /// Returns a builder bound to this header as the source; nothing is copied until Into or
      /// AsPOPRequisitionHeader is called.
      /// </summary>
      public POPRequisitionHeaderCopyRecordRequest CopyRecord()
      {
         return new POPRequisitionHeaderCopyRecordRequest(this);
      }

      public class POPRequisitionHeaderCopyRecordRequest
      {
         private POPRequisitionHeader ParentEntity { get; set; }
         private POPRequisitionHeader TemplateSalesAccount { get; set; }
         /// <summary>
         /// An empty include list means every field is copied; the exclude list is applied on top
         /// in either case.
         /// </summary>
         private List<Fields> IncludedFields { get; set; } = new List<Fields>();
         private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

         public POPRequisitionHeaderCopyRecordRequest(POPRequisitionHeader entity)
         {
            ParentEntity = entity;
         }

         /// <summary>
         /// Replaces any earlier include list rather than extending it. The required first
         /// parameter means the list is never empty after this call, which switches from copy-all
         /// to copy-only. For example, WithFields(Fields.Comments, Fields.TotalValue) leaves the
         /// list as [TotalValue, Comments].
         /// </summary>
         public POPRequisitionHeaderCopyRecordRequest WithFields(Fields field, params Fields[] fields)
         {
            this.IncludedFields = fields.ToList();
            this.IncludedFields.Add(field);
            return this;
         }

         /// <summary>
         /// Also replaces any earlier exclude list. Exclusion wins over inclusion in Into, so
         /// WithFields(Comments, TotalValue).ExceptFields(TotalValue) copies only Comments.
         /// </summary>
         public POPRequisitionHeaderCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
         {
            this.ExcludedFields = fields.ToList();
            this.ExcludedFields.Add(field);
            return this;
         }

         /// <summary>
         /// Makes one guarded assignment per Fields member, reading from the source and writing
         /// into the given header. A field is copied when it is not excluded and the include list
         /// is either empty or names it. RecordId, the two record dates, ParentContext and
         /// POPOrderLines have no Fields member and are never copied. A new mapped property needs
         /// both an enum member and a branch here before it takes part in copying.
         /// </summary>
         public void Into(POPRequisitionHeader template)
         {
            if (!ExcludedFields.Contains(Fields.Authorised) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Authorised)))
               template.Authorised = this.ParentEntity.Authorised;

            if (!ExcludedFields.Contains(Fields.AuthorisedBy) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AuthorisedBy)))
               template.AuthorisedBy = this.ParentEntity.AuthorisedBy;

            if (!ExcludedFields.Contains(Fields.Comments) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Comments)))
               template.Comments = this.ParentEntity.Comments;

            if (!ExcludedFields.Contains(Fields.DateAuthorised) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateAuthorised)))
               template.DateAuthorised = this.ParentEntity.DateAuthorised;

            if (!ExcludedFields.Contains(Fields.DateCreated) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateCreated)))
               template.DateCreated = this.ParentEntity.DateCreated;

            if (!ExcludedFields.Contains(Fields.DateLastAmendment) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateLastAmendment)))
               template.DateLastAmendment = this.ParentEntity.DateLastAmendment;

            if (!ExcludedFields.Contains(Fields.DateSatisfied) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateSatisfied)))
               template.DateSatisfied = this.ParentEntity.DateSatisfied;

            if (!ExcludedFields.Contains(Fields.DocumentReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DocumentReference)))
               template.DocumentReference = this.ParentEntity.DocumentReference;

            if (!ExcludedFields.Contains(Fields.ForIndividual) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ForIndividual)))
               template.ForIndividual = this.ParentEntity.ForIndividual;

            if (!ExcludedFields.Contains(Fields.OnOrder) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OnOrder)))
               template.OnOrder = this.ParentEntity.OnOrder;

            if (!ExcludedFields.Contains(Fields.POPPurchasingDepartmentCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.POPPurchasingDepartmentCode)))
               template.POPPurchasingDepartmentCode = this.ParentEntity.POPPurchasingDepartmentCode;

            if (!ExcludedFields.Contains(Fields.Printed) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Printed)))
               template.Printed = this.ParentEntity.Printed;

            if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
               template.RecordStatus = this.ParentEntity.RecordStatus;

            if (!ExcludedFields.Contains(Fields.Satisfied) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Satisfied)))
               template.Satisfied = this.ParentEntity.Satisfied;

            if (!ExcludedFields.Contains(Fields.TimeCreated) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TimeCreated)))
               template.TimeCreated = this.ParentEntity.TimeCreated;

            if (!ExcludedFields.Contains(Fields.TimeLastAmendment) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TimeLastAmendment)))
               template.TimeLastAmendment = this.ParentEntity.TimeLastAmendment;

            if (!ExcludedFields.Contains(Fields.TotalValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TotalValue)))
               template.TotalValue = this.ParentEntity.TotalValue;

            if (!ExcludedFields.Contains(Fields.UserCreated) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserCreated)))
               template.UserCreated = this.ParentEntity.UserCreated;

            if (!ExcludedFields.Contains(Fields.UserLastAmended) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserLastAmended)))
               template.UserLastAmended = this.ParentEntity.UserLastAmended;
         }

         /// <summary>
         /// When the source has a context, the target comes from that context's
         /// GetNewPOPRequisitionHeader. The cast throws if the context is not a CompanyDatabase.
         /// Without a context the bare constructor is used, so the result has no context, no record
         /// id and no values beyond what Into writes.
         /// </summary>
         public POPRequisitionHeader AsPOPRequisitionHeader()
         {
            POPRequisitionHeader tmp;

            if (this.ParentEntity.ParentContext != null)
               tmp = ((Context.CompanyDatabase)this.ParentEntity.ParentContext).GetNewPOPRequisitionHeader(false, true);
            else
               tmp = new POPRequisitionHeader();

            // Into applies the same include and exclude lists. For example,
            // ExceptFields(Fields.RecordStatus) leaves the new header with whatever status its
            // construction gave it.
            this.Into(tmp);

            return tmp;
         }
      }

      /// <summary>
      /// Has one member per copyable column property, in alphabetical order. Into tests each member
      /// by name, so the members' numeric values are never relied on here.
      /// </summary>
      public enum Fields
      {
         Authorised,
         AuthorisedBy,
         Comments,
         DateAuthorised,
         DateCreated,
         DateLastAmendment,
         DateSatisfied,
         DocumentReference,
         ForIndividual,
         OnOrder,
         POPPurchasingDepartmentCode,
         Printed,
         RecordStatus,
         Satisfied,
         TimeCreated,
         TimeLastAmendment,
         TotalValue,
         UserCreated,
         UserLastAmended
      }

      #endregion

      #region Attributes

      /// <summary>
      /// Each mapped property is followed by an unmapped alias named after its raw column. Because
      /// the Obsolete attribute has its error flag set to true, any use of an alias is a compile
      /// error that points at the mapped property.
      /// </summary>
      [Column("dh_ref"), Display(Name = "Document Reference")]
      public virtual string DocumentReference { get; set; }


      [NotMapped]
      [Obsolete("Use property 'DocumentReference' instead.", true)]
      public virtual string _dh_ref { get; set; }


      [Column("dh_authed"), Display(Name = "Authorised")]
      public virtual bool Authorised { get; set; }


      [NotMapped]
      [Obsolete("Use property 'Authorised' instead.", true)]
      public virtual bool _dh_authed { get; set; }


      [Column("dh_sfied"), Display(Name = "Satisfied")]
      public virtual bool Satisfied { get; set; }


      [NotMapped]
      [Obsolete("Use property 'Satisfied' instead.", true)]
      public virtual bool _dh_sfied { get; set; }


      /// <summary>
      /// Validation allows 0 to 9, which is wider than the four codes in
      /// POPRequisitionLineOnOrderCodes. A stored 0 or 5 therefore passes the range check but reads
      /// as Unknown in OnOrderEnum.
      /// </summary>
      [Column("dh_onorder"), Display(Name = "On Order")]
      [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
      public virtual decimal OnOrder { get; set; }


      [NotMapped]
      [Obsolete("Use property 'OnOrder' instead.", true)]
      public virtual decimal _dh_onorder { get; set; }


      [Column("dh_printed"), Display(Name = "Printed")]
      public virtual bool Printed { get; set; }


      [NotMapped]
      [Obsolete("Use property 'Printed' instead.", true)]
      public virtual bool _dh_printed { get; set; }


      [Column("dh_dnref"), Display(Name = "For Individual")]
      public virtual string ForIndividual { get; set; }


      [NotMapped]
      [Obsolete("Use property 'ForIndividual' instead.", true)]
      public virtual string _dh_dnref { get; set; }


      [Column("dh_ddref"), Display(Name = "Department")]
      public virtual string POPPurchasingDepartmentCode { get; set; }


      [NotMapped]
      [Obsolete("Use property 'POPPurchasingDepartmentCode' instead.", true)]
      public virtual string _dh_ddref { get; set; }


      [Column("dh_dnrefa"), Display(Name = "Authorised By")]
      public virtual string AuthorisedBy { get; set; }


      [NotMapped]
      [Obsolete("Use property 'AuthorisedBy' instead.", true)]
      public virtual string _dh_dnrefa { get; set; }


      /// <summary>
      /// The nullable dates stay null after SetDefaultValues, unlike RecordCreationDate and
      /// RecordLastModifiedDate, which are non-nullable and required.
      /// </summary>
      [Column("dh_autdate"), Display(Name = "Date Authorised")]
      public virtual DateTime? DateAuthorised { get; set; }


      [NotMapped]
      [Obsolete("Use property 'DateAuthorised' instead.", true)]
      public virtual DateTime? _dh_autdate { get; set; }


      [Column("dh_satdate"), Display(Name = "Date Satisfied")]
      public virtual DateTime? DateSatisfied { get; set; }


      [NotMapped]
      [Obsolete("Use property 'DateSatisfied' instead.", true)]
      public virtual DateTime? _dh_satdate { get; set; }


      /// <summary>
      /// Validation accepts values from -999999999 to 9999999999.
      /// </summary>
      [Column("dh_totval"), Display(Name = "Total Value")]
      [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
      public virtual decimal TotalValue { get; set; }


      [NotMapped]
      [Obsolete("Use property 'TotalValue' instead.", true)]
      public virtual decimal _dh_totval { get; set; }


      [Column("sq_crdate"), Display(Name = "Date Created")]
      public virtual DateTime? DateCreated { get; set; }


      [NotMapped]
      [Obsolete("Use property 'DateCreated' instead.", true)]
      public virtual DateTime? _sq_crdate { get; set; }


      /// <summary>
      /// Times are stored as strings, separately from their dates, and SetDefaultValues sets them
      /// to "".
      /// </summary>
      [Column("sq_crtime"), Display(Name = "Time Created")]
      public virtual string TimeCreated { get; set; }


      [NotMapped]
      [Obsolete("Use property 'TimeCreated' instead.", true)]
      public virtual string _sq_crtime { get; set; }


      [Column("sq_cruser"), Display(Name = "User Created")]
      public virtual string UserCreated { get; set; }


      [NotMapped]
      [Obsolete("Use property 'UserCreated' instead.", true)]
      public virtual string _sq_cruser { get; set; }


      [Column("sq_amdate"), Display(Name = "Date Last Amendment")]
      public virtual DateTime? DateLastAmendment { get; set; }


      [NotMapped]
      [Obsolete("Use property 'DateLastAmendment' instead.", true)]
      public virtual DateTime? _sq_amdate { get; set; }


      [Column("sq_amtime"), Display(Name = "Time Last Amendment")]
      public virtual string TimeLastAmendment { get; set; }


      [NotMapped]
      [Obsolete("Use property 'TimeLastAmendment' instead.", true)]
      public virtual string _sq_amtime { get; set; }


      [Column("sq_amuser"), Display(Name = "User Last Amended")]
      public virtual string UserLastAmended { get; set; }


      [NotMapped]
      [Obsolete("Use property 'UserLastAmended' instead.", true)]
      public virtual string _sq_amuser { get; set; }


      [Column("sq_memo"), Display(Name = "Comments")]
      public virtual string Comments { get; set; }


      [NotMapped]
      [Obsolete("Use property 'Comments' instead.", true)]
      public virtual string _sq_memo { get; set; }


      /// <summary>
      /// SetDefaultValues fills this in. A header built with the parameterless constructor holds
      /// DateTime.MinValue here until it is assigned.
      /// </summary>
      [Column("datecreated"), Display(Name = "Date created"), OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
      public virtual DateTime RecordCreationDate { get; set; }


      [NotMapped]
      [Obsolete("Use property 'RecordCreationDate' instead.", true)]
      public virtual DateTime _datecreated { get; set; }


      [Column("datemodified"), Display(Name = "Date modified"), OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
      public virtual DateTime RecordLastModifiedDate { get; set; }


      [NotMapped]
      [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
      public virtual DateTime _datemodified { get; set; }


      /// <summary>
      /// Raw status code: RecordStatusType reads 1, 2 and 3 as Active, Deleted and Transaction.
      /// </summary>
      [Column("state"), Display(Name = "State"), OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
      public virtual short RecordStatus { get; set; }


      [NotMapped]
      [Obsolete("Use property 'RecordStatus' instead.", true)]
      public virtual short _state { get; set; }

      #endregion
      #region Navigation Properties

        /// <summary>
        /// Not initialised here, so it is null on a new instance unless something assigns or loads
        /// it; copying never touches it.
        /// </summary>
        [Display(Name = "Collection of Order Lines")]
        public virtual ICollection<POPOrderLine> POPOrderLines { get; set; }

      #endregion
      #region Enums

      /// <summary>
      /// A typed view over RecordStatus in which any code other than 1, 2 or 3 reads as
      /// UnknownType.
      /// </summary>
      [NotMapped, Computed]
      public Core.RecordStatusTypes RecordStatusType
      {
          get
          {
              var activeType = (short)1;
              var deleteType = (short)2;
              var transType = (short)3;

              if (RecordStatus == activeType) return Core.RecordStatusTypes.Active;
              else if (RecordStatus == deleteType) return Core.RecordStatusTypes.Deleted;
              else if (RecordStatus == transType) return Core.RecordStatusTypes.Transaction;
              else return Core.RecordStatusTypes.UnknownType;
          }
          // Only Active and Deleted write a code. Setting Transaction or UnknownType leaves
          // RecordStatus unchanged, so to read back Transaction, RecordStatus must be set to 3
          // directly.
          set
          {
              switch (value)
              {
                  case Core.RecordStatusTypes.Active: RecordStatus = 1; break;
                  case Core.RecordStatusTypes.Deleted: RecordStatus = 2; break;
              }
          }
     }

      /// <summary>
      /// Maps the decimal OnOrder column to and from the enum through the shared code constants;
      /// for example, OnOrder 3 reads as PProgressed.
      /// </summary>
      [NotMapped, Computed, Display(Name = "On Order")]
      public POPRequisitionHeaderOnOrderEnums OnOrderEnum
      {
         get
         {
            if (this.OnOrder == POPRequisitionLineOnOrderCodes.Progress) return POPRequisitionHeaderOnOrderEnums.Progress;
            else if (this.OnOrder == POPRequisitionLineOnOrderCodes.Ordered) return POPRequisitionHeaderOnOrderEnums.Ordered;
            else if (this.OnOrder == POPRequisitionLineOnOrderCodes.PProgressed) return POPRequisitionHeaderOnOrderEnums.PProgressed;
            else if (this.OnOrder == POPRequisitionLineOnOrderCodes.PurchaseOrdered) return POPRequisitionHeaderOnOrderEnums.PurchaseOrdered;
            else return POPRequisitionHeaderOnOrderEnums.Unknown;
         }
         // Unknown, or any value outside the four cases, leaves OnOrder unchanged.
         set
         {
            switch (value)
            {
               case POPRequisitionHeaderOnOrderEnums.Progress: OnOrder = POPRequisitionLineOnOrderCodes.Progress; break;
               case POPRequisitionHeaderOnOrderEnums.Ordered: OnOrder = POPRequisitionLineOnOrderCodes.Ordered; break;
               case POPRequisitionHeaderOnOrderEnums.PProgressed: OnOrder = POPRequisitionLineOnOrderCodes.PProgressed; break;
               case POPRequisitionHeaderOnOrderEnums.PurchaseOrdered: OnOrder = POPRequisitionLineOnOrderCodes.PurchaseOrdered; break;
            }
         }
      }

      /// <summary>
      /// Uses the same mapping as OnOrderEnum but returns display labels. For example, OnOrder 3
      /// gives "P/Progressed", and a fresh header with OnOrder 0 gives "".
      /// </summary>
      [Computed, Display(Name = "On Order")]
      public virtual string OnOrderDisplayText
      {
         get
         {
            if (this.OnOrder == POPRequisitionLineOnOrderCodes.Progress) return "Progress";
            else if (this.OnOrder == POPRequisitionLineOnOrderCodes.Ordered) return "Ordered";
            else if (this.OnOrder == POPRequisitionLineOnOrderCodes.PProgressed) return "P/Progressed";
            else if (this.OnOrder == POPRequisitionLineOnOrderCodes.PurchaseOrdered) return "Purchase Ordered";
            else return "";
         }
      }

      #endregion
   }

   #region Constants

   /// <summary>
   /// These are decimal constants so they compare directly with the decimal OnOrder column. Decimal
   /// equality ignores scale, so a stored 2.0 still matches Ordered.
   /// </summary>
   public static class POPRequisitionLineOnOrderCodes
   {
      public const decimal Progress = 1;
      public const decimal Ordered = 2;
      public const decimal PProgressed = 3;
      public const decimal PurchaseOrdered = 4;
   }

   #endregion
}
