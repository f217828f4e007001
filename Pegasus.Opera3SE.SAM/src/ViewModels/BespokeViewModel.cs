/*
 * Drives the screen that manages bespoke projects. It loads the licence state and a merged project
 * list from an IDataRepository, then lets the user pick and check a package, upload it, reorder,
 * enable, disable or delete projects, build, and make the build live. Browse fills SelectedFiles,
 * SelectedFileInputText and _summaryFileVersion, and DoBespokeUpload depends on them, so a package
 * must be browsed before it can be uploaded. Most actions call PageLoad after they succeed so the
 * grid is rebuilt from the repository. User messages and window changes are sent to the UI thread
 * through Application.Current.Dispatcher.
 */
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.SAM.Common;
using Pegasus.Opera3SE.SAM.ExtensionMethods;
using Pegasus.Opera3SE.SAM.Interface;
using Pegasus.Opera3SE.SAM.Models;
using Pegasus.Opera3SE.SAM.Views;
using SharedComponent.SAM.InversionOfControl;
using SharedComponent.SAM.Messaging;
using System.IO.Compression;
using PegasusAuthenticity;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using SharedComponent.SAM.Interface;
using Pegasus.OperaClientDLL.Managed;
using Application = System.Windows.Application;
using Message = SharedComponent.SAM.Messaging.Message;

namespace Pegasus.Opera3SE.SAM.ViewModels
{
  public class BespokeViewModel : ViewModelBase
  {
    /// <summary>
    /// Created in DoBuild and closed in Client_ProgressReceived. While a build runs it stands in as
    /// Application.Current.MainWindow, and its Owner keeps the window to put back.
    /// </summary>
    private Views.ProgressBarWindow progressBarWindow;
    /// <summary>
    /// Set only by DoBuild and kept so that Client_ProgressReceived can detach from the same
    /// instance when the build ends. The other methods declare a local variable of the same name,
    /// which hides this field.
    /// </summary>
    private IDataRepository server;
    /// <summary>
    /// Resolved when the view model is constructed. Its Messenger carries the licence-changed
    /// notification that ShowLicence subscribes to.
    /// </summary>
    private readonly IController _controller = DependencyFactory.Resolve<IController>();

    /// <summary>
    /// PageLoad sets this when the licence's expiry day has fully passed, and UpdateForm clears it
    /// after a licence change is reported.
    /// </summary>
    public bool HasBespokeLicenceExpired
    {
      get { return _hasBespokeLicenceExpired; }
      set
      {
        _hasBespokeLicenceExpired = value;
        RaisePropertyChanged("HasBespokeLicenceExpired");
      }
    } bool _hasBespokeLicenceExpired;

    /// <summary>
    /// PageLoad sets this to true only when the licence has a non-empty PartChecksum.
    /// </summary>
    public bool BespokeLicenceExists
    {
      get { return _bespokeLicenceExists; }
      set
      {
        _bespokeLicenceExists = value;
        RaisePropertyChanged("BespokeLicenceExists");
      }
    } bool _bespokeLicenceExists;

    public string BespokeFilePath
    {
      get { return _bespokeFilePath; }
      set
      {
        _bespokeFilePath = value;
        RaisePropertyChanged("BespokeFilePath");
      }
    }
    string _bespokeFilePath;

    public bool IsFormVisible
    {
      get { return _isFormVisible; }
      set
      {
        _isFormVisible = value;
        RaisePropertyChanged("IsFormVisible");
      }
    }
    bool _isFormVisible;

    /// <summary>
    /// Full path of the file chosen in Browse. DoBespokeUpload sends this path, not the
    /// SelectedFiles list.
    /// </summary>
    public string SelectedFileInputText
    {
      get { return _selectedFileInputText; }
      set
      {
        _selectedFileInputText = value;
        RaisePropertyChanged("SelectedFileInputText");
      }
    }
    string _selectedFileInputText;

    /// <summary>
    /// Shows either the archive's file name or one relative path per line for a folder package.
    /// </summary>
    public string SelectedFileMultilineText
    {
      get { return _selectedFileMultilineText; }
      set
      {
        _selectedFileMultilineText = value;
        RaisePropertyChanged("SelectedFileMultilineText");
      }
    }
    string _selectedFileMultilineText;

    /// <summary>
    /// Button caption chosen by ToggleControl, "Enable" or "Disable", according to the selected
    /// row's Enabled flag.
    /// </summary>
    public string EnabledButton
    {
      get { return _enabledButton; }
      set
      {
        _enabledButton = value;
        RaisePropertyChanged("EnabledButton");
      }
    }
    string _enabledButton;

    ThreadObservableCollection<BespokeProjectItemModel> _data = new ThreadObservableCollection<BespokeProjectItemModel>();
    /// <summary>
    /// Null until Browse first runs, which is why BespokeUpload checks for null. Browse refills it
    /// only when the authenticity check passes, so a failed check leaves it empty and blocks
    /// upload.
    /// </summary>
    List<string> SelectedFiles { get; set; }
    /// <summary>
    /// The setter swaps in a whole new collection and raises the change notice, so bindings follow
    /// the new instance rather than the old one.
    /// </summary>
    public ThreadObservableCollection<BespokeProjectItemModel> Data
    {
      get { return _data; }
      set
      {
        _data = value;
        RaisePropertyChanged("Data");
      }
    }

