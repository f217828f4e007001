/*
 * Maps one row of the absoft table onto an entity holding a software code and name, two
 * compatibility flags, three file locations, dates and a status, each with an unmapped obsolete
 * alias named after its raw column. A constructor can attach the owning CompanyDatabase and then,
 * in order, apply defaults and allocate a record ID. RecordStatusType turns the stored status
 * number into a RecordStatusTypes value and back. CopyRecord returns a fluent request in which
 * WithFields and ExceptFields choose the columns that Into copies onto another record, and
 * AsCashbookEcbSoftwareName creates that record first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using DelegateDecompiler;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Represents a Cashbook Ecb Software Name record from the database (See Table: absoft)
    /// </summary>
    [Table("absoft")]
    public class CashbookEcbSoftwareName : CoreModelClass
    {
        /// <summary>
        /// Returns the table name associated with the entity
        /// </summary>
        /// <returns>The table name associated with the entity</returns>
        public override string GetTableName()
        {
            // Uses the static method so that code with or without an instance resolves the same
            // table name.
            return GetDatabaseTableName();
        }

        /// <summary>
        /// Returns the table name associated with the CashbookEcbSoftwareName entity
        /// </summary>
        /// <returns>The table name associated with the entity</returns>
        public static string GetDatabaseTableName()
        {
            return "absoft";
        }

        /// <summary>
        /// Provides a default constructor that doesn't set any default values or ID
        /// </summary>
        public CashbookEcbSoftwareName() { }

        /// <summary>
        /// Provides a constructor to be used by the repository to create new company instances
        /// </summary>
        /// <param name="parentContext"></param>
        /// <param name="setDefaultValues"></param>
        /// <param name="setRecordNewId"></param>
        public CashbookEcbSoftwareName(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // Storing the context before the optional steps keeps it available to them and to any
            // later copy request, which checks ParentContext to choose how to create a new record.
            ParentContext = parentContext;

            //Only execute if specified
            if (setDefaultValues)
                SetDefaultValues();

            //Only execute if specified
            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// Provides a method to set the various 'flags' and default values associated with the Entity
        /// </summary>
        public void SetDefaultValues()
        {
            // The text columns start as empty strings. DosCompatibleFlag and WindowsCompatFlag are
            // not assigned, so they stay false.
            BankingSoftwareCode = "";
            SoftwareName = "";
            FileLocation1 = "";
            FileLocation2 = "";
            FileLocation3 = "";
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // A fresh record starts at status 1, which RecordStatusType reads as Active.
            RecordStatus = 1;
        }

        /// <summary>
        /// Replaces RecordId with NewId(). The copy request never transfers RecordId, so a copy
        /// keeps the ID from its own construction.
        /// </summary>
        public void SetNewRecordId()
        {
            //Now allocate it
            RecordId = NewId();
        }
        /// <summary>
        /// Provides a request wrapper that allows an easy way to permform a copy the values of the current ent8iy into another
        /// </summary>
        /// <returns>An object containing various methods to copy the current entity's fields into another</returns>
        public CashbookEcbSoftwareNameCopyRecordRequest CopyRecord()
        {
            //Create the request wrapper
            return new CashbookEcbSoftwareNameCopyRecordRequest(this);
        }

        #region Database Fields

        /// <summary>
        /// (Database Column: 'aw_bksoft')
        /// </summary>
        [Column("aw_bksoft")]
        [Display(Name = "Software Code")]

        public virtual string BankingSoftwareCode { get; set; }
        /// <summary>
        /// These aliases are NotMapped and obsolete with error set to true, so compiling any use of
        /// them fails and the named property must be used instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'BankingSoftwareCode' instead.", true)]
        public virtual string _aw_bksoft { get; set; }

     

        /// <summary>
        /// (Database Column: 'aw_bsname')
        /// </summary>
        [Column("aw_bsname")]
        [Display(Name = "Software Name")]

        public virtual string SoftwareName { get; set; }
        [NotMapped]
        [Obsolete("Use property 'SoftwareName' instead.", true)]
        public virtual string _aw_bsname { get; set; }

     

        /// <summary>
        /// (Database Column: 'aw_dos')
        /// </summary>
        [Column("aw_dos")]
        [Display(Name = "DOS Compatible Flag")]

        public virtual bool DosCompatibleFlag { get; set; }
        [NotMapped]
        [Obsolete("Use property 'DosCompatibleFlag' instead.", true)]
        public virtual bool _aw_dos { get; set; }

     

        /// <summary>
        /// (Database Column: 'aw_win')
        /// </summary>
        [Column("aw_win")]
        [Display(Name = "Windows Compat. Flag")]

        public virtual bool WindowsCompatFlag { get; set; }
        [NotMapped]
        [Obsolete("Use property 'WindowsCompatFlag' instead.", true)]
        public virtual bool _aw_win { get; set; }

     

        /// <summary>
        /// (Database Column: 'aw_swpath1')
        /// </summary>
        [Column("aw_swpath1")]
        [Display(Name = "File Location 1")]

        public virtual string FileLocation1 { get; set; }
        [NotMapped]
        [Obsolete("Use property 'FileLocation1' instead.", true)]
        public virtual string _aw_swpath1 { get; set; }

     

        /// <summary>
        /// (Database Column: 'aw_swpath2')
        /// </summary>
        [Column("aw_swpath2")]
        [Display(Name = "File Location 2")]

        public virtual string FileLocation2 { get; set; }
        [NotMapped]
        [Obsolete("Use property 'FileLocation2' instead.", true)]
        public virtual string _aw_swpath2 { get; set; }

     

        /// <summary>
        /// (Database Column: 'aw_swpath3')
        /// </summary>
        [Column("aw_swpath3")]
        [Display(Name = "File Location 3")]

        public virtual string FileLocation3 { get; set; }
        [NotMapped]
        [Obsolete("Use property 'FileLocation3' instead.", true)]
        public virtual string _aw_swpath3 { get; set; }

     

        /// <summary>
        /// (Database Column: 'datecreated')
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]

        public virtual DateTime RecordCreationDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

     

        /// <summary>
        /// (Database Column: 'datemodified')
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]

        public virtual DateTime RecordLastModifiedDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

     

        /// <summary>
        /// (Database Column: 'state')
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual Int16 RecordStatus { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual Int16 _state { get; set; }


        /// <summary>
        /// Read side: 1 gives Active, 2 gives Deleted, 3 gives Transaction, and anything else, such
        /// as 0 on a record made with the parameterless constructor, gives UnknownType.
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                var active = (short)1;
                var deleted = (short)2;
                var transaction = (short)3;

                if (RecordStatus == active)
                    return RecordStatusTypes.Active;
                else if (RecordStatus == deleted)
                    return RecordStatusTypes.Deleted;
                else if (RecordStatus == transaction)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            // Write side handles only Active (stores 1) and Deleted (stores 2). Any other value
            // falls through the switch and leaves RecordStatus as it was.
            set
            {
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
        #endregion

        /// <summary>
        /// Builder from CopyRecord. Optionally chain WithFields and ExceptFields, then call Into
        /// for an existing target or AsCashbookEcbSoftwareName for a new one. The include and
        /// exclude lists live only in this request.
        /// </summary>
        public class CashbookEcbSoftwareNameCopyRecordRequest
        {
            private CashbookEcbSoftwareName ParentEntity { get; set; }
            private CashbookEcbSoftwareName TemplateSalesAccount { get; set; }

            /// <summary>
            /// When the include list is empty, all eight Fields members are eligible, subject to
            /// the exclude list.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public CashbookEcbSoftwareNameCopyRecordRequest(CashbookEcbSoftwareName entity)
            {
                this.ParentEntity = entity;
            }

            /// <summary>
            /// Replaces any earlier include list rather than extending it. For example,
            /// WithFields(SoftwareName, FileLocation1) stores FileLocation1 then SoftwareName, and
            /// order has no effect because only Contains is used.
            /// </summary>
            public CashbookEcbSoftwareNameCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Replaces any earlier exclude list. Since exclusion is tested first in Into, a field
            /// named here is skipped even if WithFields also lists it.
            /// </summary>
            public CashbookEcbSoftwareNameCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Copies each of the eight Fields columns that is not excluded and is either listed or
            /// not restricted by an empty include list. For example, ExceptFields(FileLocation1,
            /// FileLocation2, FileLocation3) copies the code, name, both flags and status. RecordId
            /// and the dates are outside Fields and are never copied.
            /// </summary>
            public void Into(CashbookEcbSoftwareName template)
            {
                // Every if controls just the assignment on the next line, so the eight checks are
                // independent and run in sequence despite the deeper indentation.
                if (!ExcludedFields.Contains(Fields.BankingSoftwareCode) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.BankingSoftwareCode)))
                    template.BankingSoftwareCode = this.ParentEntity.BankingSoftwareCode;
                    if (!ExcludedFields.Contains(Fields.DosCompatibleFlag) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.DosCompatibleFlag)))
                    template.DosCompatibleFlag = this.ParentEntity.DosCompatibleFlag;
                    if (!ExcludedFields.Contains(Fields.FileLocation1) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.FileLocation1)))
                    template.FileLocation1 = this.ParentEntity.FileLocation1;
                    if (!ExcludedFields.Contains(Fields.FileLocation2) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.FileLocation2)))
                    template.FileLocation2 = this.ParentEntity.FileLocation2;
                    if (!ExcludedFields.Contains(Fields.FileLocation3) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.FileLocation3)))
                    template.FileLocation3 = this.ParentEntity.FileLocation3;
                    if (!ExcludedFields.Contains(Fields.RecordStatus) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = this.ParentEntity.RecordStatus;
                    if (!ExcludedFields.Contains(Fields.SoftwareName) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.SoftwareName)))
                    template.SoftwareName = this.ParentEntity.SoftwareName;
                    if (!ExcludedFields.Contains(Fields.WindowsCompatFlag) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.WindowsCompatFlag)))
                    template.WindowsCompatFlag = this.ParentEntity.WindowsCompatFlag;
            }

            /// <summary>
            /// An attached source asks its CompanyDatabase for the new instance through
            /// GetNewCashbookEcbSoftwareName. A source without a context gets the parameterless
            /// constructor, which applies no defaults or ID. The selected columns are then copied
            /// over by Into.
            /// </summary>
            public CashbookEcbSoftwareName AsCashbookEcbSoftwareName()
            {
                CashbookEcbSoftwareName template;

                //Get a new instance
                if (ParentEntity.ParentContext != null)
                    template = ((CompanyDatabase)ParentEntity.ParentContext).GetNewCashbookEcbSoftwareName(false,true);
                else
                    template = new CashbookEcbSoftwareName();

                //Map
                Into(template);
                return template;
            }

        }
        /// <summary>
        /// Columns that the copy request can name; the record ID and the two date columns have no
        /// member here, so they are not copyable.
        /// </summary>
        public enum Fields
        {
            BankingSoftwareCode,
            DosCompatibleFlag,
            FileLocation1,
            FileLocation2,
            FileLocation3,
            RecordStatus,
            SoftwareName,
            WindowsCompatFlag
        }
    }
}
