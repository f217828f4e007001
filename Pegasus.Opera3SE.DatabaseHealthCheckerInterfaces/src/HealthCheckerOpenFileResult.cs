/*
 * Reports whether LoadFromFile succeeded, the failure message if it did not, and the loaded result
 * if it did.
 */
namespace Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces
{
    public struct HealthCheckerOpenFileResult
    {
        public bool FileOpenedSuccessfully { get; set; }
        public string FileOpenExceptionMessage { get; set; }
        public HealthCheckerResult HealthCheckContents { get; set; }
    }
}
