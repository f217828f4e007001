using System.Windows;
using System;
using System.ComponentModel;
using System.Threading;
using Pegasus.OperaClientDLL.Managed;
using Pegasus.Opera3SE.SAM.Interface;
using Pegasus.Opera3SE.SAM.Views;
using SharedComponent.SAM.InversionOfControl;
using SharedComponent.SAM.Messaging;
using SharedComponent.SAM.Interface;

namespace Pegasus.Opera3SE.SAM.ViewModels
{
	/// <summary>
	/// a base class for our viewmodels
    /// </summary>
	public class ViewModelBase : INotifyPropertyChanged, IClosable
    {
        /// <summary>
        /// Matches the BackgroundWorker.DoWork handler signature, so the work can be attached to
        /// the worker through workToDo.Invoke.
        /// </summary>
        public delegate void DoWorkDelegate(object sender, DoWorkEventArgs e);

        private BackgroundWorker progressBarBackGroundWorker;
        private ProgressBarWindow progressBarWindow;
        private Window currentMainWindow;
        private string resultMessage;

        public string WindowTitle
        {
            get { return "Server Administration & Monitoring"; } // we wont need the product and company to be dynamic
        }

        /// <summary>
        /// This is used for the close setup window button, so it knows if
        /// it's been called from the New Setup Wizard or the ProduceVersionsViewModel
        /// or the ProductSettingsWindow
        /// </summary>
        public bool IsNewWindow { get; set; }

