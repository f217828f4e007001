/*
 * Describes the hrparm table to data-dictionary consumers through the IDataDictionaryTable
 * interface: fixed module, caption and availability values, a field list built on demand, and a
 * list of joins. The parent database is supplied at construction, and joins are appended
 * afterwards through AddJoin by code in the same assembly. ParentJoins and ChildJoins both filter
 * that single join list, depending on which side of each join this instance sits. Fields are built
 * on the first read of Fields and reused after that.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
	public class HrparmTableModel : Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable
	{

		#region fields

		/// <summary>
		/// Stays null until Fields is first read, then InitialiseFieldList fills it once.
		/// </summary>
		private List<IDataDictionaryField> _fields;

		#endregion fields

		#region parent database stuff

		private IDataDictionaryDatabase _database = null;

		/// <summary>
		/// Internal, so only code in this assembly can create the model; parentDatabase is stored
		/// without a null check and returned as is by Database.
		/// </summary>
		internal HrparmTableModel(IDataDictionaryDatabase parentDatabase)
		{
			_database = parentDatabase;
		}

		#endregion parent database stuff

		#region join stuff

		/// <summary>
		/// Holds joins with this table on either side; duplicates are not rejected, so adding the
		/// same join twice makes it appear twice in Joins and in the filtered views.
		/// </summary>
		private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

		internal void AddJoin(IDataDictionaryJoin join)
		{
			_joins.Add(join);
		}


		#endregion join stuff

		#region IDataDictionaryTable Members

		IDataDictionaryDatabase IDataDictionaryTable.Database
		{
			get { return _database; }
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
		{
			// Returns the list itself through the read-only interface, so callers see joins added
			// later by AddJoin.
			get { return _joins; }
		}

		string IDataDictionaryTable.Module
		{
			get { return @"Personnel"; }
		}

		string IDataDictionaryTable.ModuleShortCode
		{
			get { return @"H"; }
		}

		string IDataDictionaryTable.Caption
		{
			get { return @"Personnel Options"; }
		}

		string IDataDictionaryTable.TableName
		{
			get { return @"hrparm"; }
		}

		bool IDataDictionaryTable.IsAvailableInXRL
		{
			get { return false; }
		}

		bool IDataDictionaryTable.IsAvailableInReportingServices
		{
			get { return false; }
		}

		public IReadOnlyCollection<IDataDictionaryField> Fields
		{
			get
			{
				// The first read builds the list; every read after that wraps the same list in a
				// new read-only view.
				if (_fields == null)
					InitialiseFieldList();
				return _fields.AsReadOnly();
			}
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
		{
			get 
			{
				// The == test compares references against this instance, so a join counts only if
				// it holds this exact object. ToList takes a snapshot, unlike Joins. A join whose
				// ChildTable and ParentTable are both this table would appear here and in
				// ChildJoins.
				return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
			}
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
		{
			get 
			{
				// Mirrors ParentJoins, keeping the joins whose parent side is this instance.
				return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
			}
		}

		#endregion

		/// <summary>
		/// Adds the entries in column-name order, which is the order Fields returns them in. Each
		/// entry gives the column name, two captions that are identical here, and a data type.
		/// </summary>
		private void InitialiseFieldList()
		{
			_fields = new List<IDataDictionaryField>();
			_fields.Add(new DataDictionaryAssistantField(@"datecreated", @"Date created", @"Date created", FieldDataTypes.IntegerD));
			_fields.Add(new DataDictionaryAssistantField(@"datemodified", @"Date modified", @"Date modified", FieldDataTypes.IntegerD));
			_fields.Add(new DataDictionaryAssistantField(@"hm_basno", @"Basic Pay Number", @"Basic Pay Number", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField(@"hm_butt4", @"Button 4 Desc", @"Button 4 Desc", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField(@"hm_butt5", @"Button 5 Desc", @"Button 5 Desc", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField(@"hm_hcactiv", @"Activate Holiday Carryover", @"Activate Holiday Carryover", FieldDataTypes.Bool));
			_fields.Add(new DataDictionaryAssistantField(@"hm_hcdate", @"Date Hol. Carry-Over Last Ran", @"Date Hol. Carry-Over Last Ran", FieldDataTypes.IntegerD));
			_fields.Add(new DataDictionaryAssistantField(@"hm_hcdays", @"Max. Holiday Carry-Over Days", @"Max. Holiday Carry-Over Days", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField(@"hm_holent", @"Pro-Rata Hol. Ent.", @"Pro-Rata Hol. Ent.", FieldDataTypes.Bool));
			_fields.Add(new DataDictionaryAssistantField(@"hm_holsrt", @"Hol Start Month", @"Hol Start Month", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField(@"hm_hours", @"Default Weekly Hours", @"Default Weekly Hours", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField(@"hm_hrsdorm", @"Hours Min/Dec", @"Hours Min/Dec", FieldDataTypes.Bool));
			_fields.Add(new DataDictionaryAssistantField(@"hm_hrssal", @"Hourly Paid", @"Hourly Paid", FieldDataTypes.Bool));
			_fields.Add(new DataDictionaryAssistantField(@"hm_keepr", @"Years to Keep Recs", @"Years to Keep Recs", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField(@"hm_keept", @"Years to Keep Trans", @"Years to Keep Trans", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField(@"hm_payno", @"Salary Number", @"Salary Number", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField(@"id", @"Unique ID", @"Unique ID", FieldDataTypes.Guid));
			_fields.Add(new DataDictionaryAssistantField(@"sq_amdate", @"Amendment Date", @"Amendment Date", FieldDataTypes.IntegerD));
			_fields.Add(new DataDictionaryAssistantField(@"sq_amtime", @"Amendment Time", @"Amendment Time", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField(@"sq_amuser", @"Amendment  User", @"Amendment  User", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField(@"sq_crdate", @"Creation Date", @"Creation Date", FieldDataTypes.IntegerD));
			_fields.Add(new DataDictionaryAssistantField(@"sq_crtime", @"Creation Time", @"Creation Time", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField(@"sq_cruser", @"Creation User", @"Creation User", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField(@"state", @"State", @"State", FieldDataTypes.Blob));

		}


	}

}
