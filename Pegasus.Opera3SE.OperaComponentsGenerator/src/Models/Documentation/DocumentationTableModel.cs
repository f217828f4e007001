/*
 * Describes one table for documentation: its Opera name, friendly row name, caption and fields;
 * Fields stays null until assigned.
 */
using System.Collections.Generic;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.Models.Documentation
{
    public class DocumentationTableModel
    {
        public string OperaTableName { get; set; }
        public string FriendlyTableRowName { get; set; }
        public string Caption { get; set; }
        public List<DocumentationFieldModel> Fields { get; set; }
    }
}
