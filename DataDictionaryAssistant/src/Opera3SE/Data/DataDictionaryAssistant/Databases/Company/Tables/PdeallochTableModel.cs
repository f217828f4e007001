using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables {
	/// <summary>
	/// Describes the pdealloch table in the Purchase Ledger module; its caption is abbreviated as
	/// it stands, and it is offered both in XRL and in Reporting Services.
	/// </summary>
	public class PdeallochTableModel : IDataDictionaryTable {
	
		private List<IDataDictionaryField> _fields;
		private IDataDictionaryDatabase _database = null;
		private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

		internal PdeallochTableModel(IDataDictionaryDatabase parentDatabase) {
			_database = parentDatabase;
		}

		/// <summary>
		/// Joins are appended without checks, so duplicates are kept and show up in every join view
		/// that matches them.
		/// </summary>
		internal void AddJoin(IDataDictionaryJoin join) {
			_joins.Add(join);
		}

		#region IDataDictionaryTable implementation

		IDataDictionaryDatabase IDataDictionaryTable.Database {
			get {
				return _database;
			}
		}
		
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins {
			get {
				return _joins;
			}
		}
		
		string IDataDictionaryTable.Module {
			get {
				return "Purchase Ledger";
			}
		}

		string IDataDictionaryTable.ModuleShortCode {
			get {
				return "P";
			}
		}
		
		string IDataDictionaryTable.Caption {
			get {
				return "Rectfd Allocations";
			}
		}
		
		string IDataDictionaryTable.TableName {
			get {
				return "pdealloch";
			}
		}

		bool IDataDictionaryTable.IsAvailableInXRL {
			get {
				return true;
			}
		}

		bool IDataDictionaryTable.IsAvailableInReportingServices {
			get {
				return true;
			}
		}

		/// <summary>
		/// Built once on first read; the fourteen fields keep the order in which they are added
		/// below, and later reads reuse that same list.
		/// </summary>
		public IReadOnlyCollection<IDataDictionaryField> Fields {
			get {
				if (_fields == null)
					InitialiseFieldList();

				return _fields.AsReadOnly();
			}
		}

		/// <summary>
		/// Every read builds a fresh filtered copy, so a caller holding an earlier result does not
		/// see joins added afterwards.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins {
			get {
				return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
			}
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins {
			get {
				return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
			}
		}

		#endregion
		
		#region Methods



		#endregion
		
		#region Database structure and initialisation
		
		/// <summary>
		/// Database column names such as PF_ALDATE or SQ_CRDATE are upper case, but each field is
		/// registered under a lower-case value, so lookups must use the lower-case names given
		/// here. The pf_remove column is an int in the database but is described as Bool, and
		/// pf_payflag is a float described as Double, so readers are expected to convert these
		/// values. The creation date column defaults to 1 Jan 1900 when no date is supplied, so a
		/// row can show that date instead of a null. Creation time is stored as eight characters of
		/// text, separate from the date, and both time and user default to an empty string.
		/// </summary>
		private void InitialiseFieldList() {
			_fields = new List<IDataDictionaryField>();


			//[DateCreated] [datetime] NOT NULL,
			//Value		= datecreated
			//Caption	= Date created
			//Comment	= Date created
			//Type		= Date Time
			_fields.Add(new DataDictionaryAssistantField(
					"datecreated", 
					"Date created", 
					"Date created", 
					FieldDataTypes.DateTime));

			//[DateModified] [datetime] NOT NULL,
			//Value		= datemodified
			//Caption	= Date modified
			//Comment	= Date modified
			//Type		= Date Time
			_fields.Add(new DataDictionaryAssistantField(
					"datemodified", 
					"Date modified", 
					"Date modified", 
					FieldDataTypes.DateTime));

			//[ID] [int] IDENTITY(1,1) NOT NULL,
			//Value		= id
			//Caption	= ID
			//Comment	= ID
			//Type		= Integer
			_fields.Add(new DataDictionaryAssistantField(
					"id", 
					"ID", 
					"ID", 
					FieldDataTypes.Integer));

			//[pf_account] [char](10) NOT NULL,
			//Value		= pf_account
			//Caption	= Account
			//Comment	= Account
			//Type		= Char
			//Size		= 10
			_fields.Add(new DataDictionaryAssistantField(
					"pf_account", 
					"Account", 
					"Account", 
					FieldDataTypes.String));

			//[PF_ALDATE] [datetime] NOT NULL,
			//Value		= pf_aldate
			//Caption	= Allocation Date
			//Comment	= Allocation Date
			//Type		= Date Time
			_fields.Add(new DataDictionaryAssistantField(
					"pf_aldate", 
					"Allocation Date", 
					"Allocation Date", 
					FieldDataTypes.DateTime));

			//[pf_comment] [char](70) NOT NULL,
			//Value		= pf_comment
			//Caption	= Comment
			//Comment	= Comment
			//Type		= Char
			//Size		= 70
			_fields.Add(new DataDictionaryAssistantField(
					"pf_comment", 
					"Comment", 
					"Comment", 
					FieldDataTypes.String));

			//[PF_PAYFLAG] [float] NOT NULL DEFAULT ((0)),
			//Value		= pf_payflag
			//Caption	= Allocation Payflag
			//Comment	= Allocation Payflag
			//Type		= Double
			_fields.Add(new DataDictionaryAssistantField(
					"pf_payflag", 
					"Allocation Payflag", 
					"Allocation Payflag", 
					FieldDataTypes.Double));

			//[pf_pnbal1] [float] NOT NULL DEFAULT ((0)),
			//Value		= pf_pnbal1
			//Caption	= Supplier Balance (Before)
			//Comment	= Supplier Balance (Before)
			//Type		= Double
			_fields.Add(new DataDictionaryAssistantField(
					"pf_pnbal1", 
					"Supplier Balance (Before)", 
					"Supplier Balance (Before)", 
					FieldDataTypes.Double));

			//[pf_pnbal2] [float] NOT NULL DEFAULT ((0)),
			//Value		= pf_pnbal2
			//Caption	= Supplier Balance (After)
			//Comment	= Supplier Balance (After)
			//Type		= Double
			_fields.Add(new DataDictionaryAssistantField(
					"pf_pnbal2", 
					"Supplier Balance (After)", 
					"Supplier Balance (After)", 
					FieldDataTypes.Double));

			//[pf_remove] [int] NOT NULL,
			//Value		= pf_remove
			//Caption	= Remove Transactions
			//Comment	= Remove Transactions
			//Type		= Boolean
			_fields.Add(new DataDictionaryAssistantField(
					"pf_remove", 
					"Remove Transactions", 
					"Remove Transactions", 
					FieldDataTypes.Bool));

			//[SQ_CRDATE] [datetime] NOT NULL DEFAULT ('01 JAN 1900'),
			//Value		= sq_crdate
			//Caption	= Creation Date
			//Comment	= Creation Date
			//Type		= Date Time
			_fields.Add(new DataDictionaryAssistantField(
					"sq_crdate", 
					"Creation Date", 
					"Creation Date", 
					FieldDataTypes.DateTime));

			//[SQ_CRTIME] [char](8) NOT NULL DEFAULT (''),
			//Value		= sq_crtime
			//Caption	= Creation Time
			//Comment	= Creation Time
			//Type		= Char
			//Size		= 8
			_fields.Add(new DataDictionaryAssistantField(
					"sq_crtime", 
					"Creation Time", 
					"Creation Time", 
					FieldDataTypes.String));

			//[SQ_CRUSER] [char](8) NOT NULL DEFAULT (''),
			//Value		= sq_cruser
			//Caption	= Creation User
			//Comment	= Creation User
			//Type		= Char
			//Size		= 8
			_fields.Add(new DataDictionaryAssistantField(
					"sq_cruser", 
					"Creation User", 
					"Creation User", 
					FieldDataTypes.String));

			//[State] [int] NOT NULL,
			//Value		= state
			//Caption	= State
			//Comment	= State
			//Type		= State
			_fields.Add(new DataDictionaryAssistantField(
					"state", 
					"State", 
					"State", 
					FieldDataTypes.State));

		}


		#endregion
	}
}
