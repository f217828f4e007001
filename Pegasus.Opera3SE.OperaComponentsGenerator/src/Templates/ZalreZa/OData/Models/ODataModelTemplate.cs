using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.DataDictionaryHelper.ExtensionMethods;
using Pegasus.Opera3SE.OperaComponentsGenerator.Constants;
using Pegasus.Opera3SE.OperaComponentsGenerator.Models.ReportingService;
using Pegasus.Opera3SE.OperaComponentsGenerator.Templates.ZalreZa;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.Templates.ZalreZa.OData.Models
{
	[GeneratedCode("Microsoft.VisualStudio.TextTemplating", "17.0.0.0")]
	public class ODataModelTemplate : ODataModelTemplateBase
	{
		public virtual string TransformText()
		{
			Write("using System;\r\nusing System.Collections.Generic;\r\nusing System.ComponentModel.DataAnnotations;\r\nusing System.ComponentModel.DataAnnotations.Schema;\r\nusing System.Runtime.Serialization;\r\nusing Microsoft.EntityFrameworkCore;\r\nusing EntityFrameworkCore.Projectables;\r\nusing ");
			Write(ToStringHelper.ToStringWithCulture(BuiltComponentPaths.Namespaces.Helpers()));
			Write(";\r\nusing ");
			Write(ToStringHelper.ToStringWithCulture(BuiltComponentPaths.Namespaces.ODataContext(Database.DatabaseName)));
			Write("; \r\nnamespace ");
			Write(ToStringHelper.ToStringWithCulture(BuiltComponentPaths.Namespaces.ODataModels(Database.DatabaseName)));
			Write("\r\n{\r\n\t");

			var mandatoryItem = Table.MandatoryIncludes.ToString().TrimEnd(new char[] { '|' }).Split(new char[] { '|' })[0];
			var mandatoryTable = Database.TableModels.Where(x => x.TableName == mandatoryItem).FirstOrDefault();
			var baseInterface = string.Empty;
			var parentTable = mandatoryItem;
			var childTable = Table.TableName;
			ReportingServiceDatabaseTableJoinModel join = null;
			if (mandatoryTable != null)
			{
				join = mandatoryTable.Joins.Where(x => x.ChildTable == childTable && x.ParentTable == parentTable).ToList().FirstOrDefault();
				if (join != null)
				{
					baseInterface = ": IUser" + Database.TableModels.Where(x => x.TableName == mandatoryItem).Select(x => x.EntityClassName).FirstOrDefault() + "Minimal";
				}
			}

			Write("[Table(\"");
			Write(ToStringHelper.ToStringWithCulture(Table.TableName));
			Write("\")]\r\n\t[PrimaryKey(");
			Write(ToStringHelper.ToStringWithCulture(string.Join(", ", Table.KeyFields.Select(f => "\"" + f.VerboseName + "\""))));
			Write(")]\t\r\n    public class ");
			Write(ToStringHelper.ToStringWithCulture(Table.EntityClassName));
			Write(" ");
			Write(ToStringHelper.ToStringWithCulture(!Table.EntityClassName.Contains("Minimal") && !string.IsNullOrEmpty(Table.MandatoryIncludes) ? baseInterface : ""));
			Write("\r\n\t{\r\n");

			foreach (var field in Table.Fields)
			{
				Write("\t\t\r\n\t\t/// <summary>\r\n        /// ");
				Write(ToStringHelper.ToStringWithCulture(field.Comments));
				Write("\r\n");
				if (string.IsNullOrEmpty(field.FieldName))
				{
					Write("        /// </summary>\r\n");
				}
				else
				{
					Write("\t\t/// (Database field ");
					Write(ToStringHelper.ToStringWithCulture(field.FieldName));
					Write(")\r\n        /// </summary>\r\n\t\t[Column(\"");
					Write(ToStringHelper.ToStringWithCulture(field.FieldName));
					Write("\")]\r\n\t\t[Display(Name = \"");
					Write(ToStringHelper.ToStringWithCulture(field.PropertyName));
					Write("\")]\r\n\t\t");
					if (field.FieldName.StartsWith("_Calculation_joinfiel"))
					{
						Write("\t[NotMapped]\r\n\t\t");
					}
				}

				if (Table.KeyFields.Any(f => f.FieldName == field.FieldName))
				{
					Write("[Key]\r\n");
				}

				if (!string.IsNullOrEmpty(field.Calculated))
				{
					var calculatedParts = field.Calculated.Split(new char[] { '|' }).ToList();
					Write("[Precision(12,0)]\r\n\t\tpublic virtual ");
					Write(ToStringHelper.ToStringWithCulture(field.DataType.TrimEnd(new char[] { '?' })));
					Write(" ");
					Write(ToStringHelper.ToStringWithCulture(field.PropertyName));
					Write("_INNER { get; set; }\r\n\t\t[Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]\r\n");
					if (calculatedParts[0] == "FQ")
					{
						Write("\t\tpublic virtual string ");
						Write(ToStringHelper.ToStringWithCulture(field.PropertyName));
						Write(" => OperaServiceHelper.PgfnFormatQty(");
						Write(ToStringHelper.ToStringWithCulture(field.PropertyName));
						Write("_INNER,");
						Write(ToStringHelper.ToStringWithCulture(field.ForeignDecimalCondtion));
						Write(",");
						Write(ToStringHelper.ToStringWithCulture(field.ForeignDecimalPlaces));
						Write(",");
						Write(ToStringHelper.ToStringWithCulture(field.FactoredQtyDPS));
						Write(");\r\n");
					}
					else
					{
						Write("\t\tpublic virtual ");
						Write(ToStringHelper.ToStringWithCulture(field.DataType.TrimEnd(new char[] { '?' })));
						Write(" ");
						Write(ToStringHelper.ToStringWithCulture(field.PropertyName));
						Write(" => OperaServiceHelper.PgfnFormatVal(");
						Write(ToStringHelper.ToStringWithCulture(field.PropertyName));
						Write("_INNER,");
						Write(ToStringHelper.ToStringWithCulture(field.ForeignDecimalCondtion));
						Write(",");
						Write(ToStringHelper.ToStringWithCulture(field.ForeignDecimalPlaces));
						Write(",2);\r\n");
					}
				}

				if (Table.EntityClassName.Contains("Minimal") && string.IsNullOrEmpty(field.Calculated))
				{
					Write("\t\tpublic virtual ");
					Write(ToStringHelper.ToStringWithCulture(field.DataType.TrimEnd(new char[] { '?' })));
					Write(" ");
					Write(ToStringHelper.ToStringWithCulture(field.PropertyName));
					Write(" { get; set; } ");
				}
				else if (string.IsNullOrEmpty(field.Calculated))
				{
					Write("public virtual ");
					Write(ToStringHelper.ToStringWithCulture(field.DataType));
					Write(" ");
					Write(ToStringHelper.ToStringWithCulture(field.PropertyName));
					Write(" { get; set; }\r\n");
				}
			}

			if (!string.IsNullOrEmpty(Table.MandatoryIncludes) && mandatoryTable != null)
			{
				if (join != null && !Table.EntityClassName.Contains("Minimal"))
				{
					Write("\t\t[NotMapped]\r\n\t\tpublic string ConversionSource => ");
					Write(ToStringHelper.ToStringWithCulture(join.ForeignKeyExpression.Split(new char[] { '.' })[1].Split(new char[] { ',' })[0]));
					Write(";\r\n\t\t[NotMapped]\r\n\t\tpublic ");
					Write(ToStringHelper.ToStringWithCulture(mandatoryTable.EntityClassName));
					Write("Minimal ConversionTarget\r\n\t\t{\r\n\t\t\tget { return ");
					Write(ToStringHelper.ToStringWithCulture(mandatoryTable.EntityClassName));
					Write("Minimal; }\r\n\t\t\tset { ");
					Write(ToStringHelper.ToStringWithCulture(mandatoryTable.EntityClassName));
					Write("Minimal = value; }\r\n\t\t}\r\n\t\t");
				}
				var singularName = mandatoryTable.DbSetName.Substring(0, mandatoryTable.DbSetName.Length - 1);
				Write("public virtual ");
				Write(ToStringHelper.ToStringWithCulture(singularName));
				Write("Minimal ");
				Write(ToStringHelper.ToStringWithCulture(singularName));
				Write("Minimal { get; set; }\r\n");
			}

			if (!Table.EntityClassName.Contains("Minimal") && !string.IsNullOrEmpty(Table.Minimal))
			{
				Write("\t\tpublic ");
				Write(ToStringHelper.ToStringWithCulture(Table.EntityClassName));
				Write("Minimal To");
				Write(ToStringHelper.ToStringWithCulture(Table.EntityClassName));
				Write("Minimal()\r\n\t\t{\r\n\t\t\treturn new ");
				Write(ToStringHelper.ToStringWithCulture(Table.EntityClassName));
				Write("Minimal()\r\n\t\t\t{\r\n\t\t\t\t");
				Write(ToStringHelper.ToStringWithCulture(minimalFields));
				var includedEntityName = Database.TableModels.Where(x => x.TableName == mandatoryItem).Select(x => x.EntityClassName).FirstOrDefault();
				if (includedEntityName != null)
				{
					Write(ToStringHelper.ToStringWithCulture(includedEntityName));
					Write("Minimal = this.");
					Write(ToStringHelper.ToStringWithCulture(includedEntityName));
					Write("Minimal\r\n\t\t\t");
				}
				Write("};\r\n\t\t}\r\n");
			}

			Write("\t}\t\r\n}");
			return GenerationEnvironment.ToString();
		}

		internal ReportingServiceDatabaseModel Database { get; set; }
		internal ReportingServiceTableModel Table { get; set; }
		internal List<ReportingServiceFieldModel> Fields { get; set; }
		internal string IncludeTableNames { get ; }
		
		internal string minimalFields { get ; }
		internal string IncludeTableMinimalNames { get ; }


		internal ODataModelTemplate(ReportingServiceTableModel table, ReportingServiceDatabaseModel database)
		{
			Table = table;
			Database = database;
			if (!string.IsNullOrEmpty(Table.MandatoryIncludeTableNames))
			{
				foreach (var item in Table.MandatoryIncludeTableNames.ToString().TrimEnd(new char[] { ',' }).Split(new char[] { ',' }).ToList())
				{
					IncludeTableNames += item.WithSuffix(",");
					IncludeTableMinimalNames += item.TrimEnd(new char[] { 's' }).WithSuffix("Minimal?.");
				}
				IncludeTableNames = IncludeTableNames.TrimEnd(new char[] { ',' });
			}

			if (!string.IsNullOrEmpty(Table.Minimal))
			{
				
				foreach (var item in Table.Minimal.ToString().TrimEnd(new char[] { '|' }).Split(new char[] { '|' }).ToList())
				{
					//get data type of the datatype 
					var field = Table.Fields.Where(x => x.FieldName == item).FirstOrDefault();
					if (field != null)
					{
						if (field.DataType.ToString().EndsWith("?"))
						{
							var type = field.DataType.ToString().TrimEnd(new char[] { '?' });
							if (type == "decimal")
							{

								if (!string.IsNullOrEmpty(field.DefaultLiteral))
								{
									minimalFields += $"{field.PropertyName} = this.{field.PropertyName} ?? " + field.DefaultLiteral.WithSuffix(",\n\t\t\t\t");
								}
								else
								{
									minimalFields += $"{field.PropertyName} = this." + $"{field.PropertyName} ?? 1".WithSuffix(",\n\t\t\t\t");
								}

							}
							else if (type == "bool")
							{
								if (!string.IsNullOrEmpty(field.DefaultLiteral))
								{
									minimalFields += $"{field.PropertyName} = this.{field.PropertyName} ?? " + field.DefaultLiteral.WithSuffix(",\n\t\t\t\t");
								}
								else
								{
									minimalFields += $"{field.PropertyName} = this." + $"{field.PropertyName} ?? false".WithSuffix(",\n\t\t\t\t");
								}
							}
							else
							{
								minimalFields += $"{field.PropertyName} = this.{field.PropertyName} ?? " + (type == "string" ? $"\"{field.DefaultLiteral}\"" : (string.IsNullOrEmpty(field.DefaultLiteral) ? "default" : field.DefaultLiteral)).WithSuffix(",\n\t\t\t\t");
							}




						}
						else
						{
							minimalFields += $"{field.PropertyName} = this." + field.PropertyName.WithSuffix(",\n\t\t\t\t");
						}
					}
				}
				minimalFields = minimalFields.TrimEnd(new char[] { ',' });
			}



			foreach (var item in Table.Fields)
			{
				if (!string.IsNullOrEmpty(item.Calculated))
				{
					var calculated = item.Calculated.TrimEnd().Split(new char[] { '|' }).ToList(); //remove empty space at the end and split
					if (calculated.Count() > 1)
					{
						//check if the fiedl is reference other table 
						if (calculated[1].ToString() != "'y'" && calculated[1].Contains("."))
						{
							//if yes get the table name 
							var tablename = calculated[1].Substring(0, calculated[1].IndexOf('.'));
							//get table from the databasemodel with the tablename
							var reffTable = database.TableModels.Where(x => x.TableName == tablename).FirstOrDefault();
							//check fq or fv
							if (calculated[0] == "FQ")
							{
								item.ForeignDecimalCondtion =  $" ({IncludeTableMinimalNames}{reffTable.Fields.Where(x => x.FieldName == calculated[1].Substring(calculated[1].IndexOf('.') + 1)).FirstOrDefault().PropertyName}) ?? \"D\"" ;
								item.ForeignDecimalPlaces = $" ({IncludeTableMinimalNames}{reffTable.Fields.Where(x => x.FieldName == calculated[2].Substring(calculated[2].IndexOf('.') + 1)).FirstOrDefault().PropertyName}) ?? 1";
								item.FactoredQtyDPS = $" ({IncludeTableMinimalNames}{reffTable.Fields.Where(x => x.FieldName == calculated[3].Substring(calculated[3].IndexOf('.') + 1)).FirstOrDefault().PropertyName}) ?? 2";
							}
							else if (calculated[0] == "FV")
							{
								item.ForeignDecimalCondtion = $" ({IncludeTableMinimalNames}{reffTable.Fields.Where(x => x.FieldName == calculated[1].Substring(calculated[1].IndexOf('.') + 1)).FirstOrDefault().PropertyName}) ?? \"\"";
								item.ForeignDecimalPlaces = $" ({IncludeTableMinimalNames}{reffTable.Fields.Where(x => x.FieldName == calculated[2].Substring(calculated[2].IndexOf('.') + 1)).FirstOrDefault().PropertyName}) ?? 1";
							}


						}
						else
						{
							item.ForeignDecimalPlaces = Table.Fields.Where(x=> x.FieldName == calculated[2]).FirstOrDefault().PropertyName + "?? 0";

							if (calculated[1].ToString() == "'y'")
							{
								//Add literal
								item.ForeignDecimalCondtion = "\"y\"";
							}
							else
							{
								item.ForeignDecimalCondtion = Table.Fields.Where(x=> x.FieldName == calculated[1]).FirstOrDefault().PropertyName;
							}

							if (calculated[0] == "FQ")
							{
								item.FactoredQtyDPS = Table.Fields.Where(x => x.FieldName == calculated[3]).FirstOrDefault().PropertyName + "?? 2";
							}
						}
					}
					else
					{
						item.ForeignDecimalPlaces = "2";
                        item.ForeignDecimalCondtion = "\"y\"";

                    }
				}
			}
		}
	}
}
