/*
 * Two constant field pairings for this join: child field ck_crref matches parent field ri_rhref,
 * and ck_crline matches ri_line. Both sides of each pairing are marked FieldName. Every getter
 * returns a literal, and there are no fields, constructors or call order to respect.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{
	/// <summary>
	/// Join Fields for field 'ck_crref'
	/// </summary>
	public class crline_ctrack_StockRTVLine_StockTrackingOfItems1 : IDataDictionaryJoinField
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
				return "ck_crref";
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
				return "ri_rhref";
			}
		}
	}

	/// <summary>
	/// Join Fields for field 'ck_crline'
	/// </summary>
	public class crline_ctrack_StockRTVLine_StockTrackingOfItems2 : IDataDictionaryJoinField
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
				// Child and parent values are paired only within one class, so ck_crline goes with
				// ri_line and never with ri_rhref from the first class.
				return "ck_crline";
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
				return "ri_line";
			}
		}
	}
}