    /// <summary>
    /// Calling ToggleControl after the change notice makes the row controls and button caption
    /// follow every selection, including the row reselected in code after a move.
    /// </summary>
    public BespokeProjectItemModel SelectedRow
    {
      get { return _selectedRow; }
      set
      {
        _selectedRow = value;
        RaisePropertyChanged("SelectedRow");
        ToggleControl();
      }
    }
    BespokeProjectItemModel _selectedRow;

    public bool IsGridControlStackVisible
    {
      get { return _isGridControlStackVisible; }
      set
      {
        _isGridControlStackVisible = value;
        RaisePropertyChanged("IsGridControlStackVisible");
      }
    }
    bool _isGridControlStackVisible;

    /// <summary>
    /// Date parsed from the fifth line of summary.txt by Browse. default(DateTime) means no version
    /// was read, and DoBespokeUpload skips its newer-version prompt in that case.
    /// </summary>
    DateTime _summaryFileVersion;

    DelegateCommand _formLoadCompleteCommand;
    /// <summary>
    /// Each command property is built the first time it is read and then cached, so every binding
    /// gets the same DelegateCommand instance.
    /// </summary>
    public DelegateCommand FormLoadCompleteCommand
    {
      get
      {
        if (_formLoadCompleteCommand == null)
          _formLoadCompleteCommand = new DelegateCommand(FormLoadComplete);
        return _formLoadCompleteCommand;
      }
    }

    DelegateCommand _browseCommand;
    public DelegateCommand BrowseCommand
    {
      get
      {
        if (_browseCommand == null)
          _browseCommand = new DelegateCommand(Browse);
        return _browseCommand;
      }
    }

    DelegateCommand _bespokeUploadCommand;
    public DelegateCommand BespokeUploadCommand
    {
      get
      {
        if (_bespokeUploadCommand == null)
          _bespokeUploadCommand = new DelegateCommand(BespokeUpload);
        return _bespokeUploadCommand;
      }
    }

    DelegateCommand _bespokeMoveUpCommand;
    public DelegateCommand BespokeMoveUpCommand
    {
      get
      {
        if (_bespokeMoveUpCommand == null)
          _bespokeMoveUpCommand = new DelegateCommand(BespokeMoveUp);
        return _bespokeMoveUpCommand;
      }
    }

    DelegateCommand _bespokeMoveDownCommand;
    public DelegateCommand BespokeMoveDownCommand
    {
      get
      {
        if (_bespokeMoveDownCommand == null)
          _bespokeMoveDownCommand = new DelegateCommand(BespokeMoveDown);
        return _bespokeMoveDownCommand;
      }
    }

    DelegateCommand _buildCommand;
    public DelegateCommand BuildCommand
    {
      get
      {
        if (_buildCommand == null)
          _buildCommand = new DelegateCommand(Build);
        return _buildCommand;
      }
    }

    DelegateCommand _makeLiveCommand;
    public DelegateCommand MakeLiveCommand
    {
      get
      {
        if (_makeLiveCommand == null)
          _makeLiveCommand = new DelegateCommand(MakeLive);
        return _makeLiveCommand;
      }
    }

    DelegateCommand _projectEnabledCommand;
    public DelegateCommand ProjectEnabledCommand
    {
      get
      {
        if (_projectEnabledCommand == null)
          _projectEnabledCommand = new DelegateCommand(ProjectEnabled);
        return _projectEnabledCommand;
      }
    }

    DelegateCommand _projectDeleteCommand;
    public DelegateCommand ProjectDeleteCommand
    {
      get
      {
        if (_projectDeleteCommand == null)
          _projectDeleteCommand = new DelegateCommand(ProjectDelete);
        return _projectDeleteCommand;
      }
    }

    DelegateCommand _licenceCommand;
    public DelegateCommand LicenceCommand
    {
      get
      {
        if (_licenceCommand == null)
          _licenceCommand = new DelegateCommand(ShowLicence);
        return _licenceCommand;
      }
    }

    /// <summary>
    /// Subscribes UpdateForm to LICENCE_CHANGED before the licence window opens, so a change
    /// reported by that window is not missed. The window is modeless and owned by the main window,
    /// and the main window stays disabled while it is open.
    /// </summary>
    private void ShowLicence(object parameter)
    {
      BespokeLicenceWindow window = new BespokeLicenceWindow();
      Application.Current.MainWindow.IsEnabled = false;
      _controller.Messenger.Register<Message>(MessageTypes.LICENCE_CHANGED, UpdateForm);
      window.Owner = Application.Current.MainWindow;
      window.Show();
    }

