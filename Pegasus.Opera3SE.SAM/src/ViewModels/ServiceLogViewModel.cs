/*
 * Backs a WPF service-log viewer: it loads log entries from the resolved IDataRepository into
 * Data, lets the user narrow what the grid shows, colours rows by level, and exports a fetched set
 * to a file. Level checkboxes, the date range and an optional key all feed one predicate, Filter,
 * which FilterData installs on the default collection view of Data, and every setter for those
 * values reinstalls it so the view re-evaluates. The highlight setters instead repaint each row's
 * brushes through HighlightData. FormLoadComplete runs the first load, PageLoad, which fills Data
 * and builds ContextMenuItems; RefreshEventLogs then replaces Data with a fresh fetch filtered by
 * level and key, and SaveAs re-fetches without the 100-row cap used for display. Repository
 * failures whose message matches either of two service-channel texts show a message and shut the
 * application down.
 */
using Pegasus.Opera3SE.SAM.Common;
using Pegasus.Opera3SE.SAM.Interface;
using Pegasus.Opera3SE.SAM.Models;
using Pegasus.Opera3SE.SAM.ExtensionMethods;
using SharedComponent.SAM.Interface;
using SharedComponent.SAM.InversionOfControl;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Data;
using System.Windows.Forms;
using Application = System.Windows.Application;

namespace Pegasus.Opera3SE.SAM.ViewModels
{
    public partial class ServiceLogViewModel : ViewModelBase
    {
        #region Variable

        /// <summary>
        /// FormLoadComplete sets this to false before handing the first load to DisplayProgressBar
        /// and back to true once that call returns.
        /// </summary>
        private bool _isFormVisible;
        public bool IsFormVisible
        {
            get { return _isFormVisible; }
            set { _isFormVisible = value; RaisePropertyChanged("IsFormVisible"); }
        }
        /// <summary>
        /// Rows bound to the grid. PageLoad appends to this instance, while DoRefresh replaces it
        /// with a new one; a replacement gets its own default collection view, which carries no
        /// Filter until FilterData runs again.
        /// </summary>
        private ThreadObservableCollection<ServiceLogModel> _data = new ThreadObservableCollection<ServiceLogModel>();
        public ThreadObservableCollection<ServiceLogModel> Data
        {
            get { return _data; }
            set { _data = value; RaisePropertyChanged("Data"); }
        }
        /// <summary>
        /// Set once in PageLoad with the Filter by Key and Clear Key Filter entries; this
        /// auto-property raises no change notification of its own.
        /// </summary>
        public ThreadObservableCollection<TreeViewMenuItemViewModel> ContextMenuItems { get; set; }

        /// <summary>
        /// Resolved from the dependency container when the view model is constructed, before the
        /// constructor body runs.
        /// </summary>
        private IController _controller = DependencyFactory.Resolve<IController>();

        /// <summary>
        /// Level visibility flags. Each setter stores the flag, notifies, then reassigns the view
        /// filter so rows of that level appear or disappear at once. The constructor sets the
        /// backing fields directly, so all seven start true without any filtering taking place.
        /// </summary>
        private bool _info;
        public bool Info
        {
            get { return _info; }
            set { _info = value; RaisePropertyChanged("Info"); FilterData("Info"); }
        }
        private bool _warn;
        public bool Warn
        {
            get { return _warn; }
            set { _warn = value; RaisePropertyChanged("Warn"); FilterData("Warn"); }
        }
        private bool _err;
        public bool Err
        {
            get { return _err; }
            set { _err = value; RaisePropertyChanged("Err"); FilterData("Err"); }
        }
        private bool _fatal;
        public bool Fatal
        {
            get { return _fatal; }
            set { _fatal = value; RaisePropertyChanged("Fatal"); FilterData("Fatal"); }
        }

        private bool _debug;
        public bool Debug
        {
            get { return _debug; }
            set { _debug = value; RaisePropertyChanged("Debug"); FilterData("Debug"); }
        }
        private bool _trace;
        public bool Trace
        {
            get { return _trace; }
            set { _trace = value; RaisePropertyChanged("Trace"); FilterData("Trace"); }
        }
        private bool _audit;
        public bool Audit
        {
            get { return _audit; }
            set { _audit = value; RaisePropertyChanged("Audit"); FilterData("Audit"); }
        }

