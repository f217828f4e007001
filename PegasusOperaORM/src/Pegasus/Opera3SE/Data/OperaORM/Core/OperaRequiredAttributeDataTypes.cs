/*
 * Field data types; implicit values start at 0, so the default is DateType.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Core
{
	public enum OperaRequiredAttributeDataTypes
	{
		DateType,
		IntegerType,
		LogicalType,
		MemoType,
		NumericType,
		SmallIntegerType,
		TextType,
		TimeType
	}
}
