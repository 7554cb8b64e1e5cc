using System;
using System.Windows.Forms;
using System.Text;

using Toolkit.FrameworkTools;
using Toolkit.AppTools;
using Toolkit.FrameworkUI;
using Toolkit.ErrorHandling;

namespace Toolkit.TeldeDex
{
    using Toolkit.FrameworkTools;
    
	/// <summary>
	/// A Windows User Control for configuring the settings for all of the printing modes exposed on IXVEVO printers.
	/// </summary>
	/// <remarks>
	/// <para>Using this interface, users can individually set the printing mode for every standard media type.  There
	/// is also a custom checkbox to restore the printer's modes to their factory defaults.</para>
	/// </remarks>
	public partial class PrintModesControl : UserControl, IToolBarItems, IPageSwitch, IDeviceError, INeedsHelp, IRefreshable, IPrintablePage
	{
        /// <summary>
        /// Prints the contents of this page on a printer chosen by the user.
        /// </summary>
        private void PrintPrintModesControl()
        {
            // Use the extended print dialog.
            this.printDialog.UseEXDialog = true;
            // Show the print dialog; printing only goes on when the user clicks OK.
            if(this.printDialog.ShowDialog() == DialogResult.OK)
            {
                // Print without the status dialog of the default controller.
                this.printForm.PrintController = new System.Drawing.Printing.StandardPrintController();

                // This sets the Header property of the printform container object with a custom print header container.
                this.printForm.HeaderContainer = new Toolkit.AppTools.PrintHeader(this._resourceMgr.GetString("res_Print_Modes"));

                // Set the printer properties to the settings selected by the PrintDialog.
                this.printForm.PrinterSettings = this.printDialog.PrinterSettings;           

                // Print errors are only written to the debug log. The user gets no message, and
                // the page stays as it was.
                try
                {
                    // Print the page.
                    this.printForm.Print();
                }
                catch (Exception ex)
                {
                    // DEBUG Log the error.
                    Tools.Utilities.DebugOutput.WriteLine("PrintModesControl.PrintPrintModesControl(): {0}", 
                        (byte)Tools.Utilities.DebugOutput.MessageVerbosity.Normal, ex.Message);
                }
            }
        }

        /// <summary>
		/// Updates the user interface with fresh parameters.  If no error occurred, the dialog controls are reset; 
		/// otherwise the error is shown and logged.
		/// </summary>
		public void RefreshSettings()
		{		
			// This runs before the error check below, so the check sees whatever _error holds
			// after this call.
			ProcessUIElements(true);

			// Inside this branch, the checkbox must be cleared before Apply is disabled. Clearing
			// a checked box raises CheckedChanged, which enables Apply again, so the reverse order
			// would leave Apply enabled with nothing to save.
			if(this._error == null)
			{
				// Re-init dialog controls.
                this.checkBox_Restore_Modes.Checked = false;
                    
                // Disable the 'Apply' button since none of the values have been changed.
                this.btnApply.Enabled = false;
			}
			else
			{
				// _error must hold a decimal integer string. int.Parse throws FormatException for
				// any other text, and that exception is not caught here.
				ErrorManager.ShowAndLogError(int.Parse(this._error), this._theDevice.Model);
			}
		}

        /// <summary>
        /// Shows the PrintModes topic from the help file of the device's model.  The <em>_theDevice</em> variable 
        /// provides the control with printer model information, which is used to find the correct help page.
        /// </summary>
        public void DisplayHelp()
        {
		    // Local vars.
		    DocumentationList docList = new DocumentationList(this._theDevice);

		    // Open the printer model's help file.  This uses the DocumentationList class 
		    // to lookup for the correct chm file.
		    string help_file = docList.GetDocumentFileName();

		    // Get the correct Help Topic Link from the DocumentationList object.
		    string help_link = docList.GetTopicLink("PrintModes");

		    // If the model has no help file or no PrintModes topic, nothing is shown and the user
		    // gets no message.
		    if(help_file != null && help_link != null)
		    {
			    // The topic link is passed as a topic ID, so it must match an ID defined in the
			    // model's chm file.
			    Help.ShowHelp(this, help_file, HelpNavigator.TopicId, help_link);
		    }
        }

        /// <summary>
        /// Prints this page.
        /// </summary>
        public void PrintPage()
        {
            // Printing is routed through the print dialog, so cancelling the dialog prints
            // nothing.
            PrintPrintModesControl();
        }

