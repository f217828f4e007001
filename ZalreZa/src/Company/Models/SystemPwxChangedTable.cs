/*
 * Maps table zwximt to an entity keyed by the integer id column. Each row records a
 * PwxChangeRequestId together with a table name, the name of a key field in that table and that
 * field's value, all as strings, plus a creation date and time. It has no navigation properties,
 * so the named row can only be found by the caller building a lookup from these strings.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models;



[Table("zwximt")]
[PrimaryKey(nameof(RecordId))]
public class SystemPwxChangedTable
{

	[Column("id")]
	[Key]
	[Display(Name="RecordId")]
	public virtual int RecordId
	{
		get;
		set;
	}

	[Column("datecreated")]
	[Display(Name="RecordCreationDate")]
	public virtual DateTime RecordCreationDate
	{
		get;
		set;
	}

	[Column("datemodified")]
	[Display(Name="RecordLastModifiedDate")]
	public virtual DateTime RecordLastModifiedDate
	{
		get;
		set;
	}

	[Column("state")]
	[Display(Name="RecordStatus")]
	public virtual short RecordStatus
	{
		get;
		set;
	}

	[Column("zt_pwxcrid")]
	[Display(Name="PwxChangeRequestId")]
	public virtual string? PwxChangeRequestId
	{
		get;
		set;
	}

	[Column("zt_o3table")]
	[Display(Name="Opera3TableName")]
	public virtual string? Opera3TableName
	{
		get;
		set;
	}

	[Column("zt_keyfld")]
	[Display(Name="Opera3TableKeyField")]
	public virtual string? Opera3TableKeyField
	{
		get;
		set;
	}

	/// <summary>
	/// Stored as text whatever the type of the key field it names, so the reader must convert it
	/// before comparing it with typed keys.
	/// </summary>
	[Column("zt_keyval")]
	[Display(Name="Opera3KeyFieldValue")]
	public virtual string? Opera3KeyFieldValue
	{
		get;
		set;
	}

	/// <summary>
	/// The date is a nullable DateTime while the time is a separate string column, so ordering by
	/// full creation moment needs both values.
	/// </summary>
	[Column("sq_crdate")]
	[Display(Name="CreationDate")]
	public virtual DateTime? CreationDate
	{
		get;
		set;
	}

	[Column("sq_crtime")]
	[Display(Name="CreationTime")]
	public virtual string? CreationTime
	{
		get;
		set;
	}

}
