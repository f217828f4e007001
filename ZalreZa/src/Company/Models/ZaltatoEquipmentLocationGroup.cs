using System;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace ZalreZa.OData.Company.Models;

/// <summary>
///Equipment Location Group
///Database Table Name [dmlocgrp]
///Software Name: Currently "Opera 3"
///Version      : Currently "Version 1.0"
/// </summary>
[Table("dmlocgrp")]
[PrimaryKey("RecordId")]
public class ZaltatoEquipmentLocationGroup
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
	///Description		: Location code
	///Maximum Length	: 5
	///Field Type		: (short) Character
	/// </summary>
	[Column("code")][Display(Name ="dmlocgrpCode")]
	public virtual string? dmlocgrpCode {get; set;} 

	/// <summary >
	///Description		: Description
	///Maximum Length	: 40
	///Field Type		: (short) Character
	/// </summary>
	[Column("descript")][Display(Name ="dmlocgrpDescription")]
	public virtual string? dmlocgrpDescription {get; set;}
}
