// Written for this build: the backing fields, change flag and PropertyChanged plumbing that the
// property setters in DHCSettings.cs use and no file of the project holds.
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.Settings
{
    public partial class DHCSettings
    {
        private Boolean _Exit_Application;
        private Boolean _Completion_Emails;
        private Boolean _CheckProgram;
        private String _LoggingFolder;
        private String _SQL_ODBCDriver;
        private Int32 _SQL_AuthenticationMethod;
        private String _SQL_Username;
        private String _SQL_Password;
        private Int32 _SQL_Timeout;
        private Boolean _SettingsChanged;

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
