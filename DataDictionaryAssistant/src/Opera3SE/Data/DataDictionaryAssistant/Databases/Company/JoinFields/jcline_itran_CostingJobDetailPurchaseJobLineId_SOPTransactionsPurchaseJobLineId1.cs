/*
 * A single constant field pairing matches child field it_plineid to parent field id, with both
 * sides typed as FieldName and no state held.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{
	/// <summary>
	/// Join Fields for field 'it_plineid'
	/// </summary>
	public class jcline_itran_CostingJobDetailPurchaseJobLineId_SOPTransactionsPurchaseJobLineId1 : IDataDictionaryJoinField
	{
		FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType
		{
			get
			{
				return FieldJoinValueTypes.FieldName;
			}
		}

		string IDataDictionaryJoinField.ChildValue
		{
			get
			{
				return "it_plineid";
			}
		}

		FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType
		{
			get
			{
				return FieldJoinValueTypes.FieldName;
			}
		}

		string IDataDictionaryJoinField.ParentValue
		{
			get
			{
				// This generic parent name is also the parent field for it_jlineid in the next
				// file.
				return "id";
			}
		}
	}
}
