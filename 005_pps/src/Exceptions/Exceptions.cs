/*
 * Defines an application exception that carries its own display settings and can report itself to
 * the user. Callers set Parameters, Buttons, Icon and AddToEventLog after construction and then
 * call ShowException. ShowException formats the text through Message, may write it with the full
 * exception text to the Windows application event log, and shows a possibly shortened copy in a
 * message box. The two luminaire exceptions only switch the event log write off.
 */
using System;
using System.Windows.Forms;

namespace pps.Exceptions
{
    /// <summary>
    /// Base class for CPPS exceptions
    /// </summary>
    class CPPSException : System.ApplicationException
    {
        /// <summary>
        /// The maximum length of the message part to be shown
        /// </summary>
        const int MAXLENGTHOFMESSAGE = 2000;

        /// <summary>
        /// Format arguments for the message text; while null, Message returns the base text
        /// unchanged.
        /// </summary>
        private string[] ivParameters;
        private MessageBoxButtons ivButtons;
        private MessageBoxIcon ivIcon;
        private bool ivAddToEventLog;

        /// <summary>
        /// Constructor. Calls the base class constructor.
        /// </summary>
        public CPPSException(string aMessage)
            : base(aMessage)
        {
            // The defaults give an OK-only error box that is also logged.
            ivParameters = null;
            ivButtons = MessageBoxButtons.OK;
            ivIcon = MessageBoxIcon.Error;
            ivAddToEventLog = true;
        }

        public CPPSException(string aMessage, Exception aException)
            : base(aMessage, aException)
        {
            ivParameters = null;
            ivButtons = MessageBoxButtons.OK;
            ivIcon = MessageBoxIcon.Error;
            ivAddToEventLog = true;          
        }

        #region Properties

        public string[] Parameters
        {
            set
            {
                ivParameters = value;
            }
        }

        public MessageBoxButtons Buttons
        {
            set
            {
                ivButtons = value;
            }
        }

        public MessageBoxIcon Icon
        {
            set
            {
                ivIcon = value;
            }
        }

        public bool AddToEventLog
        {
            set
            {
                ivAddToEventLog = value;
            }
        }
        #endregion

        /// <summary>
        /// Shows a message box containing something like "[title]\r\n\r\n Details:\r\n [exception]". If [title] is too long, it will
        /// be cut off
        /// </summary>
        public void ShowException()
        {
            string lMessage = this.Message;
            string lCaption = "Luminaire Selection";
            // The caption doubles as the event log source name, so a localized caption also
            // changes the source that is used.
            if (CPPS.ErrStrings != null)
            {
                //string interface errors resource:
                lCaption = CPPS.ErrStrings[CErrors.ERR_5_MESSAGEBOX_CAPTION];    //message box caption
            }
            if (ivAddToEventLog)
            {
                try
                {
                    // The logged text adds ToString, which includes the exception type, the stack
                    // trace and any inner exception.
                    string MessageWithDetails = lMessage + "\r\n\r\nDetails:\r\n" + this.ToString();

                    // Creating a source can throw, for example without enough rights, and any
                    // failure here is caught so that the message box still appears.
                    if (!System.Diagnostics.EventLog.SourceExists(lCaption))
                    {
                        System.Diagnostics.EventLog.CreateEventSource(lCaption, "application");
                    }

                    System.Diagnostics.EventLogEntryType type = System.Diagnostics.EventLogEntryType.Error;
                    // Warning and Information icons map to the matching entry types. Exclamation
                    // and Asterisk share those enum values and map the same way, and every other
                    // icon is logged as Error.
                    if (ivIcon == MessageBoxIcon.Warning)
                    {
                        type = System.Diagnostics.EventLogEntryType.Warning;
                    }
                    else if (ivIcon == MessageBoxIcon.Information)
                    {
                        type = System.Diagnostics.EventLogEntryType.Information;
                    }

                    System.Diagnostics.EventLog.WriteEntry(lCaption, MessageWithDetails, type);

                }
                catch (Exception)
                {
                    //Suppres all error messages
                }
            }
            // Only the box text is cut: a 2500-character message becomes its first 2000 characters
            // plus "...", 2003 in all, while the log keeps the full text.
            if (lMessage.Length > MAXLENGTHOFMESSAGE)
            {
                lMessage = lMessage.Substring(0, MAXLENGTHOFMESSAGE);
                lMessage += "...";
            }
            MessageBox.Show(lMessage, lCaption, ivButtons, ivIcon);
        }
        /// <summary>
        /// When the exception message contains parameterized strings, returns parameterized messages
        /// otherwise returns base.Message
        /// </summary>
        override public string Message
        {
            get
            {
                string lMessage = base.Message;
                if (ivParameters != null)
                {
                    // The string array is passed as the params argument, so {0} takes its first
                    // element; a placeholder past the array's end, or braces that don't parse,
                    // throw FormatException.
                    lMessage = string.Format(base.Message, ivParameters);
                }
                return lMessage;
            }
        }
    }

    class CLuminaireFileReadException : CPPSException
    {
        public CLuminaireFileReadException(string aMessage)
            :base(aMessage)
        {
            // Errors of this kind are shown in a message box but not written to the event log.
            this.AddToEventLog = false;
        }

        public CLuminaireFileReadException(string aMessage, Exception aException)
            :base(aMessage, aException)
        {
            this.AddToEventLog = false;
        }

    }

    class CLuminaireNotValidException : CPPSException
    {
        public CLuminaireNotValidException(string aMessage)
            : base(aMessage)
        {
            this.AddToEventLog = false;
        }

        public CLuminaireNotValidException(string aMessage, Exception aException)
            : base(aMessage, aException)
        {
            this.AddToEventLog = false;
        }
    }
}
