/*
 * Maps one row of the apname table to a CashbookPayeeName entity for Entity Framework Core. The
 * entity holds a payee's name and address, contact details, domestic and international bank
 * details, and a separate set of SEPA name and address fields, mostly as string columns. Each
 * property is bound to its column by a Column attribute and given a Display name equal to the
 * property name. Rows are identified by PayeeCode rather than by the integer id column. Two
 * navigation collections link a payee to recurring cashbook transactions and to cashbook
 * transaction lines.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using ZalreZa.OData.Company;
using ZalreZa.OData.Company.Models;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// Supplier/Customer details
    /// </summary>
    [Table("apname")]
    [PrimaryKey(nameof(PayeeCode))]
    public class CashbookPayeeName
    {

        /// <summary>
        /// The id column is mapped as a plain int and is not the key, so EF Core identifies and
        /// tracks payees only by PayeeCode.
        /// </summary>
        [Column("id"), Display(Name="RecordId")]
        public virtual int RecordId { get; set; }

        /// <summary>
        /// The creation and modification dates are non-nullable DateTime values, so a null in
        /// either column cannot be read into this entity.
        /// </summary>
        [Column("datecreated"), Display(Name="RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set; }

        [Column("datemodified"), Display(Name="RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [Column("state"), Display(Name="RecordStatus")]
        public virtual short RecordStatus { get; set; }

        /// <summary>
        /// Account No
        /// </summary>
        /// <value>string</value>
        [Column("an_payee"), Display(Name="PayeeCode")]
        [Key]
        public virtual string PayeeCode { get; set; }

        [Column("an_name"), Display(Name="Name")]
        public virtual string Name { get; set; }

        [Column("an_addr1"), Display(Name="AddressLine1")]
        public virtual string AddressLine1 { get; set; }

        [Column("an_addr2"), Display(Name="AddressLine2")]
        public virtual string AddressLine2 { get; set; }

        [Column("an_addr3"), Display(Name="AddressLine3")]
        public virtual string AddressLine3 { get; set; }

        [Column("an_addr4"), Display(Name="AddressLine4")]
        public virtual string AddressLine4 { get; set; }

        [Column("an_pstcode"), Display(Name="PostCode")]
        public virtual string PostCode { get; set; }

        [Column("an_teleno"), Display(Name="Telephone")]
        public virtual string Telephone { get; set; }

        [Column("an_faxno"), Display(Name="Facsimile")]
        public virtual string Facsimile { get; set; }

        [Column("an_contact"), Display(Name="Contact")]
        public virtual string Contact { get; set; }

        /// <summary>
        /// SortCode and AccountNo hold domestic bank details as strings, separate from the Bic and
        /// Iban pair further down.
        /// </summary>
        [Column("an_sort"), Display(Name="SortCode")]
        public virtual string SortCode { get; set; }

        [Column("an_number"), Display(Name="AccountNo")]
        public virtual string AccountNo { get; set; }

        /// <summary>
        /// The four key fields map an_key1 to an_key4 in order, and nothing in this class gives
        /// them a meaning.
        /// </summary>
        [Column("an_key1"), Display(Name="Key1Field")]
        public virtual string Key1Field { get; set; }

        [Column("an_key2"), Display(Name="Key2Field")]
        public virtual string Key2Field { get; set; }

        [Column("an_key3"), Display(Name="Key3Field")]
        public virtual string Key3Field { get; set; }

        [Column("an_key4"), Display(Name="Key4Field")]
        public virtual string Key4Field { get; set; }

        [Column("sq_memo"), Display(Name="Memo")]
        public virtual string Memo { get; set; }

        /// <summary>
        /// Payment Remittance Reference
        /// </summary>
        /// <value>string</value>
        [Column("an_atpycd"), Display(Name="BankReference")]
        public virtual string BankReference { get; set; }

        /// <summary>
        /// BACS Reference Roll
        /// </summary>
        /// <value>string</value>
        [Column("an_bsref"), Display(Name="RefRollNumber")]
        public virtual string RefRollNumber { get; set; }

        /// <summary>
        /// BacsReference reads the an_bsname column, while RefRollNumber above reads an_bsref.
        /// </summary>
        [Column("an_bsname"), Display(Name="BacsReference")]
        public virtual string BacsReference { get; set; }

        /// <summary>
        /// Bank identifier code
        /// </summary>
        /// <value>string</value>
        [Column("an_bic"), Display(Name="Bic")]
        public virtual string Bic { get; set; }

        [Column("an_iban"), Display(Name="Iban")]
        public virtual string Iban { get; set; }

        [Column("an_email"), Display(Name="PayeeEmail")]
        public virtual string PayeeEmail { get; set; }

        [Column("an_wwwpage"), Display(Name="PayeeWebSite")]
        public virtual string PayeeWebSite { get; set; }

        /// <summary>
        /// The SEPA name and address fields map their own an_sep columns, so they are stored and
        /// edited independently of Name, AddressLine1 to AddressLine4 and PostCode.
        /// </summary>
        [Column("an_sepayee"), Display(Name="SepaPayeeName")]
        public virtual string SepaPayeeName { get; set; }

        [Column("an_sepstnm"), Display(Name="StreetName")]
        public virtual string StreetName { get; set; }

        [Column("an_septown"), Display(Name="CityTown")]
        public virtual string CityTown { get; set; }

        [Column("an_seppstc"), Display(Name="SepaPostCode")]
        public virtual string SepaPostCode { get; set; }

        [Column("an_sepctry"), Display(Name="SepaCountryCode")]
        public virtual string SepaCountryCode { get; set; }

        /// <summary>
        /// The navigation collections are nullable and virtual. They stay null unless EF Core loads
        /// them, for example through Include, or a lazy-loading proxy fills them on first access if
        /// proxies are enabled.
        /// </summary>
        public virtual ICollection<CashbookRecurringTransaction>? CashbookRecurringTrans { get; set; }

        /// <summary>
        /// No foreign key attribute is declared for this collection, so the link to transaction
        /// lines relies on EF Core conventions or model configuration.
        /// </summary>
        public virtual ICollection<CashbookTransactionsLine>? CashbookTransactionsLines { get; set; }

    }
}