        /// <summary>
        /// Implementation of <see cref="IPageSwitch.SwitchToNextPage"/> for this control.
        ///</summary>
        public bool SwitchToNextPage()
        {

			// If the 'Apply' button is enabled, there are unsaved changes, so ask the user 
			// before navigating to the next page.
			if(this.btnApply.Enabled)
			{
				// Apply being enabled is the only sign of unsaved changes. Every handler in the
				// region below sets it, and RefreshSettings clears it.
				DialogResult switchQuery = OOVMessageBox.Show(this._resourceMgr.GetString("res_HP_ToolboxMX"), this._resourceMgr.GetString("res_page_changes_not_saved"), OOVMessageBoxButtons.YesNo, OOVMessageBoxImageType.Warning);

				// Only an explicit No keeps the user on the page. Yes, or any other result, lets
				// navigation go ahead without applying the changes.
				if(switchQuery == DialogResult.No)
				{
					return false; 
				}
			}

			// Navigation is allowed when nothing is pending or when the user confirms leaving.
			return true;



        }
		/// <summary>
		/// Returns the last detected error.  If the tool still believes the device to be operational (and hence does not need to be restarted), the value is <c>null</c>. Implementation of <see cref="IDeviceError.RetrieveError()"/> for this control.
		/// </summary>
		public string RetrieveError()
		{
			// A null value means no error is recorded. A non-null value is the text that
			// RefreshSettings parses as an integer error code.
			return this._error;
		}
        
		#region Control and Form Event Handlers

		/// <summary>
		/// Each handler marks its own media type as changed and enables Apply. WinForms raises
		/// SelectedIndexChanged for changes made in code as well as by the user, so filling these
		/// boxes from the printer also sets the flags and Apply unless that is handled elsewhere.
		/// </summary>
		private void comboBox_Plain_SelectedIndexChanged(object sender, EventArgs e)
		{
			this._PlainChanged = true;
			this.btnApply.Enabled = true;
		}

		private void comboBox_Light_SelectedIndexChanged(object sender, EventArgs e)
		{
			this._LightChanged = true;
			this.btnApply.Enabled = true;
		}

		private void comboBox_Intermediate_SelectedIndexChanged(object sender, EventArgs e)
		{
			this._IntermediateChanged = true;
			this.btnApply.Enabled = true;
		}

		private void comboBox_MidWeight_SelectedIndexChanged(object sender, EventArgs e)
		{
			this._MidWeightChanged = true;
			this.btnApply.Enabled = true;
		}

		private void comboBox_Heavy_SelectedIndexChanged(object sender, EventArgs e)
		{
			this._HeavyChanged = true;
			this.btnApply.Enabled = true;
		}

		private void comboBox_ExtraHeavy_SelectedIndexChanged(object sender, EventArgs e)
		{
			this._ExtraHeavyChanged = true;
			this.btnApply.Enabled = true;
		}

		private void comboBox_MidWeightGlossy_SelectedIndexChanged(object sender, EventArgs e)
		{
			this._MidWeightGlossyChanged = true;
			this.btnApply.Enabled = true;
		}

		private void comboBox_HeavyGlossy_SelectedIndexChanged(object sender, EventArgs e)
		{
			this._HeavyGlossyChanged = true;
			this.btnApply.Enabled = true;
		}

		private void comboBox_ExtraHeavyGlossy_SelectedIndexChanged(object sender, EventArgs e)
		{
			this._ExtraHeavyGlossyChanged = true;
			this.btnApply.Enabled = true;
		}

		private void comboBox_CardGlossy_SelectedIndexChanged(object sender, EventArgs e)
		{
			this._CardGlossyChanged = true;
			this.btnApply.Enabled = true;
		}

		private void comboBox_Labels_SelectedIndexChanged(object sender, EventArgs e)
		{
			this._LabelsChanged = true;
			this.btnApply.Enabled = true;
		}

		private void comboBox_Letterhead_SelectedIndexChanged(object sender, EventArgs e)
		{
			this._LetterheadChanged = true;
			this.btnApply.Enabled = true;
		}

		private void comboBox_Preprinted_SelectedIndexChanged(object sender, EventArgs e)
		{
			this._PreprintedChanged = true;
			this.btnApply.Enabled = true;
		}

		private void comboBox_Prepunched_SelectedIndexChanged(object sender, EventArgs e)
		{
			this._PrepunchedChanged = true;
			this.btnApply.Enabled = true;
		}

		private void comboBox_Colored_SelectedIndexChanged(object sender, EventArgs e)
		{
			this._ColoredChanged = true;
			this.btnApply.Enabled = true;
		}

