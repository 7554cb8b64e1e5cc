using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Galtarix.Eclipse.Toolkit.Controllers;

namespace Galtarix.Eclipse.Toolkit
{
	/// <summary>
	/// Summary description for VrsAutoResolveDialog.
	/// </summary>
	public class VrsAutoResolveDialog : System.Windows.Forms.Form
	{
		// The dialog manager.

		VrsAutoResolveDialogManager  m_Manager;

		// Required designer variable.

		private System.ComponentModel.IContainer components    = null;
		
		private System.Windows.Forms.GroupBox    groupBoxName;
		private System.Windows.Forms.CheckBox    checkBoxAutoResolve;
		private System.Windows.Forms.Button      buttonRetry;
		private System.Windows.Forms.Button      buttonModify;
		private System.Windows.Forms.Button      buttonCancel;
		private System.Windows.Forms.Button      buttonAccept;
		private System.Windows.Forms.Label       labelErrorName;
		private System.Windows.Forms.Label       labelMessage;

		/// <summary>
		/// Constructor for the dialog.
		/// </summary>

		public VrsAutoResolveDialog ( VrsAutoResolveDialogManager dialogManager )
		{
			// Required for Windows Form Designer support
		
			InitializeComponent();

			// Save the manager in member data.

			m_Manager = dialogManager;

			// Attach the form to the manager.

			m_Manager.Form = this;

			m_Manager.AcceptButton.AddControl ( buttonAccept, new EventHandler<ChangedEventArgs> ( buttonChanged ) );
			m_Manager.CancelButton.AddControl ( buttonCancel, new EventHandler<ChangedEventArgs> ( buttonChanged ) );
			m_Manager.ModifyButton.AddControl ( buttonModify, new EventHandler<ChangedEventArgs> ( buttonChanged ) );
			m_Manager.RetryButton.AddControl ( buttonRetry, new EventHandler<ChangedEventArgs> ( buttonChanged ) );

			m_Manager.TitleLabel.AddControl ( this, new EventHandler<ChangedEventArgs> ( labelChanged ) );
			m_Manager.ErrorNameLabel.AddControl ( labelErrorName, new EventHandler<ChangedEventArgs> ( labelChanged ) );
			m_Manager.MessageLabel.AddControl ( labelMessage, new EventHandler<ChangedEventArgs> ( labelChanged ) );
			m_Manager.RetryButtonLabel.AddControl ( buttonRetry, new EventHandler<ChangedEventArgs> ( labelChanged ) );
			m_Manager.GroupLabel.AddControl ( groupBoxName, new EventHandler<ChangedEventArgs> ( labelChanged ) );

			m_Manager.AutoResolveToggle.AddControl ( checkBoxAutoResolve, new EventHandler<ChangedEventArgs> ( checkBoxChanged ) );

			// Let the manager initialize.

			m_Manager.Initialize (); 

			// Fill in the button labels.

			buttonAccept.Text = m_Manager.AcceptButton.Name;
			buttonCancel.Text = m_Manager.CancelButton.Name;
			buttonModify.Text = m_Manager.ModifyButton.Name;
			buttonRetry.Text = m_Manager.RetryButton.Name;
		} // end VrsAutoResolveDialog

		/// <summary>
		/// Changed handler for buttons.
		/// </summary>

		private void buttonChanged ( object sender, ChangedEventArgs e )
		{
			if ( e.Changes.EnabledChanged )
			{
				((Button)e.Control).Visible = ((ButtonController)sender).Enabled;
				((Button)e.Control).Refresh ();
			}
		} // end buttonChanged

		/// <summary>
		/// Changed handler for labels.
		/// </summary>

		private void labelChanged ( object sender, ChangedEventArgs e )
		{
			if ( e.Changes.ValueChanged )
			{
				((Control)e.Control).Text = ((Setting<string>)sender).Value;
			}
		} // end labelChanged

		/// <summary>
		/// Changed handler for check boxes.
		/// </summary>

		private void checkBoxChanged ( object sender, ChangedEventArgs e )
		{
			if ( e.Changes.EnabledChanged )
			{
				((CheckBox)e.Control).Enabled = ((ToggleSetting)sender).Enabled;
			}

			if ( e.Changes.ValueChanged )
			{
				((CheckBox)e.Control).Checked = ((ToggleSetting)sender).Value;
			}			
		} // end checkBoxChanged

		/// <summary>
		/// Auto resolve box checked (changed) handler.
		/// </summary>

		private void checkBoxAutoResolve_CheckedChanged ( object sender, EventArgs e )
		{
			// Tell the manager.

			m_Manager.AutoResolveToggle.Value = checkBoxAutoResolve.Checked;			
		}

		/// <summary>
		/// Accept button handler.
		/// </summary>

		private void buttonAccept_Click ( object sender, EventArgs e )
		{
			// Tell the manager.

			m_Manager.AcceptButton.Push ();
		}

		/// <summary>
		/// Cancel button handler.
		/// </summary>

		private void buttonCancel_Click ( object sender, EventArgs e )
		{
			// Tell the manager.

			m_Manager.CancelButton.Push ();
		}

		/// <summary>
		/// Modify button handler.
		/// </summary>

