namespace Pegasus.Opera3SE.OperaComponentsGenerator.Models.DatabaseHealthChecker
{
    /// <summary>
    /// A pipe-separated set of fields that must be unique together, with their captions.
    /// </summary>
    class DatabaseHealthCheckerFieldSetModel
    {
        public string FieldList { get; set; }
        public string CaptionList { get; set; }
        public bool AreFieldsMigrated { get; set; }
    }
}
