/*
 * Describes the "wcontacts" employee contacts table to the data dictionary: its fixed captions,
 * module and availability flags, its fields and the joins that touch it. The parent database is
 * set once at construction, and joins arrive afterwards through AddJoin. The field list is not
 * built until Fields is first read. Joins, ParentJoins and ChildJoins all read the same join list,
 * so every join added before one of these properties is read is visible to that read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
	/// <summary>
	/// Most members are explicit interface implementations, so they can only be reached through an
	/// IDataDictionaryTable reference; Fields is the only public property.
	/// </summary>
	public class WcontactsTableModel : IDataDictionaryTable
	{

		//  Data declarations
		private List<IDataDictionaryField> _fields;


		//  Database object from which this is a child
		private IDataDictionaryDatabase _database = null;

		//  Joins to this table
		private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();


		//  Object constructor
		internal WcontactsTableModel(
			IDataDictionaryDatabase parentDatabase
			)
			{
				//  Store the parent database
				_database = parentDatabase;
			}

		//  Method to add a join to the join collection
		internal void AddJoin(
			IDataDictionaryJoin join
			)
			{
				//  Add the join
				_joins.Add(join);
			}


		//  Properties

		IDataDictionaryDatabase IDataDictionaryTable.Database
			{
				get
				{
					return _database;
				}
			}

		/// <summary>
		/// Returns the live join list rather than a copy, so joins added later through AddJoin show
		/// up in a collection already handed out.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
			{
				get
				{
					return _joins;
				}
			}

		/// <summary>
		/// Module, caption and table name are fixed literals; every instance of this class reports
		/// the same values.
		/// </summary>
		string IDataDictionaryTable.Module
			{
				get
				{
					return "Email Payslips";
				}
			}

		string IDataDictionaryTable.ModuleShortCode
			{
				get
				{
					return "*";
				}
			}

		string IDataDictionaryTable.Caption
			{
				get
				{
					return "Employee Contacts";
				}
			}

		string IDataDictionaryTable.TableName
			{
				get
				{
					return "wcontacts";
				}
			}

		bool IDataDictionaryTable.IsAvailableInXRL
			{
				get
				{
					return true;
				}
			}

		bool IDataDictionaryTable.IsAvailableInReportingServices
			{
				get
				{
					return true;
				}
			}

		/// <summary>
		/// On the first read, InitialiseFieldList builds the list. Later reads reuse it and wrap it
		/// in a new read-only view each time, so callers cannot add or remove fields.
		/// </summary>
		public IReadOnlyCollection<IDataDictionaryField> Fields
			{
				get
				{
					//  Check to see if the field collection is initialised
					if (_fields == null)
						InitialiseFieldList();

					//  Return the field list
					return _fields.AsReadOnly();
				}
			}

		/// <summary>
		/// Picks the joins whose ChildTable is this exact instance, by reference. The result is a
		/// new snapshot list, so joins added afterwards do not appear in it.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
			{
				get
				{
					return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
				}
			}

		/// <summary>
		/// The mirror of ParentJoins, matching on ParentTable. A stored join that names this
		/// instance on neither side appears in neither property.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
			{
				get
				{
					return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
				}
			}


		//  Method to initialise the field collection
		private void InitialiseFieldList()
			{
				//  Initialise the collection
				_fields = new List<IDataDictionaryField>();

				//  Add fields
				_fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
				// Fields are added in ascending name order, and Fields returns them in the order
				// they are added here.
				_fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
				_fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Long));
				_fields.Add(new DataDictionaryAssistantField("pwxid", "PWX Unique ID", "PWX Unique ID", FieldDataTypes.Text));
				// "state" is the only Long64 field, while "id" is Long; keep these types in step
				// with the stored column widths when editing.
				_fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Long64));
				_fields.Add(new DataDictionaryAssistantField("wcn_cnfdte", "Confirmation date", "Confirmation date", FieldDataTypes.Date));
				_fields.Add(new DataDictionaryAssistantField("wcn_ehome", "Home e-mail address", "Home e-mail address", FieldDataTypes.Text));
				// The indicator columns are LogicalTrueFalse, which marks them as true/false flags
				// rather than text codes.
				_fields.Add(new DataDictionaryAssistantField("wcn_empay", "E-mail payslips indicator", "E-mail payslips indicator", FieldDataTypes.LogicalTrueFalse));
				_fields.Add(new DataDictionaryAssistantField("wcn_ework", "Work e-mail address", "Work e-mail address", FieldDataTypes.Text));
				_fields.Add(new DataDictionaryAssistantField("wcn_hmepay", "Home e-mail payslip indicator", "Home e-mail payslip indicator", FieldDataTypes.LogicalTrueFalse));
				_fields.Add(new DataDictionaryAssistantField("wcn_hmepen", "Home e-mail pen. comms. ind.", "Home e-mail pen. comms. ind.", FieldDataTypes.LogicalTrueFalse));
				_fields.Add(new DataDictionaryAssistantField("wcn_hmepwd", "Home e-mail password indicator", "Home e-mail password indicator", FieldDataTypes.LogicalTrueFalse));
				_fields.Add(new DataDictionaryAssistantField("wcn_pencom", "E-mail pen. comms. ind.", "E-mail pen. comms. ind.", FieldDataTypes.LogicalTrueFalse));
				_fields.Add(new DataDictionaryAssistantField("wcn_pswrd", "Password (encrypted)", "Password (encrypted)", FieldDataTypes.Text));
				_fields.Add(new DataDictionaryAssistantField("wcn_ref", "Employee Reference", "Employee Reference", FieldDataTypes.Text));
				_fields.Add(new DataDictionaryAssistantField("wcn_wrkpay", "Work e-mail payslip indicator", "Work e-mail payslip indicator", FieldDataTypes.LogicalTrueFalse));
				_fields.Add(new DataDictionaryAssistantField("wcn_wrkpen", "Work e-mail pen. comms. ind.", "Work e-mail pen. comms. ind.", FieldDataTypes.LogicalTrueFalse));
				_fields.Add(new DataDictionaryAssistantField("wcn_wrkpwd", "Work e-mail password indicator", "Work e-mail password indicator", FieldDataTypes.LogicalTrueFalse));
			}
	}
}