    /// <summary>
    /// The payload's text must parse as a bool. Only "true" marks the licence as present and
    /// unexpired; "false" leaves both flags as they were. It deregisters every time, so the
    /// subscription covers one licence window.
    /// </summary>
    private void UpdateForm(Message msg)
    {
      if (bool.Parse(msg.Payload.ToString()))
      {
        HasBespokeLicenceExpired = false;
        BespokeLicenceExists = true;
      }
      _controller.Messenger.DeRegister(MessageTypes.LICENCE_CHANGED);

      Application.Current.MainWindow.Focus();
    }

    /// <summary>
    /// Needs a selected row. The delete control is shown only after ToggleControl has made the
    /// stack visible for a selected, non-deleted row. On success the grid is reloaded and the
    /// controls are hidden, because the old selection belongs to the replaced collection.
    /// </summary>
    private void ProjectDelete(object parameter)
    {
      IDataRepository server = DependencyFactory.Resolve<IDataRepository>();
      SimpleMessage simpleMessage = server.DeleteProject(SelectedRow.ProjectCode);
      if (simpleMessage.Success)
      {
        Application.Current.Dispatcher.Invoke(() => { DisplayMessage("Project deleted.", false); });
        PageLoad();
        IsGridControlStackVisible = false;
      }
      else
      {
        Application.Current.Dispatcher.Invoke(() => { DisplayMessage(simpleMessage.MessageText, true); });
      }
    }

    /// <summary>
    /// Sends the opposite of the row's current Enabled value. For example, a row with Enabled true
    /// asks the repository to set false; that row's caption read "Disable".
    /// </summary>
    private void ProjectEnabled(object parameter)
    {
      IDataRepository server = DependencyFactory.Resolve<IDataRepository>();
      SimpleMessage simpleMessage = server.BespokeProjectEnabled(SelectedRow.ProjectCode, !SelectedRow.Enabled);
      if (simpleMessage.Success)
      {
        Application.Current.Dispatcher.Invoke(() => { DisplayMessage("Project updated.", false); });
        PageLoad();
        IsGridControlStackVisible = false;
      }
      else
      {
        Application.Current.Dispatcher.Invoke(() => { DisplayMessage(simpleMessage.MessageText, true); });
      }
    }

    /// <summary>
    /// Runs the move on the UI thread because it replaces Data and SelectedRow, which are bound to
    /// the view.
    /// </summary>
    private void BespokeMoveUp(object parameter)
    {
      Application.Current.Dispatcher.Invoke(() => { DoBespokeMoveUp(); });
    }

    /// <summary>
    /// A null selection leaves the control stack as it was. Rows marked Deleted come only from the
    /// Next or Live sources (see GetBespokeProjects) and cannot be acted on, so the controls are
    /// hidden for them.
    /// </summary>
    private void ToggleControl()
    {
      if (SelectedRow != null)
      {
        if (SelectedRow.Deleted)
        {
          IsGridControlStackVisible = false;
          return;
        }
        IsGridControlStackVisible = true;
        if (!SelectedRow.Enabled)
        {
          EnabledButton = "Enable";
        }
        else
        {
          EnabledButton = "Disable";
        }
      }
    }

    private void Build(object parameter)
    {
      string confirmMessage = "You are about to build bespoke. Do you want to continue?";
      if (DisplayMessagePromptYesNo(confirmMessage))
      {
        DoBuild();
      }
    }

    /// <summary>
    /// The progress handler is attached before BuildBespoke is called so no progress event is lost.
    /// The outcome is reported only through Client_ProgressReceived, not by this method.
    /// </summary>
    private void DoBuild()
    {
      server = null;
      server = DependencyFactory.Resolve<IDataRepository>();
      server.ProgressEventHandler += Client_ProgressReceived;
      server.BuildBespoke();
      // Each UI step runs in its own Dispatcher.Invoke, because this method may run off the UI
      // thread and these objects belong to the dispatcher's thread.
      Application.Current.Dispatcher.Invoke(() => progressBarWindow = new ProgressBarWindow());
      Application.Current.Dispatcher.Invoke(() => progressBarWindow.ProgressBarUserControl.ProgressBarHeadingText.Text = "Building bespoke project.");
      Window currentMainWindow = null;
      // The current main window is read on the UI thread and stored as the progress window's
      // Owner, so Client_ProgressReceived can restore it as MainWindow afterwards.
      Application.Current.Dispatcher.Invoke(() => currentMainWindow = Application.Current.MainWindow);
      Application.Current.Dispatcher.Invoke(() => progressBarWindow.Owner = currentMainWindow);
      Application.Current.Dispatcher.Invoke(() => Application.Current.MainWindow = progressBarWindow);
      Application.Current.Dispatcher.Invoke(() => progressBarWindow.Show());
    }

