/*
 * Shows a small topmost wait dialog while a background worker reads or writes a device's dynamic
 * configuration, then closes the dialog and exposes the outcome. Each constructor that takes a
 * device stores its inputs in fields and starts one worker: ReadObject, SetElements or SetObject
 * on a new thread, or SetPhoneBook on the thread pool. The worker calls AppUtilities, leaves any
 * error code in m_error and a read result in m_dynObj, then closes the dialog through the private
 * Invoke. That Invoke blocks until OnShown has signalled m_shown. The phone book worker also
 * registers a thread-pool timeout that can end the wait early with error "909".
 */
#pragma warning disable 1591
using System;
using System.Drawing;
using System.Collections;
using System.Management;
using System.Security.Principal;
using System.Threading;
using System.ComponentModel;
using System.Windows.Forms;
using Toolkit.AppTools;
using Toolkit.DeviceEnumeration;
using Toolkit.EWS.Xml;
using Tools;
using Tools.Utilities;
using System.Collections.Specialized;
using System.Data;
using Toolkit.FrameworkTools;

namespace Toolkit.TeldeDex
{
    /// <summary>
    /// Summary description for Waiting.
    /// </summary>
    public class Waiting : RTLForm
    {
        /// <summary>
        /// Filled by ReadObject with the object read from the device, or set by a constructor to
        /// the object that SetObject writes.
        /// </summary>
        private object m_dynObj;
        /// <summary>
        /// Name/value pairs that SetElements sends to the device.
        /// </summary>
        private NameValueCollection m_dynElements;
        /// <summary>
        /// Error code left by the last worker step. It is null after a fully successful phone book
        /// write, "905" if SetPhoneBook threw, and "909" if its timeout fired.
        /// </summary>
        private string m_error;
        /// <summary>
        /// Page that the worker reads or writes. It comes from a constructor argument or from the
        /// device's "SetConfigURL" entry.
        /// </summary>
        private string m_pageName;
        private ClientDevice m_device;
        /// <summary>
        /// Rows whose "Dirty" flag marks them for SetPhoneBook to write to the device.
        /// </summary>
        private DataTable phoneBookTable;
        private CloseWindowCallback closeWindow;
        private SetErrorCallback setError;
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.PictureBox pctrWait;
        private RTLPanel pnlWhite;

        public Waiting()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Check for right to left language
            System.Globalization.CultureInfo cultureInfo = System.Threading.Thread.CurrentThread.CurrentUICulture;
            // Arabic and Hebrew UI cultures get a mirrored form and panel and a right-to-left
            // label.
            if (cultureInfo.TwoLetterISOLanguageName.Equals("ar") ||
                cultureInfo.TwoLetterISOLanguageName.Equals("he"))
            {
                Mirrored = true;
                pnlWhite.Mirrored = true;
                lblMessage.RightToLeft = RightToLeft.Yes;
            }

            // Delegates are built once so that worker threads can marshal CloseWindow and SetError
            // onto the UI thread.
            closeWindow = new CloseWindowCallback(CloseWindow);
            setError = new SetErrorCallback(SetError);
            m_dynObj = null;
            m_device = null;
            m_pageName = null;
            m_dynElements = null;
        }
        
        /// <summary>
        /// Starts no worker, so the caller must close the dialog, for example through InvokeClose.
        /// </summary>
        public Waiting(string title, string msg) : this()
        {
            Text = title;
            if ( msg != null )
            {
                lblMessage.Text = msg;
            }
            else
            {
                // A null message falls back to the localized "please wait" text from the global
                // string table. The same fallback appears in each constructor except the phone
                // book one.
                StringFactory strFact = (StringFactory) Preferences.GetValue("GlobalStrings");
                lblMessage.Text = strFact.GetString("res_err_please_wait");
            }
        }

