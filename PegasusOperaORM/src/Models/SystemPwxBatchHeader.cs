namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
#pragma warning disable 1591

    #region SystemPwxBatchHeader Class

    /// <summary>
    /// Object Relational Mapping (ORM) class that represents the <see cref="SystemPwxBatchHeader"/> data store.
    /// </summary>
    [global::System.ComponentModel.DataAnnotations.Schema.Table("zwximb")]
    public partial class SystemPwxBatchHeader : Pegasus.Opera3SE.Data.OperaORM.Core.CoreModelClass
    {




        /// <summary>
        /// Return user-friendly name for the Table Model represented by this class.
        /// </summary>
        /// <param>
        /// This value will be displayed in communication to the End-User e.g. exception messages, data validation errors etc.
        /// </param>
        public override string GetTableName() { return "zwximb"; }

        /// <summary>
        /// Return name of the associated database data store table represented by this class.
        /// </summary>
        public static string GetDatabaseTableName() { return "zwximb"; }

        #region Properties
        /// <summary>
        /// Service Code database column [zb_svccode] represented by this property.
        /// </summary>
        /// <remarks>
        /// The Table column may be a foreign reference to another table OR have a foreign key embedded into a primary [computed] key field.
        /// </remarks>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("zb_svccode")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = "Service Code")]
        public virtual string ServiceCode { get; set; }




        /// <summary>
        /// DataAnnotation Obsolete(true) used to provide compile error for any prior code references.
        /// </summary>
        /// <remarks>
        /// Table property name begins with underscore.
        /// </remarks>
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [global::System.Obsolete("Use property 'ServiceCode' instead.", true)]
        public virtual string _zb_svccode { get; set; }
        /// <summary>
        /// Change Request Batch XML database column [zb_getxml] represented by this property.
        /// </summary>
        /// <remarks>
        /// The Table column may be a foreign reference to another table OR have a foreign key embedded into a primary [computed] key field.
        /// </remarks>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("zb_getxml")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = "Change Request Batch XML")]
        public virtual string ChangeRequestBatchXml { get; set; }




        /// <summary>
        /// DataAnnotation Obsolete(true) used to provide compile error for any prior code references.
        /// </summary>
        /// <remarks>
        /// Table property name begins with underscore.
        /// </remarks>
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [global::System.Obsolete("Use property 'ChangeRequestBatchXml' instead.", true)]
        public virtual string _zb_getxml { get; set; }
        /// <summary>
        /// Status Update Batch CSV database column [zb_setcsv] represented by this property.
        /// </summary>
        /// <remarks>
        /// The Table column may be a foreign reference to another table OR have a foreign key embedded into a primary [computed] key field.
        /// </remarks>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("zb_setcsv")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = "Status Update Batch CSV")]
        public virtual string StatusUpdateBatchCsv { get; set; }




        /// <summary>
        /// DataAnnotation Obsolete(true) used to provide compile error for any prior code references.
        /// </summary>
        /// <remarks>
        /// Table property name begins with underscore.
        /// </remarks>
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [global::System.Obsolete("Use property 'StatusUpdateBatchCsv' instead.", true)]
        public virtual string _zb_setcsv { get; set; }
        /// <summary>
        /// Change Request Comment database column [zb_btchcmt] represented by this property.
        /// </summary>
        /// <remarks>
        /// The Table column may be a foreign reference to another table OR have a foreign key embedded into a primary [computed] key field.
        /// </remarks>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("zb_btchcmt")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = "Change Request Comment")]
        public virtual string ChangeRequestComment { get; set; }




        /// <summary>
        /// DataAnnotation Obsolete(true) used to provide compile error for any prior code references.
        /// </summary>
        /// <remarks>
        /// Table property name begins with underscore.
        /// </remarks>
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [global::System.Obsolete("Use property 'ChangeRequestComment' instead.", true)]
        public virtual string _zb_btchcmt { get; set; }
        /// <summary>
        /// Creation Date database column [sq_crdate] represented by this property.
        /// </summary>
        /// <remarks>
        /// The Table column may be a foreign reference to another table OR have a foreign key embedded into a primary [computed] key field.
        /// </remarks>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("sq_crdate")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = "Creation Date")]
        public virtual global::System.DateTime? CreationDate { get; set; }




        /// <summary>
        /// DataAnnotation Obsolete(true) used to provide compile error for any prior code references.
        /// </summary>
        /// <remarks>
        /// Table property name begins with underscore.
        /// </remarks>
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [global::System.Obsolete("Use property 'CreationDate' instead.", true)]
        public virtual global::System.DateTime? _sq_crdate { get; set; }
        /// <summary>
        /// Creation Time database column [sq_crtime] represented by this property.
        /// </summary>
        /// <remarks>
        /// The Table column may be a foreign reference to another table OR have a foreign key embedded into a primary [computed] key field.
        /// </remarks>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("sq_crtime")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = "Creation Time")]
        public virtual string CreationTime { get; set; }




        /// <summary>
        /// DataAnnotation Obsolete(true) used to provide compile error for any prior code references.
        /// </summary>
        /// <remarks>
        /// Table property name begins with underscore.
        /// </remarks>
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [global::System.Obsolete("Use property 'CreationTime' instead.", true)]
        public virtual string _sq_crtime { get; set; }
        /// <summary>
        /// Creation User database column [sq_cruser] represented by this property.
        /// </summary>
        /// <remarks>
        /// The Table column may be a foreign reference to another table OR have a foreign key embedded into a primary [computed] key field.
        /// </remarks>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("sq_cruser")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = "Creation User")]
        public virtual string CreationUser { get; set; }




        /// <summary>
        /// DataAnnotation Obsolete(true) used to provide compile error for any prior code references.
        /// </summary>
        /// <remarks>
        /// Table property name begins with underscore.
        /// </remarks>
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [global::System.Obsolete("Use property 'CreationUser' instead.", true)]
        public virtual string _sq_cruser { get; set; }
        /// <summary>
        /// Failure Indicator database column [zb_failure] represented by this property.
        /// </summary>
        /// <remarks>
        /// The Table column may be a foreign reference to another table OR have a foreign key embedded into a primary [computed] key field.
        /// </remarks>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("zb_failure")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = "Failure Indicator")]
        public virtual bool FailureIndicator { get; set; }




        /// <summary>
        /// DataAnnotation Obsolete(true) used to provide compile error for any prior code references.
        /// </summary>
        /// <remarks>
        /// Table property name begins with underscore.
        /// </remarks>
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [global::System.Obsolete("Use property 'FailureIndicator' instead.", true)]
        public virtual bool _zb_failure { get; set; }
        /// <summary>
        /// Failure Details database column [zb_faildet] represented by this property.
        /// </summary>
        /// <remarks>
        /// The Table column may be a foreign reference to another table OR have a foreign key embedded into a primary [computed] key field.
        /// </remarks>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("zb_faildet")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = "Failure Details")]
        public virtual string FailureDetails { get; set; }




        /// <summary>
        /// DataAnnotation Obsolete(true) used to provide compile error for any prior code references.
        /// </summary>
        /// <remarks>
        /// Table property name begins with underscore.
        /// </remarks>
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [global::System.Obsolete("Use property 'FailureDetails' instead.", true)]
        public virtual string _zb_faildet { get; set; }
        /// <summary>
        /// Date created database column [datecreated] represented by this property.
        /// </summary>
        /// <remarks>
        /// The Table column may be a foreign reference to another table OR have a foreign key embedded into a primary [computed] key field.
        /// </remarks>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("datecreated")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = "Date created")]
        [Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequired(ErrorMessage = "Date created must be specified", DataType = Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequiredAttributeDataTypes.DateType)]
        public virtual global::System.DateTime RecordCreationDate { get; set; }




        /// <summary>
        /// DataAnnotation Obsolete(true) used to provide compile error for any prior code references.
        /// </summary>
        /// <remarks>
        /// Table property name begins with underscore.
        /// </remarks>
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [global::System.Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual global::System.DateTime _datecreated { get; set; }
        /// <summary>
        /// Date modified database column [datemodified] represented by this property.
        /// </summary>
        /// <remarks>
        /// The Table column may be a foreign reference to another table OR have a foreign key embedded into a primary [computed] key field.
        /// </remarks>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("datemodified")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = "Date modified")]
        [Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequired(ErrorMessage = "Date modified must be specified", DataType = Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequiredAttributeDataTypes.DateType)]
        public virtual global::System.DateTime RecordLastModifiedDate { get; set; }




        /// <summary>
        /// DataAnnotation Obsolete(true) used to provide compile error for any prior code references.
        /// </summary>
        /// <remarks>
        /// Table property name begins with underscore.
        /// </remarks>
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [global::System.Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual global::System.DateTime _datemodified { get; set; }
        /// <summary>
        /// State database column [state] represented by this property.
        /// </summary>
        /// <remarks>
        /// The Table column may be a foreign reference to another table OR have a foreign key embedded into a primary [computed] key field.
        /// </remarks>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("state")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = "State")]
        [Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequired(ErrorMessage = "State must be specified", DataType = Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }




        /// <summary>
        /// DataAnnotation Obsolete(true) used to provide compile error for any prior code references.
        /// </summary>
        /// <remarks>
        /// Table property name begins with underscore.
        /// </remarks>
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [global::System.Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        /// <summary>
        /// Collection of Foreign Key Entity(s) represented by this property (as a display name reference).
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Display(Name = "Collection of PWX Change Requests")]
        public virtual global::System.Collections.Generic.ICollection<SystemPwxChangeRequest> SystemPwxChangeRequests { get; set; }

        /// <summary>
        /// Collection of Foreign Key Entity(s) represented by this property (as a display name reference).
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Display(Name = "Collection of Tsheet Emp. Details")]
        public virtual global::System.Collections.Generic.ICollection<PegasusWebXchangeTimesheetEmployeeDetail> PegasusWebXchangeTimesheetEmployeeDetails { get; set; }

        /// <summary>
        /// Collection of Foreign Key Entity(s) represented by this property (as a display name reference).
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Display(Name = "Collection of PWX Order Headers")]
        public virtual global::System.Collections.Generic.ICollection<PegasusWebXchangePwxOrderHeader> PegasusWebXchangePwxOrderHeaders { get; set; }

        /// <summary>
        /// Same mapping as the audit table. Only the state codes 1, 2 and 3 are recognised.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
[DelegateDecompiler.Computed]
public Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes RecordStatusType
{
    get
    {

        // These codes must match the state column values. SetDefaultValues writes 1, which reads
        // back as Active.
        const short stateActive = 1;
        const short stateDeleted = 2;
        const short stateTransaction = 3;

        // Unrecognised stored values read as UnknownType.
        if (this.RecordStatus == stateActive)
            return Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Active;
        else
            if (this.RecordStatus == stateDeleted)
                return Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Deleted;
            else
                if (this.RecordStatus == stateTransaction)
                    return Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Transaction;
                else
                    return Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.UnknownType;
    }
    set
    {

        // Only Active (1) and Deleted (2) are written. Transaction and UnknownType are ignored, so
        // the stored state stays as it was.
        switch (value)
        {
            case Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Active:
                this.RecordStatus = 1;
                break;
            case Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Deleted:
                this.RecordStatus = 2;
                break;
        }
    }
}
        #endregion
        #region DERIVED PROPERTIES

        #endregion
    }
    #endregion
#pragma warning restore 1591
}
