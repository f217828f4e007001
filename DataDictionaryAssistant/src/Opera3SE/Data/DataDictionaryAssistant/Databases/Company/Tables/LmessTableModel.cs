/*
 * Describes the lmess table to the data dictionary. Its module, caption and availability flags are
 * fixed strings and booleans, exposed only through the IDataDictionaryTable interface. The field
 * list is built lazily the first time Fields is read. Joins are pushed in from within the assembly
 * through AddJoin and kept in one list. ParentJoins and ChildJoins re-filter that list on every
 * read by comparing each join's ends with this instance, so they only return anything once the
 * owning code has registered joins.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    /// <summary>
    /// Most members are explicit interface implementations, so code holding an LmessTableModel
    /// reference sees only Fields and AddJoin (inside the assembly); everything else needs an
    /// IDataDictionaryTable reference.
    /// </summary>
    public class LmessTableModel : IDataDictionaryTable
    {
        #region Lists

        /// <summary>
        /// Stays null until the first read of Fields, then holds the list for the life of the
        /// object; nothing else assigns it.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        /// <summary>
        /// The null check makes InitialiseFieldList run only on the first read; later reads reuse
        /// the same list. AsReadOnly returns a new read-only wrapper each time, but every wrapper
        /// views that one underlying list, so callers cannot add or remove fields through it.
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields { get { if (_fields == null) InitialiseFieldList(); return _fields.AsReadOnly(); } }

        /// <summary>
        /// The null initialiser is always overwritten by the constructor, which is the only place
        /// this is assigned.
        /// </summary>
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Returns exactly the reference handed to the constructor, so it is null if the caller
        /// passed null.
        /// </summary>
        IDataDictionaryDatabase IDataDictionaryTable.Database => _database;

        /// <summary>
        /// Created up front so AddJoin and the join filters never meet a null list. It holds joins
        /// in both directions, whether this table is the parent or the child end.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
        /// <summary>
        /// Returns the list itself rather than a copy, so a join added later through AddJoin
        /// appears in a collection obtained earlier.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins => _joins;
        /// <summary>
        /// There is no duplicate or direction check, so a join registered twice shows up twice here
        /// and in whichever of ParentJoins or ChildJoins it matches. A join that names neither end
        /// as this table is kept, but only in Joins.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }
        #endregion

        #region Interface methods

        /// <summary>
        /// These descriptive values are constants and do not depend on the database passed to the
        /// constructor.
        /// </summary>
        string IDataDictionaryTable.Module => "Edition";
        string IDataDictionaryTable.ModuleShortCode => "9";
        string IDataDictionaryTable.Caption => "EDI Messages";
        string IDataDictionaryTable.TableName => "lmess";
        /// <summary>
        /// Both availability flags are hard-coded to false for this table.
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInXRL => false;
        bool IDataDictionaryTable.IsAvailableInReportingServices => false;

        /// <summary>
        /// The joins where this table is the child, which lead up to its parent tables. The ==
        /// between interface-typed values compares references, so only this exact instance matches,
        /// not another model of the same table. ToList takes a snapshot: joins added after the call
        /// are missing from the returned collection. A join whose two ends are both this table
        /// appears here and in ChildJoins.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins => _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
        /// <summary>
        /// Mirror of ParentJoins: keeps joins whose parent end is this instance, with the same
        /// snapshot and reference-comparison rules.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins => _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
        #endregion

        #region Initialisers

        /// <summary>
        /// Internal, so only code in this assembly can create the model. The parent database is
        /// stored without a null check and without registering the table with that database.
        /// </summary>
        internal LmessTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// Builds the complete set of 73 field definitions in one go, replacing _fields wholesale;
        /// it is called only from the Fields getter. Each field gets its column name, then the same
        /// text twice for its two descriptive arguments, then its data type.
        /// </summary>
        private void InitialiseFieldList()
        {
            // Entries run in alphabetical order of column name. Levels 1 to 9 each add six
            // columns, the bare lm_levelN plus suffixes f, g, s, t and v, which gives 54 of the
            // 73. In each level the f and v columns are Decimal and the other four are Char. The
            // sq_ audit columns hold their dates as Date but their times as Char, and state is the
            // only ByteArray field.
            _fields = new List<IDataDictionaryField>
            {
                new DataDictionaryAssistantField("datecreated","Date created", "Date created", FieldDataTypes.Date),
                new DataDictionaryAssistantField("datemodified","Date modified", "Date modified", FieldDataTypes.Date),
                new DataDictionaryAssistantField("id","Id", "Id", FieldDataTypes.Int),
                new DataDictionaryAssistantField("lm_desc","Message Description", "Message Description", FieldDataTypes.Char),
                new DataDictionaryAssistantField("lm_feature","Feature Indicator", "Feature Indicator", FieldDataTypes.Char),
                new DataDictionaryAssistantField("lm_filler","Field Seperator", "Field Seperator", FieldDataTypes.Char),
                new DataDictionaryAssistantField("lm_level1","Segments Level 1", "Segments Level 1", FieldDataTypes.Char),
                new DataDictionaryAssistantField("lm_level1f","File Level 1", "File Level 1", FieldDataTypes.Decimal),
                new DataDictionaryAssistantField("lm_level1g","Segment Group Level1", "Segment Group Level1", FieldDataTypes.Char),
                new DataDictionaryAssistantField("lm_level1s","Segment Sequence L1", "Segment Sequence L1", FieldDataTypes.Char),
                new DataDictionaryAssistantField("lm_level1t","Level Heading - 1", "Level Heading - 1", FieldDataTypes.Char),
                new DataDictionaryAssistantField("lm_level1v","Version Level 1", "Version Level 1", FieldDataTypes.Decimal),
                new DataDictionaryAssistantField("lm_level2","Segments Level 2", "Segments Level 2", FieldDataTypes.Char),
                new DataDictionaryAssistantField("lm_level2f","File Level 2", "File Level 2", FieldDataTypes.Decimal),
                new DataDictionaryAssistantField("lm_level2g","Segment Group Level2", "Segment Group Level2", FieldDataTypes.Char),
                new DataDictionaryAssistantField("lm_level2s","Segment Sequence L2", "Segment Sequence L2", FieldDataTypes.Char),
                new DataDictionaryAssistantField("lm_level2t","Level Heading - 2", "Level Heading - 2", FieldDataTypes.Char),
                new DataDictionaryAssistantField("lm_level2v","Version Level 2", "Version Level 2", FieldDataTypes.Decimal),
                new DataDictionaryAssistantField("lm_level3","Segments Level 3", "Segments Level 3", FieldDataTypes.Char),
                new DataDictionaryAssistantField("lm_level3f","File Level 3", "File Level 3", FieldDataTypes.Decimal),
                new DataDictionaryAssistantField("lm_level3g","Segment Group Level3", "Segment Group Level3", FieldDataTypes.Char),
                new DataDictionaryAssistantField("lm_level3s","Segment Sequence L3", "Segment Sequence L3", FieldDataTypes.Char),
                new DataDictionaryAssistantField("lm_level3t","Level Heading - 3", "Level Heading - 3", FieldDataTypes.Char),
                new DataDictionaryAssistantField("lm_level3v","Version Level 3", "Version Level 3", FieldDataTypes.Decimal),
                new DataDictionaryAssistantField("lm_level4","Segments Level 4", "Segments Level 4", FieldDataTypes.Char),
                new DataDictionaryAssistantField("lm_level4f","File Level 4", "File Level 4", FieldDataTypes.Decimal),
                new DataDictionaryAssistantField("lm_level4g","Segment Group Level4", "Segment Group Level4", FieldDataTypes.Char),
                new DataDictionaryAssistantField("lm_level4s","Segment Sequence L4", "Segment Sequence L4", FieldDataTypes.Char),
                new DataDictionaryAssistantField("lm_level4t","Level Heading - 4", "Level Heading - 4", FieldDataTypes.Char),
                new DataDictionaryAssistantField("lm_level4v","Version Level 4", "Version Level 4", FieldDataTypes.Decimal),
                new DataDictionaryAssistantField("lm_level5","Segments Level 5", "Segments Level 5", FieldDataTypes.Char),
                new DataDictionaryAssistantField("lm_level5f","File Level 5", "File Level 5", FieldDataTypes.Decimal),
                new DataDictionaryAssistantField("lm_level5g","Segment Group Level5", "Segment Group Level5", FieldDataTypes.Char),
                new DataDictionaryAssistantField("lm_level5s","Segment Sequence L5", "Segment Sequence L5", FieldDataTypes.Char),
                new DataDictionaryAssistantField("lm_level5t","Level Heading - 5", "Level Heading - 5", FieldDataTypes.Char),
                new DataDictionaryAssistantField("lm_level5v","Version Level 5", "Version Level 5", FieldDataTypes.Decimal),
                new DataDictionaryAssistantField("lm_level6","Segments Level 6", "Segments Level 6", FieldDataTypes.Char),
                new DataDictionaryAssistantField("lm_level6f","File Level 6", "File Level 6", FieldDataTypes.Decimal),
                new DataDictionaryAssistantField("lm_level6g","Segment Group Level6", "Segment Group Level6", FieldDataTypes.Char),
                new DataDictionaryAssistantField("lm_level6s","Segment Sequence L6", "Segment Sequence L6", FieldDataTypes.Char),
                new DataDictionaryAssistantField("lm_level6t","Level Heading - 6", "Level Heading - 6", FieldDataTypes.Char),
                new DataDictionaryAssistantField("lm_level6v","Version Level 6", "Version Level 6", FieldDataTypes.Decimal),
                new DataDictionaryAssistantField("lm_level7","Segments Level 7", "Segments Level 7", FieldDataTypes.Char),
                new DataDictionaryAssistantField("lm_level7f","File Level 7", "File Level 7", FieldDataTypes.Decimal),
                new DataDictionaryAssistantField("lm_level7g","Segment Group Level7", "Segment Group Level7", FieldDataTypes.Char),
                new DataDictionaryAssistantField("lm_level7s","Segment Sequence L7", "Segment Sequence L7", FieldDataTypes.Char),
                new DataDictionaryAssistantField("lm_level7t","Level Heading - 7", "Level Heading - 7", FieldDataTypes.Char),
                new DataDictionaryAssistantField("lm_level7v","Version Level 7", "Version Level 7", FieldDataTypes.Decimal),
                new DataDictionaryAssistantField("lm_level8","Segments Level 8", "Segments Level 8", FieldDataTypes.Char),
                new DataDictionaryAssistantField("lm_level8f","File Level 8", "File Level 8", FieldDataTypes.Decimal),
                new DataDictionaryAssistantField("lm_level8g","Segment Group Level8", "Segment Group Level8", FieldDataTypes.Char),
                new DataDictionaryAssistantField("lm_level8s","Segment Sequence L8", "Segment Sequence L8", FieldDataTypes.Char),
                new DataDictionaryAssistantField("lm_level8t","Level Heading - 8", "Level Heading - 8", FieldDataTypes.Char),
                new DataDictionaryAssistantField("lm_level8v","Version Level 8", "Version Level 8", FieldDataTypes.Decimal),
                new DataDictionaryAssistantField("lm_level9","Segments Level 9", "Segments Level 9", FieldDataTypes.Char),
                new DataDictionaryAssistantField("lm_level9f","File Level 9", "File Level 9", FieldDataTypes.Decimal),
                new DataDictionaryAssistantField("lm_level9g","Segment Group Level9", "Segment Group Level9", FieldDataTypes.Char),
                new DataDictionaryAssistantField("lm_level9s","Segment Sequence L9", "Segment Sequence L9", FieldDataTypes.Char),
                new DataDictionaryAssistantField("lm_level9t","Level Heading - 9", "Level Heading - 9", FieldDataTypes.Char),
                new DataDictionaryAssistantField("lm_level9v","Version Level 9", "Version Level 9", FieldDataTypes.Decimal),
                new DataDictionaryAssistantField("lm_message","Message Name", "Message Name", FieldDataTypes.Char),
                new DataDictionaryAssistantField("lm_mtype","Message Type", "Message Type", FieldDataTypes.Char),
                new DataDictionaryAssistantField("lm_rdate","Message Revision Dte", "Message Revision Dte", FieldDataTypes.Date),
                new DataDictionaryAssistantField("lm_slength","Segment Ident Length", "Segment Ident Length", FieldDataTypes.Decimal),
                new DataDictionaryAssistantField("lm_source","Source of Message", "Source of Message", FieldDataTypes.Char),
                new DataDictionaryAssistantField("lm_xtype","External Type", "External Type", FieldDataTypes.Char),
                new DataDictionaryAssistantField("sq_amdate","Amendment Date", "Amendment Date", FieldDataTypes.Date),
                new DataDictionaryAssistantField("sq_amtime","Amendment Time", "Amendment Time", FieldDataTypes.Char),
                new DataDictionaryAssistantField("sq_amuser","Amendment User", "Amendment User", FieldDataTypes.Char),
                new DataDictionaryAssistantField("sq_crdate","Creation Date", "Creation Date", FieldDataTypes.Date),
                new DataDictionaryAssistantField("sq_crtime","Creation Time", "Creation Time", FieldDataTypes.Char),
                new DataDictionaryAssistantField("sq_cruser","Creation User", "Creation User", FieldDataTypes.Char),
                new DataDictionaryAssistantField("state","State", "State", FieldDataTypes.ByteArray)
            };
        }
        #endregion
    }
}