    /// <summary>
    /// Forwards each progress report with non-empty text as an OPERA2_IMPORT_PROGRESS notification.
    /// The first report with Ongoing false ends the build.
    /// </summary>
    private void Client_ProgressReceived(ProgressEventArgs e)
    {
      if (e != null && e.Message != null && !string.IsNullOrEmpty(e.Message.MessageText1))
      {
        DependencyFactory.Resolve<IController>().Messenger.NotifyColleagues(MessageTypes.OPERA2_IMPORT_PROGRESS, e);
      }

      if (!e.Message.Ongoing)
      {
        // Restoring MainWindow before closing the progress window keeps the application's main
        // window pointing at a live window.
        Application.Current.Dispatcher.Invoke(() => { Application.Current.MainWindow = progressBarWindow.Owner; progressBarWindow.Close(); });
        // Detaches from the repository in two ways and clears the field, so a later DoBuild starts
        // with a new subscription on a newly resolved instance.
        server.RemoveEventHandler();
        server.ProgressEventHandler -= Client_ProgressReceived;
        server = null;
        // Only a successful build reloads the page; a failed build just shows the returned text as
        // an error.
        if (e.Message.Success)
        {
          Application.Current.Dispatcher.Invoke(() => { DisplayMessage(e.Message.MessageText1, false); });
          PageLoad();
        }
        else
        {
          Application.Current.Dispatcher.Invoke(() => { DisplayMessage(e.Message.MessageText1, true); });
        }
      }
    }

    /// <summary>
    /// After the user confirms, DoMakeLive runs as the callback passed to DisplayProgressBar.
    /// </summary>
    private void MakeLive(object parameter)
    {
      string confirmMessage = "You are about to make bespoke Live. Do you want to continue?";
      if (DisplayMessagePromptYesNo(confirmMessage))
      {
        DisplayProgressBar("Making project live.", true, false, ((sender, e) => DoMakeLive()));
      }
    }

    private void DoMakeLive()
    {
      IDataRepository server = DependencyFactory.Resolve<IDataRepository>();
      SimpleMessage simpleMessage = server.MakeLive();
      if (simpleMessage.Success)
      {
        Application.Current.Dispatcher.Invoke(() => { DisplayMessage("Make project live is completed.", false); });
        PageLoad();
      }
      else
      {
        Application.Current.Dispatcher.Invoke(() => { DisplayMessage(simpleMessage.MessageText, true); });
      }
    }

    /// <summary>
    /// "Up" means a smaller Sequence value. The selected row swaps sequence numbers with the
    /// nearest non-deleted row above it. Example: sequences 10, 20 and 30 with 30 selected gives
    /// candidates {10, 20}; the largest is 20, so the saved map gives the selected project 20 and
    /// the other project 30.
    /// </summary>
    private void DoBespokeMoveUp()
    {
      if (SelectedRow == null)
      {
        Application.Current.Dispatcher.Invoke(() => { DisplayMessage("Please select a project to move.", true); });
        return;
      }

      // ToArray never returns null, so an empty array is the real sign that nothing lies above the
      // selected row.
      int[] lowerSequence = Data.Where(x => x.Sequence < SelectedRow.Sequence && !x.Deleted).Select(x => x.Sequence).ToArray();

      if (lowerSequence == null || lowerSequence.Length == 0)
      {
        Application.Current.Dispatcher.Invoke(() => { DisplayMessage("Sequence at highest possible position.", true); });
        return;
      }

      // If several rows share the chosen sequence, the first one in Data's current order is taken.
      // Deleted rows are not filtered out of this lookup.
      BespokeProjectItemModel lowerData = Data.Where(x => x.Sequence == lowerSequence.Max()).FirstOrDefault<BespokeProjectItemModel>();
      // The row is looked up again by Id in the current Data instead of using SelectedRow
      // directly.
      BespokeProjectItemModel selectedData = Data.Where(x => x.Id == SelectedRow.Id).FirstOrDefault<BespokeProjectItemModel>();

      // Holds both new sequence numbers keyed by ProjectCode, so the swap is saved in one
      // SaveSequence call.
      Dictionary<string, int> newSequence = new Dictionary<string, int>();
      newSequence.Add(selectedData.ProjectCode, lowerData.Sequence);
      newSequence.Add(lowerData.ProjectCode, selectedData.Sequence);

      IDataRepository server = DependencyFactory.Resolve<IDataRepository>();
      SimpleMessage simpleMessage = server.SaveSequence(newSequence);

      if (simpleMessage.Success)
      {
        // On success the list is fetched again, sorted by Sequence, and the moved project is
        // reselected by Id. Through the SelectedRow setter, this also refreshes the row controls.
        Data.Clear();
        List<BespokeProjectItemModel> bespokeProjects = GetBespokeProjects();
        Data = new ThreadObservableCollection<BespokeProjectItemModel>();
        foreach (BespokeProjectItemModel bespoke in bespokeProjects.OrderBy(x => x.Sequence))
        {
          Data.Add(bespoke);
          if (bespoke.Id == selectedData.Id)
          {
            SelectedRow = bespoke;
          }
        }
      }
      else 
      {
        Application.Current.Dispatcher.Invoke(() => { DisplayMessage(simpleMessage.MessageText, true); });
        return;
      }
    }

    private void BespokeMoveDown(object parameter)
    {
      Application.Current.Dispatcher.Invoke(() => { DoBespokeMoveDown(); });
    }

