using System;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace ZalreZa.OData.Company.Models;

/// <summary>
///CRM Remote Laptop Options
///Database Table Name [dmlaptopcf]
///Configuration table for storing information about how to connect a Laptop running Opera 3 to the main Opera system whether LAN or WAN.
///Paths to the main OPERA 3 files.
///EXE file for performing data updates between a Laptop and the main Opera system.
///Used by the OPERA 3 CRM Module.
///Software Name: Currently "Opera 3"
///Version      : Currently "Version 1.0"
/// </summary>
[Table("dmlaptopcf")]
[PrimaryKey("RecordId")]
public class CRMRemoteLaptopOption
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
	///Description		: Path to Opera II company data files on your HOME office network.
	///Maximum Length	: 500
	///Field Type		: (short) Memo
	/// </summary>
	[Column("compdata")][Display(Name ="PathToServerCompanyData")]
	public virtual string? PathToServerCompanyData {get; set;} 

	/// <summary >
	///Maximum Length	: 500
	///Field Type		: (short) Memo
	/// </summary>
	[Column("system")][Display(Name ="PathToServerSystem")]
	public virtual string? PathToServerSystem {get; set;} 

	/// <summary >
	///Description		: Has the downloads been downloaded to the laptop from the main Opera system? if true then show a message when starting Opera: Your database has been refreshed from the main Opera system so you can go ahead and use the CRM.
	///Maximum Length	: 1
	///Field Type		: (short) Logical
	/// </summary>
	[Column("downloaded")][Display(Name ="DownloadedFlag")]
	public virtual bool? DownloadedFlag {get; set;} 

	/// <summary >
	///Description		: internal use only
	///Maximum Length	: 30
	///Field Type		: (short) Character
	/// </summary>
	[Column("sessionid")][Display(Name ="UniqueSessionId")]
	public virtual string? UniqueSessionId {get; set;} 

	/// <summary >
	///Description		: Along with OperaIiSystem field, this field and the OperaIiSystem field is a purely convenience thing and is not really required because it is a duplication of the CompData field which is where the OPERA 2 data is to be downloaded to and uploaded from. 
   //However, OPERA 2 programs do not support the writing of extra information to the main Opera DBF files and also during the process of downloading, some things may not yet be in the laptops database to show what and where other things are.  
	///Maximum Length	: 500
	///Field Type		: (short) Memo
	/// </summary>
	[Column("operadata")][Display(Name ="PathToServerOperaIiData")]
	public virtual string? PathToServerOperaIiData {get; set;} 

	/// <summary >
	///Description		: Along with OperaIiData field above and CompData field above, this field and the OperaIiData field is a purely convenience thing and is not really required because it is a duplication of the ElsSys field in the ELSSYS.DBF file. 
   //However, OPERA 2 programs do not support the writing of extra information to the main Opera DBF files and also during the process of downloading, some things may not yet be in the laptops database to show what and where other things are data.  
	///Maximum Length	: 500
	///Field Type		: (short) Memo
	/// </summary>
	[Column("operasys")][Display(Name ="PathToServerOperaIiSystem")]
	public virtual string? PathToServerOperaIiSystem {get; set;} 

	/// <summary >
	///Description		: Used by the download/upload EXE file which is used to download information about contacts on the main Opera system and to upload information in Completed Work records and Remote Sales/InSales records on the Laptop.
   //Value of .T. = Have pending changes which need to be buploaded to the main Opera system.
   //Value of .F. = No changes to upload to the main Opera system.
   //DEPRECATED due to SQL transition which has been tried but still at the very early stages leaving DBFs as the live downloadable database for the time being
	///Maximum Length	: 1
	///Field Type		: (short) Logical
	/// </summary>
	[Column("changes")][Display(Name ="ChangesFlag")]
	public virtual bool? ChangesFlag {get; set;} 

	/// <summary >
	///Description		: Used by the download/upload EXE file which is used to download information about contacts on the main Opera system and to upload information in Completed Work records and Remote Sales/InSales records on the Laptop.
   //Value of .T. = Check the Job Sheet Log to see what Job Sheets have been printed in the client office so the engineer knows which ones have already been printed.
   //Value of .F. = Do not check the Job Sheet Log.
	///Maximum Length	: 1
	///Field Type		: (short) Logical
	/// </summary>
	[Column("dltasklist")][Display(Name ="DownloadTaskList")]
	public virtual bool? DownloadTaskList {get; set;} 

	/// <summary >
	///Description		: Used by the download/upload EXE file which is used to download information about contacts on the main Opera system and to upload information in Completed Work records and Remote Sales/InSales records on the Laptop.

   //Value of .T. = Download events attachments.
   //Value of .F. = Do not download events attachments.
	///Maximum Length	: 1
	///Field Type		: (short) Logical
	/// </summary>
	[Column("dlattach")][Display(Name ="DownloadAttachments")]
	public virtual bool? DownloadAttachments {get; set;} 

	/// <summary >
	///Description		: Used by the download/upload EXE file which is used to download information about contacts on the main Opera system and to upload information in Completed Work records and Remote Sales/InSales records on the Laptop.

   //Path for Visual FoxPro Control files.  
	///Maximum Length	: 500
	///Field Type		: (short) Memo
	/// </summary>
	[Column("servervfp")][Display(Name ="PathToServerVfp")]
	public virtual string? PathToServerVfp {get; set;} 

	/// <summary >
	///Description		: Used by the download/upload EXE file which is used to download information about contacts on the main Opera system and to upload information in Completed Work records and Remote Sales/InSales records on the Laptop.

   //This is the value of the CHECKSUM command in Visual FoxPro run against the Table Design file of the main Opera system and the Index Design file of the main Opera system.
   //Both files are held just like program code, they tell FoxPro what the table looks like.
   //The checksum value is stored by the download/upload EXE program so that it knows if the main Opera system User has updated the main system.
   //They would be updated by the CRM Module if a new version of Visual FoxPro code contained new indexes and the new index or new table appear in the downloaded .dbf tables in the Laptops database.
   //EXAMPLE:
   //{R0=6468 R1=23545 R1=26252 R3=39379 R4=47353 R5=58746 R6=5769 R7=7382 R8=8388 R9=2411}
	///Maximum Length	: 1000
	///Field Type		: (short) Character
	/// </summary>
	[Column("checksum")][Display(Name ="ChecksumValue")]
	public virtual string? ChecksumValue {get; set;} 

	/// <summary >
	///Description		: Used by the download/upload EXE file which is used to download information about contacts on the main Opera system and to upload information in Completed Work records and Remote Sales/InSales records on the Laptop.
   //Value of .T. = Download ALL contacts from the main Opera database to the Laptops Visual FoxPro database.  
   //This value would be set to .T. when a problem occurs whereby for some reason a contact has been deleted from the main Opera database and because the records are soft-deleted from the laptops database, the contact still appears as active in the Laptops database. 
   //Consequently a work order or sale could be entered for the contact. 
   //Because the Laptop cannot report the existence of a Work Order or a sale for the customer against the main Opera database because that contact no longer exists, 
   //the work order or sale on the laptop will never get inserted into the main database even though it remains in the to upload pending merge table on the laptop. 
   //Value of .F. = Only download contacts which have been selected by the SQL of the Contact Selection field.
	///Maximum Length	: 1
	///Field Type		: (short) Logical
	/// </summary>
	[Column("dlallcont")][Display(Name ="DownloadAllContacts")]
	public virtual bool? DownloadAllContacts {get; set;} 

	/// <summary >
	///Description		: 
   //Value of .T. = Only download the latest contact additions and modifications since last download to avoid having to wait for a full download of all contacts each time.
   //Value of .F. = Do not download.
   //This is due to the fact that downloading the full set of contacts can sometimes take a long time on a slow network.
   //Syntax Example:  <datatime> + "+05:00"
	///Maximum Length	: 19
	///Field Type		: (short) Character
	/// </summary>
	[Column("lastupdate")][Display(Name ="LastestContactUpdate")]
	public virtual DateTime? LastestContactUpdate {get; set;} 

	/// <summary >
	///Description		: 
   //Example:  acname like 'CL%'
   //Used to determine which companies are to be downloaded and merged on to the laptop.
   //Used by the GUp.exe which downloads information about companies and contacts.
	///Maximum Length	: 255
	///Field Type		: (short) Character
	/// </summary>
	[Column("compcrit")][Display(Name ="CompanySelectionCriteria")]
	public virtual string? CompanySelectionCriteria {get; set;} 

	/// <summary >
	///Description		: 
   //Example: compcode like 'CL%'
   //Used to determine which contacts for companies in the above field are to be downloaded and merged on to the laptop.
   //Used by the GUp.exe which downloads information about companies and contacts.
	///Maximum Length	: 255
	///Field Type		: (short) Character
	/// </summary>
	[Column("contcrit")][Display(Name ="ContactSelectionCriteria")]
	public virtual string? ContactSelectionCriteria {get; set;} 

	/// <summary >
	///Description		: Used by the GUp.exe program.
	///Maximum Length	: 1
	///Field Type		: (short) Logical
	/// </summary>
	[Column("attachdt")][Display(Name ="CheckAttachmentDateTime")]
	public virtual bool? CheckAttachmentDateTime {get; set;}
}
