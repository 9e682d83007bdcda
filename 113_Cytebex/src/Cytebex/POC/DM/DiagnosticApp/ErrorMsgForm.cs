/*
 * Drives the diagnostic window. Each Start button begins polling the database once a second
 * through NotificationProcessor and appends any new text to the matching panel. StartGetData
 * creates a System.Timers.Timer whose Elapsed handler runs on a thread-pool thread, so each
 * handler re-posts itself to the UI thread with BeginInvoke before it touches the rich text boxes.
 * Clear buttons only empty a panel and leave the read position kept in NotificationProcessor
 * unchanged, so cleared entries do not come back.
 */
using System;
using System.Windows.Forms;


namespace Cytebex.POC.DM.DiagnosticApp
{
    /// <summary>
    /// Selects which poll StartGetData starts: ExceptionType reads exceptions and TraceLogType
    /// reads the audit trail.
    /// </summary>
    public enum MessageType
    {
        ExceptionType = 0, TraceLogType
    }
    public partial class ErrorMsgForm : Form
    {
        /// <summary>
        /// StartGetData overwrites this with each new timer and does not stop the one it held
        /// before.
        /// </summary>
        private System.Timers.Timer _Timer;
        private int count = 0;

        public ErrorMsgForm()
        {
            InitializeComponent();
        }
        public void SetErrorMsg(string msg)
        {
            Console.WriteLine(msg);
        }

        public void StartGetData(MessageType messageType)
        {
            // The interval is in milliseconds, so 1000 means one tick per second.
            Int32 intervalSecond = 1000;
            switch (messageType)
            {
                case MessageType.ExceptionType:
                    {
                        _Timer = new System.Timers.Timer(intervalSecond);
                        _Timer.Elapsed += new System.Timers.ElapsedEventHandler(QueryErrorData);
                        _Timer.Enabled = true;
                        break;
                    }
                case MessageType.TraceLogType:
                    {
                        _Timer = new System.Timers.Timer(intervalSecond);
                        _Timer.Elapsed += new System.Timers.ElapsedEventHandler(QueryTraceLog);
                        _Timer.Enabled = true;
                        break;
                    }
                default: break;

            }
        }

        ///
        /// Triggers new trace log data if any is present
        ///
        private void QueryTraceLog(Object sender, System.Timers.ElapsedEventArgs e)
        {
            count++;

            // The handler is re-queued on the UI thread and returns at once, so the panel code
            // below runs only on the UI thread.
            if (this.InvokeRequired)
            {
                System.Timers.ElapsedEventHandler dql = QueryTraceLog;

                object[] args = { sender, e };
                this.BeginInvoke(dql, args);
                return;
            }

            // Empty text, returned when nothing new arrived or the query failed, leaves the panel
            // untouched.
            string errorText = NotificationProcessor.GetTraceLogIncData();
            if (string.IsNullOrEmpty(errorText))
                return;
            this.richTxtLog.AppendText(errorText);
            // Moving the caret to the end and scrolling to it keeps the newest entries in view.
            this.richTxtLog.SelectionStart = this.richTxtLog.Text.Length;
            this.richTxtLog.ScrollToCaret();
            this.richTxtLog.Refresh();
        }

        ///
        /// Triggers new Error Data if any is present
        ///
        private void QueryErrorData(Object sender, System.Timers.ElapsedEventArgs e)
        {
            count++;

            if (this.InvokeRequired)
            {
                System.Timers.ElapsedEventHandler dql = QueryErrorData;

                object[] args = { sender, e };
                this.BeginInvoke(dql, args);
                return;
            }

            string errorText = NotificationProcessor.GetErrorIncData();
            if (string.IsNullOrEmpty(errorText))
                return;
            string ErrorMsg = errorText;
            if (string.IsNullOrEmpty(ErrorMsg))
                return;
            this.richTxtError.AppendText(ErrorMsg);
            this.richTxtError.SelectionStart = this.richTxtError.Text.Length;
            this.richTxtError.ScrollToCaret();
            this.richTxtError.Refresh();
        }

        private void button1_Click(object sender, EventArgs e)
        {

        }

        private void Start_Click(object sender, EventArgs e)
        {
            this.StartGetData(MessageType.ExceptionType);
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            this.richTxtError.Clear();
        }

        private void btnLogView_Click(object sender, EventArgs e)
        {
            this.StartGetData(MessageType.TraceLogType);
        }

        private void buttonClearLog_Click(object sender, EventArgs e)
        {
            this.richTxtLog.Clear();
        }  

    }
}
