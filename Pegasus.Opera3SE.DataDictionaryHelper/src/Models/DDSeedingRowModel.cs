/*
 * A seeding row belonging to a DDSeedingTableModel. Its cell values live in a collection keyed by
 * field name and are stored in the row's Cells element as one delimited string of field=value
 * pairs. Loading parses that string once per metadata project and keeps each raw string so
 * RollbackChanges can replay them. Saving writes the collection back into Cells before saving the
 * parent seed table. Each cell records its origin project and any value inherited from a non-live
 * project; only live cells that differ from what they inherit are written out.
 */
using Pegasus.Opera3SE.DataDictionaryHelper.CoreClasses;
using Pegasus.Opera3SE.DataDictionaryHelper.ExtensionMethods;
using Pegasus.Opera3SE.DataDictionaryHelper.Helpers;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace Pegasus.Opera3SE.DataDictionaryHelper.Models
{
    public class DDSeedingRowModel : BaseModel
    {
        public const string CellDelimiter = "|~|";

        public override string GetElementId()
        {
            return this[SeedingRowElement.RowId].Value;
        }

        /// <summary>
        /// One entry per LoadDDFromXml call, pairing the metadata project name with the raw Cells
        /// string as loaded, in load order.
        /// </summary>
        private List<KeyValuePair<string, string>> OriginalCellValues { get; set; } = new List<KeyValuePair<string, string>>();
        public DDSeedingRowModelCellCollection CellValueCollection { get; set; } = new DDSeedingRowModelCellCollection();

        public DDSeedingRowModel(DDSeedingTableModel parentSeedTable = null)
        {
            AddModelElement(SeedingRowElement.RowId.ToString(), "Row id")
                .WithElementType(ElementValueType.Text)
                .WithRequired(true)
                .WithUserEditibility(UserEditableTypes.ReadOnlyUnlessNew);
            AddModelElement(SeedingRowElement.Exclude.ToString(), "Exclude on Opera 3 SE")
                .WithElementType(ElementValueType.Boolean)
                .WithDefaultValue("No")
                .WithRequired(true);
            AddModelElement(SeedingRowElement.Deleted.ToString(), "Deleted")
                .WithElementType(ElementValueType.Boolean)
                .WithDefaultValue("No")
                .WithRequired(true);
            AddModelElement(SeedingRowElement.Cells.ToString(), "Cells")
                .WithElementType(ElementValueType.Text);

            ParentSeedTable = parentSeedTable;
        }

        protected override string ParentElementName
        {
            get
            {
                return "Row";
            }
        }

        public DDElementModel this[SeedingRowElement element]
        {
            get { return this[element.ToString()]; }
            set { this[element.ToString()] = value; }
        }

        public DDSeedingTableModel ParentSeedTable { get; set; }

        public override void SetParent(BaseModel parentModel, bool addToParentItemCollection = true)
        {
            ParentSeedTable = (DDSeedingTableModel)parentModel;

            if (addToParentItemCollection)
            {
                ParentSeedTable.Rows.Add(this);
            }
        }

        public override void RemoveFromParent()
        {
            if (ParentSeedTable != null && ParentSeedTable.Rows.Contains(this))
            {
                ParentSeedTable.Rows.Remove(this);
            }
        }

        public override void LoadDDFromXml(XmlNode parentNode, MetadataFolders metadataProject)
        {
            base.LoadDDFromXml(parentNode, metadataProject);

            // The raw string is kept before parsing so RollbackChanges can rebuild the cells as
            // they came from each project.
            OriginalCellValues.Add(new KeyValuePair<string, string>(metadataProject.ProjectName, this[SeedingRowElement.Cells].Value));
            
            // Parsing with the project name as origin lets cells from a non-live project record an
            // inherited value, which later decides whether a live edit is written out.
            CellValueCollection.SetFromMetadataValue(this[SeedingRowElement.Cells].Value, metadataProject.ProjectName);
        }

        protected override void AddLiveDDXml(XmlNode parentNode, bool addExtraParentNode, bool includeNonLiveDD)
        {
            if (addExtraParentNode)
            {
                parentNode = parentNode.AppendChild(ParentElementName, false);
            }

            // The row id goes into an id attribute, which does not count among ChildNodes in the
            // emptiness check below.
            parentNode.AppendAttribute("id", GetElementId());

            foreach (DDElementModel ddElementModel in AllElements.Values.OrderBy(e => e.ElementName))
            {
                // By precedence this reads (live element and not an empty Cells value) or
                // includeNonLiveDD: live elements are written except an empty Cells element, and
                // includeNonLiveDD writes every element.
                if ((ddElementModel.Origin == ElementOrigin.LiveDataDictionary) && (ddElementModel.ElementName != SeedingRowElement.Cells.ToString() || !string.IsNullOrEmpty(ddElementModel.Value)) || includeNonLiveDD)
                {
                    parentNode.AppendChild(ddElementModel.XmlElementName, ddElementModel.Value, false);
                }
            }

            List<KeyValuePair<string, List<BaseModel>>> childCollections = GetAllChildCollections();

            for (int i = 0; i < childCollections.Count; i++)
            {
                AddChildDDXml(parentNode, childCollections[i].Key, childCollections[i].Value, includeNonLiveDD);
            }

            // Only a node created here is removed when it ends up with no child elements; a node
            // supplied by the caller is never removed.
            if (addExtraParentNode && parentNode.ChildNodes.Count == 0)
            {
                //this element is empty so remove it
                parentNode.ParentNode.RemoveChild(parentNode);
            }
        }

        public override void RollbackChanges()
        {
            // After the base rollback the cells are rebuilt from scratch by replaying every loaded
            // string in order, so a later project's value for a field overrides an earlier one, as
            // on load.
            base.RollbackChanges();
            CellValueCollection.Cells.Clear();

            foreach (KeyValuePair<string, string> valueKVPair in OriginalCellValues)
            {
                CellValueCollection.SetFromMetadataValue(valueKVPair.Value, valueKVPair.Key);
            }
        }

        internal override SaveToFileResult SaveModelChanges(bool forceSaveAll = false)
        {
            SaveToFileResult result = null;

            if (ParentSeedTable != null)
            {
                // Cells is refreshed from the collection only when the save will really happen;
                // while suspended, Cells keeps its previous text and a suspended result is
                // returned.
                if (!IsSaveToFileSuspended)
                {
                    //Update the cell model value
                    this[SeedingRowElement.Cells].SetValue(CellValueCollection.GetMetadataValue(), false, false, false);
                }
                if (!IsSaveToFileSuspended)
                {
                    result = ParentSeedTable.SaveModelChanges(forceSaveAll);
                }
                else
                {
                    result = SaveToFileSuspendedResult();
                }
            }
            else
            {
                result = new SaveToFileResult();
                result.AddError("Cannot save file since the parent table is null");
            }

            return result;
        }

        public override bool IsModelValid(List<string> errorMessages, bool includeAttributeValidation = true)
        {
            bool isValid = base.IsModelValid(errorMessages, includeAttributeValidation);

            // Cell checks need the parent table's field definitions, so they are skipped without a
            // parent seed table, and the && skips them when base validation already failed.
            if (ParentSeedTable != null)
            {
                isValid = isValid && CellValueCollection.CollectionIsValid(errorMessages, this);
            }

            return isValid;
        }

        public override bool IsAncestorOf(BaseModel model)
        {
            return ParentSeedTable != null && (ParentSeedTable == model || ParentSeedTable.IsAncestorOf(model));
        }

        /// <summary>
        /// Runs the same serialisation into Cells that SaveModelChanges performs, without saving
        /// the parent.
        /// </summary>
        public void UpdateModelCellValues()
        {
            //Update the cell model value
            this[SeedingRowElement.Cells].SetValue(CellValueCollection.GetMetadataValue(), false, false, false);
        }

        /// <summary>
        /// The table's SeedingRowIdField holds '|'-separated field names; each is looked up among
        /// this row's cells, a missing one counts as empty, and the values are joined with
        /// JoinWithFirstDelimiter. With "Code|Year" and only Code set, the joined values are still
        /// used. valueIfNoDefault is used when every value is empty, the setting is empty, there is
        /// no parent, or any exception occurs.
        /// </summary>
        public void SetDefaultRowIdValue(string valueIfNoDefault)
        {
            //Attempt to get the concatenation of the id fields, if they exist
            if (ParentSeedTable != null && ParentSeedTable.ParentTable != null && !string.IsNullOrEmpty(ParentSeedTable.ParentTable[TableElement.SeedingRowIdField].Value))
            {
                try
                {
                    string[] values = ParentSeedTable.ParentTable[TableElement.SeedingRowIdField].Value
                        .Split(new char[] { '|' }, System.StringSplitOptions.RemoveEmptyEntries)
                        .Select(kv => CellValueCollection.Cells.ContainsKey(kv) ? CellValueCollection.Cells[kv].Value : string.Empty).ToArray();

                    if (values.Any(v => !string.IsNullOrEmpty(v)))
                    {
                        this[SeedingRowElement.RowId].SetValue(values.JoinWithFirstDelimiter(), false, false, false);
                    }
                    else
                    {
                        this[SeedingRowElement.RowId].SetValue(valueIfNoDefault, false, false, false);
                    }
                }
                catch
                {
                    this[SeedingRowElement.RowId].SetValue(valueIfNoDefault, false, false, false);
                }
            }
            else
            {
                this[SeedingRowElement.RowId].SetValue(valueIfNoDefault, false, false, false);
            }
        }
    }

    public class DDSeedingRowModelCell
    {
        public string Field { get; set; }
        public string Value { get; set; }
        public string Origin { get; set; }
        /// <summary>
        /// The value inherited from a non-live project; null for a cell created as live.
        /// </summary>
        public string ParentValue { get; set; }

        public bool IsFromLiveProject
        {
            get
            {
                return Origin == DataDictHelper.LiveMetadataProject.ProjectName;
            }
        }
    }

    public class DDSeedingRowModelCellCollection
    {
        public Dictionary<string, DDSeedingRowModelCell> Cells { get; set; } = new Dictionary<string, DDSeedingRowModelCell>();

        /// <summary>
        /// An empty origin means the live project. For an existing field nothing happens when the
        /// value is unchanged, so origin and ParentValue are kept. Otherwise value and origin are
        /// replaced, and a non-live origin also sets ParentValue to the new value. A new field gets
        /// a ParentValue only when its origin is not live.
        /// </summary>
        public void SetCellValue(string field, string value, string origin = "")
        {
            if (string.IsNullOrEmpty(origin))
            {
                origin = DataDictHelper.LiveMetadataProject.ProjectName;
            }

            if (Cells.ContainsKey(field))
            {
                if (Cells[field].Value != value)
                {
                    Cells[field].Value = value;
                    Cells[field].Origin = origin;

                    if (origin != DataDictHelper.LiveMetadataProject.ProjectName)
                    {
                        Cells[field].ParentValue = Cells[field].Value;
                    }
                }
            }
            else
            {
                Cells.Add(field, new DDSeedingRowModelCell() { Field = field, Value = value, Origin = origin, ParentValue = (origin == DataDictHelper.LiveMetadataProject.ProjectName ? null : value) });
            }
        }

        public void DeleteCell(string fieldName)
        {
            if (Cells.ContainsKey(fieldName))
            {
                Cells.Remove(fieldName);
            }
        }

        internal string GetMetadataValue()
        {
            // Only live cells are written, and of those only the ones with no inherited value or a
            // value that differs from it; a live edit that restores the inherited value therefore
            // drops out.
            string[] cells = Cells.Values.Where(c => c.Origin == DataDictHelper.LiveMetadataProject.ProjectName && (c.ParentValue == null || c.Value != c.ParentValue)).Select(c => c.Field + "=" + c.Value).ToArray();
            string result = string.Empty;

            // With nothing to write, the result is an empty string, not a bare delimiter.
            if (cells.Length > 0)
            {
                //Calculate a unique delimiter for the cell metadata string based on values and field names
                string delimiter = GetDelimiterFromCells();

                // The delimiter is also put first so the reader can take it from the first three
                // characters: cells A=1 and B=2 with delimiter "]![" give "]![A=1]![B=2".
                result = delimiter + string.Join(delimiter, cells);
            }

            return result;
        }

        /// <summary>
        /// Tries three-character candidates built from list entries i, k and j, with i &lt; j &lt;
        /// k, and returns the first one found in no cell value or field name. All cells are
        /// checked, written or not. The first candidate tried is "]![", which matches the reader's
        /// default. If every candidate clashes, the result is empty.
        /// </summary>
        private string GetDelimiterFromCells()
        {
            string result = string.Empty;
            string[] startCharactersToTest = new string[] { "]", "[", "!", "+", "#", "~", "|", ":", "£", "$", "%", "^", "*", "{", "}", ";", "?", "(", ")", "a", "b", "A", "B" };

            for (int i = 0; string.IsNullOrEmpty(result) && i < startCharactersToTest.Length; i++)
            {
                for (int j = i + 1; string.IsNullOrEmpty(result) && j < startCharactersToTest.Length; j++)
                {
                    for (int k = j + 1; string.IsNullOrEmpty(result) && k < startCharactersToTest.Length; k++)
                    {
                        string candidate = startCharactersToTest[i] + startCharactersToTest[k] + startCharactersToTest[j];

                        if (!Cells.Values.Any(c => c.Value.Contains(candidate) || c.Field.Contains(candidate)))
                        {
                            result = candidate;
                        }
                    }
                }
            }

            return result;
        }

        internal void SetFromMetadataValue(string metadataValue, string origin)
        {
            // Strings shorter than three characters fall back to "]![", so an empty string splits
            // into no cells and sets nothing.
            string delimiter = "]![";

            if (metadataValue.Length >= 3)
            {
                delimiter = metadataValue.Substring(0, 3);
            }

            // RemoveEmptyEntries drops the empty piece before the leading delimiter, so
            // "]![A=1]![B=2" splits into "A=1" and "B=2".
            string[] cells = metadataValue.Split(new string[] { delimiter }, System.StringSplitOptions.RemoveEmptyEntries);

            foreach (string cell in cells)
            {
                // Splitting at the first '=' keeps any later '=' signs in the value; a piece with
                // no '=' or one starting with '=' is ignored.
                int pos = cell.IndexOf("=");

                if (pos > 0)
                {
                    string field = cell.Substring(0, pos);
                    string value = cell.Substring(pos + 1);

                    SetCellValue(field, value, origin);
                }
            }
        }

        internal bool CollectionIsValid(List<string> errorMessages, DDSeedingRowModel parentRow)
        {
            bool result = true;

            if (parentRow?.ParentSeedTable?.ParentTable != null)
            {
                foreach (DDSeedingRowModelCell cell in Cells.Values)
                {
                    // A cell whose field is not in the parent table is not checked at all.
                    DDFieldModel field = parentRow.ParentSeedTable.ParentTable.Fields.FirstOrDefault(f => f[FieldElement.FieldName].Value == cell.Field);

                    if (field != null)
                    {
                        string resultMessage = string.Empty;
                        // Each value must parse as the field's type within its length and
                        // decimals. Every failing cell adds a "field - message" line and the loop
                        // keeps going, so all failures are reported.
                        bool success = cell.Value.TryParseTo(field[FieldElement.FieldType].Value, field[FieldElement.FieldLength].Value.ToInt(), field[FieldElement.FieldDecimals].Value.ToInt(), ref resultMessage, true);

                        if (!success)
                        {
                        result = false;
                        errorMessages.Add(cell.Field + " - " + resultMessage);
                    }
                }
            }
            }

            return result;
        }
    }
}
