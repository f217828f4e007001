using System;
using System.Collections.Generic;
using Pegasus.Opera3SE.DataDictionaryHelper.Models;
using Pegasus.Opera3SE.DataDictionaryHelper.ExtensionMethods;
using System.Linq;
using Pegasus.Opera3SE.OperaComponentsGenerator.Constants;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.ExtensionMethods
{
	/// <summary>
	/// Extension methods that derive the names, SQL fragments and virtual foreign key fields the
	/// generator emits from data dictionary models.
	/// </summary>
	internal static class DDModelExtensionMethods
	{
		/// <summary>
		/// Determines whether the specified join field is a complex join outside the
		/// capability of EntityFramework Core to support in SQL
		/// </summary>
		/// <param name="joinField">The join field.</param>
		/// <param name="tableType">Type of the table.</param>
		/// <returns><c>true</c> if the specified join field is a complex join; otherwise, <c>false</c>.</returns>
		public static bool IsEntityFrameworkCoreComplexJoinField(this DDFieldJoinModel joinField, JoinEntityTypes tableType)
		{
			// Parent and child sides read separate element sets of the same join field, so the
			// caller's table type chooses which side is tested.
			if (tableType == JoinEntityTypes.Parent)
			{
				return IsEntityFrameworkCoreComplexJoinField(joinField[FieldJoinElement.ParentFieldType], joinField[FieldJoinElement.ParentFieldTextStart], joinField[FieldJoinElement.ParentFieldTextEnd]);
			}
			else
			{
				return IsEntityFrameworkCoreComplexJoinField(joinField[FieldJoinElement.ChildFieldType], joinField[FieldJoinElement.ChildFieldTextStart], joinField[FieldJoinElement.ChildFieldTextEnd]);
			}
		}

		/// <summary>
		/// A side counts as complex unless it is a plain field used whole. A literal value, or any
		/// start or end other than the full-text markers, needs a calculated field.
		/// </summary>
		private static bool IsEntityFrameworkCoreComplexJoinField(DDElementModel fieldType, DDElementModel textStart, DDElementModel textEnd)
		{
			// All three tests must pass for a simple join, so a whole field with a substring start
			// is still complex.
			return fieldType.Value != "Field" || textStart.Value != "<<Start of text>>" || textEnd.Value != "<<End of text>>";
		}

		/// <summary>
		/// Gets the name of the complex calculated field.
		/// </summary>
		/// <param name="joinField">The join field.</param>
		/// <param name="tableType">Type of the table.</param>
		/// <returns>System.String.</returns>
		public static string GetComplexCalculatedFieldName(this DDFieldJoinModel joinField, JoinEntityTypes tableType)
		{
			// The second name part differs by side. The parent side uses the join's Returned
			// element and the child side uses the join's Access element, so both sides of one join
			// get distinct names.
			if (tableType == JoinEntityTypes.Parent)
			{
				//internal record is parent record
				return string.Format("_Calculation_joinfield_{0}_{1}_{2}",
					joinField.ParentJoin[TableJoinElement.ParentTable].Value,
					joinField.ParentJoin[TableJoinElement.Returned].Value,
					joinField[FieldJoinElement.Access].Value);
			}
			else
			{
				//internal record is child record
				return string.Format("_Calculation_joinfield_{0}_{1}_{2}",
					joinField.ParentJoin[TableJoinElement.ChildTable].Value,
					joinField.ParentJoin[TableJoinElement.Access].Value,
					joinField[FieldJoinElement.Access].Value);
			}
		}
		/// <summary>
		/// Determines whether the specified method is a T-SQL getter to include in the reporting service.
		/// </summary>
		/// <param name="method">The method.</param>
		/// <returns><c>true</c> if the specified method is included in the reporting service; otherwise, <c>false</c>.</returns>
		public static bool IncludeInReportingService(this DDComplexMethodModel method)
		{
			// Both conditions must hold. A T-SQL setter or a getter in another language is
			// excluded.
			return method[ComplexMethodElement.MethodType].Value == "Getter" && method[ComplexMethodElement.Language].Value == "T-SQL";
		}

        /// <summary>
        /// Builds the name from the owning table's Access value and the enumerated field name, e.g.
        /// table "st" and field "type" give "_Calculation_enumdisplay_st_type".
        /// </summary>
        public static string GetEnumeratorCalculatedFieldName(this DDEnumeratedFieldModel model)
		{
			return string.Format("_Calculation_enumdisplay_{0}_{1}",
				model.ParentField.ParentTable[TableElement.Access].Value,
				model[EnumeratedFieldElement.FieldName].Value);
		}

		/// <summary>
		/// Names come from the owning table and the complex field value, not the method, so methods
		/// sharing one complex field value get the same name.
		/// </summary>
		public static string GetComplexCalculatedFieldName(this DDComplexMethodModel method)
		{
			return string.Format("_Calculation_complexmethod_{0}_{1}",
				method.ParentComplexFieldValue.ParentField.ParentTable[TableElement.Access].Value,
				method.ParentComplexFieldValue[ComplexFieldValueElement.Access].Value);
		}

		/// <summary>
		/// Returns a qualified field expression, optionally wrapped in a substring, for field
		/// values, and a literal for any other value type.
		/// </summary>
		public static string ToSqlValue(this DDFieldJoinModel.FieldJoinModelValue joinValue, string tableAlias)
		{
			string returnValue = string.Empty;
			if (joinValue.ValueType == "Field")
			{
				// Create the SQL for a field value
				returnValue = joinValue.Value.ToSqlFieldName(tableAlias);
				// Create a substring for that field if necessary
				if (joinValue.ValueStart != "<<Start of text>>" || joinValue.ValueEnd != "<<End of text>>")
				{
					// Positions are 1-based, so a missing start means the first character.
					int startChar = 1;
					if (joinValue.ValueStart != "<<Start of text>>")
					{
						// The start text must parse as an integer.
						startChar = joinValue.ValueStart.ToInt();
					}
					// Stays 0 when the end is the end-of-text marker, so only the start is passed
					// on.
					int length = 0;
					if (joinValue.ValueEnd != "<<End of text>>")
					{
						// The end position is inclusive. For example, start 3 and end 5 give
						// length 5 - 3 + 1 = 3.
						length = joinValue.ValueEnd.ToInt() - startChar + 1;
					}
					returnValue = returnValue.ToSqlSubstring(startChar, length);
				}
			}
			else
			{
				// Create the SQL for a literal value
				returnValue = joinValue.Value.ToSqlLiteralValue(joinValue.ValueDataType, true);
			}
			return returnValue;
		}

		/// <summary>
		/// Gets the virtual foreign key fields needed by the table join for joins that map complex 
		/// fields.
		/// </summary>
		/// <param name="table">The table.</param>
		/// <returns>Array of VirtualForeignKeyField.</returns>
		public static VirtualForeignKeyField[] GetVirtualForeignKeyFields(this DDTableModel table)
		{
			// Parent-side fields come before child-side fields in the result.
			List<VirtualForeignKeyField> returnFields = new List<VirtualForeignKeyField>();
			// Deal with one-to-one joins where this is the parent
			foreach (DDTableJoinModel join in table.Joins
					.Where(j => j.IsEntityFrameworkComplexJoin(false) && j.IsOneToOneJoin()
						&& j[TableJoinElement.ParentTable].Value == table[TableElement.Access].Value))
			{
				// The parent side only adds fields for one-to-one joins, because only then does
				// the parent hold a key to a single child.
				foreach (VirtualForeignKeyField field in GetParentVirtualForeignKeyFields(join))
				{
					returnFields.Add(field);
				}
			}
			// Where this is the child
			foreach (DDTableJoinModel join in table.Joins.Where(j => j.IsEntityFrameworkComplexJoin(false) && j[TableJoinElement.ChildTable].Value == table[TableElement.Access].Value))
			{
				// The child side adds fields for every complex join, whatever its cardinality. A
				// self join can therefore add both sets.
				foreach (VirtualForeignKeyField field in GetChildVirtualForeignKeyFields(join))
				{
					returnFields.Add(field);
				}
			}
			return returnFields.ToArray();
		}

		/// <summary>
		/// Gets the virtual foreign key fields when the specified table is the child of the relationship.
		/// </summary>
		/// <param name="tableJoin">The table join.</param>
		/// <returns>Array of VirtualForeignKeyField.</returns>
		public static VirtualForeignKeyField[] GetChildVirtualForeignKeyFields(this DDTableJoinModel tableJoin)
		{
			// Re-checked here because this method is public and can be called directly. A
			// non-complex join yields an empty array rather than null.
			if (tableJoin.IsEntityFrameworkComplexJoin(false))
			{
				// One field per update key field of the parent table, read from the child table
				// towards the parent.
				return tableJoin.ParentTable.UpdateKeyFields.Select(f => GetVirtualForeignKeyName(tableJoin, tableJoin.ChildTable, tableJoin.ParentTable, f)).ToArray();
			}
			else
			{
				return new VirtualForeignKeyField[] { };
			}
		}


		/// <summary>
		/// Gets the virtual foreign key fields when the specified table is the parent of the relationship.
		/// </summary>
		/// <param name="tableJoin">The table join.</param>
		/// <returns>Array of VirtualForeignKeyField.</returns>
		public static VirtualForeignKeyField[] GetParentVirtualForeignKeyFields(this DDTableJoinModel tableJoin)
		{
			// Matches the filter used for the parent side in GetVirtualForeignKeyFields.
			if (tableJoin.IsEntityFrameworkComplexJoin(false) && tableJoin.IsOneToOneJoin())
			{
				return tableJoin.ChildTable.UpdateKeyFields.Select(f => GetVirtualForeignKeyName(tableJoin, tableJoin.ParentTable, tableJoin.ChildTable, f)).ToArray();
			}
			else
			{
				return new VirtualForeignKeyField[] { };
			}
		}

		/// <summary>
		/// Gets the name of the virtual foreign key.
		/// </summary>
		/// <param name="join">The join.</param>
		/// <param name="fromTable">From table.</param>
		/// <param name="toTable">To table.</param>
		/// <param name="fieldName">Name of the field.</param>
		/// <returns>The virtual foreign key field.</returns>
		private static VirtualForeignKeyField GetVirtualForeignKeyName(DDTableJoinModel join, DDTableModel fromTable, DDTableModel toTable, string fieldName)
		{
			// The name combines the database, the from table, the to table, the join's access or
			// returned value, and the key field. The join part is lower-cased, but the table and
			// field parts are not.
			VirtualForeignKeyField virtualForeignKeyField = new VirtualForeignKeyField();

			//Generate the DataDisplayFieldname
			virtualForeignKeyField.FieldName = string.Format("_fk_{0}_{1}_{2}_{3}_{4}", fromTable.Database.ToLower(), fromTable[TableElement.Access].Value, toTable[TableElement.Access].Value,
					 fromTable[TableElement.Access].Value == join[TableJoinElement.ChildTable].Value ? join[TableJoinElement.Access].Value.ToLower() : join[TableJoinElement.Returned].Value.ToLower(),
					 fieldName);

			//Generate the VerboseName
			virtualForeignKeyField.VerboseName = string.Format("_VirtualForeignKeyFor{0}", virtualForeignKeyField.FieldName.Replace("_", string.Empty));

			//Get the field length and decimals
			DDFieldModel fromField = toTable.Fields.FirstOrDefault(f => f[FieldElement.Access].Value == fieldName);

			// If the key field is not found on the target table, the length and decimals stay 0
			// and the data type stays null.
			if (fromField != null)
			{
				// The length and decimals text must parse as integers.
				virtualForeignKeyField.FieldLength = fromField[FieldElement.Length].Value.ToInt();
				virtualForeignKeyField.FieldDecimals = fromField[FieldElement.Decimals].Value.ToInt();
				virtualForeignKeyField.DataType = fromField[FieldElement.DataType].Value;
			}

			return virtualForeignKeyField;
		}


	}

	/// <summary>
	/// class VirtualForeignKeyField.
	/// </summary>
	[Serializable]
	public class VirtualForeignKeyField
	{
		/// <summary>
		/// Gets or sets the name of the field.
		/// </summary>
		/// <value>The name of the field.</value>
		public string FieldName { get; set; }
		/// <summary>
		/// Gets or sets the name of the verbose.
		/// </summary>
		/// <value>The name of the verbose.</value>
		public string VerboseName { get; set; }

		/// <summary>
		/// Gets or sets the type of the data.
		/// </summary>
		/// <value>The type of the data.</value>
		public string DataType { get; set; }

		/// <summary>
		/// Gets or sets the length of the field.
		/// </summary>
		/// <value>The length of the field.</value>
		public int FieldLength { get; set; }

		/// <summary>
		/// Gets or sets the field decimals.
		/// </summary>
		/// <value>The field decimals.</value>
		public int FieldDecimals { get; set; }
	}
}
