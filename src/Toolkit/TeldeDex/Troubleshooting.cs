/*
 * Builds a printer troubleshooting page as a Windows Forms user control bound to one ClientDevice.
 * The device constructor reads flags from the device's ViewProcessor value list to decide which
 * panels stay in mainPanel. It mirrors the layout for Arabic and Hebrew UI cultures and fills
 * every label from the StringFactory. Button handlers either send the device a page or command
 * request through InternalRequest and report the result with checkForError, or open host files
 * (help topics, PDF guides, executables) found under the product path or through the registry.
 * PrintPage prints mainPanel through printForm.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using Microsoft.Win32;

using Toolkit.EWS;
using Toolkit.EWS.Xml;
using Toolkit.EWS.Xml.Static;
using Toolkit.ErrorHandling;
using Toolkit.DeviceEnumeration;
using Toolkit.FrameworkTools;
using Toolkit.FrameworkUI;
using Toolkit.AppTools;

using Tools.Utilities;
using Tools.Enumeration;

namespace Toolkit.TeldeDex
{
    /// <summary>
    /// Troubleshooting form.
    /// </summary>
    public class Troubleshooting : UserControl, IPrintablePage
    {
        /// <summary>
        /// String source taken from the device's ViewProcessor; every label, caption and message
        /// box text comes from it.
        /// </summary>
        private StringFactory _resourceMgr;
        /// <summary>
        /// Device every request and file path is resolved against; it is only set by the device
        /// constructor.
        /// </summary>
        private ClientDevice _theDevice;
        /// <summary>
        /// Set during construction when the PQ panel is shown but the view does not ask for a
        /// sensor test page; PrintPQPage reads it to decide whether to send the extra PJL job.
        /// </summary>
        private bool _SendSensorTestPagePJL;
        /// <summary>
        /// Its Document is printForm, so the printer chosen in this dialog is the one printForm
        /// prints to.
        /// </summary>
        private System.Windows.Forms.PrintDialog printDialog;
        /// <summary>
        /// Prints mainPanel as its body, so panels removed from mainPanel during construction are
        /// also missing from the printout.
        /// </summary>
        private TMGDevelopment.Windows.Forms.PrintForm printForm;
        /// <summary>
        /// Holds the five section panels; ConfigurePanels removes the sections the device does not
        /// support.
        /// </summary>
        private Toolkit.FrameworkTools.RTLPanel mainPanel;
        private Toolkit.FrameworkTools.OOVButton btnTroubleshooting;
        private System.Windows.Forms.Label lblTroubleshootingMsg;
        private Toolkit.FrameworkTools.RTLPanel panelPqTroubleshooting;
        private System.Windows.Forms.Label lblPqTroubleshootingMsg;
        private Toolkit.FrameworkTools.OOVButton btnPqPrintPage;
        private Toolkit.FrameworkTools.RTLPanel panelCleaningPage;
        private Toolkit.FrameworkTools.OOVButton btnCleaningPagePrintPage;
        private Toolkit.FrameworkTools.OOVButton btnCleaningPageClean;
        private System.Windows.Forms.Label lblPqTroubleshooting;
        private System.Windows.Forms.Label lblCleaningPage;
        private Toolkit.FrameworkTools.RTLPanel panelTroubleshoot;
        private System.Windows.Forms.Label lblTroubleshootingTitle;
        private Toolkit.FrameworkTools.RTLPanel panelCleaningPageDescr;
        private Toolkit.FrameworkTools.RTLPanel panelCleaningPageInstructions;
        private Toolkit.FrameworkTools.RTLPanel panelCleaningPageButtons;
        private System.Windows.Forms.Label lblCleaningPageStep3;
        private System.Windows.Forms.Label lblCleaningPageStep2;
        private System.Windows.Forms.Label lblCleaningPageStep1;
        private System.Windows.Forms.Label lblCleaningPageDescr;
        private System.Windows.Forms.Label lblColorMatchMsg;
        private Toolkit.FrameworkTools.OOVButton btnBasicColors;
        private Toolkit.FrameworkTools.OOVButton btnCustomColors;
        private System.Windows.Forms.Label lblMyLogo;
        private Toolkit.FrameworkTools.OOVButton btnMyLogo;
        private Toolkit.FrameworkTools.RTLPanel panelCleaningMode;
        private System.Windows.Forms.Label lblCleaningMode;
        private Toolkit.FrameworkTools.OOVButton btnCleaningModeStart;
        private System.Windows.Forms.Label lblCleaningModeNote;
        private System.Windows.Forms.Label lblBeginCleaningMode;
        private Toolkit.FrameworkTools.RTLPanel panelCalibrateNow;
        private System.Windows.Forms.Label lblCalibrateNow;
        private Toolkit.FrameworkTools.OOVButton btnCalibrateNow;
        private System.Windows.Forms.Label lblCalibrateNowMsg;
        private System.Windows.Forms.Label lblPqTroubleshootingTutorialMsg;
        private Toolkit.FrameworkTools.OOVButton btnPqTroubleshootingTutorial;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Constructor
        /// </summary>
        public Troubleshooting()
        {
            // Only builds the designer controls and leaves the device and string factory unset;
            // the device constructor chains here first so every control exists before it is
            // mirrored, configured or labelled.
            InitializeComponent();
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="device"></param>
        public Troubleshooting(ClientDevice device)
            : this()
        {
            _theDevice = device;
            // The device's indexer returns the ViewProcessor by name; its ValueList supplies the
            // Show flags used by ConfigurePanels and the file names used by the custom colors and
            // tutorial buttons.
            ViewProcessor viewController = (ViewProcessor)device["ViewProcessor"];
            _resourceMgr = viewController.StringFactory;
            // Must be reset before ConfigurePanels runs, because ConfigurePanels may switch it on;
            // running this line later would discard that setting.
            _SendSensorTestPagePJL = false;

            // Only the two-letter language is compared, so every Arabic or Hebrew culture (for
            // example ar-SA or he-IL) gets the mirrored layout, and all other cultures keep the
            // designer's left-to-right layout.
            CultureInfo ci = Thread.CurrentThread.CurrentUICulture;
            if ((ci.TwoLetterISOLanguageName.Equals("ar")) || (ci.TwoLetterISOLanguageName.Equals("he")))
            {
                // Panels mirror their child positions, while the labels and buttons below only
                // reverse their own text direction; both are needed for a full right-to-left page.
                mainPanel.Mirrored = true;
                panelCalibrateNow.Mirrored = true;
                panelCleaningMode.Mirrored = true;
                panelCleaningPage.Mirrored = true;
                panelCleaningPageButtons.Mirrored = true;
                panelCleaningPageDescr.Mirrored = true;
                panelCleaningPageInstructions.Mirrored = true;
                panelPqTroubleshooting.Mirrored = true;
                panelTroubleshoot.Mirrored = true;

                lblBeginCleaningMode.RightToLeft = RightToLeft.Yes;
                lblCalibrateNow.RightToLeft = RightToLeft.Yes;
                lblCalibrateNowMsg.RightToLeft = RightToLeft.Yes;
                lblCleaningMode.RightToLeft = RightToLeft.Yes;
                lblCleaningModeNote.RightToLeft = RightToLeft.Yes;
                lblCleaningPage.RightToLeft = RightToLeft.Yes;
                lblCleaningPageDescr.RightToLeft = RightToLeft.Yes;
                lblCleaningPageStep1.RightToLeft = RightToLeft.Yes;
                lblCleaningPageStep2.RightToLeft = RightToLeft.Yes;
                lblCleaningPageStep3.RightToLeft = RightToLeft.Yes;
                lblColorMatchMsg.RightToLeft = RightToLeft.Yes;
                lblMyLogo.RightToLeft = RightToLeft.Yes;
                lblPqTroubleshooting.RightToLeft = RightToLeft.Yes;
                lblPqTroubleshootingMsg.RightToLeft = RightToLeft.Yes;
                lblPqTroubleshootingTutorialMsg.RightToLeft = RightToLeft.Yes;
                lblTroubleshootingMsg.RightToLeft = RightToLeft.Yes;
                lblTroubleshootingTitle.RightToLeft = RightToLeft.Yes;

                btnBasicColors.RightToLeft = RightToLeft.Yes;
                btnCalibrateNow.RightToLeft = RightToLeft.Yes;
                btnCleaningModeStart.RightToLeft = RightToLeft.Yes;
                btnCleaningPageClean.RightToLeft = RightToLeft.Yes;
                btnCleaningPagePrintPage.RightToLeft = RightToLeft.Yes;
                btnCustomColors.RightToLeft = RightToLeft.Yes;
                btnMyLogo.RightToLeft = RightToLeft.Yes;
                btnPqPrintPage.RightToLeft = RightToLeft.Yes;
                btnPqTroubleshootingTutorial.RightToLeft = RightToLeft.Yes;
                btnTroubleshooting.RightToLeft = RightToLeft.Yes;
            }

            // Runs before WriteStrings; it removes panels and sets lblCleaningPageDescr, which
            // WriteStrings never overwrites, so the two steps do not conflict.
            ConfigurePanels(viewController, _resourceMgr);

            // build the strings.
            WriteStrings(_resourceMgr);
        }

        /// <summary>
        /// Sets the text members with strings from the string manager.
        /// </summary>
        /// <param name="resourceMgr"></param>
        private void WriteStrings(StringFactory resourceMgr)
        {
            // Texts are still assigned to controls that ConfigurePanels removed; those controls
            // stay alive but are not displayed.
            btnTroubleshooting.Text = resourceMgr.GetString("res_cat_troubleshooting_title");
            btnTroubleshooting.AccessibleName = resourceMgr.GetString("res_cat_troubleshooting_title");
            lblTroubleshootingTitle.Text = resourceMgr.GetString("res_troubleshooting_title");
            lblTroubleshootingTitle.AccessibleName = resourceMgr.GetString("res_troubleshooting_title");
            lblTroubleshootingMsg.Text = resourceMgr.GetString("res_troubleshooting_msg");
            lblTroubleshootingMsg.AccessibleName = resourceMgr.GetString("res_troubleshooting_msg");
            
            lblPqTroubleshooting.Text = resourceMgr.GetString("res_pq_troub_title");
            lblPqTroubleshootingTutorialMsg.Text = resourceMgr.GetString("res_pq_tutorial_desc");
            lblPqTroubleshootingMsg.Text = resourceMgr.GetString("res_pq_troub_descr");
            btnPqTroubleshootingTutorial.Text = resourceMgr.GetString("res_pq_tutorial");
            btnPqPrintPage.Text = resourceMgr.GetString("res_pq_print");
            
            lblColorMatchMsg.Text = resourceMgr.GetString("res_color_match_descr");
            btnBasicColors.Text = resourceMgr.GetString("res_basic_colors");
            btnCustomColors.Text = resourceMgr.GetString("res_custom_colors");

            lblMyLogo.Text = resourceMgr.GetString("res_mylogo_descr");
            btnMyLogo.Text = resourceMgr.GetString("res_mylogo");

            lblCleaningPage.Text = resourceMgr.GetString("res_Cleaning_Page");
            lblCleaningPageStep1.Text = resourceMgr.GetString("res_clean_pg_step1");
            lblCleaningPageStep2.Text = resourceMgr.GetString("res_clean_pg_step2b");
            lblCleaningPageStep3.Text = resourceMgr.GetString("res_clean_pg_step3c");
            btnCleaningPagePrintPage.Text = resourceMgr.GetString("res_ts_pr_page");
            btnCleaningPageClean.Text = resourceMgr.GetString("res_clean_pg_clean");

            // Uses the field rather than the parameter; from the constructor both are the same
            // StringFactory.
            lblCleaningMode.Text = _resourceMgr.GetString("res_Cleaning_Mode");
            lblCleaningMode.AccessibleName = _resourceMgr.GetString("res_Cleaning_Mode");
            lblBeginCleaningMode.Text = _resourceMgr.GetString("res_Beg_Clean_Mode");
            lblBeginCleaningMode.AccessibleName = _resourceMgr.GetString("res_Beg_Clean_Mode");
            btnCleaningModeStart.Text = _resourceMgr.GetString("res_Start");
            btnCleaningModeStart.AccessibleName = _resourceMgr.GetString("res_Start");
            lblCleaningModeNote.Text = _resourceMgr.GetString("res_Clean_Mode_note");
            lblCleaningModeNote.AccessibleName = _resourceMgr.GetString("res_Clean_Mode_note");

            lblCalibrateNow.Text = _resourceMgr.GetString("res_calibration");
            lblCalibrateNow.AccessibleName = _resourceMgr.GetString("res_calibration");
            lblCalibrateNowMsg.Text = _resourceMgr.GetString("res_cal_printer");
            lblCalibrateNowMsg.AccessibleName = _resourceMgr.GetString("res_cal_printer");
            btnCalibrateNow.Text = _resourceMgr.GetString("res_Calibrate_Now");
            // The accessible name comes from its own key, separate from the visible button text.
            btnCalibrateNow.AccessibleName = _resourceMgr.GetString("res_Calibrate_Now_508");
        }

        /// <summary>
        /// Decides which sections stay visible from the ViewProcessor flags. A panel is removed
        /// when its flag is absent or false. Cleaning Page can also be narrowed to the clean button
        /// alone, and the My Logo row is dropped when its registry entry is absent.
        /// </summary>
        private void ConfigurePanels(ViewProcessor view, StringFactory resourceMgr)
        {
            // configure the visiblity of the Print Quality Troubleshooting panel.
            if (!view.ValueList.Contains("ShowPQTroubleshooting") || !(bool)view.ValueList["ShowPQTroubleshooting"])
            {
                // When the PQ panel is removed, the sensor test flag keeps its false value, so
                // PrintPQPage never sends the PJL job for this device.
                mainPanel.Controls.Remove(panelPqTroubleshooting);
            }
            else
            {
                // An absent SendSensorTestPage entry counts the same as false: both turn on the
                // extra PJL job.
                if ((view.ValueList.Contains("SendSensorTestPage") == false) ||
                    (((Boolean)view.ValueList["SendSensorTestPage"]) == false))
                { _SendSensorTestPagePJL = true; }
            }

            // configure the visiblity of the Cleaning Page panel.
            if (!view.ValueList.Contains("ShowCleaningPage"))
            {
                // Absent flag removes the panel; a present flag is handled below, where true keeps
                // it and false removes it.
                mainPanel.Controls.Remove(panelCleaningPage);
            }
            else
            {
                if (view.ValueList.Contains("ShowCleaningPage"))
                {
                    if ((bool)view.ValueList["ShowCleaningPage"])
                    {
                        // Without a ShowCleaningOnly entry, the full description and the
                        // three-step instructions are shown.
                        if (!view.ValueList.Contains("ShowCleaningOnly"))
                        {                      
                            lblCleaningPageDescr.Text = resourceMgr.GetString("res_clean_pg_descr");
                        }
                        else
                        {                            
                            if ((bool)view.ValueList["ShowCleaningOnly"])
                            {
                                lblCleaningPageDescr.Text = _resourceMgr.GetString("res_clean_pg_descr2");
                                // Cleaning-only mode drops the instructions and the print button
                                // so that only the clean action remains.
                                panelCleaningPage.Controls.Remove(panelCleaningPageInstructions);
                                panelCleaningPageButtons.Controls.Remove(btnCleaningPagePrintPage);
                                // Keeps the clean button's vertical position and sets its x
                                // coordinate to 56 inside the buttons panel, since its neighbour
                                // is gone.
                                Point point = new Point(56, btnCleaningPageClean.Location.Y);                               
                                btnCleaningPageClean.Location = point;
                            }
                            else
                            {                                
                                lblCleaningPageDescr.Text = resourceMgr.GetString("res_clean_pg_descr");
                            }
                        }
                    }
                    else
                    {
                        mainPanel.Controls.Remove(panelCleaningPage);
                    }
                }
            }

            // configure the visiblity of the Cleaning Mode panel.
            if (!view.ValueList.Contains("ShowCleaningMode"))
            {
                mainPanel.Controls.Remove(panelCleaningMode);
            }
            else
            {
                if (view.ValueList.Contains("ShowCleaningMode"))
                {
                    // Same rule as Calibrate Now below: absent or false removes the panel, only
                    // true keeps it.
                    if (!(bool)view.ValueList["ShowCleaningMode"])
                    {
                        mainPanel.Controls.Remove(panelCleaningMode);
                    }

                }
            }

            // configure the visiblity of the Calibrate Now panel.
            if (!view.ValueList.Contains("ShowCalibrateNow"))
            {
                mainPanel.Controls.Remove(panelCalibrateNow);
            }
            else
            {
                if (view.ValueList.Contains("ShowCalibrateNow"))
                {
                    if (!(bool)view.ValueList["ShowCalibrateNow"])
                    {
                        mainPanel.Controls.Remove(panelCalibrateNow);
                    }

                }
            }

            // configure the visiblity of the My Logo link
            String strKeyDir;
            String strKeyName;

            try
            {
                // Registry.GetValue returns null when the key does not exist and the supplied
                // String.Empty when the key exists but the value does not. A non-string value
                // makes the cast throw, and the catch turns that into null too.
                strKeyDir = (String)Microsoft.Win32.Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\MellaDor\\BCM", "ProgramDir", String.Empty);
                strKeyName = (String)Microsoft.Win32.Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\MellaDor\\BCM", "ProgramName", String.Empty);
            }
            catch
            {
                strKeyDir = null;
                strKeyName = null;
            }

            // The My Logo row is hidden only when both values are null, that is, when the key is
            // missing or reading it failed; an existing key with empty values keeps the row.
            if ((strKeyDir == null) && (strKeyName == null))
            {
                // The panel shrinks by each control's height before that control is removed, so
                // the sections below it close the gap.
                panelPqTroubleshooting.Height = panelPqTroubleshooting.Height - lblMyLogo.Height;
                panelPqTroubleshooting.Controls.Remove(lblMyLogo);
                panelPqTroubleshooting.Height = panelPqTroubleshooting.Height - btnMyLogo.Height;
                panelPqTroubleshooting.Controls.Remove(btnMyLogo);
            }
        }

        /// <summary>
        /// Send the command to the device.
        /// </summary>
        private void InternalRequest(string keyValue, string pageValue, AppUtilities.INTERNAL_PAGE_TYPES pageType, out string error)
        {
            try
            {
                error = null;

                NameValueCollection posts = new NameValueCollection();
                //determine protocol to be used
                if (AppUtilities.SupportInternalPage(_theDevice, pageType))
                {
                    // A false return from PrintInternalPage becomes error code "911". It is later
                    // run through int.Parse in checkForError, so codes must stay numeric strings.
                    if (!AppUtilities.PrintInternalPage(_theDevice, pageType))
                    {
                        error = "911";
                    }
                }
                else
                {
                    posts.Add(keyValue, pageValue);
                    // On this route SetDynamicElements alone decides the error value.
                    AppUtilities.SetDynamicElements(_theDevice, posts, out error);
                }
            }
            catch (Exception ex) { DebugOutput.WriteLine("-> InternalRequest: problem calling {0}, {1}", 3, ex.Message); error = "911"; }
        }

        /// <summary>
        /// Prints a file located on the host system to the printer. 
        /// </summary>
        /// <param name="filename"> The name of the file to print.</param>
        private void PrintFile(string filename, string title, string msg)
        {
            StringBuilder fileNamePath = new StringBuilder();
            fileNamePath.Append((string)_theDevice["ProductPath"]).Append(Path.DirectorySeparatorChar).Append("resources").Append(Path.DirectorySeparatorChar).Append("printer_files").Append(Path.DirectorySeparatorChar).Append(filename);

            // The device's friendly name is used as the Windows printer name for the raw send.
            string printerName = _theDevice.FriendlyName;
            string pathAndFile = fileNamePath.ToString();
            if (File.Exists(pathAndFile))
            {
                if (RawPrinterHelper.SendFileToPrinter(printerName, fileNamePath.ToString()))
                {
                    if (msg != null)
                    {
                        OOVMessageBox.Show(title, msg, OOVMessageBoxButtons.Ok, OOVMessageBoxImageType.Information);
                    }
                }
                else
                {
                    // A failed raw send is reported with the same numeric code that
                    // InternalRequest uses.
                    ErrorManager.ShowAndLogError(int.Parse("911"), _theDevice.Model);
                }
            }
            else
            {
                // A missing file shows the full path that was tried, which helps locate a wrong
                // ProductPath.
                string error = _resourceMgr.GetString("res_print_file_missing") + " - " + pathAndFile;
                OOVMessageBox.Show(title, error, OOVMessageBoxButtons.Ok, OOVMessageBoxImageType.Error);
            }

        }

        //   Print a test page.
        private void PrintString(string printString, string docName, out string error)
        {
            string printerName = _theDevice.FriendlyName;

            error = null;
            // DocName is set on the helper type itself, not per call, so it must be assigned right
            // before every send that needs its own title.
            RawPrinterHelper.DocName = docName;
            if (!RawPrinterHelper.SendStringToPrinter(printerName, printString))
            {
                error = "911";
            }
        }


        /// <summary>
        /// Launches a file located on the host system. 
        /// </summary>
        /// <param name="filename"> The name of the file to launch.</param>
        private bool LaunchFile(string filename)
        {
            bool retVal = false;

            StringBuilder fileNamePath = new StringBuilder();
            fileNamePath.Append((string)_theDevice["ProductPath"]).Append(Path.DirectorySeparatorChar).Append("resources").Append(Path.DirectorySeparatorChar).Append("printer_files").Append(Path.DirectorySeparatorChar).Append(filename);
            string pathAndFile = fileNamePath.ToString();
            if (File.Exists(pathAndFile))
            {
                try
                {
                    retVal = AppUtilities.ExecuteEXE(pathAndFile);
                }
                catch (Exception ex) { DebugOutput.WriteLine("-> LaunchFile: problem launching {0}, {1}", 3, ex.Message); }

            }
            else
            {
                string error = _resourceMgr.GetString("res_print_file_missing") + " - " + filename;
                string cap = _resourceMgr.GetString("res_custom_color_file");
                OOVMessageBox.Show(cap, error, OOVMessageBoxButtons.Ok, OOVMessageBoxImageType.Error);
                // Returning true here stops ViewCustomColors from showing a second message about a
                // PDF reader on top of the missing-file message.
                retVal = true;
            }
            return retVal;
        }

        /// <summary>
        /// Executes a file located on the host system 
        /// </summary>
        /// <param name="filename"> The name of the file to execute.</param>
        /// <returns>True if the attempt failed, otherwise false.</returns>
        private bool ExecuteFile(string filename)
        {
            StringBuilder fileNamePath = new StringBuilder();
            fileNamePath.Append((string)_theDevice["ProductPath"]).Append(Path.DirectorySeparatorChar).Append("resources").Append(Path.DirectorySeparatorChar).Append("exe_files").Append(Path.DirectorySeparatorChar).Append(filename);
            string pathandfilename = fileNamePath.ToString();

            return ExecuteFileFromPath(pathandfilename);
        }

        private bool ExecuteParameter(String parameterPath)
        {
            // The device's ParameterParsing turns the configured value into the full path that is
            // then checked and launched.
            String pathandfilename = _theDevice.ParameterParsing(parameterPath);

            return ExecuteFileFromPath(pathandfilename);
        }

        /// <summary>
        /// Returns true only when the file does not exist and the missing-file message has been
        /// shown. A launch that throws is logged and still returns false, and the result of
        /// ExecuteEXE is not used.
        /// </summary>
        private bool ExecuteFileFromPath ( String file )
        {
            bool retVal = false;
            if (File.Exists(file))
            {
                try
                {
                    AppUtilities.ExecuteEXE(file);
                }
                catch (Exception ex) { DebugOutput.WriteLine("-> ExecuteFileFromPath: problem launching {0}, {1}", 3, ex.Message); }

            }
            else
            {
                String error = _resourceMgr.GetString("res_exe_file_missing") + " - " + file;
                String cap = _resourceMgr.GetString("res_exe_file");
                OOVMessageBox.Show(cap, error, OOVMessageBoxButtons.Ok, OOVMessageBoxImageType.Error);
                retVal = true;
            }
            return retVal;
        }
            
        /// <summary>
        /// Checks to see if a file located on the host system exist. 
        /// </summary>
        /// <param name="fileName"> The name of the file to check.</param>
        /// <returns>True if the file exist, otherwise false.</returns>
        private bool printFileExists(string fileName)
        {
            bool exists = false;
            StringBuilder fileNamePath = new StringBuilder();
            fileNamePath.Append((string)_theDevice["ProductPath"]).Append(Path.DirectorySeparatorChar).Append("resources").Append(Path.DirectorySeparatorChar).Append("printer_files").Append(Path.DirectorySeparatorChar).Append(fileName);
            string pathAndFile = fileNamePath.ToString();
            if (File.Exists(pathAndFile))
            {
                exists = true;
            }
            return exists;
        }

        /// <summary>
        /// check the static for paper, 
        /// if the printer isn't set to A4, default the custom pages 
        /// to Letter in the toolkit
        /// </summary>
        /// <returns></returns>
        private string determineDefaultPaperSize()
        {
            string paperSize = "letter";
            string error = null;
            StaticTree staticTree = _theDevice.StaticTree(out error);
            if (staticTree != null)
            {
                PaperHandling paperHandling = (PaperHandling)AppUtilities.GetDynamicObject(_theDevice, "PaperHandling", out error);
                // Only the PaperHandling call's error is checked; the static tree is judged by a
                // null result alone.
                if (error == null)
                {
                    if (paperHandling.DefaultPaperSize.Equals(staticTree.DefaultPaperSizeSupport.A4Paper))
                    {
                        paperSize = "a4";
                    }
                }
            }
            return paperSize;
        }

        /// <summary>
        /// Asks the device for the PQ troubleshooting page, then sends the PJL job only if that
        /// request succeeded. If the PJL send fails, its error replaces the null error, so one
        /// message box reports either outcome.
        /// </summary>
        private void PrintPQPage()
        {
            string error = null;

            // order is important!
            // first ask internal
            InternalRequest("PQTroubleshooting", "1", AppUtilities.INTERNAL_PAGE_TYPES.PQ_TROUBLESHOOTING, out error);
            if (error == null)
            {
                if (_SendSensorTestPagePJL)
                {
                    // The job begins with the PJL escape sequence and sets CALIBRATION=ISP; it is
                    // sent only when the constructor set _SendSensorTestPagePJL.
                    PrintString("\x1b" + "%-12345X@PJL SET CALIBRATION=ISP\r\n", "ZlmsPJLPass", out error);
                }
            }
            checkForError(error, _theDevice.Model, _resourceMgr.GetString("res_pq_tshoot"));
        }

        private void PrintBasicColors()
        {
            string error = null;

            // order is important!
            // first ask internal
            InternalRequest("BasicColor", "1", AppUtilities.INTERNAL_PAGE_TYPES.BASIC_COLOR, out error);
            // The success text comes from a different key (res_basic_colors_508) than the button
            // label.
            checkForError(error, _theDevice.Model, _resourceMgr.GetString("res_basic_colors_508"));
        }

        /// <summary>
        /// Opens the custom colors PDF guide for the device's default paper. The name is the
        /// configured base plus "a4.pdf" or "letter.pdf"; for example, base colors_ with an A4
        /// default opens colors_a4.pdf. A missing configuration entry gives its own error box.
        /// </summary>
        private void ViewCustomColors()
        {
            ViewProcessor view = (ViewProcessor)_theDevice["ViewProcessor"];

            if (view.ValueList.Contains("PQCustomColorsBaseFileName"))
            {
                string baseFileName = (string)view.ValueList["PQCustomColorsBaseFileName"];
                // check for the papersize, if the printing
                // devices default is Letter then use letter guide 
                string paperSize = determineDefaultPaperSize();

                string fileName;
                if (paperSize.ToLower().Equals("a4"))
                {
                    fileName = baseFileName + "a4.pdf";
                }
                else
                {
                    fileName = baseFileName + "letter.pdf";
                }

                // False here means the file existed but could not be opened, so the message
                // suggests a PDF reader is missing.
                if (!LaunchFile(fileName))
                {
                    string cap = _resourceMgr.GetString("res_Error");
                    StringBuilder error = new StringBuilder();
                    error.Append(_resourceMgr.GetString("res_no_pdf_reader"));
                    error.Append(" - " + fileName.ToString()).Append("\r\n\r\n").Append(_resourceMgr.GetString("res_adobe_note2"));
                    OOVMessageBox.Show(cap, error.ToString(), OOVMessageBoxButtons.Ok, OOVMessageBoxImageType.Error);
                }
            }
            else
            {
                string error = _resourceMgr.GetString("res_print_file_not_conf");
                string cap = _resourceMgr.GetString("res_custom_color_file");
                OOVMessageBox.Show(cap, error, OOVMessageBoxButtons.Ok, OOVMessageBoxImageType.Error);
            }
        }

        /// <summary>
        /// Uses the same two-route request as every other device action, with the CLEANING page
        /// type or the PrintCleaningPage element.
        /// </summary>
        private void PrintCleaningPage()
        {
            string error = null;

            // order is important!
            // first ask internal
            InternalRequest("PrintCleaningPage", "1", AppUtilities.INTERNAL_PAGE_TYPES.CLEANING, out error);
            checkForError(error, _theDevice.Model, _resourceMgr.GetString("res_cleaning_printing"));
        }

        private void SendCleanCommand()
        {
            string error = null;

            // order is important!
            // first ask internal
            InternalRequest("CleanPage", "1", AppUtilities.INTERNAL_PAGE_TYPES.CLEAN, out error);
            // Shares its success text with btnCleaningModeStart_Click.
            checkForError(error, _theDevice.Model, _resourceMgr.GetString("res_cleaning_now"));
        }

        /// <summary>
        /// Reports the result of a device request: a null error shows successMessage in an
        /// information box captioned with the model name; any other value is parsed as an integer
        /// code and passed to ErrorManager with the model.
        /// </summary>
        private void checkForError(string error, string modelName, string successMessage)
        {
            if (error != null)
            {
                ErrorManager.ShowAndLogError(int.Parse(error), modelName);
            }
            else
            {
                OOVMessageBox.Show(modelName, successMessage, OOVMessageBoxButtons.Ok, OOVMessageBoxImageType.Information);
            }
        }


        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the controls themselves are released
            // by base.Dispose.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Troubleshooting));
            this.printDialog = new System.Windows.Forms.PrintDialog();
            this.mainPanel = new Toolkit.FrameworkTools.RTLPanel();
            this.panelCalibrateNow = new Toolkit.FrameworkTools.RTLPanel();
            this.lblCalibrateNowMsg = new System.Windows.Forms.Label();
            this.lblCalibrateNow = new System.Windows.Forms.Label();
            this.btnCalibrateNow = new Toolkit.FrameworkTools.OOVButton();
            this.panelCleaningMode = new Toolkit.FrameworkTools.RTLPanel();
            this.btnCleaningModeStart = new Toolkit.FrameworkTools.OOVButton();
            this.lblCleaningModeNote = new System.Windows.Forms.Label();
            this.lblBeginCleaningMode = new System.Windows.Forms.Label();
            this.lblCleaningMode = new System.Windows.Forms.Label();
            this.panelCleaningPage = new Toolkit.FrameworkTools.RTLPanel();
            this.panelCleaningPageButtons = new Toolkit.FrameworkTools.RTLPanel();
            this.btnCleaningPageClean = new Toolkit.FrameworkTools.OOVButton();
            this.btnCleaningPagePrintPage = new Toolkit.FrameworkTools.OOVButton();
            this.panelCleaningPageInstructions = new Toolkit.FrameworkTools.RTLPanel();
            this.lblCleaningPageStep3 = new System.Windows.Forms.Label();
            this.lblCleaningPageStep2 = new System.Windows.Forms.Label();
            this.lblCleaningPageStep1 = new System.Windows.Forms.Label();
            this.panelCleaningPageDescr = new Toolkit.FrameworkTools.RTLPanel();
            this.lblCleaningPageDescr = new System.Windows.Forms.Label();
            this.lblCleaningPage = new System.Windows.Forms.Label();
            this.panelPqTroubleshooting = new Toolkit.FrameworkTools.RTLPanel();
            this.lblPqTroubleshootingTutorialMsg = new System.Windows.Forms.Label();
            this.btnPqTroubleshootingTutorial = new Toolkit.FrameworkTools.OOVButton();
            this.lblMyLogo = new System.Windows.Forms.Label();
            this.btnMyLogo = new Toolkit.FrameworkTools.OOVButton();
            this.btnCustomColors = new Toolkit.FrameworkTools.OOVButton();
            this.btnBasicColors = new Toolkit.FrameworkTools.OOVButton();
            this.lblColorMatchMsg = new System.Windows.Forms.Label();
            this.lblPqTroubleshooting = new System.Windows.Forms.Label();
            this.lblPqTroubleshootingMsg = new System.Windows.Forms.Label();
            this.btnPqPrintPage = new Toolkit.FrameworkTools.OOVButton();
            this.panelTroubleshoot = new Toolkit.FrameworkTools.RTLPanel();
            this.lblTroubleshootingTitle = new System.Windows.Forms.Label();
            this.lblTroubleshootingMsg = new System.Windows.Forms.Label();
            this.btnTroubleshooting = new Toolkit.FrameworkTools.OOVButton();
            this.printForm = new TMGDevelopment.Windows.Forms.PrintForm(this.components);
            this.mainPanel.SuspendLayout();
            this.panelCalibrateNow.SuspendLayout();
            this.panelCleaningMode.SuspendLayout();
            this.panelCleaningPage.SuspendLayout();
            this.panelCleaningPageButtons.SuspendLayout();
            this.panelCleaningPageInstructions.SuspendLayout();
            this.panelCleaningPageDescr.SuspendLayout();
            this.panelPqTroubleshooting.SuspendLayout();
            this.panelTroubleshoot.SuspendLayout();
            this.SuspendLayout();
            // 
            // printDialog
            // 
            this.printDialog.Document = this.printForm;
            resources.ApplyResources(this.mainPanel, "mainPanel");
            this.mainPanel.BackColor = System.Drawing.Color.White;
            this.mainPanel.Controls.Add(this.panelCalibrateNow);
            this.mainPanel.Controls.Add(this.panelCleaningMode);
            this.mainPanel.Controls.Add(this.panelCleaningPage);
            this.mainPanel.Controls.Add(this.panelPqTroubleshooting);
            this.mainPanel.Controls.Add(this.panelTroubleshoot);
            this.mainPanel.Name = "mainPanel";
            // 
            // panelCalibrateNow
            // 
            resources.ApplyResources(this.panelCalibrateNow, "panelCalibrateNow");
            this.panelCalibrateNow.BackColor = System.Drawing.Color.White;
            this.panelCalibrateNow.Controls.Add(this.lblCalibrateNowMsg);
            this.panelCalibrateNow.Controls.Add(this.lblCalibrateNow);
            this.panelCalibrateNow.Controls.Add(this.btnCalibrateNow);
            this.panelCalibrateNow.Name = "panelCalibrateNow";
            // 
            // lblCalibrateNowMsg
            // 
            this.lblCalibrateNowMsg.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.lblCalibrateNowMsg, "lblCalibrateNowMsg");
            this.lblCalibrateNowMsg.Name = "lblCalibrateNowMsg";
            // 
            // lblCalibrateNow
            // 
            this.lblCalibrateNow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(143)))), ((int)(((byte)(137)))));
            resources.ApplyResources(this.lblCalibrateNow, "lblCalibrateNow");
            this.lblCalibrateNow.ForeColor = System.Drawing.Color.White;
            this.lblCalibrateNow.Name = "lblCalibrateNow";
            // 
            // btnCalibrateNow
            // 
            this.btnCalibrateNow.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCalibrateNow.BackColor = System.Drawing.Color.White;
            this.btnCalibrateNow.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.btnCalibrateNow, "btnCalibrateNow");
            this.btnCalibrateNow.ForeColor = System.Drawing.Color.White;
            this.btnCalibrateNow.Name = "btnCalibrateNow";
            this.btnCalibrateNow.UseVisualStyleBackColor = false;
            this.btnCalibrateNow.Click += new System.EventHandler(this.btnCalibrateNow_Click);
            // 
            // panelCleaningMode
            // 
            resources.ApplyResources(this.panelCleaningMode, "panelCleaningMode");
            this.panelCleaningMode.BackColor = System.Drawing.Color.White;
            this.panelCleaningMode.Controls.Add(this.btnCleaningModeStart);
            this.panelCleaningMode.Controls.Add(this.lblCleaningModeNote);
            this.panelCleaningMode.Controls.Add(this.lblBeginCleaningMode);
            this.panelCleaningMode.Controls.Add(this.lblCleaningMode);
            this.panelCleaningMode.Name = "panelCleaningMode";
            // 
            // btnCleaningModeStart
            // 
            this.btnCleaningModeStart.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCleaningModeStart.BackColor = System.Drawing.Color.White;
            this.btnCleaningModeStart.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.btnCleaningModeStart, "btnCleaningModeStart");
            this.btnCleaningModeStart.ForeColor = System.Drawing.Color.White;
            this.btnCleaningModeStart.Name = "btnCleaningModeStart";
            this.btnCleaningModeStart.UseVisualStyleBackColor = false;
            this.btnCleaningModeStart.Click += new System.EventHandler(this.btnCleaningModeStart_Click);
            // 
            // lblCleaningModeNote
            // 
            this.lblCleaningModeNote.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.lblCleaningModeNote, "lblCleaningModeNote");
            this.lblCleaningModeNote.Name = "lblCleaningModeNote";
            // 
            // lblBeginCleaningMode
            // 
            this.lblBeginCleaningMode.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.lblBeginCleaningMode, "lblBeginCleaningMode");
            this.lblBeginCleaningMode.Name = "lblBeginCleaningMode";
            // 
            // lblCleaningMode
            // 
            this.lblCleaningMode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(143)))), ((int)(((byte)(137)))));
            resources.ApplyResources(this.lblCleaningMode, "lblCleaningMode");
            this.lblCleaningMode.ForeColor = System.Drawing.Color.White;
            this.lblCleaningMode.Name = "lblCleaningMode";
            // 
            // panelCleaningPage
            // 
            this.panelCleaningPage.Controls.Add(this.panelCleaningPageButtons);
            this.panelCleaningPage.Controls.Add(this.panelCleaningPageInstructions);
            this.panelCleaningPage.Controls.Add(this.panelCleaningPageDescr);
            this.panelCleaningPage.Controls.Add(this.lblCleaningPage);
            resources.ApplyResources(this.panelCleaningPage, "panelCleaningPage");
            this.panelCleaningPage.Name = "panelCleaningPage";
            // 
            // panelCleaningPageButtons
            // 
            this.panelCleaningPageButtons.Controls.Add(this.btnCleaningPageClean);
            this.panelCleaningPageButtons.Controls.Add(this.btnCleaningPagePrintPage);
            resources.ApplyResources(this.panelCleaningPageButtons, "panelCleaningPageButtons");
            this.panelCleaningPageButtons.Name = "panelCleaningPageButtons";
            // 
            // btnCleaningPageClean
            // 
            this.btnCleaningPageClean.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCleaningPageClean.BackColor = System.Drawing.Color.White;
            this.btnCleaningPageClean.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.btnCleaningPageClean, "btnCleaningPageClean");
            this.btnCleaningPageClean.ForeColor = System.Drawing.Color.White;
            this.btnCleaningPageClean.Name = "btnCleaningPageClean";
            this.btnCleaningPageClean.UseVisualStyleBackColor = false;
            this.btnCleaningPageClean.Click += new System.EventHandler(this.btnCleaningPageClean_Click);
            // 
            // btnCleaningPagePrintPage
            // 
            this.btnCleaningPagePrintPage.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCleaningPagePrintPage.BackColor = System.Drawing.Color.White;
            this.btnCleaningPagePrintPage.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.btnCleaningPagePrintPage, "btnCleaningPagePrintPage");
            this.btnCleaningPagePrintPage.ForeColor = System.Drawing.Color.White;
            this.btnCleaningPagePrintPage.Name = "btnCleaningPagePrintPage";
            this.btnCleaningPagePrintPage.UseVisualStyleBackColor = false;
            this.btnCleaningPagePrintPage.Click += new System.EventHandler(this.btnCleaningPagePrintPage_Click);
            // 
            // panelCleaningPageInstructions
            // 
            this.panelCleaningPageInstructions.Controls.Add(this.lblCleaningPageStep3);
            this.panelCleaningPageInstructions.Controls.Add(this.lblCleaningPageStep2);
            this.panelCleaningPageInstructions.Controls.Add(this.lblCleaningPageStep1);
            resources.ApplyResources(this.panelCleaningPageInstructions, "panelCleaningPageInstructions");
            this.panelCleaningPageInstructions.Name = "panelCleaningPageInstructions";
            // 
            // lblCleaningPageStep3
            // 
            this.lblCleaningPageStep3.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.lblCleaningPageStep3, "lblCleaningPageStep3");
            this.lblCleaningPageStep3.Name = "lblCleaningPageStep3";
            // 
            // lblCleaningPageStep2
            // 
            this.lblCleaningPageStep2.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.lblCleaningPageStep2, "lblCleaningPageStep2");
            this.lblCleaningPageStep2.Name = "lblCleaningPageStep2";
            // 
            // lblCleaningPageStep1
            // 
            this.lblCleaningPageStep1.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.lblCleaningPageStep1, "lblCleaningPageStep1");
            this.lblCleaningPageStep1.Name = "lblCleaningPageStep1";
            // 
            // panelCleaningPageDescr
            // 
            this.panelCleaningPageDescr.Controls.Add(this.lblCleaningPageDescr);
            resources.ApplyResources(this.panelCleaningPageDescr, "panelCleaningPageDescr");
            this.panelCleaningPageDescr.Name = "panelCleaningPageDescr";
            // 
            // lblCleaningPageDescr
            // 
            this.lblCleaningPageDescr.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.lblCleaningPageDescr, "lblCleaningPageDescr");
            this.lblCleaningPageDescr.Name = "lblCleaningPageDescr";
            // 
            // lblCleaningPage
            // 
            this.lblCleaningPage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(143)))), ((int)(((byte)(137)))));
            resources.ApplyResources(this.lblCleaningPage, "lblCleaningPage");
            this.lblCleaningPage.ForeColor = System.Drawing.Color.White;
            this.lblCleaningPage.Name = "lblCleaningPage";
            // 
            // panelPqTroubleshooting
            // 
            resources.ApplyResources(this.panelPqTroubleshooting, "panelPqTroubleshooting");
            this.panelPqTroubleshooting.Controls.Add(this.lblPqTroubleshootingTutorialMsg);
            this.panelPqTroubleshooting.Controls.Add(this.btnPqTroubleshootingTutorial);
            this.panelPqTroubleshooting.Controls.Add(this.lblMyLogo);
            this.panelPqTroubleshooting.Controls.Add(this.btnMyLogo);
            this.panelPqTroubleshooting.Controls.Add(this.btnCustomColors);
            this.panelPqTroubleshooting.Controls.Add(this.btnBasicColors);
            this.panelPqTroubleshooting.Controls.Add(this.lblColorMatchMsg);
            this.panelPqTroubleshooting.Controls.Add(this.lblPqTroubleshooting);
            this.panelPqTroubleshooting.Controls.Add(this.lblPqTroubleshootingMsg);
            this.panelPqTroubleshooting.Controls.Add(this.btnPqPrintPage);
            this.panelPqTroubleshooting.Name = "panelPqTroubleshooting";
            // 
            // lblPqTroubleshootingTutorialMsg
            // 
            this.lblPqTroubleshootingTutorialMsg.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.lblPqTroubleshootingTutorialMsg, "lblPqTroubleshootingTutorialMsg");
            this.lblPqTroubleshootingTutorialMsg.Name = "lblPqTroubleshootingTutorialMsg";
            // 
            // btnPqTroubleshootingTutorial
            // 
            this.btnPqTroubleshootingTutorial.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnPqTroubleshootingTutorial.BackColor = System.Drawing.Color.White;
            this.btnPqTroubleshootingTutorial.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.btnPqTroubleshootingTutorial, "btnPqTroubleshootingTutorial");
            this.btnPqTroubleshootingTutorial.ForeColor = System.Drawing.Color.White;
            this.btnPqTroubleshootingTutorial.Name = "btnPqTroubleshootingTutorial";
            this.btnPqTroubleshootingTutorial.UseVisualStyleBackColor = false;
            this.btnPqTroubleshootingTutorial.Click += new System.EventHandler(this.btnPQTutorial_Click);
            // 
            // lblMyLogo
            // 
            this.lblMyLogo.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.lblMyLogo, "lblMyLogo");
            this.lblMyLogo.Name = "lblMyLogo";
            // 
            // btnMyLogo
            // 
            this.btnMyLogo.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnMyLogo.BackColor = System.Drawing.Color.White;
            this.btnMyLogo.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.btnMyLogo, "btnMyLogo");
            this.btnMyLogo.ForeColor = System.Drawing.Color.White;
            this.btnMyLogo.Name = "btnMyLogo";
            this.btnMyLogo.UseVisualStyleBackColor = false;
            this.btnMyLogo.Click += new System.EventHandler(this.btnMyLogo_Click);
            // 
            // btnCustomColors
            // 
            this.btnCustomColors.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCustomColors.BackColor = System.Drawing.Color.White;
            this.btnCustomColors.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.btnCustomColors, "btnCustomColors");
            this.btnCustomColors.ForeColor = System.Drawing.Color.White;
            this.btnCustomColors.Name = "btnCustomColors";
            this.btnCustomColors.UseVisualStyleBackColor = false;
            this.btnCustomColors.Click += new System.EventHandler(this.btnCustomColors_Click);
            // 
            // btnBasicColors
            // 
            this.btnBasicColors.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnBasicColors.BackColor = System.Drawing.Color.White;
            this.btnBasicColors.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.btnBasicColors, "btnBasicColors");
            this.btnBasicColors.ForeColor = System.Drawing.Color.White;
            this.btnBasicColors.Name = "btnBasicColors";
            this.btnBasicColors.UseVisualStyleBackColor = false;
            this.btnBasicColors.Click += new System.EventHandler(this.btnBasicColors_Click);
            // 
            // lblColorMatchMsg
            // 
            this.lblColorMatchMsg.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.lblColorMatchMsg, "lblColorMatchMsg");
            this.lblColorMatchMsg.Name = "lblColorMatchMsg";
            // 
            // lblPqTroubleshooting
            // 
            this.lblPqTroubleshooting.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(143)))), ((int)(((byte)(137)))));
            resources.ApplyResources(this.lblPqTroubleshooting, "lblPqTroubleshooting");
            this.lblPqTroubleshooting.ForeColor = System.Drawing.Color.White;
            this.lblPqTroubleshooting.Name = "lblPqTroubleshooting";
            // 
            // lblPqTroubleshootingMsg
            // 
            this.lblPqTroubleshootingMsg.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.lblPqTroubleshootingMsg, "lblPqTroubleshootingMsg");
            this.lblPqTroubleshootingMsg.Name = "lblPqTroubleshootingMsg";
            // 
            // btnPqPrintPage
            // 
            this.btnPqPrintPage.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnPqPrintPage.BackColor = System.Drawing.Color.White;
            this.btnPqPrintPage.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.btnPqPrintPage, "btnPqPrintPage");
            this.btnPqPrintPage.ForeColor = System.Drawing.Color.White;
            this.btnPqPrintPage.Name = "btnPqPrintPage";
            this.btnPqPrintPage.UseVisualStyleBackColor = false;
            this.btnPqPrintPage.Click += new System.EventHandler(this.btnPqPrintPage_Click);
            // 
            // panelTroubleshoot
            // 
            resources.ApplyResources(this.panelTroubleshoot, "panelTroubleshoot");
            this.panelTroubleshoot.BackColor = System.Drawing.Color.White;
            this.panelTroubleshoot.Controls.Add(this.lblTroubleshootingTitle);
            this.panelTroubleshoot.Controls.Add(this.lblTroubleshootingMsg);
            this.panelTroubleshoot.Controls.Add(this.btnTroubleshooting);
            this.panelTroubleshoot.Name = "panelTroubleshoot";
            // 
            // lblTroubleshootingTitle
            // 
            this.lblTroubleshootingTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(143)))), ((int)(((byte)(137)))));
            resources.ApplyResources(this.lblTroubleshootingTitle, "lblTroubleshootingTitle");
            this.lblTroubleshootingTitle.ForeColor = System.Drawing.Color.White;
            this.lblTroubleshootingTitle.Name = "lblTroubleshootingTitle";
            // 
            // lblTroubleshootingMsg
            // 
            this.lblTroubleshootingMsg.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.lblTroubleshootingMsg, "lblTroubleshootingMsg");
            this.lblTroubleshootingMsg.Name = "lblTroubleshootingMsg";
            // 
            // btnTroubleshooting
            // 
            this.btnTroubleshooting.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnTroubleshooting.BackColor = System.Drawing.Color.White;
            this.btnTroubleshooting.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.btnTroubleshooting, "btnTroubleshooting");
            this.btnTroubleshooting.ForeColor = System.Drawing.Color.White;
            this.btnTroubleshooting.Name = "btnTroubleshooting";
            this.btnTroubleshooting.UseVisualStyleBackColor = false;
            this.btnTroubleshooting.Click += new System.EventHandler(this.btnInteractiveUG_Click);
            // 
            // printForm
            // 
            this.printForm.BodyContainer = this.mainPanel;
            // 
            // Troubleshooting
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.Controls.Add(this.mainPanel);
            this.Name = "Troubleshooting";
            resources.ApplyResources(this, "$this");
            this.mainPanel.ResumeLayout(false);
            this.panelCalibrateNow.ResumeLayout(false);
            this.panelCleaningMode.ResumeLayout(false);
            this.panelCleaningPage.ResumeLayout(false);
            this.panelCleaningPageButtons.ResumeLayout(false);
            this.panelCleaningPageInstructions.ResumeLayout(false);
            this.panelCleaningPageDescr.ResumeLayout(false);
            this.panelPqTroubleshooting.ResumeLayout(false);
            this.panelTroubleshoot.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Attempts to print the users guide.
        /// </summary>
        private void PrintUsersGuideControl()
        {
            // Asks for the extended print dialog; if the user cancels, nothing is printed.
            printDialog.UseEXDialog = true;

            if (printDialog.ShowDialog() == DialogResult.OK)
            {
                // StandardPrintController prints without the progress dialog that PrintDocument
                // shows by default.
                printForm.PrintController = new System.Drawing.Printing.StandardPrintController();
                // add the header to the document
                printForm.HeaderContainer = new PrintHeader(_resourceMgr.GetString("res_cat_troubleshooting_title_508"));
                // The printer chosen in the dialog is copied to printForm before printing.
                printForm.PrinterSettings = printDialog.PrinterSettings;
                try
                {
                    // Print errors are only logged; the user gets no message box.
                    printForm.Print();
                }
                catch (Exception ex)
                {
                    DebugOutput.WriteLine("Troubleshooting.PrintUsersGuideControl(): {0}", 3, ex.Message);
                }
            }
        }

        /// <summary>
        /// Perform the "Print This Page" action.
        /// </summary>
        public void PrintPage()
        {
            // The IPrintablePage entry point: printing this page means printing mainPanel through
            // the dialog above.
            PrintUsersGuideControl();
        }

        /// <summary>
        /// Opens the help file at the device's Troubleshooting topic. If either the file name or
        /// the topic id is null, the click does nothing.
        /// </summary>
        private void btnInteractiveUG_Click(object sender, EventArgs e)
        {
            DocumentationList doc = new DocumentationList(_theDevice);
            string file = doc.GetDocumentFileName();
            string id = doc.GetTopicLink("Troubleshooting");

            if ((file != null) && (id != null))
            {
                Help.ShowHelp(this, file, HelpNavigator.TopicId, id);
            }
        }

        private void btnPqPrintPage_Click(object sender, EventArgs e)
        {
            PrintPQPage();
        }

        private void btnCleaningPagePrintPage_Click(object sender, EventArgs e)
        {
            PrintCleaningPage();
        }

        private void btnCleaningPageClean_Click(object sender, EventArgs e)
        {
            SendCleanCommand();
        }

        private void btnBasicColors_Click(object sender, EventArgs e)
        {
            PrintBasicColors();
        }

        private void btnCustomColors_Click(object sender, EventArgs e)
        {            
            ViewCustomColors();
        }

        /// <summary>
        /// Starts the program named in the registry, built as ProgramDir + "\" + ProgramName. For
        /// example, C:\App and logo.exe give C:\App\logo.exe. The key is read again here rather
        /// than reusing the result from construction.
        /// </summary>
        private void btnMyLogo_Click(object sender, EventArgs e)
        {
            ViewProcessor viewProcessor = (ViewProcessor)_theDevice["ViewProcessor"];
            try
            {
                String keyDir;
                String keyName;

                try
                {
                    keyDir = (String)Microsoft.Win32.Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\MellaDor\\BCM", "ProgramDir", String.Empty);
                    keyName = (String)Microsoft.Win32.Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\MellaDor\\BCM", "ProgramName", String.Empty);
                }
                catch
                {
                    keyDir = null;
                    keyName = null;
                }

                // Unlike ConfigurePanels, one non-null value is enough to try a launch; a null
                // part becomes empty in the joined path and then fails the existence check in
                // ExecuteFileFromPath.
                if ((keyDir != null) || (keyName != null))
                {
                    ExecuteFileFromPath(keyDir + "\\" + keyName);
                }
                else
                {
                    string error = _resourceMgr.GetString("res_exe_file_not_conf");
                    string cap = _resourceMgr.GetString("res_no_my_logo_app");
                    OOVMessageBox.Show(cap, error, OOVMessageBoxButtons.Ok, OOVMessageBoxImageType.Error);
                }
            }
            catch (Exception ex)
            {
                // The outer catch covers any other failure in the launch path and shows a generic
                // error box with the no-application text.
                string cap = _resourceMgr.GetString("res_Error");
                StringBuilder error = new StringBuilder();
                error.Append(_resourceMgr.GetString("res_no_my_logo_app"));
                OOVMessageBox.Show(cap, error.ToString(), OOVMessageBoxButtons.Ok, OOVMessageBoxImageType.Error);
                DebugOutput.WriteLine("Exception {0}", 3, ex.Message);

            }
        }

        /// <summary>
        /// Launches the tutorial named by PQTutorialFileName after the device's ParameterParsing
        /// resolves it. A missing entry gives a not-configured message, and a thrown exception
        /// (such as a non-string value) gives a generic error captioned res_Error.
        /// </summary>
        private void btnPQTutorial_Click(object sender, EventArgs e)
        {
            ViewProcessor viewProcessor = (ViewProcessor)_theDevice["ViewProcessor"];

            if (viewProcessor.ValueList.Contains("PQTutorialFileName"))
            {
                try
                {
                    String path = (String)viewProcessor.ValueList["PQTutorialFileName"];

                    ExecuteParameter(path);
                }
                catch (Exception ex)
                {
                    String cap = _resourceMgr.GetString("res_Error");
                    StringBuilder error = new StringBuilder();
                    error.Append(_resourceMgr.GetString("res_pq_troub_title"));
                    OOVMessageBox.Show(cap, error.ToString(), OOVMessageBoxButtons.Ok, OOVMessageBoxImageType.Error);
                    DebugOutput.WriteLine("Exception {0}", 3, ex.Message);
                }
            }
            else
            {
                String error = _resourceMgr.GetString("res_exe_file_not_conf");
                String cap = _resourceMgr.GetString("res_pq_troub_title");
                OOVMessageBox.Show(cap, error, OOVMessageBoxButtons.Ok, OOVMessageBoxImageType.Error);
            }
        }

        /// <summary>
        /// Same request-and-report flow as the cleaning actions, with the CLEANING_MODE page type
        /// or the CleaningMode element.
        /// </summary>
        private void btnCleaningModeStart_Click(object sender, EventArgs e)
        {
            string error = null;

            // begin cleaning mode
            InternalRequest("CleaningMode", "1", AppUtilities.INTERNAL_PAGE_TYPES.CLEANING_MODE, out error);
            checkForError(error, _theDevice.Model, _resourceMgr.GetString("res_cleaning_now"));
        }

        /// <summary>
        /// Sends CALIBRATE_ALL, or posts CalibrateAll=1 on devices without that internal page type;
        /// success only confirms that the request was sent.
        /// </summary>
        private void btnCalibrateNow_Click(object sender, EventArgs e)
        {
            string error = null;

            // order is important!
            // first ask internal
            InternalRequest("CalibrateAll", "1", AppUtilities.INTERNAL_PAGE_TYPES.CALIBRATE_ALL, out error);
            checkForError(error, _theDevice.Model, _resourceMgr.GetString("res_Request_sent"));
        }
    }
} 
