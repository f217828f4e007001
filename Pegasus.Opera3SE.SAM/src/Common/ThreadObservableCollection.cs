using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;

namespace Pegasus.Opera3SE.SAM.Common
{
    /// <summary>
    /// ObservableCollection that may be changed from worker threads (the progress bar's
    /// BackgroundWorker): each change is carried out on the UI thread, where the bound views
    /// expect the change notifications.
    /// </summary>
    public class ThreadObservableCollection<T> : ObservableCollection<T>
    {
        public ThreadObservableCollection()
        {
        }

        public ThreadObservableCollection(IEnumerable<T> collection) : base(collection)
        {
        }

        protected override void InsertItem(int index, T item) => OnUiThread(() => base.InsertItem(index, item));

        protected override void RemoveItem(int index) => OnUiThread(() => base.RemoveItem(index));

        protected override void SetItem(int index, T item) => OnUiThread(() => base.SetItem(index, item));

        protected override void MoveItem(int oldIndex, int newIndex) => OnUiThread(() => base.MoveItem(oldIndex, newIndex));

        protected override void ClearItems() => OnUiThread(() => base.ClearItems());

        private static void OnUiThread(Action change)
        {
            var dispatcher = Application.Current?.Dispatcher;
            if (dispatcher == null || dispatcher.CheckAccess())
            {
                change();
            }
            else
            {
                dispatcher.Invoke(change);
            }
        }
    }
}
