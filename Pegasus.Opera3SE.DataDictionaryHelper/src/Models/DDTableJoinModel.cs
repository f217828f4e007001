/*
 * Represents one join between a parent and a child table in a data-dictionary database. Its
 * settings are kept as named elements in three display sections, and its field pairings are kept
 * in Fields. The two table definitions are loaded lazily from the owning database and cached, and
 * the cache is refreshed when the table name stored in an element changes. SetDefaultJoinValues
 * fills in the captions, verbose names, comments and a unique name once the tables are chosen. The
 * remaining methods validate the join, save through the database, check whether deleting it breaks
 * complex-method parameters further down chains of joins, and decide whether the join counts as
 * complex for Entity Framework or Entity Framework Core.
 */
using Pegasus.Opera3SE.DataDictionaryHelper.Constants;
using Pegasus.Opera3SE.DataDictionaryHelper.CoreClasses;
using Pegasus.Opera3SE.DataDictionaryHelper.ExtensionMethods;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.DataDictionaryHelper.Models
{
    public class DDTableJoinModel:BaseModel
    {
        /// <summary>
        /// Initialise passes literal copies of these names to InSection instead of using these
        /// constants, so renaming a section here means changing those strings as well.
        /// </summary>
        private static class ModelDisplaySections
        {    //These strings are what will appear in the user interface
            public const string JoinDetails = "Join details";            
            public const string ParentTable = "Parent table";
            public const string ChildTable = "Child table";

            /// <summary>
            /// The array order is the order in which the sections are registered in Initialise.
            /// </summary>
            public static string[] GetAllSections()
            {
                return new string[] { JoinDetails, ParentTable, ChildTable };
            }
        }

        /// <summary>
        /// Cached table definitions behind the ParentTable and ChildTable properties. They are
        /// replaced when the stored table name no longer matches the element and are cleared by
        /// ResetTableReferences.
        /// </summary>
        private DDTableModel _parentTable;
        private DDTableModel _childTable;

        /// <summary>
        /// A join is identified by its Name element, which is also the value that IsModelValid
        /// checks for duplicates across the database.
        /// </summary>
        public override string GetElementId()
        {
            return this[TableJoinElement.Name].Value;
        }

        /// <summary>
        /// Builds a join with no owning database, so ParentTable, ChildTable and saving have
        /// nothing to work with until SetParent or the ParentDatabase property is set.
        /// </summary>
        public DDTableJoinModel() : base()
        {
            Initialise();
        }

        public DDTableJoinModel(DDDatabaseModel parentDatabase) : base()
        {
            Initialise();
            ParentDatabase = parentDatabase;
        }

        /// <summary>
        /// Display sections are registered before any element is placed into them. Each element's
        /// position inside its section is given by the number passed to InSection.
        /// </summary>
        private void Initialise()
        {
            //Register display sections
            this.RegisterDisplaySections(ModelDisplaySections.GetAllSections());

            // The join name can only be edited while the join is new, because it acts as the
            // element id that other joins and parameters match against.
            this.AddModelElement(TableJoinElement.Name.ToString(), "Join name").WithElementType(ElementValueType.Text).WithRequired(true)
                .InSection("Join details", 1).WithUserEditibility(UserEditableTypes.ReadOnlyUnlessNew);

            this.AddModelElement(TableJoinElement.JoinType.ToString(), "Join type").WithShortlist(TableJoinTypes.GetAllTypes()).WithRequired(true)
                .InSection("Join details", 2);

            // This default text is the sentinel that IsInterDatabaseJoin compares against: any
            // other value, including an empty one, marks the join as spanning databases.
            this.AddModelElement(TableJoinElement.ParentDatabase.ToString(), "Parent database").WithElementType(ElementValueType.Text).WithDefaultValue("-- Same as child --").WithDynamicShortlist(DynamicShortlistTypes.LinkedDatabaseList, false).WithRequired(true)
                .InSection("Parent table", 1);

            this.AddModelElement(TableJoinElement.ParentTable.ToString(), "Parent table").WithElementType(ElementValueType.Text).WithDynamicShortlist(DynamicShortlistTypes.TableList, false).WithRequired(true)
                .InSection("Parent table", 2);

            // Verbose names become navigation names from one table to the other, so they must
            // follow the property or class name pattern and are locked once sealed.
            this.AddModelElement(TableJoinElement.ParentVerboseName.ToString(), "Parent verbose name").WithElementType(ElementValueType.Text).WithRequired(true).WithTextPattern(ElementTextPattern.PropertyOrClassName)
                .InSection("Parent table", 3).WithUserEditibility(UserEditableTypes.ReadOnlyWhenSealed);

            this.AddModelElement(TableJoinElement.ParentTableComments.ToString(), "Parent comments").WithElementType(ElementValueType.MultilineText)
                 .InSection("Parent table", 5);

            this.AddModelElement(TableJoinElement.ChildTable.ToString(), "Child table").WithElementType(ElementValueType.Text).WithDynamicShortlist(DynamicShortlistTypes.TableList, false).WithRequired(true)
                .InSection("Child table", 1);

            this.AddModelElement(TableJoinElement.ChildVerboseName.ToString(), "Child verbose name").WithElementType(ElementValueType.Text).WithRequired(true).WithTextPattern(ElementTextPattern.PropertyOrClassName)
                .InSection("Child table", 2).WithUserEditibility(UserEditableTypes.ReadOnlyWhenSealed);

            this.AddModelElement(TableJoinElement.ChildTableComments.ToString(), "Child comments").WithElementType(ElementValueType.MultilineText)
                .InSection("Child table", 4);

            // IsExcluded only treats the exact text "Yes" as excluded, so the default "No" and any
            // other value keep the join included.
            this.AddModelElement(TableJoinElement.Exclude.ToString(), "Exclude in Opera 3 SE").WithElementType(ElementValueType.Boolean).WithDefaultValue("No").WithShortlist(BooleanStates.GetAllTypes())
                .InSection("Join details", 3);

            this.AddModelElement(TableJoinElement.ParentTableCaption.ToString(), "Parent caption").WithElementType(ElementValueType.Text)
                .InSection("Parent table", 4);

            this.AddModelElement(TableJoinElement.ChildTableCaption.ToString(), "Child caption").WithElementType(ElementValueType.Text)
                .InSection("Child table", 3);

            this.AddModelElement(TableJoinElement.ChildHasParent.ToString(), "Child has parent when").WithElementType(ElementValueType.Text).WithDefaultValue("Any field has a value")
                .InSection("Child table", 5).WithShortlist(TableJoinChildHasParentConditionTypes.GetAllTypes()).WithRequired(true);
            // Fields starts empty. With no fields, GetParentTableFields and GetChildTableFields
            // both return an empty string, because All is true on an empty list.
            Fields = new List<DDFieldJoinModel>();
        }

        /// <summary>
        /// Typed access to elements: the enum member's ToString is the key that Initialise
        /// registered, so an enum name and its registered key must stay identical.
        /// </summary>
        public DDElementModel this[TableJoinElement element]
        {
            get
            {
                return this[element.ToString()];
            }
            set
            {
                this[element.ToString()] = value;
            }
        }

        protected override string ParentElementName => "TableJoin";

        /// <summary>
        /// All three dynamic shortlists are filled from the owning database, and only when there is
        /// one. The base refresh runs in every case.
        /// </summary>
        public override void RefreshDynamicShortlistData()
        {
            if (ParentDatabase != null)
            {
                this[TableJoinElement.ParentTable].RefreshDynamicShortlistFromDatabase(ParentDatabase);
                this[TableJoinElement.ChildTable].RefreshDynamicShortlistFromDatabase(ParentDatabase);
                this[TableJoinElement.ParentDatabase].RefreshDynamicShortlistFromDatabase(ParentDatabase);
            }
            base.RefreshDynamicShortlistData();
        }

        private bool? _childUpdateKeyMatches;
        /// <summary>
        /// Computed on first read together with ParentUpdateKeyMatches and cached from then on.
        /// Later changes to Fields or to the child table's update key do not recompute it unless
        /// the setter is used.
        /// </summary>
        public bool ChildUpdateKeyMatches 
        { 
            get
            {
                if (!_childUpdateKeyMatches.HasValue)
                {
                    InitialiseUpdateKeyMatchProperties();
                }
                return _childUpdateKeyMatches.Value;
            } 
            set
            {
                _childUpdateKeyMatches = value;
            }
        }
        
        private bool? _parentUpdateKeyMatches;
        public bool ParentUpdateKeyMatches
        {
            get
            {
                if (!_parentUpdateKeyMatches.HasValue)
                {
                    InitialiseUpdateKeyMatchProperties();
                }
                return _parentUpdateKeyMatches.Value;
            }
            set
            {
                _parentUpdateKeyMatches = value;
            }
        }

        /// <summary>
        /// Fills both key-match caches in a single pass. A side whose table cannot be loaded is
        /// recorded as not matching.
        /// </summary>
        private void InitialiseUpdateKeyMatchProperties()
        {
            DDTableModel parentTable = this.ParentTable;
            _parentUpdateKeyMatches = false;
            if (parentTable != null)
            {
                // This is an ordered text comparison. With update key "A|B" and join fields whose
                // parent values are A then B, it matches, but B then A does not. Any non-field
                // join part makes the right side empty, so the result is false unless the update
                // key is empty too.
                _parentUpdateKeyMatches = parentTable[TableElement.UpdateKeyField].Value == this.GetParentTableFields();
            }

            DDTableModel childTable = this.ChildTable;
            _childUpdateKeyMatches = false;
            if (childTable != null)
            {
                _childUpdateKeyMatches = childTable[TableElement.UpdateKeyField].Value == this.GetChildTableFields();
            }
        }

        public override bool IsExcluded()
        {
            return (this[TableJoinElement.Exclude].Value == "Yes");
        }

        /// <summary>
        /// Runs the base element validation first, then adds join-specific errors. A failure in one
        /// check does not stop the later checks, apart from the verbose-name checks.
        /// </summary>
        public override bool IsModelValid(List<string> errorMessages, bool includeAttributeValidation = true)
        {
            bool modelIsValid = true;

            modelIsValid = base.IsModelValid(errorMessages, includeAttributeValidation);

            DDTableModel parentTable = this.ParentTable;
            DDTableModel childTable = this.ChildTable;

            if (parentTable == null)
            {
                errorMessages.Add(IsModelValidMessage(this[TableJoinElement.ParentTable], "Cannot find table"));
                modelIsValid = false;
            }

            if (childTable == null)
            {
                errorMessages.Add(IsModelValidMessage(this[TableJoinElement.ChildTable], "Cannot find table"));
                modelIsValid = false;
            }

            if (this.ParentDatabase != null)
            {
                // Another join in the same database with the same name fails validation. The
                // reference check excludes this join itself from the comparison.
                if (this.ParentDatabase.TableJoins.Any((t) => t[TableJoinElement.Name].Value == this[TableJoinElement.Name].Value && t != this))
                {
                    errorMessages.Add(IsModelValidMessage(this[TableJoinElement.Name], "There is already a table join with this name"));
                    modelIsValid = false;
                }
            }

            // Thanks to the && short-circuit, verbose-name uniqueness is only checked when
            // everything before it passed, so its errors only appear once all other problems are
            // resolved. The parent verbose name is checked against the child table, and the child
            // verbose name against the parent table.
            modelIsValid = modelIsValid && IsVerboseNameValid(childTable, this[TableJoinElement.ParentVerboseName], errorMessages);
            modelIsValid = modelIsValid && IsVerboseNameValid(parentTable, this[TableJoinElement.ChildVerboseName], errorMessages);

            return modelIsValid;
        }

        /// <summary>
        /// Returns true when the table is missing, since that case has already been reported.
        /// Otherwise each error from the table's uniqueness check is added against the verbose-name
        /// element.
        /// </summary>
        private bool IsVerboseNameValid(DDTableModel table, DDElementModel verboseElement, List<string> errorMessages)
        {
            bool isValid = true;

            if (table != null)
            {
                DataDictionaryHelperValidationResult result = table.ChildVerboseNameIsUnique(verboseElement.Value, this);
                if (!result.IsValid)
                {
                    result.Errors.ToList().ForEach((e) =>
                    {
                        errorMessages.Add(IsModelValidMessage(verboseElement, e));
                    });
                    isValid = false;
                }
            }
            return isValid;
        }

        /// <summary>
        /// While saving is suspended, nothing is written and the suspended result from the base
        /// class is returned instead.
        /// </summary>
        internal override SaveToFileResult SaveModelChanges(bool forceSaveAll = false)
        {
            if (!IsSaveToFileSuspended)
            {
                return this.SaveToFile(forceSaveAll);
            }
            else
            {
                return SaveToFileSuspendedResult();
            }
        }

        /// <summary>
        /// A join has no file of its own, so saving writes the whole owning database. Without a
        /// database, an error result is returned rather than an exception thrown.
        /// </summary>
        public override SaveToFileResult SaveToFile(bool forceSaveAll = false)
        {
            SaveToFileResult result = null;

            if (ParentDatabase != null)
            {
                result = ParentDatabase.SaveToFile(forceSaveAll);
            }
            else
            {
                result = new SaveToFileResult();
                result.AddError("Cannot save file since the parent database is null");
            }
            return result;
        }

        public DDDatabaseModel ParentDatabase { get; set; }

        /// <summary>
        /// The parent must be a DDDatabaseModel, otherwise the cast throws. Passing false for
        /// addToParentItemCollection links the join to the database without adding it to
        /// TableJoins, for cases where the collection already holds it.
        /// </summary>
        public override void SetParent(BaseModel parentModel, bool addToParentItemCollection = true)
        {
            ParentDatabase = (DDDatabaseModel)parentModel;
            if (addToParentItemCollection)
            {
                ParentDatabase.TableJoins.Add(this);
            }
        }

        /// <summary>
        /// Takes the join out of the database's TableJoins but leaves ParentDatabase set, so the
        /// join can still resolve its tables afterwards.
        /// </summary>
        public override void RemoveFromParent()
        {
            if (ParentDatabase != null && ParentDatabase.TableJoins.Contains(this))
            {
                ParentDatabase.TableJoins.Remove(this);
            }
        }

        public List<DDFieldJoinModel> Fields { get; set; }

        /// <summary>
        /// Gives the base class a single collection named "Fields". ConvertAll builds a new list,
        /// so adding to the returned list does not change Fields.
        /// </summary>
        protected override List<KeyValuePair<string, List<BaseModel>>> GetAllChildCollections()
        {
            return new List<KeyValuePair<string, List<BaseModel>>>
            {
                new KeyValuePair<string, List<BaseModel>>(nameof(this.Fields), this.Fields.ConvertAll(e => (BaseModel)e).ToList()),
            };
        }

        /// <summary>
        /// The element model name is ignored: every new child is a DDFieldJoinModel that is linked
        /// to this join and appended to Fields.
        /// </summary>
        protected override BaseModel GetNewChildElementModel(string elementModelName)
        {
            DDFieldJoinModel newItem = new DDFieldJoinModel(this);
            this.Fields.Add(newItem);
            return newItem;
        }

        /// <summary>
        /// True when the given model is this join's database, or when the database's own
        /// IsAncestorOf returns true for it. Without a database the result is always false.
        /// </summary>
        public override bool IsAncestorOf(BaseModel model)
        {
            return this.ParentDatabase != null && (this.ParentDatabase == model || this.ParentDatabase.IsAncestorOf(model));
        }

        /// <summary>
        /// The base decision is returned unchanged. When the base allows deletion, every
        /// complex-method parameter that reaches data through this join is reported as an exception
        /// on the feedback.
        /// </summary>
        internal override bool CanDeleteMe(BaseModel itemBeingDeleted, CoreClasses.ProcessFeedback feedback)
        {
            bool result = base.CanDeleteMe(itemBeingDeleted, feedback);

            if (result)
            {
                //Check for any helper methods in table being deleted (or any if no table being deleted) with this join as a source
                //Like "Invoice-InvoiceLines-InvoiceLines" - e.g. contains("Invoice-InvoiceLines-InvoiceLines|") or endswith("Invoice-InvoiceLines-InvoiceLines")
                DDTableModel tableBeingDeleted = null;
                if (itemBeingDeleted is DDTableModel)
                {
                    tableBeingDeleted = (DDTableModel)itemBeingDeleted;
                }

                List<string> errorMessages = new List<string>();
                // A table that is itself being deleted is skipped, because its own parameters
                // disappear with it.
                CheckHelperMethodsUsingJoins(this, errorMessages, tableBeingDeleted);

                errorMessages.ForEach(em => feedback.AddException(em));
            }

            return result;
        }

        /// <summary>
        /// Walks a chain of joins depth-first starting from parentJoin. parentJoinName carries the
        /// chain, with the newest join name first and each name separated by "|".
        /// </summary>
        private void CheckHelperMethodsUsingJoins(DDTableJoinModel parentJoin, List<string> errorMessages, DDTableModel tableToIgnore, string parentJoinName = "")
        {
            // Example: the chain "B|A" reaching join B again contains "B|", so the walk stops
            // there.
            if (parentJoinName.Contains(parentJoin[TableJoinElement.Name].Value + "|"))
            {
                //Break loops: n.b. should still pick up concatenated methods eg join1.field1 + join1.method2()
                return;
            }

            // Example: starting from join A gives the chain "A". Moving on to join B from A's
            // child table gives "B|A".
            if (string.IsNullOrEmpty(parentJoinName))
            {
                parentJoinName = parentJoin[TableJoinElement.Name].Value;
            }
            else
            {
                parentJoinName = parentJoin[TableJoinElement.Name].Value + "|" + parentJoinName;
            }

            // The table on the child side of the current join is the one whose fields can read
            // data through the chain built so far.
            DDTableModel parentTable = parentJoin.ChildTable;
            if (parentTable == null)
            {
                return;
            }
            
            if (tableToIgnore == null || parentTable.GetElementId() != tableToIgnore.GetElementId())
            {
                // Matches a parameter whose SourceJoin is the chain itself or extends it. With the
                // chain "B|A", the values "B|A" and "B|A|C" match, but "B|AC" does not.
                parentTable.Fields.SelectMany(f => f.ComplexValues).SelectMany(cv => cv.ComplexMethods).SelectMany(cm => cm.Parameters)
                    .Where(p => p[ComplexMethodParameterElement.SourceJoin].Value == parentJoinName || p[ComplexMethodParameterElement.SourceJoin].Value.StartsWith(parentJoinName + "|"))
                    .ToList().ForEach(p =>
                {
                    errorMessages.Add(string.Format("Table '{0}', field '{1}', complex method '{2}', parameter '{3}' uses join to obtain its value",
                        p.ParentMethod.ParentComplexFieldValue.ParentField.ParentTable[TableElement.TableName].Value,
                        p.ParentMethod.ParentComplexFieldValue.ParentField[FieldElement.FieldName].Value,
                        p.ParentMethod[ComplexMethodElement.FunctionName].Value,
                        p[ComplexMethodParameterElement.ParameterName].Value));
                });
            }

            //Check joins off each
            foreach (DDTableJoinModel childJoin in parentTable.Joins.Where(j => j[TableJoinElement.ParentTable].Value == parentTable[TableElement.TableName].Value))
            {
                // Recurses only into joins where this table is the parent, so the walk follows the
                // direction from parent to child.
                CheckHelperMethodsUsingJoins(childJoin, errorMessages, tableToIgnore, parentJoinName);
            }            
        }

        /// <summary>
        /// Loads the definition by database name and table name whenever the cache is empty or
        /// holds a different table. An empty element value, or a missing database, returns whatever
        /// is already cached.
        /// </summary>
        public DDTableModel ParentTable
        {
            get
            {
                if (!string.IsNullOrEmpty(this[TableJoinElement.ParentTable].Value))
                {
                    if (_parentTable == null || _parentTable[TableElement.TableName].Value != this[TableJoinElement.ParentTable].Value)
                    {
                        if (this.ParentDatabase != null)
                        {
                            _parentTable = DataDictHelper.LoadTableDefinition(this.ParentDatabase[DatabaseElement.Name].Value, this[TableJoinElement.ParentTable].Value);
                            // A definition whose table name comes back empty is treated as not
                            // found, so the property returns null and validation reports "Cannot
                            // find table".
                            if (string.IsNullOrEmpty(_parentTable[TableElement.TableName].Value))
                            {
                                _parentTable = null;
                            }
                            else
                            {
                                _parentTable.SetParent(this.ParentDatabase);
                            }
                        }
                    }
                }
                return _parentTable;
            }
        }

        /// <summary>
        /// Works in the same way as ParentTable, but for the child table name.
        /// </summary>
        public DDTableModel ChildTable
        {
            get
            {
                if (!string.IsNullOrEmpty(this[TableJoinElement.ChildTable].Value))
                {
                    if (_childTable == null || _childTable[TableElement.TableName].Value != this[TableJoinElement.ChildTable].Value)
                    {
                        if (this.ParentDatabase != null)
                        {
                            _childTable = DataDictHelper.LoadTableDefinition(this.ParentDatabase[DatabaseElement.Name].Value, this[TableJoinElement.ChildTable].Value);
                            if (string.IsNullOrEmpty(_childTable[TableElement.TableName].Value))
                            {
                                _childTable = null;
                            }
                            else
                            {
                                _childTable.SetParent(this.ParentDatabase);
                            }
                        }
                    }
                }
                return _childTable;
            }
        }

        /// <summary>
        /// Clears both caches so the next read of ParentTable or ChildTable reloads the definitions
        /// from the database.
        /// </summary>
        public void ResetTableReferences()
        {
            _childTable = null;
            _parentTable = null;
        }

        /// <summary>
        /// Returns true when the join cannot be mapped as a simple Entity Framework relationship.
        /// Internally, result stays true only while the join still qualifies as simple, and is
        /// negated at the end.
        /// </summary>
        public bool IsEntityFrameworkComplexJoin(bool ignoreKeyMatches = false)
        {
            bool result = true;
            result = result && (ignoreKeyMatches || ParentUpdateKeyMatches);

            // Only a 'One to Zero/One' join needs the child update key to match, unless key matches
            // are ignored. A 'One to Many' child key is checked by the update-key test further down.
            result = result && (ignoreKeyMatches || this[TableJoinElement.JoinType].Value != "One to Zero/One" || ChildUpdateKeyMatches); //Allow exceptions for 'One to ZeroOne'
            // Example: a "Zero/One to Zero/One" join always fails this check and so is reported as
            // complex, unless it spans databases.
            result = result && this[TableJoinElement.JoinType].Value != "Zero/One to Zero/One"; //Exclude ZeroOne join types
            // Any field side whose join type is not a plain "Field" fails this check.
            result = result && !this.Fields.Any(f => f[FieldJoinElement.ChildJoinType].Value != "Field" || f[FieldJoinElement.ParentJoinType].Value != "Field"); //Exclude complex joins
            // Each field must compare the whole text on both sides; any other start or end marker
            // means the join compares only part of a value.
            result = result && this.Fields.All(f => 
                f[FieldJoinElement.ChildValueStart].Value == "<<Start of text>>" && 
                f[FieldJoinElement.ChildValueEnd].Value == "<<End of text>>" &&
                f[FieldJoinElement.ParentValueStart].Value == "<<Start of text>>"
                && f[FieldJoinElement.ParentValueEnd].Value == "<<End of text>>"); //Exclude substring joins

            // This check replaces result rather than combining with it, but it is only reached
            // when result is still true.
            if (result && this[TableJoinElement.JoinType].Value == "One to Many" && !ignoreKeyMatches)
            {
                //Allow child join fields if they are NOT in the update key
                string[] updateFields = this.ChildTable[TableElement.UpdateKeyField].Value.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                // Example: a child update key of "A|B" splits into A and B, so a field whose child
                // value is B makes the join complex, while a field on C does not.
                result = !this.Fields.Any(f => f[FieldJoinElement.ChildJoinType].Value == "Field" && updateFields.Contains(f[FieldJoinElement.ChildValue].Value));
            }


            // A join counts as complex when any check above failed, unless it spans databases: an
            // inter-database join is never reported as complex, whatever its fields are.
            result = this.IsInterDatabaseJoin() | result;
            // Example: a same-database "One to Many" join with plain whole-text fields, a matching
            // parent key and no child join field in the child update key keeps result true, so
            // this returns false.
            return !result;
        }

        /// <summary>
        /// Only the field shape and the database span matter here: unlike the Entity Framework
        /// check, update keys and the join type are ignored.
        /// </summary>
        public bool IsEntityFrameworkCoreComplexJoin()
        {
            bool result = true;
            result = result && this.Fields.All(f =>
                f[FieldJoinElement.ParentJoinType].Value == "Field" &&
                f[FieldJoinElement.ChildJoinType].Value == "Field" &&
                f[FieldJoinElement.ParentValueStart].Value == "<<Start of text>>" &&
                f[FieldJoinElement.ParentValueEnd].Value == "<<End of text>>" &&
                f[FieldJoinElement.ChildValueStart].Value == "<<Start of text>>" &&
                f[FieldJoinElement.ChildValueEnd].Value == "<<End of text>>"); //Exclude complex joins, and substring joins

            // An inter-database join is never reported as complex, and a same-database join is
            // complex as soon as any field fails the test above.
            result = this.IsInterDatabaseJoin() | result; //Must be the same database to work
            return !result;
        }

        public bool IsInterDatabaseJoin()
        {
            return  this[TableJoinElement.ParentDatabase].Value != "-- Same as child --";
        }

        /// <summary>
        /// Only the three one-to-one style join types count. Any other value, such as "One to Many"
        /// or an empty string, returns false.
        /// </summary>
        public bool IsOneToOneJoin()
        {
            return this[TableJoinElement.JoinType].Value == "One to One" ||
                this[TableJoinElement.JoinType].Value == "One to Zero/One" ||
                this[TableJoinElement.JoinType].Value == "Zero/One to Zero/One";
        }

        /// <summary>
        /// Sets the type and table names first, so that the ParentTable and ChildTable getters see
        /// the new names and load the matching definitions.
        /// </summary>
        public void SetDefaultJoinValues(string joinType, string parentTable, string childTable)
        {
            this[TableJoinElement.JoinType].SetValue(joinType);
            this[TableJoinElement.ParentTable].SetValue(parentTable);
            this[TableJoinElement.ChildTable].SetValue(childTable);

            // These loads only succeed when ParentDatabase is set. Otherwise the previously cached
            // tables, usually null, are used below.
            DDTableModel parentTableModel = this.ParentTable;
            DDTableModel childTableModel = this.ChildTable;

            //Set parent and child captions
            if (parentTableModel != null)
            {
                this[TableJoinElement.ParentTableCaption].SetValue(parentTableModel[TableElement.Caption].Value.Singular()); //same as table
                this[TableJoinElement.ParentVerboseName].SetValue(this.GetDefaultJoinVerboseName(parentTableModel, false));
                this[TableJoinElement.ParentTableComments].SetValue(this.GetDefaultJoinComments(parentTableModel, false));
            }

            if (childTableModel != null)
            {
                // A "One to Many" child is a collection. Example: a child caption of "Line"
                // becomes "Collection of " followed by its plural form, and its verbose name and
                // comments use the plural forms too.
                if (joinType == "One to Many")
                {
                    this[TableJoinElement.ChildTableCaption].SetValue(childTableModel[TableElement.Caption].Value.Plural().WithPrefix("Collection of ")); //Plural table
                }
                else
                {
                    this[TableJoinElement.ChildTableCaption].SetValue(childTableModel[TableElement.Caption].Value.Singular()); //same as table
                }
                
                this[TableJoinElement.ChildVerboseName].SetValue(this.GetDefaultJoinVerboseName(childTableModel, joinType == "One to Many"));
                this[TableJoinElement.ChildTableComments].SetValue(this.GetDefaultJoinComments(childTableModel, joinType == "One to Many"));

            }

            //Set name
            if (parentTableModel != null && childTableModel != null)
            {
                // A name is only generated when both tables loaded. Otherwise the Name element
                // keeps its earlier value.
                this[TableJoinElement.Name].SetValue(this.GetDefaultJoinName(parentTableModel, childTableModel));
            }

            //Set Keys matches
            this.ParentUpdateKeyMatches = true;
            // Both key-match flags are set directly, which skips the lazy computation from update
            // keys. A "One to Many" join marks the child key as not matching.
            this.ChildUpdateKeyMatches = joinType != "One to Many";
        }

        /// <summary>
        /// Chooses the table's plural or singular verbose name; the plural form is used for the
        /// many side of a join.
        /// </summary>
        private string GetDefaultJoinVerboseName(DDTableModel table, bool plural)
        {
            if (plural)
            {
                return table[TableElement.VerbosePluralName].Value;
            }
            else
            {
                return table[TableElement.VerboseSingularName].Value;
            }
        }

        /// <summary>
        /// Example: a table with caption C and comments N gives "C (N)". The plural form gives
        /// "Collection of " followed by the plural of C, then " (N)".
        /// </summary>
        private string GetDefaultJoinComments(DDTableModel table, bool plural)
        {
            if (plural)
            {
                return "Collection of " + table[TableElement.Caption].Value.Plural() + " (" + table[TableElement.Comments].Value + ")";
            }
            else
            {
                return table[TableElement.Caption].Value + " (" + table[TableElement.Comments].Value + ")";
            }
        }

        /// <summary>
        /// Builds "{parent table} to {child table} - {parent singular verbose name} to {child
        /// plural verbose name}". This needs ParentDatabase, because the name must be unique among
        /// its TableJoins.
        /// </summary>
        private string GetDefaultJoinName(DDTableModel parent, DDTableModel child)
        {
            string baseName = string.Format("{0} to {1} - {2} to {3}",
                parent[TableElement.TableName].Value,
                child[TableElement.TableName].Value,
                this.GetDefaultJoinVerboseName(parent, false),
                this.GetDefaultJoinVerboseName(child, true));

            string result = string.Empty;

            if (!ParentDatabase.TableJoins.Any(t => t[TableJoinElement.Name].Value == baseName))
            {
                result = baseName;
            }
            else
            {
                // Example: if the base name X is taken, "X 1" is tried next; if that is also
                // taken, "X 2", and so on, until an unused name is found.
                int counter = 1;
                result = string.Format("{0} {1}", baseName, counter);
                while (ParentDatabase.TableJoins.Any(t => t[TableJoinElement.Name].Value == result))
                {
                    counter += 1;
                    result = string.Format("{0} {1}", baseName, counter);
                }
            }

            return result;
        }

        /// <summary>
        /// Joins the parent values of all fields with "|" in list order, so that the result can be
        /// compared with a table's update key. If any field's parent side is not a plain "Field",
        /// the result is empty.
        /// </summary>
        public string GetParentTableFields()
        {
            string result = string.Empty;
            if (this.Fields.All(f => f[FieldJoinElement.ParentJoinType].Value == "Field"))
            {
                result = string.Join("|", this.Fields.Select(f => f[FieldJoinElement.ParentValue].Value));
            }
            return result;
        }

        public string GetChildTableFields()
        {
            string result = string.Empty;
            if (this.Fields.All(f => f[FieldJoinElement.ChildJoinType].Value == "Field"))
            {
                result = string.Join("|", this.Fields.Select(f => f[FieldJoinElement.ChildValue].Value));
            }
            return result;
        }

        /// <summary>
        /// Returns the table on the other side of this join from the given table, or null when the
        /// given table is on neither side.
        /// </summary>
        public DDTableModel GetJoinedTableFrom(DDTableModel table)
        {
            DDTableModel joinedTable = null;

            if (this[TableJoinElement.ParentTable].Value == table[TableElement.TableName].Value)
            {
                joinedTable = ChildTable;
            }
            // This check runs second, so for a join from a table to itself, the parent table is
            // returned.
            if (this[TableJoinElement.ChildTable].Value == table[TableElement.TableName].Value)
            {
                joinedTable = ParentTable;
            }

            return joinedTable;
        }

        public DDTableModel GetJoinedTableFrom(string tableName)
        {
            DDTableModel joinedTable = null;

            if (this[TableJoinElement.ParentTable].Value == tableName)
            {
                joinedTable = ChildTable;
            }
            if (this[TableJoinElement.ChildTable].Value == tableName)
            {
                joinedTable = ParentTable;
            }

            return joinedTable;
        }

        /// <summary>
        /// Returns the verbose name used to navigate from the given table to the other side. It is
        /// empty when the table is on neither side, and for a join from a table to itself the
        /// parent verbose name wins.
        /// </summary>
        public string GetVerboseNameFrom(DDTableModel table)
        {
            string verboseName = string.Empty;

            if (this[TableJoinElement.ParentTable].Value == table[TableElement.TableName].Value)
            {
                verboseName = this[TableJoinElement.ChildVerboseName].Value;
            }
            if (this[TableJoinElement.ChildTable].Value == table[TableElement.TableName].Value)
            {
                verboseName = this[TableJoinElement.ParentVerboseName].Value;
            }

            return verboseName;
        }

        /// <summary>
        /// Works like the overload above, matching on the table name text instead of a loaded table
        /// model.
        /// </summary>
        public string GetVerboseNameFrom(string tableName)
        {
            string verboseName = string.Empty;

            if (this[TableJoinElement.ParentTable].Value == tableName)
            {
                verboseName = this[TableJoinElement.ChildVerboseName].Value;
            }
            if (this[TableJoinElement.ChildTable].Value == tableName)
            {
                verboseName = this[TableJoinElement.ParentVerboseName].Value;
            }

            return verboseName;
        }
    }
}
