/*
 * Maps table dmcontfld to an Entity Framework Core entity whose row describes a set of
 * user-defined fields, with one numbered column group per field. Fields 1 to 8 each have a
 * caption, type, mandatory flag, length, decimals, history-update flag and lookup values, while
 * fields 9 to 28 have a caption only. The row also carries the shared record columns (id, creation
 * and modification dates, state) and a record type string. The class has no navigations and no
 * logic, so code that reads a field definition must pick the numbered property itself.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// Both the PrimaryKey attribute and Key on RecordId name it as the key, so keep the two in
    /// agreement if the key changes.
    /// </summary>
    [Table("dmcontfld")]
    [PrimaryKey("RecordId")]
    public class CRMUserDefinedField
    {
        /// <summary>
        /// Column id backs RecordId. The Display name on every property here repeats the property
        /// name, so renaming a property without its Display name makes the two differ.
        /// </summary>
        [Column("id")]
        [Key]
        [Display(Name = "RecordId")]
        public virtual int RecordId { get; set; }
        /// <summary>
        /// Both record dates are non-nullable DateTime, so a NULL in datecreated or datemodified
        /// throws when EF Core materializes the row. A new entity left unset carries
        /// DateTime.MinValue.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set; }
        [Column("datemodified")]
        [Display(Name = "RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        /// <summary>
        /// State is held in a short, so only values from -32768 to 32767 fit.
        /// </summary>
        [Column("state")]
        [Display(Name = "RecordStatus")]
        public virtual short RecordStatus { get; set; }
        /// <summary>
        /// Field 1's five definition columns share the prefix f1. Its history flag and lookup
        /// values sit further down as f1updhist and f1lookup, so one field's full definition spans
        /// three places in this class.
        /// </summary>
        [Column("f1capt")]
        [Display(Name = "Field1Caption")]
        public virtual string Field1Caption { get; set; }
        /// <summary>
        /// The type is a free string, and nothing in this class limits which values it may hold.
        /// </summary>
        [Column("f1type")]
        [Display(Name = "Field1Type")]
        public virtual string Field1Type { get; set; }
        /// <summary>
        /// This is a nullable bool, so the mandatory flag has three states: true, false and NULL,
        /// and code reading it must handle NULL apart from false.
        /// </summary>
        [Column("f1mand")]
        [Display(Name = "Field1Mandatory")]
        public virtual bool? Field1Mandatory { get; set; }
        /// <summary>
        /// Length and decimals are nullable decimal rather than int, so code converting them to a
        /// count must handle NULL and fractional values.
        /// </summary>
        [Column("f1len")]
        [Display(Name = "Field1Length")]
        public virtual decimal? Field1Length { get; set; }
        [Column("f1dec")]
        [Display(Name = "Field1Decimals")]
        public virtual decimal? Field1Decimals { get; set; }
        /// <summary>
        /// Fields 2 to 8 repeat field 1's pattern, with the digit in each column prefix matching
        /// the property number; for example, f2len backs Field2Length.
        /// </summary>
        [Column("f2capt")]
        [Display(Name = "Field2Caption")]
        public virtual string Field2Caption { get; set; }
        [Column("f2type")]
        [Display(Name = "Field2Type")]
        public virtual string Field2Type { get; set; }
        [Column("f2mand")]
        [Display(Name = "Field2Mandatory")]
        public virtual bool? Field2Mandatory { get; set; }
        [Column("f2len")]
        [Display(Name = "Field2Length")]
        public virtual decimal? Field2Length { get; set; }
        [Column("f2dec")]
        [Display(Name = "Field2Decimals")]
        public virtual decimal? Field2Decimals { get; set; }
        [Column("f3capt")]
        [Display(Name = "Field3Caption")]
        public virtual string Field3Caption { get; set; }
        [Column("f3type")]
        [Display(Name = "Field3Type")]
        public virtual string Field3Type { get; set; }
        [Column("f3mand")]
        [Display(Name = "Field3Mandatory")]
        public virtual bool? Field3Mandatory { get; set; }
        [Column("f3len")]
        [Display(Name = "Field3Length")]
        public virtual decimal? Field3Length { get; set; }
        [Column("f3dec")]
        [Display(Name = "Field3Decimals")]
        public virtual decimal? Field3Decimals { get; set; }
        [Column("f4capt")]
        [Display(Name = "Field4Caption")]
        public virtual string Field4Caption { get; set; }
        [Column("f4type")]
        [Display(Name = "Field4Type")]
        public virtual string Field4Type { get; set; }
        [Column("f4mand")]
        [Display(Name = "Field4Mandatory")]
        public virtual bool? Field4Mandatory { get; set; }
        [Column("f4len")]
        [Display(Name = "Field4Length")]
        public virtual decimal? Field4Length { get; set; }
        [Column("f4dec")]
        [Display(Name = "Field4Decimals")]
        public virtual decimal? Field4Decimals { get; set; }
        [Column("f5capt")]
        [Display(Name = "Field5Caption")]
        public virtual string Field5Caption { get; set; }
        [Column("f5type")]
        [Display(Name = "Field5Type")]
        public virtual string Field5Type { get; set; }
        [Column("f5mand")]
        [Display(Name = "Field5Mandatory")]
        public virtual bool? Field5Mandatory { get; set; }
        [Column("f5len")]
        [Display(Name = "Field5Length")]
        public virtual decimal? Field5Length { get; set; }
        /// <summary>
        /// Field 5's decimals property and its Display name are spelled Field5Deciimals while the
        /// column is f5dec, so code and queries must use that spelling; a name built as
        /// Field5Decimals finds no property.
        /// </summary>
        [Column("f5dec")]
        [Display(Name = "Field5Deciimals")]
        public virtual decimal? Field5Deciimals { get; set; }
        [Column("f6capt")]
        [Display(Name = "Field6Caption")]
        public virtual string Field6Caption { get; set; }
        [Column("f6type")]
        [Display(Name = "Field6Type")]
        public virtual string Field6Type { get; set; }
        [Column("f6mand")]
        [Display(Name = "Field6Mandatory")]
        public virtual bool? Field6Mandatory { get; set; }
        [Column("f6len")]
        [Display(Name = "Field6Length")]
        public virtual decimal? Field6Length { get; set; }
        [Column("f6dec")]
        [Display(Name = "Field6Decimals")]
        public virtual decimal? Field6Decimals { get; set; }
        [Column("f7capt")]
        [Display(Name = "Field7Caption")]
        public virtual string Field7Caption { get; set; }
        [Column("f7type")]
        [Display(Name = "Field7Type")]
        public virtual string Field7Type { get; set; }
        [Column("f7mand")]
        [Display(Name = "Field7Mandatory")]
        public virtual bool? Field7Mandatory { get; set; }
        [Column("f7len")]
        [Display(Name = "Field7Length")]
        public virtual decimal? Field7Length { get; set; }
        [Column("f7dec")]
        [Display(Name = "Field7Decimals")]
        public virtual decimal? Field7Decimals { get; set; }
        [Column("f8capt")]
        [Display(Name = "Field8Caption")]
        public virtual string Field8Caption { get; set; }
        [Column("f8type")]
        [Display(Name = "Field8Type")]
        public virtual string Field8Type { get; set; }
        [Column("f8mand")]
        [Display(Name = "Field8Mandatory")]
        public virtual bool? Field8Mandatory { get; set; }
        [Column("f8len")]
        [Display(Name = "Field8Length")]
        public virtual decimal? Field8Length { get; set; }
        [Column("f8dec")]
        [Display(Name = "Field8Decimals")]
        public virtual decimal? Field8Decimals { get; set; }
        /// <summary>
        /// From field 9 on only a caption column exists, so fields 9 to 28 have no stored type,
        /// mandatory flag, length, decimals, history flag or lookup values in this row.
        /// </summary>
        [Column("f9capt")]
        [Display(Name = "Field9Caption")]
        public virtual string Field9Caption { get; set; }
        [Column("f10capt")]
        [Display(Name = "Field10Caption")]
        public virtual string Field10Caption { get; set; }
        [Column("f11capt")]
        [Display(Name = "Field11Caption")]
        public virtual string Field11Caption { get; set; }
        [Column("f12capt")]
        [Display(Name = "Field12Caption")]
        public virtual string Field12Caption { get; set; }
        [Column("f13capt")]
        [Display(Name = "Field13Caption")]
        public virtual string Field13Caption { get; set; }
        [Column("f14capt")]
        [Display(Name = "Field14Caption")]
        public virtual string Field14Caption { get; set; }
        [Column("f15capt")]
        [Display(Name = "Field15Caption")]
        public virtual string Field15Caption { get; set; }
        [Column("f16capt")]
        [Display(Name = "Field16Caption")]
        public virtual string Field16Caption { get; set; }
        [Column("f17capt")]
        [Display(Name = "Field17Caption")]
        public virtual string Field17Caption { get; set; }
        [Column("f18capt")]
        [Display(Name = "Field18Caption")]
        public virtual string Field18Caption { get; set; }
        [Column("f19capt")]
        [Display(Name = "Field19Caption")]
        public virtual string Field19Caption { get; set; }
        /// <summary>
        /// Captions continue in the same f{n}capt pattern up to f28capt, and these 28 captions are
        /// the full set of numbered captions this class maps.
        /// </summary>
        [Column("f20capt")]
        [Display(Name = "Field20Caption")]
        public virtual string Field20Caption { get; set; }
        [Column("f21capt")]
        [Display(Name = "Field21Caption")]
        public virtual string Field21Caption { get; set; }
        [Column("f22capt")]
        [Display(Name = "Field22Caption")]
        public virtual string Field22Caption { get; set; }
        [Column("f23capt")]
        [Display(Name = "Field23Caption")]
        public virtual string Field23Caption { get; set; }
        [Column("f24capt")]
        [Display(Name = "Field24Caption")]
        public virtual string Field24Caption { get; set; }
        [Column("f25capt")]
        [Display(Name = "Field25Caption")]
        public virtual string Field25Caption { get; set; }
        [Column("f26capt")]
        [Display(Name = "Field26Caption")]
        public virtual string Field26Caption { get; set; }
        [Column("f27capt")]
        [Display(Name = "Field27Caption")]
        public virtual string Field27Caption { get; set; }
        [Column("f28capt")]
        [Display(Name = "Field28Caption")]
        public virtual string Field28Caption { get; set; }
        /// <summary>
        /// History-update flags exist only for fields 1 to 8, one nullable bool each, mapped to
        /// f1updhist through f8updhist. As with the mandatory flag, NULL is a third state.
        /// </summary>
        [Column("f1updhist")]
        [Display(Name = "Field1HistoryUpdate")]
        public virtual bool? Field1HistoryUpdate { get; set; }
        [Column("f2updhist")]
        [Display(Name = "Field2HistoryUpdate")]
        public virtual bool? Field2HistoryUpdate { get; set; }
        [Column("f3updhist")]
        [Display(Name = "Field3HistoryUpdate")]
        public virtual bool? Field3HistoryUpdate { get; set; }
        [Column("f4updhist")]
        [Display(Name = "Field4HistoryUpdate")]
        public virtual bool? Field4HistoryUpdate { get; set; }
        [Column("f5updhist")]
        [Display(Name = "Field5HistoryUpdate")]
        public virtual bool? Field5HistoryUpdate { get; set; }
        [Column("f6updhist")]
        [Display(Name = "Field6HistoryUpdate")]
        public virtual bool? Field6HistoryUpdate { get; set; }
        [Column("f7updhist")]
        [Display(Name = "Field7HistoryUpdate")]
        public virtual bool? Field7HistoryUpdate { get; set; }
        [Column("f8updhist")]
        [Display(Name = "Field8HistoryUpdate")]
        public virtual bool? Field8HistoryUpdate { get; set; }
        /// <summary>
        /// Recordtype maps column recordtype as a plain string, and no other member here refers to
        /// it.
        /// </summary>
        [Column("recordtype")]
        [Display(Name = "Recordtype")]
        public virtual string Recordtype { get; set; }
        /// <summary>
        /// Lookup values are stored as one string per field, for fields 1 to 8 only. This class
        /// does not split or check them, so any list format is up to the code that reads them.
        /// </summary>
        [Column("f1lookup")]
        [Display(Name = "Field1LookupValues")]
        public virtual string Field1LookupValues { get; set; }
        [Column("f2lookup")]
        [Display(Name = "Field2LookupValues")]
        public virtual string Field2LookupValues { get; set; }
        [Column("f3lookup")]
        [Display(Name = "Field3LookupValues")]
        public virtual string Field3LookupValues { get; set; }
        [Column("f4lookup")]
        [Display(Name = "Field4LookupValues")]
        public virtual string Field4LookupValues { get; set; }
        [Column("f5lookup")]
        [Display(Name = "Field5LookupValues")]
        public virtual string Field5LookupValues { get; set; }
        [Column("f6lookup")]
        [Display(Name = "Field6LookupValues")]
        public virtual string Field6LookupValues { get; set; }
        [Column("f7lookup")]
        [Display(Name = "Field7LookupValues")]
        public virtual string Field7LookupValues { get; set; }
        /// <summary>
        /// Field8LookupValues is the last mapped column, and field 8 is the highest-numbered field
        /// with a full definition across all seven column kinds.
        /// </summary>
        [Column("f8lookup")]
        [Display(Name = "Field8LookupValues")]
        public virtual string Field8LookupValues { get; set; }
    }
}
