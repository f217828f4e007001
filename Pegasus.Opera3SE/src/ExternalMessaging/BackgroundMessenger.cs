/*
 * Queues of outgoing e-mail items are read from the database and sent in the background, through
 * SMTP or Microsoft Graph as chosen by the Email.ServerType setting. EnableMessaging reads the
 * settings, subscribes to setting changes and arms a one-shot timer. Each tick (Run) stops the
 * timer and hands work to a BackgroundWorker, whose DoRunAsync either purges old batches or calls
 * Execute, then re-arms the timer for the busy or idle interval. Execute loads a block of ready
 * items, sends each through SendOneItem, saves all item statuses in one SaveChanges and then
 * recalculates each batch it touched. Static fields hold the intervals, server type and configured
 * flag that all these steps share.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using iTextSharp.text.pdf;
using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.EF;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.Logging;
using Utils = Pegasus.Opera3SE.Utils;

namespace Pegasus.Opera3SE.ExternalMessaging
{
  /// <summary>
  /// A Background Messaging System that sends e-mails on-behalf of the operator
  /// BM: Version 1.0
  /// </summary>
  static class BackgroundMessenger
  {
    //Config data
    static TimeSpan _intervalFirst = TimeSpan.FromSeconds(5);
    /// <summary>
    /// Wait after a tick that purged or did work; Execute also starts from this value.
    /// </summary>
    static TimeSpan _intervalBusy = TimeSpan.FromSeconds(5);
    /// <summary>
    /// Wait used when nothing was sendable, when a send failed, when messaging is not configured,
    /// and after an exception.
    /// </summary>
    static TimeSpan _intervalIdle = TimeSpan.FromSeconds(30);
    /// <summary>
    /// Pause between Graph sends in Execute, in milliseconds.
    /// </summary>
    const int GraphSpacingMilliseconds = 2000;

    /// <summary>
    /// -1 ms is the Timer value for infinite: used as the period it makes every Change a one-shot
    /// schedule, and used as the due time it stops the timer.
    /// </summary>
    static TimeSpan _intervalNever = TimeSpan.FromMilliseconds(-1);

    /// <summary>
    /// Starting a day back makes the first tick purge whenever the purge interval is under 1440
    /// minutes; with the default 240, 1440 &gt; 240, so the first tick purges and sending starts on
    /// the next tick.
    /// </summary>
    static DateTime _lastPurgeRun = DateTime.Now.AddDays(-1);
    static int _intervalPurge = 240; // minutes

    /// <summary>
    /// Upper bound passed to Take in Execute, counted in message items.
    /// </summary>
    static int _maxMessagesToGetAtOneTime = 100;

    /// <summary>
    /// Last formatted exception text; an identical exception on later ticks is not logged again.
    /// </summary>
    static string _lastLoggedError = string.Empty;
    /// <summary>
    /// Compared with "SMTP" and "MSGraph" in SendOneItem and Execute to pick the transport and the
    /// Graph spacing.
    /// </summary>
    static string emailServerType = string.Empty;

    private static Timer _workerTimer = null;
    private static BackgroundWorker _worker = null;
    /// <summary>
    /// Written during a tick by Execute and DoRunAsync, and read at the end of that tick to re-arm
    /// the timer.
    /// </summary>
    static TimeSpan _intervalNext;
    static bool isConfigured = false;
    private static readonly object _executeLock = new object();

    public static bool IsConfigured()
    {
      return isConfigured;
    }

    internal static void EnableMessaging()
    {
      emailServerType = ConfigurationManager.GetSetting("Email", "ServerType");
      if (string.IsNullOrEmpty(emailServerType))
        emailServerType = "SMTP";

      // Configured means the chosen server has its key setting: a server name for SMTP, a tenant
      // id for Graph. Any other server type leaves isConfigured as it was.
      switch (emailServerType)
      {
        case "SMTP":
          var smtpIpOrName = ConfigurationManager.GetSetting("SMTP", "ServerName");
          isConfigured = !string.IsNullOrEmpty(smtpIpOrName);
          break;
        case "MSGraph":
          isConfigured = !string.IsNullOrEmpty(ConfigurationManager.GetSetting("MSGraph", "TenantId"));
          break;
      }
      if (!isConfigured)
      {
        LoggingManager.Log().WriteWarn("Not yet configured for sending emails");
      }

      ConfigurationManager.SettingChanged += SettingChanged;
      SetIntBusy(ConfigurationManager.GetSetting("Messenger", "IntBusy"));
      SetIntIdle(ConfigurationManager.GetSetting("Messenger", "IntIdle"));
      SetMaxBlock(ConfigurationManager.GetSetting("Messenger", "MaxBlock"));
      SetPurgeInterval(ConfigurationManager.GetSetting("Messenger", "PurgeInterval"));

      var timerCallback = new TimerCallback(Run);
      // The timer and worker are created only on the first call, so later calls just reread the
      // settings and recompute isConfigured.
      if (_workerTimer == null)
      {
        _workerTimer = new Timer(timerCallback); // but do not start the timer yet 
        _worker = new BackgroundWorker();
        _worker.DoWork += DoRunAsync;
        // The first tick fires once after _intervalFirst; every later tick is scheduled by
        // DoRunAsync.
        _workerTimer.Change(_intervalFirst, _intervalNever); // actually start the timer
      }
    }

    private static void SetMaxBlock(string customMaxBlock)
    {
      if (!string.IsNullOrEmpty(customMaxBlock))
      {
        LoggingManager.Log().WriteDebug("BackgroundMessenger. Using custom Maximum Block (" + customMaxBlock + " s)");
        // Text that is not an integer makes int.Parse throw.
        _maxMessagesToGetAtOneTime = int.Parse(customMaxBlock);
      }
      else
      {
        _maxMessagesToGetAtOneTime = 100;
      }
    }

    private static void SetIntIdle(string customIntIdle)
    {
      if (!string.IsNullOrEmpty(customIntIdle))
      {
        LoggingManager.Log().WriteDebug("BackgroundMessenger. Using custom Idle Interval (" + customIntIdle + " s)");
        // The setting is in seconds, so "10" gives a 10-second idle wait; double.Parse also
        // accepts fractions.
        _intervalIdle = TimeSpan.FromSeconds(double.Parse(customIntIdle));
      }
      else
      {
        _intervalIdle = TimeSpan.FromSeconds(30);
      }
    }

    private static void SetIntBusy(string customIntBusy)
    {
      if (!string.IsNullOrEmpty(customIntBusy))
      {
        LoggingManager.Log().WriteDebug("BackgroundMessenger. Using custom Busy Interval (" + customIntBusy + " s)");
        _intervalBusy = TimeSpan.FromSeconds(double.Parse(customIntBusy));
      }
      else
      {
        _intervalBusy = TimeSpan.FromSeconds(5);
      }
    }

    private static void SetPurgeInterval(string customPurgeInterval)
    {
      if (!string.IsNullOrEmpty(customPurgeInterval))
      {
        LoggingManager.Log().WriteDebug("BackgroundMessenger. Using custom Purge Interval (" + customPurgeInterval + "m)");
        // Minutes, compared with the minutes elapsed since the last purge in DoRunAsync.
        _intervalPurge = int.Parse(customPurgeInterval);
      }
      else
      {
        _intervalPurge = 240;
      }
    }

    private static void SettingChanged(Configuration.SettingEventArgs setting)
    {
      // Keys are built as "Group.Item"; any other key is ignored.
      switch (setting.Group + "." + setting.Item)
      {
        case "Messenger.IntBusy":
          SetIntBusy(setting.Value);
          break;

        case "Messenger.IntIdle":
          SetIntIdle(setting.Value);
          break;

        case "Messenger.MaxBlock":
          SetMaxBlock(setting.Value);
          break;

        case "Messenger.PurgeInterval":
          SetPurgeInterval(setting.Value);
          break;

        case "Email.ServerType":
          // Changing the server type re-evaluates isConfigured for the new type.
          EnableMessaging();
          break;
      }
    }

    private static void Run(object state)
    {
      // Paused while running
      _workerTimer.Change(_intervalNever, _intervalNever);

      // The timer is stopped before the worker starts, so ticks never overlap; DoRunAsync restarts
      // it when done.
      _worker.RunWorkerAsync();
    }

    private static void DoRunAsync(object sender, DoWorkEventArgs eventArgs)
    {
      try
      {
        // Scheduled Purge not run recently?
        if (DateTime.Now.Subtract(_lastPurgeRun).TotalMinutes > _intervalPurge)
        {
          // A purge tick sends nothing; sending resumes on the next tick, one busy interval later.
          PurgeOldBatches();
          _lastPurgeRun = DateTime.Now;
          _intervalNext = _intervalBusy;
        }
        else
        {
          if (isConfigured)
          {
            // Send the next block of ready items
            Execute();
          }
          else
          {
            _intervalNext = _intervalIdle;     // not configured
          }
        }

        // Start again after the next interval
        _workerTimer.Change(_intervalNext, _intervalNever);
      }
      catch (Exception ex)
      {
        // On an exception the timer is re-armed with the idle interval instead of _intervalNext,
        // and the error is logged only when its formatted text differs from the last one logged.
        string now = Utils.FormatException(ex, "Background Messenger exception");
        if (now != _lastLoggedError)
        {
          _lastLoggedError = now;
          LoggingManager.Log().WriteError("Exception in BackgroundMessenger.DoRunAsync", ex);
        }
        // slow down in the event of exception
        _workerTimer.Change(_intervalIdle, _intervalNever);
      }
    }

    private static void PurgeOldBatches()
    {
      // The "@@@" marker in the SQL resource is replaced with the current time formatted by
      // Utils.ToSQL; what gets removed is defined by that resource.
      var sql = Utils.GetSQLResource("PurgeOldBatches").Replace("@@@", Utils.ToSQL(DateTime.Now));

      using (var db = EFManager.GetServiceCoreContext())
      {
        db.Database.ExecuteSqlCommand(sql);
      }
    }

    /// <summary>
    /// Called from the Opera 3 email form
    /// </summary>
    public static string Execute()
    {
      // The lock keeps a call from the email form and a worker tick from running the send loop at
      // the same time.
      lock (_executeLock)
      {
      _intervalNext = _intervalBusy; // by default (guess it's busy anyway if the user is asking for the messages to be sent)
      var progBatchIds = new List<int>();

      var ctx = EFManager.GetServiceCoreContext();
      // When no item is Ready, nothing is saved or recalculated, and _intervalNext stays at the
      // busy interval.
      var anyPending = ctx.MessageItems.Any(x => x.Status == "R");
      if (anyPending)
      {
        // Contents, batch and batch contents are eager-loaded for SendOneItem. Only Ready items
        // with no other hold and a HoldUntil already past are taken, ordered by batch id so items
        // of one batch come together, which the attachment reuse below relies on.
        var queryGroups = ctx.MessageItems.Include("MessageContents").Include("MessageBatch").Include("MessageBatch.MessageBatchContents")
            
            // Not sending a future message early
            .Where(x => x.Status == "R" && x.HoldOther == null && x.HoldUntil < DateTime.Now)
              .OrderBy(o => o.MessageBatch.MessageBatchId)
              .Take(_maxMessagesToGetAtOneTime).ToList();

        if (queryGroups.Count == 0) // nothing to do this time round
        {
          _intervalNext = _intervalIdle;
        }
        else
        {
          var abandonAll = false;
          var lastBatchId = -1;
          List<SMTPAttach> commonAttachments = new List<SMTPAttach>();

          foreach (var messageItem in queryGroups)
          {
            if (abandonAll) break; // helper break

            // Batch-level attachments are rebuilt only when the batch id changes, then shared by
            // every item of that batch.
            if (messageItem.MessageBatch.MessageBatchId != lastBatchId)
            {
              commonAttachments = new List<SMTPAttach>();
              if (messageItem.MessageBatch.MessageBatchContents != null)
              {
                commonAttachments.AddRange(messageItem.MessageBatch.MessageBatchContents.Select(x => new SMTPAttach(x.Name, x.Content)));
              }

              lastBatchId = messageItem.MessageBatch.MessageBatchId;
            }
            var status = SendOneItem(messageItem, commonAttachments);
            // The first failure or a stopping service ends the loop; the items not reached stay
            // Ready for a later tick.
            if (status == "F" || ConfigurationManager.ServiceStopping)
            {
              abandonAll = true;
            }
            if (status == "F")
            {
              _intervalNext = _intervalIdle; // no huge hurry to retry ourselves if the SMTP server was busy
            }
            // Graph sends are spaced two seconds apart; no pause follows once the loop is being
            // abandoned.
            if (emailServerType == "MSGraph" && !abandonAll)
            {
              Thread.Sleep(GraphSpacingMilliseconds);
            }
            if (!progBatchIds.Contains(messageItem.MessageBatch.MessageBatchId))
            {
              progBatchIds.Add(messageItem.MessageBatch.MessageBatchId);
            }
          }
        }
        LoggingManager.Log().WriteDebug("Background Messenger. Updating database.");
        // Statuses that SendOneItem wrote to the items are persisted here, in a single save for
        // the whole block.
        ctx.SaveChanges();

        if (progBatchIds.Count > 0)
        {
          foreach (var Id in progBatchIds)
          {
            // Batches are recalculated only after the item statuses are saved, once per distinct
            // batch id.
            ExternalMessagingManager.RecalcMessageBatch(Id);
          }
        }
      }
      // The return value is always an empty string.
      return string.Empty;
      }
    }

    private static string SendOneItem(MessageItem item, List<SMTPAttach> commonAttachments)
    {
      // Returns "P" or "F" and writes status, status text and time onto the item, which Execute
      // saves later.
      var status = string.Empty;

      try
      {
        var sender = item.MessageBatch.SenderAddress;
        var senderDisplay = item.MessageBatch.SenderDisplay;
        var to = item.RecipientsTo;
        var cc = item.RecipientsCC;
        var subject = item.Subject;
        var transport = item.MessageBatch.Transport;
        var priority = item.MessageBatch.Priority;
        // The body is the content with Usage "B" decoded as UTF-8; if there is none, First throws
        // and the catch marks the item failed.
        var messageText = UTF8Encoding.UTF8.GetString(item.MessageContents.First(x => x.Usage == "B").Content);
        var messageResult = new SimpleMessage { Success = false };

        var attachments = new List<SMTPAttach>();
        // Each item gets its own list, batch attachments first and then its own, so
        // commonAttachments is never changed.
        attachments.AddRange(commonAttachments);
        foreach (var thisAttachment in item.MessageContents.Where(x => x.Usage == "A"))
        {
          var oneItem = new SMTPAttach
          {
            DesiredFilename = thisAttachment.Name
          };

          // An attachment might not be requested in binary format, in which case it's a path to a file
          if (thisAttachment.DesiredFormat == "file")
          {
            var attachFilePath = UTF8Encoding.UTF8.GetString(thisAttachment.Content);
            // Content holds UTF-8 text whose first five characters are dropped to get the file
            // path; a missing file throws and fails the item.
            var attachContents = System.IO.File.ReadAllBytes(attachFilePath.Substring(5));

            // Apply optional password
            if (thisAttachment.Password != null && attachFilePath.EndsWith(".pdf", StringComparison.InvariantCultureIgnoreCase))
            {
              attachContents = ApplyPDFPassword(attachContents, thisAttachment.Password);
            }

            oneItem.BinaryContent = attachContents;
          }
          else
          {
            // A password is applied only to PDFs, judged by the path's extension above and by the
            // attachment name here.
            if (thisAttachment.Password != null && thisAttachment.Name.EndsWith(".pdf", StringComparison.InvariantCultureIgnoreCase))
            {
              oneItem.BinaryContent = ApplyPDFPassword(thisAttachment.Content, thisAttachment.Password);
            }
            else
            {
              oneItem.BinaryContent = thisAttachment.Content;
            }
          }
          attachments.Add(oneItem);
        }

        // If the server type is neither value, messageResult stays unsuccessful and the item
        // fails.
        if (emailServerType == "SMTP")
        {
          using (var smtpTransport = new Transport_SMTP())
          {
            LoggingManager.Log().WriteTrace($"Background Messenger SMTP. Sending Message ({item.MessageItemId})");
            messageResult = smtpTransport.SendMessage(sender, senderDisplay, to, cc, subject, messageText, priority, attachments);
          }
        }

        if (emailServerType == "MSGraph")
        {
          using (var msgTransport = new Transport_MSGraph())
          {
            LoggingManager.Log().WriteTrace($"Background Messenger MSGraph. Sending Message ({item.MessageItemId})");
            messageResult = msgTransport.SendMessage(sender, senderDisplay, to, cc, subject, messageText, priority, attachments);
          }
        }

        if (messageResult.Success)
        {
          status = "P";
          // Clearing the text makes StatusText null on success.
          messageResult.MessageText = null;
        }
        else
        {
          LoggingManager.Log().WriteError($"Background Messenger. Message failed to send ({item.MessageItemId})");
          status = "F";
        }

        item.Status = status;
        item.StatusText = messageResult.MessageText;
        item.LastUpdate = DateTime.Now;
      }
      catch (Exception ex)
      {
        // The user will see individual messaages fail in the email form
        LoggingManager.Log().WriteError($"Background Messenger. Message failed to send ({item.MessageItemId})", ex);
        // An exception also gives "F", so Execute stops the block just as for a refused send.
        status = "F";
        item.Status = status;
        item.LastUpdate = DateTime.Now;
        item.StatusText = ex.Message;
      }
      return status;
    }

    private static byte[] ApplyPDFPassword(byte[] attachContents, string pdfPassword)
    {
      var memStream = new MemoryStream();
      var pdfReader = new PdfReader(attachContents);
      // The stored password goes through DeCrypt, with a key taken from the text of Math.E * 1e10,
      // before use as the user password; true selects 128-bit strength, no owner password is set,
      // and only printing and screen readers are allowed.
      PdfEncryptor.Encrypt(pdfReader, memStream, true, DeCrypt((Math.E * 1e10).ToString().Substring(0, 6), pdfPassword), null, PdfWriter.ALLOW_PRINTING | PdfWriter.ALLOW_SCREENREADERS);
      return memStream.ToArray();
    }

    internal static string DeCrypt(string key, string text)
    {
      // Key schedule: s starts as 0..255 and is shuffled using the key characters repeated to fill
      // 256 slots; an empty key would make i % keylen divide by zero.
      var s = new int[256];
      var k = new int[256];
      var temp = 0;

      int i;
      var keylen = key.Length;

      for (i = 0; i < 256; i++)
      {
        k[i] = key[i % keylen];
        s[i] = i;
      }

      var j = 0;
      for (i = 0; i < 256; i++)
      {
        j = (j + s[i] + k[i]) % 256;
        temp = s[i];
        s[i] = s[j];
        s[j] = temp;
      }

      var p = 0;
      var q = 0;
      var t = 0;
      var sb = new StringBuilder();

      // The text is read as hex pairs, each XORed with the next keystream value to give one
      // character, so "4A3F" yields two characters; an odd-length text makes Substring throw on
      // the last pair.
      for (i = 0; i < text.Length; i += 2)
      {
        p = (p + 1) % 256;
        q = (q + s[p]) % 256;
        temp = s[p];
        s[p] = s[q];
        s[q] = temp;
        t = s[(s[p] + s[q]) % 256];
        int cc = Convert.ToInt32(text.Substring(i, 2), 16) ^ t;
        sb.Append(Convert.ToChar(cc));
      }
      return sb.ToString();
    }

    internal static void RecalcMessageItem(MessageItem messageItem)
    {
      // Need more than 'R'eady, 'P'assed, 'F'ailed: X'ception and T'rouble
      var newStatus = "R";
      var newStatusText = string.Empty;

      // Items already 'P' or 'X' are left alone. Others are recomputed from their contents: any
      // failed content gives F with an explanatory text, otherwise any 'T' content gives T,
      // otherwise R, and the status text is reset.
      if ((messageItem.Status != "P") && (messageItem.Status != "X"))
      {
        if (messageItem.MessageContents.Any(x => x.Status == "F"))
        {
          newStatus = "F";
          newStatusText = "Failure to convert one or more items of content for the message";
        }
        else
        {
          if (messageItem.MessageContents.Any(x => x.Status == "T"))
          {
            newStatus = "T";
          }
        }
        messageItem.LastUpdate = DateTime.Now;
        messageItem.Status = newStatus;
        messageItem.StatusText = newStatusText;
      }
    }
  }
}
