/*
 * Turns one data-dictionary join into the model for an orphan-record check, in either direction.
 * BuildModelChildToParent checks that each row of the given child table has a parent, and it lets
 * blank foreign keys pass. BuildModelParentToChild swaps the two sides, so the given parent table
 * becomes the "from" side and the join's child table the "to" side, and blank keys are not
 * allowed. Both methods walk the join's field pairs in order and fill FromFieldList and
 * ToFieldList at matching indexes. GetFieldDataType supplies each side's data type.
 */
using Pegasus.Opera3SE.DataDictionaryHelper.Models;
using Pegasus.Opera3SE.OperaComponentsGenerator.Models.DatabaseHealthChecker;
using System;
using System.Linq;


namespace Pegasus.Opera3SE.OperaComponentsGenerator.ModelMappers.DatabaseHealthChecker
{
    internal class DatabaseHealthCheckerOrphanValidationModelMapper
    {
        /// <summary>
        /// Only the child table is passed in, and the parent is read from the join. A caller has to
        /// pass the table that is actually the join's child, or the child field lookups below run
        /// against the wrong table.
        /// </summary>
        public DatabaseHealthCheckerOrphanValidationModel BuildModelChildToParent(DDTableModel childTable,
                                                                                  DDTableJoinModel join,
                                                                                  string rowKeyFields,
                                                                                  string rowKeyFieldCaptions)
        {
            // The condition expression is copied unchanged from the join. Both builders set the
            // same value, whichever direction is checked.
            var model = new DatabaseHealthCheckerOrphanValidationModel();
            var parentTable = join.ParentTable;
            model.ToTable = parentTable[TableElement.TableName].Value;
            model.KeyFieldList = rowKeyFields;
            model.KeyFieldCaptionList = rowKeyFieldCaptions;
            model.ChildHasParentCondition = join[TableJoinElement.ConditionExpression].Value;
            model.AllowBlankForeignKeys = true;

            foreach (var fieldJoin in join.Fields)
            {
                var fromField = new DatabaseHealthCheckerJoinFieldModel
                {
                    TableName = childTable[TableElement.TableName].Value,
                    Value = fieldJoin[FieldJoinElement.FromField].Value,
                    ValueType = fieldJoin[FieldJoinElement.FromType].Value,
                    ValueStart = fieldJoin[FieldJoinElement.FromStart].Value,
                    ValueEnd = fieldJoin[FieldJoinElement.FromEnd].Value
                };
                // A literal side has no column of its own, so it borrows the data type of the
                // field it is compared with on the parent side. That keeps both values of a pair
                // typed the same way.
                if (fromField.ValueType == "Literal")
                {
                    fromField.DataType = GetFieldDataType(parentTable, fieldJoin[FieldJoinElement.ToField].Value);
                }
                else
                {
                    fromField.DataType = GetFieldDataType(childTable, fromField.Value);
                }
                // Each pass adds one entry to FromFieldList and one to ToFieldList, so index i in
                // both lists always describes the same field pair of the join.
                model.FromFieldList.Add(fromField);

                var toField = new DatabaseHealthCheckerJoinFieldModel
                {
                    TableName = parentTable[TableElement.TableName].Value,
                    Value = fieldJoin[FieldJoinElement.ToField].Value,
                    ValueType = fieldJoin[FieldJoinElement.ToType].Value,
                    ValueStart = fieldJoin[FieldJoinElement.ToStart].Value,
                    ValueEnd = fieldJoin[FieldJoinElement.ToEnd].Value
                };
                if (toField.ValueType == "Literal")
                {
                    toField.DataType = GetFieldDataType(childTable, fieldJoin[FieldJoinElement.FromField].Value);
                }
                else
                {
                    toField.DataType = GetFieldDataType(parentTable, toField.Value);
                }
                model.ToFieldList.Add(toField);
            }

            return model;
        }

        /// <summary>
        /// This mirrors BuildModelChildToParent. The given table is the join's parent and its child
        /// is read from the join. The join's To* elements now fill the "from" side and its From*
        /// elements fill the "to" side.
        /// </summary>
        public DatabaseHealthCheckerOrphanValidationModel BuildModelParentToChild(DDTableModel parentTable,
                                                                                  DDTableJoinModel join,
                                                                                  string rowKeyFields,
                                                                                  string rowKeyFieldCaptions)
        {
            var model = new DatabaseHealthCheckerOrphanValidationModel();
            var childTable = join.ChildTable;
            model.ToTable = childTable[TableElement.TableName].Value;
            model.KeyFieldList = rowKeyFields;
            model.KeyFieldCaptionList = rowKeyFieldCaptions;
            model.ChildHasParentCondition = join[TableJoinElement.ConditionExpression].Value;
            // Unlike the child-to-parent check, blank keys are not accepted in this direction.
            model.AllowBlankForeignKeys = false;

            foreach (var fieldJoin in join.Fields)
            {
                var fromField = new DatabaseHealthCheckerJoinFieldModel
                {
                    TableName = parentTable[TableElement.TableName].Value,
                    Value = fieldJoin[FieldJoinElement.ToField].Value,
                    ValueType = fieldJoin[FieldJoinElement.ToType].Value,
                    ValueStart = fieldJoin[FieldJoinElement.ToStart].Value,
                    ValueEnd = fieldJoin[FieldJoinElement.ToEnd].Value
                };
                // A literal on the parent side borrows the data type of the child field it is
                // paired with. A literal on the child side, a few lines further on, borrows the
                // parent field's type.
                if (fromField.ValueType == "Literal")
                {
                    fromField.DataType = GetFieldDataType(childTable, fieldJoin[FieldJoinElement.FromField].Value);
                }
                else
                {
                    fromField.DataType = GetFieldDataType(parentTable, fromField.Value);
                }
                model.FromFieldList.Add(fromField);

                var toField = new DatabaseHealthCheckerJoinFieldModel
                {
                    TableName = childTable[TableElement.TableName].Value,
                    Value = fieldJoin[FieldJoinElement.FromField].Value,
                    ValueType = fieldJoin[FieldJoinElement.FromType].Value,
                    ValueStart = fieldJoin[FieldJoinElement.FromStart].Value,
                    ValueEnd = fieldJoin[FieldJoinElement.FromEnd].Value
                };
                if (toField.ValueType == "Literal")
                {
                    toField.DataType = GetFieldDataType(parentTable, fieldJoin[FieldJoinElement.ToField].Value);
                }
                else
                {
                    toField.DataType = GetFieldDataType(childTable, toField.Value);
                }
                model.ToFieldList.Add(toField);
            }

            return model;
        }

        /// <summary>
        /// Finds the field by exact, case-sensitive name and returns its DataType. It falls back to
        /// "Text" when no field matches, for example when the name is a literal value rather than a
        /// column.
        /// </summary>
        private string GetFieldDataType(DDTableModel table, string fieldName)
        {
            var result = "Text";
            var field = table.Fields.FirstOrDefault(f => f[FieldElement.FieldName].Value == fieldName);
            if (field != null)
            {
                result = field[FieldElement.DataType].Value;
            }
            return result;
        }
    }
}
