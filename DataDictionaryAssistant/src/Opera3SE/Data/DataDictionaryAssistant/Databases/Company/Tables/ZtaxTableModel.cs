/*
 * Describes the company database's "ztax" table to the data dictionary assistant. Fixed metadata
 * comes from explicit interface properties, while the field list is built only on the first read
 * of Fields and then cached. Joins are passed in through AddJoin after construction and kept in
 * one list. The parent and child views filter that list each time they are read, by checking which
 * side of each join is this instance. Two text fields carry shortlists that pair one-letter stored
 * codes with readable captions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
	/// <summary>
	/// Every metadata member except Fields is an explicit interface implementation, so it can only
	/// be read through an IDataDictionaryTable reference; Fields is also reachable on the class
	/// itself.
	/// </summary>
	public class ZtaxTableModel : IDataDictionaryTable
	{
		/// <summary>
		/// Stays null until Fields is first read, which is what lets the getter tell whether the
		/// list has been built yet.
		/// </summary>
		List<IDataDictionaryField> _fields;
		IDataDictionaryDatabase _database = null;
		/// <summary>
		/// Starts empty so AddJoin and the join views work before any join is registered. It holds
		/// joins where this table is on either side.
		/// </summary>
		List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
		/// <summary>
		/// The parent database is stored as given, with no null check, and is returned unchanged by
		/// the Database property.
		/// </summary>
		internal ZtaxTableModel(IDataDictionaryDatabase parentDatabase)
		{
			_database = parentDatabase;
		}


		/// <summary>
		/// Duplicates are not checked, so a join added twice shows up twice in Joins and in
		/// whichever filtered view it matches.
		/// </summary>
		internal void AddJoin(IDataDictionaryJoin join)
		{
			_joins.Add(join);
		}


		IDataDictionaryDatabase IDataDictionaryTable.Database { get { return _database; } }
		/// <summary>
		/// Returns the stored list itself, so joins added later through AddJoin are visible to
		/// callers that kept this collection.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins { get { return _joins; } }
		string IDataDictionaryTable.Module { get { return "System"; } }
		string IDataDictionaryTable.ModuleShortCode { get { return "Y"; } }
		string IDataDictionaryTable.Caption { get { return "VAT Rates"; } }
		string IDataDictionaryTable.TableName { get { return "ztax"; } }
		bool IDataDictionaryTable.IsAvailableInXRL { get { return true; } }
		bool IDataDictionaryTable.IsAvailableInReportingServices { get { return true; } }
		public IReadOnlyCollection<IDataDictionaryField> Fields
		{
			get
			{
				// The first read builds and caches the list; later reads reuse it without
				// rebuilding.
				if (_fields == null)
					InitialiseFieldList();
				// Each call returns a new read-only wrapper around the same cached list.
				return _fields.AsReadOnly();
			}
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
		{
			get
			{
				// Picks the joins in which this table is the child, meaning joins that lead up to
				// its parents. ToList copies the matches, so a join added later does not appear in
				// a collection already handed out.
				return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
			}
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
		{
			get
			{
				// Mirror of ParentJoins: keeps the joins in which this table is the parent, again
				// as a copied snapshot.
				return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
			}
		}

		/// <summary>
		/// Fields are added in order of their column names, and that order becomes the order Fields
		/// returns. The two helper calls are placed so that tx_ctrytyp and tx_trantyp keep their
		/// alphabetical positions.
		/// </summary>
		void InitialiseFieldList()
		{
			_fields = new List<IDataDictionaryField>();
			_fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Id));
			_fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.State));
			_fields.Add(new DataDictionaryAssistantField("tx_baddr", "Bad Debt Relief", "Bad Debt Relief", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("tx_box1", "Box 1 Ind", "Box 1 Ind", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("tx_box2", "Box 2 Ind", "Box 2 Ind", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("tx_box4", "Box 4 Ind", "Box 4 Ind", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("tx_box6", "Box 6 Ind", "Box 6 Ind", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("tx_box7", "Box 7 Ind", "Box 7 Ind", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("tx_box8", "Box 8 Ind", "Box 8 Ind", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("tx_box9", "Box 9 Ind", "Box 9 Ind", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("tx_code", "Code", "Code", FieldDataTypes.Text));
			_fields.Add(Field_tx_ctrytyp());
			_fields.Add(new DataDictionaryAssistantField("tx_desc", "Description", "Description", FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField("tx_domrc", "Domestic RC", "Domestic RC", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("tx_domvat", "Treat as domestic VAT", "Treat as domestic VAT", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("tx_dormant", "Tax code dormant", "Tax code dormant", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("tx_edi", "EDI VAT Code", "EDI VAT Code", FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField("tx_eslproc", "Process Item ESL", "Process Item ESL", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("tx_eslserv", "Reverse Charge Serv VAT code", "Reverse Charge Serv VAT code", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("tx_eslsupp", "Goods Val Supp. ESL", "Goods Val Supp. ESL", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("tx_esltrig", "Triang Item ESL", "Triang Item ESL", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("tx_export", "Export", "Export", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("tx_frnvat", "Treat as foreign VAT", "Treat as foreign VAT", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("tx_nominal", "Nominal Account", "Nominal Account", FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField("tx_pvaadj", "PVA Adjustment", "PVA Adjustment", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("tx_pvaimp", "PVA import", "PVA import", FieldDataTypes.Logical));
			// Each rate is stored as Currency and is followed by its matching date field, rate 1
			// first and then rate 2.
			_fields.Add(new DataDictionaryAssistantField("tx_rate1", "Rate 1 %", "Rate 1 %", FieldDataTypes.Currency));
			_fields.Add(new DataDictionaryAssistantField("tx_rate1dy", "Rate 1 Date", "Rate 1 Date", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("tx_rate2", "Rate 2 %", "Rate 2 %", FieldDataTypes.Currency));
			_fields.Add(new DataDictionaryAssistantField("tx_rate2dy", "Rate 2 Date", "Rate 2 Date", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("tx_ssdpost", "Post-Process Itm SD", "Post-Process Itm SD", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("tx_ssdpre", "Pre-Process Item SD", "Pre-Process Item SD", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("tx_ssdsupp", "Goods Val Supp. SD", "Goods Val Supp. SD", FieldDataTypes.Logical));
			_fields.Add(Field_tx_trantyp());
		}

		/// <summary>
		/// Builds a Text field limited to a shortlist. Each entry takes a one-letter stored code,
		/// an identifier-style name and two captions, which are identical here. The four codes are
		/// H, N, R and U.
		/// </summary>
		DataDictionaryAssistantField Field_tx_ctrytyp()
		{
			var outputField = new DataDictionaryAssistantField("tx_ctrytyp", "Country Type", "Country Type", FieldDataTypes.Text);
			// Shortlist entries keep the order of these calls, and that order here matches
			// alphabetical order of the codes.
			outputField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("H", "HomeCountry", "Home country", "Home country"));
			outputField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "NonECCountry", "Non EC country", "Non EC country"));
			outputField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("R", "ECCountryWhereUserIsRegistered", "EC country where user is Registered", "EC country where user is Registered"));
			outputField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("U", "ECCountryWhereUserIsUnregistered", "EC country where user is Unregistered", "EC country where user is Unregistered"));
			return outputField;
		}

		/// <summary>
		/// Builds a Text field with a shortlist of eight one-letter transaction codes, using the
		/// same four-part entry shape as the country type field.
		/// </summary>
		DataDictionaryAssistantField Field_tx_trantyp()
		{
			var outputField = new DataDictionaryAssistantField("tx_trantyp", "Transaction Type", "Transaction Type", FieldDataTypes.Text);
			outputField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("F", "PurchaseFromForeignUnregisteredSupplier", "Purchase from Foreign unregistered supplier", "Purchase from Foreign unregistered supplier"));
			outputField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "BeyondVATScope", "Beyond VAT scope", "Beyond VAT scope"));
			outputField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("P", "PurchaseFromDomesticOrRegisteredEcSupplier", "Purchase (from domestic or registered EC supplier)", "Purchase (from domestic or registered EC supplier)"));
			outputField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("R", "ReverseChargePurchase", "Reverse Charge Purchase", "Reverse Charge Purchase"));
			outputField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("S", "SaleToDomesticOrRegisteredEcCustomer", "Sale (to domestic or registered EC customer)", "Sale (to domestic or registered EC customer)"));
			outputField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("U", "SaleToForeignUnregisterdEcCustomer", "Sale to foreign unregisterd EC customer", "Sale to foreign unregisterd EC customer"));
			outputField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("V", "ReverseChargeSale", "Reverse Charge Sale", "Reverse Charge Sale"));
			// J is added last, after V, so the shortlist is not in code order. Entries keep their
			// insertion order, so J appears at the end.
			outputField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("J", "VATAdjustment", "VAT adjustment", "VAT adjustment"));
			return outputField;
		}
	}
}
