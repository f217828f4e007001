/*
 * Base for component generators: holds a list of CoreGenerator output targets and forwards each
 * file, folder and reference operation to every one of them in insertion order. Mapper and
 * generator messages are raised as Error, Warning and Feedback events tagged with ComponentName,
 * and errors and warnings are counted. Initialise runs StartGeneration; the Process hooks are
 * empty here for subclasses to override; Finish runs FinishGeneration, then AddProjectReferences,
 * then post-processes and releases every generator.
 */
using Pegasus.Opera3SE.DataDictionaryHelper.CoreClasses;
using Pegasus.Opera3SE.DataDictionaryHelper.Helpers;
using Pegasus.Opera3SE.DataDictionaryHelper.Models;
using Pegasus.Opera3SE.OperaComponentsGenerator.Constants;
using System.Collections.Generic;
using Pegasus.Opera3SE.OperaComponentsGenerator.ModelMappers;
using Pegasus.Opera3SE.OperaComponentsGenerator.Generators;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.ComponentGenerators
{
    internal class CoreComponentGenerator
    {
        public delegate void FeedbackDelegate(string component, string message);
        /// <summary>
        /// ReportError, ReportWarning and ReportFeedback raise these without a null check, so each
        /// needs a subscriber before anything is reported, or a NullReferenceException is thrown.
        /// </summary>
        public event FeedbackDelegate Error;
        public event FeedbackDelegate Warning;
        public event FeedbackDelegate Feedback;

        /// <summary>
        /// A count above zero is passed to each generator's PostProcess as true.
        /// </summary>
        protected int ErrorCount { get; set; }
        protected int WarningCount { get; set; }

        protected List<CoreGenerator> AllGenerators { get; set; } = new List<CoreGenerator>();

        public string ComponentName { get; protected set; } = "Unknown";

        public void Initialise()
        {
            StartGeneration();
        }

        /// <summary>
        /// References are added before the generators are finalized, so they are forwarded while
        /// the generators still exist.
        /// </summary>
        public void Finish()
        {
            FinishGeneration();

            AddProjectReferences();

            FinalizeAllGenerators();
        }

        private void FinalizeAllGenerators()
        {
            for (int i = 0; i < AllGenerators.Count; i++)
            {
                // The flag is evaluated per generator: if the first generator's feedback reports
                // an error, the second generator already gets true.
                AllGenerators[i].PostProcess(ErrorCount > 0);

                // Feedback is read after PostProcess, so messages produced while post-processing
                // are reported too.
                foreach (var feedbackMessage in AllGenerators[i].Feedback)
                {
                    switch (feedbackMessage.FeedbackType)
                    {
                        case GeneratorFeedbackType.Error:
                            ReportError(feedbackMessage.Message);
                            break;

                        case GeneratorFeedbackType.Warning:
                            ReportWarning(feedbackMessage.Message);
                            break;

                        case GeneratorFeedbackType.Message:
                            ReportFeedback(feedbackMessage.Message);
                            break;
                    }
                }
                // After this, AllGenerators is empty, so forwarding calls made after Finish do
                // nothing, and a second Finish loops over nothing.
                AllGenerators[i] = null;
            }
            AllGenerators.Clear();
        }

        public virtual void StartGeneration()
        {

        }

        public virtual void FinishGeneration()
        {

        }



        public virtual void PreProcessDatabase(MetadataDatabase database, DDDatabaseModel databaseModel)
        {

        }

        public virtual void ProcessDatabase(MetadataDatabase database, DDDatabaseModel databaseModel)
        {

        }

        public virtual void PostProcessDatabase(MetadataDatabase database, DDDatabaseModel databaseModel)
        {

        }

        public virtual void ProcessTable(MetadataDatabase database, DDTableModel tableDefinition)
        {

        }

        public virtual void ProcessDataQuery(MetadataDatabase database, DDDataQueryModel dataQuery)
        {

        }

        public virtual void ProcessSeedingFiles(MetadataDatabase database)
        {

        }

        public virtual void ProcessTableJoin(DDTableJoinModel join)
        {

        }

        public virtual void ProcessModules(List<DDModuleModel> modules)
        {

        }

        public virtual void ProcessPDSContexts(List<DDPDSContextModel> pdsContexts)
        {

        }

        public virtual void ProcessUserRoles(List<DDUserRoleModel> userRoles)
        {

        }

        protected virtual void AddProjectReferences()
        {

        }

        protected void GenerateProjectFile(GeneratedComponents targetComponent, string subpath, string filename, string contents, string contentsKey = "", string templateVersion = "")
        {
            // This and the forwarding methods below call each generator in list order; with an
            // empty list they do nothing.
            AllGenerators.ForEach(g => g.GenerateProjectFile(targetComponent, subpath, filename, contents, contentsKey, templateVersion));
        }

        protected void AddProjectReference(GeneratedComponents targetComponent, string referenceFile, bool overwriteExistingReference = true, bool addReferenceToProject = true, bool createLocalReferenceFile = false)
        {
            AllGenerators.ForEach(g => g.AddReferenceFile(targetComponent, referenceFile, overwriteExistingReference, addReferenceToProject, createLocalReferenceFile));
        }

        protected void CopyFilesToComponent(GeneratedComponents targetComponent, string sourceFolder, string destinationSubFolder)
        {
            AllGenerators.ForEach(g => g.CopyFilesToComponent(targetComponent, sourceFolder, destinationSubFolder));
        }

        protected void CopyFilesToZipFile(GeneratedComponents destination, string sourceFolder, string destinationZipFile)
        {
            AllGenerators.ForEach(g => g.CopyFilesToZipFile(destination, sourceFolder, destinationZipFile));
        }

        protected void PreProcessFolder(GeneratedComponents targetComponent, string subPath, bool nonProjectFolder = false)
        {
            AllGenerators.ForEach(g => g.PreProcessFolder(targetComponent, subPath, nonProjectFolder));
        }

        protected void GenerateFile(GeneratedComponents targetComponent, string subpath, string filename, string contents, bool appendToExistingFile = false)
        {
            AllGenerators.ForEach(g => g.GenerateFile(targetComponent, subpath, filename, contents, appendToExistingFile));
        }

        /// <summary>
        /// Reports errors, then warnings, then messages, but does not clear the mapper, so a caller
        /// reusing a mapper must clear it or the same messages are reported again.
        /// </summary>
        protected void ReportMapperFeedback(CoreMapper mapper)
        {
            mapper.Errors.ForEach(e => ReportError(e));
            mapper.Warnings.ForEach(w => ReportWarning(w));
            mapper.Feedback.ForEach(f => ReportFeedback(f));
        }

        protected void ReportError(string message)
        {
            Error(ComponentName, message);
            // The count rises only after the event handler returns, so an exception thrown by the
            // handler leaves it unchanged.
            ErrorCount++;
        }

        protected void ReportWarning(string message)
        {
            Warning(ComponentName, message);
            WarningCount++;
        }

        protected void ReportFeedback(string message)
        {
            Feedback(ComponentName, message);
        }
    }
}
