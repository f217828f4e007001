using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using Pegasus.Opera3SE.Data.OperaORM.System.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using DelegateDecompiler;
using System;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;
using System.Linq;


namespace Pegasus.Opera3SE.Data.OperaORM.System.Models
{
      /// <summary>
      /// System User's Favourites
      /// </summary>
      [Table("seqfaves")]
      [DebuggerDisplay("SystemUserFavourite [UserId={UserId}, FavouritesGroupId={FavouritesGroupId}, CommandIdExe={CommandIdExe}]")]
      public class SystemUserFavourite : CoreModelClass
      {
            /// <summary>
            /// Returns the same table name as the Table attribute and GetDatabaseTableName, so all
            /// three must be changed together if the table is renamed.
            /// </summary>
            public override string GetTableName()
            {
                  return "seqfaves";
            }
            /// <summary>
            /// Static form of the table name, for callers that have no instance. It must stay equal
            /// to the Table attribute.
            /// </summary>
            public static string GetDatabaseTableName()
            {
                  return "seqfaves";
            }

            /// <summary>
            /// Parameterless constructor used for materialised rows and for templates built without
            /// a context. It sets no defaults, no RecordId and no ParentContext.
            /// </summary>
            public SystemUserFavourite()
            {

            }
            /// <summary>
            /// Stores the owning context first so that SetDefaultValues and SetNewRecordId run with
            /// it already assigned. Defaults are applied before the id is generated, so
            /// SetDefaultValues never overwrites RecordId.
            /// </summary>
            public SystemUserFavourite(SystemDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
            {
                  ParentContext = parentContext;
                  if ((setDefaultValues))
                        SetDefaultValues();
                  if ((setRecordNewId))
                        SetNewRecordId();
            }

            /// <summary>
            /// Sets default values: empty strings, current dates and an active state.
            /// </summary>
            public void SetDefaultValues()
            {
                  // Strings start empty rather than null, so a new favourite can be saved and
                  // compared without null checks on these columns.
                  UserId = "";
                  FavouritesGroupId = "";
                  CommandIdExe = "";
                  CaptionToUseInFavourites = "";
                  PathToImageFile = "";
                  // The system id default keeps its leading space. Any code that matches on this
                  // value must use the exact string.
                  SystemId = " 0";
                  // Creation and modification dates both come from Now(), so they satisfy the
                  // OperaRequired date rules on a fresh record. They come from two separate calls.
                  RecordCreationDate = Now();
                  RecordLastModifiedDate = Now();
                  // Status 1 is the value that RecordStatusType reads back as Active.
                  RecordStatus = (short)1;
            }
            /// <summary>
            /// Generates a new id for the RecordId field and assigns it - call this method before you persist an entity for the first time
            /// </summary>
            public void SetNewRecordId()
            {
                  // Replaces any existing RecordId. Calling this on a record that is already
                  // stored would give it a different key.
                  RecordId = NewId();
            }

            /// <summary>
            /// Returns a 'Template' instance of this class - this allows you to create calls to replicate the existing data OR create a template from 
            /// which you wish to create a new entity
            /// </summary>
            public SystemUserFavouriteCopyRecordRequest CopyRecord()
            {
                  // Each call returns a new request with empty include and exclude lists, so by
                  // default every copyable field is copied.
                  return new SystemUserFavouriteCopyRecordRequest(this);
            }
            [Column("fav_user")]
            [Display(Name = "User ID")]
            public virtual string UserId
            {
                  get; set;
            }

            [NotMapped]
            [Obsolete("Use property 'UserId' instead.", true)]
            public virtual string _fav_user { get; set; }
            [Column("fav_group")]
            [Display(Name = "Favourites group ID")]
            public virtual string FavouritesGroupId
            {
                  get; set;
            }

            [NotMapped]
            [Obsolete("Use property 'FavouritesGroupId' instead.", true)]
            public virtual string _fav_group { get; set; }
            [Column("fav_command")]
            [Display(Name = "Command ID / EXE")]
            public virtual string CommandIdExe
            {
                  get; set;
            }

            [NotMapped]
            [Obsolete("Use property 'CommandIdExe' instead.", true)]
            public virtual string _fav_command { get; set; }
            [Column("fav_caption")]
            [Display(Name = "Caption to use in favourites")]
            public virtual string CaptionToUseInFavourites
            {
                  get; set;
            }

            [NotMapped]
            [Obsolete("Use property 'CaptionToUseInFavourites' instead.", true)]
            public virtual string _fav_caption { get; set; }
            [Column("fav_image")]
            [Display(Name = "Path to image file")]
            public virtual string PathToImageFile
            {
                  get; set;
            }

            [NotMapped]
            [Obsolete("Use property 'PathToImageFile' instead.", true)]
            public virtual string _fav_image { get; set; }
            [Column("fav_gord")]
            [Display(Name = "Group Order")]
            [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
            public virtual decimal GroupOrder
            {
                  get; set;
            }

            [NotMapped]
            [Obsolete("Use property 'GroupOrder' instead.", true)]
            public virtual decimal _fav_gord { get; set; }
            [Column("fav_iord")]
            [Display(Name = "Item Order")]
            [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
            public virtual decimal ItemOrder
            {
                  get; set;
            }

            [NotMapped]
            [Obsolete("Use property 'ItemOrder' instead.", true)]
            public virtual decimal _fav_iord { get; set; }
            [Column("sysid")]
            [Display(Name = "System ID")]
            public virtual string SystemId
            {
                  get; set;
            }

            [NotMapped]
            [Obsolete("Use property 'SystemId' instead.", true)]
            public virtual string _sysid { get; set; }
            [Column("datecreated")]
            [Display(Name = "Date created")]
            [OperaRequired(DataType = OperaRequiredAttributeDataTypes.DateType, ErrorMessage = "Date created must be specified")]
            public virtual DateTime RecordCreationDate
            {
                  get; set;
            }

            [NotMapped]
            [Obsolete("Use property 'RecordCreationDate' instead.", true)]
            public virtual DateTime _datecreated { get; set; }
            [Column("datemodified")]
            [Display(Name = "Date modified")]
            [OperaRequired(DataType = OperaRequiredAttributeDataTypes.DateType, ErrorMessage = "Date modified must be specified")]
            public virtual DateTime RecordLastModifiedDate
            {
                  get; set;
            }

            [NotMapped]
            [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
            public virtual DateTime _datemodified { get; set; }
            [Column("state")]
            [Display(Name = "State")]
            [OperaRequired(DataType = OperaRequiredAttributeDataTypes.SmallIntegerType, ErrorMessage = "State must be specified")]
            public virtual short RecordStatus
            {
                  get; set;
            }

            [NotMapped]
            [Obsolete("Use property 'RecordStatus' instead.", true)]
            public virtual short _state { get; set; }

            [NotMapped]
            [Computed]
            public RecordStatusTypes RecordStatusType
            {
                  get
                  {
                        // Local values 1, 2 and 3 match the numbers SetDefaultValues and the
                        // setter write. Any other stored value reads back as UnknownType.
                        short Active = 1;
                        short Deleted = 2;
                        short Transaction = 3;
                        if (RecordStatus == Active) return RecordStatusTypes.Active;
                        else if (RecordStatus == Deleted) return RecordStatusTypes.Deleted;
                        else if (RecordStatus == Transaction) return RecordStatusTypes.Transaction;
                        else return RecordStatusTypes.UnknownType;
                  }
                  set
                  {
                        // Only Active and Deleted change RecordStatus. Assigning Transaction or
                        // UnknownType leaves the stored value as it was.
                        switch (value)
                        {
                              case RecordStatusTypes.Active:
                                    RecordStatus = (short)1;
                                    break;
                              case RecordStatusTypes.Deleted:
                                    RecordStatus = (short)2;
                                    break;
                        }
                  }
            }
            /// <summary>
            /// Fluent copy request. It reads from the entity it was created on and writes into a
            /// target chosen later by Into or AsSystemUserFavourite.
            /// </summary>
            public class SystemUserFavouriteCopyRecordRequest
            {
                  private SystemUserFavourite ParentEntity { get; set; }
                  private SystemUserFavourite TemplateSalesAccount { get; set; }
                  private List<Fields> IncludedFields { get; set; } = new List<Fields>();
                  private List<Fields> ExcludedFields { get; set; } = new List<Fields>();
                  public SystemUserFavouriteCopyRecordRequest(SystemUserFavourite entity)
                  {
                        ParentEntity = entity;
                  }
                  /// <summary>
                  /// When using this method, ONLY the specified fields are copied from the source entity - all other fields are left unchanged on the target entity
                  /// </summary>
                  public SystemUserFavouriteCopyRecordRequest WithFields(Fields field, params Fields[] fields)
                  {
                        // Replaces any previous include list instead of adding to it, so only the
                        // last WithFields call counts. At least one field is always required by
                        // the signature, so the list is never empty after this call.
                        IncludedFields = fields.ToList();
                        IncludedFields.Add(field);
                        return this;
                  }

                  /// <summary>
                  /// When using this method, all the fields that make up this entity are copied from the source entity to the target, EXCEPT the specified fields explicitly excluded
                  /// </summary>
                  public SystemUserFavouriteCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
                  {
                        // Replaces any previous exclude list, so only the last ExceptFields call
                        // counts. If a field is in both lists, the exclusion wins in Into.
                        ExcludedFields = fields.ToList();
                        ExcludedFields.Add(field);
                        return this;
                  }

                  /// <summary>
                  /// Copies all fields from this entity to the specified target entity
                  /// </summary>
                  public void Into(SystemUserFavourite template)
                  {
                        // Each field is copied when it is not excluded and either no include list
                        // was given or the field is in it. For example, WithFields(UserId)
                        // followed by ExceptFields(UserId) copies nothing. RecordId,
                        // RecordCreationDate and RecordLastModifiedDate are never copied, so the
                        // target keeps its own key and dates.
                        if (!ExcludedFields.Contains(Fields.CaptionToUseInFavourites) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CaptionToUseInFavourites)))
                              template.CaptionToUseInFavourites = ParentEntity.CaptionToUseInFavourites;
                        if (!ExcludedFields.Contains(Fields.CommandIdExe) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CommandIdExe)))
                              template.CommandIdExe = ParentEntity.CommandIdExe;
                        if (!ExcludedFields.Contains(Fields.FavouritesGroupId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FavouritesGroupId)))
                              template.FavouritesGroupId = ParentEntity.FavouritesGroupId;
                        // Decimal orders are copied as they are. The target is not revalidated
                        // against the -99 to 999 range here.
                        if (!ExcludedFields.Contains(Fields.GroupOrder) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.GroupOrder)))
                              template.GroupOrder = ParentEntity.GroupOrder;
                        if (!ExcludedFields.Contains(Fields.ItemOrder) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ItemOrder)))
                              template.ItemOrder = ParentEntity.ItemOrder;
                        if (!ExcludedFields.Contains(Fields.PathToImageFile) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PathToImageFile)))
                              template.PathToImageFile = ParentEntity.PathToImageFile;
                        // Copies the raw short. An unknown status on the source is carried over
                        // unchanged.
                        if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                              template.RecordStatus = ParentEntity.RecordStatus;
                        if (!ExcludedFields.Contains(Fields.SystemId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SystemId)))
                              template.SystemId = ParentEntity.SystemId;
                        if (!ExcludedFields.Contains(Fields.UserId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserId)))
                              template.UserId = ParentEntity.UserId;

                  }

                  /// <summary>
                  /// Creates a UnTracked (new) SystemUserFavourite entity from the fields contained within this entity 
                  /// </summary>
                  public SystemUserFavourite AsSystemUserFavourite()
                  {
                        SystemUserFavourite TemplateEntity;
                        // With a context, the new entity gets a fresh RecordId but no defaults,
                        // because the call passes false for defaults and true for the id. Without
                        // a context, the plain constructor gives neither, so fields that are not
                        // copied stay at their CLR defaults.
                        if (ParentEntity.ParentContext != null)
                              TemplateEntity = ((SystemDatabase)ParentEntity.ParentContext).GetNewSystemUserFavourite(false, true);
                        else
                              TemplateEntity = new SystemUserFavourite();
                        // Copying after creation means that copied fields overwrite whatever the
                        // factory set. Fields that are not selected keep the factory values.
                        Into(TemplateEntity);
                        return TemplateEntity;
                  }
            }
            /// <summary>
            /// Field selectors for copy requests. Only members checked in Into have any effect, and
            /// the numbers are not tied to column order.
            /// </summary>
            public enum Fields
            {
                  /// <summary>
                  /// <para>
                  /// Indicates that the entity field property named CaptionToUseInFavourites is involved in an operation
                  /// </para>
                  /// </summary>
                  CaptionToUseInFavourites = 0
                  ,
                  /// <summary>
                  /// <para>
                  /// Indicates that the entity field property named CommandIdExe is involved in an operation
                  /// </para>
                  /// </summary>
                  CommandIdExe = 1
                  ,
                  /// <summary>
                  /// <para>
                  /// Indicates that the entity field property named FavouritesGroupId is involved in an operation
                  /// </para>
                  /// </summary>
                  FavouritesGroupId = 2
                  ,
                  /// <summary>
                  /// <para>
                  /// Indicates that the entity field property named GroupOrder is involved in an operation
                  /// </para>
                  /// </summary>
                  GroupOrder = 3
                  ,
                  /// <summary>
                  /// <para>
                  /// Indicates that the entity field property named ItemOrder is involved in an operation
                  /// </para>
                  /// </summary>
                  ItemOrder = 4
                  ,
                  /// <summary>
                  /// <para>
                  /// Indicates that the entity field property named PathToImageFile is involved in an operation
                  /// </para>
                  /// </summary>
                  PathToImageFile = 5
                  ,
                  /// <summary>
                  /// <para>
                  /// Indicates that the entity field property named RecordStatus is involved in an operation
                  /// </para>
                  /// </summary>
                  RecordStatus = 6
                  ,
                  /// <summary>
                  /// <para>
                  /// Indicates that the entity field property named SystemId is involved in an operation
                  /// </para>
                  /// </summary>
                  SystemId = 7
                  ,
                  /// <summary>
                  /// <para>
                  /// Indicates that the entity field property named UserId is involved in an operation
                  /// </para>
                  /// </summary>
                  UserId = 8
                  
            }
      }
}
