/*
 * Maps six database tables to Entity Framework Core entity classes, one class per table, using
 * data-annotation attributes. Table names each table, Column names each column, and both Key and
 * EF Core's PrimaryKey attribute mark RecordId as the single-column primary key. Every class opens
 * with the same four columns (id, datecreated, datemodified, state) and then adds its own columns.
 * There is no shared base class, so any change to that common shape must be repeated in each
 * class. The classes hold no logic, validation or relationships, only row values and Display names
 * that annotation-aware code can read.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace ZalreZa.OData.SystemData.Models
{

    // Model classes with annotations

    [global::System.ComponentModel.DataAnnotations.Schema.Table("frwpayes")]
    [Microsoft.EntityFrameworkCore.PrimaryKey(nameof(PayrollScottishPAYERate.RecordId))]
    public  class PayrollScottishPAYERate 
    {
            /// <summary>
            /// Primary key of a frwpayes row, mapped to column id. The Key attribute and the
            /// class-level PrimaryKey attribute both name this property, so they must be kept in
            /// agreement if it is renamed. Under EF Core's default convention a lone int key is
            /// generated on add. A new PayrollScottishPAYERate left at 0 therefore receives its
            /// value from the database on save, while a nonzero value is sent in the insert as
            /// given.
            /// </summary>
            [global::System.ComponentModel.DataAnnotations.Schema.Column("id")]
            [global::System.ComponentModel.DataAnnotations.Key]
            [global::System.ComponentModel.DataAnnotations.Display(Name="RecordId")]
            public virtual int RecordId {get;set;}            
            
            /// <summary>
            /// Non-nullable DateTime, so a new entity that never sets it is saved with
            /// default(DateTime) rather than NULL. A NULL stored in datecreated cannot be
            /// materialized into this property, and the query reading it fails. Nothing in this
            /// class fills the value in automatically.
            /// </summary>
            [global::System.ComponentModel.DataAnnotations.Schema.Column("datecreated")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="RecordCreationDate")]
            public virtual global::System.DateTime RecordCreationDate {get;set;}            
            
            /// <summary>
            /// The class does not touch this value when other properties change. It keeps whatever
            /// the caller assigns, so code that edits a row must set it explicitly if it should
            /// reflect the edit.
            /// </summary>
            [global::System.ComponentModel.DataAnnotations.Schema.Column("datemodified")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="RecordLastModifiedDate")]
            public virtual global::System.DateTime RecordLastModifiedDate {get;set;}            
            
            /// <summary>
            /// The state column is held as a short, so stored values must fit between -32768 and
            /// 32767. Which numbers are meaningful is not defined in this class.
            /// </summary>
            [global::System.ComponentModel.DataAnnotations.Schema.Column("state")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="RecordStatus")]
            public virtual short RecordStatus {get;set;}            
            
            /// <summary>
            /// From here on the columns are nullable decimals, so a NULL in the table reads back as
            /// null rather than 0. Arithmetic on them follows C#'s lifted operators: WeIntx +
            /// WeCmbw is null whenever either operand is null, for example null + 5m gives null,
            /// not 5m.
            /// </summary>
            [global::System.ComponentModel.DataAnnotations.Schema.Column("we_number")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="WeNumber")]
            public virtual decimal? WeNumber {get;set;}            
            
            [global::System.ComponentModel.DataAnnotations.Schema.Column("we_intx")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="WeIntx")]
            public virtual decimal? WeIntx {get;set;}            
            
            /// <summary>
            /// Last column of frwpayes. A table column without a matching property here is simply
            /// not read or written by this entity.
            /// </summary>
            [global::System.ComponentModel.DataAnnotations.Schema.Column("we_cmbw")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="WeCmbw")]
            public virtual decimal? WeCmbw {get;set;}            
    
    }   

    /// <summary>
    /// Maps table frwspage with the same four leading columns as PayrollScottishPAYERate. These are
    /// followed by its own wag_ columns: three nullable dates, a string and three nullable
    /// decimals. RecordId is again the only key column.
    /// </summary>
    [global::System.ComponentModel.DataAnnotations.Schema.Table("frwspage")]
    [Microsoft.EntityFrameworkCore.PrimaryKey(nameof(PayrollStatePensionAgeBand.RecordId))]
    public  class PayrollStatePensionAgeBand 
    {
            /// <summary>
            /// Key column id. As in the other classes, an int key left at 0 on a new entity is
            /// generated by the database under EF Core's default convention.
            /// </summary>
            [global::System.ComponentModel.DataAnnotations.Schema.Column("id")]
            [global::System.ComponentModel.DataAnnotations.Key]
            [global::System.ComponentModel.DataAnnotations.Display(Name="RecordId")]
            public virtual int RecordId {get;set;}            
            
            /// <summary>
            /// Same non-nullable DateTime rule as in every class here: a NULL in datecreated makes
            /// materialization fail, and an unset value is saved as default(DateTime).
            /// </summary>
            [global::System.ComponentModel.DataAnnotations.Schema.Column("datecreated")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="RecordCreationDate")]
            public virtual global::System.DateTime RecordCreationDate {get;set;}            
            
            [global::System.ComponentModel.DataAnnotations.Schema.Column("datemodified")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="RecordLastModifiedDate")]
            public virtual global::System.DateTime RecordLastModifiedDate {get;set;}            
            
            /// <summary>
            /// Mapped to the shared state column as a short, with the same -32768 to 32767 range as
            /// the other classes.
            /// </summary>
            [global::System.ComponentModel.DataAnnotations.Schema.Column("state")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="RecordStatus")]
            public virtual short RecordStatus {get;set;}            
            
            /// <summary>
            /// WagDobfr and WagDobto are both nullable DateTime columns, and this class places no
            /// rule between them. A row may hold either, both or neither value, so any comparison
            /// between the two must allow for null on each side.
            /// </summary>
            [global::System.ComponentModel.DataAnnotations.Schema.Column("wag_dobfr")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="WagDobfr")]
            public virtual global::System.DateTime? WagDobfr {get;set;}            
            
            [global::System.ComponentModel.DataAnnotations.Schema.Column("wag_dobto")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="WagDobto")]
            public virtual global::System.DateTime? WagDobto {get;set;}            
            
            /// <summary>
            /// Nullable DateTime, so a NULL column reads as null. HasValue should be checked before
            /// reading Value, because Value on a null DateTime? throws InvalidOperationException.
            /// </summary>
            [global::System.ComponentModel.DataAnnotations.Schema.Column("wag_spaged")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="WagSpaged")]
            public virtual global::System.DateTime? WagSpaged {get;set;}            
            
            /// <summary>
            /// The only reference-typed column in this class. No attribute here limits its length
            /// or allowed values, so whatever string the column holds is read as is.
            /// </summary>
            [global::System.ComponentModel.DataAnnotations.Schema.Column("wag_gender")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="WagGender")]
            public virtual string WagGender {get;set;}            
            
            /// <summary>
            /// WagBounda, WagYears and WagMonths are nullable decimals rather than integers. A
            /// fractional value such as 1.5 is stored and read without any rounding by this class.
            /// </summary>
            [global::System.ComponentModel.DataAnnotations.Schema.Column("wag_bounda")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="WagBounda")]
            public virtual decimal? WagBounda {get;set;}            
            
            [global::System.ComponentModel.DataAnnotations.Schema.Column("wag_years")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="WagYears")]
            public virtual decimal? WagYears {get;set;}            
            
            [global::System.ComponentModel.DataAnnotations.Schema.Column("wag_months")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="WagMonths")]
            public virtual decimal? WagMonths {get;set;}            
    
    }   

    /// <summary>
    /// Maps table frwssmp, the widest class here, with a long run of wm_ columns after the common
    /// four. These are mostly nullable decimals plus two nullable bools. Each property's Column
    /// attribute, not its position, decides its column, so reordering the properties does not
    /// change the mapping.
    /// </summary>
    [global::System.ComponentModel.DataAnnotations.Schema.Table("frwssmp")]
    [Microsoft.EntityFrameworkCore.PrimaryKey(nameof(PayrollStatutoryPaymentSetting.RecordId))]
    public  class PayrollStatutoryPaymentSetting 
    {
            /// <summary>
            /// Sole primary key, column id, named by both Key and the class-level PrimaryKey
            /// attribute. A new entity left at 0 gets a database-generated value by EF Core
            /// convention.
            /// </summary>
            [global::System.ComponentModel.DataAnnotations.Schema.Column("id")]
            [global::System.ComponentModel.DataAnnotations.Key]
            [global::System.ComponentModel.DataAnnotations.Display(Name="RecordId")]
            public virtual int RecordId {get;set;}            
            
            /// <summary>
            /// Non-nullable, like the creation date in the other classes. An unset value is written
            /// as default(DateTime), and a NULL read from the column cannot be materialized.
            /// </summary>
            [global::System.ComponentModel.DataAnnotations.Schema.Column("datecreated")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="RecordCreationDate")]
            public virtual global::System.DateTime RecordCreationDate {get;set;}            
            
            [global::System.ComponentModel.DataAnnotations.Schema.Column("datemodified")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="RecordLastModifiedDate")]
            public virtual global::System.DateTime RecordLastModifiedDate {get;set;}            
            
            /// <summary>
            /// Shared state column as a short. This class, like the others, gives no meaning to
            /// particular values.
            /// </summary>
            [global::System.ComponentModel.DataAnnotations.Schema.Column("state")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="RecordStatus")]
            public virtual short RecordStatus {get;set;}            
            
            /// <summary>
            /// The wm_ decimals below are all nullable, so a missing value reads as null. Code that
            /// needs a number must pick a default explicitly, for example WmWaitdys ?? 0m gives 0
            /// for a NULL column.
            /// </summary>
            [global::System.ComponentModel.DataAnnotations.Schema.Column("wm_number")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="WmNumber")]
            public virtual decimal? WmNumber {get;set;}            
            
            [global::System.ComponentModel.DataAnnotations.Schema.Column("wm_waitdys")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="WmWaitdys")]
            public virtual decimal? WmWaitdys {get;set;}            
            
            [global::System.ComponentModel.DataAnnotations.Schema.Column("wm_piwdys")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="WmPiwdys")]
            public virtual decimal? WmPiwdys {get;set;}            
            
            [global::System.ComponentModel.DataAnnotations.Schema.Column("wm_piwlink")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="WmPiwlink")]
            public virtual decimal? WmPiwlink {get;set;}            
            
            [global::System.ComponentModel.DataAnnotations.Schema.Column("wm_maxspwk")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="WmMaxspwk")]
            public virtual decimal? WmMaxspwk {get;set;}            
            
            [global::System.ComponentModel.DataAnnotations.Schema.Column("wm_warnssp")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="WmWarnssp")]
            public virtual decimal? WmWarnssp {get;set;}            
            
            [global::System.ComponentModel.DataAnnotations.Schema.Column("wm_maxpiw")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="WmMaxpiw")]
            public virtual decimal? WmMaxpiw {get;set;}            
            
            [global::System.ComponentModel.DataAnnotations.Schema.Column("wm_ssprecp")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="WmSsprecp")]
            public virtual decimal? WmSsprecp {get;set;}            
            
            /// <summary>
            /// WmQd1fr through WmQd7fr are seven separate columns, wm_qd1fr to wm_qd7fr, not a
            /// collection. Code that treats them as a sequence has to name all seven properties. An
            /// eighth would need both a new column and a new property with its own Column
            /// attribute.
            /// </summary>
            [global::System.ComponentModel.DataAnnotations.Schema.Column("wm_qd1fr")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="WmQd1fr")]
            public virtual decimal? WmQd1fr {get;set;}            
            
            [global::System.ComponentModel.DataAnnotations.Schema.Column("wm_qd2fr")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="WmQd2fr")]
            public virtual decimal? WmQd2fr {get;set;}            
            
            [global::System.ComponentModel.DataAnnotations.Schema.Column("wm_qd3fr")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="WmQd3fr")]
            public virtual decimal? WmQd3fr {get;set;}            
            
            [global::System.ComponentModel.DataAnnotations.Schema.Column("wm_qd4fr")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="WmQd4fr")]
            public virtual decimal? WmQd4fr {get;set;}            
            
            [global::System.ComponentModel.DataAnnotations.Schema.Column("wm_qd5fr")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="WmQd5fr")]
            public virtual decimal? WmQd5fr {get;set;}            
            
            [global::System.ComponentModel.DataAnnotations.Schema.Column("wm_qd6fr")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="WmQd6fr")]
            public virtual decimal? WmQd6fr {get;set;}            
            
            [global::System.ComponentModel.DataAnnotations.Schema.Column("wm_qd7fr")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="WmQd7fr")]
            public virtual decimal? WmQd7fr {get;set;}            
            
            [global::System.ComponentModel.DataAnnotations.Schema.Column("wm_highper")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="WmHighper")]
            public virtual decimal? WmHighper {get;set;}            
            
            [global::System.ComponentModel.DataAnnotations.Schema.Column("wm_lowamt")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="WmLowamt")]
            public virtual decimal? WmLowamt {get;set;}            
            
            /// <summary>
            /// Like every wm_ decimal here, this carries no Range or Required attribute. Any bounds
            /// on the value are enforced, if at all, outside this class.
            /// </summary>
            [global::System.ComponentModel.DataAnnotations.Schema.Column("wm_highwks")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="WmHighwks")]
            public virtual decimal? WmHighwks {get;set;}            
            
            [global::System.ComponentModel.DataAnnotations.Schema.Column("wm_lowwks")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="WmLowwks")]
            public virtual decimal? WmLowwks {get;set;}            
            
            [global::System.ComponentModel.DataAnnotations.Schema.Column("wm_regrper")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="WmRegrper")]
            public virtual decimal? WmRegrper {get;set;}            
            
            [global::System.ComponentModel.DataAnnotations.Schema.Column("wm_regcper")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="WmRegcper")]
            public virtual decimal? WmRegcper {get;set;}            
            
            [global::System.ComponentModel.DataAnnotations.Schema.Column("wm_serrper")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="WmSerrper")]
            public virtual decimal? WmSerrper {get;set;}            
            
            [global::System.ComponentModel.DataAnnotations.Schema.Column("wm_sercper")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="WmSercper")]
            public virtual decimal? WmSercper {get;set;}            
            
            [global::System.ComponentModel.DataAnnotations.Schema.Column("wm_mppwks")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="WmMppwks")]
            public virtual decimal? WmMppwks {get;set;}            
            
            [global::System.ComponentModel.DataAnnotations.Schema.Column("wm_mpstwks")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="WmMpstwks")]
            public virtual decimal? WmMpstwks {get;set;}            
            
            [global::System.ComponentModel.DataAnnotations.Schema.Column("wm_medwks")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="WmMedwks")]
            public virtual decimal? WmMedwks {get;set;}            
            
            [global::System.ComponentModel.DataAnnotations.Schema.Column("wm_qualwks")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="WmQualwks")]
            public virtual decimal? WmQualwks {get;set;}            
            
            [global::System.ComponentModel.DataAnnotations.Schema.Column("wm_contwks")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="WmContwks")]
            public virtual decimal? WmContwks {get;set;}            
            
            [global::System.ComponentModel.DataAnnotations.Schema.Column("wm_pendwks")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="WmPendwks")]
            public virtual decimal? WmPendwks {get;set;}            
            
            [global::System.ComponentModel.DataAnnotations.Schema.Column("wm_pillwks")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="WmPillwks")]
            public virtual decimal? WmPillwks {get;set;}            
            
            [global::System.ComponentModel.DataAnnotations.Schema.Column("wm_ntfydys")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="WmNtfydys")]
            public virtual decimal? WmNtfydys {get;set;}            
            
            [global::System.ComponentModel.DataAnnotations.Schema.Column("wm_rpsmp")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="WmRpsmp")]
            public virtual decimal? WmRpsmp {get;set;}            
            
            [global::System.ComponentModel.DataAnnotations.Schema.Column("wm_rpssp")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="WmRpssp")]
            public virtual decimal? WmRpssp {get;set;}            
            
            /// <summary>
            /// WmMinval is a nullable bool with three states: true, false and null. A test such as
            /// WmMinval == true treats null like false, while WmMinval != false treats null like
            /// true. Pick the comparison with that in mind.
            /// </summary>
            [global::System.ComponentModel.DataAnnotations.Schema.Column("wm_minval")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="WmMinval")]
            public virtual bool? WmMinval {get;set;}            
            
            /// <summary>
            /// Same three-state bool? mapping as WmMinval, for column wm_mppst. Reading a NULL
            /// gives null, not false.
            /// </summary>
            [global::System.ComponentModel.DataAnnotations.Schema.Column("wm_mppst")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="WmMppst")]
            public virtual bool? WmMppst {get;set;}            
            
            [global::System.ComponentModel.DataAnnotations.Schema.Column("wm_spphigh")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="WmSpphigh")]
            public virtual decimal? WmSpphigh {get;set;}            
            
            [global::System.ComponentModel.DataAnnotations.Schema.Column("wm_spplow")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="WmSpplow")]
            public virtual decimal? WmSpplow {get;set;}            
            
            [global::System.ComponentModel.DataAnnotations.Schema.Column("wm_sppwks")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="WmSppwks")]
            public virtual decimal? WmSppwks {get;set;}            
            
            [global::System.ComponentModel.DataAnnotations.Schema.Column("wm_sppldys")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="WmSppldys")]
            public virtual decimal? WmSppldys {get;set;}            
            
            [global::System.ComponentModel.DataAnnotations.Schema.Column("wm_sppndys")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="WmSppndys")]
            public virtual decimal? WmSppndys {get;set;}            
            
            [global::System.ComponentModel.DataAnnotations.Schema.Column("wm_saphigh")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="WmSaphigh")]
            public virtual decimal? WmSaphigh {get;set;}            
            
            [global::System.ComponentModel.DataAnnotations.Schema.Column("wm_saplow")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="WmSaplow")]
            public virtual decimal? WmSaplow {get;set;}            
            
            [global::System.ComponentModel.DataAnnotations.Schema.Column("wm_sapwks")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="WmSapwks")]
            public virtual decimal? WmSapwks {get;set;}            
            
            [global::System.ComponentModel.DataAnnotations.Schema.Column("wm_apstwks")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="WmApstwks")]
            public virtual decimal? WmApstwks {get;set;}            
            
            [global::System.ComponentModel.DataAnnotations.Schema.Column("wm_asphigh")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="WmAsphigh")]
            public virtual decimal? WmAsphigh {get;set;}            
            
            [global::System.ComponentModel.DataAnnotations.Schema.Column("wm_asplow")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="WmAsplow")]
            public virtual decimal? WmAsplow {get;set;}            
            
            [global::System.ComponentModel.DataAnnotations.Schema.Column("wm_aspwks")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="WmAspwks")]
            public virtual decimal? WmAspwks {get;set;}            
            
            [global::System.ComponentModel.DataAnnotations.Schema.Column("wm_aspswks")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="WmAspswks")]
            public virtual decimal? WmAspswks {get;set;}            
            
            [global::System.ComponentModel.DataAnnotations.Schema.Column("wm_aspmwks")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="WmAspmwks")]
            public virtual decimal? WmAspmwks {get;set;}            
            
            [global::System.ComponentModel.DataAnnotations.Schema.Column("wm_aspndys")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="WmAspndys")]
            public virtual decimal? WmAspndys {get;set;}            
            
            [global::System.ComponentModel.DataAnnotations.Schema.Column("wm_spbhigh")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="WmSpbhigh")]
            public virtual decimal? WmSpbhigh {get;set;}            
            
            [global::System.ComponentModel.DataAnnotations.Schema.Column("wm_spblow")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="WmSpblow")]
            public virtual decimal? WmSpblow {get;set;}            
            
            [global::System.ComponentModel.DataAnnotations.Schema.Column("wm_ppldyni")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="WmPpldyni")]
            public virtual decimal? WmPpldyni {get;set;}            
            
            [global::System.ComponentModel.DataAnnotations.Schema.Column("wm_ppndwks")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="WmPpndwks")]
            public virtual decimal? WmPpndwks {get;set;}            
            
            [global::System.ComponentModel.DataAnnotations.Schema.Column("wm_closswk")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="WmClosswk")]
            public virtual decimal? WmClosswk {get;set;}            
            
            [global::System.ComponentModel.DataAnnotations.Schema.Column("wm_snlphi")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="WmSnlphi")]
            public virtual decimal? WmSnlphi {get;set;}            
            
            [global::System.ComponentModel.DataAnnotations.Schema.Column("wm_snlplo")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="WmSnlplo")]
            public virtual decimal? WmSnlplo {get;set;}            
            
            [global::System.ComponentModel.DataAnnotations.Schema.Column("wm_spbpnih")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="WmSpbpnih")]
            public virtual decimal? WmSpbpnih {get;set;}            
            
            /// <summary>
            /// Last mapped column of frwssmp. A new column added to the table stays invisible to
            /// this entity until a property with a matching Column attribute is added here.
            /// </summary>
            [global::System.ComponentModel.DataAnnotations.Schema.Column("wm_spbpnil")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="WmSpbpnil")]
            public virtual decimal? WmSpbpnil {get;set;}            
    
    }
    
    /// <summary>
    /// Maps table frwsspt: the common four columns plus three nullable decimal ws_ columns, keyed
    /// on RecordId alone.
    /// </summary>
    [global::System.ComponentModel.DataAnnotations.Schema.Table("frwsspt")]
    [Microsoft.EntityFrameworkCore.PrimaryKey(nameof(PayrollSSPRateBand.RecordId))]
    public  class PayrollSSPRateBand 
    {
            /// <summary>
            /// Key column id, generated on add by EF Core convention when left at 0 on a new
            /// entity.
            /// </summary>
            [global::System.ComponentModel.DataAnnotations.Schema.Column("id")]
            [global::System.ComponentModel.DataAnnotations.Key]
            [global::System.ComponentModel.DataAnnotations.Display(Name="RecordId")]
            public virtual int RecordId {get;set;}            
            
            /// <summary>
            /// Non-nullable creation date, following the same NULL and default(DateTime) rules as
            /// the other classes.
            /// </summary>
            [global::System.ComponentModel.DataAnnotations.Schema.Column("datecreated")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="RecordCreationDate")]
            public virtual global::System.DateTime RecordCreationDate {get;set;}            
            
            [global::System.ComponentModel.DataAnnotations.Schema.Column("datemodified")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="RecordLastModifiedDate")]
            public virtual global::System.DateTime RecordLastModifiedDate {get;set;}            
            
            [global::System.ComponentModel.DataAnnotations.Schema.Column("state")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="RecordStatus")]
            public virtual short RecordStatus {get;set;}            
            
            /// <summary>
            /// WsNumber, WsSsprt and WsSsprg are all nullable, and no attribute marks any of them
            /// Required. A row with every ws_ column NULL is therefore still a valid entity here.
            /// </summary>
            [global::System.ComponentModel.DataAnnotations.Schema.Column("ws_number")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="WsNumber")]
            public virtual decimal? WsNumber {get;set;}            
            
            [global::System.ComponentModel.DataAnnotations.Schema.Column("ws_ssprt")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="WsSsprt")]
            public virtual decimal? WsSsprt {get;set;}            
            
            [global::System.ComponentModel.DataAnnotations.Schema.Column("ws_ssprg")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="WsSsprg")]
            public virtual decimal? WsSsprg {get;set;}            
    
    }

    /// <summary>
    /// Maps table histfields, whose own columns are three strings: tablename, fieldname and
    /// descname. No index or uniqueness is declared on them in this class, so nothing here stops
    /// two rows from holding the same tablename and fieldname pair.
    /// </summary>
    [global::System.ComponentModel.DataAnnotations.Schema.Table("histfields")]
    [Microsoft.EntityFrameworkCore.PrimaryKey(nameof(CRMHistoryField.RecordId))]
    public  class CRMHistoryField 
    {
            /// <summary>
            /// Key column id, like the other classes; the int key is generated on add under EF
            /// Core's default convention.
            /// </summary>
            [global::System.ComponentModel.DataAnnotations.Schema.Column("id")]
            [global::System.ComponentModel.DataAnnotations.Key]
            [global::System.ComponentModel.DataAnnotations.Display(Name="RecordId")]
            public virtual int RecordId {get;set;}            
            
            [global::System.ComponentModel.DataAnnotations.Schema.Column("datecreated")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="RecordCreationDate")]
            public virtual global::System.DateTime RecordCreationDate {get;set;}            
            
            [global::System.ComponentModel.DataAnnotations.Schema.Column("datemodified")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="RecordLastModifiedDate")]
            public virtual global::System.DateTime RecordLastModifiedDate {get;set;}            
            
            [global::System.ComponentModel.DataAnnotations.Schema.Column("state")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="RecordStatus")]
            public virtual short RecordStatus {get;set;}            
            
            /// <summary>
            /// Tablename and Fieldname are plain strings with no MaxLength or Required attribute.
            /// Any limit on their length or presence comes from the database column, not from this
            /// class.
            /// </summary>
            [global::System.ComponentModel.DataAnnotations.Schema.Column("tablename")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="Tablename")]
            public virtual string Tablename {get;set;}            
            
            [global::System.ComponentModel.DataAnnotations.Schema.Column("fieldname")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="Fieldname")]
            public virtual string Fieldname {get;set;}            
            
            /// <summary>
            /// Last column of histfields, read and written as is with no length or format rule in
            /// this class.
            /// </summary>
            [global::System.ComponentModel.DataAnnotations.Schema.Column("descname")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="Descname")]
            public virtual string Descname {get;set;}            
    
    }

    /// <summary>
    /// Maps table lastver with two string columns, lv_user and lv_version, after the common four.
    /// As everywhere in this file, property names differ from column names, here User for lv_user
    /// and LastVersion for lv_version. The Column attributes are what tie these properties to the
    /// table.
    /// </summary>
    [global::System.ComponentModel.DataAnnotations.Schema.Table("lastver")]
    [Microsoft.EntityFrameworkCore.PrimaryKey(nameof(SystemLastVersnPerUser.RecordId))]
    public  class SystemLastVersnPerUser 
    {
            /// <summary>
            /// Key column id. By EF Core convention the database supplies the value when a new
            /// entity is saved with 0.
            /// </summary>
            [global::System.ComponentModel.DataAnnotations.Schema.Column("id")]
            [global::System.ComponentModel.DataAnnotations.Key]
            [global::System.ComponentModel.DataAnnotations.Display(Name="RecordId")]
            public virtual int RecordId {get;set;}            
            
            [global::System.ComponentModel.DataAnnotations.Schema.Column("datecreated")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="RecordCreationDate")]
            public virtual global::System.DateTime RecordCreationDate {get;set;}            
            
            [global::System.ComponentModel.DataAnnotations.Schema.Column("datemodified")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="RecordLastModifiedDate")]
            public virtual global::System.DateTime RecordLastModifiedDate {get;set;}            
            
            [global::System.ComponentModel.DataAnnotations.Schema.Column("state")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="RecordStatus")]
            public virtual short RecordStatus {get;set;}            
            
            /// <summary>
            /// The Display name matches the property name, User, not the column name lv_user.
            /// Renaming the column requires changing only the Column attribute, while the Display
            /// name affects only what annotation-aware code shows.
            /// </summary>
            [global::System.ComponentModel.DataAnnotations.Schema.Column("lv_user")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="User")]
            public virtual string User {get;set;}            
            
            /// <summary>
            /// LastVersion is a string, not a number, so any ordering on it is textual. Under
            /// ordinal comparison "10" sorts before "9" because the first characters '1' and '9'
            /// are compared first.
            /// </summary>
            [global::System.ComponentModel.DataAnnotations.Schema.Column("lv_version")]
            [global::System.ComponentModel.DataAnnotations.Display(Name="LastVersion")]
            public virtual string LastVersion {get;set;}            
    
    }

}
