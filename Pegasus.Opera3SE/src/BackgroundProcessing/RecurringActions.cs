/*
 * Runs licence housekeeping on a timer. Init creates a thread-pool Timer whose callback starts a
 * BackgroundWorker, and the worker's DoWork handler refreshes configuration flags, then reads the
 * bespoke and data-connector expiry dates from their licence keys. For each date present, the
 * matching Do…WarningEmails method counts the whole days left, lowers that licence's flags once
 * the date is reached, and calls its Consider… method twice, once per recipient and threshold.
 * Each Consider… method stores the expiry date it last warned about in a "WarningSent" setting, so
 * every run re-checks but each warning goes out once per expiry date.
 */
using System;
using System.ComponentModel;
using System.Threading;
using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.ExternalMessaging;
using Pegasus.Opera3SE.Logging;

namespace Pegasus.Opera3SE.BackgroundProcessing
{
    class RecurringActions
    {
        /// <summary>
        /// Delay before the first run: a tenth of a minute, which is six seconds after Init.
        /// </summary>
        TimeSpan _intervalFirst = TimeSpan.FromMinutes(0.1);
        /// <summary>
        /// Period between later runs once the first one has fired.
        /// </summary>
        TimeSpan _intervalEvery = TimeSpan.FromHours(4);

        /// <summary>
        /// Held in a field so the timer stays referenced and keeps firing for the life of this
        /// object.
        /// </summary>
        Timer _workerTimer;
        /// <summary>
        /// One worker is reused for every tick; the timer only starts it, and the checks run in its
        /// DoWork handler.
        /// </summary>
        BackgroundWorker _worker;

        /// <summary>
        /// Must be called once before anything runs; nothing happens until the Change call at the
        /// end arms the timer.
        /// </summary>
        public void Init()
        {
            TimerCallback timercall = new TimerCallback(Run);
            _workerTimer = new Timer(timercall);
            _worker = new BackgroundWorker();
            _worker.DoWork += new DoWorkEventHandler(DoRunAsync);
            // The timer is armed only after the DoWork handler is attached, so even the first tick
            // starts a worker that has work to do.
            _workerTimer.Change(_intervalFirst, _intervalEvery);
        }

        /// <summary>
        /// Timer callback, run on a thread-pool thread; the state argument is not used.
        /// </summary>
        private void Run(Object state)
        {
            // Hands the work to the BackgroundWorker, which runs DoRunAsync on another thread.
            _worker.RunWorkerAsync();
        }

        /// <summary>
        /// Both expiry checks sit inside one try, so a failure ends only this run and the next tick
        /// starts afresh.
        /// </summary>
        private void DoRunAsync(Object sender, DoWorkEventArgs eventArgs)
        {
            try
            {
                // Configuration checks
                ConfigurationManager.UpdateDemoFlags();

                // Check expiry date of bespoke limier - WarningSent
                DateTime? bespokeExpiryDate = Bespoke.BespokeLicenceUtils.GetBespokeExpiryDate();
                // Both dates are read before either is acted on; a null date means the key has no
                // usable expiry item (GetItem gave -1 because the item is missing or the key was
                // rejected), and that licence is skipped.
                DateTime? dataConnectorExpiryDate = Pegasus.Opera3SE.DataConnector.DataConnectorLicenceUtils.GetDataConnectorExpiryDate();
                if (bespokeExpiryDate != null)
                {
                    DateTime actualExpiry = (DateTime)bespokeExpiryDate;

                    // Check whether we should send a warning email
                    DoBespokeWarningEmails(actualExpiry);
                }
                if (dataConnectorExpiryDate != null)
                {
                    DateTime actualExpiry = (DateTime)dataConnectorExpiryDate;

                    // Check whether we should send a warning email
                    DoDataConnectorWarningEmails(actualExpiry);
                }
            }
            catch (Exception ex)
            {
                // A failing run is reported and logged rather than rethrown, so later ticks still
                // run.
                Utils.FormatException(ex, "Recurring actions exception");
                LoggingManager.Log().WriteError("Exception in RecurringActions.DoRunAsync", ex);
            }
        }

