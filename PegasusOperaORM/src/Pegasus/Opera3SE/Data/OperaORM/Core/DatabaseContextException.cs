/*
 * Plain data holder, not an Exception subclass, that CoreContext stores in LastException to
 * describe why a database open failed. It carries a type code, a short message and a detail text.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Core
{
    public class DatabaseContextException
    {
        public DatabaseContextException()
        {

        }



        public DatabaseContextException(DatabaseContextExceptionTypes exceptionType, string message, string details)
        {
            this.ExceptionType = exceptionType;
            this.Message = message;
            this.Details = details;
        }


        public DatabaseContextExceptionTypes ExceptionType { get; set; }


        public string Message { get; set; }


        public string Details { get; set; }
    }
}
