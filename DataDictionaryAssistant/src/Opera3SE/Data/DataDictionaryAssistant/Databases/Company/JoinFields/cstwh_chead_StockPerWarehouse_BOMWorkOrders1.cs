/*
 * Gives the first of the two column pairs in the cstwh_chead join, matching WarehouseCode on the
 * parent with WarehouseCode on the child. Both values are marked as plain fields.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{	
	public class cstwh_chead_StockPerWarehouse_BOMWorkOrders1 : IDataDictionaryJoinField
	{
		public string ParentTableField => "WarehouseCode";
		public string ChildTableField => "WarehouseCode";
		FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
		string IDataDictionaryJoinField.ParentValue => ParentTableField;
		FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
		/// <summary>
		/// The child column name is the same as the parent's.
		/// </summary>
		string IDataDictionaryJoinField.ChildValue => ChildTableField;
	}
}
