/*
 * Defines three stateless join-field descriptors for one relation, numbered 1 to 3, each exposing
 * constants through explicit IDataDictionaryJoinField getters. Two of them fix child columns to
 * literal parent values. Only the third pairs two columns.
 */
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{
	using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

	public class sname_zpubhist_SalesAccountsSl_CustomerCorrespondenceHistories1 : IDataDictionaryJoinField
	{
		FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType
		{
			get
			{
				return FieldJoinValueTypes.Column;
			}
		}

		/// <summary>
		/// The child column zh_appcode is typed Column and the parent side is Value, so zh_appcode
		/// is compared with the literal "S".
		/// </summary>
		string IDataDictionaryJoinField.ChildValue
		{
			get
			{
				return "zh_appcode";
			}
		}

		FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType
		{
			get
			{
				return FieldJoinValueTypes.Value;
			}
		}

		string IDataDictionaryJoinField.ParentValue
		{
			get
			{
				return "S";
			}
		}
	}

	public class sname_zpubhist_SalesAccountsSl_CustomerCorrespondenceHistories2 : IDataDictionaryJoinField
	{
		FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType
		{
			get
			{
				return FieldJoinValueTypes.Column;
			}
		}

		string IDataDictionaryJoinField.ChildValue
		{
			get
			{
				return "zh_function";
			}
		}

		/// <summary>
		/// Value type again: "1" is returned as a string, not a number, and is set against the
		/// child column zh_function.
		/// </summary>
		FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType
		{
			get
			{
				return FieldJoinValueTypes.Value;
			}
		}

		string IDataDictionaryJoinField.ParentValue
		{
			get
			{
				return "1";
			}
		}
	}

	public class sname_zpubhist_SalesAccountsSl_CustomerCorrespondenceHistories3 : IDataDictionaryJoinField
	{
		FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType
		{
			get
			{
				return FieldJoinValueTypes.Column;
			}
		}

		/// <summary>
		/// Both sides are Column here, pairing the child column zh_keyfield with the parent column
		/// sn_account.
		/// </summary>
		string IDataDictionaryJoinField.ChildValue
		{
			get
			{
				return "zh_keyfield";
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
				return "sn_account";
			}
		}
	}
}