        /// <summary>
        /// add a prop changed event
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Unlike RaisePropertyChanging, this raises the event whatever IgnorePropertyChangeEvents
        /// is set to.
        /// </summary>
        internal void RaisePropertyChanged(string prop)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(prop));
        }

        /// <summary>
        /// whether or not to ignore these events, which is sometimes 
        /// useful when a lot of stuff is going on in the viewmodel.
        /// and we want to ignore it all
        /// </summary>
        public virtual bool IgnorePropertyChangeEvents { get; set; }

        /// <summary>
        /// add a propchanging event
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;

        /// <summary>
        /// raise the changing event
        /// </summary>
        /// <param name="propertyName"></param>
        public virtual void RaisePropertyChanging(string propertyName)
        {
            // While this is true, PropertyChanging listeners receive nothing at all.
            if (IgnorePropertyChangeEvents)
            {
                return;
            }

            if (PropertyChanging == null) return;
            var args = new PropertyChangingEventArgs(propertyName);
            PropertyChanging(this, args);
        }

        /// <summary>
        /// an action that can be set to close a viewmodel via its window
        /// </summary>
        public Action CloseAction { get; set; }

        /// <summary>
        /// This property can be used by either inherited Views or ViewModel to show message in the View
        /// Typically this is used when exceptions occur in the ViewModel, but need to be reported to the View
        /// When the ViewModel instantiates a View it can set this property to be raised later and have
        /// that Property subscribed to by the View. When this property is updated, the View will receive
        /// the notification of the message, and can display it.
        /// </summary>
        public string InteractionResultMessage
        {
            get => resultMessage;

            // The event is raised on every set, even when the value is unchanged, so a view
            // subscribed to it sees the same message again.
            set
            {
                resultMessage = value;
                RaisePropertyChanged(nameof(InteractionResultMessage));
            }
        }
        
        /// <summary>
        /// The message box service is resolved again on each call; isError only chooses the error
        /// style over the plain one.
        /// </summary>
        public void DisplayMessage(string messageToDisplay, bool isError = false)
        {
            IDisplayMessageBoxService service = DependencyFactory.Resolve<IDisplayMessageBoxService>(); 
            if (isError)
            {
                service.DisplayErrorMessage(messageToDisplay);
            }
            else
            {
                service.DisplayMessage(messageToDisplay);
            }
        }

        public void DisplayWinMessage(string messageToDisplay, bool isError = false)
        {
            IDisplayMessageBoxService service = DependencyFactory.Resolve<IDisplayMessageBoxService>(); 
            if (isError)
            {
                service.DisplayErrorWinMessage(messageToDisplay);
            }
            else
            {
                service.DisplayWinMessage(messageToDisplay);
            }
        }
        /// <summary>
        /// The service's answer is passed straight back to the caller.
        /// </summary>
        public bool DisplayMessagePromptYesNo(string messageToDisplay)
        {
            return DependencyFactory.Resolve<IDisplayMessageBoxService>().DisplayMessagePromptYesNo(messageToDisplay);
        }
        public bool DisplayMessagePromptOKCancel(string messageToDisplay)
        {
            return DependencyFactory.Resolve<IDisplayMessageBoxService>().DisplayMessagePromptOKCancel(messageToDisplay);
        }

        /// <summary>
        /// Every window step is marshalled through the dispatcher so this can be called off the UI
        /// thread. The call blocks until the dialog closes. MainWindow is swapped to the progress
        /// window here and put back in CloseProgressBarWindow.
        /// </summary>
        public void DisplayProgressBar(string heading, bool isBusyMode, bool isCancelAllowed, DoWorkDelegate workToDo)
        {
            Application.Current.Dispatcher.Invoke(() => progressBarWindow = new ProgressBarWindow());
            Application.Current.Dispatcher.Invoke(() => progressBarWindow.Owner = Application.Current.MainWindow);
            Application.Current.Dispatcher.Invoke(() => progressBarWindow.ProgressBarUserControl.ProgressBarHeadingText.Text = heading);

            // Saved before MainWindow is replaced, because CloseProgressBarWindow restores
            // MainWindow from this field.
            Application.Current.Dispatcher.Invoke(() => currentMainWindow = Application.Current.MainWindow);
            Application.Current.Dispatcher.Invoke(() => Application.Current.MainWindow = progressBarWindow);
            
            // Busy mode always hides the cancel button, whatever the caller asked for.
            if (isBusyMode)
            {
                isCancelAllowed = false;
            }

            Application.Current.Dispatcher.Invoke(() => progressBarWindow.ProgressBarUserControl.Cancel.Visibility = isCancelAllowed ? Visibility.Visible : Visibility.Hidden);

            if (isCancelAllowed)
            {
                // A CancelProgressBar message closes the window through the same path as
                // completion.
                DependencyFactory.Resolve<IController>().Messenger.Register<Message>(MessageTypes.CancelProgressBar, CloseProgressBarWindow);
            }

            progressBarBackGroundWorker = new BackgroundWorker();

            progressBarBackGroundWorker.DoWork += workToDo.Invoke;
            progressBarBackGroundWorker.ProgressChanged += ProgressBarBackGroundWorker_ProgressChanged;
            progressBarBackGroundWorker.RunWorkerCompleted += ProgressBarBackGroundWorker_RunWorkerCompleted;

            // Must be set before RunWorkerAsync, or BackgroundWorker.ReportProgress throws
            // InvalidOperationException.
            progressBarBackGroundWorker.WorkerReportsProgress = true;

            // Started before ShowDialog because ShowDialog does not return until the window
            // closes. Completion of the work is what closes it.
            progressBarBackGroundWorker.RunWorkerAsync();

            Application.Current.Dispatcher.Invoke(() => progressBarWindow.ShowDialog());
        }

        /// <summary>
        /// Same flow as DisplayProgressBar, but the owner is Windows[0] and MainWindow is not
        /// replaced. On close, MainWindow is still set, to that first window.
        /// </summary>
        public void DisplayWinProgressBar(string heading, bool isBusyMode, bool isCancelAllowed, DoWorkDelegate workToDo)
        {
            Application.Current.Dispatcher.Invoke(() => progressBarWindow = new ProgressBarWindow());
            Application.Current.Dispatcher.Invoke(() => progressBarWindow.Owner = Application.Current.Windows[0]);
            Application.Current.Dispatcher.Invoke(() => progressBarWindow.ProgressBarUserControl.ProgressBarHeadingText.Text = heading);

            Application.Current.Dispatcher.Invoke(() => currentMainWindow = Application.Current.Windows[0]);

            if (isBusyMode)
            {
                isCancelAllowed = false;
            }

            Application.Current.Dispatcher.Invoke(() => progressBarWindow.ProgressBarUserControl.Cancel.Visibility = isCancelAllowed ? Visibility.Visible : Visibility.Hidden);

            if (isCancelAllowed)
            {
                DependencyFactory.Resolve<IController>().Messenger.Register<Message>(MessageTypes.CancelProgressBar, CloseProgressBarWindow);
            }

            progressBarBackGroundWorker = new BackgroundWorker();

            progressBarBackGroundWorker.DoWork += workToDo.Invoke;
            progressBarBackGroundWorker.ProgressChanged += ProgressBarBackGroundWorker_ProgressChanged;
            progressBarBackGroundWorker.RunWorkerCompleted += ProgressBarBackGroundWorker_RunWorkerCompleted;

            progressBarBackGroundWorker.WorkerReportsProgress = true;

            progressBarBackGroundWorker.RunWorkerAsync();

            Application.Current.Dispatcher.Invoke(() => progressBarWindow.ShowDialog());
        }

        public void HideProgressBar() => CloseProgressBarWindow(null);

        private void ProgressBarUserControl_CancelClicked()
        {
            CloseProgressBarWindow(null);
        }

        /// <summary>
        /// The percentage is always 0, and the payload travels in UserState. Nothing happens when
        /// no worker is running, because the field is cleared on close.
        /// </summary>
        public void ReportProgress(ProgressEventArgs progress)
        {
            if (progressBarBackGroundWorker != null)
            {
                progressBarBackGroundWorker.ReportProgress(0, progress);
            }
        }

        private void ProgressBarBackGroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            CloseProgressBarWindow(null);
            if (e.Error != null)
            {
                Application.Current.Dispatcher.Invoke(() => DisplayMessage(e.Error.Message, true));
            }
        }

        private void ProgressBarBackGroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (progressBarWindow != null)
            {
                // Any payload that is not ProgressEventArgs is dropped.
                if (e.UserState is ProgressEventArgs)
                {
                    ProgressEventArgs progress = e.UserState as ProgressEventArgs;
                    DependencyFactory.Resolve<IController>().Messenger.NotifyColleagues(MessageTypes.ProgressBarProgressChanged, progress);
                }
            }
        }

        /// <summary>
        /// Reached from work completion, from the cancel message and from HideProgressBar. The
        /// sleep blocks whichever thread calls this.
        /// </summary>
        private void CloseProgressBarWindow(Message message)
        {
            if (progressBarWindow != null)
            {
                // wait one half second before closing progressbar
                Thread.Sleep(500);

                Application.Current.Dispatcher.Invoke(() =>
                {
                    progressBarWindow.Close();
                });
                progressBarWindow = null;

                // Handlers are unhooked and the field cleared so that later ReportProgress calls
                // do nothing.
                progressBarBackGroundWorker.RunWorkerCompleted -= ProgressBarBackGroundWorker_RunWorkerCompleted;
                progressBarBackGroundWorker.ProgressChanged -= ProgressBarBackGroundWorker_ProgressChanged;
                progressBarBackGroundWorker.Dispose();
                progressBarBackGroundWorker = null;
                Application.Current.Dispatcher.Invoke(() => Application.Current.MainWindow = currentMainWindow);
            }
        }
    }
}
