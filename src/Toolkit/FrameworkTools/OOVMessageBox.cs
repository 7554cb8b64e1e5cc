/*
 * Shows a modal message box with a localized, optionally right-to-left layout. A caller uses Show,
 * which creates an instance, writes the title, the message, the button set and the image type into
 * it, mirrors the controls for right-to-left cultures and then calls ShowDialog. While the form
 * loads, OnLoad reads those public fields. It loads a status icon from disk, removes every button
 * panel and button that the chosen set does not use, and fills the remaining button text from the
 * GlobalStrings preference. It then makes the form taller when the measured message needs more
 * room than the label has. Because OnLoad consumes the fields, they must be set before ShowDialog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Threading;
using Toolkit.AppTools;

namespace Toolkit.FrameworkTools {
	/// <summary>
	/// Summary description for OOVMessageBox.
	/// </summary>
	public class OOVMessageBox : RTLForm {
   
      #region Public Instance Variables 
      /// <summary>
      /// Read only in OnLoad: it selects an icon file, or with None it removes the picture and its
      /// right-hand separator.
      /// </summary>
      public OOVMessageBoxImageType _selectedImg;
      /// <summary>
      /// Chooses which buttons survive in OnLoad, and so which DialogResult values ShowDialog can
      /// return.
      /// </summary>
      public OOVMessageBoxButtons _msgButtons;
      /// <summary>
      /// Used only by the CustomCancel layout: when not null it replaces the localized OK text on
      /// btnCustomCancel.
      /// </summary>
      public string _customOkMsg;
      /// <summary>
      /// Applied only when _customOkMsg is also not null; otherwise the button keeps the localized
      /// accessible name.
      /// </summary>
      public string _customOkMsgAccessible;
      #endregion
      #region Private Instance Variables
	   private System.Windows.Forms.Panel mainPanel;
	   private System.Windows.Forms.Panel pnlInfo;
	   private System.Windows.Forms.Panel pnlLower;
	   public System.Windows.Forms.Label lblMessage;
		private System.Windows.Forms.PictureBox picStatusSymbol;
	   private RTLPanel pnlMessage;
	   private System.Windows.Forms.Panel pnlTop15;
		private System.Windows.Forms.Panel pnlOkButton;
		private OOVButton btnOk;
	   private System.Windows.Forms.Panel pnlOkCancel;
		private OOVButton btnOkCancelOk;
		private OOVButton btnOkCancelCancel;
	   private System.Windows.Forms.Panel pnlRightPicSeparator;
	   private System.Windows.Forms.Panel pnlLeftPicSeparator;
	   private System.Windows.Forms.Panel pnlMessageButtonSeparator;
		private OOVButton btnCustomCancel;
		private OOVButton btnYesNoYes;
		private OOVButton btnYesNoNo;
      #endregion
      #region Private Controls and Variables
      /// <summary>
      /// Disposed in Dispose when disposing is true.
      /// </summary>
      private System.ComponentModel.IContainer components = null;
      #endregion

      #region Constructors & Destructor
      /// <summary>
		/// Standard constructor for all OOVForm windows.
		/// </summary>
		public OOVMessageBox() {
         // Determine if the Window is to display right to left
         System.Globalization.CultureInfo ci = Thread.CurrentThread.CurrentUICulture;

         // Only Arabic and Hebrew UI cultures turn on mirroring; Show checks Mirrored afterwards
         // to flip the label and the buttons.
         if ( ( ci.TwoLetterISOLanguageName.Equals("ar" ) ) ||
              ( ci.TwoLetterISOLanguageName.Equals("he" ) ) ) {
            Mirrored = true;
         }

			// Required for Windows Form Designer support
			InitializeComponent();

         // Defaults for a direct construction; Show overwrites the button set and the image type
         // before the dialog is shown.
         _msgButtons = OOVMessageBoxButtons.Ok;
         _selectedImg = OOVMessageBoxImageType.None;
         _customOkMsg = null;
         _customOkMsgAccessible = null;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// Managed components are released only on an explicit dispose; the base form is
			// disposed in either case.
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
      #endregion

      #region Overridden Form Methods
      /// <summary>
      /// Called when the form loads.
      /// </summary>
      protected override void OnLoad(EventArgs e) {
         // Use this to get library default strings for buttons
         StringFactory gStrings = (StringFactory)Preferences.GetValue("GlobalStrings");
	    
         // Set our status message in the form dynamically and resize the form to fit the message.
         string strPath = null;

         // Each icon path is RootDirectory, then resources, then images, then the file name,
         // joined with the platform separator. The loaded image is scaled into a 26 by 26 bitmap
         // to match the 26 pixel width of picStatusSymbol.
         switch (_selectedImg) {
            case OOVMessageBoxImageType.NotAllowed: {
               strPath = (string)Preferences.GetValue("RootDirectory") + System.IO.Path.DirectorySeparatorChar + "resources" + System.IO.Path.DirectorySeparatorChar + "images" + System.IO.Path.DirectorySeparatorChar + "status_notallowed_32.png";
               picStatusSymbol.Image = new Bitmap ( Image.FromFile (strPath), new Size (26, 26) );
               break;
            }
            case OOVMessageBoxImageType.Error: {
               strPath = (string)Preferences.GetValue("RootDirectory") + System.IO.Path.DirectorySeparatorChar + "resources" + System.IO.Path.DirectorySeparatorChar + "images" + System.IO.Path.DirectorySeparatorChar + "status_critical_32.png";
               picStatusSymbol.Image = new Bitmap ( Image.FromFile (strPath), new Size (26, 26) );
               break;
            }
            case OOVMessageBoxImageType.Warning: {
               strPath = (string)Preferences.GetValue("RootDirectory") + System.IO.Path.DirectorySeparatorChar + "resources" + System.IO.Path.DirectorySeparatorChar + "images" + System.IO.Path.DirectorySeparatorChar + "status_minor_32.png";
               picStatusSymbol.Image = new Bitmap ( Image.FromFile (strPath), new Size (26, 26) );
               break;
            }
            case OOVMessageBoxImageType.Information: {
               strPath = (string)Preferences.GetValue("RootDirectory") + System.IO.Path.DirectorySeparatorChar + "resources" + System.IO.Path.DirectorySeparatorChar + "images" + System.IO.Path.DirectorySeparatorChar + "status_informational_32.png";
               picStatusSymbol.Image = new Bitmap( Image.FromFile(strPath), new Size(26, 26));
               break;
            }
            case OOVMessageBoxImageType.Question: {
               strPath = (string)Preferences.GetValue("RootDirectory") + System.IO.Path.DirectorySeparatorChar + "resources" + System.IO.Path.DirectorySeparatorChar + "images" + System.IO.Path.DirectorySeparatorChar + "status_unknown_32.png";
               picStatusSymbol.Image = new Bitmap( Image.FromFile(strPath), new Size(26, 26));
               break;
            }
            // Removing the picture and its right separator lets the Fill-docked label take their
            // space. pnlLeftPicSeparator stays as a 15 pixel left margin.
            case OOVMessageBoxImageType.None: {
               // Make sure to remove all of the picturebox and the right hand separator, and center only the label message text
               pnlMessage.Controls.Remove ( picStatusSymbol );
               pnlMessage.Controls.Remove ( pnlRightPicSeparator );
               lblMessage.TextAlign = ContentAlignment.MiddleCenter;
               break;
            }
         } // End switch (_selectedImg)

         // Each case keeps one button group. Ok keeps pnlOkButton and drops pnlOkCancel. The other
         // cases drop pnlOkButton and strip pnlOkCancel down to their own buttons. A value
         // matching no case leaves every button in place.
         switch (_msgButtons) {
            case OOVMessageBoxButtons.Ok: {
               btnOk.Text = gStrings.GetString("res_OK");
               btnOk.AccessibleName = gStrings.GetString("res_OK_508");
               pnlOkButton.Dock = DockStyle.Fill;
               
               // Make sure to remove the Yes/No and OK/Cancel buttons
               pnlLower.Controls.Remove ( pnlOkCancel );
               
               break;
            }
            // The dialog returns OK from btnOkCancelOk or Cancel from btnOkCancelCancel, per their
            // designer DialogResult values.
            case OOVMessageBoxButtons.OkCancel: {
               btnOkCancelOk.Text = gStrings.GetString("res_OK");
               btnOkCancelOk.AccessibleName = gStrings.GetString("res_OK_508");

               btnOkCancelCancel.Text = gStrings.GetString("res_Cancel");
               btnOkCancelCancel.AccessibleName = gStrings.GetString("res_Cancel_508");
               pnlOkCancel.Dock = DockStyle.Fill;

               // Make sure to remove the Yes/No and the Custom Ok buttons
               pnlOkCancel.Controls.Remove ( btnYesNoYes );
               pnlOkCancel.Controls.Remove ( btnYesNoNo );
               pnlOkCancel.Controls.Remove ( btnCustomCancel );
               
               // Make sure to remove the OK button panel
               pnlLower.Controls.Remove ( pnlOkButton );

               break;
            }
            // btnCustomCancel carries DialogResult.Yes from the designer, so this layout returns
            // Yes for its first button and Cancel for btnOkCancelCancel, not OK.
            case OOVMessageBoxButtons.CustomCancel: {
               btnCustomCancel.Text = gStrings.GetString("res_OK");
               btnCustomCancel.AccessibleName = gStrings.GetString("res_OK_508");

               btnOkCancelCancel.Text = gStrings.GetString("res_Cancel");
               btnOkCancelCancel.AccessibleName = gStrings.GetString("res_Cancel_508");
               pnlOkCancel.Dock = DockStyle.Fill;

               // Make sure to remove the Ok(OkCancel Buttons), and the Yes/No button
               pnlOkCancel.Controls.Remove ( btnYesNoYes );
               pnlOkCancel.Controls.Remove ( btnYesNoNo );
               pnlOkCancel.Controls.Remove ( btnOkCancelOk );
               
               // Make sure to remove the OK button panel
               pnlLower.Controls.Remove ( pnlOkButton );

               // Custom text is applied after the localized defaults, so it takes precedence for
               // this layout only.
               if (_customOkMsg != null) {
                  // Save our graphics for calculations
                  using (Graphics containerGraphics = CreateGraphics()) {
                     btnCustomCancel.Text = _customOkMsg;

                     if (_customOkMsgAccessible != null) {
                        btnCustomCancel.AccessibleName = _customOkMsgAccessible;
                     }
                  }
               }

               break;
            }
            // Yes and No come from the designer DialogResult values of btnYesNoYes and btnYesNoNo.
            case OOVMessageBoxButtons.YesNo: {
               btnYesNoYes.Text = gStrings.GetString("res_Yes");
               btnYesNoYes.AccessibleName = gStrings.GetString("res_Yes_508");

               btnYesNoNo.Text = gStrings.GetString("res_No");
               btnYesNoNo.AccessibleName = gStrings.GetString("res_No_508");
               pnlOkCancel.Dock = DockStyle.Fill;

               // Make sure to remove the Ok/Cancel buttons
               pnlOkCancel.Controls.Remove ( btnOkCancelOk );
               pnlOkCancel.Controls.Remove ( btnOkCancelCancel );
               pnlOkCancel.Controls.Remove ( btnCustomCancel );

               // Make sure to remove the OK button panel
               pnlLower.Controls.Remove ( pnlOkButton );

               break;
            }
         } // End switch (_msgButtons)

         // Determine whether the label height is greater than the default height.
         using (Graphics theGraphics = CreateGraphics()) {
            // The text is measured against the label width with a 600 pixel height cap, so
            // MeasureString wraps long lines to that width.
            SizeF theSizeF = new SizeF ( (float)lblMessage.Size.Width, 600 );
            SizeF theStringSize = theGraphics.MeasureString (lblMessage.Text, lblMessage.Font, theSizeF );
            
            // Check the number of line breaks and vertical length needed
            char [] theBreak = {'\n'};
            String [] lines = lblMessage.Text.Split ( theBreak );
            float stringHeight;

            // One form font height is added per explicit line break, or one height for single-line
            // text. For example, with a measured height of 45, three lines and a font height of
            // 13, stringHeight is 45 + 13 × 2 = 71.
            if ( lines.Length > 1 ) {
               stringHeight = theStringSize.Height + ( ( (float)this.Font.Height ) * ( lines.Length - 1 ) );
            } else {
               stringHeight = theStringSize.Height + this.Font.Height;
            }

            // Continuing that example, 71 exceeds the designer label height of 53, so the
            // difference is 18. Adding 2 × 13 + 1 = 27 gives 45, and the form grows by 45 pixels.
            // The Fill-docked label absorbs that growth because the other docked panels have fixed
            // heights.
            if (stringHeight > lblMessage.Size.Height) {
               int heightDifference = (int)stringHeight - lblMessage.Size.Height;
               heightDifference += (2 * this.Font.Height+1);
               Size newSize = new Size( Size.Width, Size.Height + heightDifference);
               Size = newSize;
            }
         } // End using (Graphics theGraphics = CreateGraphics())
      
         // Call our base class event
         base.OnLoad(e);
		}
      #endregion

      #region Public Static Methods 
      /// <summary>
		/// Message box methods to create pop-up messages of Yes->No calls back to primary dialog.
		/// </summary>
		public static DialogResult Show(string title, string msg, OOVMessageBoxButtons msgButtons, OOVMessageBoxImageType imageType) {
			// Create a new form to display our message
			OOVMessageBox msgBox = new OOVMessageBox();

         // Set the window title
			msgBox.Text = title;

			// Set our message text and button(s)
			msgBox.lblMessage.Text = msg;

         // These fields must be set here, before ShowDialog, because OnLoad reads them while the
         // dialog opens.
         msgBox._msgButtons = msgButtons;
			msgBox._selectedImg = imageType;

         msgBox.AccessibleName = title;
         msgBox.lblMessage.AccessibleName = msg;

         // Check if we are set to Right to Left
         if ( msgBox.Mirrored ) {
            // The label, the message panel and all six buttons are mirrored, including buttons
            // that OnLoad will later remove, because removal has not happened yet.
            msgBox.lblMessage.RightToLeft = RightToLeft.Yes;
            msgBox.pnlMessage.Mirrored = true;
            msgBox.btnOk.RightToLeft = RightToLeft.Yes;
            msgBox.btnOkCancelOk.RightToLeft = RightToLeft.Yes;
            msgBox.btnOkCancelCancel.RightToLeft = RightToLeft.Yes;
            msgBox.btnCustomCancel.RightToLeft = RightToLeft.Yes;
            msgBox.btnYesNoYes.RightToLeft = RightToLeft.Yes;
            msgBox.btnYesNoNo.RightToLeft = RightToLeft.Yes;
         }

			// Show the form
			return msgBox.ShowDialog();
		}
      
      /// <summary>
		/// This was here only to allow us to create a message that doesn't have an associated image symbol.
		/// </summary>
		public static DialogResult Show(string title, string msg, OOVMessageBoxButtons msgButtons) {
			// Passing None makes OnLoad drop the icon and center the message text.
			return Show(title, msg, msgButtons, OOVMessageBoxImageType.None);
		}
      #endregion
      #region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
         this.components = new System.ComponentModel.Container();
         this.mainPanel = new System.Windows.Forms.Panel();
         this.pnlInfo = new System.Windows.Forms.Panel();
         this.pnlMessage = new Toolkit.FrameworkTools.RTLPanel();
         this.lblMessage = new System.Windows.Forms.Label();
         this.pnlRightPicSeparator = new System.Windows.Forms.Panel();
         this.picStatusSymbol = new System.Windows.Forms.PictureBox();
         this.pnlLeftPicSeparator = new System.Windows.Forms.Panel();
         this.pnlTop15 = new System.Windows.Forms.Panel();
         this.pnlMessageButtonSeparator = new System.Windows.Forms.Panel();
         this.pnlLower = new System.Windows.Forms.Panel();
         this.pnlOkCancel = new System.Windows.Forms.Panel();
         this.btnCustomCancel = new Toolkit.FrameworkTools.OOVButton();
         this.btnYesNoNo = new Toolkit.FrameworkTools.OOVButton();
         this.btnYesNoYes = new Toolkit.FrameworkTools.OOVButton();
         this.btnOkCancelCancel = new Toolkit.FrameworkTools.OOVButton();
         this.btnOkCancelOk = new Toolkit.FrameworkTools.OOVButton();
         this.pnlOkButton = new System.Windows.Forms.Panel();
         this.btnOk = new Toolkit.FrameworkTools.OOVButton();
         this.mainPanel.SuspendLayout();
         this.pnlInfo.SuspendLayout();
         this.pnlMessage.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.picStatusSymbol)).BeginInit();
         this.pnlLower.SuspendLayout();
         this.pnlOkCancel.SuspendLayout();
         this.pnlOkButton.SuspendLayout();
         this.SuspendLayout();
         // 
         // mainPanel
         // 
         this.mainPanel.BackColor = System.Drawing.Color.FromArgb(((byte)(204)), ((byte)(204)), ((byte)(204)));
         this.mainPanel.Controls.Add(this.pnlInfo);
         this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
         this.mainPanel.Location = new System.Drawing.Point(0, 0);
         this.mainPanel.Name = "mainPanel";
         this.mainPanel.Size = new System.Drawing.Size(424, 120);
         this.mainPanel.TabIndex = 1;
         // 
         // pnlInfo
         // 
         this.pnlInfo.BackColor = System.Drawing.Color.White;
         this.pnlInfo.Controls.Add(this.pnlMessage);
         this.pnlInfo.Controls.Add(this.pnlLower);
         this.pnlInfo.Dock = System.Windows.Forms.DockStyle.Fill;
         this.pnlInfo.Location = new System.Drawing.Point(0, 0);
         this.pnlInfo.Name = "pnlInfo";
         this.pnlInfo.Size = new System.Drawing.Size(424, 120);
         this.pnlInfo.TabIndex = 11;
         // 
         // pnlMessage
         // 
         this.pnlMessage.Controls.Add(this.lblMessage);
         this.pnlMessage.Controls.Add(this.pnlRightPicSeparator);
         this.pnlMessage.Controls.Add(this.picStatusSymbol);
         this.pnlMessage.Controls.Add(this.pnlLeftPicSeparator);
         this.pnlMessage.Controls.Add(this.pnlTop15);
         this.pnlMessage.Controls.Add(this.pnlMessageButtonSeparator);
         this.pnlMessage.Dock = System.Windows.Forms.DockStyle.Fill;
         this.pnlMessage.Location = new System.Drawing.Point(0, 0);
         this.pnlMessage.Name = "pnlMessage";
         this.pnlMessage.Size = new System.Drawing.Size(424, 88);
         this.pnlMessage.TabIndex = 2;
         // 
         // lblMessage
         // 
         this.lblMessage.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
         this.lblMessage.Dock = System.Windows.Forms.DockStyle.Fill;
         this.lblMessage.Font = new System.Drawing.Font("Arial", 9.75F);
         this.lblMessage.ImeMode = System.Windows.Forms.ImeMode.NoControl;
         this.lblMessage.Location = new System.Drawing.Point(56, 15);
         this.lblMessage.Name = "lblMessage";
         this.lblMessage.Size = new System.Drawing.Size(368, 53);
         this.lblMessage.TabIndex = 5;
         // 
         // pnlRightPicSeparator
         // 
         this.pnlRightPicSeparator.Dock = System.Windows.Forms.DockStyle.Left;
         this.pnlRightPicSeparator.Location = new System.Drawing.Point(41, 15);
         this.pnlRightPicSeparator.Name = "pnlRightPicSeparator";
         this.pnlRightPicSeparator.Size = new System.Drawing.Size(15, 53);
         this.pnlRightPicSeparator.TabIndex = 4;
         // 
         // picStatusSymbol
         // 
         this.picStatusSymbol.Dock = System.Windows.Forms.DockStyle.Left;
         this.picStatusSymbol.ImeMode = System.Windows.Forms.ImeMode.NoControl;
         this.picStatusSymbol.Location = new System.Drawing.Point(15, 15);
         this.picStatusSymbol.Name = "picStatusSymbol";
         this.picStatusSymbol.Size = new System.Drawing.Size(26, 53);
         this.picStatusSymbol.TabIndex = 15;
         this.picStatusSymbol.TabStop = false;
         // 
         // pnlLeftPicSeparator
         // 
         this.pnlLeftPicSeparator.Dock = System.Windows.Forms.DockStyle.Left;
         this.pnlLeftPicSeparator.Location = new System.Drawing.Point(0, 15);
         this.pnlLeftPicSeparator.Name = "pnlLeftPicSeparator";
         this.pnlLeftPicSeparator.Size = new System.Drawing.Size(15, 53);
         this.pnlLeftPicSeparator.TabIndex = 3;
         // 
         // pnlTop15
         // 
         this.pnlTop15.Dock = System.Windows.Forms.DockStyle.Top;
         this.pnlTop15.Location = new System.Drawing.Point(0, 0);
         this.pnlTop15.Name = "pnlTop15";
         this.pnlTop15.Size = new System.Drawing.Size(424, 15);
         this.pnlTop15.TabIndex = 2;
         // 
         // pnlMessageButtonSeparator
         // 
         this.pnlMessageButtonSeparator.Dock = System.Windows.Forms.DockStyle.Bottom;
         this.pnlMessageButtonSeparator.Location = new System.Drawing.Point(0, 68);
         this.pnlMessageButtonSeparator.Name = "pnlMessageButtonSeparator";
         this.pnlMessageButtonSeparator.Size = new System.Drawing.Size(424, 20);
         this.pnlMessageButtonSeparator.TabIndex = 6;
         // 
         // pnlLower
         // 
         this.pnlLower.Controls.Add(this.pnlOkCancel);
         this.pnlLower.Controls.Add(this.pnlOkButton);
         this.pnlLower.Dock = System.Windows.Forms.DockStyle.Bottom;
         this.pnlLower.Location = new System.Drawing.Point(0, 88);
         this.pnlLower.Name = "pnlLower";
         this.pnlLower.Size = new System.Drawing.Size(424, 32);
         this.pnlLower.TabIndex = 13;
         // 
         // pnlOkCancel
         // 
         this.pnlOkCancel.BackColor = System.Drawing.Color.White;
         this.pnlOkCancel.Controls.Add(this.btnCustomCancel);
         this.pnlOkCancel.Controls.Add(this.btnYesNoNo);
         this.pnlOkCancel.Controls.Add(this.btnYesNoYes);
         this.pnlOkCancel.Controls.Add(this.btnOkCancelCancel);
         this.pnlOkCancel.Controls.Add(this.btnOkCancelOk);
         this.pnlOkCancel.Dock = System.Windows.Forms.DockStyle.Fill;
         this.pnlOkCancel.Location = new System.Drawing.Point(0, 0);
         this.pnlOkCancel.Name = "pnlOkCancel";
         this.pnlOkCancel.Size = new System.Drawing.Size(424, 32);
         this.pnlOkCancel.TabIndex = 7;
         // 
         // btnCustomCancel
         // 
         this.btnCustomCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
         this.btnCustomCancel.AutoSize = true;
         this.btnCustomCancel.BackColor = System.Drawing.Color.White;
         this.btnCustomCancel.Cursor = System.Windows.Forms.Cursors.Hand;
         this.btnCustomCancel.DialogResult = System.Windows.Forms.DialogResult.Yes;
         this.btnCustomCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.btnCustomCancel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.btnCustomCancel.ForeColor = System.Drawing.Color.White;
         this.btnCustomCancel.Location = new System.Drawing.Point(10, 0);
         this.btnCustomCancel.Name = "btnCustomCancel";
         this.btnCustomCancel.Size = new System.Drawing.Size(86, 21);
         this.btnCustomCancel.TabIndex = 10;
         this.btnCustomCancel.UseVisualStyleBackColor = false;
         // 
         // btnYesNoNo
         // 
         this.btnYesNoNo.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
         this.btnYesNoNo.BackColor = System.Drawing.Color.White;
         this.btnYesNoNo.Cursor = System.Windows.Forms.Cursors.Hand;
         this.btnYesNoNo.DialogResult = System.Windows.Forms.DialogResult.No;
         this.btnYesNoNo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.btnYesNoNo.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.btnYesNoNo.ForeColor = System.Drawing.Color.White;
         this.btnYesNoNo.Location = new System.Drawing.Point(326, 0);
         this.btnYesNoNo.Name = "btnYesNoNo";
         this.btnYesNoNo.Size = new System.Drawing.Size(86, 21);
         this.btnYesNoNo.TabIndex = 9;
         this.btnYesNoNo.UseVisualStyleBackColor = false;
         // 
         // btnYesNoYes
         // 
         this.btnYesNoYes.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
         this.btnYesNoYes.BackColor = System.Drawing.Color.White;
         this.btnYesNoYes.Cursor = System.Windows.Forms.Cursors.Hand;
         this.btnYesNoYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
         this.btnYesNoYes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.btnYesNoYes.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.btnYesNoYes.ForeColor = System.Drawing.Color.White;
         this.btnYesNoYes.Location = new System.Drawing.Point(233, 0);
         this.btnYesNoYes.Name = "btnYesNoYes";
         this.btnYesNoYes.Size = new System.Drawing.Size(86, 21);
         this.btnYesNoYes.TabIndex = 8;
         this.btnYesNoYes.UseVisualStyleBackColor = false;
         // 
         // btnOkCancelCancel
         // 
         this.btnOkCancelCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
         this.btnOkCancelCancel.BackColor = System.Drawing.Color.White;
         this.btnOkCancelCancel.Cursor = System.Windows.Forms.Cursors.Hand;
         this.btnOkCancelCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.btnOkCancelCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.btnOkCancelCancel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.btnOkCancelCancel.ForeColor = System.Drawing.Color.White;
         this.btnOkCancelCancel.Location = new System.Drawing.Point(326, 0);
         this.btnOkCancelCancel.Name = "btnOkCancelCancel";
         this.btnOkCancelCancel.Size = new System.Drawing.Size(86, 21);
         this.btnOkCancelCancel.TabIndex = 9;
         this.btnOkCancelCancel.Text = "Cancel";
         this.btnOkCancelCancel.UseVisualStyleBackColor = false;
         // 
         // btnOkCancelOk
         // 
         this.btnOkCancelOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
         this.btnOkCancelOk.Anchor = System.Windows.Forms.AnchorStyles.None;
         this.btnOkCancelOk.BackColor = System.Drawing.Color.White;
         this.btnOkCancelOk.Cursor = System.Windows.Forms.Cursors.Hand;
         this.btnOkCancelOk.DialogResult = System.Windows.Forms.DialogResult.OK;
         this.btnOkCancelOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.btnOkCancelOk.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
         this.btnOkCancelOk.ForeColor = System.Drawing.Color.White;
         this.btnOkCancelOk.ImeMode = System.Windows.Forms.ImeMode.NoControl;
         this.btnOkCancelOk.Location = new System.Drawing.Point(276, 0);
         this.btnOkCancelOk.Name = "btnOkCancelOk";
         this.btnOkCancelOk.Size = new System.Drawing.Size(88, 21);
         this.btnOkCancelOk.TabIndex = 8;
         this.btnOkCancelOk.Text = "OK";
         this.btnOkCancelOk.UseVisualStyleBackColor = false;
         // 
         // pnlOkButton
         // 
         this.pnlOkButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
         this.pnlOkButton.BackColor = System.Drawing.Color.White;
         this.pnlOkButton.Controls.Add(this.btnOk);
         this.pnlOkButton.Location = new System.Drawing.Point(8, 8);
         this.pnlOkButton.Name = "pnlOkButton";
         this.pnlOkButton.Size = new System.Drawing.Size(338, 32);
         this.pnlOkButton.TabIndex = 12;
         // 
         // btnOk
         // 
         this.btnOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
         this.btnOk.Anchor = System.Windows.Forms.AnchorStyles.None;
         this.btnOk.BackColor = System.Drawing.Color.White;
         this.btnOk.Cursor = System.Windows.Forms.Cursors.Hand;
         this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
         this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.btnOk.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
         this.btnOk.ForeColor = System.Drawing.Color.White;
         this.btnOk.ImeMode = System.Windows.Forms.ImeMode.NoControl;
         this.btnOk.Location = new System.Drawing.Point(125, 0);
         this.btnOk.Name = "btnOk";
         this.btnOk.Size = new System.Drawing.Size(88, 21);
         this.btnOk.TabIndex = 8;
         this.btnOk.Text = "OK";
         this.btnOk.UseVisualStyleBackColor = false;
         // 
         // OOVMessageBox
         // 
         this.AccessibleRole = System.Windows.Forms.AccessibleRole.Alert;
         this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
         this.ClientSize = new System.Drawing.Size(424, 120);
         this.Controls.Add(this.mainPanel);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "OOVMessageBox";
         this.ShowInTaskbar = false;
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
         this.mainPanel.ResumeLayout(false);
         this.pnlInfo.ResumeLayout(false);
         this.pnlMessage.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.picStatusSymbol)).EndInit();
         this.pnlLower.ResumeLayout(false);
         this.pnlOkCancel.ResumeLayout(false);
         this.pnlOkCancel.PerformLayout();
         this.pnlOkButton.ResumeLayout(false);
         this.ResumeLayout(false);

		}
		#endregion
   }
}
