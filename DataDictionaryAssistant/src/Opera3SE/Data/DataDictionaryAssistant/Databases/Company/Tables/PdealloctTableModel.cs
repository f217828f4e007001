/*
 * Describes the pdealloct table to the data dictionary: fixed metadata (module, caption, table
 * name, availability flags), a field list built on the first read of Fields, and joins registered
 * through AddJoin. ParentJoins and ChildJoins filter the single join list by which side of each
 * join holds this instance. Three fields carry shortlists of coded values, and each is built by
 * its own helper method, which InitialiseFieldList calls in sequence. Both join views are computed
 * when read, so joins added later appear on the next read.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
	/// <summary>
	/// Most members implement the interface explicitly and are reachable only through an
	/// IDataDictionaryTable reference; Fields is the one public member besides those inherited from
	/// object.
	/// </summary>
	public class PdealloctTableModel : IDataDictionaryTable
	{

		#region Private Data

		/// <summary>
		/// Stays null until Fields is first read; the null test there is what triggers the one-time
		/// build.
		/// </summary>
		private List<IDataDictionaryField> _fields;
		private IDataDictionaryDatabase _database = null;
		/// <summary>
		/// Holds every join registered for this table, whichever side it sits on; ParentJoins and
		/// ChildJoins each take their subset from this list.
		/// </summary>
		private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

		#endregion

		#region Constructors
		
		/*******************************************************************/
		
		internal PdealloctTableModel( IDataDictionaryDatabase parentDatabase )
		{
			
			// Stored without a null check, so a null parent is returned unchanged by Database.
			_database = parentDatabase;
			
		}

		/*******************************************************************/

		#endregion

		#region Internal Methods
		
		/*******************************************************************/
		
		internal void AddJoin( IDataDictionaryJoin join )
		{
			
			// No duplicate check is made: adding the same join twice makes it appear twice in
			// Joins and in whichever filtered view it matches.
			_joins.Add( join );
			
		}
		
		#endregion

		#region IDictionaryTable

		IDataDictionaryDatabase IDataDictionaryTable.Database
		{
			get
			{

				return _database;

			}
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
		{
			get
			{
				
				// Returns the list itself typed as a read-only collection, so joins added after
				// this call are visible through the returned reference.
				return _joins;
				
			}
		}
		
		string IDataDictionaryTable.Module
		{
 			get
 			{
 				// Module, short code, caption and table name are constants and do not depend on
 				// the parent database.
 				return "Purchase Ledger";
 			}
		}
		
		string IDataDictionaryTable.ModuleShortCode
		{
 			get
 			{
 				return "P";
 			}
		}
		
		string IDataDictionaryTable.Caption
		{
 			get
 			{
 				return "Rectfd Alloc. Trans.";
 			}
		}
		
		string IDataDictionaryTable.TableName
		{
 			get
 			{
 				return "pdealloct";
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
		
		public IReadOnlyCollection<IDataDictionaryField> Fields
		{
			get
			{

				// The first read builds the list; every later read reuses it, so the field objects
				// and their shortlists are created once per instance.
				if ( _fields == null )
	
					InitialiseFieldList();

				// AsReadOnly wraps the existing list in a new wrapper on each read rather than
				// copying the fields.
				return _fields.AsReadOnly();
				
			}
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
		{
			get
			{
				
				// Joins in which this table is the child, that is, the links up to its parents;
				// ToList makes a snapshot at the time of reading.
				return _joins.Where( j => j.ChildTable == this ).ToList().AsReadOnly();
				
			}
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
		{
			get
			{
				
				// The mirror of ParentJoins: joins in which this table is the parent, also copied
				// into a new list on each read.
				return _joins.Where( j => j.ParentTable == this ).ToList().AsReadOnly();
				
			}
		}

		#endregion

		#region Initialisation


		/// <summary>
		/// Adds the fields in alphabetical order of column name (datecreated, datemodified, id, the
		/// pg_ columns, then state); the order of the Add calls is the order Fields returns. Each
		/// constructor call takes the column name, two display texts (identical here) and the data
		/// type.
		/// </summary>
		private void InitialiseFieldList()
		{
			
			_fields = new List<IDataDictionaryField>();
			

			_fields.Add( new DataDictionaryAssistantField( @"datecreated", @"Date created", @"Date created", FieldDataTypes.Date ) );
			

			_fields.Add( new DataDictionaryAssistantField( @"datemodified", @"Date modified", @"Date modified", FieldDataTypes.Date ) );
			

			_fields.Add( new DataDictionaryAssistantField( @"id", @"Deallocation Line ID", @"Deallocation Line ID", FieldDataTypes.Integer ) );
			

			// Fields that carry a shortlist come from helper methods, but they are still added at
			// their alphabetical place in the sequence.
			_fields.Add( Field_pg_advance() );


			_fields.Add( new DataDictionaryAssistantField( @"pg_aeacnt", @"Cashbook Account", @"Cashbook Account", FieldDataTypes.Character ) );
			

			_fields.Add( new DataDictionaryAssistantField( @"pg_aecntr", @"Cashbook Cost Centre", @"Cashbook Cost Centre", FieldDataTypes.Character ) );
			

			_fields.Add( new DataDictionaryAssistantField( @"pg_aeid", @"Cashbook Unique ID", @"Cashbook Unique ID", FieldDataTypes.Integer ) );
			

			_fields.Add( new DataDictionaryAssistantField( @"pg_aeval1", @"Cashbook Value (Before)", @"Cashbook Value (Before)", FieldDataTypes.Number ) );
			

			_fields.Add( new DataDictionaryAssistantField( @"pg_aeval2", @"Cashbook Value (After)", @"Cashbook Value (After)", FieldDataTypes.Number ) );
			

			_fields.Add( new DataDictionaryAssistantField( @"pg_cbtype", @"Cashbook Type", @"Cashbook Type", FieldDataTypes.Character ) );
			

			_fields.Add( new DataDictionaryAssistantField( @"pg_entry", @"Cashbook Entry", @"Cashbook Entry", FieldDataTypes.Character ) );
			

			_fields.Add( new DataDictionaryAssistantField( @"pg_fcbal1", @"Foreign Currency Bal (Before)", @"Foreign Currency Bal (Before)", FieldDataTypes.Number ) );
			

			_fields.Add( new DataDictionaryAssistantField( @"pg_fcbal2", @"Foreign Currency Bal (After)", @"Foreign Currency Bal (After)", FieldDataTypes.Number ) );
			

			_fields.Add( new DataDictionaryAssistantField( @"pg_fcdec", @"Foreign Currency Dec. Places", @"Foreign Currency Dec. Places", FieldDataTypes.Number ) );
			

			_fields.Add( new DataDictionaryAssistantField( @"pg_fcmult", @"Foreign Currency Multiplies", @"Foreign Currency Multiplies", FieldDataTypes.Logical ) );
			

			_fields.Add( new DataDictionaryAssistantField( @"pg_fcrate", @"Foreign Currency Rate", @"Foreign Currency Rate", FieldDataTypes.Number ) );
			

			_fields.Add( new DataDictionaryAssistantField( @"pg_fcurr", @"Foreign currency", @"Foreign currency", FieldDataTypes.Character ) );
			

			_fields.Add( new DataDictionaryAssistantField( @"pg_fcval", @"Foreign Currency Value", @"Foreign Currency Value", FieldDataTypes.Number ) );
			

			_fields.Add( new DataDictionaryAssistantField( @"pg_nacnt", @"Nominal Account", @"Nominal Account", FieldDataTypes.Character ) );
			

			_fields.Add( new DataDictionaryAssistantField( @"pg_ncntr", @"Nominal Cost Centre", @"Nominal Cost Centre", FieldDataTypes.Character ) );
			

			_fields.Add( new DataDictionaryAssistantField( @"pg_nkacnt", @"Bank Account", @"Bank Account", FieldDataTypes.Character ) );
			

			_fields.Add( new DataDictionaryAssistantField( @"pg_nkbal1", @"Nominal Value (Before)", @"Nominal Value (Before)", FieldDataTypes.Number ) );
			

			_fields.Add( new DataDictionaryAssistantField( @"pg_nkbal2", @"Nominal Value (After)", @"Nominal Value (After)", FieldDataTypes.Number ) );
			

			_fields.Add( new DataDictionaryAssistantField( @"pg_nkcntr", @"Cost Centre", @"Cost Centre", FieldDataTypes.Character ) );
			

			// Among the columns, pg_pfid is the only one captioned as a link to a header table,
			// while pg_trid and pg_aeid carry transaction and cashbook IDs.
			_fields.Add( new DataDictionaryAssistantField( @"pg_pfid", @"Header Table ID", @"Header Table ID", FieldDataTypes.Integer ) );
			

			_fields.Add( new DataDictionaryAssistantField( @"pg_postid", @"Posting Unique ID", @"Posting Unique ID", FieldDataTypes.Character ) );
			

			_fields.Add( new DataDictionaryAssistantField( @"pg_ref1", @"Reference 1", @"Reference 1", FieldDataTypes.Character ) );
			

			_fields.Add( new DataDictionaryAssistantField( @"pg_ref2", @"Reference 2", @"Reference 2", FieldDataTypes.Character ) );
			

			_fields.Add( new DataDictionaryAssistantField( @"pg_removed", @"Transaction Removed", @"Transaction Removed", FieldDataTypes.Logical ) );
			

			_fields.Add( Field_pg_source() );


			_fields.Add( new DataDictionaryAssistantField( @"pg_trbal1", @"Transaction Balance (Before)", @"Transaction Balance (Before)", FieldDataTypes.Number ) );
			

			_fields.Add( new DataDictionaryAssistantField( @"pg_trbal2", @"Transaction Balance (After)", @"Transaction Balance (After)", FieldDataTypes.Number ) );
			

			_fields.Add( new DataDictionaryAssistantField( @"pg_trdate", @"Transaction Date", @"Transaction Date", FieldDataTypes.Date ) );
			

			_fields.Add( new DataDictionaryAssistantField( @"pg_trid", @"Transaction Line ID", @"Transaction Line ID", FieldDataTypes.Integer ) );
			

			_fields.Add( Field_pg_trtype() );


			_fields.Add( new DataDictionaryAssistantField( @"pg_trvalue", @"Transaction Value", @"Transaction Value", FieldDataTypes.Number ) );
			

			_fields.Add( new DataDictionaryAssistantField( @"pg_vatval", @"VAT Value", @"VAT Value", FieldDataTypes.Number ) );
			

			_fields.Add( new DataDictionaryAssistantField( @"pg_xratadj", @"Exchange Rate Adjustment", @"Exchange Rate Adjustment", FieldDataTypes.Logical ) );
			

			// The state column is the only one typed as BinaryData.
			_fields.Add( new DataDictionaryAssistantField( @"state", @"State", @"State", FieldDataTypes.BinaryData ) );
			
		}

		#endregion

		#region Field Generation	
	
		private DataDictionaryAssistantField Field_pg_advance()
		{
		
			// Declared as Character; the shortlist below maps its single-letter stored values to
			// Yes or No.
			DataDictionaryAssistantField field = new DataDictionaryAssistantField( @"pg_advance", @"Advance Indicator", @"Advance Indicator", FieldDataTypes.Character );
			
			// An empty stored value is listed as well as "N", so a blank column also displays as
			// No; its second argument is lower-case "no", unlike the "N" entry.
			field.AddShortlistValue( new DataDictionaryAssistentFieldShortlistValue( @"", @"no", @"No", @"No" ) );

			field.AddShortlistValue( new DataDictionaryAssistentFieldShortlistValue( @"N", @"No", @"No", @"No" ) );

			field.AddShortlistValue( new DataDictionaryAssistentFieldShortlistValue( @"Y", @"Yes", @"Yes", @"Yes" ) );

			return field;

		}

		private DataDictionaryAssistantField Field_pg_source()
		{
		
			// Typed as Number although its shortlist keys are the strings "1" to "4"; each code
			// names a record source, for example 2 maps to ptran.
			DataDictionaryAssistantField field = new DataDictionaryAssistantField( @"pg_source", @"Record Source", @"Record Source", FieldDataTypes.Number );
			
			// Here the second argument is capitalised while the two display texts are lower case,
			// for example "Palloc" against "palloc".
			field.AddShortlistValue( new DataDictionaryAssistentFieldShortlistValue( @"1", @"Palloc", @"palloc", @"palloc" ) );

			field.AddShortlistValue( new DataDictionaryAssistentFieldShortlistValue( @"2", @"Ptran", @"ptran", @"ptran" ) );

			field.AddShortlistValue( new DataDictionaryAssistentFieldShortlistValue( @"3", @"Aentry", @"aentry", @"aentry" ) );

			field.AddShortlistValue( new DataDictionaryAssistentFieldShortlistValue( @"4", @"Atran", @"atran", @"atran" ) );

			return field;

		}

		private DataDictionaryAssistantField Field_pg_trtype()
		{
		
			// Each entry pairs a one-letter code with an identifier-style name (no spaces) and two
			// display texts, for example "B" maps to BroughtForward and displays as "B/Fwd".
			DataDictionaryAssistantField field = new DataDictionaryAssistantField( @"pg_trtype", @"Transaction Type", @"Transaction Type", FieldDataTypes.Character );
			
			field.AddShortlistValue( new DataDictionaryAssistentFieldShortlistValue( @"A", @"Adjustment", @"Adjustment", @"Adjustment" ) );

			field.AddShortlistValue( new DataDictionaryAssistentFieldShortlistValue( @"B", @"BroughtForward", @"B/Fwd", @"B/Fwd" ) );

			field.AddShortlistValue( new DataDictionaryAssistentFieldShortlistValue( @"C", @"CreditNote", @"Credit Note", @"Credit Note" ) );

			field.AddShortlistValue( new DataDictionaryAssistentFieldShortlistValue( @"D", @"Discount", @"Discount", @"Discount" ) );

			// The code for Refund is "F", not "R", so the letter cannot be derived from the name.
			field.AddShortlistValue( new DataDictionaryAssistentFieldShortlistValue( @"F", @"Refund", @"Refund", @"Refund" ) );

			field.AddShortlistValue( new DataDictionaryAssistentFieldShortlistValue( @"I", @"Invoice", @"Invoice", @"Invoice" ) );

			field.AddShortlistValue( new DataDictionaryAssistentFieldShortlistValue( @"P", @"Payment", @"Payment", @"Payment" ) );

			return field;

		}

		#endregion

	}
	
}
