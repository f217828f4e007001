/*
 * Holds the choices for what the generator should produce: for each area, whether to emit a
 * compiled file, source code or an output folder, and where each goes. Callers outside the
 * assembly change these only through the public DoGenerate methods, which check the required paths
 * and then write into internal option objects that code inside the assembly reads. Each method
 * touches only its own area, so calls may come in any order, and a later call for the same area
 * overwrites the earlier one. Validation failures are raised as plain System.Exception.
 */
using System;
using Pegasus.Opera3SE.OperaComponentsGenerator.GenerateOutputSettings;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.GenerateOutputSettings
{
    /// <summary>
    /// Every area starts switched off; a DoGenerate method must be called to turn one on, and each
    /// call replaces that area's earlier settings.
    /// </summary>
    public class GenerateOptions
    {
        /// <summary>
        /// Each area gets its own options object, created with the instance, and the DoGenerate
        /// methods change that object in place rather than replacing it.
        /// </summary>
        internal CodeComponentGenerateOptions EntityFrameworkOrm { get; set; } = new CodeComponentGenerateOptions();
		internal CodeComponentGenerateOptions SchemaUpdater { get; set; } = new CodeComponentGenerateOptions();
		internal FileAreaGenerateOptions Documentation { get; set; } = new FileAreaGenerateOptions();
		internal FileAreaGenerateOptions ClientSupportFiles { get; set; } = new FileAreaGenerateOptions();
        /// <summary>
        /// As a plain bool this is false until DoGenerateEntityFrameworkOrm passes true, and no
        /// other shown method reads or writes it.
        /// </summary>
        internal bool DoGenerateObsoleteMembers { get; set; }
		internal CodeComponentGenerateOptions DatabaseHealthChecker { get; set; } = new CodeComponentGenerateOptions();
		internal CodeComponentGenerateOptions DataDictionaryAssistant { get; set; } = new CodeComponentGenerateOptions();
		internal CodeComponentGenerateOptions ReportingService { get; set; } = new CodeComponentGenerateOptions();
		/// <summary>
		/// Unlike the other component areas, ZalreZa also carries a MiscReferenceFilesFolder, which
		/// only DoGenerateZalreZa sets.
		/// </summary>
		internal CodeComponentGenerateOptions ZalreZa { get; set; } = new CodeComponentGenerateOptions();

		/// <summary>
		/// Example: DoGenerateEntityFrameworkOrm(false, null, true, "src", false) stores the
		/// compiled output as off with a null path and the source output as on with "src", while
		/// (true, "", true, "src", false) throws before anything is stored.
		/// </summary>
		public void DoGenerateEntityFrameworkOrm(bool generateCompiledFile, string compiledFilePath, 
			bool generateSourceCode, string sourceCodePath, bool generateObsoleteMembers)
        {
            // A path is required only for the outputs switched on; when an output is off its path
            // may be null or empty and is stored as given.
            if (generateCompiledFile && string.IsNullOrEmpty(compiledFilePath))
            {
                throw new Exception("A path must be specified for the compiled file");
            }
            // The compiled-file check runs first, so when both switched-on outputs lack paths the
            // caller sees only the compiled-file message.
            if (generateSourceCode && string.IsNullOrEmpty(sourceCodePath))
            {
                throw new Exception("A path must be specified for the sourcecode path");
            }

            // Both checks run before any assignment, so a rejected call leaves the previous
            // settings untouched.
            this.EntityFrameworkOrm.DoGenerateCompiledFiles = generateCompiledFile;
            this.EntityFrameworkOrm.CompiledFilePath = compiledFilePath;
            this.EntityFrameworkOrm.DoGenerateSourceCode = generateSourceCode;
            this.EntityFrameworkOrm.SourceCodePath = sourceCodePath;
            // This flag lives on GenerateOptions, not on the component, and is set only through
            // this method.
            this.DoGenerateObsoleteMembers = generateObsoleteMembers;
        }

		/// <summary>
		/// Follows the same check-then-assign pattern as the ORM method but has no obsolete-members
		/// argument, so calling it leaves DoGenerateObsoleteMembers unchanged.
		/// </summary>
		public void DoGenerateSchemaUpdater(bool generateCompiledFile, string compiledFilePath, 
			bool generateSourceCode, string sourceCodePath)
		{
			if (generateCompiledFile && string.IsNullOrEmpty(compiledFilePath))
			{
				throw new Exception("A path must be specified for the compiled file");
			}
			if (generateSourceCode && string.IsNullOrEmpty(sourceCodePath))
			{
				throw new Exception("A path must be specified for the sourcecode path");
			}

			// Passing false for both flags is accepted and stores an area with both outputs off
			// instead of raising an error.
			this.SchemaUpdater.DoGenerateCompiledFiles = generateCompiledFile;
			this.SchemaUpdater.CompiledFilePath = compiledFilePath;
			this.SchemaUpdater.DoGenerateSourceCode = generateSourceCode;
			this.SchemaUpdater.SourceCodePath = sourceCodePath;
		}

		/// <summary>
		/// Unlike the component methods this one has no off switch; once called, documentation
		/// stays enabled for this instance.
		/// </summary>
		public void DoGenerateDocumentation(string path)
		{
			// A path made only of whitespace passes this check, because IsNullOrEmpty does not
			// trim.
			if (string.IsNullOrEmpty(path))
			{
				throw new Exception("An output folder must be specified");
			}

			// The flag and the path are written only after the check passes, so a failed call
			// keeps any folder set earlier.
			this.Documentation.DoGenerate = true;
			this.Documentation.OutputPath = path;
		}

		/// <summary>
		/// Like documentation, this can only switch the output on.
		/// </summary>
		public void DoGenerateClientSupportFiles(string path)
		{
			if (string.IsNullOrEmpty(path))
			{
				throw new Exception("An output folder must be specified");
			}

			// Calling this again with another path keeps generation on and only swaps the output
			// folder.
			this.ClientSupportFiles.DoGenerate = true;
			this.ClientSupportFiles.OutputPath = path;
		}

		/// <summary>
		/// The rules match DoGenerateSchemaUpdater; only the options object being written differs.
		/// </summary>
		public void DoGenerateDatabaseHealthChecker(bool generateCompiledFile, string compiledFilePath,
			bool generateSourceCode, string sourceCodePath)
		{
			if (generateCompiledFile && string.IsNullOrEmpty(compiledFilePath))
			{
				throw new Exception("A path must be specified for the compiled file");
			}
			if (generateSourceCode && string.IsNullOrEmpty(sourceCodePath))
			{
				throw new Exception("A path must be specified for the sourcecode path");
			}

			this.DatabaseHealthChecker.DoGenerateCompiledFiles = generateCompiledFile;
			this.DatabaseHealthChecker.CompiledFilePath = compiledFilePath;
			this.DatabaseHealthChecker.DoGenerateSourceCode = generateSourceCode;
			this.DatabaseHealthChecker.SourceCodePath = sourceCodePath;
		}

		/// <summary>
		/// Another component area with the same two optional outputs and the same path checks.
		/// </summary>
		public void DoGenerateDataDictionaryAssistant(bool generateCompiledFile, string compiledFilePath,
			bool generateSourceCode, string sourceCodePath)
		{
			if (generateCompiledFile && string.IsNullOrEmpty(compiledFilePath))
			{
				throw new Exception("A path must be specified for the compiled file");
			}
			if (generateSourceCode && string.IsNullOrEmpty(sourceCodePath))
			{
				throw new Exception("A path must be specified for the sourcecode path");
			}

			this.DataDictionaryAssistant.DoGenerateCompiledFiles = generateCompiledFile;
			this.DataDictionaryAssistant.CompiledFilePath = compiledFilePath;
			this.DataDictionaryAssistant.DoGenerateSourceCode = generateSourceCode;
			this.DataDictionaryAssistant.SourceCodePath = sourceCodePath;
		}

		public void DoGenerateReportingService(bool generateCompiledFile, string compiledFilePath,
			bool generateSourceCode, string sourceCodePath)
		{
			// The exceptions carry only a message, so a caller cannot tell from the exception type
			// which area or path failed.
			if (generateCompiledFile && string.IsNullOrEmpty(compiledFilePath))
			{
				throw new Exception("A path must be specified for the compiled file");
			}
			if (generateSourceCode && string.IsNullOrEmpty(sourceCodePath))
			{
				throw new Exception("A path must be specified for the sourcecode path");
			}

			this.ReportingService.DoGenerateCompiledFiles = generateCompiledFile;
			this.ReportingService.CompiledFilePath = compiledFilePath;
			this.ReportingService.DoGenerateSourceCode = generateSourceCode;
			this.ReportingService.SourceCodePath = sourceCodePath;
		}

		/// <summary>
		/// The reference files folder is not validated and may be null or empty.
		/// </summary>
		public void DoGenerateZalreZa(bool generateCompiledFile, string compiledFilePath, 
			bool generateSourceCode, string sourceCodePath, string miscReferenceFilesFolder)
		{
			if (generateCompiledFile && string.IsNullOrEmpty(compiledFilePath))
			{
				throw new Exception("A path must be specified for the compiled file");
			}
			if (generateSourceCode && string.IsNullOrEmpty(sourceCodePath))
			{
				throw new Exception("A path must be specified for the sourcecode path");
			}

			this.ZalreZa.DoGenerateCompiledFiles = generateCompiledFile;
			this.ZalreZa.CompiledFilePath = compiledFilePath;
			this.ZalreZa.DoGenerateSourceCode = generateSourceCode;
			this.ZalreZa.SourceCodePath = sourceCodePath;
			// Written last, after both path checks, so this folder also stays unchanged when
			// validation throws.
			this.ZalreZa.MiscReferenceFilesFolder = miscReferenceFilesFolder;
		}
	}
}