        /// <summary>
        /// Highlight flags. Each setter calls HighlightData, which repaints every row from all
        /// seven flags at once.
        /// </summary>
        private bool _auditHighlight;
        public bool AuditHighlight
        {
            get { return _auditHighlight; }
            set { _auditHighlight = value; RaisePropertyChanged("AuditHighlight"); HighlightData("Audit"); }
        }
        private bool _traceHighlight;
        public bool TraceHighlight
        {
            get { return _traceHighlight; }
            set { _traceHighlight = value; RaisePropertyChanged("TraceHighlight"); HighlightData("Trace"); }
        }
        private bool _debugHighlight;
        public bool DebugHighlight
        {
            get { return _debugHighlight; }
            set { _debugHighlight = value; RaisePropertyChanged("DebugHighlight"); HighlightData("Debug"); }
        }
        private bool _infoHighlight;
        public bool InfoHighlight
        {
            get { return _infoHighlight; }
            set { _infoHighlight = value; RaisePropertyChanged("InfoHighlight"); HighlightData("Info"); }
        }
        private bool _warnHighlight;
        public bool WarnHighlight
        {
            get { return _warnHighlight; }
            set { _warnHighlight = value; RaisePropertyChanged("WarnHighlight"); HighlightData("Warn"); }
        }
        private bool _errorHighlight;
        public bool ErrorHighlight
        {
            get { return _errorHighlight; }
            set { _errorHighlight = value; RaisePropertyChanged("ErrorHighlight"); HighlightData("Error"); }
        }
        private bool _fatalHighlight;
        public bool FatalHighlight
        {
            get { return _fatalHighlight; }
            set { _fatalHighlight = value; RaisePropertyChanged("FatalHighlight"); HighlightData("Fatal"); }
        }
        /// <summary>
        /// Inclusive lower bound for both the repository fetch and Filter; starts at midnight seven
        /// days before today.
        /// </summary>
        private DateTime _dateFrom;
        public DateTime DateFrom
        {
            get { return _dateFrom; }
            set { _dateFrom = value; RaisePropertyChanged("DateFrom"); FilterData("DateFrom"); }
        }
        /// <summary>
        /// Inclusive upper bound; starts at 23:59:59 of the current day. Changing either date only
        /// refilters rows already in Data; a new fetch needs RefreshEventLogs.
        /// </summary>
        private DateTime _dateTo;
        public DateTime DateTo
        {
            get { return _dateTo; }
            set { _dateTo = value; RaisePropertyChanged("DateTo"); FilterData("DateTo"); }
        }
        /// <summary>
        /// Summary of the criteria used for the last load, rebuilt by PageLoad and DoRefresh.
        /// </summary>
        private string _lastRefreshDateRangeText;
        public string LastRefreshDateRangeText
        {
            get { return _lastRefreshDateRangeText; }
            set { _lastRefreshDateRangeText = value; RaisePropertyChanged("LastRefreshDateRangeText"); }
        }
        /// <summary>
        /// Row that FilterByKey reads its key from; PageLoad and DoRefresh select the first row
        /// after loading.
        /// </summary>
        private ServiceLogModel _selectedRow;
        public ServiceLogModel SelectedRow
        {
            get { return _selectedRow; }
            set { _selectedRow = value; RaisePropertyChanged("SelectedRow"); }
        }
        /// <summary>
        /// Key the view is narrowed to. Empty means no key filter; Filter and DoRefresh test it
        /// with IsNullOrEmpty, so null acts the same.
        /// </summary>
        private string _filteredKey = string.Empty;
        /// <summary>
        /// Shortened form of the key for display, built in FilterByKey from TakeLeft(8) and
        /// TakeRight(8) of the key joined by two dots.
        /// </summary>
        private string _filteredKeyDisplay;
        public string FilteredKeyDisplay
        {
            get { return _filteredKeyDisplay; }
            set { _filteredKeyDisplay = value; RaisePropertyChanged("FilteredKeyDisplay"); }
        }
        #endregion

        #region Method

