/*
 * Reports whether SaveToFile wrote the file and, if it did not, the failure message.
 */
namespace Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces
{
    public struct HealthCheckerSaveToFileResult
    {
        public bool FileSavedSuccessfully { get; set; }
        public string FileSaveExceptionMessage { get; set; }
    }
}
