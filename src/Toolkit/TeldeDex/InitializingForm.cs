/*
 * Builds a small fixed dialog with no minimize or maximize box that stays out of the taskbar. Its
 * label and caption are laid out from resources, mirrored for Arabic or Hebrew UI cultures, then
 * given localized text.
 */
namespace Toolkit.TeldeDex
{
    using System;
    using System.Windows.Forms;
    using System.Drawing;
    using System.ComponentModel;
    using System.Text;
    using System.Runtime.Serialization.Formatters.Soap;
    using System.Windows.Forms.VisualStyles;
    using System.Xml.Serialization;
    using Microsoft.Win32;
    using System.Globalization;
    using System.Resources;
    using System.Threading;

    using Toolkit.AppTools;
    using Toolkit.EWS.Xml;

	public class InitializingForm : Toolkit.FrameworkTools.RTLForm {
	    /// <summary>
	    /// Required designer variable.
		/// </summary>
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.Label lblInitializing;

        public InitializingForm()
        {
            //
            // Required for Windows Form Designer support
			//

            InitializeComponent();

			//
			// Support RTL languages
			//
			System.Globalization.CultureInfo uiCulture= System.Threading.Thread.CurrentThread.CurrentUICulture;
			// Only the two-letter language is compared, so any region such as ar-SA or he-IL
			// enables mirroring.
			if(uiCulture.TwoLetterISOLanguageName.Equals("ar") || uiCulture.TwoLetterISOLanguageName.Equals("he")) {
				Mirrored = true;
                lblInitializing.RightToLeft = RightToLeft.Yes;
			}
            // The lookup uses the full UI culture name, such as ar-SA, not just the language.
            StringFactory StringTable = new StringFactory("GlobalStrings", System.Globalization.CultureInfo.CurrentUICulture.Name);

            // These assignments run after InitializeComponent, so they replace any text that
            // ApplyResources set.
            this.Text = StringTable.GetString("res_HP_ToolboxMX");
            lblInitializing.Text = StringTable.GetString("res_err_please_wait");
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Managed components are released only on an explicit Dispose, not during
            // finalization.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            // The base class disposes in both cases.
            base.Dispose( disposing );
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InitializingForm));
            this.lblInitializing = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblInitializing
            // 
            this.lblInitializing.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.lblInitializing, "lblInitializing");
            this.lblInitializing.Name = "lblInitializing";
            // 
            // InitializingForm
            // 
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
            this.Controls.Add(this.lblInitializing);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InitializingForm";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);

        }
        #endregion
    }
}