        /// <summary>
        /// Installs Filter as the predicate of the default view of the current Data. Assigning the
        /// Filter property makes the view re-run the predicate over every item, which is how each
        /// flag, date and key change takes effect.
        /// </summary>
        private void FilterData(string calledBy)
        {
            CollectionViewSource.GetDefaultView(Data).Filter = Filter;
        }
        /// <summary>
        /// Sets each row's background and foreground brushes from its Level and the matching
        /// highlight flag. With the flag on, the row gets that level's colour pair, for example
        /// black text on yellow for Warn or white text on red for Error; with it off, the row goes
        /// back to black text on white. Rows whose Level matches none of the seven names keep their
        /// brushes. When Data is null or empty, nothing runs, including the filter refresh at the
        /// end.
        /// </summary>
        private void HighlightData(object item)
        {
            if (Data != null && Data.Count > 0)
            {
                foreach (ServiceLogModel d in Data)
                {
                    if (d.Level == "Audit")
                    {
                        if (_auditHighlight)
                        {
                            d.SolidColorBackground = System.Windows.Media.Brushes.LightSkyBlue;
                            d.SolidColorForground = System.Windows.Media.Brushes.Black;
                        }
                        else
                        {
                            d.SolidColorBackground = System.Windows.Media.Brushes.White;
                            d.SolidColorForground = System.Windows.Media.Brushes.Black;
                        }
                    }
                    if (d.Level == "Trace")
                    {
                        if (_traceHighlight)
                        {
                            d.SolidColorBackground = System.Windows.Media.Brushes.LightGray;
                            d.SolidColorForground = System.Windows.Media.Brushes.Black;
                        }
                        else
                        {
                            d.SolidColorBackground = System.Windows.Media.Brushes.White;
                            d.SolidColorForground = System.Windows.Media.Brushes.Black;
                        }
                    }
                    if (d.Level == "Debug")
                    {
                        if (_debugHighlight)
                        {
                            d.SolidColorBackground = System.Windows.Media.Brushes.LightGreen;
                            d.SolidColorForground = System.Windows.Media.Brushes.Black;
                        }
                        else
                        {
                            d.SolidColorBackground = System.Windows.Media.Brushes.White;
                            d.SolidColorForground = System.Windows.Media.Brushes.Black;
                        }
                    }
                    if (d.Level == "Info")
                    {
                        if (_infoHighlight)
                        {
                            d.SolidColorBackground = System.Windows.Media.Brushes.Blue;
                            d.SolidColorForground = System.Windows.Media.Brushes.White;
                        }
                        else
                        {
                            d.SolidColorBackground = System.Windows.Media.Brushes.White;
                            d.SolidColorForground = System.Windows.Media.Brushes.Black;
                        }
                    }
                    if (d.Level == "Warn")
                    {
                        if (_warnHighlight)
                        {
                            d.SolidColorBackground = System.Windows.Media.Brushes.Yellow;
                            d.SolidColorForground = System.Windows.Media.Brushes.Black;
                        }
                        else
                        {
                            d.SolidColorBackground = System.Windows.Media.Brushes.White;
                            d.SolidColorForground = System.Windows.Media.Brushes.Black;
                        }
                    }
                    // The brush check uses "Error", the same string Filter and GetLogLevels use
                    // for the Err flag.
                    if (d.Level == "Error")
                    {
                        if (_errorHighlight)
                        {
                            d.SolidColorBackground = System.Windows.Media.Brushes.Red;
                            d.SolidColorForground = System.Windows.Media.Brushes.White;
                        }
                        else
                        {
                            d.SolidColorBackground = System.Windows.Media.Brushes.White;
                            d.SolidColorForground = System.Windows.Media.Brushes.Black;
                        }
                    }
                    if (d.Level == "Fatal")
                    {
                        if (_fatalHighlight)
                        {
                            d.SolidColorBackground = System.Windows.Media.Brushes.Black;
                            d.SolidColorForground = System.Windows.Media.Brushes.White;
                        }
                        else
                        {
                            d.SolidColorBackground = System.Windows.Media.Brushes.White;
                            d.SolidColorForground = System.Windows.Media.Brushes.Black;
                        }
                    }
                }
                // Reassigning the filter makes the view refresh after the brush changes.
                FilterData("HighlightData");
            }
        }
        /// <summary>
        /// Predicate for the default view. A row is hidden when its Level is one of the seven known
        /// names and that level's flag is off, when EventLoggedAt falls outside DateFrom..DateTo,
        /// or when a key filter is set and Keys differs from it. Example: with Warn off and a range
        /// from midnight to 23:59:59 today, an Info row logged at 10:00 today is shown and a Warn
        /// row at the same time is hidden.
        /// </summary>
        private bool Filter(object item)
        {
            ServiceLogModel d = (ServiceLogModel)item;
            // Level comparisons are ordinal and case-sensitive, so a Level outside the seven exact
            // names, such as "warn", skips every branch and passes the level test.
            if (d.Level == "Warn")
            {
                if (!_warn) { return false; }
            }
            else if (d.Level == "Info")
            {
                if (!_info) { return false; }
            }
            else if (d.Level == "Error")
            {
                if (!_err) { return false; }
            }
            else if (d.Level == "Fatal")
            {
                if (!_fatal) { return false; }
            }
            else if (d.Level == "Audit")
            {
                if (!_audit) { return false; }
            }
            else if (d.Level == "Trace")
            {
                if (!_trace) { return false; }
            }
            else if (d.Level == "Debug" && !_debug)
            {
                return false;
            }
            // Both comparisons are strict, so a row logged exactly at DateFrom or DateTo stays
            // visible.
            if (d.EventLoggedAt < _dateFrom) { return false; }
            if (d.EventLoggedAt > _dateTo) { return false; }
            // Key matching is exact, case-sensitive string equality.
            if (!string.IsNullOrEmpty(_filteredKey))
            {
                if (d.Keys != _filteredKey) { return false; }
            }
            return true;
        }
        #endregion

