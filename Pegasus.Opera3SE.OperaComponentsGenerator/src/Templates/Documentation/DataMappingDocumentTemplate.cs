/*
 * Builds a tab-separated text listing from table models. Tables are sorted by Opera name, and each
 * gets a "Table" row followed by one row per field, with a blank line after each table.
 */
using Pegasus.Opera3SE.OperaComponentsGenerator.Models.Documentation;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.Templates.Documentation
{
    /// <summary>
    /// The plain-text mapping of a database: each table's Opera name, row class and caption, then
    /// its fields' Opera names, friendly names and captions, tab-separated.
    /// </summary>
    internal class DataMappingDocumentTemplate : TemplateBase
    {
        public List<DocumentationTableModel> Tables { get; set; }

        public DataMappingDocumentTemplate(List<DocumentationTableModel> tables)
        {
            Tables = tables;
        }

        public virtual string TransformText()
        {
            // OrderBy uses the default string comparer, so a null OperaTableName sorts first.
            // Fields keep the order they are given in.
            foreach (DocumentationTableModel table in Tables.OrderBy(t => t.OperaTableName))
            {
                this.Write("Table\t");
                // Null values are written as empty text, so every row keeps its columns. For
                // example, table "X" with no row name and no caption gives "Table\tX\t\t\r\n".
                this.Write(this.ToStringHelper.ToStringWithCulture(table.OperaTableName ?? string.Empty));
                this.Write("\t");
                this.Write(this.ToStringHelper.ToStringWithCulture(table.FriendlyTableRowName ?? string.Empty));
                this.Write("\t");
                this.Write(this.ToStringHelper.ToStringWithCulture(table.Caption ?? string.Empty));
                this.Write("\r\n");
                foreach (DocumentationFieldModel field in table.Fields)
                {
                    // The leading tab leaves the first column empty, so field values line up under
                    // the table row's name, row class and caption.
                    this.Write("\t");
                    this.Write(this.ToStringHelper.ToStringWithCulture(field.OperaFieldName ?? string.Empty));
                    this.Write("\t");
                    this.Write(this.ToStringHelper.ToStringWithCulture(field.FriendlyFieldName ?? string.Empty));
                    this.Write("\t");
                    this.Write(this.ToStringHelper.ToStringWithCulture(field.Caption ?? string.Empty));
                    this.Write("\r\n");
                }
                this.Write("\r\n");
            }
            return this.GenerationEnvironment.ToString();
        }
    }
}
