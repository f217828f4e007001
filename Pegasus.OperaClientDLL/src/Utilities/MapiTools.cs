// Written for this build: the Simple MAPI helper that Mapi.cs calls and no file of the first commit
// holds. It hands the message to the system's mail client through MAPISendMail (mapi32.dll, Windows),
// which shows the client's send dialog.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace Pegasus.OperaClientDLL.Utilities
{
    internal class MapiTools
    {
        private const int MAPI_LOGON_UI = 0x00000001;
        private const int MAPI_DIALOG = 0x00000008;
        private const int MAPI_TO = 1;
        private const int MAPI_CC = 2;
        private const int MAPI_BCC = 3;

        /// <summary>
        /// Indexed by the MAPI result code, so entry order is the mapping. Index 2 must stay the
        /// general failure, because SendMailPopup also returns 2 for exceptions.
        /// </summary>
        private static readonly string[] ErrorTexts =
        {
            "OK", "User abort", "General MAPI failure", "MAPI login failure", "Disk full", "Insufficient memory",
            "Access denied", "-unknown-", "Too many sessions", "Too many files were specified",
            "Too many recipients were specified", "A specified attachment was not found", "Attachment open failure",
            "Attachment write failure", "Unknown recipient", "Bad recipient type", "No messages", "Invalid message",
            "Text too large", "Invalid session", "Type not supported", "A recipient was specified ambiguously",
            "Message in use", "Network failure", "Invalid edit fields", "Invalid recipients", "Not supported"
        };

        /// <summary>
        /// Recipients and attachments only accumulate and nothing clears them. A second
        /// SendMailPopup on the same instance sends to everyone added before.
        /// </summary>
        private readonly List<MapiRecipDesc> _recipients = new List<MapiRecipDesc>();
        private readonly List<string> _attachments = new List<string>();

        internal string LastError { get; private set; } = string.Empty;

        internal bool AddTo(string[] emails)
        {
            return AddRecipients(emails, MAPI_TO);
        }

        internal bool AddCC(string[] emails)
        {
            return AddRecipients(emails, MAPI_CC);
        }

        internal bool AddBCC(string[] emails)
        {
            return AddRecipients(emails, MAPI_BCC);
        }

        internal void AddAttachment(string attachmentFileName)
        {
            _attachments.Add(attachmentFileName);
        }

        /// <summary>
        /// Opens the mail client's dialog with the message; returns the MAPI result (0 is success).
        /// </summary>
        internal int SendMailPopup(string subject, string body)
        {
            var message = new MapiMessage { Subject = subject, NoteText = body };
            var files = new List<MapiFileDesc>();
            foreach (string attachment in _attachments)
            {
                // Position -1 asks MAPI not to place the attachment at a character position in the
                // body.
                files.Add(new MapiFileDesc { Position = -1, Path = attachment, Name = Path.GetFileName(attachment) });
            }

            // The out counts are the ones FreeUnmanaged later uses, so allocation and release
            // always cover the same items.
            message.Recips = ToUnmanaged(_recipients, out message.RecipCount);
            message.Files = ToUnmanaged(files, out message.FileCount);
            try
            {
                int result = MAPISendMail(IntPtr.Zero, IntPtr.Zero, message, MAPI_LOGON_UI | MAPI_DIALOG, 0);
                LastError = result >= 0 && result < ErrorTexts.Length ? ErrorTexts[result] : "MAPI error " + result;
                return result;
            }
            catch (Exception e)
            {
                LastError = e.Message;
                // Any exception, such as a missing MAPI32.DLL, reports 2, the same code as a
                // general MAPI failure. LastError keeps the exception text.
                return 2;
            }
            finally
            {
                FreeUnmanaged<MapiRecipDesc>(message.Recips, message.RecipCount);
                FreeUnmanaged<MapiFileDesc>(message.Files, message.FileCount);
            }
        }

        /// <summary>
        /// Always returns true. A null array throws from the foreach. A null entry gives the
        /// Address "SMTP:" with nothing after it.
        /// </summary>
        private bool AddRecipients(string[] emails, int recipientClass)
        {
            foreach (string email in emails)
            {
                _recipients.Add(new MapiRecipDesc { RecipClass = recipientClass, Name = email, Address = "SMTP:" + email });
            }

            return true;
        }

        private static IntPtr ToUnmanaged<T>(List<T> items, out int count)
        {
            count = items.Count;
            if (count == 0)
            {
                return IntPtr.Zero;
            }

            // Items are laid out back to back: with a size of s bytes, three items sit at offsets
            // 0, s and 2s.
            int size = Marshal.SizeOf(typeof(T));
            IntPtr block = Marshal.AllocHGlobal(size * count);
            for (int i = 0; i < count; i++)
            {
                // false, because the block is fresh from AllocHGlobal and holds no earlier
                // structure to free.
                Marshal.StructureToPtr(items[i], IntPtr.Add(block, i * size), false);
            }

            return block;
        }

        private static void FreeUnmanaged<T>(IntPtr block, int count)
        {
            if (block == IntPtr.Zero)
            {
                return;
            }

            int size = Marshal.SizeOf(typeof(T));
            for (int i = 0; i < count; i++)
            {
                // DestroyStructure frees the ANSI string copies that StructureToPtr made.
                // FreeHGlobal alone would leak them.
                Marshal.DestroyStructure(IntPtr.Add(block, i * size), typeof(T));
            }

            Marshal.FreeHGlobal(block);
        }

        [DllImport("MAPI32.DLL", CharSet = CharSet.Ansi)]
        private static extern int MAPISendMail(IntPtr session, IntPtr hwnd, MapiMessage message, int flags, int reserved);

        /// <summary>
        /// This is a class, so it is passed to MAPISendMail as a pointer. Field order and types
        /// must match the native layout, and reordering them breaks the call.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private class MapiMessage
        {
            public int Reserved;
            public string Subject;
            public string NoteText;
            public string MessageType;
            public string DateReceived;
            public string ConversationID;
            public int Flags;
            public IntPtr Originator;
            public int RecipCount;
            public IntPtr Recips;
            public int FileCount;
            public IntPtr Files;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private struct MapiRecipDesc
        {
            public int Reserved;
            public int RecipClass;
            public string Name;
            public string Address;
            public int EIDSize;
            public IntPtr EntryID;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private struct MapiFileDesc
        {
            public int Reserved;
            public int Flags;
            public int Position;
            public string Path;
            public string Name;
            public IntPtr Type;
        }
    }
}
