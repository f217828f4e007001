using System;
using System.Text;

namespace Pegasus.Opera3SE.IMS.Messages
{
    /// <summary>
    /// A message that can indicate progress on a task.
    /// </summary>
    [Serializable]
    public class ProgressMessage : MessageBase
    {
        int _errorCount = 0;

        /// <summary>
        /// Constructor has the job of initialisation of this instance.
        /// </summary>
        public ProgressMessage()
        {
            this.TypeDescription = this.GetType().FullName;
        }
        /// <summary>
        /// The task is still running, or in-progress.
        /// </summary>
        public bool Ongoing { get; set; }
        /// <summary>
        /// The task has completed successfully.
        /// </summary>
        public bool Success { get; set; }
        /// <summary>
        /// The task has failed.
        /// </summary>
        public bool Failed { get; set; }
        /// <summary>
        /// The first message to describe the task (the main message).
        /// </summary>
        public string MessageText1 { get; set; }
        ///<summary>
        /// The second message to describe the task (the sub-task).
        ///</summary>
        public string MessageText2 { get; set; }
        ///<summary>
        /// The third message to describe the task (the sub-sub-task).
        ///</summary>
        public string MessageText3 { get; set; }
        ///<summary>
        /// The fourth message to describe the task (the sub-sub-sub-task).
        ///</summary>
        public string MessageText4 { get; set; }
        /// <summary>
        /// The maximum bar value for the first level progress bar.
        /// </summary>
        public int Bar1Max { get; set; }
        /// <summary>
        /// The current position in the first progress bar.
        /// </summary>
        public int Bar1Current { get; set; }
        /// <summary>
        /// The maximum bar value.
        /// </summary>
        public int Bar2Max { get; set; }
        /// <summary>
        /// The current position in the second progress bar.
        /// </summary>
        public int Bar2Current { get; set; }
        /// <summary>
        /// The maximum bar value.
        /// </summary>
        public int Bar3Max { get; set; }
        /// <summary>
        /// The current position in the third progress bar.
        /// </summary>
        public int Bar3Current { get; set; }
        /// <summary>
        /// The maximum bar value.
        /// </summary>
        public int Bar4Max { get; set; }
        /// <summary>
        /// The current position in the fourth progress bar.
        /// </summary>
        public int Bar4Current { get; set; }
        /// <summary>
        /// Returns the number of errors in a completed progress message.
        /// </summary>
        public int ErrorCount
        {
            get
            {
                // A failed message with no recorded errors still reports one error. The stored
                // count stays 0 until something sets it.
                if (_errorCount == 0 && this.Failed)
                {
                    return 1;
                }
                else
                {
                    return _errorCount;
                }
            }
            set
            {
                _errorCount = value;
            }
        }
        /// <summary>
        /// Returns the number of warnings in a completed progress message.
        /// </summary>
        public int WarningCount { get; set; }
        /// <summary>
        /// Get the message text for the specified level, or returns string.Empty if the level is invalid.
        /// </summary>
        /// <param name="level"></param>
        /// <returns></returns>
        public string GetMessageText(int level)
        {
            string result = string.Empty;

            // Levels run from 1 to 4. Any other value returns an empty string instead of throwing.
            switch (level)
            {
                case 1:
                    result = this.MessageText1;
                    break;
                case 2:
                    result = this.MessageText2;
                    break;
                case 3:
                    result = this.MessageText3;
                    break;
                case 4:
                    result = this.MessageText4;
                    break;
            }
            return result;
        }
        /// <summary>
        /// Get the bar current value for the specified level, or 0 if the level is invalid.
        /// </summary>
        /// <param name="level"></param>
        /// <returns></returns>
        public int GetBarCurrent(int level)
        {
            int result = 0;

            // A level outside 1 to 4 returns 0.
            switch (level)
            {
                case 1:
                    result = this.Bar1Current;
                    break;
                case 2:
                    result = this.Bar2Current;
                    break;
                case 3:
                    result = this.Bar3Current;
                    break;
                case 4:
                    result = this.Bar4Current;
                    break;
            }
            return result;
        }
        /// <summary>
        /// Get the bar max value for the specified level, or 0 if the level is invalid.
        /// </summary>
        /// <param name="level"></param>
        /// <returns></returns>
        public int GetBarMax(int level)
        {
            int result = 0;

            // A level outside 1 to 4 returns 0.
            switch (level)
            {
                case 1:
                    result = this.Bar1Max;
                    break;
                case 2:
                    result = this.Bar2Max;
                    break;
                case 3:
                    result = this.Bar3Max;
                    break;
                case 4:
                    result = this.Bar4Max;
                    break;
            }
            return result;
        }
        /// <summary>
        /// Set the specified message for the specified level.
        /// </summary>
        /// <param name="level"></param>
        /// <param name="message"></param>
        public void SetMessageText(int level, string message)
        {
            // A level outside 1 to 4 is ignored without any error.
            switch (level)
            {
                case 1:
                    this.MessageText1 = message;
                    break;
                case 2:
                    this.MessageText2 = message;
                    break;
                case 3:
                    this.MessageText3 = message;
                    break;
                case 4:
                    this.MessageText4 = message;
                    break;
                default:
                    break;
            }
            return;
        }
        /// <summary>
        /// Set the bar current value for the specified level.
        /// </summary>
        /// <param name="level"></param>
        /// <param name="barCurrent"></param>
        public void SetBarCurrent(int level, int barCurrent)
        {
            switch (level)
            {
                case 1:
                    this.Bar1Current = barCurrent;
                    break;
                case 2:
                    this.Bar2Current = barCurrent;
                    break;
                case 3:
                    this.Bar3Current = barCurrent;
                    break;
                case 4:
                    this.Bar4Current = barCurrent;
                    break;
                default:
                    break;
            }
            return;
        }
        /// <summary>
        /// Set the bar max value for the specified level.
        /// </summary>
        /// <param name="level"></param>
        /// <param name="barMax"></param>
        public void SetBarMax(int level, int barMax)
        {
            switch (level)
            {
                case 1:
                    this.Bar1Max = barMax;
                    break;
                case 2:
                    this.Bar2Max = barMax;
                    break;
                case 3:
                    this.Bar3Max = barMax;
                    break;
                case 4:
                    this.Bar4Max = barMax;
                    break;
                default:
                    break;
            }
            return;
        }
        /// <summary>
        /// Sets the progress message at the level down from level (0-4). Set synchroniseStatus to true if the ongoing, success
        /// or error status should also be set.
        /// </summary>
        /// <param name="level"></param>
        /// <param name="message"></param>
        /// <param name="synchroniseStatus"></param>
        public void SetProgressMessage(int level, ProgressMessage message, bool synchroniseStatus)
        {
            // The source's levels start at 1 and are mapped onto this message's levels from the
            // given level down. For example, level 3 copies source levels 1 and 2 into levels 3
            // and 4, and source levels 3 and 4 are dropped. A level of 0 or below makes the loop
            // call level 0, which is ignored, and the source is then shifted one level down.
            for (int oneLevel = level; oneLevel <= 4; oneLevel++)
            {
                var messageLevel = oneLevel - level + 1;
                this.SetMessageText(oneLevel, message.GetMessageText(messageLevel));
                this.SetBarCurrent(oneLevel, message.GetBarCurrent(messageLevel));
                this.SetBarMax(oneLevel, message.GetBarMax(messageLevel));
            }

            if (synchroniseStatus)
            {
                this.Failed = message.Failed;
                this.Success = message.Success;
                this.Ongoing = message.Ongoing;
                // This copies the derived ErrorCount, so a failed source with no recorded errors
                // stores 1 here.
                this.ErrorCount = message.ErrorCount;
                this.WarningCount = message.WarningCount;
            }
            return;
        }
        /// <summary>
        /// Set status to failed.
        /// </summary>
        public void SetStatusToFailed()
        {
            // The three status flags are always set together, so exactly one of them is true after
            // any of these helpers. Setting the properties directly does not keep that rule.
            this.Failed = true;
            this.Success = false;
            this.Ongoing = false;
        }
        /// <summary>
        /// Set status to successful.
        /// </summary>
        public void SetStatusToSuccess()
        {
            this.Failed = false;
            this.Success = true;
            this.Ongoing = false;
        }
        /// <summary>
        /// Set status to in-progress.
        /// </summary>
        public void SetStatusToOngoing()
        {
            this.Failed = false;
            this.Success = false;
            this.Ongoing = true;
        }
        /// <summary>
        /// Resets the progress message and all the levels below it.
        /// </summary>
        /// <param name="level"></param>
        public void ResetMessage(int level)
        {
            // Level 1 clears all four levels. Levels above 4 clear nothing.
            for (int oneLevel = level; oneLevel <= 4; oneLevel++)
            {
                this.SetMessageText(oneLevel, string.Empty);
                this.SetBarCurrent(oneLevel, 0);
                this.SetBarMax(oneLevel, 0);
            }
        }
        /// <summary>
        /// Returns a loggable text version of this instance.
        /// </summary>
        /// <returns></returns>
        public override string AsLogText()
        {
            var sb = new StringBuilder(string.Empty);

            // Only status flags that are true are logged, so a message with none set produces no
            // status line.
            if (Ongoing)
            {
                sb.AppendLine(string.Format("Ongoing={0}", this.Ongoing));
            }
            if (Success)
            {
                sb.AppendLine(string.Format("Success={0}", this.Success));
            }
            if (Failed)
            {
                sb.AppendLine(string.Format("Failed={0}", this.Failed));
            }

            // A level is logged only when it has text. Bar values on a level with no text are left
            // out of the log.
            if (!string.IsNullOrEmpty(this.MessageText1))
            {
                sb.AppendLine(string.Format("Bar/MessageText1={0} of {1}/{2}", this.Bar1Current, this.Bar1Max, this.MessageText1));
            }
            if (!string.IsNullOrEmpty(this.MessageText2))
            {
                sb.AppendLine(string.Format("Bar/MessageText2={0} of {1}/{2}", this.Bar2Current, this.Bar2Max, this.MessageText2));
            }
            if (!string.IsNullOrEmpty(this.MessageText3))
            {
                sb.AppendLine(string.Format("Bar/MessageText3={0} of {1}/{2}", this.Bar3Current, this.Bar3Max, this.MessageText3));
            }
            if (!string.IsNullOrEmpty(this.MessageText4))
            {
                sb.AppendLine(string.Format("Bar/MessageText4={0} of {1}/{2}", this.Bar4Current, this.Bar4Max, this.MessageText4));
            }

            // Trim removes the trailing newline left by AppendLine. The result is empty when
            // nothing was logged.
            return sb.ToString().Trim();
        }
    }
}