        #region Command

        /// <summary>
        /// Each command getter creates its command on first access and returns that same instance
        /// afterwards.
        /// </summary>
        private DelegateCommand _refreshEventLogsCommand;
        public DelegateCommand RefreshEventLogsCommand
        {
            get { return _refreshEventLogsCommand ?? (_refreshEventLogsCommand = new DelegateCommand(RefreshEventLogs)); }
        }
        private DelegateCommand _revertCommand;
        public DelegateCommand RevertCommand
        {
            get { return _revertCommand ?? (_revertCommand = new DelegateCommand(Revert)); }
        }
        private DelegateCommand _saveAsCommand;
        public DelegateCommand SaveAsCommand
        {
            get { return _saveAsCommand ?? (_saveAsCommand = new DelegateCommand(SaveLog)); }
        }
        private DelegateCommand _formLoadCompleteCommand;
        public DelegateCommand FormLoadCompleteCommand
        {
            get { return _formLoadCompleteCommand ?? (_formLoadCompleteCommand = new DelegateCommand(FormLoadComplete)); }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Sets backing fields rather than properties, so construction raises no notifications and
        /// installs no filter. DateTo is moved to the last second of today by topping up seconds,
        /// minutes and hours in turn: at 14:37:12, adding 47 s gives 14:37:59, adding 22 min gives
        /// 14:59:59 and adding 9 h gives 23:59:59. Milliseconds from DateTime.Now are kept.
        /// </summary>
        public ServiceLogViewModel() : base()
        {
            _dateFrom = DateTime.Now;
            // Date drops the time of day, so DateFrom lands on midnight seven days before today.
            _dateFrom = _dateFrom.AddDays(-7).Date;

            _dateTo = DateTime.Now;
            _dateTo = _dateTo.AddSeconds(59 - _dateTo.Second);
            _dateTo = _dateTo.AddMinutes(59 - _dateTo.Minute);
            _dateTo = _dateTo.AddHours(23 - _dateTo.Hour);

            _info = true;
            _warn = true;
            _fatal = true;
            _err = true;
            _audit = true;
            _trace = true;
            _debug = true;
        }
        /// <summary>
        /// Entry point for the initial load, run through FormLoadCompleteCommand. PageLoad is
        /// handed to DisplayProgressBar as the callback that does the work, under the "Checking
        /// service logs" text.
        /// </summary>
        private void FormLoadComplete(object parameter)
        {
            IsFormVisible = false;
            DisplayProgressBar("Checking service logs", true, false, (sender, e) => { PageLoad(); });
            IsFormVisible = true;
        }
        /// <summary>
        /// Fetches entries for the current date range and appends the first 100 in the order the
        /// repository returns them. Unlike DoRefresh, it does not clear Data first and applies no
        /// level or key selection; at start-up every level flag is true and no key is set.
        /// </summary>
        private void PageLoad()
        {
            try
            {
                // The repository is resolved on each call rather than held in a field, so
                // PageLoad, DoRefresh and DoSaveLog each use whatever the container returns at
                // that moment.
                IDataRepository _festRepo = DependencyFactory.Resolve<IDataRepository>();

                var filter = new ServiceLogViewFilterModel
                {
                    LogFrom = DateFrom,
                    LogTo = DateTo
                };

                List<ServiceLogModel> getList = new List<ServiceLogModel>();

                // ToList materialises the capped result before the loop, so the repository query
                // has finished before Data changes.
                foreach (var item in _festRepo.GetLogEntries(filter).Take(100).ToList())
                {
                    Data.Add(item);
                }

                // The dd MMM yyyy HH:mm:ss format uses the current culture's abbreviated month
                // names.
                LastRefreshDateRangeText = $"The last refresh date range was From : {DateFrom.ToString("dd MMM yyyy HH:mm:ss")} To : {DateTo.ToString("dd MMM yyyy HH:mm:ss")}.";

                if (Data.Count > 0)
                {
                    SelectedRow = Data[0];
                }

                // The two menu entries call FilterByKey and ClearKeyFilter, which both act on
                // SelectedRow and the key state of this view model.
                ContextMenuItems = new ThreadObservableCollection<TreeViewMenuItemViewModel>()
                {
                    new TreeViewMenuItemViewModel("Filter by Key", "/Images/AddFilter.png", FilterByKey, null),
                    new TreeViewMenuItemViewModel("Clear Key Filter", "/Images/DeleteFilter.png", ClearKeyFilter, null)
                };
            }
            catch (Exception ex)
            {
                // Only these two WCF channel failures, matched case-insensitively through ToLower,
                // lead to the message and an application shutdown with exit code 59. Any other
                // exception leaves the method with nothing shown.
                if (ex.Message.ToLower().Contains("the server did not provide a meaningful reply") || ex.Message.ToLower().Contains("the communication object, system.servicemodel.channels.servicechannel, cannot be used for communication because it is in the faulted state"))
                {
                    // Dispatcher.Invoke runs each delegate on the UI thread and waits for it, so
                    // the message call completes before Shutdown is requested.
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        DisplayMessage("Unable to communicate with the Opera 3 SQL SE service. " + "\r\n" +
                        "Consult with your Pegasus Opera administrator to ensure " + "\r\n" +
                        "the 'Pegasus Opera Service' is running and available." + "\n" +
                        "Please try again once the service issue has been resolved.", true);
                    });

                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        Application.Current.Shutdown(59);
                    });
                }
            }
        }

        /// <summary>
        /// Narrows the view to rows whose Keys equal the selected row's Keys; with no selection it
        /// does nothing. The key also carries into DoRefresh, which applies it to the next fetch
        /// and reports it. Revert leaves it in place; only ClearKeyFilter removes it.
        /// </summary>
        private void FilterByKey(object parameter)
        {
            if (SelectedRow != null)
            {
                _filteredKey = SelectedRow.Keys;
                FilteredKeyDisplay = $"Key: {_filteredKey.TakeLeft(8)}..{_filteredKey.TakeRight(8)}";
                FilterData("FilterByKey");
            }
        }
        /// <summary>
        /// Does nothing when no key is set, so the view is refiltered only when a key filter is
        /// actually removed.
        /// </summary>
        private void ClearKeyFilter(object parameter)
        {
            if (!string.IsNullOrEmpty(_filteredKey))
            {
                _filteredKey = string.Empty;
                FilteredKeyDisplay = string.Empty;
                FilterData("ClearKeyFilter");
            }
        }
        /// <summary>
        /// Rejects an inverted range before any fetch; equal DateFrom and DateTo pass this check.
        /// </summary>
        private void RefreshEventLogs(object parameter)
        {
            if (DateFrom > DateTo)
            {
                DisplayMessage("The Date From must be less than Date To.", true);
                return;
            }

            // DoRefresh is handed to DisplayProgressBar as the work callback.
            DisplayProgressBar("Checking service logs", true, false, (sender, e) => { DoRefresh(); });
        }
        /// <summary>
        /// Re-fetches entries for the date range, keeps only the selected levels, caps the result
        /// at 100, then applies any key filter to those rows. The result replaces Data with a new
        /// collection, and the summary text lists the range, the levels and the key. When the fetch
        /// returns nothing, Data, SelectedRow and the summary keep their previous values.
        /// </summary>
        private void DoRefresh()
        {
            try
            {
                IDataRepository _festRepo = DependencyFactory.Resolve<IDataRepository>();

                var filter = new ServiceLogViewFilterModel
                {
                    LogFrom = DateFrom,
                    LogTo = DateTo
                };

                List<ServiceLogModel> getList = new List<ServiceLogModel>();

                getList = _festRepo.GetLogEntries(filter).ToList();

                if (getList.Count() > 0)
                {
                    Data.Clear();

                    List<string> selectedLogLevels = GetLogLevels();
                    // Filtering by level before Take(100) means the cap is filled with rows of the
                    // selected levels only.
                    getList = getList.Where(x => selectedLogLevels.Contains(x.Level)).Take(100).ToList();
                    LastRefreshDateRangeText = $"The selected last refresh date range was From : {DateFrom.ToString("dd MMM yyyy HH:mm:ss")} To : {DateTo.ToString("dd MMM yyyy HH:mm:ss")}.";
                    // The second line joins the level names in GetLogLevels order; with Trace and
                    // Debug off it reads "Audit, Info, Warn, Error, Fatal".
                    LastRefreshDateRangeText = $"{LastRefreshDateRangeText}\nThe selected Level filters were {string.Join(", ", selectedLogLevels.ToArray())}.";
                    if (!string.IsNullOrEmpty(_filteredKey))
                    {
                        getList = getList.Where(x => x.Keys == _filteredKey).ToList();
                        LastRefreshDateRangeText = $"{LastRefreshDateRangeText}\nThe selected filter Key was {_filteredKey}.";
                    }
                    // The new collection's default view starts without the Filter predicate until
                    // FilterData runs, so the rows shown are the ones selected in this method.
                    Data = new ThreadObservableCollection<ServiceLogModel>(getList);

                    if (Data.Count > 0)
                    {
                        SelectedRow = Data[0];
                    }
                    // Each HighlightData pass colours rows from all seven flags and reinstalls the
                    // filter on the new Data; with no flag on, none of these calls run.
                    if (AuditHighlight) { HighlightData("Audit"); }
                    if (TraceHighlight) { HighlightData("Trace"); }
                    if (DebugHighlight) { HighlightData("Debug"); }
                    if (ErrorHighlight) { HighlightData("Error"); }
                    if (FatalHighlight) { HighlightData("Fatal"); }
                    if (InfoHighlight) { HighlightData("Info"); }
                    if (WarnHighlight) { HighlightData("Warn"); }
                }
            }
            catch (Exception ex)
            {
                // Same handling as PageLoad: the two channel-failure messages end the application,
                // and any other exception ends the refresh with nothing shown.
                if (ex.Message.ToLower().Contains("the server did not provide a meaningful reply") || ex.Message.ToLower().Contains("the communication object, system.servicemodel.channels.servicechannel, cannot be used for communication because it is in the faulted state"))
                {
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        DisplayMessage("Unable to communicate with the Opera 3 SQL SE service. " + "\r\n" +
                        "Consult with your Pegasus Opera administrator to ensure " + "\r\n" +
                        "the 'Pegasus Opera Service' is running and available." + "\n" +
                        "Please try again once the service issue has been resolved.", true);
                    });

                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        Application.Current.Shutdown(59);
                    });
                }
            }
        }

        /// <summary>
        /// Builds the names of levels whose flags are on, in the fixed order Audit, Trace, Debug,
        /// Info, Warn, Error, Fatal, with the Err flag mapping to "Error". With every flag off the
        /// list is empty, so every entry is filtered out: DoRefresh shows an empty grid and
        /// DoSaveLog writes a file with only the header.
        /// </summary>
        private List<string> GetLogLevels()
        {
            List<string> selectedLogLevels = new List<string>();
            if (_audit)
            {
                selectedLogLevels.Add("Audit");
            }
            if (_trace)
            {
                selectedLogLevels.Add("Trace");
            }
            if (_debug)
            {
                selectedLogLevels.Add("Debug");
            }
            if (_info)
            {
                selectedLogLevels.Add("Info");
            }
            if (_warn)
            {
                selectedLogLevels.Add("Warn");
            }
            if (_err)
            {
                selectedLogLevels.Add("Error");
            }
            if (_fatal)
            {
                selectedLogLevels.Add("Fatal");
            }
            return selectedLogLevels;
        }

        private enum FilterDataField
        {
            INFO,
            WARN,
            ERR,
            FATAL,
            DATEFROM,
            DATETO
        }

        /// <summary>
        /// Restores the start-up range and flags through the properties, so every assignment
        /// notifies and reinstalls the filter, and each highlight setter repaints the rows. It
        /// works only on rows already in Data and does not fetch; the key filter is left as it is.
        /// </summary>
        private void Revert(object parameter)
        {
            // Recomputes the constructor's range in the backing fields, then assigns the same
            // values through DateFrom and DateTo so the bindings and the filter pick them up.
            _dateFrom = DateTime.Now;
            _dateFrom = _dateFrom.AddDays(-7).Date;

            _dateTo = DateTime.Now;
            _dateTo = _dateTo.AddSeconds(59 - _dateTo.Second);
            _dateTo = _dateTo.AddMinutes(59 - _dateTo.Minute);
            _dateTo = _dateTo.AddHours(23 - _dateTo.Hour);

            DateFrom = _dateFrom;
            DateTo = _dateTo;

            Info = true;
            Warn = true;
            Fatal = true;
            Err = true;
            Audit = true;
            Trace = true;
            Debug = true;

            InfoHighlight = false;
            WarnHighlight = false;
            FatalHighlight = false;
            ErrorHighlight = false;
            AuditHighlight = false;
            TraceHighlight = false;
            DebugHighlight = false;
        }

        /// <summary>
        /// Export runs as the DisplayProgressBar callback; DoSaveLog shows its dialog through the
        /// dispatcher itself.
        /// </summary>
        private void SaveLog(object param)
        {
            DisplayProgressBar("Saving logs.", true, false, (sender, e) => { DoSaveLog(); });
        }

        /// <summary>
        /// Exports a fresh fetch for the date range, filtered by the selected levels only: unlike
        /// the grid, there is no 100-row cap and no key filter. When the fetch is empty, no dialog
        /// opens and nothing is shown. The file type follows the extension from the dialog, and the
        /// name must pass three checks before anything is written.
        /// </summary>
        private void DoSaveLog()
        {
            string dlgFilter = string.Empty;
            // Holds the extensions accepted below, without dots and in lower case; any other
            // extension is rejected.
            List<string> extnotallowed = new List<string>();

            try
            {
                IDataRepository _festRepo = DependencyFactory.Resolve<IDataRepository>();

                var filter = new ServiceLogViewFilterModel
                {
                    LogFrom = DateFrom,
                    LogTo = DateTo
                };

                List<ServiceLogModel> getList = new List<ServiceLogModel>();

                getList = _festRepo.GetLogEntries(filter).ToList();

                if (getList.Count() > 0)
                {
                    List<string> selectedLogLevels = GetLogLevels();
                    getList = getList.Where(x => selectedLogLevels.Contains(x.Level)).ToList();

                    DataTable data1 = new DataTable();
                    data1.Columns.Add("Id", typeof(int));
                    data1.Columns.Add("EventLoggedAt", typeof(DateTime));
                    data1.Columns.Add("Level", typeof(string));
                    data1.Columns.Add("Keys", typeof(string));
                    data1.Columns.Add("Message", typeof(string));
                    data1.Columns.Add("Exception", typeof(string));
                    data1.Columns.Add("Logger", typeof(string));

                    foreach (var item in getList)
                    {
                        // Commas in Message and Exception become semicolons, so the
                        // comma-separated writers keep seven fields per row for that text.
                        data1.Rows.Add(item.Id, item.EventLoggedAt, item.Level, item.Keys,
                            item.Message.Replace(",", ";"), item.Exception.Replace(",", ";"), item.Logger);
                    }

                    // The ProgID lookup decides whether .xlsx is offered. It returns null when no
                    // COM class is registered under that ProgID, and then only text and CSV are
                    // allowed.
                    Type officeType = Type.GetTypeFromProgID("Excel.Application");
                    if (officeType == null)
                    {
                        dlgFilter = "Text|*.txt|CSV|*.csv";
                        extnotallowed.AddRange(new string[] { "txt", "csv" });
                    }
                    else
                    {
                        dlgFilter = "Text|*.txt|CSV|*.csv|Excel|*.xlsx";
                        extnotallowed.AddRange(new string[] { "txt", "csv", "xlsx" });
                    }

                    // The dialog opens in the roaming application data folder with ServiceLog as
                    // the name and .txt as the default extension. RestoreDirectory puts the
                    // process's current directory back after the dialog closes.
                    SaveFileDialog dlg = new SaveFileDialog();
                    dlg.RestoreDirectory = true;
                    dlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                    dlg.FileName = "ServiceLog";
                    dlg.DefaultExt = ".txt";
                    dlg.Filter = dlgFilter;

                    DialogResult result = System.Windows.Forms.DialogResult.None;

                    // Invoke shows the dialog on the UI thread and waits, so result holds the
                    // user's choice afterwards; cancelling leaves it other than OK and the export
                    // ends with no message.
                    Application.Current.Dispatcher.Invoke(() => result = dlg.ShowDialog());

                    if (result == System.Windows.Forms.DialogResult.OK)
                    {
                        bool extvalid = true;
                        string filename = dlg.FileName;
                        // The extension is compared without its dot and in lower case, so
                        // "Log.CSV" is treated as csv.
                        string extension = System.IO.Path.GetExtension(filename).ToLower().Replace(".", string.Empty);
                        if (!extnotallowed.Contains(extension))
                        {
                            extvalid = false;
                            DisplayMessage($"The file extenstion '{extension}' is invalid.", true);
                        }
                        if (extvalid)
                        {
                            // char.IsLetterOrDigit admits Unicode letters and digits but no
                            // spaces, dots, dashes or underscores in the base name: "ServiceLog2"
                            // passes, while "Service Log" and "Service_Log" fail.
                            if (Path.GetFileNameWithoutExtension(filename).Any(ch => !char.IsLetterOrDigit(ch)))
                            {
                                extvalid = false;
                                DisplayMessage($"Filename must not contain special characters.", true);
                            }
                        }
                        // This limit applies to the file name returned by the dialog, extension
                        // included, not to the directory.
                        if (extvalid && Path.GetFileName(filename).Length > 50)
                        {
                            extvalid = false;
                            DisplayMessage($"Filename must not exceed 50 characters.", true);
                        }
                        if (extvalid)
                        {
                            // Only the accepted extensions reach this point, so exactly one writer
                            // runs.
                            if (extension == "txt")
                            {
                                WriteTxt(data1, filename);
                            }
                            else if (extension == "csv")
                            {
                                WriteCSV(data1, filename);
                            }
                            else if (extension == "xlsx")
                            {
                                WriteExcel(data1, filename);
                            }
                            // The success message follows the write; an exception from a writer
                            // skips it and is shown by the catch below instead.
                            Application.Current.Dispatcher.Invoke(() =>
                            {
                                DisplayMessage($"Log file created {filename}.", false);
                            });
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // The two channel-failure messages end the application as in PageLoad; here any
                // other exception, including a file write error, is shown to the user.
                if (ex.Message.ToLower().Contains("the server did not provide a meaningful reply") || ex.Message.ToLower().Contains("the communication object, system.servicemodel.channels.servicechannel, cannot be used for communication because it is in the faulted state"))
                {
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        DisplayMessage("Unable to communicate with the Opera 3 SQL SE service. " + "\r\n" +
                        "Consult with your Pegasus Opera administrator to ensure " + "\r\n" +
                        "the 'Pegasus Opera Service' is running and available." + "\n" +
                        "Please try again once the service issue has been resolved.", true);
                    });

                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        Application.Current.Shutdown(59);
                    });
                }
                else
                {
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        DisplayMessage(ex.Message, true);
                    });
                }
            }
        }

        /// <summary>
        /// Writes a comma-separated text file: a header of the seven column names with no trailing
        /// comma, then one line per row. Values are not quoted, a multi-line Message or Exception
        /// stays multi-line, and EventLoggedAt uses the current culture's DateTime format.
        /// </summary>
        private void WriteTxt(DataTable data, string filename)
        {
            string strFilePath = filename;
            string strSeperator = ",";
            StringBuilder sbOutput = new StringBuilder();

            // x counts columns so the last header name is written without a separator; it is
            // incremented only on the other columns. With seven columns, x reaches 7 on Logger,
            // which is then written without a comma.
            int x = 1;
            foreach (DataColumn dc in data.Columns)
            {
                if (x == data.Columns.Count)
                {
                    sbOutput.Append(string.Format("{0}", dc));
                }
                else
                {
                    sbOutput.Append(string.Format("{0}{1}", dc, strSeperator)); x++;
                }
            }
            sbOutput.AppendLine(string.Empty);

            foreach (DataRow dr in data.Rows)
            {
                // Fields are read by position, so this depends on the column order built in
                // DoSaveLog: Id, EventLoggedAt, Level, Keys, Message, Exception, Logger.
                string output = dr[0].ToString() + strSeperator +
                             dr[1].ToString() + strSeperator +
                             dr[2].ToString() + strSeperator +
                             dr[3].ToString() + strSeperator +
                             dr[4].ToString() + strSeperator +
                             dr[5].ToString() + strSeperator +
                             dr[6].ToString();
                sbOutput.AppendLine(output);
            }
            // WriteAllText creates or overwrites the file and writes UTF-8 without a byte order
            // mark.
            File.WriteAllText(strFilePath, sbOutput.ToString());
        }
        /// <summary>
        /// Writes the same columns as WriteTxt but keeps only the first line of Message and
        /// Exception, so each row stays on one line. Every header name, the last one included, is
        /// followed by a comma.
        /// </summary>
        private void WriteCSV(DataTable data, string filename)
        {
            string strFilePath = filename;
            string strSeperator = ",";
            StringBuilder sbOutput = new StringBuilder();

            foreach (DataColumn dc in data.Columns)
            {
                sbOutput.Append(string.Format("{0}{1}", dc, strSeperator)); ;
            }
            sbOutput.AppendLine(string.Empty);

            foreach (DataRow dr in data.Rows)
            {
                var id = dr[0].ToString();
                var eventLoggedAt = dr[1].ToString();
                var level = dr[2].ToString();
                var keys = dr[3].ToString();
                // Splits on either '\r' or '\n' and takes the first piece, so "Timeout\r\n at
                // Connect" gives "Timeout"; an empty value gives an empty string, because Split
                // returns one empty element.
                var msg = dr[4].ToString().Split(new[] { '\r', '\n' }).FirstOrDefault();
                var ex = dr[5].ToString().Split(new[] { '\r', '\n' }).FirstOrDefault();
                var logger = dr[6].ToString();
                string output = id + strSeperator +
                             eventLoggedAt + strSeperator +
                             level + strSeperator +
                             keys + strSeperator +
                             msg + strSeperator +
                             ex + strSeperator +
                             logger;
                sbOutput.AppendLine(output);
            }
            // Overwrites any existing file at the chosen path.
            File.WriteAllText(strFilePath, sbOutput.ToString());
        }
        #endregion
    }
}
