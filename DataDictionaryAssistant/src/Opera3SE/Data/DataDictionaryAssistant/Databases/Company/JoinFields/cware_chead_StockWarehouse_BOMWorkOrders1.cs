/*
 * Supplies one parent-to-child field pairing for a join, read through IDataDictionaryJoinField.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{	
	/// <summary>
	/// The single pair for this join matches warehouse code to warehouse code.
	/// </summary>
	public class cware_chead_StockWarehouse_BOMWorkOrders1 : IDataDictionaryJoinField
	{
		public string ParentTableField => "WarehouseCode";
		public string ChildTableField => "WarehouseCode";
		/// <summary>
		/// Both sides use the Field join type, so ParentValue and ChildValue return the field
		/// names; these explicit members are visible only via the interface.
		/// </summary>
		FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
		string IDataDictionaryJoinField.ParentValue => ParentTableField;
		FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
		string IDataDictionaryJoinField.ChildValue => ChildTableField;
	}
}
