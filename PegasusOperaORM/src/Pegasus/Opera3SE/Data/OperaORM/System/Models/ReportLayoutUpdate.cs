using System;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.Entity.Infrastructure;
using System.Collections.Generic;
using System.Data.Entity;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.System.Context;
using DelegateDecompiler;

namespace Pegasus.Opera3SE.Data.OperaORM.System.Models
{
    /// <summary>
    /// Base entity object for "ReportLayoutUpdate" for SystemDatabase
    /// </summary>
    [Table("addrplay")]
    public class ReportLayoutUpdate : CoreModelClass
    {
        /// <summary>
        /// Get table name
        /// </summary> 
        /// <returns>Table name</returns>
		public override string GetTableName()
        {
            // Must return the same name as the [Table] attribute and GetDatabaseTableName, so that
            // instance and static lookups both resolve to one table.
            return "addrplay";
		}

        /// <summary>
        /// Get table name
        /// </summary>
		public static string GetDatabaseTableName()
		{
		    // Static twin of GetTableName, for use when no instance exists. Keep both literals and
		    // the [Table] attribute in step.
		    return "addrplay";
		}

        /// <summary>
        /// Default constructor
        /// </summary>
        public ReportLayoutUpdate()
        {
		}

        /// <summary>
        /// Constructor with base context and initialisation options
        /// </summary>
        /// <param name="parentContext">Parent context to work with</param>
        /// <param name="setDefaultValues">Set entity default values</param>
        /// <param name="setRecordNewId">Assign new record id</param>
        public ReportLayoutUpdate(SystemDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // The context is stored before any defaults or id are set, so both steps run with the
            // context already attached.
            ParentContext = parentContext;
            // Defaults are optional so a caller can build an empty shell, for example one about to
            // be filled by a copy, without stamping dates and state first.
            if (setDefaultValues)
                SetDefaultValues();
            // Setting the id does not depend on the defaults, so either flag may be used alone.
            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// Sets the default values for the entity
        /// </summary>
        public void SetDefaultValues()
        {
            // Text columns start as empty strings, not null, so a new record holds a value in
            // every text column. Numeric and boolean fields keep their type defaults (0 and
            // false), and SqDate and SqTime stay null.
            DoReptid = "";
            DoDocid = "";
            DoRepdesc = "";
            DoPrname = "";
            DoRepfunc = "";
            DoUpdate = "";
			// Now() is called once for each date, so creation and modification stamps may differ
			// by a tick. Both are OperaRequired, so skipping the defaults leaves them at
			// DateTime.MinValue unless set elsewhere.
			RecordCreationDate = Now();
			RecordLastModifiedDate = Now();
            // 1 is the active state, matching the mapping in RecordStatusType.
            RecordStatus = 1;
        }

        /// <summary>
        /// Assigns new unique id to an entity
        /// </summary>
        public void SetNewRecordId()
        {
            // Replaces any id already held, so calling this on a loaded record gives it a new
            // identity.
            RecordId = NewId();
        }

        /// <summary>
        /// Returns CopyRecord object to allow copying entity to another entity type
        /// </summary>
        public ReportLayoutUpdateCopyRecordRequest CopyRecord()
        {
            // Each call returns a new request with empty include and exclude lists, so field
            // selections never carry over between copies.
            return new ReportLayoutUpdateCopyRecordRequest(this);
        }

        /// <summary>
        /// This record's unique identifier
        /// </summary>
        [Column("do_reptid")]
        [Display(Name = "Do_reptid")]
        public virtual string DoReptid { get; set; }

        /// <summary>
        /// The second Obsolete argument of true makes any use of this alias a compile error.
        /// NotMapped keeps it out of the table mapping. The same holds for every underscore alias
        /// below.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DoReptid' instead.", true)]
        public virtual string _do_reptid { get; set; }

        /// <summary>
        /// This record's unique identifier
        /// </summary>
        [Column("do_docid")]
        [Display(Name = "Do_docid")]
        public virtual string DoDocid { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DoDocid' instead.", true)]
        public virtual string _do_docid { get; set; }

        [Column("do_repdesc")]
        [Display(Name = "Do_repdesc")]
        public virtual string DoRepdesc { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DoRepdesc' instead.", true)]
        public virtual string _do_repdesc { get; set; }

        /// <summary>
        /// Left print margin
        /// </summary>
        [Column("do_margin")]
        [Display(Name = "Do_margin")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DoMargin { get; set; }

        /// <summary>
        /// The Range attribute on DoMargin is checked only by validation. Assigning a value outside
        /// it does not throw.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DoMargin' instead.", true)]
        public virtual decimal _do_margin { get; set; }

        /// <summary>
        /// Printer name 
        /// </summary>
        [Column("do_prname")]
        [Display(Name = "Do_prname")]
        public virtual string DoPrname { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DoPrname' instead.", true)]
        public virtual string _do_prname { get; set; }

        /// <summary>
        /// Update default printer for this report type
        /// </summary>
        [Column("do_default")]
        [Display(Name = "Do_default")]
        public virtual bool DoDefault { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DoDefault' instead.", true)]
        public virtual bool _do_default { get; set; }

        /// <summary>
        /// Report generating function
        /// </summary>
        [Column("do_repfunc")]
        [Display(Name = "Do_repfunc")]
        public virtual string DoRepfunc { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DoRepfunc' instead.", true)]
        public virtual string _do_repfunc { get; set; }

        /// <summary>
        /// Print form length
        /// </summary>
        [Column("do_psize")]
        [Display(Name = "Do_psize")]
        public virtual int DoPsize { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DoPsize' instead.", true)]
        public virtual int _do_psize { get; set; }

        /// <summary>
        /// Print form width (characters)
        /// </summary>
        [Column("do_pwidth")]
        [Display(Name = "Do_pwidth")]
        public virtual int DoPwidth { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DoPwidth' instead.", true)]
        public virtual int _do_pwidth { get; set; }

        /// <summary>
        /// Print form depth
        /// </summary>
        [Column("do_plength")]
        [Display(Name = "Do_plength")]
        public virtual int DoPlength { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DoPlength' instead.", true)]
        public virtual int _do_plength { get; set; }

        /// <summary>
        /// Y Resolution (Laser only)
        /// </summary>
        [Column("do_yres")]
        [Display(Name = "Do_yres")]
        public virtual int DoYres { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DoYres' instead.", true)]
        public virtual int _do_yres { get; set; }

        /// <summary>
        /// Number of copies
        /// </summary>
        [Column("do_ncopies")]
        [Display(Name = "Do_ncopies")]
        public virtual int DoNcopies { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DoNcopies' instead.", true)]
        public virtual int _do_ncopies { get; set; }

        /// <summary>
        /// Send mail instead of printing
        /// </summary>
        [Column("do_maildef")]
        [Display(Name = "Do_maildef")]
        public virtual bool DoMaildef { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DoMaildef' instead.", true)]
        public virtual bool _do_maildef { get; set; }

        /// <summary>
        /// Source of update
        /// </summary>
        [Column("do_update")]
        [Display(Name = "Do_update")]
        public virtual string DoUpdate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DoUpdate' instead.", true)]
        public virtual string _do_update { get; set; }

        /// <summary>
        /// SEQUNCE MASTER DATE FIELD
        /// </summary>
        [Column("sq_date")]
        [Display(Name = "Sq_date")]
        public virtual DateTime? SqDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SqDate' instead.", true)]
        public virtual DateTime? _sq_date { get; set; }

        /// <summary>
        /// SEQUENCE MASTER TIME FIELD
        /// </summary>
        [Column("sq_time")]
        [Display(Name = "Sq_time")]
        public virtual DateTime? SqTime { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SqTime' instead.", true)]
        public virtual DateTime? _sq_time { get; set; }

        /// <summary>
        /// Date/Time stamp of when record was created
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
		[OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        /// <summary>
        /// Date/Time stamp of when record was last modified
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
		[OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordLastModifiedDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// Record state: 1 = active/normal, 2 = deleted, 3 = transaction
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
		[OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
		public virtual short RecordStatus { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        /// <summary>
        /// NotMapped, so this value is worked out from RecordStatus each time and is never stored
        /// itself.
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
				// Any stored value other than 1, 2 or 3 (for example 0 or 4) reads back as
				// UnknownType rather than throwing.
				short activeRecord = 1;
				short deletedRecord = 2;
				short transactionRecord = 3;
				if (RecordStatus == activeRecord)
					return RecordStatusTypes.Active;
				else if (RecordStatus == deletedRecord)
					return RecordStatusTypes.Deleted;
				else if (RecordStatus == transactionRecord)
					return RecordStatusTypes.Transaction;
				else
					return RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active (1) and Deleted (2) are written. Setting Transaction or UnknownType
                // leaves RecordStatus as it was, so reading the value back may not return what was
                // assigned.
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
        /// ReportLayoutUpdate Copy Record Request
        /// </summary>
        public class ReportLayoutUpdateCopyRecordRequest
        {
            /// <summary>
            /// Access the parent ReportLayoutUpdate entity 
            /// </summary>
            private ReportLayoutUpdate ParentEntity
            {
                get;
                set;
            }

            /// <summary>
            /// Get or set the template ReportLayoutUpdate entity
            /// </summary>
            private ReportLayoutUpdate TemplateSalesAccount 
            { 
                get; 
                set; 
            }

            /// <summary>
            /// Included fields list
            /// </summary>
            private List<ReportLayoutUpdate.Fields> IncludedFields
            {
                get;
                set;
            } = new List<ReportLayoutUpdate.Fields>();

            /// <summary>
            /// Excluded fields list
            /// </summary>
            private List<ReportLayoutUpdate.Fields> ExcludedFields
            {
                get;
                set;
            } = new List<ReportLayoutUpdate.Fields>();

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="entity">ReportLayoutUpdate Entity</param>
            public ReportLayoutUpdateCopyRecordRequest(ReportLayoutUpdate entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Copy record with selected fields
            /// </summary>
            /// <param name="field">Field to copy</param>
            /// <param name="fields">Optional fields list</param>
            /// <returns>ReportLayoutUpdateCopyRecordRequest</returns>
            public ReportLayoutUpdateCopyRecordRequest WithFields(ReportLayoutUpdate.Fields field, params ReportLayoutUpdate.Fields[] fields)
            {
                // Each call replaces the whole include list rather than adding to it. With
                // WithFields(A) followed by WithFields(B), only B is copied. The required first
                // argument means the list is never empty once this is called.
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Copy record without selected fields
            /// </summary>
            /// <param name="field">Field to exclude</param>
            /// <param name="fields">Optional fields list</param>
            /// <returns>ReportLayoutUpdateCopyRecordRequest</returns>
            public ReportLayoutUpdateCopyRecordRequest ExceptFields(ReportLayoutUpdate.Fields field, params ReportLayoutUpdate.Fields[] fields)
            {
                // Also replaces rather than merges. Exclusions are checked before inclusions in
                // Into, so a field in both lists is not copied.
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Copy entity fields to a template entity
            /// </summary>
            /// <param name="template">Template entity to copy to</param>
            public void Into(ReportLayoutUpdate template)
            {
				// Each field is copied when it is not excluded and either no include list was
				// given or the field is in it. Example: no WithFields and ExceptFields(DoPrname)
				// copies every listed field except DoPrname. RecordId, RecordCreationDate and
				// RecordLastModifiedDate have no entry in Fields, so they are never copied and the
				// target keeps its own values.
				if (!ExcludedFields.Contains(ReportLayoutUpdate.Fields.DoDefault) && (IncludedFields.Count == 0 || IncludedFields.Contains(ReportLayoutUpdate.Fields.DoDefault)))
					template.DoDefault = ParentEntity.DoDefault;

				if (!ExcludedFields.Contains(ReportLayoutUpdate.Fields.DoDocid) && (IncludedFields.Count == 0 || IncludedFields.Contains(ReportLayoutUpdate.Fields.DoDocid)))
					template.DoDocid = ParentEntity.DoDocid;

				if (!ExcludedFields.Contains(ReportLayoutUpdate.Fields.DoMaildef) && (IncludedFields.Count == 0 || IncludedFields.Contains(ReportLayoutUpdate.Fields.DoMaildef)))
					template.DoMaildef = ParentEntity.DoMaildef;

				if (!ExcludedFields.Contains(ReportLayoutUpdate.Fields.DoMargin) && (IncludedFields.Count == 0 || IncludedFields.Contains(ReportLayoutUpdate.Fields.DoMargin)))
					template.DoMargin = ParentEntity.DoMargin;

				if (!ExcludedFields.Contains(ReportLayoutUpdate.Fields.DoNcopies) && (IncludedFields.Count == 0 || IncludedFields.Contains(ReportLayoutUpdate.Fields.DoNcopies)))
					template.DoNcopies = ParentEntity.DoNcopies;

				if (!ExcludedFields.Contains(ReportLayoutUpdate.Fields.DoPlength) && (IncludedFields.Count == 0 || IncludedFields.Contains(ReportLayoutUpdate.Fields.DoPlength)))
					template.DoPlength = ParentEntity.DoPlength;

				if (!ExcludedFields.Contains(ReportLayoutUpdate.Fields.DoPrname) && (IncludedFields.Count == 0 || IncludedFields.Contains(ReportLayoutUpdate.Fields.DoPrname)))
					template.DoPrname = ParentEntity.DoPrname;

				if (!ExcludedFields.Contains(ReportLayoutUpdate.Fields.DoPsize) && (IncludedFields.Count == 0 || IncludedFields.Contains(ReportLayoutUpdate.Fields.DoPsize)))
					template.DoPsize = ParentEntity.DoPsize;

				if (!ExcludedFields.Contains(ReportLayoutUpdate.Fields.DoPwidth) && (IncludedFields.Count == 0 || IncludedFields.Contains(ReportLayoutUpdate.Fields.DoPwidth)))
					template.DoPwidth = ParentEntity.DoPwidth;

				if (!ExcludedFields.Contains(ReportLayoutUpdate.Fields.DoRepdesc) && (IncludedFields.Count == 0 || IncludedFields.Contains(ReportLayoutUpdate.Fields.DoRepdesc)))
					template.DoRepdesc = ParentEntity.DoRepdesc;

				if (!ExcludedFields.Contains(ReportLayoutUpdate.Fields.DoRepfunc) && (IncludedFields.Count == 0 || IncludedFields.Contains(ReportLayoutUpdate.Fields.DoRepfunc)))
					template.DoRepfunc = ParentEntity.DoRepfunc;

				if (!ExcludedFields.Contains(ReportLayoutUpdate.Fields.DoReptid) && (IncludedFields.Count == 0 || IncludedFields.Contains(ReportLayoutUpdate.Fields.DoReptid)))
					template.DoReptid = ParentEntity.DoReptid;

				if (!ExcludedFields.Contains(ReportLayoutUpdate.Fields.DoUpdate) && (IncludedFields.Count == 0 || IncludedFields.Contains(ReportLayoutUpdate.Fields.DoUpdate)))
					template.DoUpdate = ParentEntity.DoUpdate;

				if (!ExcludedFields.Contains(ReportLayoutUpdate.Fields.DoYres) && (IncludedFields.Count == 0 || IncludedFields.Contains(ReportLayoutUpdate.Fields.DoYres)))
					template.DoYres = ParentEntity.DoYres;

				// RecordStatus is copied as its raw short, so a transaction (3) or unknown value
				// carries over unchanged. The RecordStatusType setter would not do that.
				if (!ExcludedFields.Contains(ReportLayoutUpdate.Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(ReportLayoutUpdate.Fields.RecordStatus)))
					template.RecordStatus = ParentEntity.RecordStatus;

				if (!ExcludedFields.Contains(ReportLayoutUpdate.Fields.SqDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(ReportLayoutUpdate.Fields.SqDate)))
					template.SqDate = ParentEntity.SqDate;

				if (!ExcludedFields.Contains(ReportLayoutUpdate.Fields.SqTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(ReportLayoutUpdate.Fields.SqTime)))
					template.SqTime = ParentEntity.SqTime;
			}

            /// <summary>
            /// Copy this entity to a new ReportLayoutUpdate entity 
            /// </summary>
            public ReportLayoutUpdate AsReportLayoutUpdate()
            {
                // The target's starting state depends on whether the source has a context. Fields
                // left out of the copy keep whatever that starting state gives them.
                ReportLayoutUpdate newReportLayoutUpdate;
                // With a context, the new entity comes from the context with the arguments (false,
                // true). Without one, the plain constructor sets no defaults and no id, so
                // uncopied text fields stay null and the dates stay DateTime.MinValue.
                if (ParentEntity.ParentContext != null)
                    newReportLayoutUpdate = ((SystemDatabase)ParentEntity.ParentContext).GetNewReportLayoutUpdate(false, true);
                else
                    newReportLayoutUpdate = new ReportLayoutUpdate();
                // The copy runs after creation, so copied fields overwrite anything the factory
                // set.
                Into(newReportLayoutUpdate);
                return newReportLayoutUpdate;
            }

        }

        /// <summary>
        /// Database entity field list
        /// </summary>
        public enum Fields : int
        {
			/// <summary>
            /// DoDefault field
            /// </summary>
			DoDefault = 0,

			/// <summary>
            /// DoDocid field
            /// </summary>
			DoDocid,

			/// <summary>
            /// DoMaildef field
            /// </summary>
			DoMaildef,

			/// <summary>
            /// DoMargin field
            /// </summary>
			DoMargin,

			/// <summary>
            /// DoNcopies field
            /// </summary>
			DoNcopies,

			/// <summary>
            /// DoPlength field
            /// </summary>
			DoPlength,

			/// <summary>
            /// DoPrname field
            /// </summary>
			DoPrname,

			/// <summary>
            /// DoPsize field
            /// </summary>
			DoPsize,

			/// <summary>
            /// DoPwidth field
            /// </summary>
			DoPwidth,

			/// <summary>
            /// DoRepdesc field
            /// </summary>
			DoRepdesc,

			/// <summary>
            /// DoRepfunc field
            /// </summary>
			DoRepfunc,

			/// <summary>
            /// DoReptid field
            /// </summary>
			DoReptid,

			/// <summary>
            /// DoUpdate field
            /// </summary>
			DoUpdate,

			/// <summary>
            /// DoYres field
            /// </summary>
			DoYres,

			/// <summary>
            /// RecordStatus field
            /// </summary>
			RecordStatus,

			/// <summary>
            /// SqDate field
            /// </summary>
			SqDate,

			/// <summary>
            /// SqTime field
            /// </summary>
			SqTime,

        }

    }
}