        /// <summary>
        /// Counts the days left on the bespoke licence, lowers its flags once the date is reached,
        /// then tests both warning thresholds.
        /// </summary>
        void DoBespokeWarningEmails(DateTime actualExpiry)
        {
            // Whole days from today's midnight to the expiry. The key-derived date has no time
            // part, so an expiry 20 days ahead gives 20, today gives 0 and yesterday gives -1.
            int daysToGo = (int)(actualExpiry - DateTime.Now.Date).TotalDays;
            // This stamp is both the date shown in the emails and the value compared with and
            // stored in the WarningSent setting, so changing its format makes every stored stamp
            // differ and each warning is sent once more.
            string expiryDateStamp = actualExpiry.ToString("dd/MM/yyyy");
            // Zero or fewer days left means the expiry date is today or already past.
            if (daysToGo < 1)
            {
                // Beyond failure point, set the demo flags down
                ConfigurationManager.UpdateBespokeFlags();
            }

            // The 30-day warning goes to the configured administrator address and the 14-day one
            // to the fixed support address. With 10 days left both thresholds pass, so one run can
            // send both mails if neither was recorded for this expiry date.
            ConsiderBespokeExpiryWarning(false, 30, daysToGo, expiryDateStamp);
            ConsiderBespokeExpiryWarning(true, 14, daysToGo, expiryDateStamp);
        }

        /// <summary>
        /// Same steps as the bespoke version, but using the data-connector flags and the
        /// DataConnector…Days settings.
        /// </summary>
        void DoDataConnectorWarningEmails(DateTime actualExpiry)
        {
            int daysToGo = (int)(actualExpiry - DateTime.Now.Date).TotalDays;
            string expiryDateStamp = actualExpiry.ToString("dd/MM/yyyy");
            if (daysToGo < 1)
            {
                // Beyond failure point, set the demo flags down
                ConfigurationManager.UpdateDataConnectorFlags();
            }

            ConsiderDataConnectorExpiryWarning(false, 30, daysToGo, expiryDateStamp);
            ConsiderDataConnectorExpiryWarning(true, 14, daysToGo, expiryDateStamp);
        }

        /// <summary>
        /// Sends one warning email when daysToGo is at or below warningDays and no warning is
        /// recorded for this expiry date. A true first argument picks the fixed support address and
        /// a message naming the licence number and owner; otherwise the SMTP default recipient gets
        /// a shorter notice. The setting key is "Bespoke" plus the day count, for example
        /// Bespoke30Days, so each threshold is tracked on its own.
        /// </summary>
        static void ConsiderBespokeExpiryWarning(bool forPegasus, int warningDays, int daysToGo, string expiryDateStamp)
        {
            // Bespoke expiry warning process for this number of days
            if (daysToGo <= warningDays)
            {
                // Has warning already gone out?

                string warningSentDateStamp = ConfigurationManager.GetSetting("WarningSent", string.Format("Bespoke{0}Days", warningDays));
                // The stored stamp is the expiry date of the last warning sent. A renewed key with
                // a new expiry date differs, so warnings start again for it; a date already past
                // also meets the threshold, so a warning is still sent once if none was recorded.
                bool mustSend = expiryDateStamp != warningSentDateStamp;
                if (mustSend)
                {
                    // Determine details for informing the recipient.
                    string customer = ConfigurationManager.GetActivationDescriptive("Owner");
                    string licenceNumber = ConfigurationManager.GetActivationDescriptive("LicenceNumber");

                    // Get email addresses, tailored to the recipient type (Pegasus vs. Partner)
                    // The partner address may have been updated via the System / Configuration page
                    string toEmail = forPegasus
                        ? "customer.services@support.example"
                        : ConfigurationManager.GetSetting("SMTP", "DefaultToEmailAddress");

                    // Prepare subject
                    string subject = forPegasus
                        ? string.Format("Opera 3 SQL SE bespoke licence for {0}-{1} will expire in {2} days", licenceNumber, customer, daysToGo)
                        : string.Format("Your Opera 3 SQL SE bespoke licence will expire in {0} days", daysToGo);

                    // Prepare message body (in HTML).
                    string body = forPegasus
                        ? "<html>Dear Pegasus Customer Services,<br><br>" + 
                            "Regarding expiry of " + licenceNumber + "-" + customer + " bespoke access for Opera 3 SQL SE.<br><br>" +
                            "This is an automated notification that the ability to load bespoke software for " + customer +
                                " will cease after " + expiryDateStamp + ".<br><br>" +
                            string.Format("Please contact the Pegasus partner to advise them that bespoke access for {0} will need to be renewed " + 
                                "over the next {1} days.<br><br>", customer, daysToGo) + 
                            "Thank you.</html>"
                        : "<html>Dear Administrator,<br><br>" + 
                            "This is an automated notification that your ability to load bespoke software for Opera 3 SQL SE will cease after " +
                            expiryDateStamp + ".<br><br>Please contact your Pegasus partner to renew your bespoke access for Opera 3 SQL SE before the expiry date.<br><br>" +
                            "Thank you.</html>";

                    // Send the email and record the delivery
                    try
                    {
                        ExternalMessagingManager.SendEmail(toEmail, subject, body);
                        // The stamp is stored only after SendEmail returns, so a failed send
                        // leaves the setting unchanged and the warning is tried again on the next
                        // run.
                        ConfigurationManager.SetSetting("WarningSent", string.Format("Bespoke{0}Days", warningDays),
                            ConfigurationManager.SecureSetting.Yes, expiryDateStamp);
                    }
                    catch
                    {
                        // If dev request exceeds allowance the email server will not allow the send
                    }
                }
            }
        }

