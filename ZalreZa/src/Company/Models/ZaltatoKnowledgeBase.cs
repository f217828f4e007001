using System;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace ZalreZa.OData.Company.Models;

/// <summary>
///Knowledge Base
///Database Table Name [dmknowl]
///Normalised table for storing Knowledge Base articles
///Notes such as "is this customer is a spammer or do not do business with this customer or a warning about a customer".
///Alternatively the notes may be technical notes about a product or an HTML document.
///Notes plain text column overwritten or cleared whenever a new Notes Rich Text record is saved.
///Topic type notes enable to user to find notes related to a particular customer, product (eg. Hewlett Packard printing paper) or project.
///Software Name: Currently "Opera 3"
///Version      : Currently "Version 1.0"
/// </summary>
[Table("dmknowl")]
[PrimaryKey("RecordId")]
public class ZaltatoKnowledgeBase
{
	/// <summary >
	///Description		: Opera Universal Reference
	///Maximum Length	: 4
	///Field Type		: (short) AutoIncrement
	///Indexed	: (short) Id
	/// </summary>
	[Column("id")][Display(Name ="RecordId")][Key]
	public virtual int RecordId {get; set;} 

	/// <summary >
	///Description		: Opera Universal Reference
	///Maximum Length	: 4
	///Field Type		: (short) BaseDate
	/// </summary>
	[Column("datecreated")][Display(Name ="RecordCreationDate")]
	public virtual DateTime RecordCreationDate {get; set;} 

	/// <summary >
	///Description		: Opera Universal Reference
	///Maximum Length	: 4
	///Field Type		: (short) BaseDate
	/// </summary>
	[Column("datemodified")][Display(Name ="RecordLastModifiedDate")]
	public virtual DateTime RecordLastModifiedDate {get; set;} 

	/// <summary >
	///Description		: Opera Universal Reference
	///Maximum Length	: 2
	///Field Type		: (short) Numeric
	/// </summary>
	[Column("state")][Display(Name ="RecordStatus")]
	public virtual short RecordStatus {get; set;} 

	/// <summary >
	///Description		: ID of item in Opera file if the Category is \"Stock\"
	///Maximum Length	: 4
	///Field Type		: (short) Numeric
	/// </summary>
	[Column("knowlid")][Display(Name ="dmknowlItem")]
	public virtual int? dmknowlItem {get; set;} 

	/// <summary >
	///Description		: ID of item in HelpDesk table.  References the HelpId field in the HelpDesk file, which is a field of type Integer AutoInc.
	///Maximum Length	: 4
	///Field Type		: (short) Integer
	/// </summary>
	[Column("helpid")][Display(Name ="dmknowlHelpdeskId")]
	public virtual int? dmknowlHelpdeskId {get; set;} 

	/// <summary >
	///Description		: Stock Reference which is related to a dmalert_MUDU type of category:- \"Version Notes\", \"Production Note\" etc.
	///Maximum Length	: 30
	///Field Type		: (short) String
	/// </summary>
	[Column("pstk")][Display(Name ="dmknowlStockReference")]
	public virtual string? dmknowlStockReference {get; set;} 

	/// <summary >
	///Description		: The topic of these notes:- \"Is this Customer a spammer\", \"Fault with printing paper\" or \"Consumables record\"
	///Maximum Length	: 30
	///Field Type		: (short) String
	/// </summary>
	[Column("knowltype")][Display(Name ="Type")]
	public virtual string Type {get; set;} 

	/// <summary >
	///Description		: Brief summary of the notes.
	///Maximum Length	: 1000
	///Field Type		: (short) Memo
	/// </summary>
	[Column("knowldesc")][Display(Name ="dmknowlDescription")]
	public virtual string? dmknowlDescription {get; set;} 

	/// <summary >
	///Description		: Text in the notes overwritten whenever notes saved or cleared
	///Maximum Length	: 1000
	///Field Type		: (short) Memo
	/// </summary>
	[Column("knowlnotes")][Display(Name ="dmknowlNotesPlainText")]
	public virtual string? dmknowlNotesPlainText {get; set;} 

	/// <summary >
	///Description		: Word tags by which to locate the notes. Examples are \"FAULT-PRINTING-PAPER\", \"PRINTING-PAPER-FAULT\", \"HP-PRINTING-PAPER-FAULT\" or \"FAULT-HP-PRINTING-PAPER\" so that the user is able to search for MULTIPLE KEYWORDS.
	///Maximum Length	: 1000
	///Field Type		: (short) Memo
	/// </summary>
	[Column("keywords")][Display(Name ="KeyWords")]
	public virtual string? KeyWords {get; set;} 

	/// <summary >
	///Description		: Date that record was last updated.
	///Maximum Length	: 4
	///Field Type		: (short) Date
	/// </summary>
	[Column("lastedit")][Display(Name ="LastEdited")]
	public virtual DateTime? LastEdited {get; set;} 

	/// <summary >
	///Description		: Foreign key (FK) Id of user who created the notes record. References the InternalUserId field in the SyUser file.
	///Maximum Length	: 4
	///Field Type		: (short) Integer
	/// </summary>
	[Column("createdid")][Display(Name ="dmknowlCreatedId")]
	public virtual int? dmknowlCreatedId {get; set;} 

	/// <summary >
	///Maximum Length	: 4
	///Field Type		: (short) Integer
	/// </summary>
	[Column("changedid")][Display(Name ="ChangedId")]
	public virtual int? ChangedId {get; set;} 

	/// <summary >
	///Maximum Length	: 4
	///Field Type		: (short) Integer
	/// </summary>
	[Column("eregid")][Display(Name ="dmknowlEquipmentId")]
	public virtual int? dmknowlEquipmentId {get; set;} 

	/// <summary >
	///Description		: Version 3.2 - This field containing the richly formatted notes text.  The reason for changing the field properties from Memo Binary to Memo is because MemoBinary fields can neither be indexed nor set as primary keys in Visual FoxPro.
	///Maximum Length	: 1000
	///Field Type		: (short) Memo
	/// </summary>
	[Column("knowlrtf")][Display(Name ="NotesRtf")]
	public virtual string? NotesRtf {get; set;}
}
