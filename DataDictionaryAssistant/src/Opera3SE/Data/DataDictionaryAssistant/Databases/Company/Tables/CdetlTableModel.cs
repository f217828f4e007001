/*
 * Describes the "cdetl" table for the data dictionary: fixed metadata, a field list and the joins
 * it takes part in. Table name, caption, module and availability flags are constants. The field
 * descriptors are built on the first read of Fields and kept for later reads. Joins come in from
 * outside through AddJoin into one list, which ParentJoins and ChildJoins filter by which side of
 * each join this instance sits on. Joins added after a read appear on the next read, because every
 * read filters the live list again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
// ReSharper disable StringLiteralTypo
// ReSharper disable CommentTypo
// ReSharper disable IdentifierTypo

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    /// <summary>
    /// Every member except Fields is an explicit implementation of IDataDictionaryTable, so callers
    /// holding the class type must cast to the interface to read metadata or joins.
    /// </summary>
    public class CdetlTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until the first read of Fields, which uses null to decide whether the list
        /// still has to be built.
        /// </summary>
        private List<IDataDictionaryField> _fields;

        /// <summary>
        /// Set once by the constructor and returned unchanged by the Database property; a null
        /// parent is not rejected.
        /// </summary>
        private IDataDictionaryDatabase _database = null;

        /// <summary>
        /// Internal, so only code in this assembly can create the model and attach it to a
        /// database.
        /// </summary>
        internal CdetlTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// One list holds joins in both directions; the direction is worked out on each read by
        /// comparing this instance with the join's ParentTable and ChildTable.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        /// <summary>
        /// No duplicate or relevance check is made. A join added twice shows up twice in every
        /// view. A join whose two tables are both other instances is listed in Joins but in neither
        /// ParentJoins nor ChildJoins.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join) => _joins.Add(join);

        IDataDictionaryDatabase IDataDictionaryTable.Database => _database;

        /// <summary>
        /// Returns the list itself typed as a read-only collection, so joins added later through
        /// AddJoin are visible to a caller already holding it.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins => _joins;

        /// <summary>
        /// Module, short code, caption and table name are fixed strings that do not depend on the
        /// parent database.
        /// </summary>
        string IDataDictionaryTable.Module => "Stock Control";

        string IDataDictionaryTable.ModuleShortCode => "C";

        string IDataDictionaryTable.Caption => "Price Details";

        string IDataDictionaryTable.TableName => "cdetl";

        /// <summary>
        /// Both availability flags are hard-coded to true.
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInXRL => true;

        bool IDataDictionaryTable.IsAvailableInReportingServices => true;

        /// <summary>
        /// Public rather than an explicit interface member, so it is reachable directly on the
        /// class type as well.
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // The null test means the field list is built only once per instance; every later
                // read returns the same descriptors.
                if (_fields == null) InitialiseFieldList();
                // AsReadOnly wraps the list in a new view on each read, so callers cannot add or
                // remove fields through it.
                return _fields.AsReadOnly();
            }
        }
        
        /// <summary>
        /// Selects joins in which this table is the child, meaning joins that lead up to a parent
        /// table. The match is by reference to this instance, and the result is a new snapshot list
        /// on every read. A join whose ParentTable and ChildTable are both this instance appears
        /// here and in ChildJoins.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins => _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();

        /// <summary>
        /// The reverse of ParentJoins: joins in which this instance is the parent side, again
        /// rebuilt on every read.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins => _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();

        /// <summary>
        /// Adds 64 descriptors in ordinal order of column name, so cd_nsell10 comes between
        /// cd_nsell1 and cd_nsell2. Fields keeps this insertion order.
        /// </summary>
        private void InitialiseFieldList()
        {
            // A fresh list replaces any previous one. Calling this again would discard existing
            // descriptors rather than add duplicates.
            _fields = new List<IDataDictionaryField>();
            // Each descriptor takes the column name, then two text labels, which are identical in
            // every entry here, then a FieldDataTypes value.
            _fields.Add(new DataDictionaryAssistantField(@"cd_code", @"Price Group Code", @"Price Group Code", FieldDataTypes.DataTypeText));
            _fields.Add(new DataDictionaryAssistantField(@"cd_curr", @"Currency Code", @"Currency Code", FieldDataTypes.DataTypeText));
            _fields.Add(new DataDictionaryAssistantField(@"cd_date", @"Date Created/updated", @"Date Created/updated", FieldDataTypes.DataTypeDateTimeTz));
            _fields.Add(new DataDictionaryAssistantField(@"cd_desc", @"Description", @"Description", FieldDataTypes.DataTypeText));
            _fields.Add(new DataDictionaryAssistantField(@"cd_descovr", @"Description override", @"Description override", FieldDataTypes.DataTypeBool));
            _fields.Add(new DataDictionaryAssistantField(@"cd_descuds", @"Description run by UDS", @"Description run by UDS", FieldDataTypes.DataTypeBool));
            _fields.Add(new DataDictionaryAssistantField(@"cd_fundec", @"Foreign Unit Decimal", @"Foreign Unit Decimal", FieldDataTypes.DataTypeInt32));
            _fields.Add(new DataDictionaryAssistantField(@"cd_line", @"Line  Discount", @"Line  Discount", FieldDataTypes.DataTypeBool));
            _fields.Add(new DataDictionaryAssistantField(@"cd_ndate", @"Next SP Date", @"Next SP Date", FieldDataTypes.DataTypeDateTimeTz));
            _fields.Add(new DataDictionaryAssistantField(@"cd_nsell", @"Next Selling Price", @"Next Selling Price", FieldDataTypes.DataTypeInt32));
            // The nsell, quan, sell and ssell groups each have ten numbered slots, 1 to 10. In
            // each group the label for slot 10 is shortened, as in "Qty Brk 10 Next Pric".
            _fields.Add(new DataDictionaryAssistantField(@"cd_nsell1", @"Qty Brk 1 Next Price", @"Qty Brk 1 Next Price", FieldDataTypes.DataTypeInt32));
            _fields.Add(new DataDictionaryAssistantField(@"cd_nsell10", @"Qty Brk 10 Next Pric", @"Qty Brk 10 Next Pric", FieldDataTypes.DataTypeInt32));
            _fields.Add(new DataDictionaryAssistantField(@"cd_nsell2", @"Qty Brk 2 Next Price", @"Qty Brk 2 Next Price", FieldDataTypes.DataTypeInt32));
            _fields.Add(new DataDictionaryAssistantField(@"cd_nsell3", @"Qty Brk 3 Next Price", @"Qty Brk 3 Next Price", FieldDataTypes.DataTypeInt32));
            _fields.Add(new DataDictionaryAssistantField(@"cd_nsell4", @"Qty Brk 4 Next Price", @"Qty Brk 4 Next Price", FieldDataTypes.DataTypeInt32));
            _fields.Add(new DataDictionaryAssistantField(@"cd_nsell5", @"Qty Brk 5 Next Price", @"Qty Brk 5 Next Price", FieldDataTypes.DataTypeInt32));
            _fields.Add(new DataDictionaryAssistantField(@"cd_nsell6", @"Qty Brk 6 Next Price", @"Qty Brk 6 Next Price", FieldDataTypes.DataTypeInt32));
            _fields.Add(new DataDictionaryAssistantField(@"cd_nsell7", @"Qty Brk 7 Next Price", @"Qty Brk 7 Next Price", FieldDataTypes.DataTypeInt32));
            _fields.Add(new DataDictionaryAssistantField(@"cd_nsell8", @"Qty Brk 8 Next Price", @"Qty Brk 8 Next Price", FieldDataTypes.DataTypeInt32));
            _fields.Add(new DataDictionaryAssistantField(@"cd_nsell9", @"Qty Brk 9 Next Price", @"Qty Brk 9 Next Price", FieldDataTypes.DataTypeInt32));
            _fields.Add(new DataDictionaryAssistantField(@"cd_oldpl", @"Old Price Group Code", @"Old Price Group Code", FieldDataTypes.DataTypeText));
            _fields.Add(new DataDictionaryAssistantField(@"cd_over", @"Overall Discount", @"Overall Discount", FieldDataTypes.DataTypeBool));
            _fields.Add(new DataDictionaryAssistantField(@"cd_quan1", @"Qty Brk 1", @"Qty Brk 1", FieldDataTypes.DataTypeInt32));
            _fields.Add(new DataDictionaryAssistantField(@"cd_quan10", @"Qty Brk 10", @"Qty Brk 10", FieldDataTypes.DataTypeInt32));
            _fields.Add(new DataDictionaryAssistantField(@"cd_quan2", @"Qty Brk 2", @"Qty Brk 2", FieldDataTypes.DataTypeInt32));
            _fields.Add(new DataDictionaryAssistantField(@"cd_quan3", @"Qty Brk 3", @"Qty Brk 3", FieldDataTypes.DataTypeInt32));
            _fields.Add(new DataDictionaryAssistantField(@"cd_quan4", @"Qty Brk 4", @"Qty Brk 4", FieldDataTypes.DataTypeInt32));
            _fields.Add(new DataDictionaryAssistantField(@"cd_quan5", @"Qty Brk 5", @"Qty Brk 5", FieldDataTypes.DataTypeInt32));
            _fields.Add(new DataDictionaryAssistantField(@"cd_quan6", @"Qty Brk 6", @"Qty Brk 6", FieldDataTypes.DataTypeInt32));
            _fields.Add(new DataDictionaryAssistantField(@"cd_quan7", @"Qty Brk 7", @"Qty Brk 7", FieldDataTypes.DataTypeInt32));
            _fields.Add(new DataDictionaryAssistantField(@"cd_quan8", @"Qty Brk 8", @"Qty Brk 8", FieldDataTypes.DataTypeInt32));
            _fields.Add(new DataDictionaryAssistantField(@"cd_quan9", @"Qty Brk 9", @"Qty Brk 9", FieldDataTypes.DataTypeInt32));
            _fields.Add(new DataDictionaryAssistantField(@"cd_ref", @"Stock Reference", @"Stock Reference", FieldDataTypes.DataTypeText));
            _fields.Add(new DataDictionaryAssistantField(@"cd_sdate1", @"Start Sale Date", @"Start Sale Date", FieldDataTypes.DataTypeDateTimeTz));
            _fields.Add(new DataDictionaryAssistantField(@"cd_sdate2", @"End Sale Date", @"End Sale Date", FieldDataTypes.DataTypeDateTimeTz));
            _fields.Add(new DataDictionaryAssistantField(@"cd_sell", @"Selling Price", @"Selling Price", FieldDataTypes.DataTypeInt32));
            _fields.Add(new DataDictionaryAssistantField(@"cd_sell1", @"Qty Brk 1 Sell.Price", @"Qty Brk 1 Sell.Price", FieldDataTypes.DataTypeInt32));
            _fields.Add(new DataDictionaryAssistantField(@"cd_sell10", @"Qty Brk 10 Sell.Pric", @"Qty Brk 10 Sell.Pric", FieldDataTypes.DataTypeInt32));
            _fields.Add(new DataDictionaryAssistantField(@"cd_sell2", @"Qty Brk 2 Sell.Price", @"Qty Brk 2 Sell.Price", FieldDataTypes.DataTypeInt32));
            _fields.Add(new DataDictionaryAssistantField(@"cd_sell3", @"Qty Brk 3 Sell.Price", @"Qty Brk 3 Sell.Price", FieldDataTypes.DataTypeInt32));
            _fields.Add(new DataDictionaryAssistantField(@"cd_sell4", @"Qty Brk 4 Sell.Price", @"Qty Brk 4 Sell.Price", FieldDataTypes.DataTypeInt32));
            _fields.Add(new DataDictionaryAssistantField(@"cd_sell5", @"Qty Brk 5 Sell.Price", @"Qty Brk 5 Sell.Price", FieldDataTypes.DataTypeInt32));
            _fields.Add(new DataDictionaryAssistantField(@"cd_sell6", @"Qty Brk 6 Sell.Price", @"Qty Brk 6 Sell.Price", FieldDataTypes.DataTypeInt32));
            _fields.Add(new DataDictionaryAssistantField(@"cd_sell7", @"Qty Brk 7 Sell.Price", @"Qty Brk 7 Sell.Price", FieldDataTypes.DataTypeInt32));
            _fields.Add(new DataDictionaryAssistantField(@"cd_sell8", @"Qty Brk 8 Sell.Price", @"Qty Brk 8 Sell.Price", FieldDataTypes.DataTypeInt32));
            _fields.Add(new DataDictionaryAssistantField(@"cd_sell9", @"Qty Brk 9 Sell.Price", @"Qty Brk 9 Sell.Price", FieldDataTypes.DataTypeInt32));
            _fields.Add(new DataDictionaryAssistantField(@"cd_sett", @"Sett. Discount", @"Sett. Discount", FieldDataTypes.DataTypeBool));
            _fields.Add(new DataDictionaryAssistantField(@"cd_ssell", @"Sale Price", @"Sale Price", FieldDataTypes.DataTypeInt32));
            _fields.Add(new DataDictionaryAssistantField(@"cd_ssell1", @"Qty Brk 1 Sale Price", @"Qty Brk 1 Sale Price", FieldDataTypes.DataTypeInt32));
            _fields.Add(new DataDictionaryAssistantField(@"cd_ssell10", @"Qty Brk 10 Sale Pric", @"Qty Brk 10 Sale Pric", FieldDataTypes.DataTypeInt32));
            _fields.Add(new DataDictionaryAssistantField(@"cd_ssell2", @"Qty Brk 2 Sale Price", @"Qty Brk 2 Sale Price", FieldDataTypes.DataTypeInt32));
            _fields.Add(new DataDictionaryAssistantField(@"cd_ssell3", @"Qty Brk 3 Sale Price", @"Qty Brk 3 Sale Price", FieldDataTypes.DataTypeInt32));
            _fields.Add(new DataDictionaryAssistantField(@"cd_ssell4", @"Qty Brk 4 Sale Price", @"Qty Brk 4 Sale Price", FieldDataTypes.DataTypeInt32));
            _fields.Add(new DataDictionaryAssistantField(@"cd_ssell5", @"Qty Brk 5 Sale Price", @"Qty Brk 5 Sale Price", FieldDataTypes.DataTypeInt32));
            _fields.Add(new DataDictionaryAssistantField(@"cd_ssell6", @"Qty Brk 6 Sale Price", @"Qty Brk 6 Sale Price", FieldDataTypes.DataTypeInt32));
            _fields.Add(new DataDictionaryAssistantField(@"cd_ssell7", @"Qty Brk 7 Sale Price", @"Qty Brk 7 Sale Price", FieldDataTypes.DataTypeInt32));
            _fields.Add(new DataDictionaryAssistantField(@"cd_ssell8", @"Qty Brk 8 Sale Price", @"Qty Brk 8 Sale Price", FieldDataTypes.DataTypeInt32));
            _fields.Add(new DataDictionaryAssistantField(@"cd_ssell9", @"Qty Brk 9 Sale Price", @"Qty Brk 9 Sale Price", FieldDataTypes.DataTypeInt32));
            // Built by a helper because this field also carries a shortlist of allowed values. The
            // helper is called at this point so the field keeps its ordinal place between
            // cd_ssell9 and cd_time.
            _fields.Add(Field_cd_status());
            // Stored as text, unlike cd_date, which uses the date-time type.
            _fields.Add(new DataDictionaryAssistantField(@"cd_time", @"Time Created/updated", @"Time Created/updated", FieldDataTypes.DataTypeText));
            _fields.Add(new DataDictionaryAssistantField(@"datecreated", @"Date created", @"Date created", FieldDataTypes.DataTypeDateTimeTz));
            _fields.Add(new DataDictionaryAssistantField(@"datemodified", @"Date modified", @"Date modified", FieldDataTypes.DataTypeDateTimeTz));
            // The only Guid-typed column in the table.
            _fields.Add(new DataDictionaryAssistantField(@"id", @"Id", @"Id", FieldDataTypes.DataTypeGuid));
            // The only binary-typed column in the table.
            _fields.Add(new DataDictionaryAssistantField(@"state", @"State", @"State", FieldDataTypes.DataTypeBinary));
        }

        /// <summary>
        /// Builds the status field and attaches its shortlist. The local variable has the same name
        /// as the method, which C# allows; inside the body the name refers to the local.
        /// </summary>
        private DataDictionaryAssistantField Field_cd_status()
        {
            var Field_cd_status = new DataDictionaryAssistantField(@"cd_status", @"Status", @"Status", FieldDataTypes.DataTypeText);
            
            // Four shortlist entries are added in this order. Each pairs a stored code with a name
            // and two labels, and the two labels are identical in every entry.
            Field_cd_status.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(@"", @"NotSet", @"Not Set", @"Not Set"));
            Field_cd_status.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(@"A", @"Added", @"Added", @"Added"));
            Field_cd_status.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(@"E", @"Edited", @"Edited", @"Edited"));
            Field_cd_status.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(@"I", @"Inserted", @"Inserted", @"Inserted"));            

            // Returns the fully populated field so InitialiseFieldList can add it like any other
            // descriptor.
            return Field_cd_status;
        }

    }
}
