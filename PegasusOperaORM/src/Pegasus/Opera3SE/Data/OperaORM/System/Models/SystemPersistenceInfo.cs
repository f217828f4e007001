using System.ComponentModel.DataAnnotations.Schema;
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
      /// Persistence between user sessions
      /// </summary>
      [Table("seqforms")]

      public class SystemPersistenceInfo : CoreModelClass
      {
            /// <summary>
            /// Must match the Table attribute and GetDatabaseTableName.
            /// </summary>
            public override string GetTableName()
            {
                  return "seqforms";
            }
            /// <summary>
            /// Static form of the table name, for callers that have no instance. It must stay equal
            /// to the Table attribute.
            /// </summary>
            public static string GetDatabaseTableName()
            {
                  return "seqforms";
            }

            /// <summary>
            /// Parameterless constructor used for materialised rows and for templates built without
            /// a context. It leaves every field at its CLR default and sets no RecordId.
            /// </summary>
            public SystemPersistenceInfo()
            {

            }
            /// <summary>
            /// The context is assigned before the defaults and the id are set. Defaults run before
            /// the id, so the generated RecordId is never overwritten by SetDefaultValues.
            /// </summary>
            public SystemPersistenceInfo(SystemDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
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
                  // Only the string columns and the audit fields are given defaults. Positions,
                  // sizes and the dock value stay 0, and DatetimeResourceLastUsed stays null.
                  UserId = "";
                  ResourceId = "";
                  MiscInformation = "";
                  // The system id default keeps its leading space. Code matching on it must use
                  // the exact string.
                  SystemId = " 0";
                  // Both dates come from separate Now() calls so that the OperaRequired date
                  // checks pass on a new record.
                  RecordCreationDate = Now();
                  RecordLastModifiedDate = Now();
                  // Status 1 reads back as Active through RecordStatusType.
                  RecordStatus = (short)1;
            }
            /// <summary>
            /// Generates a new id for the RecordId field and assigns it - call this method before you persist an entity for the first time
            /// </summary>
            public void SetNewRecordId()
            {
                  // Overwrites any existing RecordId. Calling this on a record that is already
                  // stored would change its key.
                  RecordId = NewId();
            }

            /// <summary>
            /// Returns a 'Template' instance of this class - this allows you to create calls to replicate the existing data OR create a template from 
            /// which you wish to create a new entity
            /// </summary>
            public SystemPersistenceInfoCopyRecordRequest CopyRecord()
            {
                  // Each call starts a new request with empty lists, so by default every copyable
                  // field is copied.
                  return new SystemPersistenceInfoCopyRecordRequest(this);
            }
            [Column("per_user")]
            [Display(Name = "User ID")]
            public virtual string UserId
            {
                  get; set;
            }

            [NotMapped]
            [Obsolete("Use property 'UserId' instead.", true)]
            public virtual string _per_user { get; set; }
            [Column("per_resourceid")]
            [Display(Name = "Resource ID")]
            public virtual string ResourceId
            {
                  get; set;
            }

            [NotMapped]
            [Obsolete("Use property 'ResourceId' instead.", true)]
            public virtual string _per_resourceid { get; set; }
            [Column("per_top")]
            [Display(Name = "Item Y pos")]
            [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
            public virtual decimal ItemYPos
            {
                  get; set;
            }

            [NotMapped]
            [Obsolete("Use property 'ItemYPos' instead.", true)]
            public virtual decimal _per_top { get; set; }
            [Column("per_left")]
            [Display(Name = "Item X pos")]
            [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
            public virtual decimal ItemXPos
            {
                  get; set;
            }

            [NotMapped]
            [Obsolete("Use property 'ItemXPos' instead.", true)]
            public virtual decimal _per_left { get; set; }
            [Column("per_height")]
            [Display(Name = "Item height")]
            [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
            public virtual decimal ItemHeight
            {
                  get; set;
            }

            [NotMapped]
            [Obsolete("Use property 'ItemHeight' instead.", true)]
            public virtual decimal _per_height { get; set; }
            [Column("per_width")]
            [Display(Name = "Item width")]
            [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
            public virtual decimal ItemWidth
            {
                  get; set;
            }

            [NotMapped]
            [Obsolete("Use property 'ItemWidth' instead.", true)]
            public virtual decimal _per_width { get; set; }
            [Column("per_dockpos")]
            [Display(Name = "Dock position (for toolbars)")]
            [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
            public virtual decimal DockPositionForToolbars
            {
                  get; set;
            }

            [NotMapped]
            [Obsolete("Use property 'DockPositionForToolbars' instead.", true)]
            public virtual decimal _per_dockpos { get; set; }
            [Column("per_cargo")]
            [Display(Name = "Misc information")]
            public virtual string MiscInformation
            {
                  get; set;
            }

            [NotMapped]
            [Obsolete("Use property 'MiscInformation' instead.", true)]
            public virtual string _per_cargo { get; set; }
            [Column("lastused")]
            [Display(Name = "Datetime resource last used")]
            public virtual DateTime? DatetimeResourceLastUsed
            {
                  get; set;
            }

            [NotMapped]
            [Obsolete("Use property 'DatetimeResourceLastUsed' instead.", true)]
            public virtual DateTime? _lastused { get; set; }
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
                        // 1, 2 and 3 map to Active, Deleted and Transaction. Any other stored
                        // value reads as UnknownType.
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
                        // Only Active and Deleted are written. Assigning Transaction or
                        // UnknownType leaves RecordStatus unchanged, so reading the value back may
                        // not return what was assigned.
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
            /// Fluent copy request built from one entity. Nothing is written until Into or
            /// AsSystemPersistenceInfo is called.
            /// </summary>
            public class SystemPersistenceInfoCopyRecordRequest
            {
                  private SystemPersistenceInfo ParentEntity { get; set; }
                  private SystemPersistenceInfo TemplateSalesAccount { get; set; }
                  private List<Fields> IncludedFields { get; set; } = new List<Fields>();
                  private List<Fields> ExcludedFields { get; set; } = new List<Fields>();
                  public SystemPersistenceInfoCopyRecordRequest(SystemPersistenceInfo entity)
                  {
                        ParentEntity = entity;
                  }
                  /// <summary>
                  /// When using this method, ONLY the specified fields are copied from the source entity - all other fields are left unchanged on the target entity
                  /// </summary>
                  public SystemPersistenceInfoCopyRecordRequest WithFields(Fields field, params Fields[] fields)
                  {
                        // Replaces any earlier include list, so chained WithFields calls do not
                        // accumulate. Duplicate fields are harmless because Into only tests for
                        // membership.
                        IncludedFields = fields.ToList();
                        IncludedFields.Add(field);
                        return this;
                  }

                  /// <summary>
                  /// When using this method, all the fields that make up this entity are copied from the source entity to the target, EXCEPT the specified fields explicitly excluded
                  /// </summary>
                  public SystemPersistenceInfoCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
                  {
                        // Replaces any earlier exclude list. An excluded field is skipped even if
                        // it is also in the include list.
                        ExcludedFields = fields.ToList();
                        ExcludedFields.Add(field);
                        return this;
                  }

                  /// <summary>
                  /// Copies all fields from this entity to the specified target entity
                  /// </summary>
                  public void Into(SystemPersistenceInfo template)
                  {
                        // A field is copied when it is not excluded and either the include list is
                        // empty or the field is in it. For example, ExceptFields(ItemXPos,
                        // ItemYPos) copies the size, dock, cargo and the rest but keeps the
                        // target's position. RecordId and both audit dates are never copied.
                        if (!ExcludedFields.Contains(Fields.DatetimeResourceLastUsed) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DatetimeResourceLastUsed)))
                              template.DatetimeResourceLastUsed = ParentEntity.DatetimeResourceLastUsed;
                        if (!ExcludedFields.Contains(Fields.DockPositionForToolbars) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DockPositionForToolbars)))
                              template.DockPositionForToolbars = ParentEntity.DockPositionForToolbars;
                        if (!ExcludedFields.Contains(Fields.ItemHeight) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ItemHeight)))
                              template.ItemHeight = ParentEntity.ItemHeight;
                        if (!ExcludedFields.Contains(Fields.ItemWidth) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ItemWidth)))
                              template.ItemWidth = ParentEntity.ItemWidth;
                        if (!ExcludedFields.Contains(Fields.ItemXPos) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ItemXPos)))
                              template.ItemXPos = ParentEntity.ItemXPos;
                        if (!ExcludedFields.Contains(Fields.ItemYPos) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ItemYPos)))
                              template.ItemYPos = ParentEntity.ItemYPos;
                        // The misc string is copied as a reference, and strings are immutable, so
                        // no deep copy is needed.
                        if (!ExcludedFields.Contains(Fields.MiscInformation) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.MiscInformation)))
                              template.MiscInformation = ParentEntity.MiscInformation;
                        // Copies the raw status, including values that RecordStatusType reports as
                        // UnknownType.
                        if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                              template.RecordStatus = ParentEntity.RecordStatus;
                        if (!ExcludedFields.Contains(Fields.ResourceId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ResourceId)))
                              template.ResourceId = ParentEntity.ResourceId;
                        if (!ExcludedFields.Contains(Fields.SystemId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SystemId)))
                              template.SystemId = ParentEntity.SystemId;
                        if (!ExcludedFields.Contains(Fields.UserId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserId)))
                              template.UserId = ParentEntity.UserId;

                  }

                  /// <summary>
                  /// Creates a UnTracked (new) SystemPersistenceInfo entity from the fields contained within this entity 
                  /// </summary>
                  public SystemPersistenceInfo AsSystemPersistenceInfo()
                  {
                        SystemPersistenceInfo TemplateEntity;
                        // With a context, the template gets a fresh RecordId but no defaults.
                        // Without a context, it has no id, and its strings stay null where they
                        // are not copied.
                        if (ParentEntity.ParentContext != null)
                              TemplateEntity = ((SystemDatabase)ParentEntity.ParentContext).GetNewSystemPersistenceInfo(false, true);
                        else
                              TemplateEntity = new SystemPersistenceInfo();
                        // Copied fields overwrite what the factory set. The new RecordId survives
                        // because Into never touches it.
                        Into(TemplateEntity);
                        return TemplateEntity;
                  }
            }
            /// <summary>
            /// Selectors for copy requests. Only the members tested in Into have any effect, and
            /// their numbers do not follow column order.
            /// </summary>
            public enum Fields
            {
                  /// <summary>
                  /// <para>
                  /// Indicates that the entity field property named DatetimeResourceLastUsed is involved in an operation
                  /// </para>
                  /// </summary>
                  DatetimeResourceLastUsed = 0
                  ,
                  /// <summary>
                  /// <para>
                  /// Indicates that the entity field property named DockPositionForToolbars is involved in an operation
                  /// </para>
                  /// </summary>
                  DockPositionForToolbars = 1
                  ,
                  /// <summary>
                  /// <para>
                  /// Indicates that the entity field property named ItemHeight is involved in an operation
                  /// </para>
                  /// </summary>
                  ItemHeight = 2
                  ,
                  /// <summary>
                  /// <para>
                  /// Indicates that the entity field property named ItemWidth is involved in an operation
                  /// </para>
                  /// </summary>
                  ItemWidth = 3
                  ,
                  /// <summary>
                  /// <para>
                  /// Indicates that the entity field property named ItemXPos is involved in an operation
                  /// </para>
                  /// </summary>
                  ItemXPos = 4
                  ,
                  /// <summary>
                  /// <para>
                  /// Indicates that the entity field property named ItemYPos is involved in an operation
                  /// </para>
                  /// </summary>
                  ItemYPos = 5
                  ,
                  /// <summary>
                  /// <para>
                  /// Indicates that the entity field property named MiscInformation is involved in an operation
                  /// </para>
                  /// </summary>
                  MiscInformation = 6
                  ,
                  /// <summary>
                  /// <para>
                  /// Indicates that the entity field property named RecordStatus is involved in an operation
                  /// </para>
                  /// </summary>
                  RecordStatus = 7
                  ,
                  /// <summary>
                  /// <para>
                  /// Indicates that the entity field property named ResourceId is involved in an operation
                  /// </para>
                  /// </summary>
                  ResourceId = 8
                  ,
                  /// <summary>
                  /// <para>
                  /// Indicates that the entity field property named SystemId is involved in an operation
                  /// </para>
                  /// </summary>
                  SystemId = 9
                  ,
                  /// <summary>
                  /// <para>
                  /// Indicates that the entity field property named UserId is involved in an operation
                  /// </para>
                  /// </summary>
                  UserId = 10
                  
            }
      }
}