    /// <summary>
    /// Mirror of DoBespokeMoveUp: "down" means a larger Sequence value. Example: sequences 10, 20
    /// and 30 with 10 selected gives candidates {20, 30}; the smallest is 20, so the two projects
    /// swap 10 and 20.
    /// </summary>
    private void DoBespokeMoveDown()
    {
      if (SelectedRow == null)
      {
        Application.Current.Dispatcher.Invoke(() => { DisplayMessage("Please select a project to move.", true); });
        return;
      }

      int[] higherSequence = Data.Where(x => x.Sequence > SelectedRow.Sequence && !x.Deleted).Select(x => x.Sequence).ToArray();

      if (higherSequence == null || higherSequence.Length == 0)
      {
        Application.Current.Dispatcher.Invoke(() => { DisplayMessage("Sequence at lowest possible position.", true); });
        return;
      }

      // The nearest row below is the one holding the smallest larger sequence. When sequences tie,
      // the first such row in Data wins.
      BespokeProjectItemModel higherData = Data.Where(x => x.Sequence == higherSequence.Min()).FirstOrDefault<BespokeProjectItemModel>();
      BespokeProjectItemModel selectedData = Data.Where(x => x.Id == SelectedRow.Id).FirstOrDefault<BespokeProjectItemModel>();

      Dictionary<string, int> newSequence = new Dictionary<string, int>();
      newSequence.Add(selectedData.ProjectCode, higherData.Sequence);
      newSequence.Add(higherData.ProjectCode, selectedData.Sequence);

      IDataRepository server = DependencyFactory.Resolve<IDataRepository>();
      SimpleMessage simpleMessage = server.SaveSequence(newSequence);

      if (simpleMessage.Success)
      {
        Data.Clear();
        List<BespokeProjectItemModel> bespokeProjects = GetBespokeProjects();
        Data = new ThreadObservableCollection<BespokeProjectItemModel>();
        foreach (BespokeProjectItemModel bespoke in bespokeProjects.OrderBy(x => x.Sequence))
        {
          Data.Add(bespoke);
          if (bespoke.Id == selectedData.Id)
          {
            SelectedRow = bespoke;
          }
        }
      }
      else
      {
        Application.Current.Dispatcher.Invoke(() => { DisplayMessage(simpleMessage.MessageText, true); });
        return;
      }
    }

    /// <summary>
    /// Hides the form while PageLoad runs behind the progress bar. The grid controls are hidden
    /// because no row is selected after a fresh load.
    /// </summary>
    private void FormLoadComplete(object parameter)
    {
      IsFormVisible = false;
      DisplayProgressBar("Checking bespoke.", true, false, ((sender, e) => PageLoad()));
      IsGridControlStackVisible = false;
      IsFormVisible = true;
    }

    /// <summary>
    /// Data is replaced before any repository call, so an exception leaves the grid empty instead
    /// of showing stale rows. Both licence flags are reset on every call and then set again from
    /// the current licence.
    /// </summary>
    private void PageLoad()
    {
      try
      {
        Data = new ThreadObservableCollection<BespokeProjectItemModel>();
        Data.Clear();

        IDataRepository server = DependencyFactory.Resolve<IDataRepository>();
        BespokeLicenceModel bespokeLicence = server.GetBespokeLicence();
        BespokeLicenceExists = false;
        HasBespokeLicenceExpired = false;
        if (bespokeLicence != null && !string.IsNullOrEmpty(bespokeLicence.PartChecksum))
        {
          BespokeLicenceExists = true;
        }
        // ExpiryDate is nullable, and a licence with no expiry date never counts as expired.
        if (bespokeLicence != null && bespokeLicence.ExpiryDate != null && bespokeLicence.ExpiryDate.HasValue)
        {
          // The expiry moment is the last second of the expiry day in local time, so a licence
          // stays valid for the whole of that day.
          DateTime expiryDate = new DateTime(bespokeLicence.ExpiryDate.Value.Year, bespokeLicence.ExpiryDate.Value.Month, bespokeLicence.ExpiryDate.Value.Day, 23, 59, 59);
          if (expiryDate < DateTime.Now)
          {
            HasBespokeLicenceExpired = true;
          }
        }

        // Rows are added in ascending Sequence order, which is the order the move commands treat
        // as top to bottom.
        List<BespokeProjectItemModel> bespokeProjects = GetBespokeProjects();
        if (bespokeProjects != null && bespokeProjects.Count > 0)
        {
          foreach (BespokeProjectItemModel bespoke in bespokeProjects.OrderBy(x => x.Sequence))
          {
            Data.Add(bespoke);
          }
        }
      }

      catch (Exception _ex)
      {
        // Only these two communication failures are reported, and they shut the application down
        // with exit code 59. Any other exception is shown to the user as an error message.
        if (_ex.Message.ToLower().Contains("the server did not provide a meaningful reply") || _ex.Message.ToLower().Contains("the communication object, system.servicemodel.channels.servicechannel, cannot be used for communication because it is in the faulted state"))
        {
          Application.Current.Dispatcher.Invoke(() => { DisplayMessage("Unable to communicate with the Opera 3 SQL SE service. \r\nConsult with your Pegasus Opera administrator to ensure \r\nthe 'Pegasus Opera Service' is running and available.\nPlease try again once the service issue has been resolved.", true); });
          Application.Current.Dispatcher.Invoke(() =>
          {
            System.Windows.Application.Current.Shutdown(59);
          });
        }
        else
        {
          // Any other exception is shown with its own message, and the application keeps running.
          Application.Current.Dispatcher.Invoke(() => { DisplayMessage(_ex.Message, true); });
        }
      }
    }

