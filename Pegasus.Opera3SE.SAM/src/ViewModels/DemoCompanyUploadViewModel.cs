/*
 * Lets the user choose a local zip of demonstration data, shows its name and the description in
 * its summary.txt, and passes it to the repository to load. BrowseSourceFile fills SourceFile and
 * ZipMetaData. UploadOnly and UploadRefresh both require SourceFile and run DoDemoCompanyUpload
 * through the progress bar; they differ only in the isRestoreRequired flag. Progress events from
 * the repository go to ReportProgress on the dispatcher while the upload runs.
 */
using Pegasus.Opera3SE.SAM.Interface;
using Pegasus.OperaClientDLL.Managed;
using System;
using System.IO;
using System.IO.Compression;
using System.Windows;
using Xceed.Wpf.Toolkit;
using System.Windows.Forms;
using Application = System.Windows.Application;

namespace Pegasus.Opera3SE.SAM.ViewModels
{
    public class DemoCompanyUploadViewModel : ViewModelBase
    {
        private string _sourceFile;
        private string _systemText;
        /// <summary>
        /// Text shown for the chosen zip, built by GetZipMetaData.
        /// </summary>
        private string _zipMetaData;
        private IDataRepository server = null;
        /// <summary>
        /// Set only while GetZipMetaData's using block has the archive open; ReadEntry reads
        /// through it.
        /// </summary>
        private ZipArchive _zip = null;

        private bool _isFormVisible;

        public string SourceFile
        {
            get { return _sourceFile; }
            set
            {
                _sourceFile = value;
                RaisePropertyChanged(nameof(SourceFile));
            }
        }
        public string SystemText
        {
            get { return _systemText; }
            set
            {
                _systemText = value;
                RaisePropertyChanged(nameof(SystemText));
            }
        }
        /// <summary>
        /// Passed unchanged to DemoCompanyUpload; unlike the other properties, it raises no change
        /// notification.
        /// </summary>
        public string SystemCode { get; set; } = "0";

        public string ZipMetaData
        {
            get { return _zipMetaData; }
            set
            {
                _zipMetaData = value;
                RaisePropertyChanged(nameof(ZipMetaData));
            }
        }



        public bool IsFormVisible
        {
            get
            {
                return _isFormVisible;
            }
            set
            {
                _isFormVisible = value;
                RaisePropertyChanged("IsFormVisible");
            }
        }

        private DelegateCommand _formLoadCompleteCommand;
        public DelegateCommand FormLoadCompleteCommand
        {
            get
            {
                if (_formLoadCompleteCommand == null)
                {
                    _formLoadCompleteCommand = new DelegateCommand(FormLoadComplete);
                }
                return _formLoadCompleteCommand;
            }
        }

        private DelegateCommand _uploadRefreshCommand;
        public DelegateCommand UploadRefreshCommand
        {
            get
            {
                if (_uploadRefreshCommand == null)
                {
                    _uploadRefreshCommand = new DelegateCommand(UploadRefresh);
                }
                return _uploadRefreshCommand;
            }
        }

        private DelegateCommand _uploadOnlyCommand;
        public DelegateCommand UploadOnlyCommand
        {
            get
            {
                if (_uploadOnlyCommand == null)
                {
                    _uploadOnlyCommand = new DelegateCommand(UploadOnly);
                }
                return _uploadOnlyCommand;
            }
        }

        private DelegateCommand _browseFolderCommand;
        public DelegateCommand BrowseSourceFileCommand
        {
            get
            {
                if (_browseFolderCommand == null)
                {
                    _browseFolderCommand = new DelegateCommand(BrowseSourceFile);
                }
                return _browseFolderCommand;
            }
        }

        private DelegateCommand _revertCommand;
        public DelegateCommand RevertCommand
        {
            get
            {
                if (_revertCommand == null)
                {
                    _revertCommand = new DelegateCommand(Revert);
                }
                return _revertCommand;
            }
        }


        /// <summary>
        /// Only shows the form; nothing is loaded until a file is chosen.
        /// </summary>
        private void FormLoadComplete(object parameter)
        {
            this.IsFormVisible = true;
        }

        private void Revert(object parameter)
        {
            SourceFile = string.Empty;
            ZipMetaData = string.Empty;
        }

