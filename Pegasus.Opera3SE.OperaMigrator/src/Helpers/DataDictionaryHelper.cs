/*
 * Loads the data dictionary component from the file path that OperaServiceHelper supplies and
 * keeps the created object in a static property, which the rest of the process then reads.
 * Initialise must run and return true before DataDictionaryAssistant is used. The work sits inside
 * one feedback task, and the task's start and end are logged on every path.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.OperaMigrator.Feedback.CoreFeedback;
using System;
using System.IO;
using System.Reflection;

namespace Pegasus.Opera3SE.OperaMigrator.Helpers
{
    public static class DataDictionaryHelper
    {
        // Properties
        public static IDataDictionaryAssistant DataDictionaryAssistant { get; set; }

        // Methods
        public static bool Initialise()
        {
            bool success;

            success = !FeedbackHandler.Result.ProcessCancelled;

            FeedbackHandler.LogTaskStart("Initialising data dictionary component");

            string filename = OperaServiceHelper.GetComponentPath(OperaServiceHelper.LiveModelPathAreas.DataDictionaryAssistant);

            // When the path is empty, no load is attempted and the result comes only from the
            // cancellation check.
            if (success && !string.IsNullOrEmpty(filename))
            {
                if (success && File.Exists(filename))
                {
                    try
                    {
                        // The as cast gives null rather than an exception when the created object
                        // does not implement IDataDictionaryAssistant.
                        DataDictionaryHelper.DataDictionaryAssistant = Assembly.LoadFrom(filename).CreateInstance("Pegasus.Opera3SE.Data.DataDictionaryAssistant.DataDictionaryAssistant") as IDataDictionaryAssistant;
                    }
                    catch (Exception ex)
                    {
                        FeedbackHandler.LogTaskMessage(SeverityTypes.Error, $"Unable to instantiate data dictionary component. Reason: {ex.Message}");
                        success = false;
                    }
                }
                else
                {
                    FeedbackHandler.LogTaskMessage(SeverityTypes.Error, $"Cannot find data dictionary component '{filename}'");
                    success = false;
                }
            }
            
            FeedbackHandler.LogTaskEnd();

            return success;
        }
    }
}