    /// <summary>
    /// Each call first resets the selection, even when the dialog is cancelled. Two inputs are
    /// accepted: a .zip archive that contains summary.txt, or a file whose path ends in summary.txt
    /// inside a package folder. summary.txt must have at least eight lines. Its first line is the
    /// hash and its fifth line is the version date.
    /// </summary>
    private void Browse(object paramater)
    {
      OpenFileDialog openFileDialog = new OpenFileDialog();
      openFileDialog.Filter = "Bespoke (*.TXT/*.ZIP)|*.txt;*.zip";
      DialogResult result = openFileDialog.ShowDialog();
      SelectedFiles = new List<string>();
      SelectedFiles.Clear();
      SelectedFileInputText = string.Empty;
      SelectedFileMultilineText = string.Empty;
      if (result == DialogResult.OK)
      {
        FileInfo myFile = new FileInfo(openFileDialog.FileName);
        SelectedFileInputText = myFile.FullName;
        // The authenticity check uses the folder that holds the chosen file, for archives as well
        // as loose folders.
        string operaDirectory = myFile.Directory.FullName;

        if (myFile.Extension.ToLower() == ".zip")
        {
          List<MultiFileMessage.FileWithContent> ff;
          try
          {
            // A corrupt archive raises InvalidDataException during expansion and is reported as an
            // invalid file. Other exceptions are not caught here.
            ff = Utility.ExpandZip(File.ReadAllBytes(myFile.FullName));
          }
          catch (InvalidDataException)
          {
            Application.Current.Dispatcher.Invoke(() => { DisplayMessage("Invalid file.", true); });
            return;
          }

          if (ff.Exists((MultiFileMessage.FileWithContent f) => f.TargetFileName.ToLower() == "summary.txt"))
          {
            // The entry is decoded as UTF-8 and split on '\n'. Each line is trimmed before use,
            // which also removes a trailing '\r' from Windows line endings.
            string[] listBespoke = System.Text.Encoding.UTF8.GetString(ff.First<MultiFileMessage.FileWithContent>((MultiFileMessage.FileWithContent f) => f.TargetFileName.ToLower() == "summary.txt").FileContent).Split('\n');
            // A summary with fewer than eight lines leaves nothing selected and shows no message.
            if (listBespoke.Length >= 8)
            {
              // A fifth line that does not parse leaves the value at default(DateTime), which the
              // next check reports as an invalid version.
              _summaryFileVersion = listBespoke[4].Trim().ToDateTime(_summaryFileVersion);
              if (_summaryFileVersion != default(DateTime))
              {
                string hashValue = listBespoke[0].Trim();
                // An archive with no check.txt is rejected. The hash folder is the archive's own
                // directory, not the extracted content.
                MultiFileMessage.FileWithContent checkEntry = ff.FirstOrDefault<MultiFileMessage.FileWithContent>((MultiFileMessage.FileWithContent f) => f.TargetFileName.ToLower() == "check.txt");
                if (checkEntry.TargetFileName == null)
                {
                  Application.Current.Dispatcher.Invoke(() => { DisplayMessage("Invalid file.", true); });
                  return;
                }
                // Only the entry's name is passed to Verify, together with the archive's folder.
                // Verify's result is compared without regard to case.
                string checkFile = checkEntry.TargetFileName;
                string hashFolder = operaDirectory + "\\";
                if (new Authenticity().Verify(hashValue, hashFolder, checkFile).ToLower() == "passed")
                {
                  // For an archive, the single selected file is the archive itself.
                  SelectedFileMultilineText = myFile.Name;
                  SelectedFiles.Add(myFile.FullName);
                }
                else
                {
                  Application.Current.Dispatcher.Invoke(() => { DisplayMessage("Authorised developer validation failed.", true); });
                }

              }
              else
              {
                Application.Current.Dispatcher.Invoke(() => { DisplayMessage("Invalid version in summary.txt file.", true); });
              }
            }
          }
          else
          {
            Application.Current.Dispatcher.Invoke(() => { DisplayMessage("Invalid file.", true); });
          }
        }
        else if (myFile.FullName.ToLower().EndsWith("summary.txt"))
        {
          string baseFolder = myFile.Directory.FullName;
          string[] summaryText = File.ReadAllText(myFile.FullName).Split('\n');
          // As with archives, a summary of fewer than eight lines selects nothing and shows no
          // message.
          if (summaryText.Length >= 8)
          {
            _summaryFileVersion = summaryText[4].Trim().ToDateTime(_summaryFileVersion);
            if (_summaryFileVersion != default(DateTime))
            {
              string hashValue = summaryText[0].Trim();
              string checkFile = Path.Combine(baseFolder, "check.txt");
              string hashFolder = baseFolder + "\\";
              if (new Authenticity().Verify(hashValue, hashFolder, checkFile).ToLower() == "passed")
              {
                // Collects every file-system entry under the folder, recursively, whose full path
                // contains a dot. Because the whole path is tested, entries under a folder whose
                // path holds a dot are included too. summary.txt and check.txt are part of the
                // list.
                string[] fileNames = Directory.GetFileSystemEntries(baseFolder, "*", SearchOption.AllDirectories).Where(x => x.Contains(".")).ToArray();
                foreach (var fileName in fileNames)
                {
                  // Removes the base folder from each path for display. For example,
                  // C:\pkg\sub\a.txt under C:\pkg shows as "\sub\a.txt".
                  SelectedFileMultilineText = SelectedFileMultilineText + fileName.Replace(baseFolder, string.Empty) + "\n";
                  SelectedFiles.Add(fileName);
                }
              }
              else
              {
                Application.Current.Dispatcher.Invoke(() => { DisplayMessage("Authorised developer validation failed.", true); });
              }
            }
            else
            {
              Application.Current.Dispatcher.Invoke(() => { DisplayMessage("Invalid version in summary.txt file.", true); });
            }
          }
        }
        else
        {
          Application.Current.Dispatcher.Invoke(() => { DisplayMessage("Invalid file.", true); });
        }
      }
    }

