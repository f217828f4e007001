/*
 * Maps one row of the dmteams table onto a ZaltatoServiceTeam entity with a code, a description,
 * creation and modification dates and a short state column. Unlike the other two entities it has
 * no navigation collection, and neither its code nor its description carries an OperaRequired
 * attribute. The three-argument constructor binds it to a CompanyDatabase and can apply defaults
 * and a new RecordId. RecordStatusType translates the state code, and CopyRecord starts the nested
 * field-selective copy.
 */
using System;
using System.Data.Common;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics.CodeAnalysis;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    [Table("dmteams")]
    public partial class ZaltatoServiceTeam : CoreModelClass
    {
        /// <summary>
        /// Returns dmteams, as do the static method and the Table attribute, so all three must stay
        /// in step.
        /// </summary>
        public override string GetTableName() {return "dmteams"; }
        public static string GetDatabaseTableName() { return "dmteams"; }
        public ZaltatoServiceTeam() {}

        /// <summary>
        /// The context is set before the optional steps, and defaults are applied before a new id
        /// is assigned.
        /// </summary>
        public ZaltatoServiceTeam(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            this.ParentContext = parentContext;
            if (setDefaultValues) { this.SetDefaultValues(); }
            if (setRecordNewId) { this.SetNewRecordId(); }
        }
        public void SetDefaultValues()
        {
            // Both text fields start empty, each date takes its own Now() call, and state 1 reads
            // as Active.
            dmteamsCode = "";            dmteamsDescription = "";            RecordCreationDate = Now();            RecordLastModifiedDate = Now();            RecordStatus = 1;        }
        public void SetNewRecordId()
        {
            // Separate from SetDefaultValues so an id can be given without resetting field values;
            // NewId comes from the base class.
            RecordId = NewId();        }
        /// <summary>
        /// ===================================
        ///  Copy Methods follows
        /// ===================================
        /// </summary>
        public ZaltatoServiceTeamCopyRecordRequest CopyRecord()
        {
            // Returns a request that holds this entity; no values move until Into or
            // AsZaltatoServiceTeam is called.
            var request = new ZaltatoServiceTeamCopyRecordRequest(this);
            return request;
        }
        /// <summary>
        /// Not marked required, so an empty or null code passes the OperaRequired checks the other
        /// entities rely on.
        /// </summary>
        [Column("code")]
        [Display(Name = "Code")]
        public virtual string dmteamsCode { get; set; }
        /// <remarks>
        /// Legacy API COM Interface property (DEPRECATED)
        /// </remarks>
        [NotMapped]
        [Obsolete("Use property 'dmteamsCode' instead.", true)]
        public virtual string _code { get; set; }
        /// <summary>
        /// Also optional; it has only a generic display name.
        /// </summary>
        [Column("descript")]
        [Display(Name = "Description")]
        public virtual string dmteamsDescription { get; set; }
        /// <remarks>
        /// Legacy API COM Interface property (DEPRECATED)
        /// </remarks>
        [NotMapped]
        [Obsolete("Use property 'dmteamsDescription' instead.", true)]
        public virtual string _descript { get; set; }
        /// <summary>
        /// Required date, set by SetDefaultValues and never copied.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }
        /// <remarks>
        /// Legacy API COM Interface property (DEPRECATED)
        /// </remarks>
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }
        /// <summary>
        /// Required date, handled the same way as the creation date.
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        /// <remarks>
        /// Legacy API COM Interface property (DEPRECATED)
        /// </remarks>
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }
        /// <summary>
        /// Required short code; RecordStatusType reads 1, 2 and 3 as named states.
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }
        /// <remarks>
        /// Legacy API COM Interface property (DEPRECATED)
        /// </remarks>
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }
        /// <summary>
        /// Computed mapped state column to RecordStatusTypes
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // Example: RecordStatus 1 returns Active, while an unset 0 returns UnknownType.
                var active = (short)1;            var deleted = (short)2;            var blocked = (short)3;            if (this.RecordStatus == active) return RecordStatusTypes.Active;            else if (this.RecordStatus == deleted) return RecordStatusTypes.Deleted;            else if (this.RecordStatus == blocked) return RecordStatusTypes.Transaction;            else return RecordStatusTypes.UnknownType;        }
            set
            {
                // Assigning anything other than Active or Deleted writes nothing, leaving the
                // previous code in place.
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
    }
}