        public Waiting(ClientDevice device, string title, string msg, string pageName) : this()
        {
            Text = title;
            if ( msg != null )
            {
                lblMessage.Text = msg;
            }
            else
            {
                StringFactory strFact = (StringFactory) Preferences.GetValue("GlobalStrings");
                lblMessage.Text = strFact.GetString("res_err_please_wait");
            }
            m_device = device;
            m_pageName = pageName;

            // The worker starts inside the constructor and ends by calling Invoke, which waits
            // until the window is shown.
            Thread t = new Thread( new ThreadStart(ReadObject) );
            t.Start();
        }

        /// <summary>
        /// Writes the given elements to the page named by the device's "SetConfigURL" entry.
        /// </summary>
        public Waiting(ClientDevice device, string title, string msg, NameValueCollection dynElements) : this()
        {
            Text = title;
            if ( msg != null )
            {
                lblMessage.Text = msg;
            }
            else
            {
                StringFactory strFact = (StringFactory) Preferences.GetValue("GlobalStrings");
                lblMessage.Text = strFact.GetString("res_err_please_wait");
            }
            m_device = device;
            m_pageName = (string) device["SetConfigURL"];
            m_dynElements = dynElements;

            Thread t = new Thread( new ThreadStart(SetElements) );
            t.Start();
        }

        public Waiting(ClientDevice device, string title, string msg, NameValueCollection dynElements, string pageName) : this()
        {
            Text = title;
            if ( msg != null )
            {
                lblMessage.Text = msg;
            }
            else
            {
                StringFactory strFact = (StringFactory) Preferences.GetValue("GlobalStrings");
                lblMessage.Text = strFact.GetString("res_err_please_wait");
            }
            m_device = device;
            m_pageName = pageName;
            m_dynElements = dynElements;

            Thread t = new Thread( new ThreadStart(SetElements) );
            t.Start();
        }

        /// <summary>
        /// Writes dynObject to the page named by the device's "SetConfigURL" entry. DynamicObject
        /// then returns that same reference.
        /// </summary>
        public Waiting(ClientDevice device, string title, string msg, object dynObject) : this()
        {
            Text = title;
            if ( msg != null )
            {
                lblMessage.Text = msg;
            }
            else
            {
                StringFactory strFact = (StringFactory) Preferences.GetValue("GlobalStrings");
                lblMessage.Text = strFact.GetString("res_err_please_wait");
            }
            m_device = device;
            m_pageName = (string) device["SetConfigURL"];
            m_dynObj = dynObject;

            Thread t = new Thread( new ThreadStart(SetObject) );
            t.Start();
        }

        public Waiting(ClientDevice device, string title, string msg, object dynObject, string pageName) : this()
        {
            Text = title;
            if ( msg != null )
            {
                lblMessage.Text = msg;
            }
            else
            {
                StringFactory strFact = (StringFactory) Preferences.GetValue("GlobalStrings");
                lblMessage.Text = strFact.GetString("res_err_please_wait");
            }
            m_device = device;
            m_pageName = pageName;
            m_dynObj = dynObject;
 
            Thread t = new Thread( new ThreadStart(SetObject) );
            t.Start();
        }
        
        /// <summary>
        /// Queues SetPhoneBook on the thread pool. Unlike the other constructors, a null msg is
        /// shown as is, with no fallback text.
        /// </summary>
        public Waiting(ClientDevice device, string title, string msg, DataTable table) : this()
        {
            ViewProcessor vp = (ViewProcessor) device["ViewProcessor"];
            StringFactory strFact = vp.StringFactory;
            Text = title;
            lblMessage.Text = msg;
            m_device = device;
            phoneBookTable = table;

            WaitCallback workItem = new WaitCallback(SetPhoneBook);
            ThreadPool.QueueUserWorkItem( workItem );
        }

        /// <summary>
        /// Manual reset, so once the dialog has been shown, every later Invoke passes through
        /// without waiting.
        /// </summary>
        private readonly ManualResetEvent m_shown = new ManualResetEvent(false);

