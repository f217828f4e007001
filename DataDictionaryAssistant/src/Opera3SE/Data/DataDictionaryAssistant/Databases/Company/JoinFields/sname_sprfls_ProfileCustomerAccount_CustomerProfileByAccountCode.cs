/*
 * Defines two stateless join-field descriptors for one relation, numbered 1 and 2. Both expose
 * constant join types and strings only through explicit IDataDictionaryJoinField getters. The
 * first links two account columns and the second sets a code column against a literal.
 */
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{
	using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

	public class sname_sprfls_ProfileCustomerAccount_CustomerProfileByAccountCode1 : IDataDictionaryJoinField
	{
		FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType
		{
			get
			{
				return FieldJoinValueTypes.Column;
			}
		}

		/// <summary>
		/// Both sides are Column: the child column sc_account is paired with the parent column
		/// sn_account.
		/// </summary>
		string IDataDictionaryJoinField.ChildValue
		{
			get
			{
				return "sc_account";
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

	public class sname_sprfls_ProfileCustomerAccount_CustomerProfileByAccountCode2 : IDataDictionaryJoinField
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
				return "sc_code";
			}
		}

		/// <summary>
		/// The parent side here is Value, so the child column sc_code is compared with the literal
		/// &lt;&lt;Empty&gt;&gt; rather than with a parent column.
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
				return "<<Empty>>";
			}
		}
	}
}
