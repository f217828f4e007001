/*
 * Describes the purchase-ledger options table "pparm" for the data dictionary by implementing
 * IDataDictionaryTable. Fixed metadata (module, short code, caption, table name and the XRL and
 * Reporting Services flags) comes back as constants, while the field list is built lazily the
 * first time Fields is read. Most columns are plain DataDictionaryAssistantField entries, but a
 * few are built by private helpers that also attach shortlist values mapping stored codes to
 * labels. Joins arrive through AddJoin and are kept in one list, which feeds the full Joins view
 * and the ParentJoins and ChildJoins views filtered by which end of the join is this instance.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
	/// <summary>
	/// Table model for "pparm". Apart from Fields, every interface member is implemented
	/// explicitly, so it is reachable only through an IDataDictionaryTable reference and not
	/// through a PparmTableModel variable.
	/// </summary>
	public class PparmTableModel : IDataDictionaryTable
	{
		/// <summary>
		/// Stays null until Fields is first read, then holds the list built by InitialiseFieldList.
		/// The null check in Fields is the only trigger for building it, so the list is built once
		/// per instance.
		/// </summary>
		private List<IDataDictionaryField> _fields;
		/// <summary>
		/// The owning database, set once by the constructor and returned unchanged by the Database
		/// property. The null initialiser is replaced as soon as the constructor runs.
		/// </summary>
		private IDataDictionaryDatabase _database = null;
		/// <summary>
		/// Every join registered through AddJoin, whichever end this table is on. Joins returns it
		/// as it stands, and ParentJoins and ChildJoins filter it on each call.
		/// </summary>
		private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

		/// <summary>
		/// Only stores the parent database. It neither builds fields nor registers joins, so a new
		/// instance starts with no joins and an unbuilt field list.
		/// </summary>
		internal PparmTableModel(IDataDictionaryDatabase parentDatabase)
		{
			_database = parentDatabase;
		}

		/// <summary>
		/// Appends without checking, so adding the same join twice makes it appear twice in Joins
		/// and in whichever filtered view matches. A join whose ParentTable and ChildTable are both
		/// other tables still shows in Joins but in neither ParentJoins nor ChildJoins.
		/// </summary>
		internal void AddJoin(IDataDictionaryJoin join)
		{
			_joins.Add(join);
		}

		#region IDataDictionaryTable
		/// <summary>
		/// Returns the database passed to the constructor.
		/// </summary>
		IDataDictionaryDatabase IDataDictionaryTable.Database
		{
			get { return _database; }
		}

		/// <summary>
		/// Hands back the join list itself, typed as a read-only collection, so joins added later
		/// through AddJoin show up in a collection a caller already holds. ParentJoins and
		/// ChildJoins instead return a new list on each call.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
		{
			get { return _joins; }
		}

		/// <summary>
		/// Constant module name. It goes with ModuleShortCode "P" below.
		/// </summary>
		string IDataDictionaryTable.Module
		{
			get { return "Purchase Ledger"; }
		}

		/// <summary>
		/// Constant one-letter module code paired with the Module name above.
		/// </summary>
		string IDataDictionaryTable.ModuleShortCode
		{
			get { return "P"; }
		}

		/// <summary>
		/// Constant display caption. It differs from TableName, which holds the physical table
		/// name.
		/// </summary>
		string IDataDictionaryTable.Caption
		{
			get { return "Options"; }
		}

		/// <summary>
		/// Physical table name. The column names in InitialiseFieldList all belong to this table.
		/// </summary>
		string IDataDictionaryTable.TableName
		{
			get { return "pparm"; }
		}

		/// <summary>
		/// Constant false, so the table is reported as unavailable in XRL whatever fields or joins
		/// it has.
		/// </summary>
		bool IDataDictionaryTable.IsAvailableInXRL
		{
			get { return false; }
		}

		/// <summary>
		/// Constant false, so the table is reported as unavailable in Reporting Services,
		/// independent of its fields.
		/// </summary>
		bool IDataDictionaryTable.IsAvailableInReportingServices
		{
			get { return false; }
		}

		/// <summary>
		/// Public rather than explicit, so callers can read it straight from a PparmTableModel.
		/// Reading it is the only path that builds the field list.
		/// </summary>
		public IReadOnlyCollection<IDataDictionaryField> Fields
		{
			get
			{
				// First access builds the list, and later accesses reuse it. Because the list is
				// never set back to null, InitialiseFieldList runs at most once per instance
				// through this property.
				if (this._fields == null)
				   { InitialiseFieldList(); }
				// Each call returns a new read-only wrapper over the same list, so callers cannot
				// add or remove fields through it. The fields appear in the order
				// InitialiseFieldList added them.
				return this._fields.AsReadOnly();
			}
		}

		/// <summary>
		/// Joins in which this table is the child, meaning the joins leading up to its parents. The
		/// match is by reference against this instance, so a join pointing to another
		/// PparmTableModel instance does not count. For example, a join with ParentTable X and
		/// ChildTable this appears here and not in ChildJoins. A join whose parent and child are
		/// both this instance appears in both views. Each call filters and copies the list anew.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
		{
			get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
		{
			// Mirror of ParentJoins: keeps joins whose ParentTable is this instance, again by
			// reference and as a new copy on each call.
			get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
		}
		#endregion

		/// <summary>
		/// Builds the full column list in alphabetical order by column name: the datecreated,
		/// datemodified and id columns, then every pp_ column, then state. Each entry gets the
		/// column name, two label strings (identical for every column here) and a FieldDataTypes
		/// value. Columns with shortlists are built by helper methods and added at their
		/// alphabetical place, so the order of Fields matches the column order. Running it again
		/// would replace the list with a fresh one.
		/// </summary>
		private void InitialiseFieldList()
		{
			// Creates the list before any Add call. Fields relies on this assignment to stop
			// rebuilding on later reads.
			this._fields = new List<IDataDictionaryField>();
			// The two timestamp columns are the only DateTime-typed fields in the list.
			_fields.Add(new Core.DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.DateTime));
			_fields.Add(new Core.DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.DateTime));
			// The id column is the only field typed FieldDataTypes.Instance.
			_fields.Add(new Core.DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Instance));
			// Twelve numbered pairs follow, from 01 to 12: a description column and a matching
			// column with the "nm" suffix. All are strings. The numbering in the column name
			// matches the number in the label.
			_fields.Add(new Core.DataDictionaryAssistantField("pp_adj01", "Adjust. Desc. 1", "Adjust. Desc. 1", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_adj01nm", "Adjust Nom. A/C 1", "Adjust Nom. A/C 1", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_adj02", "Adjust. Desc. 2", "Adjust. Desc. 2", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_adj02nm", "Adjust Nom. A/C 2", "Adjust Nom. A/C 2", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_adj03", "Adjust. Desc. 3", "Adjust. Desc. 3", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_adj03nm", "Adjust Nom. A/C 3", "Adjust Nom. A/C 3", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_adj04", "Adjust. Desc. 4", "Adjust. Desc. 4", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_adj04nm", "Adjust Nom. A/C 4", "Adjust Nom. A/C 4", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_adj05", "Adjust. Desc. 5", "Adjust. Desc. 5", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_adj05nm", "Adjust Nom. A/C 5", "Adjust Nom. A/C 5", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_adj06", "Adjust. Desc. 6", "Adjust. Desc. 6", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_adj06nm", "Adjust Nom. A/C 6", "Adjust Nom. A/C 6", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_adj07", "Adjust. Desc. 7", "Adjust. Desc. 7", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_adj07nm", "Adjust Nom. A/C 7", "Adjust Nom. A/C 7", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_adj08", "Adjust. Desc. 8", "Adjust. Desc. 8", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_adj08nm", "Adjust Nom. A/C 8", "Adjust Nom. A/C 8", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_adj09", "Adjust. Desc. 9", "Adjust. Desc. 9", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_adj09nm", "Adjust Nom. A/C 9", "Adjust Nom. A/C 9", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_adj10", "Adjust. Desc. 10", "Adjust. Desc. 10", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_adj10nm", "Adjust Nom. A/C 10", "Adjust Nom. A/C 10", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_adj11", "Adjust. Desc. 11", "Adjust. Desc. 11", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_adj11nm", "Adjust Nom. A/C 11", "Adjust Nom. A/C 11", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_adj12", "Adjust. Desc. 12", "Adjust. Desc. 12", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_adj12nm", "Adjust Nom. A/C 12", "Adjust Nom. A/C 12", FieldDataTypes.String));
			// Five columns sharing the "SD" label prefix. Four are strings, and pp_adjsvtr is a
			// Boolean.
			_fields.Add(new Core.DataDictionaryAssistantField("pp_adjsanc", "SD An. Code", "SD An. Code", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_adjsvds", "Adj. Desc. SD VAT", "Adj. Desc. SD VAT", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_adjsvnm", "Nom. A/C SD VAT", "Nom. A/C SD VAT", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_adjsvrs", "SD VAT Adj. Reason", "SD VAT Adj. Reason", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_adjsvtr", "Reduce Turnover SD", "Reduce Turnover SD", FieldDataTypes.Boolean));
			// pp_advance is built by its helper so it carries a Yes/No shortlist. It sits between
			// pp_adjsvtr and pp_an1seq to keep the list alphabetical.
			_fields.Add(Field_pp_advance());
			// Six numbered pairs of sequence and title columns, all strings.
			_fields.Add(new Core.DataDictionaryAssistantField("pp_an1seq", "Analysis Seq. 1", "Analysis Seq. 1", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_an1titl", "Analysis Title 1", "Analysis Title 1", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_an2seq", "Analysis Seq. 2", "Analysis Seq. 2", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_an2titl", "Analysis Title 2", "Analysis Title 2", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_an3seq", "Analysis Seq. 3", "Analysis Seq. 3", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_an3titl", "Analysis Title 3", "Analysis Title 3", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_an4seq", "Analysis Seq. 4", "Analysis Seq. 4", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_an4titl", "Analysis Title 4", "Analysis Title 4", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_an5seq", "Analysis Seq. 5", "Analysis Seq. 5", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_an5titl", "Analysis Title 5", "Analysis Title 5", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_an6seq", "Analysis Seq. 6", "Analysis Seq. 6", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_an6titl", "Analysis Title 6", "Analysis Title 6", FieldDataTypes.String));
			// Another helper-built Yes/No column, placed alphabetically before the BACS columns.
			_fields.Add(Field_pp_approve());
			// BACS, bank and SEPA settings. Many columns come in pairs where an extra "a" at the
			// end of the name marks the "Add." variant of the same setting, for example pp_bic and
			// pp_bica, or pp_iban and pp_ibana further down. Both columns in a pair share the same
			// data type.
			_fields.Add(new Core.DataDictionaryAssistantField("pp_bacs", "BACS Software", "BACS Software", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_bacsa", "Add. BACS Sys.", "Add. BACS Sys.", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_bacsref", "BACS Payment Reference", "BACS Payment Reference", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_banknom", "Bank Nominal A/C", "Bank Nominal A/C", FieldDataTypes.String));
			// The batch, category-purpose and priority switches in this block are Booleans, while
			// the matching code and reference columns are strings.
			_fields.Add(new Core.DataDictionaryAssistantField("pp_bbtch", "Specify Batch Book.", "Specify Batch Book.", FieldDataTypes.Boolean));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_bbtcha", "Add. Spec. Batch Book", "Add. Spec. Batch Book", FieldDataTypes.Boolean));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_bbtcht", "Batch Book. Type", "Batch Book. Type", FieldDataTypes.Boolean));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_bbtchta", "Add. SEPA Batch Type", "Add. SEPA Batch Type", FieldDataTypes.Boolean));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_bcatp", "Specify Cat. Purp.", "Specify Cat. Purp.", FieldDataTypes.Boolean));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_bcatpa", "Add. Spec. Cat. Purp.", "Add. Spec. Cat. Purp.", FieldDataTypes.Boolean));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_bcatpc", "SEPA Cat. Purp. Code", "SEPA Cat. Purp. Code", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_bcatpca", "Add. SEPA Cat. Purp.", "Add. SEPA Cat. Purp.", FieldDataTypes.String));
			// Two BACS identifier columns whose labels carry the "(Irish)" marker. Both are
			// strings.
			_fields.Add(new Core.DataDictionaryAssistantField("pp_bcautid", "BACS Auth.ID (Irish)", "BACS Auth.ID (Irish)", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_bcvolid", "BACS Vol. ID (Irish)", "BACS Vol. ID (Irish)", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_bic", "BIC", "BIC", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_bica", "Add. BIC", "Add. BIC", FieldDataTypes.String));
			// Both SEPA ID type columns are built by helpers because they are integers limited to
			// a two-value shortlist.
			_fields.Add(Field_pp_bidt());
			_fields.Add(Field_pp_bidta());
			// SEPA initiating-ID pair, following the same base and "a" pattern as the BIC columns
			// above.
			_fields.Add(new Core.DataDictionaryAssistantField("pp_bintid", "SEPA Init. ID", "SEPA Init. ID", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_bintida", "Add. SEPA Init. ID", "Add. SEPA Init. ID", FieldDataTypes.String));
			// Company bank account number, name and sort code, each with an "a"-suffixed
			// additional column. All are strings.
			_fields.Add(new Core.DataDictionaryAssistantField("pp_bkacno", "Company-Bank A/c Cd", "Company-Bank A/c Cd", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_bkacnoa", "Add. Bank Acc.", "Add. Bank Acc.", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_bkname", "Company-Bank Name", "Company-Bank Name", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_bknamea", "Add. Bank Name", "Add. Bank Name", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_bksort", "Company-Bank Sort Cd", "Company-Bank Sort Cd", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_bksorta", "Add. Sort Code", "Add. Sort Code", FieldDataTypes.String));
			// Payment-priority switches, two specify flags and two type flags, all Booleans.
			_fields.Add(new Core.DataDictionaryAssistantField("pp_bprty", "Specify Pay Priority", "Specify Pay Priority", FieldDataTypes.Boolean));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_bprtya", "Add. Spec. Pay Priority", "Add. Spec. Pay Priority", FieldDataTypes.Boolean));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_bprtyt", "SEPA Pay. Priority Type", "SEPA Pay. Priority Type", FieldDataTypes.Boolean));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_bprtyta", "Add. SEPA Priority Type", "Add. SEPA Priority Type", FieldDataTypes.Boolean));
			// SEPA payment reference and test settings are strings, while the two test-file
			// indicators that follow are Booleans.
			_fields.Add(new Core.DataDictionaryAssistantField("pp_bpyref", "SEPA Pay. Ref.", "SEPA Pay. Ref.", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_bpyrefa", "Add. SEPA Pay. Ref.", "Add. SEPA Pay. Ref.", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_btest", "SEPA Test Setting", "SEPA Test Setting", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_btesta", "Add. SEPA Test Setting", "Add. SEPA Test Setting", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_btfile", "SEPA Test File Ind.", "SEPA Test File Ind.", FieldDataTypes.Boolean));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_btfilea", "SEPA Test File Ind. Add. BACS", "SEPA Test File Ind. Add. BACS", FieldDataTypes.Boolean));
			// Counters and retention settings such as pp_cheqno and pp_chist are typed Integer,
			// not String.
			_fields.Add(new Core.DataDictionaryAssistantField("pp_cheqno", "Cheque Number", "Cheque Number", FieldDataTypes.Integer));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_chist", "Keep Creditors History", "Keep Creditors History", FieldDataTypes.Integer));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_discnom", "Discount Nomianl A/C", "Discount Nomianl A/C", FieldDataTypes.String));
			// Twelve numbered Boolean columns, 01 to 12. The cash-refund, refund cashbook type,
			// payment description, cash payment, payment cashbook type and refund name groups
			// below each follow the same 01 to 12 numbering.
			_fields.Add(new Core.DataDictionaryAssistantField("pp_fcash01", "Cash Refund 1", "Cash Refund 1", FieldDataTypes.Boolean));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_fcash02", "Cash Refund 2", "Cash Refund 2", FieldDataTypes.Boolean));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_fcash03", "Cash Refund 3", "Cash Refund 3", FieldDataTypes.Boolean));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_fcash04", "Cash Refund 4", "Cash Refund 4", FieldDataTypes.Boolean));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_fcash05", "Cash Refund 5", "Cash Refund 5", FieldDataTypes.Boolean));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_fcash06", "Cash Refund 6", "Cash Refund 6", FieldDataTypes.Boolean));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_fcash07", "Cash Refund 7", "Cash Refund 7", FieldDataTypes.Boolean));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_fcash08", "Cash Refund 8", "Cash Refund 8", FieldDataTypes.Boolean));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_fcash09", "Cash Refund 9", "Cash Refund 9", FieldDataTypes.Boolean));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_fcash10", "Cash Refund 10", "Cash Refund 10", FieldDataTypes.Boolean));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_fcash11", "Cash Refund 11", "Cash Refund 11", FieldDataTypes.Boolean));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_fcash12", "Cash Refund 12", "Cash Refund 12", FieldDataTypes.Boolean));
			// Twelve string columns numbered 01 to 12, one for each of the refund slots above.
			_fields.Add(new Core.DataDictionaryAssistantField("pp_fcbty01", "Refund CB Type 1", "Refund CB Type 1", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_fcbty02", "Refund CB Type 2", "Refund CB Type 2", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_fcbty03", "Refund CB Type 3", "Refund CB Type 3", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_fcbty04", "Refund CB Type 4", "Refund CB Type 4", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_fcbty05", "Refund CB Type 5", "Refund CB Type 5", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_fcbty06", "Refund CB Type 6", "Refund CB Type 6", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_fcbty07", "Refund CB Type 7", "Refund CB Type 7", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_fcbty08", "Refund CB Type 8", "Refund CB Type 8", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_fcbty09", "Refund CB Type 9", "Refund CB Type 9", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_fcbty10", "Refund CB Type 10", "Refund CB Type 10", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_fcbty11", "Refund CB Type 11", "Refund CB Type 11", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_fcbty12", "Refund CB Type 12", "Refund CB Type 12", FieldDataTypes.String));
			// Single-value settings follow in alphabetical order. Most of them, from pp_frnsugg to
			// pp_palloc, are Boolean switches, with the IBAN pair and the pp_nlcoid link column as
			// strings and pp_lchqrem as an integer.
			_fields.Add(new Core.DataDictionaryAssistantField("pp_frnsugg", "Foreign banks on Sugg. Paym.", "Foreign banks on Sugg. Paym.", FieldDataTypes.Boolean));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_iban", "IBAN", "IBAN", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_ibana", "Add. IBAN", "Add. IBAN", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_incdormant", "Include Dormant", "Include Dormant", FieldDataTypes.Boolean));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_lchqrem", "Lines on Cheques / Remittances", "Lines on Cheques / Remittances", FieldDataTypes.Integer));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_mrc", "Mandatory Reason Code", "Mandatory Reason Code", FieldDataTypes.Boolean));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_nlcoid", "Purch - Nominal Link", "Purch - Nominal Link", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_opaupdt", "Use PIR Tran. Date for NL", "Use PIR Tran. Date for NL", FieldDataTypes.Boolean));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_opawarn", "Warn if Posting Non Current", "Warn if Posting Non Current", FieldDataTypes.Boolean));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_ovrbank", "Override Bank A/C", "Override Bank A/C", FieldDataTypes.Boolean));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_palloc", "Check Palloc", "Check Palloc", FieldDataTypes.Boolean));
			// Twelve payment description strings, numbered like the adjustment and refund groups.
			_fields.Add(new Core.DataDictionaryAssistantField("pp_pay01", "Paymt. Desc. 1", "Paymt. Desc. 1", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_pay02", "Paymt. Desc. 2", "Paymt. Desc. 2", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_pay03", "Paymt. Desc. 3", "Paymt. Desc. 3", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_pay04", "Paymt. Desc. 4", "Paymt. Desc. 4", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_pay05", "Paymt. Desc. 5", "Paymt. Desc. 5", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_pay06", "Paymt. Desc. 6", "Paymt. Desc. 6", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_pay07", "Paymt. Desc. 7", "Paymt. Desc. 7", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_pay08", "Paymt. Desc. 8", "Paymt. Desc. 8", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_pay09", "Paymt. Desc. 9", "Paymt. Desc. 9", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_pay10", "Paymt. Desc. 10", "Paymt. Desc. 10", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_pay11", "Paymt. Desc. 11", "Paymt. Desc. 11", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_pay12", "Paymt. Desc. 12", "Paymt. Desc. 12", FieldDataTypes.String));
			// Twelve Boolean cash-payment switches, 01 to 12.
			_fields.Add(new Core.DataDictionaryAssistantField("pp_pcash01", "Cash Payment 1", "Cash Payment 1", FieldDataTypes.Boolean));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_pcash02", "Cash Payment 2", "Cash Payment 2", FieldDataTypes.Boolean));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_pcash03", "Cash Payment 3", "Cash Payment 3", FieldDataTypes.Boolean));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_pcash04", "Cash Payment 4", "Cash Payment 4", FieldDataTypes.Boolean));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_pcash05", "Cash Payment 5", "Cash Payment 5", FieldDataTypes.Boolean));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_pcash06", "Cash Payment 6", "Cash Payment 6", FieldDataTypes.Boolean));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_pcash07", "Cash Payment 7", "Cash Payment 7", FieldDataTypes.Boolean));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_pcash08", "Cash Payment 8", "Cash Payment 8", FieldDataTypes.Boolean));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_pcash09", "Cash Payment 9", "Cash Payment 9", FieldDataTypes.Boolean));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_pcash10", "Cash Payment 10", "Cash Payment 10", FieldDataTypes.Boolean));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_pcash11", "Cash Payment 11", "Cash Payment 11", FieldDataTypes.Boolean));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_pcash12", "Cash Payment 12", "Cash Payment 12", FieldDataTypes.Boolean));
			// Twelve string columns for payment cashbook types, 01 to 12.
			_fields.Add(new Core.DataDictionaryAssistantField("pp_pcbty01", "Payment CB Type 1", "Payment CB Type 1", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_pcbty02", "Payment CB Type 2", "Payment CB Type 2", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_pcbty03", "Payment CB Type 3", "Payment CB Type 3", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_pcbty04", "Payment CB Type 4", "Payment CB Type 4", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_pcbty05", "Payment CB Type 5", "Payment CB Type 5", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_pcbty06", "Payment CB Type 6", "Payment CB Type 6", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_pcbty07", "Payment CB Type 7", "Payment CB Type 7", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_pcbty08", "Payment CB Type 8", "Payment CB Type 8", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_pcbty09", "Payment CB Type 9", "Payment CB Type 9", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_pcbty10", "Payment CB Type 10", "Payment CB Type 10", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_pcbty11", "Payment CB Type 11", "Payment CB Type 11", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_pcbty12", "Payment CB Type 12", "Payment CB Type 12", FieldDataTypes.String));
			// pp_percday is an integer, while pp_period is stored as a string.
			_fields.Add(new Core.DataDictionaryAssistantField("pp_percday", "Periods for Creditors Days", "Periods for Creditors Days", FieldDataTypes.Integer));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_period", "Period", "Period", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_picrd", "PIR Credit No.", "PIR Credit No.", FieldDataTypes.String));
			// PIR authorisation is helper-built with the same three-entry Yes/No shortlist as
			// pp_advance, pp_approve and pp_zero.
			_fields.Add(Field_pp_piraut());
			_fields.Add(new Core.DataDictionaryAssistantField("pp_piref", "PIR Invoice No.", "PIR Invoice No.", FieldDataTypes.String));
			// Both retention columns are integers.
			_fields.Add(new Core.DataDictionaryAssistantField("pp_retain", "Retain", "Retain", FieldDataTypes.Integer));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_retzoom", "Retain for Zoom", "Retain for Zoom", FieldDataTypes.Integer));
			// Twelve refund name strings, completing the 01 to 12 groups.
			_fields.Add(new Core.DataDictionaryAssistantField("pp_rfd01", "Refund Name 1", "Refund Name 1", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_rfd02", "Refund Name 2", "Refund Name 2", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_rfd03", "Refund Name 3", "Refund Name 3", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_rfd04", "Refund Name 4", "Refund Name 4", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_rfd05", "Refund Name 5", "Refund Name 5", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_rfd06", "Refund Name 6", "Refund Name 6", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_rfd07", "Refund Name 7", "Refund Name 7", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_rfd08", "Refund Name 8", "Refund Name 8", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_rfd09", "Refund Name 9", "Refund Name 9", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_rfd10", "Refund Name 10", "Refund Name 10", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_rfd11", "Refund Name 11", "Refund Name 11", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_rfd12", "Refund Name 12", "Refund Name 12", FieldDataTypes.String));
			// Remaining switches and settings: Booleans for the override, payday and retrospective
			// warnings, an integer for pp_sugdays, and strings for the special-process, write-off
			// and exchange columns.
			_fields.Add(new Core.DataDictionaryAssistantField("pp_settovr", "Sett. Disc. Override", "Sett. Disc. Override", FieldDataTypes.Boolean));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_specpir", "PIR Special Process", "PIR Special Process", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_specrtn", "Special Process", "Special Process", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_sugdays", "Suggested Days", "Suggested Days", FieldDataTypes.Integer));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_usesugg", "Use suggested Payday", "Use suggested Payday", FieldDataTypes.Boolean));
			// The VAT tolerance column is helper-built because its integer values map to three
			// named options.
			_fields.Add(Field_pp_vattol());
			_fields.Add(new Core.DataDictionaryAssistantField("pp_woffnm", "Write Off NL A/C", "Write Off NL A/C", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_wretro", "Warn Retrospective", "Warn Retrospective", FieldDataTypes.Boolean));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_writoff", "Write Off desc.", "Write Off desc.", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_xchange", "Exch.P/L Name", "Exch.P/L Name", FieldDataTypes.String));
			_fields.Add(new Core.DataDictionaryAssistantField("pp_xchgnom", "Exch.P/L Nominal Cde", "Exch.P/L Nominal Cde", FieldDataTypes.String));
			// pp_zero is the last helper-built column and the final pp_ entry before state.
			_fields.Add(Field_pp_zero());
			// state is the only column typed UnknownOrNotYetImplemented, and it closes the
			// alphabetical list.
			_fields.Add(new Core.DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.UnknownOrNotYetImplemented));
		}

		/// <summary>
		/// Creates the pp_advance String field and attaches three shortlist entries. The first
		/// argument of each entry holds the raw column value as text. Both an empty value and "N"
		/// carry the label "No", so a blank column reads the same as an explicit N. The two entries
		/// are told apart by their second argument, "no" versus "No".
		/// </summary>
		private DataDictionaryAssistantField Field_pp_advance()
		{
			var temp = new DataDictionaryAssistantField("pp_advance", "Advanced", "Advanced", FieldDataTypes.String);
			temp.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "no", "No", "No"));
			temp.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "No", "No", "No"));
			temp.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Y", "Yes", "Yes", "Yes"));
			return temp;
		}

		/// <summary>
		/// Same three-entry pattern as Field_pp_advance, applied to pp_approve. Empty and "N" both
		/// map to "No", and "Y" maps to "Yes".
		/// </summary>
		private DataDictionaryAssistantField Field_pp_approve()
		{
			var temp = new DataDictionaryAssistantField("pp_approve", "Approval", "Approval", FieldDataTypes.String);
			temp.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "no", "No", "No"));
			temp.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "No", "No", "No"));
			temp.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Y", "Yes", "Yes", "Yes"));
			return temp;
		}

		/// <summary>
		/// The field is typed Integer, yet the shortlist values are passed as the strings "0" and
		/// "1". Each entry pairs a code with an identifier without spaces and a spaced label, for
		/// example "1" with PrivateId and "Private ID".
		/// </summary>
		private DataDictionaryAssistantField Field_pp_bidt()
		{
			var temp = new DataDictionaryAssistantField("pp_bidt", "SEPA ID Type", "SEPA ID Type", FieldDataTypes.Integer);
			temp.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("0", "OrganisationId", "Organisation ID", "Organisation ID"));
			temp.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "PrivateId", "Private ID", "Private ID"));
			return temp;
		}

		/// <summary>
		/// Same two-value shortlist as Field_pp_bidt, attached to the additional column pp_bidta,
		/// so both ID-type columns share their codes.
		/// </summary>
		private DataDictionaryAssistantField Field_pp_bidta()
		{
			var temp = new DataDictionaryAssistantField("pp_bidta", "Add. SEPA ID Type", "Add. SEPA ID Type", FieldDataTypes.Integer);
			temp.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("0", "OrganisationId", "Organisation ID", "Organisation ID"));
			temp.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "PrivateId", "Private ID", "Private ID"));
			return temp;
		}

		/// <summary>
		/// Yes/No shortlist for pp_piraut, identical to pp_advance and pp_approve: empty and "N"
		/// both give "No", and "Y" gives "Yes".
		/// </summary>
		private DataDictionaryAssistantField Field_pp_piraut()
		{
			var temp = new DataDictionaryAssistantField("pp_piraut", "PIR Authorisation", "PIR Authorisation", FieldDataTypes.String);
			temp.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "no", "No", "No"));
			temp.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "No", "No", "No"));
			temp.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Y", "Yes", "Yes", "Yes"));
			return temp;
		}

		/// <summary>
		/// Integer field with three shortlist codes, "0", "1" and "2". Each code maps to one
		/// adjustment option, and the identifier argument is the label text without spaces.
		/// </summary>
		private DataDictionaryAssistantField Field_pp_vattol()
		{
			var temp = new DataDictionaryAssistantField("pp_vattol", "VAT Tolerance Check", "VAT Tolerance Check", FieldDataTypes.Integer);
			temp.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("0", "NoAdjustment", "No Adjustment", "No Adjustment"));
			temp.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "SettDiscVATAdjustment", "Settlement DiscountountVAT Adjustment", "Settlement DiscountountVAT Adjustment"));
			temp.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "GeneralVATAdjustment", "General VAT Adjustment", "General VAT Adjustment"));
			return temp;
		}

		/// <summary>
		/// Last Yes/No helper, for pp_zero, with the same empty, "N" and "Y" entries as the other
		/// String-typed shortlist fields.
		/// </summary>
		private DataDictionaryAssistantField Field_pp_zero()
		{
			var temp = new DataDictionaryAssistantField("pp_zero", "Zero Balance", "Zero Balance", FieldDataTypes.String);
			temp.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "no", "No", "No"));
			temp.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "No", "No", "No"));
			temp.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Y", "Yes", "Yes", "Yes"));
			return temp;
		}
	}
}
