/*
 * Lets a COM client build one mail message through a MapiTools instance and show it in the mail
 * client's compose window. Recipients are added one address at a time, attachments are added by
 * file name, and the last error text can be read back.
 */
using Pegasus.OperaClientDLL.Utilities;
using System.Runtime.InteropServices;

namespace Pegasus.OperaClientDLL
{
    /// <summary>
    /// Exposes Mapi functionality to the users.
    /// </summary>
    [ComVisible(true), GuidAttribute("CD0E2867-11A6-4325-8017-22BE901E7358")]
    public class Mapi
    {
        /// <summary>
        /// Holds every recipient and attachment added since the last reset.
        /// </summary>
        private MapiTools _mapi;

        public Mapi()
        {
            DoReset();
        }

        #region Mapi interface

        [ComVisible(false)]
        public void DoReset()
        {
            // Discards all recipients and attachments by replacing the whole MapiTools instance.
            _mapi = new MapiTools();
        }

        /// <summary>
        /// The COM form of DoReset, which is hidden from COM, with a constant true result.
        /// </summary>
        [ComVisible(true), DispId(1)]
        public bool Reset()
        {
            DoReset();
            return true;
        }

        [ComVisible(true), DispId(2)]
        public bool AddTo(string email)
        {
            // Each call passes one address as a one-element array, so a client adds several
            // recipients by calling this repeatedly.
            return _mapi.AddTo(new string[] { email });
        }

        [ComVisible(true), DispId(3)]
        public bool AddCC(string email)
        {
            return _mapi.AddCC(new string[] { email });
        }

        [ComVisible(true), DispId(4)]
        public bool AddBCC(string email)
        {
            return _mapi.AddBCC(new string[] { email });
        }

        [ComVisible(true), DispId(5)]
        public void AddAttachment(string attachmentFileName)
        {
            _mapi.AddAttachment(attachmentFileName);
        }

        [ComVisible(true), DispId(6)]
        public int ShowPopup(string subject, string body)
        {
            // Returns the integer result of MapiTools.SendMailPopup as it is; GetLastErrorText
            // gives the matching text.
            return _mapi.SendMailPopup(subject, body);
        }

        [ComVisible(true), DispId(7)]
        public string GetLastErrorText()
        {
            return _mapi.LastError;
        }

        #endregion
    }
}
