/*
 * Defines two stateless join-field descriptors for one relation through explicit
 * IDataDictionaryJoinField getters. The first fixes a literal against a parent column and the
 * second pairs two columns. The territory file follows the same shape with a different literal and
 * child column.
 */
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{
	using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

	public class slook_sname_CustomerRegion_RegionCustomerAccounts1 : IDataDictionaryJoinField
	{
		FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType
		{
			get
			{
				// Typed Value, so the child side is the one-character literal "G", matched with
				// the parent column lk_type.
				return FieldJoinValueTypes.Value;
			}
		}

		string IDataDictionaryJoinField.ChildValue
		{
			get
			{
				return "G";
			}
		}

		FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType
		{
			get
			{
				return FieldJoinValueTypes.Column;
			}
		}

		string IDataDictionaryJoinField.ParentValue
		{
			get
			{
				return "lk_type";
			}
		}
	}

	public class slook_sname_CustomerRegion_RegionCustomerAccounts2 : IDataDictionaryJoinField
	{
		FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType
		{
			get
			{
				return FieldJoinValueTypes.Column;
			}
		}

		/// <summary>
		/// Both sides are Column: the child column sn_region is joined to the parent column
		/// lk_code.
		/// </summary>
		string IDataDictionaryJoinField.ChildValue
		{
			get
			{
				return "sn_region";
			}
		}

		FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType
		{
			get
			{
				return FieldJoinValueTypes.Column;
			}
		}

		string IDataDictionaryJoinField.ParentValue
		{
			get
			{
				return "lk_code";
			}
		}
	}
}
