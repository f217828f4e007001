/*
 * Maps rows of the fassex table to an entity with one property per column, each paired with an
 * alias named after the raw column that code cannot use at compile time. A record is prepared
 * either by the parameterless constructor, which sets no columns itself, or by the context
 * constructor, which stores the context and can fill default values and a new record id.
 * CopyRecord opens a copy request that holds the source entity and optional include and exclude
 * lists of Fields members. Into then copies the selected columns onto a target, and
 * AsFixedAssetsAssetDetail builds that target first, through the context when the source has one.
 * RecordStatusType converts the numeric state column to an enum and back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using DelegateDecompiler;
using System.Linq.Expressions;
using System.Diagnostics;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    /// <summary>
    /// The literal "fassex" appears here and in both name methods below. All three must change
    /// together, or the attribute mapping and the callers of the name methods would point at
    /// different tables.
    /// </summary>
    [Table("fassex")]
    [DebuggerDisplay("FixedAssetsAssetDetail [AssetCode={AssetCode}, SubAssetCode={SubAssetCode}, Name={Name}]")]
    public class FixedAssetsAssetDetail : CoreModelClass
    {
        /// <summary>
        /// Overrides the base class's per-instance name with the same literal as the Table
        /// attribute, so code that holds only a CoreModelClass reference still gets this table's
        /// name.
        /// </summary>
        public override String GetTableName()
        {
            return "fassex";
        }

        /// <see cref="Pegasus.Opera3SE.Data.OperaORM.Company.Models.FixedAssetsAssetDetail"/>
        public static String GetDatabaseTableName()
        {
            // A static twin of GetTableName for callers that have no instance. It returns the same
            // literal, so the two never differ unless one is edited alone.
            return "fassex";
        }

        /// <summary>
        /// This constructor sets none of the columns itself, so string columns stay null, decimals
        /// stay 0, nullable dates stay null and the two audit dates stay at default(DateTime).
        /// AsFixedAssetsAssetDetail falls back to this constructor when the source entity has no
        /// context.
        /// </summary>
        public FixedAssetsAssetDetail() : base()
        {
        }

        /// <remarks>
        /// The 'parentContext' parameter is stored within the new object a so the context has knowledge of the transaction object.
        /// This enables the 'SaveRecord' or 'DeleteRecord' calls to be invoked directly from the transaction object itself.
        /// </remarks>
        /// <see cref="Pegasus.Opera3SE.Data.OperaORM.Company.Models.FixedAssetsAssetDetail"/>
        public FixedAssetsAssetDetail(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // The context is assigned whatever the two flags are, so a record built with both
            // flags false still carries it. AsFixedAssetsAssetDetail relies on that when it copies
            // from this record.
            this.ParentContext = parentContext;
            // The flags are independent, so a caller can ask for defaults without an id, an id
            // without defaults, both, or neither. Defaults are applied before the id, but neither
            // step reads the other's result.
            if (setDefaultValues) SetDefaultValues();
            if (setRecordNewId) SetNewRecordId();
        }

        /// <summary>
        /// Sets every string column to an empty string, which matches the DEFAULT '' in the column
        /// notes. fe_oth is set to an empty string too, although its note says DEFAULT NULL. Both
        /// audit dates are stamped from the inherited Now(), and RecordStatus is set to 1. Nullable
        /// dates and decimal columns are not touched here, so on a newly constructed object they
        /// stay null and 0.
        /// </summary>
        public void SetDefaultValues()
        {
            this.AssetCode = "";
            this.SubAssetCode = "";
            this.Name = "";
            this.AddressLine1 = "";
            this.AddressLine2 = "";
            this.AddressLine3 = "";
            this.AddressLine4 = "";
            this.PostCode = "";
            this.TelephoneNumber = "";
            this.Facsimile = "";
            this.Contact = "";
            this.LocationOfDeeds = "";
            this.TermsOfLease = "";
            this.Colour = "";
            this.EngineSize = "";
            this.RegistrationNo = "";
            this.ChassisNumber = "";
            this.FleetNumber = "";
            this.HardwareConfig = "";
            this.OperatingSystem = "";
            this.Screen = "";
            this.Mouse = "";
            this.Other = "";
            this.Keyboard = "";
            this.Software = "";
            this.MaintainedBy = "";
            this.MaintenanceTel = "";
            this.MaintenanceReference = "";
            // RecordCreationDate and RecordLastModifiedDate are not members of Fields. The values
            // stamped here are therefore the only ones a new record gets, because Into never
            // overwrites them.
            this.RecordCreationDate = Now();
            this.RecordLastModifiedDate = Now();
            // The value 1 is what the RecordStatusType getter reads as Active and what its setter
            // writes for Active.
            this.RecordStatus = 1;
        }

        public void SetNewRecordId()
        {
            // RecordId is inherited and has no member in Fields, so Into never copies it. A target
            // entity needs its own id, either from this method or from whatever creates it.
            this.RecordId = NewId();
        }

        public FixedAssetsAssetDetailCopyRecordRequest CopyRecord()
        {
            // Each call returns a new request, so include and exclude lists chosen on one request
            // do not carry over to the next. For example,
            // CopyRecord().ExceptFields(Fields.AssetCode).AsFixedAssetsAssetDetail() copies every
            // Fields member except AssetCode into a new entity.
            return new FixedAssetsAssetDetailCopyRecordRequest(this);
        }

        #region Columns

        /// <field name="AssetCode">
        /// Database column fe_asset VARCHAR(10) DEFAULT ''.
        /// </field>
        [Column("fe_asset")]
        [Display(Name = "Asset")]
        public virtual string AssetCode { get ; set; }

        /// <summary>
        /// With the error flag set to true, the Obsolete attribute turns any compile-time use of
        /// _fe_asset into an error that points to AssetCode. NotMapped keeps the alias out of the
        /// table mapping. The alias is a separate auto-property with its own storage, so it never
        /// reads or writes AssetCode's value, even through reflection.
        /// </summary>
        [NotMapped()]
        [Obsolete("Use property 'AssetCode' instead.", true)]
        public virtual string _fe_asset { get ; set; }

        /// <field name="SubAssetCode">
        /// Database column fe_sub VARCHAR(5) DEFAULT ''.
        /// </field>
        [Column("fe_sub")]
        [Display(Name = "Sub Asset")]
        public virtual string SubAssetCode { get ; set; }

        /// <summary>
        /// Like every alias in this region, this one only redirects code to the readable property,
        /// here SubAssetCode. Its own value is never loaded, saved or copied.
        /// </summary>
        [NotMapped()]
        [Obsolete("Use property 'SubAssetCode' instead.", true)]
        public virtual string _fe_sub { get ; set; }

        /// <field name="Name">
        /// Database column fe_name VARCHAR(40) DEFAULT ''.
        /// </field>
        [Column("fe_name")]
        [Display(Name = "Name")]
        public virtual string Name { get ; set; }

        /// <summary>
        /// Name is one of three columns in the DebuggerDisplay text, together with AssetCode and
        /// SubAssetCode. Renaming any of these three properties means editing that attribute's
        /// string as well, because the string is not checked at compile time.
        /// </summary>
        [NotMapped()]
        [Obsolete("Use property 'Name' instead.", true)]
        public virtual string _fe_name { get ; set; }

        /// <field name="AddressLine1">
        /// Database column fe_addr1 VARCHAR(40) DEFAULT ''.
        /// </field>
        [Column("fe_addr1")]
        [Display(Name = "Address Line 1")]
        public virtual string AddressLine1 { get ; set; }

        [NotMapped()]
        [Obsolete("Use property 'AddressLine1' instead.", true)]
        public virtual string _fe_addr1 { get ; set; }

        /// <field name="AddressLine2">
        /// Database column fe_addr2 VARCHAR(40) DEFAULT ''.
        /// </field>
        [Column("fe_addr2")]
        [Display(Name = "Address Line 2")]
        public virtual string AddressLine2 { get ; set; }

        [NotMapped()]
        [Obsolete("Use property 'AddressLine2' instead.", true)]
        public virtual string _fe_addr2 { get ; set; }

        /// <field name="AddressLine3">
        /// Database column fe_addr3 VARCHAR(40) DEFAULT ''.
        /// </field>
        [Column("fe_addr3")]
        [Display(Name = "Address Line 3")]
        public virtual string AddressLine3 { get ; set; }

        [NotMapped()]
        [Obsolete("Use property 'AddressLine3' instead.", true)]
        public virtual string _fe_addr3 { get ; set; }

        /// <field name="AddressLine4">
        /// Database column fe_addr4 VARCHAR(40) DEFAULT ''.
        /// </field>
        [Column("fe_addr4")]
        [Display(Name = "Address Line 4")]
        public virtual string AddressLine4 { get ; set; }

        [NotMapped()]
        [Obsolete("Use property 'AddressLine4' instead.", true)]
        public virtual string _fe_addr4 { get ; set; }

        /// <field name="PostCode">
        /// Database column fe_pstcode VARCHAR(15) DEFAULT ''.
        /// </field>
        [Column("fe_pstcode")]
        [Display(Name = "Post Code")]
        public virtual string PostCode { get ; set; }

        /// <summary>
        /// The raw column name lives in the Column attribute on PostCode, not on this alias. Only
        /// that attribute decides which column the property maps to.
        /// </summary>
        [NotMapped()]
        [Obsolete("Use property 'PostCode' instead.", true)]
        public virtual string _fe_pstcode { get ; set; }

        /// <field name="TelephoneNumber">
        /// Database column fe_tel VARCHAR(25) DEFAULT ''.
        /// </field>
        [Column("fe_tel")]
        [Display(Name = "Telephone Number")]
        public virtual string TelephoneNumber { get ; set; }

        [NotMapped()]
        [Obsolete("Use property 'TelephoneNumber' instead.", true)]
        public virtual string _fe_tel { get ; set; }

        /// <field name="Facsimile">
        /// Database column fe_faxno VARCHAR(15) DEFAULT ''.
        /// </field>
        [Column("fe_faxno")]
        [Display(Name = "Facsimile")]
        public virtual string Facsimile { get ; set; }

        [NotMapped()]
        [Obsolete("Use property 'Facsimile' instead.", true)]
        public virtual string _fe_faxno { get ; set; }

        /// <field name="Contact">
        /// Database column fe_contact VARCHAR(25) DEFAULT ''.
        /// </field>
        [Column("fe_contact")]
        [Display(Name = "Contact")]
        public virtual string Contact { get ; set; }

        [NotMapped()]
        [Obsolete("Use property 'Contact' instead.", true)]
        public virtual string _fe_contact { get ; set; }

        /// <field name="LocationOfDeeds">
        /// Database column fe_locdeed VARCHAR(40) DEFAULT ''.
        /// </field>
        [Column("fe_locdeed")]
        [Display(Name = "Location of Deeds")]
        public virtual string LocationOfDeeds { get ; set; }

        [NotMapped()]
        [Obsolete("Use property 'LocationOfDeeds' instead.", true)]
        public virtual string _fe_locdeed { get ; set; }

        /// <field name="TermsOfLease">
        /// Database column fe_leaset VARCHAR(40) DEFAULT ''.
        /// </field>
        [Column("fe_leaset")]
        [Display(Name = "Terms of Lease")]
        public virtual string TermsOfLease { get ; set; }

        [NotMapped()]
        [Obsolete("Use property 'TermsOfLease' instead.", true)]
        public virtual string _fe_leaset { get ; set; }

        /// <field name="LeaseExpiryDate">
        /// Database column fe_leased DATETIME DEFAULT '1900-01-01 00:00:00' NULL.
        /// </field>
        [Column("fe_leased")]
        [Display(Name = "Lease Expiry Date")]
        public virtual DateTime? LeaseExpiryDate { get ; set; }

        /// <summary>
        /// LeaseExpiryDate is nullable, and SetDefaultValues leaves it null. A new record therefore
        /// carries null for this column until a value is set or copied.
        /// </summary>
        [NotMapped()]
        [Obsolete("Use property 'LeaseExpiryDate' instead.", true)]
        public virtual DateTime? _fe_leased { get ; set; }

        /// <field name="Colour">
        /// Database column fe_colour VARCHAR(8) DEFAULT ''.
        /// </field>
        [Column("fe_colour")]
        [Display(Name = "Colour")]
        public virtual string Colour { get ; set; }

        [NotMapped()]
        [Obsolete("Use property 'Colour' instead.", true)]
        public virtual string _fe_colour { get ; set; }

        /// <field name="EngineSize">
        /// Database column fe_engine VARCHAR(12) DEFAULT ''.
        /// </field>
        [Column("fe_engine")]
        [Display(Name = "Engine Size")]
        public virtual string EngineSize { get ; set; }

        [NotMapped()]
        [Obsolete("Use property 'EngineSize' instead.", true)]
        public virtual string _fe_engine { get ; set; }

        /// <field name="RegistrationNo">
        /// Database column fe_regnum VARCHAR(10) DEFAULT ''.
        /// </field>
        [Column("fe_regnum")]
        [Display(Name = "Reg No")]
        public virtual string RegistrationNo { get ; set; }

        [NotMapped()]
        [Obsolete("Use property 'RegistrationNo' instead.", true)]
        public virtual string _fe_regnum { get ; set; }

        /// <field name="ChassisNumber">
        /// Database column fe_chsnum VARCHAR(30) DEFAULT ''.
        /// </field>
        [Column("fe_chsnum")]
        [Display(Name = "Chassis Number")]
        public virtual string ChassisNumber { get ; set; }

        [NotMapped()]
        [Obsolete("Use property 'ChassisNumber' instead.", true)]
        public virtual string _fe_chsnum { get ; set; }

        /// <field name="FleetNumber">
        /// Database column fe_fltnum VARCHAR(20) DEFAULT ''.
        /// </field>
        [Column("fe_fltnum")]
        [Display(Name = "Fleet Number")]
        public virtual string FleetNumber { get ; set; }

        [NotMapped()]
        [Obsolete("Use property 'FleetNumber' instead.", true)]
        public virtual string _fe_fltnum { get ; set; }

        /// <field name="RegistrationDate">
        /// Database column fe_regdate DATETIME DEFAULT '1900-01-01 00:00:00' NULL.
        /// </field>
        [Column("fe_regdate")]
        [Display(Name = "Reg Date")]
        public virtual DateTime? RegistrationDate { get ; set; }

        [NotMapped()]
        [Obsolete("Use property 'RegistrationDate' instead.", true)]
        public virtual DateTime? _fe_regdate { get ; set; }

        /// <field name="TaxDueDate">
        /// Database column fe_rfldate DATETIME DEFAULT '1900-01-01 00:00:00' NULL.
        /// </field>
        [Column("fe_rfldate")]
        [Display(Name = "Tax Due Date")]
        public virtual DateTime? TaxDueDate { get ; set; }

        [NotMapped()]
        [Obsolete("Use property 'TaxDueDate' instead.", true)]
        public virtual DateTime? _fe_rfldate { get ; set; }

        /// <field name="MotDate">
        /// Database column fe_motdate DATETIME DEFAULT '1900-01-01 00:00:00' NULL.
        /// </field>
        [Column("fe_motdate")]
        [Display(Name = "MOT Date")]
        public virtual DateTime? MotDate { get ; set; }

        [NotMapped()]
        [Obsolete("Use property 'MotDate' instead.", true)]
        public virtual DateTime? _fe_motdate { get ; set; }

        /// <field name="TotalMileage">
        /// Database column fe_tmiles DECIMAL(10,0) DEFAULT ((0)).
        /// </field>
        [Column("fe_tmiles")]
        [Display(Name = "Total Mileage")]
        [Range(typeof(Decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal TotalMileage { get ; set; }

        /// <summary>
        /// The Range attribute on TotalMileage is enforced only when DataAnnotations validation
        /// runs. Assigning the property directly, including through Into, accepts any decimal. This
        /// alias carries no Range at all.
        /// </summary>
        [NotMapped()]
        [Obsolete("Use property 'TotalMileage' instead.", true)]
        public virtual decimal _fe_tmiles { get ; set; }

        /// <field name="BusinessMileage">
        /// Database column fe_bmiles DECIMAL(10,0) DEFAULT ((0)).
        /// </field>
        [Column("fe_bmiles")]
        [Display(Name = "Business Mileage")]
        [Range(typeof(Decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal BusinessMileage { get ; set; }

        /// <summary>
        /// BusinessMileage and PrivateMileage use the same Range bounds as TotalMileage. Nothing
        /// here keeps the three totals consistent with each other.
        /// </summary>
        [NotMapped()]
        [Obsolete("Use property 'BusinessMileage' instead.", true)]
        public virtual decimal _fe_bmiles { get ; set; }

        /// <field name="PrivateMileage">
        /// Database column fe_pmiles DECIMAL(10,0) DEFAULT ((0)).
        /// </field>
        [Column("fe_pmiles")]
        [Display(Name = "Private Mileage")]
        [Range(typeof(Decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal PrivateMileage { get ; set; }

        [NotMapped()]
        [Obsolete("Use property 'PrivateMileage' instead.", true)]
        public virtual decimal _fe_pmiles { get ; set; }

        /// <field name="HardwareConfig">
        /// Database column fe_hw VARCHAR(30) DEFAULT ''.
        /// </field>
        [Column("fe_hw")]
        [Display(Name = "Hardware Config.")]
        public virtual string HardwareConfig { get ; set; }

        [NotMapped()]
        [Obsolete("Use property 'HardwareConfig' instead.", true)]
        public virtual string _fe_hw { get ; set; }

        /// <field name="OperatingSystem">
        /// Database column fe_os VARCHAR(30) DEFAULT ''.
        /// </field>
        [Column("fe_os")]
        [Display(Name = "Operating System")]
        public virtual string OperatingSystem { get ; set; }

        [NotMapped()]
        [Obsolete("Use property 'OperatingSystem' instead.", true)]
        public virtual string _fe_os { get ; set; }

        /// <field name="Screen">
        /// Database column fe_scr VARCHAR(30) DEFAULT ''.
        /// </field>
        [Column("fe_scr")]
        [Display(Name = "Screen")]
        public virtual string Screen { get ; set; }

        [NotMapped()]
        [Obsolete("Use property 'Screen' instead.", true)]
        public virtual string _fe_scr { get ; set; }

        /// <field name="Mouse">
        /// Database column fe_mou VARCHAR(30) DEFAULT ''.
        /// </field>
        [Column("fe_mou")]
        [Display(Name = "Mouse")]
        public virtual string Mouse { get ; set; }

        [NotMapped()]
        [Obsolete("Use property 'Mouse' instead.", true)]
        public virtual string _fe_mou { get ; set; }

        /// <field name="Other">
        /// Database column fe_oth text DEFAULT NULL.
        /// </field>
        [Column("fe_oth")]
        [Display(Name = "Other")]
        
        public virtual string Other { get ; set; }

        /// <summary>
        /// Other maps to a text column, the only column here whose note gives no length.
        /// SetDefaultValues still sets it to an empty string rather than null.
        /// </summary>
        [NotMapped()]
        [Obsolete("Use property 'Other' instead.", true)]
        public virtual string _fe_oth { get ; set; }

        /// <field name="Keyboard">
        /// Database column fe_key VARCHAR(30) DEFAULT ''.
        /// </field>
        [Column("fe_key")]
        [Display(Name = "Keyboard")]
        public virtual string Keyboard { get ; set; }

        [NotMapped()]
        [Obsolete("Use property 'Keyboard' instead.", true)]
        public virtual string _fe_key { get ; set; }

        /// <field name="Software">
        /// Database column fe_sw VARCHAR(30) DEFAULT ''.
        /// </field>
        [Column("fe_sw")]
        [Display(Name = "Software")]
        public virtual string Software { get ; set; }

        [NotMapped()]
        [Obsolete("Use property 'Software' instead.", true)]
        public virtual string _fe_sw { get ; set; }

        /// <field name="MaintainedBy">
        /// Database column fe_maintby VARCHAR(30) DEFAULT ''.
        /// </field>
        [Column("fe_maintby")]
        [Display(Name = "Maintained By")]
        public virtual string MaintainedBy { get ; set; }

        [NotMapped()]
        [Obsolete("Use property 'MaintainedBy' instead.", true)]
        public virtual string _fe_maintby { get ; set; }

        /// <field name="MaintenanceTel">
        /// Database column fe_mnttel VARCHAR(25) DEFAULT ''.
        /// </field>
        [Column("fe_mnttel")]
        [Display(Name = "Maintenance Tel")]
        public virtual string MaintenanceTel { get ; set; }

        [NotMapped()]
        [Obsolete("Use property 'MaintenanceTel' instead.", true)]
        public virtual string _fe_mnttel { get ; set; }

        /// <field name="WarrantyExpiryDate">
        /// Database column fe_wardat DATETIME DEFAULT '1900-01-01 00:00:00' NULL.
        /// </field>
        [Column("fe_wardat")]
        [Display(Name = "Warranty Expiry Date")]
        public virtual DateTime? WarrantyExpiryDate { get ; set; }

        [NotMapped()]
        [Obsolete("Use property 'WarrantyExpiryDate' instead.", true)]
        public virtual DateTime? _fe_wardat { get ; set; }

        /// <field name="NextServiceDate">
        /// Database column fe_mntdat DATETIME DEFAULT '1900-01-01 00:00:00' NULL.
        /// </field>
        [Column("fe_mntdat")]
        [Display(Name = "Next Service Date")]
        public virtual DateTime? NextServiceDate { get ; set; }

        [NotMapped()]
        [Obsolete("Use property 'NextServiceDate' instead.", true)]
        public virtual DateTime? _fe_mntdat { get ; set; }

        /// <field name="ServiceCostToDate">
        /// Database column fe_mntcost DECIMAL(13,0) DEFAULT ((0)).
        /// </field>
        [Column("fe_mntcost")]
        [Display(Name = "Service Cost To Date")]
        [Range(typeof(Decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ServiceCostToDate { get ; set; }

        /// <summary>
        /// ServiceCostToDate and ReplacementValue have wider Range bounds than the mileage columns,
        /// in line with their DECIMAL(13,0) note.
        /// </summary>
        [NotMapped()]
        [Obsolete("Use property 'ServiceCostToDate' instead.", true)]
        public virtual decimal _fe_mntcost { get ; set; }

        /// <field name="ReplacementValue">
        /// Database column fe_repval DECIMAL(13,0) DEFAULT ((0)).
        /// </field>
        [Column("fe_repval")]
        [Display(Name = "Replacement Value")]
        [Range(typeof(Decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ReplacementValue { get ; set; }

        [NotMapped()]
        [Obsolete("Use property 'ReplacementValue' instead.", true)]
        public virtual decimal _fe_repval { get ; set; }

        /// <field name="ReplacementDate">
        /// Database column fe_repdate DATETIME DEFAULT '1900-01-01 00:00:00' NULL.
        /// </field>
        [Column("fe_repdate")]
        [Display(Name = "Replacement Date")]
        public virtual DateTime? ReplacementDate { get ; set; }

        [NotMapped()]
        [Obsolete("Use property 'ReplacementDate' instead.", true)]
        public virtual DateTime? _fe_repdate { get ; set; }

        /// <field name="MaintenanceReference">
        /// Database column fe_mntref VARCHAR(30) DEFAULT ''.
        /// </field>
        [Column("fe_mntref")]
        [Display(Name = "Maintenance Ref")]
        public virtual string MaintenanceReference { get ; set; }

        [NotMapped()]
        [Obsolete("Use property 'MaintenanceReference' instead.", true)]
        public virtual string _fe_mntref { get ; set; }

        /// <field name="MileageRecordDate">
        /// Database column fe_milesd DATETIME DEFAULT '1900-01-01 00:00:00' NULL.
        /// </field>
        [Column("fe_milesd")]
        [Display(Name = "Mileage Record Date")]
        public virtual DateTime? MileageRecordDate { get ; set; }

        [NotMapped()]
        [Obsolete("Use property 'MileageRecordDate' instead.", true)]
        public virtual DateTime? _fe_milesd { get ; set; }

        /// <field name="RecordCreationDate">
        /// Database column datecreated DATETIME DEFAULT '1900-01-01 00:00:00' NOT NULL.
        /// </field>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get ; set; }

        /// <summary>
        /// Because RecordCreationDate has no Fields member, a copy keeps whatever creation date its
        /// own constructor or SetDefaultValues gave it. It does not take the source's date.
        /// </summary>
        [NotMapped()]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get ; set; }

        /// <field name="RecordLastModifiedDate">
        /// Database column datemodified DATETIME DEFAULT '1900-01-01 00:00:00' NOT NULL.
        /// </field>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get ; set; }

        /// <summary>
        /// RecordLastModifiedDate, like the creation date, is never copied by Into.
        /// SetDefaultValues stamps it only at construction.
        /// </summary>
        [NotMapped()]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get ; set; }

        /// <field name="RecordStatus">
        /// Database column state SMALLINT DEFAULT 1 NOT NULL.
        /// </field>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get ; set; }

        /// <summary>
        /// RecordStatus is a non-nullable short. RecordStatusType below is the enum view over it
        /// and has no storage of its own.
        /// </summary>
        [NotMapped()]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get ; set; }

        #endregion

        #region Computed Columns

        /// <summary>
        /// NotMapped because this property has no column. Both of its accessors work only through
        /// RecordStatus.
        /// </summary>
        [NotMapped()]
        [DelegateDecompiler.Computed()]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // The three constants name the stored state values. The setter writes only 1 and
                // 2, and SetDefaultValues writes 1.
                const short statusEditable = 1;
                const short statusDeleted = 2;
                const short statusTransaction = 3;

                // For example, RecordStatus 3 returns Transaction, while 0 or 4 fall through every
                // test and return UnknownType.
                if (this.RecordStatus == statusEditable) return RecordStatusTypes.Active;
                else if (this.RecordStatus == statusDeleted) return RecordStatusTypes.Deleted;
                else if (this.RecordStatus == statusTransaction) return RecordStatusTypes.Transaction;
                return RecordStatusTypes.UnknownType;
            }
            // Only Active and Deleted write a value, 1 and 2 respectively. Assigning Transaction
            // or UnknownType matches no case and leaves RecordStatus as it was, so a later read
            // returns the enum for that unchanged number.
            set
            {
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

        #endregion

        #region Methods

        #region public FixedAssetsAssetDetailCopyRecordRequest

        /// <summary>
        /// Holds one source entity and two field lists from CopyRecord until the final Into or
        /// AsFixedAssetsAssetDetail call. Both lists start empty, which Into treats as "copy every
        /// field".
        /// </summary>
        public class FixedAssetsAssetDetailCopyRecordRequest
        {
            /// <summary>
            /// This is the source that every Into call reads from. It is set once in the
            /// constructor and never reassigned.
            /// </summary>
            private FixedAssetsAssetDetail ParentEntity { get; set; }

            /// <see cref="Pegasus.Opera3SE.Data.OperaORM.Company.Models.FixedAssetsAssetDetail"/>
            private FixedAssetsAssetDetail TemplateSalesAccount { get; set; }
            /// <summary>
            /// An empty list means no restriction, so every Fields member that is not excluded gets
            /// copied.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new System.Collections.Generic.List<Fields>();
            /// <summary>
            /// Into checks this list before IncludedFields, so a field named in both lists is not
            /// copied.
            /// </summary>
            private List<Fields> ExcludedFields { get; set; } = new System.Collections.Generic.List<Fields>();

            public FixedAssetsAssetDetailCopyRecordRequest(FixedAssetsAssetDetail entity)
            {
                // Keeps a reference to the entity, not a snapshot. Changes made to the source
                // after CopyRecord but before Into are what get copied.
                this.ParentEntity = entity;
            }

            /// <summary>
            /// The required first argument means the resulting list is never empty. Each call
            /// replaces the previous list rather than adding to it, so
            /// WithFields(Name).WithFields(PostCode) leaves only PostCode.
            /// </summary>
            public FixedAssetsAssetDetailCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                this.IncludedFields = fields.ToList();
                // The single field is appended after the params array, so WithFields(Name,
                // PostCode) builds [PostCode, Name]. The order does not matter, because Into only
                // tests membership.
                this.IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Works like WithFields but for the exclusion list, and it also replaces any earlier
            /// list. ExceptFields(AssetCode, SubAssetCode) with no WithFields call copies the other
            /// 40 of the 42 Fields members.
            /// </summary>
            public FixedAssetsAssetDetailCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                this.ExcludedFields = fields.ToList();
                this.ExcludedFields.Add(field);
                return this;
            }

            /// <see cref="Pegasus.Opera3SE.Data.OperaORM.Company.Models.FixedAssetsAssetDetail"/>
            public void Into(FixedAssetsAssetDetail template)
            {
                // Each of the 42 blocks applies the same test to one Fields member: skip the field
                // if it is excluded, otherwise copy it if the include list is empty or names it.
                // For example, include [Name, PostCode] with exclude [PostCode] copies only Name.
                // Values are assigned directly, with no Range or required checks. Target fields
                // that fail the test keep their values, and the target's RecordId and audit dates
                // are never touched.
                if (!this.ExcludedFields.Contains(FixedAssetsAssetDetail.Fields.AddressLine1) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(FixedAssetsAssetDetail.Fields.AddressLine1)))
                    template.AddressLine1 = ParentEntity.AddressLine1;
                if (!this.ExcludedFields.Contains(FixedAssetsAssetDetail.Fields.AddressLine2) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(FixedAssetsAssetDetail.Fields.AddressLine2)))
                    template.AddressLine2 = ParentEntity.AddressLine2;
                if (!this.ExcludedFields.Contains(FixedAssetsAssetDetail.Fields.AddressLine3) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(FixedAssetsAssetDetail.Fields.AddressLine3)))
                    template.AddressLine3 = ParentEntity.AddressLine3;
                if (!this.ExcludedFields.Contains(FixedAssetsAssetDetail.Fields.AddressLine4) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(FixedAssetsAssetDetail.Fields.AddressLine4)))
                    template.AddressLine4 = ParentEntity.AddressLine4;
                // AssetCode is copied by default, as SubAssetCode is further down. A copy into a
                // new entity therefore carries the source's codes unless the caller excludes them
                // or supplies an include list without them.
                if (!this.ExcludedFields.Contains(FixedAssetsAssetDetail.Fields.AssetCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(FixedAssetsAssetDetail.Fields.AssetCode)))
                    template.AssetCode = ParentEntity.AssetCode;
                if (!this.ExcludedFields.Contains(FixedAssetsAssetDetail.Fields.BusinessMileage) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(FixedAssetsAssetDetail.Fields.BusinessMileage)))
                    template.BusinessMileage = ParentEntity.BusinessMileage;
                if (!this.ExcludedFields.Contains(FixedAssetsAssetDetail.Fields.ChassisNumber) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(FixedAssetsAssetDetail.Fields.ChassisNumber)))
                    template.ChassisNumber = ParentEntity.ChassisNumber;
                if (!this.ExcludedFields.Contains(FixedAssetsAssetDetail.Fields.Colour) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(FixedAssetsAssetDetail.Fields.Colour)))
                    template.Colour = ParentEntity.Colour;
                if (!this.ExcludedFields.Contains(FixedAssetsAssetDetail.Fields.Contact) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(FixedAssetsAssetDetail.Fields.Contact)))
                    template.Contact = ParentEntity.Contact;
                if (!this.ExcludedFields.Contains(FixedAssetsAssetDetail.Fields.EngineSize) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(FixedAssetsAssetDetail.Fields.EngineSize)))
                    template.EngineSize = ParentEntity.EngineSize;
                if (!this.ExcludedFields.Contains(FixedAssetsAssetDetail.Fields.Facsimile) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(FixedAssetsAssetDetail.Fields.Facsimile)))
                    template.Facsimile = ParentEntity.Facsimile;
                if (!this.ExcludedFields.Contains(FixedAssetsAssetDetail.Fields.FleetNumber) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(FixedAssetsAssetDetail.Fields.FleetNumber)))
                    template.FleetNumber = ParentEntity.FleetNumber;
                if (!this.ExcludedFields.Contains(FixedAssetsAssetDetail.Fields.HardwareConfig) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(FixedAssetsAssetDetail.Fields.HardwareConfig)))
                    template.HardwareConfig = ParentEntity.HardwareConfig;
                if (!this.ExcludedFields.Contains(FixedAssetsAssetDetail.Fields.Keyboard) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(FixedAssetsAssetDetail.Fields.Keyboard)))
                    template.Keyboard = ParentEntity.Keyboard;
                if (!this.ExcludedFields.Contains(FixedAssetsAssetDetail.Fields.LeaseExpiryDate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(FixedAssetsAssetDetail.Fields.LeaseExpiryDate)))
                    template.LeaseExpiryDate = ParentEntity.LeaseExpiryDate;
                if (!this.ExcludedFields.Contains(FixedAssetsAssetDetail.Fields.LocationOfDeeds) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(FixedAssetsAssetDetail.Fields.LocationOfDeeds)))
                    template.LocationOfDeeds = ParentEntity.LocationOfDeeds;
                if (!this.ExcludedFields.Contains(FixedAssetsAssetDetail.Fields.MaintainedBy) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(FixedAssetsAssetDetail.Fields.MaintainedBy)))
                    template.MaintainedBy = ParentEntity.MaintainedBy;
                if (!this.ExcludedFields.Contains(FixedAssetsAssetDetail.Fields.MaintenanceReference) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(FixedAssetsAssetDetail.Fields.MaintenanceReference)))
                    template.MaintenanceReference = ParentEntity.MaintenanceReference;
                if (!this.ExcludedFields.Contains(FixedAssetsAssetDetail.Fields.MaintenanceTel) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(FixedAssetsAssetDetail.Fields.MaintenanceTel)))
                    template.MaintenanceTel = ParentEntity.MaintenanceTel;
                if (!this.ExcludedFields.Contains(FixedAssetsAssetDetail.Fields.MileageRecordDate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(FixedAssetsAssetDetail.Fields.MileageRecordDate)))
                    template.MileageRecordDate = ParentEntity.MileageRecordDate;
                if (!this.ExcludedFields.Contains(FixedAssetsAssetDetail.Fields.MotDate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(FixedAssetsAssetDetail.Fields.MotDate)))
                    template.MotDate = ParentEntity.MotDate;
                if (!this.ExcludedFields.Contains(FixedAssetsAssetDetail.Fields.Mouse) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(FixedAssetsAssetDetail.Fields.Mouse)))
                    template.Mouse = ParentEntity.Mouse;
                if (!this.ExcludedFields.Contains(FixedAssetsAssetDetail.Fields.Name) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(FixedAssetsAssetDetail.Fields.Name)))
                    template.Name = ParentEntity.Name;
                if (!this.ExcludedFields.Contains(FixedAssetsAssetDetail.Fields.NextServiceDate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(FixedAssetsAssetDetail.Fields.NextServiceDate)))
                    template.NextServiceDate = ParentEntity.NextServiceDate;
                if (!this.ExcludedFields.Contains(FixedAssetsAssetDetail.Fields.OperatingSystem) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(FixedAssetsAssetDetail.Fields.OperatingSystem)))
                    template.OperatingSystem = ParentEntity.OperatingSystem;
                if (!this.ExcludedFields.Contains(FixedAssetsAssetDetail.Fields.Other) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(FixedAssetsAssetDetail.Fields.Other)))
                    template.Other = ParentEntity.Other;
                if (!this.ExcludedFields.Contains(FixedAssetsAssetDetail.Fields.PostCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(FixedAssetsAssetDetail.Fields.PostCode)))
                    template.PostCode = ParentEntity.PostCode;
                if (!this.ExcludedFields.Contains(FixedAssetsAssetDetail.Fields.PrivateMileage) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(FixedAssetsAssetDetail.Fields.PrivateMileage)))
                    template.PrivateMileage = ParentEntity.PrivateMileage;
                // RecordStatus is copied by default too. Copying a source whose RecordStatus is 2
                // yields a target whose RecordStatusType reads Deleted, unless RecordStatus is
                // excluded.
                if (!this.ExcludedFields.Contains(FixedAssetsAssetDetail.Fields.RecordStatus) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(FixedAssetsAssetDetail.Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;
                if (!this.ExcludedFields.Contains(FixedAssetsAssetDetail.Fields.RegistrationDate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(FixedAssetsAssetDetail.Fields.RegistrationDate)))
                    template.RegistrationDate = ParentEntity.RegistrationDate;
                if (!this.ExcludedFields.Contains(FixedAssetsAssetDetail.Fields.RegistrationNo) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(FixedAssetsAssetDetail.Fields.RegistrationNo)))
                    template.RegistrationNo = ParentEntity.RegistrationNo;
                if (!this.ExcludedFields.Contains(FixedAssetsAssetDetail.Fields.ReplacementDate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(FixedAssetsAssetDetail.Fields.ReplacementDate)))
                    template.ReplacementDate = ParentEntity.ReplacementDate;
                if (!this.ExcludedFields.Contains(FixedAssetsAssetDetail.Fields.ReplacementValue) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(FixedAssetsAssetDetail.Fields.ReplacementValue)))
                    template.ReplacementValue = ParentEntity.ReplacementValue;
                if (!this.ExcludedFields.Contains(FixedAssetsAssetDetail.Fields.Screen) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(FixedAssetsAssetDetail.Fields.Screen)))
                    template.Screen = ParentEntity.Screen;
                if (!this.ExcludedFields.Contains(FixedAssetsAssetDetail.Fields.ServiceCostToDate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(FixedAssetsAssetDetail.Fields.ServiceCostToDate)))
                    template.ServiceCostToDate = ParentEntity.ServiceCostToDate;
                if (!this.ExcludedFields.Contains(FixedAssetsAssetDetail.Fields.Software) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(FixedAssetsAssetDetail.Fields.Software)))
                    template.Software = ParentEntity.Software;
                if (!this.ExcludedFields.Contains(FixedAssetsAssetDetail.Fields.SubAssetCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(FixedAssetsAssetDetail.Fields.SubAssetCode)))
                    template.SubAssetCode = ParentEntity.SubAssetCode;
                if (!this.ExcludedFields.Contains(FixedAssetsAssetDetail.Fields.TaxDueDate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(FixedAssetsAssetDetail.Fields.TaxDueDate)))
                    template.TaxDueDate = ParentEntity.TaxDueDate;
                if (!this.ExcludedFields.Contains(FixedAssetsAssetDetail.Fields.TelephoneNumber) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(FixedAssetsAssetDetail.Fields.TelephoneNumber)))
                    template.TelephoneNumber = ParentEntity.TelephoneNumber;
                if (!this.ExcludedFields.Contains(FixedAssetsAssetDetail.Fields.TermsOfLease) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(FixedAssetsAssetDetail.Fields.TermsOfLease)))
                    template.TermsOfLease = ParentEntity.TermsOfLease;
                if (!this.ExcludedFields.Contains(FixedAssetsAssetDetail.Fields.TotalMileage) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(FixedAssetsAssetDetail.Fields.TotalMileage)))
                    template.TotalMileage = ParentEntity.TotalMileage;
                // Adding a column means adding both a block here and a member to Fields.
                // WithFields and ExceptFields accept a member that has no block, but Into never
                // copies it.
                if (!this.ExcludedFields.Contains(FixedAssetsAssetDetail.Fields.WarrantyExpiryDate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(FixedAssetsAssetDetail.Fields.WarrantyExpiryDate)))
                    template.WarrantyExpiryDate = ParentEntity.WarrantyExpiryDate;
            }

            /// <see cref="Pegasus.Opera3SE.Data.OperaORM.Company.Models.FixedAssetsAssetDetail"/>
            public FixedAssetsAssetDetail AsFixedAssetsAssetDetail()
            {
                FixedAssetsAssetDetail newEntity;
                // With a context, the new entity is requested from that context with
                // initialiseValues false and initialiseRecordId true, so Into supplies the column
                // values. Without a context, the parameterless constructor is used, and this class
                // assigns that entity no id or defaults, so any field Into skips stays at its type
                // default.
                if (this.ParentEntity.ParentContext != null)
                    newEntity = ((CompanyDatabase)this.ParentEntity.ParentContext).GetNewFixedAssetsAssetDetail(initialiseValues: false, initialiseRecordId: true);
                else
                    newEntity = new FixedAssetsAssetDetail();

                // Into runs after the entity has been created, so copied values overwrite anything
                // the creation step set for the same columns. Columns that are not selected keep
                // what creation gave them.
                Into(newEntity);
                return newEntity;
            }
        }

        #endregion

        /// <summary>
        /// One member per copyable column, listed alphabetically in the same order as the blocks in
        /// Into. The underlying values are the implicit 0 to 41 by position, so inserting or
        /// reordering members changes the numbers of every member after that point.
        /// </summary>
        public enum Fields
        {
            AddressLine1,
            AddressLine2,
            AddressLine3,
            AddressLine4,
            AssetCode,
            BusinessMileage,
            ChassisNumber,
            Colour,
            Contact,
            EngineSize,
            Facsimile,
            FleetNumber,
            HardwareConfig,
            Keyboard,
            LeaseExpiryDate,
            LocationOfDeeds,
            MaintainedBy,
            MaintenanceReference,
            MaintenanceTel,
            MileageRecordDate,
            MotDate,
            Mouse,
            Name,
            NextServiceDate,
            OperatingSystem,
            Other,
            PostCode,
            PrivateMileage,
            /// <summary>
            /// RecordStatus is the only state column in this enum. The two audit dates have no
            /// members, so they cannot be named in WithFields or ExceptFields.
            /// </summary>
            RecordStatus,
            RegistrationDate,
            RegistrationNo,
            ReplacementDate,
            ReplacementValue,
            Screen,
            ServiceCostToDate,
            Software,
            SubAssetCode,
            TaxDueDate,
            TelephoneNumber,
            TermsOfLease,
            TotalMileage,
            /// <summary>
            /// WarrantyExpiryDate is the last member, with value 41, and is also the last field
            /// that Into copies.
            /// </summary>
            WarrantyExpiryDate,
        }

        #endregion
    }
}
