/*
 * A Windows Forms button that paints itself from a four-image strip chosen by enabled, focus and
 * hover state, then draws its text centred over the image. Mouse enter and leave set a hover flag
 * and invalidate, so OnPaint picks the hover image on the next repaint. A text-change handler
 * measures new text with a Graphics object created at construction and widens the button when the
 * text no longer fits. When the button is anchored to the right, the handler also shifts it left
 * so its right edge stays put.
 */
using System;
using System.Resources;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
namespace Toolkit.FrameworkTools
{
	public class OOVButton : Button
	{
		/// <summary>
		/// Set by OnMouseEnter and cleared by OnMouseLeave; only OnPaint reads it.
		/// </summary>
		private bool _mouseHover;
		private ImageList imageList;
		private System.ComponentModel.IContainer components = null;
		private System.Drawing.Graphics _gr;

		public OOVButton()
		{
			InitializeComponent();		
			// Created once and kept, so the TextChanged handler can measure text outside a paint
			// event, when no PaintEventArgs graphics is available.
			_gr = CreateGraphics();
			// UserPaint hands all drawing to OnPaint instead of the base button; the other two
			// flags paint in one buffered pass to avoid flicker.
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
		
			// Check for Button-State to Draw Button accordingly
			Image drawImage = imageList.Images[0];
			// Order decides precedence: disabled beats everything, focus shows only when not
			// hovering, then hover; image 0 covers enabled, unfocused and not hovered.
			if(!Enabled)
				drawImage = imageList.Images[1];
			else if(Focused && !_mouseHover)
				drawImage = imageList.Images[2];
			else if(_mouseHover)
				drawImage = imageList.Images[3];

			int butWidth = this.ClientRectangle.Width;
			int butHeight = this.ClientRectangle.Height;

			// The state image is stretched to fill the whole client area, whatever the strip's own
			// image size.
			e.Graphics.DrawImage(drawImage, 
				0 ,
				0,
				butWidth, 
				butHeight);			
		
			StringFormat buttonFormat = new StringFormat();
			buttonFormat.Trimming = StringTrimming.EllipsisCharacter;
			buttonFormat.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.LineLimit;
			buttonFormat.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
			string buttontext = this.Text;
			Font buttonFont = this.Font;
			SolidBrush brush;
			if(!Enabled)
			{
				// Disabled text is drawn in a fixed light grey instead of ForeColor.
				brush = new SolidBrush(Color.FromArgb(235,235,235));
			}
			else
			{
				brush = new SolidBrush(ForeColor);
			}
			
			// Measured with the button width as the layout limit and the same format as
			// DrawString, so an over-long line is capped at the button width. Example: width 86,
			// height 21, text 40x18 gives x = 43 - 20 = 23 and y = 10 - 9 = 1.
			SizeF size = e.Graphics.MeasureString(buttontext, buttonFont, butWidth, buttonFormat);
			float fWidth = size.Width/2;
			int nWidth = butWidth/2;
			float textWidth = nWidth-fWidth;

			float fHeight = size.Height/2;
			int nHeight = butHeight/2;
			float textHeight = nHeight-fHeight;
			
			e.Graphics.DrawString(buttontext, buttonFont, brush, textWidth, textHeight, buttonFormat);

		}

		protected override void OnMouseEnter(System.EventArgs e)
		{
			// Set the _mouseHover flag, so we know we're hovering
			_mouseHover = true;

			// Update the drawing
			Invalidate();

			// Pass this to the base class method
			base.OnMouseEnter (e);
		}

		protected override void OnMouseLeave(System.EventArgs e)
		{
			// Clear the _mouseHover flag, so we know we're not hovering
			_mouseHover = false;

			// Update the drawing
			Invalidate();
			base.OnMouseLeave (e);
		}

		protected override void OnGotFocus(EventArgs e)
		{
			Invalidate();
			base.OnGotFocus (e);
		}


		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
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
			ResourceManager resources = new System.Resources.ResourceManager(typeof(OOVButton));
		
			
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.imageList.ImageSize = new System.Drawing.Size(86, 21);
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			
			this.BackColor = System.Drawing.Color.White;
			this.Cursor = System.Windows.Forms.Cursors.Hand;
			this.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ForeColor = System.Drawing.Color.White;
			this.ImageList = this.imageList;
			this.Size = new System.Drawing.Size(86, 21);
			this.TextChanged += new System.EventHandler(this.OOVButton_TextChanged);

		}
		#endregion


		private void OOVButton_TextChanged(object sender, System.EventArgs e)
		{
			OOVButton newButton = (OOVButton)sender;
			// Measured without a width limit, so the full single-line width is compared with the
			// current button width.
			SizeF size = _gr.MeasureString(newButton.Text , newButton.Font);
			if(size.Width > newButton.Width)
			{	
				// Correctly position the control based on its anchoring
				SizeF nSize = _gr.MeasureString(newButton.Text + "HH" , newButton.Font);
				int difference = (int)nSize.Width - newButton.Width;
				// Only these exact anchor values move the button: X drops by the difference so the
				// right edge keeps its place, clamped at 0. Example: X 50 and difference 24 gives
				// 26; X 10 gives 0.
				if(newButton.Anchor == (AnchorStyles.Top | AnchorStyles.Right) ||
					newButton.Anchor == (AnchorStyles.Bottom | AnchorStyles.Right) ||
					newButton.Anchor == AnchorStyles.Right)
				{
					Point p = newButton.Location;
                    if(p.X > difference)
						p.X -= difference ;
					else
						p.X = 0 ;
					newButton.Location = p;
				}
				
				newButton.Width += difference ;
			}
				
		}
	}
}