		private void buttonModify_Click ( object sender, EventArgs e )
		{
			// Tell the manager.

			m_Manager.ModifyButton.Push ();
		}

		/// <summary>
		/// Retry button handler.
		/// </summary>

		private void buttonRetry_Click ( object sender, EventArgs e )
		{
			// Tell the manager.

			m_Manager.RetryButton.Push ();
		}

		/// <summary>
		/// Dialog close handler. This doesn't allow closure by the user. 	It
		/// converts close to a Cancel press and acknowledges the user's implied
		/// desire to Cancel.
		/// </summary>

		private void VrsAutoResolveDialog_FormClosing ( object sender, FormClosingEventArgs e )
		{
			e.Cancel = true;

			m_Manager.CancelButton.Push ();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if ( components != null ) 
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
			this.groupBoxName = new System.Windows.Forms.GroupBox();
			this.labelMessage = new System.Windows.Forms.Label();
			this.labelErrorName = new System.Windows.Forms.Label();
			this.checkBoxAutoResolve = new System.Windows.Forms.CheckBox();
			this.buttonRetry = new System.Windows.Forms.Button();
			this.buttonModify = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonAccept = new System.Windows.Forms.Button();
			this.groupBoxName.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxName
			// 
			this.groupBoxName.Controls.Add(this.labelMessage);
			this.groupBoxName.Controls.Add(this.labelErrorName);
			this.groupBoxName.Controls.Add(this.checkBoxAutoResolve);
			this.groupBoxName.Location = new System.Drawing.Point(12, 8);
			this.groupBoxName.Name = "groupBoxName";
			this.groupBoxName.Size = new System.Drawing.Size(394, 124);
			this.groupBoxName.TabIndex = 0;
			this.groupBoxName.TabStop = false;
			this.groupBoxName.Text = "Group NameX";
			// 
			// labelMessage
			// 
			this.labelMessage.AutoSize = true;
			this.labelMessage.Location = new System.Drawing.Point(6, 38);
			this.labelMessage.Name = "labelMessage";
			this.labelMessage.Size = new System.Drawing.Size(57, 13);
			this.labelMessage.TabIndex = 2;
			this.labelMessage.Text = "MessageX";
			// 
			// labelErrorName
			// 
			this.labelErrorName.AutoSize = true;
			this.labelErrorName.Location = new System.Drawing.Point(6, 16);
			this.labelErrorName.Name = "labelErrorName";
			this.labelErrorName.Size = new System.Drawing.Size(67, 13);
			this.labelErrorName.TabIndex = 1;
			this.labelErrorName.Text = "Error NameX";
			// 
			// checkBoxAutoResolve
			// 
			this.checkBoxAutoResolve.AutoSize = true;
			this.checkBoxAutoResolve.Location = new System.Drawing.Point(6, 101);
			this.checkBoxAutoResolve.Name = "checkBoxAutoResolve";
			this.checkBoxAutoResolve.Size = new System.Drawing.Size(90, 17);
			this.checkBoxAutoResolve.TabIndex = 0;
			this.checkBoxAutoResolve.Text = "A&uto Resolve";
			this.checkBoxAutoResolve.UseVisualStyleBackColor = true;
			this.checkBoxAutoResolve.CheckedChanged += new System.EventHandler(this.checkBoxAutoResolve_CheckedChanged);
			// 
			// buttonRetry
			// 
			this.buttonRetry.Location = new System.Drawing.Point(331, 142);
			this.buttonRetry.Name = "buttonRetry";
			this.buttonRetry.Size = new System.Drawing.Size(75, 23);
			this.buttonRetry.TabIndex = 1;
			this.buttonRetry.Text = "RetryX";
			this.buttonRetry.UseVisualStyleBackColor = true;
			this.buttonRetry.Click += new System.EventHandler(this.buttonRetry_Click);
			// 
			// buttonModify
			// 
			this.buttonModify.Location = new System.Drawing.Point(250, 142);
			this.buttonModify.Name = "buttonModify";
			this.buttonModify.Size = new System.Drawing.Size(75, 23);
			this.buttonModify.TabIndex = 2;
			this.buttonModify.Text = "ModifyX";
			this.buttonModify.UseVisualStyleBackColor = true;
			this.buttonModify.Click += new System.EventHandler(this.buttonModify_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Location = new System.Drawing.Point(169, 142);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 4;
			this.buttonCancel.Text = "CancelX";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonAccept
			// 
			this.buttonAccept.Location = new System.Drawing.Point(88, 142);
			this.buttonAccept.Name = "buttonAccept";
			this.buttonAccept.Size = new System.Drawing.Size(75, 23);
			this.buttonAccept.TabIndex = 5;
			this.buttonAccept.Text = "AcceptX";
			this.buttonAccept.UseVisualStyleBackColor = true;
			this.buttonAccept.Click += new System.EventHandler(this.buttonAccept_Click);
			// 
			// VrsAutoResolveDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(418, 177);
			this.Controls.Add(this.buttonAccept);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonModify);
			this.Controls.Add(this.buttonRetry);
			this.Controls.Add(this.groupBoxName);
			this.Name = "VrsAutoResolveDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Galtarix VRS Auto Resolve";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.VrsAutoResolveDialog_FormClosing);
			this.groupBoxName.ResumeLayout(false);
			this.groupBoxName.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