    /// <summary>
    /// Does nothing, and shows no message, when Browse has not produced a verified selection.
    /// </summary>
    private void BespokeUpload(object parameter)
    {
      if (SelectedFiles != null && SelectedFiles.Count > 0)
      {
        DisplayProgressBar("Uploading bespoke project.", true, false, ((sender, e) => DoBespokeUpload()));
      }
    }

    /// <summary>
    /// Before uploading, compares each listed project's version date with the package's. The first
    /// project with an unparseable version is reported and ends the scan, but the upload still goes
    /// ahead. The first project newer than the package asks the user, and answering no cancels the
    /// upload. Example: a listed project dated later than the summary's date triggers the prompt.
    /// </summary>
    private void DoBespokeUpload()
    {
      bool shouldContinue = true;

      foreach (BespokeProjectItemModel d in Data)                                 // If there are newer project files prompt the user, not nice but will stop rare newer file issue
      {
        DateTime d1;
        d1 = default(DateTime);
        // Parsing is given default(DateTime) as its second argument, and a result equal to default
        // is treated as an invalid version.
        DateTime date = d.Version.Trim().ToDateTime(d1);
        DateTime num = default(DateTime);
        if (date == num)
        {
          Application.Current.Dispatcher.Invoke(() => DisplayMessage(d.ProjectName + " has invalid version " + d.Version, true));
          break;
        }
        if (date > _summaryFileVersion)
        {
          DateTime versionDate = _summaryFileVersion;
          num = default(DateTime);
          // The prompt appears only when Browse read a real package date, because any version is
          // later than default(DateTime).
          if (versionDate != num)
          {
            string promptMessageBoxText = "Found newer version are you sure you want to override?";
            // The prompt runs on the UI thread, and its answer reaches shouldContinue through the
            // closure.
            Application.Current.Dispatcher.Invoke(() => shouldContinue = DisplayMessagePromptYesNo(promptMessageBoxText));
            break;
          }
        }
      }

      if (shouldContinue)
      {
        IDataRepository server = DependencyFactory.Resolve<IDataRepository>();
        if (SelectedFiles.Count > 0)
        {
          bool fileExists = true;
          string badFileName = string.Empty;
          // Every selected path must still exist on disk; the first missing one is reported and
          // nothing is uploaded.
          foreach (string f in SelectedFiles)
          {
            if (!File.Exists(f))
            {
              badFileName = f;
              fileExists = false;
              break;
            }
          }

          if (fileExists)
          {
            // Only the chosen file's path is sent; SelectedFiles is used here just for the
            // existence check. On success the selection is cleared, so a second upload needs a new
            // Browse.
            SimpleMessage result = server.UploadBespokeProject(SelectedFileInputText);
            if (result.Success)
            {
              SelectedFiles.Clear();
              SelectedFileInputText = string.Empty;
              SelectedFileMultilineText = string.Empty;
              Application.Current.Dispatcher.Invoke(() => { DisplayMessage("Bespoke uploaded.", false); });
              PageLoad();
            }
            else
            {
              Application.Current.Dispatcher.Invoke(() => { DisplayMessage(result.MessageText, true); });
              return;
            }
          }
          else
          {
            Application.Current.Dispatcher.Invoke(() => { DisplayMessage("File not found " + badFileName, true); });
            return;
          }
        }
        else
        {
          Application.Current.Dispatcher.Invoke(() => { DisplayMessage("No files selected for upload.", true); });
          return;
        }
      }
    }

