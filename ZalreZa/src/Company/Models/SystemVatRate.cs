using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
    [Table("ztax")]
    [PrimaryKey(nameof(Code), nameof(CountryTypeCode), nameof(TransactionTypeCode))]
    public class SystemVatRate
    {
    
        /// <summary>
        /// Record unique identifier number
        /// </summary>
        [Column("id")]
        [Display(Name = "RecordId")]
        public virtual System.Int32 RecordId { get; set; }

        /// <summary>
        /// Date this record was created. Managed by the system.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "RecordCreationDate")]
        public virtual System.DateTime RecordCreationDate { get; set; }

        /// <summary>
        /// Date this record was last updated. Managed by the system.
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "RecordLastModifiedDate")]
        public virtual System.DateTime RecordLastModifiedDate { get; set; }

        /// <summary>
        /// Gets or sets state of the record. This field is internal. Use `recordStatus` attribute to find values.
        /// </summary>
        [Column("state")]
        [Display(Name = "RecordStatus")]
        public virtual System.Int16 RecordStatus { get; set; }

        /// <summary>
        /// Country Type Code: 0=UK 1=Eec 2=Export
        /// </summary>
        [Column("tx_ctrytyp")]
        [Display(Name = "CountryTypeCode")]
        [Key]
        public virtual System.String CountryTypeCode { get; set; }

        /// <summary>
            /// The display text value for Country Type
            /// </summary>
        [Column("_Calculation_enumdisplay_ztax_CountryTypeCodeDisplayText")]
        [Display(Name = "CountryTypeCodeDisplayText")]
        public virtual System.String CountryTypeCodeDisplayText { get; set; }

        /// <summary>
        /// Transaction Type: the value determines the types of transaction covered by the Tax Code as displayed in this table: 0=Standard 1=Other 2=Debit note 3=Fuel 4=Servtog 5=Flatrate 6=Lump Sum 7=Cross Border Supplies Code
        /// </summary>
        [Column("tx_trantyp")]
        [Display(Name = "TransactionTypeCode")]
        [Key]
        public virtual System.String TransactionTypeCode { get; set; }

        /// <summary>
            /// The display text value for Transaction Type Code
            /// </summary>
        [Column("_Calculation_enumdisplay_ztax_TransactionTypeDisplayText")]
        [Display(Name = "TransactionTypeDisplayText")]
        public virtual System.String TransactionTypeDisplayText { get; set; }

        /// <summary>
        /// VAT Code: uniquely identifies each VAT code within the Country/Type grouping. Must contain at least one of the following values: 0, 1, 2 and 3. Can contain any combination of these values also.
        /// </summary>
        [Column("tx_code")]
        [Display(Name = "Code")]
        [Key]
        public virtual System.String Code { get; set; }

        /// <summary>
        /// Description of the VAT rate as this appears when you pick it off print outs etc.
        /// </summary>
        [Column("tx_desc")]
        [Display(Name = "Description")]
        public virtual System.String Description { get; set; }

        /// <summary>
        /// The percentage rate the first VAT rate
        /// </summary>
        [Column("tx_rate1")]
        [Display(Name = "Rate1Percentage")]
        public virtual System.Decimal? Rate1Percentage { get; set; }

        /// <summary>
        /// The date the first VAT rate came into operation. Entering zero in this date will prevent you from overwriting the default rate
        /// </summary>
        [Column("tx_rate1dy")]
        [Display(Name = "Rate1Date")]
        public virtual System.DateTime? Rate1Date { get; set; }

        /// <summary>
        /// The percentage rate the second VAT rate
        /// </summary>
        [Column("tx_rate2")]
        [Display(Name = "Rate2Percentage")]
        public virtual System.Decimal? Rate2Percentage { get; set; }

        /// <summary>
        /// The date the second VAT rate came into operation. Entering zero in this date will prevent you from overwriting the default rate
        /// </summary>
        [Column("tx_rate2dy")]
        [Display(Name = "Rate2Date")]
        public virtual System.DateTime? Rate2Date { get; set; }

        /// <summary>
        /// VAT nominal control account
        /// </summary>
        [Column("tx_nominal")]
        [Display(Name = "NominalAccountCode")]
        public virtual System.String NominalAccountCode { get; set; }

        /// <summary>
        /// VAT Return Box 6 indicator; 0: No 1: Yes; This field determines whether the VAT Return box 6 is to reflect transactions using this Tax Code. This field will affect the functioning of the VAT Router Box 6.
        /// </summary>
        [Column("tx_box6")]
        [Display(Name = "Box6Indicator")]
        public virtual System.Boolean? Box6Indicator { get; set; }

        /// <summary>
        /// VAT Return Box 7 indicator; 0: No 1: Yes; This field determines whether the VAT Return box 7 is to reflect transactions using this Tax Code. This field will affect the functioning of the VAT Router Box 7.
        /// </summary>
        [Column("tx_box7")]
        [Display(Name = "Box7Indicator")]
        public virtual System.Boolean? Box7Indicator { get; set; }

        /// <summary>
        /// VAT Return Box 8 indicator; 0: No 1: Yes; This field determines whether the VAT Return box 8 is to reflect transactions using this Tax Code. This field will affect the functioning of the VAT Router Box 8.
        /// </summary>
        [Column("tx_box8")]
        [Display(Name = "Box8Indicator")]
        public virtual System.Boolean? Box8Indicator { get; set; }

        /// <summary>
        /// VAT Return Box 9 indicator; 0: No 1: Yes; This field determines whether the VAT Return box 9 is to reflect transactions using this Tax Code. This field will affect the functioning of the VAT Router Box 9.
        /// </summary>
        [Column("tx_box9")]
        [Display(Name = "Box9Indicator")]
        public virtual System.Boolean? Box9Indicator { get; set; }

        /// <summary>
        /// VAT Return Box 1 indicator; 0: No 1: Yes; This field determines whether the VAT Return box 1 is to reflect transactions using this Tax Code. This field will affect the functioning of the VAT Router Box 1.
        /// </summary>
        [Column("tx_box1")]
        [Display(Name = "Box1Indicator")]
        public virtual System.Boolean? Box1Indicator { get; set; }

        /// <summary>
        /// VAT Return Box 2 indicator; 0: No 1: Yes; This field determines whether the VAT Return box 2 is to reflect transactions using this Tax Code. This field will affect the functioning of the VAT Router Box 2.
        /// </summary>
        [Column("tx_box2")]
        [Display(Name = "Box2Indicator")]
        public virtual System.Boolean? Box2Indicator { get; set; }

        /// <summary>
        /// VAT Return Box 4 indicator; 0: No 1: Yes; This field determines whether the VAT Return box 4 is to reflect transactions using this Tax Code. This field will affect the functioning of the VAT Router Box 4.
        /// </summary>
        [Column("tx_box4")]
        [Display(Name = "Box4Indicator")]
        public virtual System.Boolean? Box4Indicator { get; set; }

        /// <summary>
        /// Intrastat Goods Value Supplementary Units (Sales); 0: No 1: Yes; This field determines whether the Intrastat Report will illustrate supplementary units as part of the Goods Value. The value assigned to this field creates records within the Sales Analysis file zintrana so that when the Intrastat Report File is produced transactions will include supplementary units where appropriate.
        /// </summary>
        [Column("tx_eslsupp")]
        [Display(Name = "GoodsValueSuppEsl")]
        public virtual System.Boolean? GoodsValueSuppEsl { get; set; }

        /// <summary>
        /// Intrastat Process Detail Line (Sales); 0: No 1: Yes; This field determines whether the Intrastat Report will include transactions raised in the General Ledger/Sales Day Books that are not linked to a Sales Invoice. Each transaction line will appear in the Intrastat Report assuming the necessary information above has been provided.
        /// </summary>
        [Column("tx_eslproc")]
        [Display(Name = "ProcessItemEsl")]
        public virtual System.Boolean? ProcessItemEsl { get; set; }

        /// <summary>
        /// Intrastat pre-screen audit report item (Sales); 0: No 1: Yes; Provides additional audit information in the form of a pre-screen Intrastat Exception Item Report. The pre-screen Item Audit provides a detailed report of items extracted from the ledgers before they are checked and manipulated by zsys to conform to the Intrastat requirements. This is a useful tool for identifying potential problems and also because, for those system that do have available supplementary units, this report is displayed subsequent to the completion of the Item Culculation Report properties.
        /// </summary>
        [Column("tx_ssdpre")]
        [Display(Name = "PreProcessItemSd")]
        public virtual System.Boolean? PreProcessItemSd { get; set; }

        /// <summary>
        /// Intrastat post-screen (Sales and Dispatch (SSD)); 0: No 1: Yes; Provides additional audit information in the form of a post-screen Intrastat Exception Item Report. The post-screen Item Audit, which is only available for systems containing SSD (Sales and Dispatch) audit data, provides the summary or control totals of the items extracted from the ledgers after they have been checked and manipulated by zsys to conform to the Intrastat requirements. This report can also be used in conjunction with the post-process Exception Item Report to ensure that the items extracted have been successfully processed and an accurate and valid Intrastat Report File.
        /// </summary>
        [Column("tx_ssdpost")]
        [Display(Name = "PostProcessItmSd")]
        public virtual System.Boolean? PostProcessItmSd { get; set; }

        /// <summary>
        /// Intrastat Goods Value Supplementary Units (SSD); 0: No 1: Yes; This field determines whether the Intrastat Report will display supplementary units as part of the Goods Value in the Sales and Dispatch (SSD) report file automatically produced concurrent with the Sales Side report file. The value assigned to this field creates records within the Sales Analysis file zintrana so that when the Intrastat Report File is produced transactions will include supplementary units where appropriate. This field is valid provided the zSYSTEM has the Dispatch side turned ON. For further information, please see the section on Zsystem Functions and Facilities and in particular Release 15 The Intrastat Report -SSD Facilities.
        /// </summary>
        [Column("tx_ssdsupp")]
        [Display(Name = "GoodsValueSuppSd")]
        public virtual System.Boolean? GoodsValueSuppSd { get; set; }

        /// <summary>
        /// V.E.S (Transaction i.e. on Purchases & Sales); Values: 0=Non-EEC, 1=Standard Rated 2=Exempt 3=Zero Rated Although this field offers the option of Zero Rated the UK forms do not permit the submission of a tax code with Zero Rated so it is considered advisable not to choose this option since it could invalidate the submission of the entire form.
        /// </summary>
        [Column("tx_edi")]
        [Display(Name = "EdiVatCode")]
        public virtual System.String EdiVatCode { get; set; }

        /// <summary>
        /// Intrastat Trigulation (Sales); 0: No 1: Yes; This field determines whether the Intrastat Report will include a Trigulation transaction. This type of transaction is where you delivers product to a Country (we will call X) within the EU but perform none of the following: Carriage and signature Goods in the third country are not for sale.
        /// </summary>
        [Column("tx_esltrig")]
        [Display(Name = "TriangItemEsl")]
        public virtual System.Boolean? TriangItemEsl { get; set; }

        /// <summary>
        /// VAT Reverse Charge Service (Purchases); 0: No 1: Yes; Mandatory for all Northern Ireland Purchase Invoices. Using a tax code with this option enabled will ; 1. Calculate the VAT using either the Default Rate nominated in the Rate Fields on this screen OR the rate found under Tax Code in zexch for each individual foreign currency. 2. The VAT will be added together with the net from the original purchase invoice 3. The VAT will be reversed in two parts. So VAT is still declared in the VAT return, but it, stays onsite as a deferred liability
        /// </summary>
        [Column("tx_eslserv")]
        [Display(Name = "ReverseChargeServVatCode")]
        public virtual System.Boolean? ReverseChargeServVatCode { get; set; }

        /// <summary>
        /// Is this Domestic reverse charge; 0: No 1: Yes; Determines whether this is a Domestic reverse charge or not. Car Wash services form that placed this requirement upon us. If this was a reverse charge Domestic these has to be treated different to all other types of reverse charge. Box 1 on your VAT return is output tax, this is completed with your normal tax code calculations Box 4 is Input Tax, this is additionally also completed with your normal tax code calculations. In this method of domestic reverse charge, NO net values will appear on Box 6 or 7 to allow this. What is determined is that this tax code is a Domestic Reverse charge. Because the software does not have any particular tick box for the domestic reverse charge this is the only way to have this recognized.
        /// </summary>
        [Column("tx_domrc")]
        [Display(Name = "DomesticReverseCharge")]
        public virtual System.Boolean? DomesticReverseCharge { get; set; }

        /// <summary>
        /// Bad Debt Refile; 0: No 1: Yes; This field determines whether the VAT Bad Debt Relief Return box 29 can reflect transactions posted using this Tax Code.
        /// </summary>
        [Column("tx_baddr")]
        [Display(Name = "BadDebtRelief")]
        public virtual System.Boolean? BadDebtRelief { get; set; }

        /// <summary>
        /// PVA Adjustment; 0: No 1: Yes; If set to 1 this code will be included in the PVA VAT Adjustments report (forms VAT89 & VAT100). Codes with this value set are not regarded as net and will not automatically contribute to the total Interim amount on forms VAT89 & VAT100. This code must not be also set to Import Goods.
        /// </summary>
        [Column("tx_pvaadj")]
        [Display(Name = "PvaAdjustment")]
        public virtual System.Boolean? PvaAdjustment { get; set; }

        /// <summary>
        /// Import Goods not subject to PVA; 0: No 1: Yes; If set to 1 this code will be included in the correct VAT Return Box introducing these import goods within the PVA scheme, but excludes these transactions from the PVA VAT Liabilities report (forms VAT89 & VAT100). If this is set to 1, this field must not also be set to PVA Adjustment and the nominal account is required if the code is not flagged as Domestic.
        /// </summary>
        [Column("tx_pvaimp")]
        [Display(Name = "PvaImport")]
        public virtual System.Boolean? PvaImport {get; set; }

        /// <summary>
        /// Export; 0: No 1: Yes; Determines whether the Tax Code is to be analysed along with export transactions. The entry in this field will affect the EEC Recapitulative Statement of goods supplied to VAT registered customers in other Member States. so that any sales analysis evaluations using zanalyzr will have to be carried out separately for Export and EEC transactions. This option will also affect the behaviour of the VAT Router, particularly in boxes 2 and 6 of the VAT Return.
        /// </summary>
        [Column("tx_export")]
        [Display(Name = "Export")]
        public virtual System.Boolean? Export {get; set; }

        /// <summary>
        /// Deactivate this Tax Code; A; This field indicates whether the VAT rate has been discontinued or not. Tax Codes with the Dormant flag set will only be available for transactions with Invoice Dates less than the Dormant Date (see below).
        /// </summary>
        [Column("tx_dormant")]
        [Display(Name = "TaxCodeDormant")]
        public virtual System.Boolean? TaxCodeDormant {get; set; }

        /// <summary>
        /// Treat as a Domestic VAT; 0: No 1: Yes; This field determines whether the Tax Code is to appear as a standard VAT rate in the VAT Return and other audit reports, i.e. as 'Not Export or EEC'.
        /// </summary>
        [Column("tx_domvat")]
        [Display(Name = "TreatAsDomesticVat")]
        public virtual System.Boolean? TreatAsDomesticVat {get; set; }

        /// <summary>
        /// Treat as a Foreign VAT; 0: No 1: Yes; This field determines whether the Tax Code is to appear as a Foreign VAT rate in the VAT Return and other audit reports, i.e. as 'Export and EEC'.
        /// </summary>
        [Column("tx_frnvat")]
        [Display(Name = "TreatAsForeignVat")]
        public virtual System.Boolean? TreatAsForeignVat {get; set; }

        /// <summary>
        /// association from SalesAnalysis to _x002A_SalesAnalysisSet
        /// </summary>
    
        public virtual ICollection<SalesAnalysis> SalesAnalysisSet { get; set; }
    }
}