        /// <summary>
        /// A cancelled dialog changes nothing. If the zip cannot be opened or lacks summary.txt,
        /// the exception text is shown and both fields are cleared, so no unreadable file stays
        /// selected.
        /// </summary>
        private void BrowseSourceFile(object parameter)
        {
            try
            {
                var openFileDialog = new OpenFileDialog { Filter = "Demo data (*.ZIP)|*.zip" };
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    SourceFile = openFileDialog.FileName;
                    ZipMetaData = GetZipMetaData(SourceFile);
                }
            }
            catch (Exception ex)
            {
                Application.Current.Dispatcher.Invoke(() => DisplayMessage(ex.Message, true));
                SourceFile = string.Empty;
                ZipMetaData = string.Empty;
            }
        }

        private string GetZipMetaData(string sourceFile)
        {
            var fileNameSrc = new FileInfo(sourceFile).Name;
            string zipMetaData = string.Empty;
            using (_zip = ZipFile.Open(sourceFile, ZipArchiveMode.Read))
            {
                zipMetaData = "File:\n" + fileNameSrc + "\nDescription:\n" + ReadSummary().Replace(">", string.Empty);
            }

            return zipMetaData;
        }
        
        private string ReadSummary() => this.ReadEntry("summary.txt");

        /// <summary>
        /// Must run while _zip is open. A missing entry throws a message naming Summary.txt, which
        /// BrowseSourceFile shows to the user.
        /// </summary>
        private string ReadEntry(string entryName)
        {
            string contents;
            ZipArchiveEntry meta = _zip.GetEntry(entryName);

            if (meta == null)
                throw new System.Exception("Invalid file - must contain Summary.txt file");

            using (StreamReader reader = new StreamReader(meta.Open()))
            {
                contents = reader.ReadToEnd();
            }

            return contents;
        }

        /// <summary>
        /// Makes the same check as UploadRefresh, then runs the upload with isRestoreRequired
        /// false; success is reported as copied.
        /// </summary>
        private void UploadOnly(object parameter)
        {
            if (string.IsNullOrEmpty(SourceFile))
            {
                Application.Current.Dispatcher.Invoke(() => DisplayMessage("You must select a source file before the demonstration company backup can be refreshed.", true));
                return;
            }
            DisplayProgressBar("Restore", false, false, (sender, e) =>
            {
                DoDemoCompanyUpload(false);
            });
        }

        /// <summary>
        /// Runs the upload with isRestoreRequired true; success is reported as refreshed.
        /// </summary>
        private void UploadRefresh(object parameter)
        {
            if (string.IsNullOrEmpty(SourceFile))
            {
                Application.Current.Dispatcher.Invoke(() => DisplayMessage("You must select a source file before the demonstration company backup can be refreshed.", true));
                return;
            }

            DisplayProgressBar("Restore", false, false, (sender, e) =>
            {
                DoDemoCompanyUpload(true);
            });
        }

        /// <summary>
        /// Drops events that lack either message text and passes the rest to ReportProgress on the
        /// dispatcher.
        /// </summary>
        void Client_ProgressReceived(ProgressEventArgs e)
        {
            if (e != null && e.Message != null && !string.IsNullOrEmpty(e.Message.MessageText1) && !string.IsNullOrEmpty(e.Message.MessageText2))
            {
                Application.Current.Dispatcher.Invoke(() => ReportProgress(e));
            }
        }

        /// <summary>
        /// Resolves the repository, subscribes to its progress events, and sends SourceFile,
        /// SystemCode and the flag to DemoCompanyUpload. On failure the result's MessageText is
        /// shown as an error. An exception from the call is not caught here.
        /// </summary>
        private void DoDemoCompanyUpload(bool isRestoreRequired)
        {
            var _server = SharedComponent.SAM.InversionOfControl.DependencyFactory.Resolve<IDataRepository>();
            _server.ProgressEventHandler += Client_ProgressReceived;
            var result = _server.DemoCompanyUpload(SourceFile, SystemCode, isRestoreRequired);
            if (result.Success)
            {
                if (isRestoreRequired)
                {
                    Application.Current.Dispatcher.Invoke(() => DisplayMessage("The demonstration company data has been refreshed.", false));
                }
                else
                {
                    Application.Current.Dispatcher.Invoke(() => DisplayMessage("The demonstration company data has been copied.", false));
                }
            }
            else
            {
                Application.Current.Dispatcher.Invoke(() => DisplayMessage(result.MessageText, true));
            }
        }
    }
}
