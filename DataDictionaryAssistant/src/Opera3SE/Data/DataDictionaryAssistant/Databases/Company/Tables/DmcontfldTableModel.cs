/*
 * Describes the company table dmcontfld to the data dictionary through IDataDictionaryTable. It
 * exposes fixed metadata (table name, caption, module), a list of 81 column definitions that is
 * built on demand, and the joins that link the table to others. The owning database passes itself
 * to the internal constructor and then registers joins with AddJoin. ParentJoins and ChildJoins
 * both filter that one join list, splitting it by which side of each join this instance sits on.
 * Column definitions are not created until Fields is first read, and that same list serves every
 * later read.
 */
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using System;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
	/// <summary>
	/// Apart from Fields, every interface member is implemented explicitly, so Database, Joins, the
	/// metadata strings and the join filters can only be reached through an IDataDictionaryTable
	/// reference, not through a DmcontfldTableModel variable.
	/// </summary>
	public class DmcontfldTableModel : IDataDictionaryTable
	{
		/// <summary>
		/// Stays null until Fields is first read; the null itself is the marker that
		/// InitialiseFieldList has not run yet.
		/// </summary>
		List<IDataDictionaryField> _fields;
		/// <summary>
		/// Set once by the constructor, so the null initialiser is always overwritten before any
		/// member can read it.
		/// </summary>
		private IDataDictionaryDatabase _database = null;
		/// <summary>
		/// Holds every join registered for this table, whichever side the table is on. It starts
		/// empty rather than null, so Joins, ParentJoins and ChildJoins return empty collections
		/// before any AddJoin call.
		/// </summary>
		private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

		internal DmcontfldTableModel(IDataDictionaryDatabase parentDatabase)
		{
			_database = parentDatabase;
		}

		/// <summary>
		/// Appends without checking for duplicates or whether the join mentions this table at all.
		/// Adding the same join twice makes it appear twice in Joins and in whichever filtered view
		/// it matches.
		/// </summary>
		internal void AddJoin(IDataDictionaryJoin join)
		{
			_joins.Add(join);
		}

		IDataDictionaryDatabase IDataDictionaryTable.Database => _database;
		/// <summary>
		/// Hands out the live list typed as read-only, so joins added later through AddJoin are
		/// visible to anyone still holding the returned reference.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins => _joins;
		string IDataDictionaryTable.Module => "Sales Pipeline Management";
		string IDataDictionaryTable.ModuleShortCode => "X"; 
		string IDataDictionaryTable.Caption => "User Defined Fields";
		string IDataDictionaryTable.TableName => "dmcontfld";
		bool IDataDictionaryTable.IsAvailableInXRL => true;
		bool IDataDictionaryTable.IsAvailableInReportingServices => true;
		/// <summary>
		/// Public, unlike the other members, so it can also be read from the concrete type.
		/// </summary>
		public IReadOnlyCollection<IDataDictionaryField> Fields
		{
			get
			{
				// The first read builds the list; later reads skip this and reuse it.
				if (_fields == null)
					InitialiseFieldList();
				// AsReadOnly wraps the existing list without copying it, so callers cannot add or
				// remove columns through the returned collection.
				return _fields.AsReadOnly();
			}
		}

		/// <summary>
		/// The == here compares interface references, so a join counts only if its ChildTable is
		/// this exact instance. ToList takes a snapshot, so the result does not change after later
		/// AddJoin calls. A join whose ParentTable and ChildTable are both this instance appears in
		/// both ParentJoins and ChildJoins. A join naming neither side appears in neither, though
		/// it stays in Joins.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins => _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
		/// <summary>
		/// Mirror of ParentJoins: keeps joins whose ParentTable is this instance, again as a fresh
		/// snapshot on each read.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins => _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();

		#region Fields
		/// <summary>
		/// Called only from the Fields getter; it assigns a new list before adding, so _fields is
		/// non-null once this returns. Each entry gives the column name, two caption strings that
		/// are identical in every entry here, and a data type. Entries follow ordinal string order,
		/// which is why f10capt through f19capt come before f1capt.
		/// </summary>
		private void InitialiseFieldList()
		{
			_fields = new List<IDataDictionaryField>();
			_fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
			// Caption columns run from f1capt to f28capt, all text. Only numbers 1 to 8 also get
			// the dec, len, lookup, mand, type and updhist columns, so f9capt to f28capt stand
			// alone.
			_fields.Add(new DataDictionaryAssistantField("f10capt", "f10capt", "f10capt", FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField("f11capt", "f11capt", "f11capt", FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField("f12capt", "f12capt", "f12capt", FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField("f13capt", "f13capt", "f13capt", FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField("f14capt", "f14capt", "f14capt", FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField("f15capt", "f15capt", "f15capt", FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField("f16capt", "f16capt", "f16capt", FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField("f17capt", "f17capt", "f17capt", FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField("f18capt", "f18capt", "f18capt", FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField("f19capt", "f19capt", "f19capt", FieldDataTypes.Text));
			// Example of a full group: number 1 contributes seven columns (f1capt, f1dec, f1len,
			// f1lookup, f1mand, f1type, f1updhist) with types Text, Integer, Integer, Boolean,
			// Decimal, Text and Decimal. Numbers 2 to 8 repeat exactly this pattern.
			_fields.Add(new DataDictionaryAssistantField("f1capt", "f1capt", "f1capt", FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField("f1dec", "f1dec", "f1dec", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("f1len", "f1len", "f1len", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("f1lookup", "f1lookup", "f1lookup", FieldDataTypes.Boolean));
			_fields.Add(new DataDictionaryAssistantField("f1mand", "f1mand", "f1mand", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("f1type", "f1type", "f1type", FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField("f1updhist", "f1updhist", "f1updhist", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("f20capt", "f20capt", "f20capt", FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField("f21capt", "f21capt", "f21capt", FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField("f22capt", "f22capt", "f22capt", FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField("f23capt", "f23capt", "f23capt", FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField("f24capt", "f24capt", "f24capt", FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField("f25capt", "f25capt", "f25capt", FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField("f26capt", "f26capt", "f26capt", FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField("f27capt", "f27capt", "f27capt", FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField("f28capt", "f28capt", "f28capt", FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField("f2capt", "f2capt", "f2capt", FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField("f2dec", "f2dec", "f2dec", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("f2len", "f2len", "f2len", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("f2lookup", "f2lookup", "f2lookup", FieldDataTypes.Boolean));
			_fields.Add(new DataDictionaryAssistantField("f2mand", "f2mand", "f2mand", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("f2type", "f2type", "f2type", FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField("f2updhist", "f2updhist", "f2updhist", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("f3capt", "f3capt", "f3capt", FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField("f3dec", "f3dec", "f3dec", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("f3len", "f3len", "f3len", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("f3lookup", "f3lookup", "f3lookup", FieldDataTypes.Boolean));
			_fields.Add(new DataDictionaryAssistantField("f3mand", "f3mand", "f3mand", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("f3type", "f3type", "f3type", FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField("f3updhist", "f3updhist", "f3updhist", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("f4capt", "f4capt", "f4capt", FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField("f4dec", "f4dec", "f4dec", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("f4len", "f4len", "f4len", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("f4lookup", "f4lookup", "f4lookup", FieldDataTypes.Boolean));
			_fields.Add(new DataDictionaryAssistantField("f4mand", "f4mand", "f4mand", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("f4type", "f4type", "f4type", FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField("f4updhist", "f4updhist", "f4updhist", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("f5capt", "f5capt", "f5capt", FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField("f5dec", "f5dec", "f5dec", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("f5len", "f5len", "f5len", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("f5lookup", "f5lookup", "f5lookup", FieldDataTypes.Boolean));
			_fields.Add(new DataDictionaryAssistantField("f5mand", "f5mand", "f5mand", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("f5type", "f5type", "f5type", FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField("f5updhist", "f5updhist", "f5updhist", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("f6capt", "f6capt", "f6capt", FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField("f6dec", "f6dec", "f6dec", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("f6len", "f6len", "f6len", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("f6lookup", "f6lookup", "f6lookup", FieldDataTypes.Boolean));
			_fields.Add(new DataDictionaryAssistantField("f6mand", "f6mand", "f6mand", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("f6type", "f6type", "f6type", FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField("f6updhist", "f6updhist", "f6updhist", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("f7capt", "f7capt", "f7capt", FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField("f7dec", "f7dec", "f7dec", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("f7len", "f7len", "f7len", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("f7lookup", "f7lookup", "f7lookup", FieldDataTypes.Boolean));
			_fields.Add(new DataDictionaryAssistantField("f7mand", "f7mand", "f7mand", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("f7type", "f7type", "f7type", FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField("f7updhist", "f7updhist", "f7updhist", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("f8capt", "f8capt", "f8capt", FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField("f8dec", "f8dec", "f8dec", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("f8len", "f8len", "f8len", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("f8lookup", "f8lookup", "f8lookup", FieldDataTypes.Boolean));
			_fields.Add(new DataDictionaryAssistantField("f8mand", "f8mand", "f8mand", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("f8type", "f8type", "f8type", FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField("f8updhist", "f8updhist", "f8updhist", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("f9capt", "f9capt", "f9capt", FieldDataTypes.Text));
			// The non-numbered columns id, recordtype and state sort after f9capt, so they close
			// the list. Id is typed Positiveinteger and state is typed Enum, unlike the text and
			// numeric types above.
			_fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Positiveinteger));
			_fields.Add(new DataDictionaryAssistantField("recordtype", "recordtype", "recordtype", FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Enum));
		}
		#endregion
	}
}
