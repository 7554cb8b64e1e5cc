/*
 * Draws a button whose whole face is one of four images from an embedded image list, chosen by
 * state, with the text centred on top on a single line. Mouse enter and leave, focus and enable
 * changes update flags and invalidate, so OnPaint picks the matching image. Clicks are dropped
 * while disabled. When the text changes and no longer fits, the button widens itself, first
 * shifting left if it is anchored to the right only, so that its right edge stays in place.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace Toolkit.FrameworkTools
{
	/// <summary>
	/// Owner-drawn button with a gray image background.
	/// </summary>
	public class OOVGrayBGButton : System.Windows.Forms.Button
	{
        /// <summary>
        /// Set on mouse enter and cleared on leave; in OnPaint it outranks focus.
        /// </summary>
        private bool _mouseHover;
        private System.Windows.Forms.ImageList imageList;
		private bool _isDisabled;
		/// <summary>
		/// Created once in the constructor and kept for measuring text in the TextChanged handler,
		/// which runs outside any paint call.
		/// </summary>
		private System.Drawing.Graphics _gr;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public OOVGrayBGButton()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Init the _gr variable
			this._gr = this.CreateGraphics();

			// UserPaint hands all drawing to OnPaint, and double buffering with painting only in
			// WM_PAINT avoids a separate background erase.
			this.SetStyle( ControlStyles.DoubleBuffer | ControlStyles.UserPaint | 
				ControlStyles.AllPaintingInWmPaint, true );

			_isDisabled = false;
            this.Enabled = true;
		}

		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			//calculate string measurements
			Image img = this.imageList.Images[0];
			// Order of choice: disabled uses image 1, focused without hover uses image 2, hover
			// uses image 3, and anything else uses image 0, so the list needs at least four
			// images.
			if(this._isDisabled)
			{
				img = this.imageList.Images[1];
			}
			else if( this.Focused && !this._mouseHover)
			{
				img = this.imageList.Images[2];
			}
			else if(this._mouseHover)
			{
				img = this.imageList.Images[3];
			}

			//draw the background
			int controlWidth = this.ClientRectangle.Width;
			int controlHeight = this.ClientRectangle.Height;
			e.Graphics.DrawImage( img,
				0, 0,
				controlWidth, controlHeight );
			//draw the text
			StringFormat sFormat = new StringFormat();
			sFormat.Trimming = StringTrimming.EllipsisCharacter;
			sFormat.FormatFlags = StringFormatFlags.NoWrap
				| StringFormatFlags.LineLimit;
		
			// Show underlines the character after an ampersand instead of printing the ampersand.
			sFormat.HotkeyPrefix =
				System.Drawing.Text.HotkeyPrefix.Show;


			string strText = this.Text;
			Font strFont = this.Font;	
			SolidBrush stringBrush;
			// Disabled text uses a fixed light gray, not ForeColor.
			if(this._isDisabled)
			{
				stringBrush = new SolidBrush( Color.FromArgb(235, 235, 235) );
			}
			else
			{
				stringBrush = new SolidBrush( this.ForeColor );

			}
			SizeF strSize = e.Graphics.MeasureString( strText, strFont, controlWidth, 
				sFormat );
			// Centring example: a control 86 wide with text measuring 40 gives x = 43 - 20 = 23.
			float strWidth = strSize.Width/2;
			int  buttonWidth = (int)(controlWidth/2);
			float strCoorX = (float) buttonWidth - strWidth;
			float strHeight = strSize.Height/2;
			int  buttonHeight = (int)(controlHeight/2);
			float strCoorY = (float) buttonHeight - strHeight;
			e.Graphics.DrawString( strText, strFont, stringBrush, strCoorX, 
				strCoorY, sFormat);
		}


        protected override void OnClick(EventArgs e)
		{
			// Base OnClick raises Click, so a disabled button raises no Click.
			if(!this._isDisabled)
			{
				base.OnClick (e);
			}
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			// The image and text colour in OnPaint follow this flag, so a repaint is requested.
			this._isDisabled = !this.Enabled;

			this.Invalidate();

			base.OnEnabledChanged (e);
		}
		protected override void OnMouseEnter(EventArgs e)
		{
			this._mouseHover = true;

            // The cursor shows whether clicking will do anything.
            if (_isDisabled)
            {
                Cursor = Cursors.No;
            }
            else
            {
                Cursor = Cursors.Hand;
            }

            this.Invalidate();
			base.OnMouseEnter (e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			this._mouseHover = false;

			this.Invalidate();

			base.OnMouseLeave (e);
		}

		/// <summary>
		/// The focused image differs from the normal one, so repaint.
		/// </summary>
		protected override void OnGotFocus(EventArgs e)
		{
			this.Invalidate();
			base.OnGotFocus (e);
		}



		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OOVGrayBGButton));
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "");
            this.imageList.Images.SetKeyName(1, "");
            this.imageList.Images.SetKeyName(2, "");
            this.imageList.Images.SetKeyName(3, "");
            // 
            // OOVGrayBGButton
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.White;
            this.ImageList = this.imageList;
            this.Size = new System.Drawing.Size(86, 21);
            this.UseVisualStyleBackColor = false;
            this.TextChanged += new System.EventHandler(this.OOVGrayBGButton_TextChanged);
            this.ResumeLayout(false);

		}
		#endregion

		private void OOVGrayBGButton_TextChanged(object sender, EventArgs e)
		{
			OOVGrayBGButton btn = (OOVGrayBGButton)sender;
			float width = this._gr.MeasureString(btn.Text, btn.Font).Width;

			// Grows only and never shrinks.
			if(width > btn.Width)
			{
				// We need to autogrow
				int diff = (int) this._gr.MeasureString(btn.Text + "HH", btn.Font).Width-btn.Width;

				// Only these exact anchor values count. With a right anchor and no left anchor, X
				// moves left by diff so the right edge stays put, clamped at 0.
				if (btn.Anchor == (AnchorStyles.Top | AnchorStyles.Right)
					|| btn.Anchor == (AnchorStyles.Bottom | AnchorStyles.Right)
					|| btn.Anchor == (AnchorStyles.Right))
				{
					Point newLoc = btn.Location;
					if (newLoc.X > diff)
						newLoc.X -= diff;
					else
						newLoc.X = 0;
					btn.Location = newLoc;
				}
				btn.Width += diff;
			}

		}
	}
}
