using System;
using System.Collections.Generic;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using DelegateDecompiler;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Data.SqlClient;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    /// <summary>
    /// Entity class for table PayrollEeNiArchive (weiarc)
    /// </summary>
    [Table("weiarc")]
    [System.Diagnostics.DebuggerDisplay("PayrollEeNiArchive [EmployeeReference={EmployeeReference}, TaxYearOfArchive={TaxYearOfArchive}, NiCategoryRevised={NiCategoryRevised}, PeriodRevised={PeriodRevised}]")]
    public class PayrollEeNiArchive : CoreModelClass
    {

        /// <summary>
        /// Returns the database table name for this entity class, as declared by the [Table()] annotation.
        /// </summary>
        /// <returns>String containing the database table name</returns>
        public override string GetTableName()
        {
            // Must match the [Table("weiarc")] attribute on the class.
            return "weiarc";
        }

        /// <summary>
        /// Returns the database table name for this entity class, as declared by the [Table()] annotation.
        /// </summary>
        /// <returns>String containing the database table name</returns>
        public static string GetDatabaseTableName()
        {
            // Static twin of GetTableName, for use without an instance. It must match the [Table]
            // attribute.
            return "weiarc";
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public PayrollEeNiArchive() : base()
        {
        }

        /// <summary>
        /// Constructor for the entity record, allowing all fields to be specified
        /// </summary>
        /// <param name="parentContext">Reference to the parent CompanyDatabase object</param>
        /// <param name="setDefaultValues">Specify true to default all the field values to their defined defaults</param>
        /// <param name="setRecordNewId">Specify true to set a new reference ID for the new record</param>
        public PayrollEeNiArchive(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId) : base()
        {
            // ParentContext is set first so that it is already present before defaults or the new
            // id are applied.
            ParentContext = parentContext;

            // When false, strings stay null and the required dates stay at DateTime.MinValue until
            // the caller sets them.
            if (setDefaultValues)
                SetDefaultValues();

            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// Populates all the fields in the PayrollEeNiArchive object with the defined database default values
        /// <para>
        /// EmployeeReference (NOTNULL) = 
        /// NiCategory (NOTNULL) = 
        /// NiCategoryRevised (NOTNULL) = 
        /// TaxYearOfArchive (NOTNULL) = 
        /// PayrollGroup (NOTNULL) = 
        /// TimeCreated (NOTNULL) = 
        /// UserCreated (NOTNULL) = 
        /// TimeLastAmended (NOTNULL) = 
        /// UserLastAmended (NOTNULL) = 
        /// RecordCreationDate (NOTNULL) = getdate()
        /// RecordLastModifiedDate (NOTNULL) = getdate()
        /// RecordStatus (NOTNULL) = 
        /// </para>
        /// </summary>
        public void SetDefaultValues()
        {
            // Non-null empty strings satisfy the NOTNULL columns listed in the summary.
            EmployeeReference = "";                                                            // C(0)
            NiCategory = "";                                                                   // C(0)
            NiCategoryRevised = "";                                                            // C(0)
            TaxYearOfArchive = "";                                                             // C(0)
            PayrollGroup = "";                                                                 // C(0)
            TimeCreated = "";                                                                  // C(0)
            UserCreated = "";                                                                  // C(0)
            TimeLastAmended = "";                                                              // C(0)
            UserLastAmended = "";                                                              // C(0)
            // Creation and modified dates both take the current time, so a fresh record starts
            // with the two values equal or nearly equal.
            RecordCreationDate = Now();                                                        // D(8)
            RecordLastModifiedDate = Now();                                                    // D(8)
            // Record status 1 means Active under the RecordStatusType mapping.
            RecordStatus = (short)1;                                                           // N(1)
        }

        /// <summary>
        /// Set a newly generated GUID in the ID field
        /// </summary>
        public void SetNewRecordId()
        {
            // Overwrites any existing RecordId, so calling this on a loaded record gives it a new
            // identity.
            RecordId = NewId();
        }

        /// <summary>
        /// Method that returns a special lambda expression targetted at a fluent API called PayrollEeNiArchiveCopyRecordRequest
        /// that declaratively enumerates the target entity fields to copy to a new instance of the entity class
        /// </summary>
        /// <returns>Fluent API request class that will perform a record copy operation for this entity</returns>
        public PayrollEeNiArchiveCopyRecordRequest CopyRecord()
        {
            // Each call returns a fresh request with empty include and exclude lists. Settings are
            // not shared between calls.
            return new PayrollEeNiArchiveCopyRecordRequest(this);
        }

        /// <summary>
        /// <para>DBTABLE: weiarc, DBFIELD: wia_ref (C8)</para>
        /// Property mapped to the Employee reference database field
        /// </summary>
        /// <returns>Current/new value of the field</returns>
        [Column("wia_ref")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Employee reference")]
        public virtual System.String EmployeeReference { get; set; }

        /// <summary>
        /// <para>DBTABLE: weiarc, DBFIELD: wia_ref (C8)</para>
        /// Property mapped to the Employee reference database field
        /// de-referencing to allow backward compatibility with existing code that references by the
        /// Opera CamelCase names of database columns - this is the underscore equivalent of EmployeeReference 
        /// </summary>
        /// <returns>Current/new value of the field</returns>
        [NotMapped]
        [Obsolete("Use property 'EmployeeReference' instead.", true)]
        public virtual System.String _wia_ref { get; set; }

        /// <summary>
        /// <para>DBTABLE: weiarc, DBFIELD: wia_nicde (C1)</para>
        /// Property mapped to the NI category database field
        /// </summary>
        /// <returns>Current/new value of the field</returns>
        [Column("wia_nicde")]
        [System.ComponentModel.DataAnnotations.Display(Name = "NI category")]
        public virtual System.String NiCategory { get; set; }

        /// <summary>
        /// <para>DBTABLE: weiarc, DBFIELD: wia_nicde (C1)</para>
        /// Property mapped to the NI category database field
        /// de-referencing to allow backward compatibility with existing code that references by the
        /// Opera CamelCase names of database columns - this is the underscore equivalent of NiCategory 
        /// </summary>
        /// <returns>Current/new value of the field</returns>
        [NotMapped]
        [Obsolete("Use property 'NiCategory' instead.", true)]
        public virtual System.String _wia_nicde { get; set; }

        /// <summary>
        /// <para>DBTABLE: weiarc, DBFIELD: wia_nicde_rev (C1)</para>
        /// Property mapped to the NI category revised database field
        /// </summary>
        /// <returns>Current/new value of the field</returns>
        [Column("wia_nicde_rev")]
        [System.ComponentModel.DataAnnotations.Display(Name = "NI category revised")]
        public virtual System.String NiCategoryRevised { get; set; }

        /// <summary>
        /// <para>DBTABLE: weiarc, DBFIELD: wia_nicde_rev (C1)</para>
        /// Property mapped to the NI category revised database field
        /// de-referencing to allow backward compatibility with existing code that references by the
        /// Opera CamelCase names of database columns - this is the underscore equivalent of NiCategoryRevised 
        /// </summary>
        /// <returns>Current/new value of the field</returns>
        [NotMapped]
        [Obsolete("Use property 'NiCategoryRevised' instead.", true)]
        public virtual System.String _wia_nicde_rev { get; set; }

        /// <summary>
        /// <para>DBTABLE: weiarc, DBFIELD: wia_year (C9)</para>
        /// Property mapped to the Tax year of archive database field
        /// </summary>
        /// <returns>Current/new value of the field</returns>
        [Column("wia_year")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Tax year of archive")]
        public virtual System.String TaxYearOfArchive { get; set; }

        /// <summary>
        /// <para>DBTABLE: weiarc, DBFIELD: wia_year (C9)</para>
        /// Property mapped to the Tax year of archive database field
        /// de-referencing to allow backward compatibility with existing code that references by the
        /// Opera CamelCase names of database columns - this is the underscore equivalent of TaxYearOfArchive 
        /// </summary>
        /// <returns>Current/new value of the field</returns>
        [NotMapped]
        [Obsolete("Use property 'TaxYearOfArchive' instead.", true)]
        public virtual System.String _wia_year { get; set; }

        /// <summary>
        /// <para>DBTABLE: weiarc, DBFIELD: wia_group (C2)</para>
        /// Property mapped to the Payroll group database field
        /// </summary>
        /// <returns>Current/new value of the field</returns>
        [Column("wia_group")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Payroll group")]
        public virtual System.String PayrollGroup { get; set; }

        /// <summary>
        /// <para>DBTABLE: weiarc, DBFIELD: wia_group (C2)</para>
        /// Property mapped to the Payroll group database field
        /// de-referencing to allow backward compatibility with existing code that references by the
        /// Opera CamelCase names of database columns - this is the underscore equivalent of PayrollGroup 
        /// </summary>
        /// <returns>Current/new value of the field</returns>
        [NotMapped]
        [Obsolete("Use property 'PayrollGroup' instead.", true)]
        public virtual System.String _wia_group { get; set; }

        /// <summary>
        /// <para>DBTABLE: weiarc, DBFIELD: wia_recrv (L1)</para>
        /// Property mapped to the Record revised database field
        /// </summary>
        /// <returns>Current/new value of the field</returns>
        [Column("wia_recrv")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Record revised")]
        public virtual bool RecordRevised { get; set; }

        /// <summary>
        /// <para>DBTABLE: weiarc, DBFIELD: wia_recrv (L1)</para>
        /// Property mapped to the Record revised database field
        /// de-referencing to allow backward compatibility with existing code that references by the
        /// Opera CamelCase names of database columns - this is the underscore equivalent of RecordRevised 
        /// </summary>
        /// <returns>Current/new value of the field</returns>
        [NotMapped]
        [Obsolete("Use property 'RecordRevised' instead.", true)]
        public virtual bool _wia_recrv { get; set; }

        /// <summary>
        /// <para>DBTABLE: weiarc, DBFIELD: wia_cnier (F15.2)</para>
        /// Property mapped to the Employer NI TDTP database field
        /// </summary>
        /// <returns>Current/new value of the field</returns>
        [Column("wia_cnier")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Employer NI TDTP")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage="Value is outside the range allowed for this field")]
        public virtual decimal EmployerNiToDateThisPeriod { get; set; }

        /// <summary>
        /// <para>DBTABLE: weiarc, DBFIELD: wia_cnier (F15.2)</para>
        /// Property mapped to the Employer NI TDTP database field
        /// de-referencing to allow backward compatibility with existing code that references by the
        /// Opera CamelCase names of database columns - this is the underscore equivalent of EmployerNiToDateThisPeriod 
        /// </summary>
        /// <returns>Current/new value of the field</returns>
        [NotMapped]
        [Obsolete("Use property 'EmployerNiToDateThisPeriod' instead.", true)]
        public virtual decimal _wia_cnier { get; set; }

        /// <summary>
        /// <para>DBTABLE: weiarc, DBFIELD: wia_cnier_rev (F15.2)</para>
        /// Property mapped to the Employer NI TDTP revised database field
        /// </summary>
        /// <returns>Current/new value of the field</returns>
        [Column("wia_cnier_rev")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Employer NI TDTP revised")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage="Value is outside the range allowed for this field")]
        public virtual decimal EmployerNiToDateThisPeriodRevised { get; set; }

        /// <summary>
        /// <para>DBTABLE: weiarc, DBFIELD: wia_cnier_rev (F15.2)</para>
        /// Property mapped to the Employer NI TDTP revised database field
        /// de-referencing to allow backward compatibility with existing code that references by the
        /// Opera CamelCase names of database columns - this is the underscore equivalent of EmployerNiToDateThisPeriodRevised 
        /// </summary>
        /// <returns>Current/new value of the field</returns>
        [NotMapped]
        [Obsolete("Use property 'EmployerNiToDateThisPeriodRevised' instead.", true)]
        public virtual decimal _wia_cnier_rev { get; set; }

        /// <summary>
        /// <para>DBTABLE: weiarc, DBFIELD: wia_cniee (F15.2)</para>
        /// Property mapped to the Employee NI TDTP database field
        /// </summary>
        /// <returns>Current/new value of the field</returns>
        [Column("wia_cniee")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Employee NI TDTP")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage="Value is outside the range allowed for this field")]
        public virtual decimal EmployeeNiToDateThisPeriod { get; set; }

        /// <summary>
        /// <para>DBTABLE: weiarc, DBFIELD: wia_cniee (F15.2)</para>
        /// Property mapped to the Employee NI TDTP database field
        /// de-referencing to allow backward compatibility with existing code that references by the
        /// Opera CamelCase names of database columns - this is the underscore equivalent of EmployeeNiToDateThisPeriod 
        /// </summary>
        /// <returns>Current/new value of the field</returns>
        [NotMapped]
        [Obsolete("Use property 'EmployeeNiToDateThisPeriod' instead.", true)]
        public virtual decimal _wia_cniee { get; set; }

        /// <summary>
        /// <para>DBTABLE: weiarc, DBFIELD: wia_cniee_rev (F15.2)</para>
        /// Property mapped to the Employee NI TDTP revised database field
        /// </summary>
        /// <returns>Current/new value of the field</returns>
        [Column("wia_cniee_rev")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Employee NI TDTP revised")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage="Value is outside the range allowed for this field")]
        public virtual decimal EmployeeNiToDateThisPeriodRevised { get; set; }

        /// <summary>
        /// <para>DBTABLE: weiarc, DBFIELD: wia_cniee_rev (F15.2)</para>
        /// Property mapped to the Employee NI TDTP revised database field
        /// de-referencing to allow backward compatibility with existing code that references by the
        /// Opera CamelCase names of database columns - this is the underscore equivalent of EmployeeNiToDateThisPeriodRevised 
        /// </summary>
        /// <returns>Current/new value of the field</returns>
        [NotMapped]
        [Obsolete("Use property 'EmployeeNiToDateThisPeriodRevised' instead.", true)]
        public virtual decimal _wia_cniee_rev { get; set; }

        /// <summary>
        /// <para>DBTABLE: weiarc, DBFIELD: wia_cniern (F15.2)</para>
        /// Property mapped to the NI earnings TDTP database field
        /// </summary>
        /// <returns>Current/new value of the field</returns>
        [Column("wia_cniern")]
        [System.ComponentModel.DataAnnotations.Display(Name = "NI earnings TDTP")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage="Value is outside the range allowed for this field")]
        public virtual decimal NiEarningsToDateThisPeriod { get; set; }

        /// <summary>
        /// <para>DBTABLE: weiarc, DBFIELD: wia_cniern (F15.2)</para>
        /// Property mapped to the NI earnings TDTP database field
        /// de-referencing to allow backward compatibility with existing code that references by the
        /// Opera CamelCase names of database columns - this is the underscore equivalent of NiEarningsToDateThisPeriod 
        /// </summary>
        /// <returns>Current/new value of the field</returns>
        [NotMapped]
        [Obsolete("Use property 'NiEarningsToDateThisPeriod' instead.", true)]
        public virtual decimal _wia_cniern { get; set; }

        /// <summary>
        /// <para>DBTABLE: weiarc, DBFIELD: wia_cniern_rev (F15.2)</para>
        /// Property mapped to the NI earnings TDTP revised database field
        /// </summary>
        /// <returns>Current/new value of the field</returns>
        [Column("wia_cniern_rev")]
        [System.ComponentModel.DataAnnotations.Display(Name = "NI earnings TDTP revised")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage="Value is outside the range allowed for this field")]
        public virtual decimal NiEarningsToDateThisPeriodRevised { get; set; }

        /// <summary>
        /// <para>DBTABLE: weiarc, DBFIELD: wia_cniern_rev (F15.2)</para>
        /// Property mapped to the NI earnings TDTP revised database field
        /// de-referencing to allow backward compatibility with existing code that references by the
        /// Opera CamelCase names of database columns - this is the underscore equivalent of NiEarningsToDateThisPeriodRevised 
        /// </summary>
        /// <returns>Current/new value of the field</returns>
        [NotMapped]
        [Obsolete("Use property 'NiEarningsToDateThisPeriodRevised' instead.", true)]
        public virtual decimal _wia_cniern_rev { get; set; }

        /// <summary>
        /// <para>DBTABLE: weiarc, DBFIELD: wia_clee (F15.2)</para>
        /// Property mapped to the Earn. to LEL TDTP database field
        /// </summary>
        /// <returns>Current/new value of the field</returns>
        [Column("wia_clee")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Earn. to LEL TDTP")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage="Value is outside the range allowed for this field")]
        public virtual decimal EarningsToLelToDateThisPeriod { get; set; }

        /// <summary>
        /// <para>DBTABLE: weiarc, DBFIELD: wia_clee (F15.2)</para>
        /// Property mapped to the Earn. to LEL TDTP database field
        /// de-referencing to allow backward compatibility with existing code that references by the
        /// Opera CamelCase names of database columns - this is the underscore equivalent of EarningsToLelToDateThisPeriod 
        /// </summary>
        /// <returns>Current/new value of the field</returns>
        [NotMapped]
        [Obsolete("Use property 'EarningsToLelToDateThisPeriod' instead.", true)]
        public virtual decimal _wia_clee { get; set; }

        /// <summary>
        /// <para>DBTABLE: weiarc, DBFIELD: wia_clee_rev (F15.2)</para>
        /// Property mapped to the Earn. to LEL TDTP revised database field
        /// </summary>
        /// <returns>Current/new value of the field</returns>
        [Column("wia_clee_rev")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Earn. to LEL TDTP revised")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage="Value is outside the range allowed for this field")]
        public virtual decimal EarningsToLelToDateThisPeriodRevised { get; set; }

        /// <summary>
        /// <para>DBTABLE: weiarc, DBFIELD: wia_clee_rev (F15.2)</para>
        /// Property mapped to the Earn. to LEL TDTP revised database field
        /// de-referencing to allow backward compatibility with existing code that references by the
        /// Opera CamelCase names of database columns - this is the underscore equivalent of EarningsToLelToDateThisPeriodRevised 
        /// </summary>
        /// <returns>Current/new value of the field</returns>
        [NotMapped]
        [Obsolete("Use property 'EarningsToLelToDateThisPeriodRevised' instead.", true)]
        public virtual decimal _wia_clee_rev { get; set; }

        /// <summary>
        /// <para>DBTABLE: weiarc, DBFIELD: wia_ceee (F15.2)</para>
        /// Property mapped to the Earn. LEL-Thr. TDTP database field
        /// </summary>
        /// <returns>Current/new value of the field</returns>
        [Column("wia_ceee")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Earn. LEL-Thr. TDTP")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage="Value is outside the range allowed for this field")]
        public virtual decimal EarningsLelThrToDateThisPeriod { get; set; }

        /// <summary>
        /// <para>DBTABLE: weiarc, DBFIELD: wia_ceee (F15.2)</para>
        /// Property mapped to the Earn. LEL-Thr. TDTP database field
        /// de-referencing to allow backward compatibility with existing code that references by the
        /// Opera CamelCase names of database columns - this is the underscore equivalent of EarningsLelThrToDateThisPeriod 
        /// </summary>
        /// <returns>Current/new value of the field</returns>
        [NotMapped]
        [Obsolete("Use property 'EarningsLelThrToDateThisPeriod' instead.", true)]
        public virtual decimal _wia_ceee { get; set; }

        /// <summary>
        /// <para>DBTABLE: weiarc, DBFIELD: wia_ceee_rev (F15.2)</para>
        /// Property mapped to the Earn. LEL-Thr. TDTP revised database field
        /// </summary>
        /// <returns>Current/new value of the field</returns>
        [Column("wia_ceee_rev")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Earn. LEL-Thr. TDTP revised")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage="Value is outside the range allowed for this field")]
        public virtual decimal EarningsLelThrToDateThisPeriodRevised { get; set; }

        /// <summary>
        /// <para>DBTABLE: weiarc, DBFIELD: wia_ceee_rev (F15.2)</para>
        /// Property mapped to the Earn. LEL-Thr. TDTP revised database field
        /// de-referencing to allow backward compatibility with existing code that references by the
        /// Opera CamelCase names of database columns - this is the underscore equivalent of EarningsLelThrToDateThisPeriodRevised 
        /// </summary>
        /// <returns>Current/new value of the field</returns>
        [NotMapped]
        [Obsolete("Use property 'EarningsLelThrToDateThisPeriodRevised' instead.", true)]
        public virtual decimal _wia_ceee_rev { get; set; }

        /// <summary>
        /// <para>DBTABLE: weiarc, DBFIELD: wia_cuee (F15.2)</para>
        /// Property mapped to the Earn. Thr.-UEL TDTP database field
        /// </summary>
        /// <returns>Current/new value of the field</returns>
        [Column("wia_cuee")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Earn. Thr.-UEL TDTP")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage="Value is outside the range allowed for this field")]
        public virtual decimal EarningsThrUelToDateThisPeriod { get; set; }

        /// <summary>
        /// <para>DBTABLE: weiarc, DBFIELD: wia_cuee (F15.2)</para>
        /// Property mapped to the Earn. Thr.-UEL TDTP database field
        /// de-referencing to allow backward compatibility with existing code that references by the
        /// Opera CamelCase names of database columns - this is the underscore equivalent of EarningsThrUelToDateThisPeriod 
        /// </summary>
        /// <returns>Current/new value of the field</returns>
        [NotMapped]
        [Obsolete("Use property 'EarningsThrUelToDateThisPeriod' instead.", true)]
        public virtual decimal _wia_cuee { get; set; }

        /// <summary>
        /// <para>DBTABLE: weiarc, DBFIELD: wia_cuee_rev (F15.2)</para>
        /// Property mapped to the Earn. Thr.-UEL TDTP revised database field
        /// </summary>
        /// <returns>Current/new value of the field</returns>
        [Column("wia_cuee_rev")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Earn. Thr.-UEL TDTP revised")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage="Value is outside the range allowed for this field")]
        public virtual decimal EarningsThrUelToDateThisPeriodRevised { get; set; }

        /// <summary>
        /// <para>DBTABLE: weiarc, DBFIELD: wia_cuee_rev (F15.2)</para>
        /// Property mapped to the Earn. Thr.-UEL TDTP revised database field
        /// de-referencing to allow backward compatibility with existing code that references by the
        /// Opera CamelCase names of database columns - this is the underscore equivalent of EarningsThrUelToDateThisPeriodRevised 
        /// </summary>
        /// <returns>Current/new value of the field</returns>
        [NotMapped]
        [Obsolete("Use property 'EarningsThrUelToDateThisPeriodRevised' instead.", true)]
        public virtual decimal _wia_cuee_rev { get; set; }

        /// <summary>
        /// <para>DBTABLE: weiarc, DBFIELD: wia_dirflg (L1)</para>
        /// Property mapped to the Director database field
        /// </summary>
        /// <returns>Current/new value of the field</returns>
        [Column("wia_dirflg")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Director")]
        public virtual bool Director { get; set; }

        /// <summary>
        /// <para>DBTABLE: weiarc, DBFIELD: wia_dirflg (L1)</para>
        /// Property mapped to the Director database field
        /// de-referencing to allow backward compatibility with existing code that references by the
        /// Opera CamelCase names of database columns - this is the underscore equivalent of Director 
        /// </summary>
        /// <returns>Current/new value of the field</returns>
        [NotMapped]
        [Obsolete("Use property 'Director' instead.", true)]
        public virtual bool _wia_dirflg { get; set; }

        /// <summary>
        /// <para>DBTABLE: weiarc, DBFIELD: wia_dirflg_rev (L1)</para>
        /// Property mapped to the Director revised database field
        /// </summary>
        /// <returns>Current/new value of the field</returns>
        [Column("wia_dirflg_rev")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Director revised")]
        public virtual bool DirectorRevised { get; set; }

        /// <summary>
        /// <para>DBTABLE: weiarc, DBFIELD: wia_dirflg_rev (L1)</para>
        /// Property mapped to the Director revised database field
        /// de-referencing to allow backward compatibility with existing code that references by the
        /// Opera CamelCase names of database columns - this is the underscore equivalent of DirectorRevised 
        /// </summary>
        /// <returns>Current/new value of the field</returns>
        [NotMapped]
        [Obsolete("Use property 'DirectorRevised' instead.", true)]
        public virtual bool _wia_dirflg_rev { get; set; }

        /// <summary>
        /// <para>DBTABLE: weiarc, DBFIELD: wia_pperiod (F2.0)</para>
        /// Property mapped to the Period database field
        /// </summary>
        /// <returns>Current/new value of the field</returns>
        [Column("wia_pperiod")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Period")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-9", "99", ErrorMessage="Value is outside the range allowed for this field")]
        public virtual decimal Period { get; set; }

        /// <summary>
        /// <para>DBTABLE: weiarc, DBFIELD: wia_pperiod (F2.0)</para>
        /// Property mapped to the Period database field
        /// de-referencing to allow backward compatibility with existing code that references by the
        /// Opera CamelCase names of database columns - this is the underscore equivalent of Period 
        /// </summary>
        /// <returns>Current/new value of the field</returns>
        [NotMapped]
        [Obsolete("Use property 'Period' instead.", true)]
        public virtual decimal _wia_pperiod { get; set; }

        /// <summary>
        /// <para>DBTABLE: weiarc, DBFIELD: wia_pperiod_rev (F2.0)</para>
        /// Property mapped to the Period revised database field
        /// </summary>
        /// <returns>Current/new value of the field</returns>
        [Column("wia_pperiod_rev")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Period revised")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-9", "99", ErrorMessage="Value is outside the range allowed for this field")]
        public virtual decimal PeriodRevised { get; set; }

        /// <summary>
        /// <para>DBTABLE: weiarc, DBFIELD: wia_pperiod_rev (F2.0)</para>
        /// Property mapped to the Period revised database field
        /// de-referencing to allow backward compatibility with existing code that references by the
        /// Opera CamelCase names of database columns - this is the underscore equivalent of PeriodRevised 
        /// </summary>
        /// <returns>Current/new value of the field</returns>
        [NotMapped]
        [Obsolete("Use property 'PeriodRevised' instead.", true)]
        public virtual decimal _wia_pperiod_rev { get; set; }

        /// <summary>
        /// <para>DBTABLE: weiarc, DBFIELD: sq_crdate (D8)</para>
        /// Property mapped to the Date created database field
        /// </summary>
        /// <returns>Current/new value of the field</returns>
        [Column("sq_crdate")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Date created")]
        public virtual System.Nullable<System.DateTime> DateCreated { get; set; }

        /// <summary>
        /// <para>DBTABLE: weiarc, DBFIELD: sq_crdate (D8)</para>
        /// Property mapped to the Date created database field
        /// de-referencing to allow backward compatibility with existing code that references by the
        /// Opera CamelCase names of database columns - this is the underscore equivalent of DateCreated 
        /// </summary>
        /// <returns>Current/new value of the field</returns>
        [NotMapped]
        [Obsolete("Use property 'DateCreated' instead.", true)]
        public virtual System.Nullable<System.DateTime> _sq_crdate { get; set; }

        /// <summary>
        /// <para>DBTABLE: weiarc, DBFIELD: sq_crtime (C8)</para>
        /// Property mapped to the Time created database field
        /// </summary>
        /// <returns>Current/new value of the field</returns>
        [Column("sq_crtime")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Time created")]
        public virtual System.String TimeCreated { get; set; }

        /// <summary>
        /// <para>DBTABLE: weiarc, DBFIELD: sq_crtime (C8)</para>
        /// Property mapped to the Time created database field
        /// de-referencing to allow backward compatibility with existing code that references by the
        /// Opera CamelCase names of database columns - this is the underscore equivalent of TimeCreated 
        /// </summary>
        /// <returns>Current/new value of the field</returns>
        [NotMapped]
        [Obsolete("Use property 'TimeCreated' instead.", true)]
        public virtual System.String _sq_crtime { get; set; }

        /// <summary>
        /// <para>DBTABLE: weiarc, DBFIELD: sq_cruser (C8)</para>
        /// Property mapped to the User created database field
        /// </summary>
        /// <returns>Current/new value of the field</returns>
        [Column("sq_cruser")]
        [System.ComponentModel.DataAnnotations.Display(Name = "User created")]
        public virtual System.String UserCreated { get; set; }

        /// <summary>
        /// <para>DBTABLE: weiarc, DBFIELD: sq_cruser (C8)</para>
        /// Property mapped to the User created database field
        /// de-referencing to allow backward compatibility with existing code that references by the
        /// Opera CamelCase names of database columns - this is the underscore equivalent of UserCreated 
        /// </summary>
        /// <returns>Current/new value of the field</returns>
        [NotMapped]
        [Obsolete("Use property 'UserCreated' instead.", true)]
        public virtual System.String _sq_cruser { get; set; }

        /// <summary>
        /// <para>DBTABLE: weiarc, DBFIELD: sq_amdate (D8)</para>
        /// Property mapped to the Date last amended database field
        /// </summary>
        /// <returns>Current/new value of the field</returns>
        [Column("sq_amdate")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Date last amended")]
        public virtual System.Nullable<System.DateTime> DateLastAmended { get; set; }

        /// <summary>
        /// <para>DBTABLE: weiarc, DBFIELD: sq_amdate (D8)</para>
        /// Property mapped to the Date last amended database field
        /// de-referencing to allow backward compatibility with existing code that references by the
        /// Opera CamelCase names of database columns - this is the underscore equivalent of DateLastAmended 
        /// </summary>
        /// <returns>Current/new value of the field</returns>
        [NotMapped]
        [Obsolete("Use property 'DateLastAmended' instead.", true)]
        public virtual System.Nullable<System.DateTime> _sq_amdate { get; set; }

        /// <summary>
        /// <para>DBTABLE: weiarc, DBFIELD: sq_amtime (C8)</para>
        /// Property mapped to the Time last amended database field
        /// </summary>
        /// <returns>Current/new value of the field</returns>
        [Column("sq_amtime")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Time last amended")]
        public virtual System.String TimeLastAmended { get; set; }

        /// <summary>
        /// <para>DBTABLE: weiarc, DBFIELD: sq_amtime (C8)</para>
        /// Property mapped to the Time last amended database field
        /// de-referencing to allow backward compatibility with existing code that references by the
        /// Opera CamelCase names of database columns - this is the underscore equivalent of TimeLastAmended 
        /// </summary>
        /// <returns>Current/new value of the field</returns>
        [NotMapped]
        [Obsolete("Use property 'TimeLastAmended' instead.", true)]
        public virtual System.String _sq_amtime { get; set; }

        /// <summary>
        /// <para>DBTABLE: weiarc, DBFIELD: sq_amuser (C8)</para>
        /// Property mapped to the User last amended database field
        /// </summary>
        /// <returns>Current/new value of the field</returns>
        [Column("sq_amuser")]
        [System.ComponentModel.DataAnnotations.Display(Name = "User last amended")]
        public virtual System.String UserLastAmended { get; set; }

        /// <summary>
        /// <para>DBTABLE: weiarc, DBFIELD: sq_amuser (C8)</para>
        /// Property mapped to the User last amended database field
        /// de-referencing to allow backward compatibility with existing code that references by the
        /// Opera CamelCase names of database columns - this is the underscore equivalent of UserLastAmended 
        /// </summary>
        /// <returns>Current/new value of the field</returns>
        [NotMapped]
        [Obsolete("Use property 'UserLastAmended' instead.", true)]
        public virtual System.String _sq_amuser { get; set; }

        /// <summary>
        /// <para>DBTABLE: weiarc, DBFIELD: datecreated (D8)</para>
        /// Property mapped to the Date created database field
        /// </summary>
        /// <returns>Current/new value of the field</returns>
        [Column("datecreated")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Date created")]
        [OperaRequired(ErrorMessage="Date created must be specified", DataType=OperaRequiredAttributeDataTypes.DateType)]
        public virtual System.DateTime RecordCreationDate { get; set; }

        /// <summary>
        /// <para>DBTABLE: weiarc, DBFIELD: datecreated (D8)</para>
        /// Property mapped to the Date created database field
        /// de-referencing to allow backward compatibility with existing code that references by the
        /// Opera CamelCase names of database columns - this is the underscore equivalent of RecordCreationDate 
        /// </summary>
        /// <returns>Current/new value of the field</returns>
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual System.DateTime _datecreated { get; set; }

        /// <summary>
        /// <para>DBTABLE: weiarc, DBFIELD: datemodified (D8)</para>
        /// Property mapped to the Date modified database field
        /// </summary>
        /// <returns>Current/new value of the field</returns>
        [Column("datemodified")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage="Date modified must be specified", DataType=OperaRequiredAttributeDataTypes.DateType)]
        public virtual System.DateTime RecordLastModifiedDate { get; set; }

        /// <summary>
        /// <para>DBTABLE: weiarc, DBFIELD: datemodified (D8)</para>
        /// Property mapped to the Date modified database field
        /// de-referencing to allow backward compatibility with existing code that references by the
        /// Opera CamelCase names of database columns - this is the underscore equivalent of RecordLastModifiedDate 
        /// </summary>
        /// <returns>Current/new value of the field</returns>
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual System.DateTime _datemodified { get; set; }

        /// <summary>
        /// <para>DBTABLE: weiarc, DBFIELD: state (N3)</para>
        /// Property mapped to the State database field
        /// </summary>
        /// <returns>Current/new value of the field</returns>
        [Column("state")]
        [System.ComponentModel.DataAnnotations.Display(Name = "State")]
        [OperaRequired(ErrorMessage="State must be specified", DataType=OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual System.Int16 RecordStatus { get; set; }

        /// <summary>
        /// <para>DBTABLE: weiarc, DBFIELD: state (N3)</para>
        /// Property mapped to the State database field
        /// de-referencing to allow backward compatibility with existing code that references by the
        /// Opera CamelCase names of database columns - this is the underscore equivalent of RecordStatus 
        /// </summary>
        /// <returns>Current/new value of the field</returns>
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual System.Int16 _state { get; set; }

        /// <summary>
        /// Mapping property to define a join relationship between the local entity and the PayrollEeMainArchive entity
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "EE Main Archive")]
        public virtual PayrollEeMainArchive PayrollEeMainArchive
        { get; set; }

        /// <summary>
        /// Type-safe wrapper mapping onto the RecordStatus data field.
        /// Marked as computed so that the expression can be used in LINQ queries
        /// </summary>
        [NotMapped]
        [Computed]
        public Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes RecordStatusType
        {
            get
            {
                // 0 Unknown
                // 1 Active
                // 2 Deleted (ready to purge)
                // 3 Transaction

                var recordStatusActive = (short)1;
                var recordStatusDeleted = (short)2;
                var recordStatusTransaction = (short)3;

                // Maps the stored short to the enum. Any value other than 1, 2 or 3, including 0,
                // reads as UnknownType.
                if (RecordStatus == recordStatusActive) return RecordStatusTypes.Active;
                if (RecordStatus == recordStatusDeleted) return RecordStatusTypes.Deleted;
                if (RecordStatus == recordStatusTransaction) return RecordStatusTypes.Transaction;
                return RecordStatusTypes.UnknownType;
            }
            // Only Active and Deleted write to RecordStatus. Assigning Transaction or UnknownType
            // leaves the stored value as it was.
            set
            {
                // 0 Unknown
                // 1 Active
                // 2 Deleted (ready to purge)
                // 3 Transaction

                switch (value)
                {
                    case RecordStatusTypes.Active:
                        RecordStatus = (short)+1;
                        break;
                    case RecordStatusTypes.Deleted:
                        RecordStatus = (short)+2;
                        break;
                }
            }
        }

        /// <summary>
        /// Class provides a variety of methods that are part of a 'fluent' API
        /// that act as a programmatic aid to copying field values between 
        /// instances of the parent entity class
        /// </summary>
        public class PayrollEeNiArchiveCopyRecordRequest
        {
            private PayrollEeNiArchive ParentEntity { get; set; }
            private PayrollEeNiArchive TemplateSalesAccount { get; set; }

            /// <summary>
            /// An empty list means no restriction, as tested in Into.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// The entity passed here is the copy source. Into reads it at copy time, so changes
            /// made to it before Into are included.
            /// </summary>
            public PayrollEeNiArchiveCopyRecordRequest(PayrollEeNiArchive entity)
            {
                this.ParentEntity = entity;
            }

            /// <summary>
            /// Replaces any earlier include list instead of adding to it, so only the last
            /// WithFields call counts. The first argument makes the list non-empty, so after this
            /// call only the named fields can be copied. Order in the list does not matter because
            /// Into only tests Contains.
            /// </summary>
            public PayrollEeNiArchiveCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Replaces any earlier exclude list instead of adding to it, so only the last
            /// ExceptFields call counts. Exclusions apply whether or not an include list is set.
            /// </summary>
            public PayrollEeNiArchiveCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Copies each listed field from ParentEntity onto the target. A field is copied only
            /// if it is not excluded and, when an include list exists, it is on that list.
            /// Exclusion always wins: WithFields(Period).ExceptFields(Period) copies nothing. With
            /// both lists empty, all 29 fields in Fields are copied. RecordId, RecordCreationDate,
            /// RecordLastModifiedDate, ParentContext and the PayrollEeMainArchive link are not in
            /// Fields, so the target keeps its own values for them.
            /// </summary>
            public void Into(PayrollEeNiArchive template)
            {
                if (!ExcludedFields.Contains(Fields.DateCreated) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateCreated)))
                    template.DateCreated = ParentEntity.DateCreated;
                if (!ExcludedFields.Contains(Fields.DateLastAmended) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateLastAmended)))
                    template.DateLastAmended = ParentEntity.DateLastAmended;
                if (!ExcludedFields.Contains(Fields.Director) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Director)))
                    template.Director = ParentEntity.Director;
                if (!ExcludedFields.Contains(Fields.DirectorRevised) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DirectorRevised)))
                    template.DirectorRevised = ParentEntity.DirectorRevised;
                if (!ExcludedFields.Contains(Fields.EarningsLelThrToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EarningsLelThrToDateThisPeriod)))
                    template.EarningsLelThrToDateThisPeriod = ParentEntity.EarningsLelThrToDateThisPeriod;
                if (!ExcludedFields.Contains(Fields.EarningsLelThrToDateThisPeriodRevised) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EarningsLelThrToDateThisPeriodRevised)))
                    template.EarningsLelThrToDateThisPeriodRevised = ParentEntity.EarningsLelThrToDateThisPeriodRevised;
                if (!ExcludedFields.Contains(Fields.EarningsThrUelToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EarningsThrUelToDateThisPeriod)))
                    template.EarningsThrUelToDateThisPeriod = ParentEntity.EarningsThrUelToDateThisPeriod;
                if (!ExcludedFields.Contains(Fields.EarningsThrUelToDateThisPeriodRevised) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EarningsThrUelToDateThisPeriodRevised)))
                    template.EarningsThrUelToDateThisPeriodRevised = ParentEntity.EarningsThrUelToDateThisPeriodRevised;
                if (!ExcludedFields.Contains(Fields.EarningsToLelToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EarningsToLelToDateThisPeriod)))
                    template.EarningsToLelToDateThisPeriod = ParentEntity.EarningsToLelToDateThisPeriod;
                if (!ExcludedFields.Contains(Fields.EarningsToLelToDateThisPeriodRevised) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EarningsToLelToDateThisPeriodRevised)))
                    template.EarningsToLelToDateThisPeriodRevised = ParentEntity.EarningsToLelToDateThisPeriodRevised;
                if (!ExcludedFields.Contains(Fields.EmployeeNiToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeeNiToDateThisPeriod)))
                    template.EmployeeNiToDateThisPeriod = ParentEntity.EmployeeNiToDateThisPeriod;
                if (!ExcludedFields.Contains(Fields.EmployeeNiToDateThisPeriodRevised) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeeNiToDateThisPeriodRevised)))
                    template.EmployeeNiToDateThisPeriodRevised = ParentEntity.EmployeeNiToDateThisPeriodRevised;
                if (!ExcludedFields.Contains(Fields.EmployeeReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeeReference)))
                    template.EmployeeReference = ParentEntity.EmployeeReference;
                if (!ExcludedFields.Contains(Fields.EmployerNiToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployerNiToDateThisPeriod)))
                    template.EmployerNiToDateThisPeriod = ParentEntity.EmployerNiToDateThisPeriod;
                if (!ExcludedFields.Contains(Fields.EmployerNiToDateThisPeriodRevised) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployerNiToDateThisPeriodRevised)))
                    template.EmployerNiToDateThisPeriodRevised = ParentEntity.EmployerNiToDateThisPeriodRevised;
                if (!ExcludedFields.Contains(Fields.NiCategory) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NiCategory)))
                    template.NiCategory = ParentEntity.NiCategory;
                if (!ExcludedFields.Contains(Fields.NiCategoryRevised) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NiCategoryRevised)))
                    template.NiCategoryRevised = ParentEntity.NiCategoryRevised;
                if (!ExcludedFields.Contains(Fields.NiEarningsToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NiEarningsToDateThisPeriod)))
                    template.NiEarningsToDateThisPeriod = ParentEntity.NiEarningsToDateThisPeriod;
                if (!ExcludedFields.Contains(Fields.NiEarningsToDateThisPeriodRevised) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NiEarningsToDateThisPeriodRevised)))
                    template.NiEarningsToDateThisPeriodRevised = ParentEntity.NiEarningsToDateThisPeriodRevised;
                if (!ExcludedFields.Contains(Fields.PayrollGroup) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PayrollGroup)))
                    template.PayrollGroup = ParentEntity.PayrollGroup;
                if (!ExcludedFields.Contains(Fields.Period) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Period)))
                    template.Period = ParentEntity.Period;
                if (!ExcludedFields.Contains(Fields.PeriodRevised) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PeriodRevised)))
                    template.PeriodRevised = ParentEntity.PeriodRevised;
                if (!ExcludedFields.Contains(Fields.RecordRevised) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordRevised)))
                    template.RecordRevised = ParentEntity.RecordRevised;
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.TaxYearOfArchive) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TaxYearOfArchive)))
                    template.TaxYearOfArchive = ParentEntity.TaxYearOfArchive;
                if (!ExcludedFields.Contains(Fields.TimeCreated) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TimeCreated)))
                    template.TimeCreated = ParentEntity.TimeCreated;
                if (!ExcludedFields.Contains(Fields.TimeLastAmended) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TimeLastAmended)))
                    template.TimeLastAmended = ParentEntity.TimeLastAmended;
                if (!ExcludedFields.Contains(Fields.UserCreated) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserCreated)))
                    template.UserCreated = ParentEntity.UserCreated;
                if (!ExcludedFields.Contains(Fields.UserLastAmended) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserLastAmended)))
                    template.UserLastAmended = ParentEntity.UserLastAmended;
            }

            /// <summary>
            /// Builds a new record and copies the selected fields into it. When the source has a
            /// ParentContext, the new record is created through that CompanyDatabase. Otherwise the
            /// plain constructor is used, which neither sets defaults nor assigns a RecordId, so
            /// uncopied fields stay at their CLR defaults, for example null strings and zero
            /// decimals.
            /// </summary>
            public PayrollEeNiArchive AsPayrollEeNiArchive()
            {
                // The cast assumes ParentContext is a CompanyDatabase whenever it is not null.
                var template = ParentEntity.ParentContext != null
                    ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewPayrollEeNiArchive(false, true)
                    : new PayrollEeNiArchive();
                // Copying happens after creation, so copied values overwrite whatever the factory
                // set for the same fields.
                Into(template);
                return template;
            }
        }

        /// <summary>
        /// Enumeration type defining all the possible field identifiers that can be subject of
        /// the record copy operation through the CopyRecord() method 
        /// </summary>
        public enum Fields
        {
            DateCreated,
            DateLastAmended,
            Director,
            DirectorRevised,
            EarningsLelThrToDateThisPeriod,
            EarningsLelThrToDateThisPeriodRevised,
            EarningsThrUelToDateThisPeriod,
            EarningsThrUelToDateThisPeriodRevised,
            EarningsToLelToDateThisPeriod,
            EarningsToLelToDateThisPeriodRevised,
            EmployeeNiToDateThisPeriod,
            EmployeeNiToDateThisPeriodRevised,
            EmployeeReference,
            EmployerNiToDateThisPeriod,
            EmployerNiToDateThisPeriodRevised,
            NiCategory,
            NiCategoryRevised,
            NiEarningsToDateThisPeriod,
            NiEarningsToDateThisPeriodRevised,
            PayrollGroup,
            Period,
            PeriodRevised,
            RecordRevised,
            RecordStatus,
            TaxYearOfArchive,
            TimeCreated,
            TimeLastAmended,
            UserCreated,
            UserLastAmended,
        }
    }

}
