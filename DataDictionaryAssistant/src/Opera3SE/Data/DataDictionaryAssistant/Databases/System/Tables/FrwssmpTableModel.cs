/*
 * Describes the "frwssmp" table, captioned "Stat payment setting", to the data dictionary
 * assistant through the IDataDictionaryTable interface. The table is created with its parent
 * database, and joins are attached one at a time afterwards through AddJoin. All joins share one
 * list. ParentJoins and ChildJoins filter that list by which end of each join refers to this
 * instance. The column list is not built in the constructor: the first read of Fields fills it
 * with a fixed, ordered set of field descriptors, and later reads reuse that same list.
 */
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.SystemDb.Tables
{
    /// <summary>
    /// Most members are explicit interface implementations, so they can only be reached through an
    /// IDataDictionaryTable reference. Fields is the exception: it is public and can also be read
    /// through a FrwssmpTableModel reference.
    /// </summary>
    public class FrwssmpTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until Fields is first read. InitialiseFieldList then fills it, and the same
        /// list is kept for the life of the object, so a null value here means the columns have not
        /// been built yet.
        /// </summary>
        private List<IDataDictionaryField> _fields = null;
        /// <summary>
        /// This is the database passed to the constructor. It is stored exactly as given, without a
        /// null check, and the Database property returns it unchanged.
        /// </summary>
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Created empty with the object so that AddJoin, Joins, ParentJoins and ChildJoins never
        /// meet a null list. It holds joins where this table is either the parent or the child.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        /// <summary>
        /// Internal, so only code in the same assembly can create the table. The object does no
        /// more setup; fields and joins are left to later calls.
        /// </summary>
        internal FrwssmpTableModel(IDataDictionaryDatabase parentDatabase)
        {
            // Only the reference is kept. This constructor does not register the table with the
            // database.
            _database = parentDatabase;
        }

        /// <summary>
        /// Appends the join without checking for duplicates or checking which end refers to this
        /// table. If the same join is added twice, it shows up twice in Joins and in the filtered
        /// views. A join whose ParentTable and ChildTable both point elsewhere is still stored, but
        /// it appears only in Joins.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            // Nothing here checks for null. A null join is stored as given, and evaluating the
            // lambdas in ParentJoins and ChildJoins would then try to read ChildTable or
            // ParentTable from it.
            _joins.Add(join);
        }

        /// <summary>
        /// Returns the database supplied at construction. This gives callers a path from the table
        /// back to its owning database.
        /// </summary>
        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            // Returns the stored reference directly, so a table built with a null database reports
            // null here.
            get { return _database; }
        }

        /// <summary>
        /// Exposes every join added so far, whichever end this table is on.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            // Returns the live list typed as a read-only collection rather than a copy. Joins
            // added later through AddJoin therefore appear in a collection a caller already holds,
            // and its count can change between reads.
            get { return _joins; }
        }


        /// <summary>
        /// Gives no module for this table.
        /// </summary>
        string IDataDictionaryTable.Module
        {
            // The empty string is a fixed value and is not computed from the database or the
            // joins.
            get { return ""; }
        }

        /// <summary>
        /// Like Module, this has no short code; the value is constant for every instance.
        /// </summary>
        string IDataDictionaryTable.ModuleShortCode
        {
            // A constant empty string, the same value that Module returns.
            get { return ""; }
        }

        /// <summary>
        /// The human-readable title of the table, which is different from the lower-case physical
        /// name in TableName.
        /// </summary>
        string IDataDictionaryTable.Caption
        {
            // A literal, so every instance reports the same caption whatever database it was
            // created with.
            get { return "Stat payment setting"; }
        }

        /// <summary>
        /// The physical table name. The field descriptors built in InitialiseFieldList use the same
        /// lower-case style for their column names.
        /// </summary>
        string IDataDictionaryTable.TableName
        {
            // Fixed for the type; nothing in the instance state affects it.
            get { return "frwssmp"; }
        }

        /// <summary>
        /// Reports that the table is not available in XRL. The value is a constant, so it cannot be
        /// turned on per instance.
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInXRL
        {
            // A constant false, so it has no dependence on the fields or joins.
            get { return false; }
        }

        /// <summary>
        /// Reports that the table is not available in Reporting Services. Like IsAvailableInXRL,
        /// the answer is the same for every instance.
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            // A constant false, matching the XRL flag.
            get { return false; }
        }

        /// <summary>
        /// Builds the column list lazily, on the first read, instead of in the constructor. After
        /// that, each read returns a read-only wrapper over the same underlying list.
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            // Reading this property is what creates the field descriptors. No other member in this
            // class calls InitialiseFieldList.
            get
            {
                // The null check makes the build happen only once: after the first call, _fields
                // is non-null and this line is skipped. Without it, each read would create a new
                // set of field descriptor objects.
                if (_fields == null) InitialiseFieldList();

                // AsReadOnly wraps the existing list instead of copying it, so callers cannot add
                // or remove columns through the result. Each call returns a new wrapper over the
                // same list, with the same objects in the same order.
                return _fields.AsReadOnly();
            }
        }

        /// <summary>
        /// Selects the joins in which this table is the child. These are the joins that lead up to
        /// its parent tables. For example, a join with ParentTable set to another table and
        /// ChildTable set to this one appears here and not in ChildJoins.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            // The result is worked out again on every read from the current contents of _joins.
            get
            {
                // The comparison is between interface-typed references, so it is a reference check
                // against this exact instance. The join must hold this object, not just another
                // table with the same name. ToList takes a snapshot, so joins added later do not
                // change a collection already returned. A join whose parent and child are both
                // this table appears here and in ChildJoins.
                return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }

        /// <summary>
        /// The mirror of ParentJoins. It selects the joins in which this table is the parent, which
        /// lead down to its child tables.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            // Like ParentJoins, this is recomputed on each read, and a list with no matching joins
            // gives an empty collection rather than null.
            get
            {
                // Matches ParentTable by reference to this instance and copies the matches with
                // ToList. The returned collection is a fixed snapshot taken at the time of the
                // call.
                return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }

        /// <summary>
        /// Creates a new list and fills it with one field descriptor per column. Each descriptor is
        /// built from the column name, two text values that are identical for every column here,
        /// and a FieldDataTypes value. The order of the Add calls is the order callers see in
        /// Fields. The first entries are datecreated and datemodified as Date, id as
        /// CharacterNotNull and state as Memo. These are followed by the wm_ columns in
        /// alphabetical order; wm_minval and wm_mppst are NumericInteger and every other wm_ column
        /// is NumericDecimal.
        /// </summary>
        private void InitialiseFieldList()
        {
            // A new list is created here, so this method replaces any earlier list instead of
            // adding to it. Nothing else calls it, and the Fields getter calls it only while
            // _fields is null, so in practice the list is built once.
            _fields = new List<IDataDictionaryField>();

            /////////////////////////////////////////////////////////////////////////
            /// DateCreated
            _fields.Add(new Core.DataDictionaryAssistantField(
                "datecreated",
                "Date created",
                "Date created",
                FieldDataTypes.Date
                ));

            /////////////////////////////////////////////////////////////////////////
            /// DateModified
            _fields.Add(new Core.DataDictionaryAssistantField(
                "datemodified",
                "Date modified",
                "Date modified",
                FieldDataTypes.Date
                ));

            /////////////////////////////////////////////////////////////////////////
            /// ID
            _fields.Add(new Core.DataDictionaryAssistantField(
                "id",
                "Id",
                "Id",
                FieldDataTypes.CharacterNotNull
                ));

            /////////////////////////////////////////////////////////////////////////
            /// State
            _fields.Add(new Core.DataDictionaryAssistantField(
                "state",
                "State",
                "State",
                FieldDataTypes.Memo
                ));

            /////////////////////////////////////////////////////////////////////////
            /// WM_APSTWKS
            _fields.Add(new Core.DataDictionaryAssistantField(
                "wm_apstwks",
                "Wm_apstwks",
                "Wm_apstwks",
                FieldDataTypes.NumericDecimal
                ));

            /////////////////////////////////////////////////////////////////////////
            /// WM_ASPHIGH
            _fields.Add(new Core.DataDictionaryAssistantField(
                "wm_asphigh",
                "Wm_asphigh",
                "Wm_asphigh",
                FieldDataTypes.NumericDecimal
                ));

            /////////////////////////////////////////////////////////////////////////
            /// WM_ASPLOW
            _fields.Add(new Core.DataDictionaryAssistantField(
                "wm_asplow",
                "Wm_asplow",
                "Wm_asplow",
                FieldDataTypes.NumericDecimal
                ));

            /////////////////////////////////////////////////////////////////////////
            /// WM_ASPMWKS
            _fields.Add(new Core.DataDictionaryAssistantField(
                "wm_aspmwks",
                "Wm_aspmwks",
                "Wm_aspmwks",
                FieldDataTypes.NumericDecimal
                ));

            /////////////////////////////////////////////////////////////////////////
            /// WM_ASPNDYS
            _fields.Add(new Core.DataDictionaryAssistantField(
                "wm_aspndys",
                "Wm_aspndys",
                "Wm_aspndys",
                FieldDataTypes.NumericDecimal
                ));

            /////////////////////////////////////////////////////////////////////////
            /// WM_ASPSWKS
            _fields.Add(new Core.DataDictionaryAssistantField(
                "wm_aspswks",
                "Wm_aspswks",
                "Wm_aspswks",
                FieldDataTypes.NumericDecimal
                ));

            /////////////////////////////////////////////////////////////////////////
            /// WM_ASPWKS
            _fields.Add(new Core.DataDictionaryAssistantField(
                "wm_aspwks",
                "Wm_aspwks",
                "Wm_aspwks",
                FieldDataTypes.NumericDecimal
                ));

            /////////////////////////////////////////////////////////////////////////
            /// WM_CLOSSWK
            _fields.Add(new Core.DataDictionaryAssistantField(
                "wm_closswk",
                "Wm_closswk",
                "Wm_closswk",
                FieldDataTypes.NumericDecimal
                ));

            /////////////////////////////////////////////////////////////////////////
            /// WM_CONTWKS
            _fields.Add(new Core.DataDictionaryAssistantField(
                "wm_contwks",
                "Wm_contwks",
                "Wm_contwks",
                FieldDataTypes.NumericDecimal
                ));

            /////////////////////////////////////////////////////////////////////////
            /// WM_HIGHPER
            _fields.Add(new Core.DataDictionaryAssistantField(
                "wm_highper",
                "Wm_highper",
                "Wm_highper",
                FieldDataTypes.NumericDecimal
                ));

            /////////////////////////////////////////////////////////////////////////
            /// WM_HIGHWKS
            _fields.Add(new Core.DataDictionaryAssistantField(
                "wm_highwks",
                "Wm_highwks",
                "Wm_highwks",
                FieldDataTypes.NumericDecimal
                ));

            /////////////////////////////////////////////////////////////////////////
            /// WM_LOWAMT
            _fields.Add(new Core.DataDictionaryAssistantField(
                "wm_lowamt",
                "Wm_lowamt",
                "Wm_lowamt",
                FieldDataTypes.NumericDecimal
                ));

            /////////////////////////////////////////////////////////////////////////
            /// WM_LOWWKS
            _fields.Add(new Core.DataDictionaryAssistantField(
                "wm_lowwks",
                "Wm_lowwks",
                "Wm_lowwks",
                FieldDataTypes.NumericDecimal
                ));

            /////////////////////////////////////////////////////////////////////////
            /// WM_MAXPIW
            _fields.Add(new Core.DataDictionaryAssistantField(
                "wm_maxpiw",
                "Wm_maxpiw",
                "Wm_maxpiw",
                FieldDataTypes.NumericDecimal
                ));

            /////////////////////////////////////////////////////////////////////////
            /// WM_MAXSPWK
            _fields.Add(new Core.DataDictionaryAssistantField(
                "wm_maxspwk",
                "Wm_maxspwk",
                "Wm_maxspwk",
                FieldDataTypes.NumericDecimal
                ));

            /////////////////////////////////////////////////////////////////////////
            /// WM_MEDWKS
            _fields.Add(new Core.DataDictionaryAssistantField(
                "wm_medwks",
                "Wm_medwks",
                "Wm_medwks",
                FieldDataTypes.NumericDecimal
                ));

            /////////////////////////////////////////////////////////////////////////
            /// WM_MINVAL
            _fields.Add(new Core.DataDictionaryAssistantField(
                "wm_minval",
                "Wm_minval",
                "Wm_minval",
                FieldDataTypes.NumericInteger
                ));

            /////////////////////////////////////////////////////////////////////////
            /// WM_MPPST
            _fields.Add(new Core.DataDictionaryAssistantField(
                "wm_mppst",
                "Wm_mppst",
                "Wm_mppst",
                FieldDataTypes.NumericInteger
                ));

            /////////////////////////////////////////////////////////////////////////
            /// WM_MPPWKS
            _fields.Add(new Core.DataDictionaryAssistantField(
                "wm_mppwks",
                "Wm_mppwks",
                "Wm_mppwks",
                FieldDataTypes.NumericDecimal
                ));

            /////////////////////////////////////////////////////////////////////////
            /// WM_MPSTWKS
            _fields.Add(new Core.DataDictionaryAssistantField(
                "wm_mpstwks",
                "Wm_mpstwks",
                "Wm_mpstwks",
                FieldDataTypes.NumericDecimal
                ));

            /////////////////////////////////////////////////////////////////////////
            /// WM_NTFYDYS
            _fields.Add(new Core.DataDictionaryAssistantField(
                "wm_ntfydys",
                "Wm_ntfydys",
                "Wm_ntfydys",
                FieldDataTypes.NumericDecimal
                ));

            /////////////////////////////////////////////////////////////////////////
            /// WM_NUMBER
            _fields.Add(new Core.DataDictionaryAssistantField(
                "wm_number",
                "Wm_number",
                "Wm_number",
                FieldDataTypes.NumericDecimal
                ));

            /////////////////////////////////////////////////////////////////////////
            /// WM_PENDWKS
            _fields.Add(new Core.DataDictionaryAssistantField(
                "wm_pendwks",
                "Wm_pendwks",
                "Wm_pendwks",
                FieldDataTypes.NumericDecimal
                ));

            /////////////////////////////////////////////////////////////////////////
            /// WM_PILLWKS
            _fields.Add(new Core.DataDictionaryAssistantField(
                "wm_pillwks",
                "Wm_pillwks",
                "Wm_pillwks",
                FieldDataTypes.NumericDecimal
                ));

            /////////////////////////////////////////////////////////////////////////
            /// WM_PIWDYS
            _fields.Add(new Core.DataDictionaryAssistantField(
                "wm_piwdys",
                "Wm_piwdys",
                "Wm_piwdys",
                FieldDataTypes.NumericDecimal
                ));

            /////////////////////////////////////////////////////////////////////////
            /// WM_PIWLINK
            _fields.Add(new Core.DataDictionaryAssistantField(
                "wm_piwlink",
                "Wm_piwlink",
                "Wm_piwlink",
                FieldDataTypes.NumericDecimal
                ));

            /////////////////////////////////////////////////////////////////////////
            /// WM_PPLDYNI
            _fields.Add(new Core.DataDictionaryAssistantField(
                "wm_ppldyni",
                "Wm_ppldyni",
                "Wm_ppldyni",
                FieldDataTypes.NumericDecimal
                ));

            /////////////////////////////////////////////////////////////////////////
            /// WM_PPNDWKS
            _fields.Add(new Core.DataDictionaryAssistantField(
                "wm_ppndwks",
                "Wm_ppndwks",
                "Wm_ppndwks",
                FieldDataTypes.NumericDecimal
                ));

            /////////////////////////////////////////////////////////////////////////
            /// WM_QD1FR
            _fields.Add(new Core.DataDictionaryAssistantField(
                "wm_qd1fr",
                "Wm_qd1fr",
                "Wm_qd1fr",
                FieldDataTypes.NumericDecimal
                ));

            /////////////////////////////////////////////////////////////////////////
            /// WM_QD2FR
            _fields.Add(new Core.DataDictionaryAssistantField(
                "wm_qd2fr",
                "Wm_qd2fr",
                "Wm_qd2fr",
                FieldDataTypes.NumericDecimal
                ));

            /////////////////////////////////////////////////////////////////////////
            /// WM_QD3FR
            _fields.Add(new Core.DataDictionaryAssistantField(
                "wm_qd3fr",
                "Wm_qd3fr",
                "Wm_qd3fr",
                FieldDataTypes.NumericDecimal
                ));

            /////////////////////////////////////////////////////////////////////////
            /// WM_QD4FR
            _fields.Add(new Core.DataDictionaryAssistantField(
                "wm_qd4fr",
                "Wm_qd4fr",
                "Wm_qd4fr",
                FieldDataTypes.NumericDecimal
                ));

            /////////////////////////////////////////////////////////////////////////
            /// WM_QD5FR
            _fields.Add(new Core.DataDictionaryAssistantField(
                "wm_qd5fr",
                "Wm_qd5fr",
                "Wm_qd5fr",
                FieldDataTypes.NumericDecimal
                ));

            /////////////////////////////////////////////////////////////////////////
            /// WM_QD6FR
            _fields.Add(new Core.DataDictionaryAssistantField(
                "wm_qd6fr",
                "Wm_qd6fr",
                "Wm_qd6fr",
                FieldDataTypes.NumericDecimal
                ));

            /////////////////////////////////////////////////////////////////////////
            /// WM_QD7FR
            _fields.Add(new Core.DataDictionaryAssistantField(
                "wm_qd7fr",
                "Wm_qd7fr",
                "Wm_qd7fr",
                FieldDataTypes.NumericDecimal
                ));

            /////////////////////////////////////////////////////////////////////////
            /// WM_QUALWKS
            _fields.Add(new Core.DataDictionaryAssistantField(
                "wm_qualwks",
                "Wm_qualwks",
                "Wm_qualwks",
                FieldDataTypes.NumericDecimal
                ));

            /////////////////////////////////////////////////////////////////////////
            /// WM_REGCPER
            _fields.Add(new Core.DataDictionaryAssistantField(
                "wm_regcper",
                "Wm_regcper",
                "Wm_regcper",
                FieldDataTypes.NumericDecimal
                ));

            /////////////////////////////////////////////////////////////////////////
            /// WM_REGRPER
            _fields.Add(new Core.DataDictionaryAssistantField(
                "wm_regrper",
                "Wm_regrper",
                "Wm_regrper",
                FieldDataTypes.NumericDecimal
                ));

            /////////////////////////////////////////////////////////////////////////
            /// WM_RPSMP
            _fields.Add(new Core.DataDictionaryAssistantField(
                "wm_rpsmp",
                "Wm_rpsmp",
                "Wm_rpsmp",
                FieldDataTypes.NumericDecimal
                ));

            /////////////////////////////////////////////////////////////////////////
            /// WM_RPSSP
            _fields.Add(new Core.DataDictionaryAssistantField(
                "wm_rpssp",
                "Wm_rpssp",
                "Wm_rpssp",
                FieldDataTypes.NumericDecimal
                ));

            /////////////////////////////////////////////////////////////////////////
            /// WM_SAPHIGH
            _fields.Add(new Core.DataDictionaryAssistantField(
                "wm_saphigh",
                "Wm_saphigh",
                "Wm_saphigh",
                FieldDataTypes.NumericDecimal
                ));

            /////////////////////////////////////////////////////////////////////////
            /// WM_SAPLOW
            _fields.Add(new Core.DataDictionaryAssistantField(
                "wm_saplow",
                "Wm_saplow",
                "Wm_saplow",
                FieldDataTypes.NumericDecimal
                ));

            /////////////////////////////////////////////////////////////////////////
            /// WM_SAPWKS
            _fields.Add(new Core.DataDictionaryAssistantField(
                "wm_sapwks",
                "Wm_sapwks",
                "Wm_sapwks",
                FieldDataTypes.NumericDecimal
                ));

            /////////////////////////////////////////////////////////////////////////
            /// WM_SERCPER
            _fields.Add(new Core.DataDictionaryAssistantField(
                "wm_sercper",
                "Wm_sercper",
                "Wm_sercper",
                FieldDataTypes.NumericDecimal
                ));

            /////////////////////////////////////////////////////////////////////////
            /// WM_SERRPER
            _fields.Add(new Core.DataDictionaryAssistantField(
                "wm_serrper",
                "Wm_serrper",
                "Wm_serrper",
                FieldDataTypes.NumericDecimal
                ));

            /////////////////////////////////////////////////////////////////////////
            /// WM_SNLPHI
            _fields.Add(new Core.DataDictionaryAssistantField(
                "wm_snlphi",
                "Wm_snlphi",
                "Wm_snlphi",
                FieldDataTypes.NumericDecimal
                ));

            /////////////////////////////////////////////////////////////////////////
            /// WM_SNLPLO
            _fields.Add(new Core.DataDictionaryAssistantField(
                "wm_snlplo",
                "Wm_snlplo",
                "Wm_snlplo",
                FieldDataTypes.NumericDecimal
                ));

            /////////////////////////////////////////////////////////////////////////
            /// WM_SPBHIGH
            _fields.Add(new Core.DataDictionaryAssistantField(
                "wm_spbhigh",
                "Wm_spbhigh",
                "Wm_spbhigh",
                FieldDataTypes.NumericDecimal
                ));

            /////////////////////////////////////////////////////////////////////////
            /// WM_SPBLOW
            _fields.Add(new Core.DataDictionaryAssistantField(
                "wm_spblow",
                "Wm_spblow",
                "Wm_spblow",
                FieldDataTypes.NumericDecimal
                ));

            /////////////////////////////////////////////////////////////////////////
            /// WM_SPBPNIH
            _fields.Add(new Core.DataDictionaryAssistantField(
                "wm_spbpnih",
                "Wm_spbpnih",
                "Wm_spbpnih",
                FieldDataTypes.NumericDecimal
                ));

            /////////////////////////////////////////////////////////////////////////
            /// WM_SPBPNIL
            _fields.Add(new Core.DataDictionaryAssistantField(
                "wm_spbpnil",
                "Wm_spbpnil",
                "Wm_spbpnil",
                FieldDataTypes.NumericDecimal
                ));

            /////////////////////////////////////////////////////////////////////////
            /// WM_SPPHIGH
            _fields.Add(new Core.DataDictionaryAssistantField(
                "wm_spphigh",
                "Wm_spphigh",
                "Wm_spphigh",
                FieldDataTypes.NumericDecimal
                ));

            /////////////////////////////////////////////////////////////////////////
            /// WM_SPPLDYS
            _fields.Add(new Core.DataDictionaryAssistantField(
                "wm_sppldys",
                "Wm_sppldys",
                "Wm_sppldys",
                FieldDataTypes.NumericDecimal
                ));

            /////////////////////////////////////////////////////////////////////////
            /// WM_SPPLOW
            _fields.Add(new Core.DataDictionaryAssistantField(
                "wm_spplow",
                "Wm_spplow",
                "Wm_spplow",
                FieldDataTypes.NumericDecimal
                ));

            /////////////////////////////////////////////////////////////////////////
            /// WM_SPPNDYS
            _fields.Add(new Core.DataDictionaryAssistantField(
                "wm_sppndys",
                "Wm_sppndys",
                "Wm_sppndys",
                FieldDataTypes.NumericDecimal
                ));

            /////////////////////////////////////////////////////////////////////////
            /// WM_SPPWKS
            _fields.Add(new Core.DataDictionaryAssistantField(
                "wm_sppwks",
                "Wm_sppwks",
                "Wm_sppwks",
                FieldDataTypes.NumericDecimal
                ));

            /////////////////////////////////////////////////////////////////////////
            /// WM_SSPRECP
            _fields.Add(new Core.DataDictionaryAssistantField(
                "wm_ssprecp",
                "Wm_ssprecp",
                "Wm_ssprecp",
                FieldDataTypes.NumericDecimal
                ));

            /////////////////////////////////////////////////////////////////////////
            /// WM_WAITDYS
            _fields.Add(new Core.DataDictionaryAssistantField(
                "wm_waitdys",
                "Wm_waitdys",
                "Wm_waitdys",
                FieldDataTypes.NumericDecimal
                ));

            /////////////////////////////////////////////////////////////////////////
            /// WM_WARNSSP
            _fields.Add(new Core.DataDictionaryAssistantField(
                "wm_warnssp",
                "Wm_warnssp",
                "Wm_warnssp",
                FieldDataTypes.NumericDecimal
                ));


        }
    }
}
