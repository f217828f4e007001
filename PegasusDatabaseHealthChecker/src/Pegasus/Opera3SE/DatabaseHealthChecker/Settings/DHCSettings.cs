/*
 * Holds the health checker's application settings as XML-serializable properties that notify
 * listeners when they change. Each setter compares the new value with the stored one. Only on a
 * real change does it store the value, set _SettingsChanged and raise PropertyChanged with the
 * property's own name, so change tracking and bindings see the same events. Each XmlElement name
 * equals its property name, which keeps serialized element names in step with the code.
 */
using System;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.Settings
{
    [Serializable]
    public partial class DHCSettings : INotifyPropertyChanged
    {        
        #region Setting Properties

        /// <summary>
        /// Assigning the value already held neither marks the settings changed nor raises an event.
        /// These setters only ever set _SettingsChanged to true.
        /// </summary>
        [XmlElement("Exit_Application")]
        public Boolean Exit_Application
        {
            get { return _Exit_Application; }
            set
            {
                if (_Exit_Application != value)
                {
                    _Exit_Application = value;
                    _SettingsChanged = true;
                    OnPropertyChanged("Exit_Application");
                }
            }
        }
        [XmlElement("Completion_Emails")]
        public Boolean Completion_Emails
        {
            get { return _Completion_Emails; }
            set
            {
                if (_Completion_Emails != value)
                {
                    _Completion_Emails = value;
                    _SettingsChanged = true;
                    OnPropertyChanged("Completion_Emails");
                }
            }
        }
        [XmlElement("CheckProgram")]
        public Boolean CheckProgram
        {
            get { return _CheckProgram; }
            set
            {
                if (_CheckProgram != value)
                {
                    _CheckProgram = value;
                    _SettingsChanged = true;
                    OnPropertyChanged("CheckProgram");
                }
            }
        }
        /// <summary>
        /// String comparison is by value, so null and an empty string count as different, and
        /// switching between them raises a change.
        /// </summary>
        [XmlElement("LoggingFolder")]
        public String LoggingFolder
        {
            get { return _LoggingFolder; }
            set
            {
                if (_LoggingFolder != value)
                {
                    _LoggingFolder = value;
                    _SettingsChanged = true;
                    OnPropertyChanged("LoggingFolder");
                }
            }
        }
        [XmlElement("SQL_ODBCDriver")]
        public String SQL_ODBCDriver
        {
            get { return _SQL_ODBCDriver; }
            set
            {
                if (_SQL_ODBCDriver != value)
                {
                    _SQL_ODBCDriver = value;
                    _SettingsChanged = true;
                    OnPropertyChanged("SQL_ODBCDriver");
                }
            }
        }
        /// <summary>
        /// Stored as a plain Int32 with no range check in the setter, so any integer is accepted.
        /// </summary>
        [XmlElement("SQL_AuthenticationMethod")]
        public Int32 SQL_AuthenticationMethod
        {
            get { return _SQL_AuthenticationMethod; }
            set
            {
                if (_SQL_AuthenticationMethod != value)
                {
                    _SQL_AuthenticationMethod = value;
                    _SettingsChanged = true;
                    OnPropertyChanged("SQL_AuthenticationMethod");
                }
            }
        }
        [XmlElement("SQL_Username")]
        public String SQL_Username
        {
            get { return _SQL_Username; }
            set
            {
                if (_SQL_Username != value)
                {
                    _SQL_Username = value;
                    _SettingsChanged = true;
                    OnPropertyChanged("SQL_Username");
                }
            }
        }
        /// <summary>
        /// Held as a plain string and serialized under the element name SQL_Password, like the
        /// other settings.
        /// </summary>
        [XmlElement("SQL_Password")]
        public String SQL_Password
        {
            get { return _SQL_Password; }
            set
            {
                if (_SQL_Password != value)
                {
                    _SQL_Password = value;
                    _SettingsChanged = true;
                    OnPropertyChanged("SQL_Password");
                }
            }
        }
        /// <summary>
        /// As with SQL_AuthenticationMethod, any integer, including zero or a negative value, is
        /// stored as given.
        /// </summary>
        [XmlElement("SQL_Timeout")]
        public Int32 SQL_Timeout
        {
            get { return _SQL_Timeout; }
            set
            {
                if (_SQL_Timeout != value)
                {
                    _SQL_Timeout = value;
                    _SettingsChanged = true;
                    OnPropertyChanged("SQL_Timeout");
                }
            }
        }

        #endregion        
    }
}