        /// <summary>
        /// The work can end before the dialog is shown; closing it then would leave it open for
        /// good, so the work's calls into the dialog wait until it is shown.
        /// </summary>
        private new object Invoke(Delegate method)
        {
            // The worker thread blocks here until OnShown runs on the UI thread.
            m_shown.WaitOne();
            return base.Invoke(method);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Set after the base handler, so the form is already visible when a waiting worker is
            // released to close it.
            m_shown.Set();
        }

        /// <summary>
        /// Holds meaningful data only after the dialog has closed: the read result for ReadObject,
        /// or the caller's object for SetObject.
        /// </summary>
        public object DynamicObject
        {
            get{ return m_dynObj;}
        }

        /// <summary>
        /// Checked by the caller after the dialog closes. Null means the worker reported no error.
        /// </summary>
        public string LastError
        {
            get{ return m_error;}
        }

        /// <summary>
        /// Runs on the UI thread via Invoke. Worker threads must not call it directly.
        /// </summary>
        private void CloseWindow()
        {
            Close();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Waiting));
            this.lblMessage = new System.Windows.Forms.Label();
            this.pctrWait = new System.Windows.Forms.PictureBox();
            this.pnlWhite = new Toolkit.FrameworkTools.RTLPanel();
            ((System.ComponentModel.ISupportInitialize)(this.pctrWait)).BeginInit();
            this.pnlWhite.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            resources.ApplyResources(this.lblMessage, "lblMessage");
            this.lblMessage.Name = "lblMessage";
            // 
            // pctrWait
            // 
            resources.ApplyResources(this.pctrWait, "pctrWait");
            this.pctrWait.Name = "pctrWait";
            this.pctrWait.TabStop = false;
            // 
            // pnlWhite
            // 
            this.pnlWhite.BackColor = System.Drawing.Color.White;
            this.pnlWhite.Controls.Add(this.pctrWait);
            this.pnlWhite.Controls.Add(this.lblMessage);
            resources.ApplyResources(this.pnlWhite, "pnlWhite");
            this.pnlWhite.Name = "pnlWhite";
            // 
            // Waiting
            // 
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
            this.ControlBox = false;
            this.Controls.Add(this.pnlWhite);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Waiting";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.pctrWait)).EndInit();
            this.pnlWhite.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Called by the thread pool when the wait registered in RegisterForTimeout ends. The
        /// timedOut flag picks between a plain close and SetError.
        /// </summary>
        public void WaitTimeoutProc(object state, bool timedOut)
        {
            TaskInfo ti = (TaskInfo) state;
            // The registration repeats, because executeOnlyOnce is false, so it is unregistered on
            // the first callback.
            if ( ti.Handle != null )
            {
                ti.Handle.Unregister(null);
            }
            try
            {
                // Both branches close the dialog. Only the timeout branch also records error
                // "909".
                if ( timedOut == false )
                    Invoke( closeWindow );
                else
                    Invoke( setError );
            }
            catch (Exception ex)
            {
                // Errors from Invoke, for example when the form has already been disposed, are
                // only logged.
                DebugOutput.WriteLine("Waiting.WaitTimeoutProc invoke exception: {0}", (byte)1, ex.Message);
            }
        }

        /// <summary>
        /// Lets code outside the dialog close it, marshalled to the UI thread and delayed until the
        /// dialog is shown.
        /// </summary>
        public void InvokeClose()
        {
            try
            {
                Invoke( closeWindow );
            }
            catch (Exception ex)
            {
                DebugOutput.WriteLine("Waiting.InvokeClose invoke exception: {0}", (byte)1, ex.Message);
            }
        }

        /// <summary>
        /// Computes the wait in milliseconds as the larger of the device's "WaitTimeout" (30000 by
        /// default) and minSeconds * 1000. It then stores the registration in ti so the caller can
        /// unregister it.
        /// </summary>
        private void RegisterForTimeout( TaskInfo ti, int minSeconds )
        {
            ManualResetEvent mre = new ManualResetEvent(false);
            int timeout = 30000;
            minSeconds *= 1000;

            if ( m_device != null )
            {
                if ( m_device.Contains("WaitTimeout") )
                {
                    // The device value is cast straight to int, so it must already be stored in
                    // milliseconds as an int.
                    timeout = (int) m_device["WaitTimeout"];
                }
            }
            // For example, minSeconds 12 gives 12000, which is less than 30000, so 30000 is used.
            // minSeconds 45 gives 45000, which wins.
            timeout = minSeconds < timeout ? timeout : minSeconds;

            // Nothing in this class sets mre, so the callback fires when the timeout elapses, with
            // timedOut true.
            ti.Handle = ThreadPool.RegisterWaitForSingleObject(mre,
                new WaitOrTimerCallback(WaitTimeoutProc), ti, timeout, false);
        }

        private delegate void CloseWindowCallback();
        private delegate void SetErrorCallback();

        /// <summary>
        /// Runs on the UI thread. It records the timeout code before closing so that LastError
        /// reports it.
        /// </summary>
        private void SetError()
        {
            m_error = "909";
            CloseWindow();
        }

        /// <summary>
        /// Writes each dirty row of phoneBookTable to the device, with groups first and then single
        /// entries. It stops at the first error, and it clears the Dirty flags only when every
        /// write succeeded.
        /// </summary>
        private void SetPhoneBook(object obj)
        {
            TaskInfo ti = new TaskInfo();
            try
            {
                ti.OtherInfo = "Set Phone Book";
                ArrayList groups = new ArrayList();
                ArrayList singles = new ArrayList();
                ArrayList queuedRows = new ArrayList();
                // Only rows with Dirty true are sent. Clean rows are skipped and left untouched.
                foreach (DataRow row in phoneBookTable.Rows)
                {
                    if ((bool)row["Dirty"])
                    {
                        SpeedDialEntryDefinitions entry = new SpeedDialEntryDefinitions();
                        string id = (string) row["EntryID"];
                        string name = string.Empty;
                        string num = string.Empty;

                        // The ID must parse as an sbyte (-128 to 127). Any other text throws,
                        // which the catch below turns into error "905".
                        entry.EntryID = sbyte.Parse(id);
                        if (row["Name"] != System.DBNull.Value)
                        {
                            // A DBNull name is sent as an empty string.
                            name = (string)row["Name"];
                        }

                        // A single entry carries a fax number and no group list. A group carries
                        // its GroupEntries string and an empty fax number.
                        if ( ! (bool)row["IsGroup"] )
                        {
                            if (row["FaxNumber"] != System.DBNull.Value)
                            {
                                num = (string)row["FaxNumber"];
                            }
                            entry.Name = name;
                            entry.FaxNumber = num;
                            entry.GroupEntries = null;
                            singles.Add(entry);
                            // The row is marked clean only after every device write has
                            // succeeded.
                            queuedRows.Add(row);
                        }
                        else
                        {
                            entry.Name = name;
                            entry.FaxNumber = string.Empty;
                            // Unlike Name and FaxNumber, GroupEntries has no DBNull check, so a
                            // group row needs a value there.
                            entry.GroupEntries = (string) row["GroupEntries"];
                            groups.Add(entry);
                            queuedRows.Add(row);
                        }
                    }
                }

                // Register for a timeout
                RegisterForTimeout(ti, (groups.Count + singles.Count)*3);

                // The timeout registered just above allows three seconds per dirty entry, so 20
                // entries give 60 s instead of the 30 s default. m_error is reset because each
                // write below reports through it.
                m_error = null;
                if (groups.Count > 0)
                {
                    foreach (SpeedDialEntryDefinitions entry in groups)
                    {
                        NameValueCollection nvc = new NameValueCollection();
                        nvc["EntryID"] = entry.EntryID.ToString();
                        nvc["Name"] = entry.Name.ToString();
                        nvc["Group"] = "1";
                        nvc["GroupEntries"] = entry.GroupEntries.ToString();
                        AppUtilities.SetDynamicElements(m_device, nvc, out m_error);

                        if (m_error != null)
                        {
                            break;
                        }
                    }
                }
                // Singles are skipped entirely if any group write failed.
                if (m_error == null && singles.Count > 0)
                {
                    foreach (SpeedDialEntryDefinitions entry in singles)
                    {
                        NameValueCollection nvc = new NameValueCollection();                    
                        nvc["EntryID"] = entry.EntryID.ToString();
                        nvc["Name"] = entry.Name.ToString();
                        nvc["Group"] = "0";
                        nvc["FaxNumber"] = entry.FaxNumber.ToString();
                        AppUtilities.SetDynamicElements(m_device, nvc, out m_error);
                        
                        if (m_error != null)
                        {
                            break;
                        }
                    }
                
                }

                // If any write failed, all queued rows stay dirty, including ones already written.
                // A later run sends them again.
                if (m_error == null)
                {
                    foreach (DataRow row in queuedRows)
                    {
                        row["Dirty"] = false;
                    }
                }
            }
            catch ( Exception ex )
            {
                DebugOutput.WriteLine("Waiting.SetPhoneBook exception: {0}", (byte)1, ex.Message);
                // Any exception, such as a bad EntryID or a missing column, is reported as "905".
                m_error = "905";
            }
            finally
            {
                // Unregistered in finally so the timeout cannot fire after the work has ended,
                // whether the work succeeded or failed.
                if ( ti.Handle != null )
                {
                    ti.Handle.Unregister(null);
                }
            }
            try
            {
                // Closes the dialog after the work, even on error. The caller reads LastError
                // afterwards.
                Invoke( closeWindow );
            }
            catch (Exception ex)
            {
                DebugOutput.WriteLine("Waiting.SetPhoneBook invoke exception: {0}", (byte)1, ex.Message);
            }
        }

        /// <summary>
        /// Passed as the wait state so that WaitTimeoutProc and SetPhoneBook can both reach the
        /// same registration handle.
        /// </summary>
        public class TaskInfo
        {
            /// <summary>
            /// Null until RegisterForTimeout stores the registration.
            /// </summary>
            public RegisteredWaitHandle Handle;
            public string OtherInfo;
            public TaskInfo()
            {
                Handle = null;
                OtherInfo = "default";
            }
        }

        private void ReadObject()
        {
            // Runs on the worker thread before the dialog is necessarily shown. The result is read
            // only after the dialog closes.
            m_dynObj = AppUtilities.GetDynamicObject(m_device, m_pageName, out m_error);
            try
            {
                Invoke( closeWindow );
            }
            catch (Exception ex)
            {
                DebugOutput.WriteLine("Waiting.ReadObject invoke exception: {0}", (byte)1, ex.Message);
            }
        }

        private void SetObject()
        {
            // The true argument is passed through to AppUtilities unchanged.
            AppUtilities.SetDynamicXMLElements(m_device, m_dynObj, m_pageName, true, out m_error);
            try
            {
                Invoke( closeWindow );
            }
            catch (Exception ex)
            {
                DebugOutput.WriteLine("Waiting.SetObject invoke exception: {0}", (byte)1, ex.Message);
            }
        }

        private void SetElements()
        {
            // Reads the elements and page set by the constructor. The error is then available
            // through LastError once the dialog closes.
            AppUtilities.SetDynamicElements(m_device, m_dynElements, m_pageName, out m_error);
            try
            {
                Invoke( closeWindow );
            }
            catch (Exception ex)
            {
                DebugOutput.WriteLine("Waiting.SetElements invoke exception: {0}", (byte)1, ex.Message);
            }
        }
    }
}
#pragma warning restore 1591
