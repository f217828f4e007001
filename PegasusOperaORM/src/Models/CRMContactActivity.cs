using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Linq.Expressions;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    /// <summary>
    /// <para>Table class for the 'dmactcont' table.</para>
    /// <para>Derives from the <see cref="CoreModelClass"/> class.</para>
    /// <para>This class defines the database table fields.</para>
    /// <para />
    /// <para>Model Description: </para>
    /// <para />
    /// <para>Database Table Description: CRM Activity Contacts</para>
    /// <para>The error and warning messages generated for the fields in this table are:</para>
    /// <list type="bullet">
    /// <item>
    /// <term>ActivityContactID</term>
    /// <description>Activity Contact ID must be specified</description>
    /// </item>
    /// <item>
    /// <term>ActivityID</term>
    /// <description>Activity ID must be specified</description>
    /// </item>
    /// <item>
    /// <term>ContactID</term>
    /// <description>Contact ID must be specified</description>
    /// </item>
    /// <item>
    /// <term>RecordCreationDate</term>
    /// <description>Date created must be specified</description>
    /// </item>
    /// <item>
    /// <term>RecordLastModifiedDate</term>
    /// <description>Date modified must be specified</description>
    /// </item>
    /// <item>
    /// <term>RecordStatus</term>
    /// <description>State must be specified</description>
    /// </item>
    /// </list>
    /// </summary>
    [Table("dmactcont")]
    public class CRMContactActivity : CoreModelClass
    {
        /// <summary>
        /// <para>String containing the name of the database table, 
        /// relative to this class that inherits from the <see cref="CoreModelClass"/>class.</para>
        /// <para>This method is used by various procedures in the SQL Opera and Sage 50 ORMs
        /// to perform record operations on the corresponding database table.</para>
        /// </summary>
        /// <returns> Returns the name of the SQL Server or Sage 50 database table for this model class</returns>
        public override string GetTableName() => "dmactcont";

        /// <summary>
        /// <para>String containing the name of the database table, 
        /// relative to this class that inherits from the <see cref="CoreModelClass"/>class.</para>
        /// <para>This method is used by various static procedures in the SQL Opera and Sage 50 ORMs
        /// to perform record operations on the corresponding database table.</para>
        /// </summary>
        /// <returns> Returns the name of the SQL Server or Sage 50 database table for this model class</returns>
        public static string GetDatabaseTableName() => "dmactcont";

        /// <summary>
        /// <para>Empty constructor for the <see cref="CRMContactActivity"/> table class.</para>
        /// </summary>
        public CRMContactActivity()
        {
        }

        /// <summary>
        /// <para>Fully parameterised constructor for the <see cref="CRMContactActivity"/> table class.</para>
        /// </summary>
        /// <param name="parentContext">The database context, i.e. <see cref="CompanyDatabase"/></param>
        /// <param name="setDefaultValues"><see cref="bool"/> - Set this to true to set the field properties to their default values</param>
        /// <param name="setRecordNewId"><see cref="bool"/> - Set this to true to set the record ID (a GUID) to a new unique identifier</param>
        public CRMContactActivity(Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase parentContext,
            bool setDefaultValues, bool setRecordNewId)
        {
            // The context is assigned first so that it is already in place when the default values
            // and the record ID are set below.
            ParentContext = parentContext;

            // When this is false, the key, the Outlook strings, the dates and the state keep their
            // CLR defaults. The strings are then null and the state is 0, which RecordStatusType
            // reports as UnknownType.
            if (setDefaultValues)
                SetDefaultValues();

            // This is kept separate from the defaults, so a caller can request a new RecordId
            // without default values, as AsCRMContactActivity does through the context.
            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// <para>Sets the properties for this class to default values.</para>
        /// </summary>
        public void SetDefaultValues()
        {
            // ActivityContactID is assigned here from JxNewId, which is separate from the RecordId
            // set by SetNewRecordId. Calling this method on an existing record therefore gives it
            // a new ActivityContactID.
            ActivityContactID = JxNewId();
            // The Outlook identifiers start as empty strings rather than null.
            OutlookEntryID = "";
            OutlookStoreID = "";
            // The creation and modification dates take separate calls to Now(), so they are not
            // guaranteed to be identical.
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // A state of 1 is the Active value in RecordStatusType.
            RecordStatus = 1;
        }

        /// <summary>
        /// <para>Sets the inherited RecordId property to a new ID (a GUID string).</para> 
        /// <para>This is performed automatically when saving a new Record.</para>
        /// </summary>
        public void SetNewRecordId()
        {
            // Each call replaces RecordId, so a record that is already saved should not be given a
            // new ID this way.
            RecordId = NewId();
        }

        /// <summary>
        /// <para>Prepares the entity state request object for copying properties</para>
        /// </summary>
        /// <returns> Returns the request object <see cref="CRMContactActivityCopyRecordRequest"/></returns>
        public CRMContactActivityCopyRecordRequest CopyRecord() => new CRMContactActivityCopyRecordRequest(this);

        /// <summary>
        /// <para>Defines the request class for copying properties to another Record/Entity.</para>
        /// </summary>
        public class CRMContactActivityCopyRecordRequest
        {
            private CRMContactActivity ParentEntity { get; set; }
            private CRMContactActivity TemplateSalesAccount { get; set; }
            /// <summary>
            /// Both lists start empty, which Into treats as copying every field with none excluded.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = Enumerable.Empty<Fields>().ToList();
            private List<Fields> ExcludedFields { get; set; } = Enumerable.Empty<Fields>().ToList();

            /// <summary>
            /// <para>Defines the request class for copying properties to another Record/Entity.</para>
            /// </summary>
            /// <param name="entity"></param>
            public CRMContactActivityCopyRecordRequest(CRMContactActivity entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// <para>Specify fields to copy.</para>
            /// </summary>
            /// <param name="field"><see cref="Fields"/>Field to copy.</param>
            /// <param name="fields">Additional fields.</param>
            /// <returns></returns>
            public CRMContactActivityCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // Each call replaces the inclusion list rather than adding to it, so only the
                // fields from the last WithFields call count. The required first argument means
                // the list is never empty after this call, which switches Into from copying every
                // field to copying only the listed ones.
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// <para>Specify field to exclude from copying.</para>
            /// </summary>
            /// <param name="field"><see cref="Fields"/>Field to exclude.</param>
            /// <param name="fields">Additional fields.</param>
            /// <returns></returns>
            public CRMContactActivityCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // Each call replaces the exclusion list, so only the fields from the last
                // ExceptFields call are excluded. Duplicates in the list do no harm, because Into
                // only tests membership.
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// <para>Specify the entity to copy into.</para>
            /// </summary>
            /// <param name="template"><see cref="CRMContactActivity"/> entity to copy into.</param>
            public void Into(CRMContactActivity template)
            {
                // A field is copied only when it is absent from ExcludedFields and either no
                // fields were included or the field is among them, so exclusion always wins over
                // inclusion. For example, with WithFields(ActivityID, ContactID) and
                // ExceptFields(ContactID), only ActivityID is copied. With neither call made, all
                // six fields are copied. RecordCreationDate and RecordLastModifiedDate never
                // appear here, so the target keeps its own dates.
                if (!ExcludedFields.Contains(Fields.ActivityContactID) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ActivityContactID)))
                    template.ActivityContactID = ParentEntity.ActivityContactID;
                if (!ExcludedFields.Contains(Fields.ActivityID) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ActivityID)))
                    template.ActivityID = ParentEntity.ActivityID;
                if (!ExcludedFields.Contains(Fields.ContactID) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ContactID)))
                    template.ContactID = ParentEntity.ContactID;
                if (!ExcludedFields.Contains(Fields.OutlookEntryID) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OutlookEntryID)))
                    template.OutlookEntryID = ParentEntity.OutlookEntryID;
                if (!ExcludedFields.Contains(Fields.OutlookStoreID) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OutlookStoreID)))
                    template.OutlookStoreID = ParentEntity.OutlookStoreID;
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;
            }

            /// <summary>
            /// <para>Copy to a new <see cref="CRMContactActivity"/> entity.</para>
            /// </summary>
            public CRMContactActivity AsCRMContactActivity()
            {
                CRMContactActivity thisEntity;

                // With a context, the new record comes from the context with its defaults unset
                // and a fresh RecordId. Without one, the parameterless constructor leaves all
                // fields at their CLR defaults and RecordId unset. In both cases, any field
                // skipped by Into keeps that starting value.
                if (ParentEntity.ParentContext != null)
                    thisEntity = ((CompanyDatabase)ParentEntity.ParentContext).GetNewCRMContactActivity(false, true);
                else
                    thisEntity = new CRMContactActivity();

                // The copy runs after creation, so the copied values overwrite whatever the
                // creation step assigned.
                Into(thisEntity);
                return thisEntity;
            }
        }

        /// <summary>
        /// <para>Fields enumeration for the <see cref="CRMContactActivityCopyRecordRequest"/> class.</para>
        /// </summary>
        public enum Fields
        {
            /// <summary>
            /// These members are the only fields the copy request can include or exclude. A member
            /// added here has no effect until Into is given a matching copy step.
            /// </summary>
            ActivityContactID,
            ActivityID,
            ContactID,
            OutlookEntryID,
            OutlookStoreID,
            RecordStatus
        }

        /// <summary>
        /// <para>Gets or sets the value associated with the database column ActivityContactID in the database table.</para>
        /// </summary>        
        [Column("actcontid")]
        [Display(Name = "Activity Contact ID")]
        [OperaRequired(ErrorMessage = "Activity Contact ID must be specified", DataType = OperaRequiredAttributeDataTypes.IntegerType)]
        public virtual int ActivityContactID { get; set; }

        /// <summary>
        /// <para>OBSOLETE - Use the <see cref="ActivityContactID"/> property instead.</para>
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ActivityContactID' instead.", true)]
        public virtual int _actcontid { get; set; }

        /// <summary>
        /// <para>Gets or sets the value associated with the database column ActivityID in the database table.</para>
        /// </summary>        
        [Column("activid")]
        [Display(Name = "Activity ID")]
        [OperaRequired(ErrorMessage = "Activity ID must be specified", DataType = OperaRequiredAttributeDataTypes.IntegerType)]
        public virtual int ActivityID { get; set; }

        /// <summary>
        /// <para>OBSOLETE - Use the <see cref="ActivityID"/> property instead.</para>
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ActivityID' instead.", true)]
        public virtual int _activid { get; set; }

        /// <summary>
        /// <para>Gets or sets the value associated with the database column ContactID in the database table.</para>
        /// </summary>        
        [Column("contid")]
        [Display(Name = "Contact ID")]
        [OperaRequired(ErrorMessage = "Contact ID must be specified", DataType = OperaRequiredAttributeDataTypes.IntegerType)]
        public virtual int ContactID { get; set; }

        /// <summary>
        /// <para>OBSOLETE - Use the <see cref="ContactID"/> property instead.</para>
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ContactID' instead.", true)]
        public virtual int _contid { get; set; }

        /// <summary>
        /// <para>Gets or sets the value associated with the database column OutlookEntryID in the database table.</para>
        /// </summary>        
        [Column("ctentryid")]
        [Display(Name = "Outlook Entry ID")]
        public virtual string OutlookEntryID { get; set; }

        /// <summary>
        /// <para>OBSOLETE - Use the <see cref="OutlookEntryID"/> property instead.</para>
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'OutlookEntryID' instead.", true)]
        public virtual string _ctentryid { get; set; }

        /// <summary>
        /// <para>Gets or sets the value associated with the database column OutlookStoreID in the database table.</para>
        /// </summary>        
        [Column("ctstoreid")]
        [Display(Name = "Outlook Store ID")]
        public virtual string OutlookStoreID { get; set; }

        /// <summary>
        /// <para>OBSOLETE - Use the <see cref="OutlookStoreID"/> property instead.</para>
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'OutlookStoreID' instead.", true)]
        public virtual string _ctstoreid { get; set; }

        /// <summary>
        /// <para>Gets or sets the value associated with the database column RecordCreationDate in the database table.</para>
        /// </summary>        
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual System.DateTime RecordCreationDate { get; set; }

        /// <summary>
        /// <para>OBSOLETE - Use the <see cref="RecordCreationDate"/> property instead.</para>
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual System.DateTime _datecreated { get; set; }

        /// <summary>
        /// <para>Gets or sets the value associated with the database column RecordLastModifiedDate in the database table.</para>
        /// </summary>        
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual System.DateTime RecordLastModifiedDate { get; set; }

        /// <summary>
        /// <para>OBSOLETE - Use the <see cref="RecordLastModifiedDate"/> property instead.</para>
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual System.DateTime _datemodified { get; set; }

        /// <summary>
        /// <para>Gets or sets the value associated with the database column RecordStatus in the database table.</para>
        /// </summary>        
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        /// <summary>
        /// <para>OBSOLETE - Use the <see cref="RecordStatus"/> property instead.</para>
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        /// <summary>
        /// <para>Record for the related database table dmactivitylog.</para>
        /// </summary>
        [Display(Name = "Activity")]
        public virtual CRMActivity CRMActivity { get; set; }

        /// <summary>
        /// <para>Record for the related database table dmacontact</para>
        /// </summary>
        [Display(Name = "Contact Detail")]
        public virtual CRMContact CRMContact { get; set; }

        /// <summary>
        /// This property is derived from RecordStatus and is not a column, so it must stay
        /// NotMapped to keep Entity Framework from expecting a matching column in dmactcont.
        /// </summary>
        [NotMapped]
        [Computed]
        public Core.RecordStatusTypes RecordStatusType
        {
            get 
            {
                // These are the stored values of the state column. Any other value, including 0 on
                // a record that never had its defaults set, reads as UnknownType.
                const short ACTIVE = 1, DELETED = 2, TRANSACTION = 3;

                if (RecordStatus == ACTIVE)
                    return Core.RecordStatusTypes.Active;
                else if (RecordStatus == DELETED)
                    return Core.RecordStatusTypes.Deleted;
                else if (RecordStatus == TRANSACTION)
                    return Core.RecordStatusTypes.Transaction;
                else 
                    return Core.RecordStatusTypes.UnknownType;
            }
            // The setter is not symmetric with the getter. Only Active and Deleted write a value,
            // so assigning Transaction or UnknownType leaves RecordStatus unchanged. A state of 3
            // can therefore be read back but not set through this property.
            set
            {
                switch (value)
                {
                    case Core.RecordStatusTypes.Active:
                        RecordStatus = 1;
                        break;
                    case Core.RecordStatusTypes.Deleted:
                        RecordStatus = 2;
                        break;
                    // Values other than Active and Deleted fall through here without changing the
                    // stored state.
                    default:
                        break;
                }
            }
        }
    }
}