        /// <summary>
        /// Data-connector counterpart of ConsiderBespokeExpiryWarning; its setting keys start with
        /// "DataConnector", so the two licences' warnings are tracked separately.
        /// </summary>
        static void ConsiderDataConnectorExpiryWarning(bool forPegasus, int warningDays, int daysToGo, string expiryDateStamp)
        {
            // DataConnector expiry warning process for this number of days
            if (daysToGo <= warningDays)
            {
                // Has warning already gone out?

                string warningSentDateStamp = ConfigurationManager.GetSetting("WarningSent", string.Format("DataConnector{0}Days", warningDays));
                bool mustSend = expiryDateStamp != warningSentDateStamp;
                if (mustSend)
                {
                    // Determine details for informing the recipient.
                    string customer = ConfigurationManager.GetActivationDescriptive("Owner");
                    string licenceNumber = ConfigurationManager.GetActivationDescriptive("LicenceNumber");

                    // Get email addresses, tailored to the recipient type (Pegasus vs. Partner)
                    // The partner address may have been updated via the System / Configuration page
                    string toEmail = forPegasus
                        ? "customer.services@support.example"
                        : ConfigurationManager.GetSetting("SMTP", "DefaultToEmailAddress");

                    // Prepare subject
                    string subject = forPegasus
                        ? string.Format("Opera 3 SQL SE dataconnector licence for {0}-{1} will expire in {2} days", licenceNumber, customer, daysToGo)
                        : string.Format("Your Opera 3 SQL SE dataconnector licence will expire in {0} days", daysToGo);

                    // Prepare message body (in HTML).
                    string body = forPegasus
                        ? "<html>Dear Pegasus Customer Services,<br><br>" +
                            "Regarding expiry of " + licenceNumber + "-" + customer + " dataconnector access for Opera 3 SQL SE.<br><br>" +
                            "This is an automated notification that the ability to load dataconnector software for " + customer +
                                " will cease after " + expiryDateStamp + ".<br><br>" +
                            string.Format("Please contact the Pegasus partner to advise them that dataconnector access for {0} will need to be renewed " +
                                "over the next {1} days.<br><br>", customer, daysToGo) +
                            "Thank you.</html>"
                        : "<html>Dear Administrator,<br><br>" +
                            "This is an automated notification that your ability to load dataconnector software for Opera 3 SQL SE will cease after " +
                            expiryDateStamp + ".<br><br>Please contact your Pegasus partner to renew your dataconnector access for Opera 3 SQL SE before the expiry date.<br><br>" +
                            "Thank you.</html>";

                    // Send the email and record the delivery
                    try
                    {
                        ExternalMessagingManager.SendEmail(toEmail, subject, body);
                        // As with the bespoke warning, the stamp is written only after a
                        // successful send, and a failure is swallowed so the send is retried next
                        // run.
                        ConfigurationManager.SetSetting("WarningSent", string.Format("DataConnector{0}Days", warningDays),
                            ConfigurationManager.SecureSetting.Yes, expiryDateStamp);
                    }
                    catch
                    {
                        // If dev request exceeds allowance the email server will not allow the send
                    }
                }
            }
        }
    }
}
