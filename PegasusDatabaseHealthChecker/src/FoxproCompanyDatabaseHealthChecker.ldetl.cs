using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using System.Data.OleDb;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
	internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
	{
        #region Properties and Methods


        private void ValidateTable_ldetl()
		{
			HealthCheckerFeedback.LogPhaseStart("Table ldetl", "ldetl", "EDI Lookup Details");

			if (Database.DoesTableExist("ldetl") == true)
			{
				string[] tableFields = Database.GetAllFieldNames("ldetl", "");

				List<string> integerFields = new List<string>();
				{
					// Only the id integer check depends on the QDF rule. The date checks depend on
					// SUS and the mandatory checks on MAN, each tested separately.
					if (DoCheckRule(HealthCheckerRuleTypes.RuleType_QDF) == true && tableFields.Contains("id") == true) integerFields.Add("id");
				}

                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
                {
                    if (DoCheckRule(HealthCheckerRuleTypes.RuleType_SUS) == true && tableFields.Contains("datecreated") == true) dateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                    if (DoCheckRule(HealthCheckerRuleTypes.RuleType_SUS) == true && tableFields.Contains("datemodified") == true) dateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified") + 1, "datemodified"));
                }

                List<KeyValuePair<int, string>> mandatoryFields = new List<KeyValuePair<int, string>>();
                {
                    if (tableFields.Contains("id") == true) mandatoryFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("id") + 1, "id"));
                    if (tableFields.Contains("datecreated") == true) mandatoryFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                    if (tableFields.Contains("datemodified") == true) mandatoryFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified") + 1, "datemodified"));
                    if (tableFields.Contains("state") == true) mandatoryFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("state") + 1, "state"));
                }

                // The scan runs only if some check applies. mandatoryFields fills whenever the
                // columns exist, whatever the rules, so it usually decides the outcome.
                if (integerFields.Count > 0 || dateFields.Count > 0 || mandatoryFields.Count > 0)
				{
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
					HealthCheckerFeedback.LogStartTime("DHC.Table.ldetl,Summary,Invalid values");

					OleDbDataReader dtReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM ldetl", "ldetl", "");
					if (dtReader != null)
					{
						int i = 0;
						bool isFirstError = true;
						int currentBatch = 0;
						string fieldValue = string.Empty;

						// Cancellation is checked before each row, so a cancel stops the scan and
						// the reader is still closed below.
						while (HealthCheckerFeedback.Result.ProcessCancelled == false && dtReader.Read() == true)
						{
							List<string> invalidFields = new List<string>();

							foreach (string field in integerFields)
							{
								try
								{
									fieldValue = dtReader[field].ToString();
								}
								catch (InvalidOperationException vexc)
								{
									// This provider message means the stored number did not fit
									// the decimal type. It gets its own explanation because that
									// is the usual cause.
									if (vexc.Message.StartsWith("The provider could not determine the Decimal value") == true) HealthCheckerFeedback.LogTableError("ldetl", dtReader, "Cannot read value from 'ldetl." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", isFirstError);
									else HealthCheckerFeedback.LogTableError("ldetl", dtReader, "Cannot read value from 'ldetl." + field + "'. Reason: " + vexc.Message + ".", "id", "Id", isFirstError);
									// Only this failure kind adds the field to invalidFields. A
									// general exception below is logged but does not stop the
									// mandatory-field check from reading the same field again.
									invalidFields.Add(field);
									// isFirstError is passed to every logger and is cleared after
									// the first logged error, so only the first entry for this
									// table is flagged as first.
									isFirstError = false;
								}
								catch (Exception exc)
								{
									HealthCheckerFeedback.LogTableError("ldetl", dtReader, "Cannot read value from 'ldetl." + field + "'. Reason: " + exc.Message + ".", "id", "Id", isFirstError);
									isFirstError = false;
								}

								// The counter advances once per integer field per row, not once
								// per row. With one integer field, a batch message appears every
								// 100,000 rows.
								i++;
								if (i == 100000)
								{
									currentBatch++;
									HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", currentBatch));
									i = 0;
								}
							}

                            foreach (KeyValuePair<int, string> field in dateFields)
                            {
                                // Zero-based field position + 1 is used because the SELECT puts
                                // recno first, so column 0 is recno and each table field sits one
                                // ordinal later. Example: if datecreated is at index 3 in
                                // tableFields, the reader reads ordinal 4.
                                if (dtReader.IsDBNull(field.Key) == false && dtReader.GetDateTime(field.Key).Year < 1899)
                                {
                                    DateTime dtValue = dtReader.GetDateTime(field.Key);
                                    // Dates before 1753 are errors, and dates from 1753 to 1898
                                    // are only warnings. A date in 1899 or later passes this
                                    // check.
                                    if (dtValue.Year < 1753) HealthCheckerFeedback.LogTableError("ldetl", dtReader, "Invalid date '" + dtValue.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else HealthCheckerFeedback.LogTableWarning("ldetl", dtReader, "Suspect date '" + dtValue.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

							// A state of "2" marks the record as deleted. Empty mandatory fields
							// on such rows are logged as warnings instead of errors.
							bool deletedRecord = (tableFields.Contains("state") == true && dtReader["state"].ToString() == "2");
							foreach (KeyValuePair<int, string> field in mandatoryFields)
							{
								// A field whose value could not be read in the integer pass is
								// skipped here, so that one value is not reported twice and is not
								// read again.
								if (invalidFields.Contains(field.Value) == false)
								{
                                    switch (field.Value)
									{
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RuleType_MAN) == true)
                                            {
                                                // && binds tighter than ||, so a null id is always
                                                // reported, but a zero id is reported only outside a
                                                // pre-migration check.
                                                if (dtReader.IsDBNull(field.Key) == true || dtReader.GetDecimalSafe(field.Key) == 0M && IsPreMigrationHealthCheck == false)
                                                {
                                                    if (deletedRecord == true) HealthCheckerFeedback.LogTableWarning("ldetl", dtReader, "Field 'ldetl.id' value is empty but should have a value", "id", "Id", isFirstError);
                                                    else HealthCheckerFeedback.LogTableError("ldetl", dtReader, "Field 'ldetl.id' value is empty but should have a value", "id", "Id", isFirstError);
                                                    isFirstError = false;
                                                }
                                            }
                                            break;

                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RuleType_MAN) == true)
                                            {
                                                // VariantBlankDate stands for the blank date value,
                                                // so a stored blank date counts as empty just like a
                                                // null.
                                                if (dtReader.IsDBNull(field.Key) == true || dtReader.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (deletedRecord == true) HealthCheckerFeedback.LogTableWarning("ldetl", dtReader, "Field 'ldetl.datecreated' value is empty but should have a value", "id", "Id", isFirstError);
                                                    else HealthCheckerFeedback.LogTableError("ldetl", dtReader, "Field 'ldetl.datecreated' value is empty but should have a value", "id", "Id", isFirstError);
                                                    isFirstError = false;
                                                }
                                            }
                                            break;

                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RuleType_MAN) == true)
                                            {
                                                if (dtReader.IsDBNull(field.Key) == true || dtReader.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (deletedRecord == true) HealthCheckerFeedback.LogTableWarning("ldetl", dtReader, "Field 'ldetl.datemodified' value is empty but should have a value", "id", "Id", isFirstError);
                                                    else HealthCheckerFeedback.LogTableError("ldetl", dtReader, "Field 'ldetl.datemodified' value is empty but should have a value", "id", "Id", isFirstError);
                                                    isFirstError = false;
                                                }
                                            }
                                            break;

                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RuleType_MAN) == true)
                                            {
                                                // A state of 0 counts as empty, so a row with no
                                                // state set is reported.
                                                if (dtReader.IsDBNull(field.Key) == true || dtReader.GetInt16Safe(field.Key) == 0)
                                                {
                                                    if (deletedRecord == true) HealthCheckerFeedback.LogTableWarning("ldetl", dtReader, "Field 'ldetl.state' value is empty but should have a value", "id", "Id", isFirstError);
                                                    else HealthCheckerFeedback.LogTableError("ldetl", dtReader, "Field 'ldetl.state' value is empty but should have a value", "id", "Id", isFirstError);
                                                    isFirstError = false;
                                                }
                                            }
                                            break;
									}
								}
							}
						}
						// The reader is closed before the duplicate query opens a second reader on
						// the same table.
						dtReader.Close();
						dtReader = null;
					}

					HealthCheckerFeedback.LogEndTime("DHC.Table.ldetl,Summary,Invalid values");
				}

				if (DoCheckRule(HealthCheckerRuleTypes.RuleType_DUP) == true)
				{
					HealthCheckerFeedback.LogStartTime("DHC.Table.ldetl,Summary,Duplicates");

					// The duplicate query is skipped after a cancel, during a pre-migration check,
					// or when there is no id column. The start and end times are still logged.
					if (HealthCheckerFeedback.Result.ProcessCancelled == false && IsPreMigrationHealthCheck == false && tableFields.Contains("id") == true)
					{
						HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
						OleDbDataReader dtDupReader = Database.GetDataReader("SELECT id, count(*) FROM ldetl GROUP BY id HAVING count(*) > 1", "ldetl", "");
						if (dtDupReader != null)
						{
							int i = 0;
							while (dtDupReader.Read())
							{
								// The first-error flag is true for the first group and again after
								// every 100,000 groups, because the counter wraps back to zero.
								HealthCheckerFeedback.LogTableError("ldetl", dtDupReader, "Duplicate values '" + dtDupReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", i == 0);
								i++;
								if (i == 100000) i = 0;
							}
							dtDupReader.Close();
							dtDupReader = null;
						}
					}

					HealthCheckerFeedback.LogEndTime("DHC.Table.ldetl,Summary,Duplicates");
				}
			}

			HealthCheckerFeedback.LogPhaseEnd();
		}

        #endregion Properties and Methods
	}
}