    /// <summary>
    /// Builds one row list from three sources: Table, Next and Live. Table rows start with Applied,
    /// Prepared and Deleted all false. A Next entry with the same ProjectCode and Version marks the
    /// matching row Prepared; an unmatched one is added as Prepared and Deleted. Live entries then
    /// mark their match Applied, or are added as Applied, Prepared and Deleted. Deleted therefore
    /// means "not in Table". Example: code A version 2 in Table and Next, plus A version 1 in Live,
    /// gives two rows: A 2 Prepared, and A 1 Applied, Prepared and Deleted.
    /// </summary>
    private List<BespokeProjectItemModel> GetBespokeProjects()
    {
      IDataRepository server = DependencyFactory.Resolve<IDataRepository>();

      List<BespokeProjectItemModel> data = new List<BespokeProjectItemModel>();
      BespokeProjectsMessage responseData = null;

      responseData = server.GetBespokeProjects(SourceType.Table.ToString());
      // When the response is not null, its BespokeProjects list is read without a null check.
      if (responseData != null && responseData.BespokeProjects.Count > 0)
      {
        foreach (BespokeProjectItem projItem in responseData.BespokeProjects)
        {
          BespokeProjectItemModel bespoke = new BespokeProjectItemModel();
          bespoke.Id = projItem.Id;
          bespoke.ProjectCode = projItem.ProjectCode;
          bespoke.AuthorName = projItem.AuthorName;
          bespoke.ProjectName = projItem.ProjectName;
          bespoke.Check = projItem.Check;
          bespoke.Version = projItem.Version;
          bespoke.Dependencies = projItem.Dependencies;
          bespoke.Contact = projItem.Contact;
          bespoke.Description = projItem.Description;
          bespoke.Enabled = projItem.Enabled;
          bespoke.Applied = false;
          bespoke.Prepared = false;
          bespoke.Deleted = false;
          bespoke.Sequence = projItem.Sequence;
          data.Add(bespoke);
        }
      }

      responseData = server.GetBespokeProjects(SourceType.Next.ToString());
      if (responseData != null && responseData.BespokeProjects.Count > 0)
      {
        foreach (BespokeProjectItem projNextItem in responseData.BespokeProjects)
        {
          // Matching needs both ProjectCode and Version to be exactly equal as strings, so a
          // different version of the same project becomes a separate row.
          BespokeProjectItemModel bespokeNext = data.Where(x => x.ProjectCode == projNextItem.ProjectCode && x.Version == projNextItem.Version).FirstOrDefault();
          if (bespokeNext == null)
          {
            bespokeNext = new BespokeProjectItemModel();
            bespokeNext.Id = projNextItem.Id;
            bespokeNext.ProjectCode = projNextItem.ProjectCode;
            bespokeNext.AuthorName = projNextItem.AuthorName;
            bespokeNext.ProjectName = projNextItem.ProjectName;
            bespokeNext.Check = projNextItem.Check;
            bespokeNext.Version = projNextItem.Version;
            bespokeNext.Dependencies = projNextItem.Dependencies;
            bespokeNext.Contact = projNextItem.Contact;
            bespokeNext.Description = projNextItem.Description;
            bespokeNext.Enabled = projNextItem.Enabled;
            bespokeNext.Applied = false;
            bespokeNext.Prepared = true;
            bespokeNext.Deleted = true;
            bespokeNext.Sequence = projNextItem.Sequence;
            data.Add(bespokeNext);
          }
          else
          {
            bespokeNext.Prepared = true;
          }
        }
      }
      
      responseData = server.GetBespokeProjects(SourceType.Live.ToString());
      if (responseData != null && responseData.BespokeProjects.Count > 0)
      {
        foreach (BespokeProjectItem projLiveItem in responseData.BespokeProjects)
        {
          // The Live pass also searches the rows added from Next, so a Live entry that matches a
          // Next-only row marks that row Applied instead of adding a second one.
          BespokeProjectItemModel bespokeLive = data.Where(x => x.ProjectCode == projLiveItem.ProjectCode && x.Version == projLiveItem.Version).FirstOrDefault();
          if (bespokeLive == null)
          {
            bespokeLive = new BespokeProjectItemModel();
            bespokeLive.Id = projLiveItem.Id;
            bespokeLive.ProjectCode = projLiveItem.ProjectCode;
            bespokeLive.AuthorName = projLiveItem.AuthorName;
            bespokeLive.ProjectName = projLiveItem.ProjectName;
            bespokeLive.Check = projLiveItem.Check;
            bespokeLive.Version = projLiveItem.Version;
            bespokeLive.Dependencies = projLiveItem.Dependencies;
            bespokeLive.Contact = projLiveItem.Contact;
            bespokeLive.Description = projLiveItem.Description;
            bespokeLive.Enabled = projLiveItem.Enabled;
            bespokeLive.Applied = true;
            bespokeLive.Prepared = true;
            bespokeLive.Deleted = true;
            bespokeLive.Sequence = projLiveItem.Sequence;
            data.Add(bespokeLive);
          }
          else
          {
            bespokeLive.Applied = true;
          }
        }
      }

      // The list is returned in source order; callers sort it by Sequence.
      return data;
    }
  }
}
