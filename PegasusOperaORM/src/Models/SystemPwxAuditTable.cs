namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
#pragma warning disable 1591
    #region SystemPwxAuditTable Class

    /// <summary>
    /// Object Relational Mapping (ORM) class that represents the <see cref="SystemPwxAuditTable"/> data store.
    /// </summary>
    [global::System.ComponentModel.DataAnnotations.Schema.Table("zwxaudit")]
    [global::System.Diagnostics.DebuggerDisplay("SystemPwxAuditTable [TableName={TableName}, TableKey={TableKey}, ActionType={ActionType}]")]
    public partial class SystemPwxAuditTable : Pegasus.Opera3SE.Data.OperaORM.Core.CoreModelClass
    {




        /// <summary>
        /// Return user-friendly name for the Table Model represented by this class.
        /// </summary>
        /// <param>
        /// This value will be displayed in communication to the End-User e.g. exception messages, data validation errors etc.
        /// </param>
        public override string GetTableName() { return "zwxaudit"; }

        /// <summary>
        /// Return name of the associated database data store table represented by this class.
        /// </summary>
        public static string GetDatabaseTableName() { return "zwxaudit"; }

        #region Properties
        /// <summary>
        /// Table Name database column [au_table] represented by this property.
        /// </summary>
        /// <remarks>
        /// The Table column may be a foreign reference to another table OR have a foreign key embedded into a primary [computed] key field.
        /// </remarks>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("au_table")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = "Table Name")]
        public virtual string TableName { get; set; }




        /// <summary>
        /// DataAnnotation Obsolete(true) used to provide compile error for any prior code references.
        /// </summary>
        /// <remarks>
        /// Table property name begins with underscore.
        /// </remarks>
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [global::System.Obsolete("Use property 'TableName' instead.", true)]
        public virtual string _au_table { get; set; }
        /// <summary>
        /// Table Key database column [au_key] represented by this property.
        /// </summary>
        /// <remarks>
        /// The Table column may be a foreign reference to another table OR have a foreign key embedded into a primary [computed] key field.
        /// </remarks>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("au_key")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = "Table Key")]
        public virtual string TableKey { get; set; }




        /// <summary>
        /// DataAnnotation Obsolete(true) used to provide compile error for any prior code references.
        /// </summary>
        /// <remarks>
        /// Table property name begins with underscore.
        /// </remarks>
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [global::System.Obsolete("Use property 'TableKey' instead.", true)]
        public virtual string _au_key { get; set; }
        /// <summary>
        /// Action Type database column [au_action] represented by this property.
        /// </summary>
        /// <remarks>
        /// The Table column may be a foreign reference to another table OR have a foreign key embedded into a primary [computed] key field.
        /// </remarks>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("au_action")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = "Action Type")]
        public virtual string ActionType { get; set; }




        /// <summary>
        /// DataAnnotation Obsolete(true) used to provide compile error for any prior code references.
        /// </summary>
        /// <remarks>
        /// Table property name begins with underscore.
        /// </remarks>
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [global::System.Obsolete("Use property 'ActionType' instead.", true)]
        public virtual string _au_action { get; set; }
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


        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [DelegateDecompiler.Computed]
        public Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes RecordStatusType
        {
            get
            {

                // These codes must match the values stored in the state column. SetDefaultValues
                // writes 1, so a new record reads back as Active.
                const short stateActive = 1;
                const short stateDeleted = 2;
                const short stateTransaction = 3;

                // Any stored value other than 1, 2 or 3, for example 0, reads as UnknownType
                // instead of throwing.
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

                // Only Active and Deleted are written. Assigning Transaction or UnknownType leaves
                // RecordStatus unchanged, so setting a value here does not always make the getter
                // return that same value.
                switch (value)
                {
                    // Active is stored as 1, matching stateActive in the getter.
                    case Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Active:
                        this.RecordStatus = 1;
                        break;
                    // Deleted is stored as 2, matching stateDeleted in the getter.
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