		private void comboBox_Rough_SelectedIndexChanged(object sender, EventArgs e)
		{
			this._RoughChanged = true;
			this.btnApply.Enabled = true;
		}

		private void comboBox_HeavyRough_SelectedIndexChanged(object sender, EventArgs e)
		{
			this._HeavyRoughChanged = true;
			this.btnApply.Enabled = true;
		}

		private void comboBox_Bond_SelectedIndexChanged(object sender, EventArgs e)
		{
			this._BondChanged = true;
			this.btnApply.Enabled = true;
		}

		private void comboBox_Recycled_SelectedIndexChanged(object sender, EventArgs e)
		{
			this._RecycledChanged = true;
			this.btnApply.Enabled = true;
		}

		private void comboBox_Envelope_SelectedIndexChanged(object sender, EventArgs e)
		{
			this._EnvelopeChanged = true;
			this.btnApply.Enabled = true;
		}

		private void comboBox_HeavyEnvelope_SelectedIndexChanged(object sender, EventArgs e)
		{
			this._HeavyEnvelopeChanged = true;
			this.btnApply.Enabled = true;
		}

		private void comboBox_Tough_SelectedIndexChanged(object sender, EventArgs e)
		{
			this._ToughChanged = true;
			this.btnApply.Enabled = true;
		}

		private void comboBox_Transparency_SelectedIndexChanged(object sender, EventArgs e)
		{
			this._TransparencyChanged = true;
			this.btnApply.Enabled = true;
		}

		private void comboBox_HPmatte90_SelectedIndexChanged(object sender, EventArgs e)
		{
			this._HPmatte90Changed = true;
			this.btnApply.Enabled = true;
		}

		private void comboBox_HPmatte105_SelectedIndexChanged(object sender, EventArgs e)
		{
			this._HPmatte105Changed = true;
			this.btnApply.Enabled = true;
		}

		private void comboBox_HPmatte120_SelectedIndexChanged(object sender, EventArgs e)
		{
			this._HPmatte120Changed = true;
			this.btnApply.Enabled = true;
		}

		private void comboBox_HPmatte160_SelectedIndexChanged(object sender, EventArgs e)
		{
			this._HPmatte160Changed = true;
			this.btnApply.Enabled = true;
		}

		private void comboBox_HPsupermatte160_SelectedIndexChanged(object sender, EventArgs e)
		{
			this._HPsupermatte160Changed = true;
			this.btnApply.Enabled = true;
		}

		private void comboBox_HPmatte200_SelectedIndexChanged(object sender, EventArgs e)
		{
			this._HPmatte200Changed = true;
			this.btnApply.Enabled = true;
		}

		private void comboBox_HPphotomatte200_SelectedIndexChanged(object sender, EventArgs e)
		{
			this._HPphotomatte200Changed = true;
			this.btnApply.Enabled = true;
		}

		private void comboBox_HPglossy130_SelectedIndexChanged(object sender, EventArgs e)
		{
			this._HPglossy130Changed = true;
			this.btnApply.Enabled = true;
		}

		private void comboBox_HPprofglossy130_SelectedIndexChanged(object sender, EventArgs e)
		{
			this._HPprofglossy130Changed = true;
			this.btnApply.Enabled = true;
		}

		private void comboBox_HPglossy160_SelectedIndexChanged(object sender, EventArgs e)
		{
			this._HPglossy160Changed = true;
			this.btnApply.Enabled = true;
		}

		private void comboBox_HPsuperglossy160_SelectedIndexChanged(object sender, EventArgs e)
		{
			this._HPsuperglossy160Changed = true;
			this.btnApply.Enabled = true;
		}

		private void comboBox_HPtriglossy160_SelectedIndexChanged(object sender, EventArgs e)
		{
			this._HPtriglossy160Changed = true;
			this.btnApply.Enabled = true;
		}

		private void comboBox_HPglossy220_SelectedIndexChanged(object sender, EventArgs e)
		{
			this._HPglossy220Changed = true;
			this.btnApply.Enabled = true;
		}

		private void comboBox_HPphoto220_SelectedIndexChanged(object sender, EventArgs e)
		{
			this._HPphoto220Changed = true;
			this.btnApply.Enabled = true;
		}

		/// <summary>
		/// Any change to the checkbox enables Apply, including unchecking it, so toggling it twice
		/// still counts as a change. No per-field flag is kept for it; its Checked value is the
		/// state.
		/// </summary>
		private void checkBox_Restore_Modes_CheckedChanged(object sender, EventArgs e)
		{
		    this.btnApply.Enabled = true;
		}

		#endregion
	}
}
