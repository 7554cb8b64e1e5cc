/*
 * Shows the status of a device's consumable supplies as a Windows Forms user control. The device
 * constructor and RefreshSettings fetch a SuppliesStatusPage, build the control tree with
 * InitializeComponent, then run InitializeSuppliesStatusControl. That method applies right-to-left
 * layout and localized text, calls DetermineSupply, and last widens the columns to the widest text
 * measured along the way. DetermineSupply passes each present supply to DetermineSupplyState,
 * whose status code picks a handler. The handler either fills the name, part number, level bar and
 * list view, or swaps them for a message box. Handlers share bWarrantyDisplayed, so the warranty
 * panel is built once and later supplies can only add it back or replace its text.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;
using Toolkit.AppTools;
using Toolkit.DeviceEnumeration;
using Toolkit.EWS.Xml;
using Toolkit.ErrorHandling;
using Toolkit.FrameworkTools;
using Tools.Utilities;

namespace Toolkit.TeldeDex
{
	/// <summary>
	/// Implements three toolkit interfaces: PrintPage prints mainPanel through printForm,
	/// RefreshSettings refetches the page and rebuilds every control, and RetrieveError returns the
	/// error text left by the latest fetch. The page has supply content only after the device
	/// constructor has run.
	/// </summary>
	public class SuppliesStatusControl : System.Windows.Forms.UserControl, Toolkit.AppTools.IPrintablePage,Toolkit.AppTools.IRefreshable, Toolkit.AppTools.IDeviceError
	{	
		/// <summary>
		/// Supply data from the latest fetch. It is null before any fetch, which is why
		/// Re_Size_Supplies_Percent_Labels checks it before use. DetermineSupply uses a null supply
		/// property to skip that supply's state handler.
		/// </summary>
		protected Toolkit.EWS.Xml.SuppliesStatusPage _suppliesStatus = null;
		/// <summary>
		/// True once Warranty_Statement or Warranty_Statement_Override has put warrantyPanel on
		/// mainPanel. While false, a supply handled without a warranty note removes the panel; once
		/// true, those removals are skipped. So one supply that needs the note keeps it visible
		/// whatever order the others come in. RefreshSettings resets it because the rebuild creates
		/// a new warrantyPanel.
		/// </summary>
		private bool bWarrantyDisplayed = false;
		
		/// <summary>
		/// Source of the localized strings on the page, each looked up by key with GetString. It is
		/// set only in the device constructor, from the device's ViewProcessor entry.
		/// </summary>
		private StringFactory _resourceMgr;

		/// <summary>
		/// Device whose indexer supplies the ViewProcessor and the recycle and anti-counterfeit
		/// link targets; its Model is passed along with refresh errors.
		/// </summary>
		private ClientDevice		_theDevice;
		/// <summary>
		/// Error text from GetDynamicObject; null means the fetch succeeded. RefreshSettings parses
		/// it as an integer error number for ErrorManager, and RetrieveError hands it out
		/// unchanged.
		/// </summary>
		private string				_error;

		/// <summary>
		/// Width in pixels that the first list-view column must reach. It starts at 300 or the
		/// black list view's first column width and grows in getColumnString while the supplies are
		/// processed. adjustColumnWidths then applies it to all five sections at once.
		/// </summary>
		private float _columnWidth;		
		/// <summary>
		/// Graphics of this control, used to measure note text in getColumnString. It has to exist
		/// before DetermineSupply runs, and InitializeSuppliesStatusControl creates it in that
		/// order.
		/// </summary>
		private System.Drawing.Graphics _gr;



		/// <summary>
		/// Status codes read from each supply's SuppliesStatus by a plain integer cast in
		/// DetermineSupplyState, so these numbers must stay equal to the codes the page carries. A
		/// code with no member here falls to the default branch and is shown like SupplyUnknown.
		/// </summary>
		private enum SuppliesStatusStates
		{
			AuthenticHPSupply = 0,
			SupplyWrong = 1,
			SupplyMissing = 2,
			BadELabel = 3,
			MissingELabel = 4,
			/// <summary>
			/// Has its own case label but shares the default branch, so it shows exactly like an
			/// undefined code.
			/// </summary>
			SupplyUnknown = 5,
			NonHPSupply = 6,
			/// <summary>
			/// Used and UsedEOL share the Supply_Used handler, so the page shows them identically.
			/// </summary>
			Used = 7,
			UsedEOL = 8,
			NotDesignedFor = 9,
			Incompatible = 10
		}

		/// <summary>
		/// The supplies the page has a section for.
		/// </summary>
		public enum Supplies
		{
			/// <summary>
			/// Each member selects both a supply object on _suppliesStatus and the matching set of
			/// controls; ImagingDrum pairs with ImageDrumSupply and the drum-prefixed controls.
			/// </summary>
			Black,
			Cyan,
			Magenta,
			Yellow,
			ImagingDrum
		}

		/// <summary>
		/// Builds only the control layout: _theDevice, _resourceMgr and _suppliesStatus stay null
		/// and no supply data is loaded.
		/// </summary>
		public SuppliesStatusControl()
		{
			this.InitializeComponent();			
		}

		/// <summary>
		/// Chains to the parameterless constructor first, so every control exists before the
		/// fetched data is applied to it.
		/// </summary>
		public SuppliesStatusControl( ClientDevice device) :
			this()
		{
			_theDevice = device;
			// The cast assumes the device's ViewProcessor entry holds a ViewProcessor; its
			// StringFactory becomes the page's string source.
			ViewProcessor vp = (ViewProcessor)device["ViewProcessor"];
			_resourceMgr = vp.StringFactory;
			_error = null;
			// Fetches the supplies page for this device. On failure _error receives the error text
			// and no further setup happens in this constructor.
			_suppliesStatus = (Toolkit.EWS.Xml.SuppliesStatusPage)AppUtilities.GetDynamicObject(_theDevice, "SuppliesStatusPage", out _error);

			// With an error the control keeps its layout defaults, and the caller can read the
			// error through RetrieveError.
			if( _error == null )
			{			     
				this.InitializeSuppliesStatusControl();
			}
		}
		
		
		/// <summary>
		/// Fills freshly built controls in a fixed order: right-to-left settings, measuring state,
		/// accessible descriptions, ordering and recycling text, the supply sections, and last the
		/// column widening. The widening depends on text measured during the supply step.
		/// RefreshSettings calls this again after a rebuild, so each run works on new controls.
		/// </summary>
		protected void InitializeSuppliesStatusControl()
		{		 
          
			
			System.Globalization.CultureInfo culture = Thread.CurrentThread.CurrentUICulture;

			// Arabic and Hebrew, detected by the current UI culture's two-letter code, get
			// mirrored panels and right-to-left labels; every other culture keeps left-to-right.
			// Handlers that create their own text boxes later repeat this test, because those
			// boxes do not exist yet.
			if( culture.TwoLetterISOLanguageName.Equals("ar") || culture.TwoLetterISOLanguageName.Equals("he") )
			{
				mainPanel.Mirrored = true;
				blackCartridgePanel.Mirrored = true;
				cyanCartridgePanel.Mirrored = true;
				magentaCartridgePanel.Mirrored = true;
				yellowCartridgePanel.Mirrored = true;
				drumLevelPanel.Mirrored = true;
				blackCartridgeInfoPanel.Mirrored = true; 
				cyanCartridgeInfoPanel.Mirrored = true; 
				magentaCartridgeInfoPanel.Mirrored = true; 
				yellowCartridgeInfoPanel.Mirrored = true; 
				drumInfoPanel.Mirrored = true; 
				blackCartridgeGasGaugeLevelPanel.Mirrored = true; 
				cyanCartridgeGasGaugeLevelPanel.Mirrored = true; 
				magentaCartridgeGasGaugeLevelPanel.Mirrored = true; 
				yellowCartridgeGasGaugeLevelPanel.Mirrored = true; 
				drumGasGaugeLevelPanel.Mirrored = true; 
				blackCartridgeListView.Mirrored = true; 
				cyanCartridgeListView.Mirrored = true; 
				magentaCartridgeListView.Mirrored = true; 
				yellowCartridgeListView.Mirrored = true; 
				drumListView.Mirrored = true; 
				orderPanel.Mirrored = true; 
				warrantyPanel.Mirrored = true; 

				// Plain labels have no Mirrored property, so their reading order is switched
				// through RightToLeft.
				blackCartridgeLabel.RightToLeft = RightToLeft.Yes;
				blackCartridgePartNumberLabel.RightToLeft = RightToLeft.Yes;
				blackCartridgePercentLabel.RightToLeft = RightToLeft.Yes;

				cyanCartridgeLabel.RightToLeft = RightToLeft.Yes;
				cyanCartridgePartNumberLabel.RightToLeft = RightToLeft.Yes;
				cyanCartridgePercentLabel.RightToLeft = RightToLeft.Yes;

				magentaCartridgeLabel.RightToLeft = RightToLeft.Yes;
				magentaCartridgePartNumberLabel.RightToLeft = RightToLeft.Yes;
				magentaCartridgePercentLabel.RightToLeft = RightToLeft.Yes;

				yellowCartridgeLabel.RightToLeft = RightToLeft.Yes;
				yellowCartridgePartNumberLabel.RightToLeft = RightToLeft.Yes;
				yellowCartridgePercentLabel.RightToLeft = RightToLeft.Yes;

				orderInfoLabel.RightToLeft = RightToLeft.Yes;
				orderInfoTextLabel.RightToLeft = RightToLeft.Yes;

				returnRecyclingLabel.RightToLeft = RightToLeft.Yes;
				returnVisitLabel.RightToLeft = RightToLeft.Yes;
				recycleLinkLabel.RightToLeft = RightToLeft.Yes;
			}

			
			// The default of 300 equals the first-column width the list-view update methods add; a
			// column already present in the black list view overrides it.
			_columnWidth = 300;
			if(blackCartridgeListView.Columns.Count > 0)
			{
				_columnWidth = blackCartridgeListView.Columns[0].Width;
			}
			// Created before the supply step because getColumnString measures through _gr.
			_gr = this.CreateGraphics();

			// Sets the default accessible descriptions; some state handlers overwrite or reset
			// them afterwards.
			Initialize508Descriptions();
		 	
			orderInfoLabel.Text = _resourceMgr.GetString("res_Ordering_Info_Title_spr04");
			orderInfoTextLabel.Text = _resourceMgr.GetString("res_Supplies_Status_v3");

			// The font is fixed before the height is measured, so GetDynamicLabelHeight works with
			// the font the label will show.
			orderInfoTextLabel.Font = new Font("Microsoft Sans Serif",9.0f);

			// new height measure based on dynamic font height
			orderInfoTextLabel.Height = GetDynamicLabelHeight( orderInfoTextLabel );
			// The recycling title and text follow the same pattern: set the text, fix the font,
			// then size the label height to the wrapped text.
			returnRecyclingLabel.Text = _resourceMgr.GetString("res_Recycle_Title_spr04");
			returnVisitLabel.Text = _resourceMgr.GetString("res_Recycle_spr04");
			returnVisitLabel.Font = new Font("Microsoft Sans Serif",9.0f);
			
			// new height measure based on dynamic font height
			returnVisitLabel.Height = GetDynamicLabelHeight( returnVisitLabel );

			// One device value is both shown as the link text and stored as LinkData, which
			// recycleLinkLabel_LinkClicked opens.
			recycleLinkLabel.Text = (string)_theDevice["defaultRecycleURL"];
			recycleLinkLabel.Links[0].LinkData = (string)_theDevice["defaultRecycleURL"];
			// Subscribed here rather than in InitializeComponent. Each rebuild creates a new
			// recycleLinkLabel, so every run attaches one handler to that new label.
			recycleLinkLabel.LinkClicked +=new LinkLabelLinkClickedEventHandler( recycleLinkLabel_LinkClicked );
		
			           
			// Must run before adjustColumnWidths, which reads the _columnWidth raised during this
			// call.
			DetermineSupply();

			// based on new label strings loaded in DetermineSupply process
			// wide supply status lines fit into label columns
			adjustColumnWidths();
					
			
		}

		/// <summary>
		/// Calls DetermineSupplyState for each supply the page reports, in the order drum, cyan,
		/// magenta, yellow, black. A null drum or color supply takes that section off mainPanel.
		/// Warranty_Statement_Override rebuilds the warranty panel even when it is shown, but
		/// Warranty_Statement does nothing once it is shown. So when any supply has an active
		/// override, the override text stays regardless of processing order.
		/// </summary>
		protected void DetermineSupply()
		{           
			if( _suppliesStatus.ImageDrumSupply != null )
				DetermineSupplyState( Supplies.ImagingDrum );
			else
				mainPanel.Controls.Remove( imagingDrumPanel );

			if( _suppliesStatus.CyanSupply != null )
				DetermineSupplyState( Supplies.Cyan );
			else 
				mainPanel.Controls.Remove( cyanCartridgePanel );
	
	 
			if( _suppliesStatus.MagentaSupply != null )
				DetermineSupplyState( Supplies.Magenta );
			else 
				mainPanel.Controls.Remove( magentaCartridgePanel );	
	
			if( _suppliesStatus.YellowSupply != null )
				DetermineSupplyState( Supplies.Yellow );
			else 
				mainPanel.Controls.Remove( yellowCartridgePanel );
	
	
			if( _suppliesStatus.BlackSupply != null )
				DetermineSupplyState( Supplies.Black );   

		}
    
        /// <summary>
        /// Reads the supply's integer SuppliesStatus, casts it to SuppliesStatusStates and
        /// dispatches to the matching handler, which fills or replaces that supply's section. For
        /// example, a status of 8 casts to UsedEOL and goes to Supply_Used, while 42 has no member
        /// and reaches Supply_Unknown through the default branch. The supply object must be
        /// non-null; DetermineSupply checks this before calling.
        /// </summary>
        public void DetermineSupplyState(Supplies supply)
        {			
			
			// Placeholder only: every Supplies member overwrites it in the first switch.
			SuppliesStatusControl.SuppliesStatusStates suppliesStatus = SuppliesStatusControl.SuppliesStatusStates.AuthenticHPSupply;

			switch(supply)
			{
			    case Supplies.Black:
					suppliesStatus = (SuppliesStatusControl.SuppliesStatusStates)_suppliesStatus.BlackSupply.SuppliesStatus;
					break;
 			    case Supplies.Cyan:
					suppliesStatus = (SuppliesStatusControl.SuppliesStatusStates)_suppliesStatus.CyanSupply.SuppliesStatus;
					break;
 			    case Supplies.Magenta:
					suppliesStatus = (SuppliesStatusControl.SuppliesStatusStates)_suppliesStatus.MagentaSupply.SuppliesStatus;
					break;
 			    case Supplies.Yellow:
					suppliesStatus = (SuppliesStatusControl.SuppliesStatusStates)_suppliesStatus.YellowSupply.SuppliesStatus;
					break;
 			    case Supplies.ImagingDrum:
					suppliesStatus = (SuppliesStatusControl.SuppliesStatusStates)_suppliesStatus.ImageDrumSupply.SuppliesStatus;
					break;
			}

			// Handlers fall into two groups. AuthenticHPSupply, NonHPSupply and NotDesignedFor
			// keep the level bar and rebuild the list view. The others remove the bar and percent
			// label and dock a message text box into the data panel instead.
			switch(suppliesStatus)
			{
				case SuppliesStatusControl.SuppliesStatusStates.AuthenticHPSupply:
					this.Authentic_HP_Supply(supply);
					break;
				case SuppliesStatusControl.SuppliesStatusStates.SupplyWrong:
					this.Supply_Wrong(supply);
					break;
				case SuppliesStatusControl.SuppliesStatusStates.SupplyMissing:
					this.Supply_Missing(supply);
					break;
				case SuppliesStatusControl.SuppliesStatusStates.BadELabel:
					this.Bad_E_Label(supply);
					break;
				case SuppliesStatusControl.SuppliesStatusStates.MissingELabel:
					this.Missing_E_Label(supply);
					break;
				case SuppliesStatusControl.SuppliesStatusStates.NonHPSupply:
					this.Non_HP_Supply(supply);
					break;
				case SuppliesStatusControl.SuppliesStatusStates.Used:
				case SuppliesStatusControl.SuppliesStatusStates.UsedEOL:
					this.Supply_Used(supply);
					break;
				case SuppliesStatusControl.SuppliesStatusStates.NotDesignedFor:
					this.NotDesignedFor_Supply(supply);
					break;
				case SuppliesStatusControl.SuppliesStatusStates.Incompatible:
					this.Cartridge_Incompatible(supply);
					break;
				case SuppliesStatusControl.SuppliesStatusStates.SupplyUnknown:
				default:
					this.Supply_Unknown(supply);
					break;
			}
		}

		/// <summary>
		/// 508 Accessibility Initializaton
		/// </summary>
		private void Initialize508Descriptions()
		{
            // black 
			blackCartridgePictureBox.AccessibleDescription = _resourceMgr.GetString("res_black_print_cartridge_icon_508_desc");
			blackCartridgeGasGaugeLevelPanel.AccessibleDescription = _resourceMgr.GetString("res_black_gas_gauge_508_desc");

            // cyan
			pictureBox1.AccessibleDescription = _resourceMgr.GetString("res_cyan_print_cartridge_icon_508_desc");
			cyanCartridgeGasGaugeLevelPanel.AccessibleDescription = _resourceMgr.GetString("res_cyan_gas_gauge_508_desc");
			
            // magenta 
			pictureBox2.AccessibleDescription = _resourceMgr.GetString("res_magenta_print_cartridge_icon_508_desc");
			magentaCartridgeGasGaugeLevelPanel.AccessibleDescription = _resourceMgr.GetString("res_magenta_gas_gauge_508_desc");

            // yellow 
			pictureBox3.AccessibleDescription = _resourceMgr.GetString("res_yellow_print_cartridge_icon_508_desc");
			yellowCartridgeGasGaugeLevelPanel.AccessibleDescription = _resourceMgr.GetString("res_yellow_gas_gauge_508_desc");

            // drum 
			pictureBox4.AccessibleDescription = _resourceMgr.GetString("res_drum_icon_508_desc");
			// The drum description goes on the outer drumLevelPanel, while the colors put theirs
			// on the inner gas gauge panel.
			drumLevelPanel.AccessibleDescription = _resourceMgr.GetString("res_drum_gas_gauge_508_desc");
		}

		/// <summary>
		/// Normal display for the AuthenticHPSupply state: restores the title and icon description,
		/// shows the part number and percent, sizes the level bar, then rebuilds the list view with
		/// warranty false. For the four cartridges, an active cart-out override switches the list
		/// view to its warning rows and the override warranty text; the drum branch has no override
		/// check.
		/// </summary>
		protected void Authentic_HP_Supply(Supplies supplyValue)
		{
			if( supplyValue == Supplies.Black )
			{
				blackCartridgePictureBox.AccessibleDescription = _resourceMgr.GetString("res_black_print_cartridge_icon_508_desc");
				blackCartridgeLabel.Text = _resourceMgr.GetString("res_black_print_cartridge");
				// The part number text is the localized order prefix, one space, then the supply's
				// PartNumber.
				blackCartridgePartNumberLabel.Text = _resourceMgr.GetString("res_Order_HP_Part") + " " + _suppliesStatus.BlackSupply.PartNumber.ToString();
				blackCartridgePercentLabel.Text = _suppliesStatus.BlackSupply.PercentRemaining.ToString() + _resourceMgr.GetString("res_percent");
				// The bar width is the gauge panel width times PercentRemaining over 100, computed
				// in decimal and truncated to int; the height is kept. For a 200-pixel gauge at 37
				// percent, the bar is 74 pixels wide.
				blackTonerLevelValue.Size = new Size((int)(((decimal)(blackCartridgeGasGaugeLevelPanel.Width))*(_suppliesStatus.BlackSupply.PercentRemaining/(new decimal(100)))),blackTonerLevelValue.Size.Height);

				// reset value description since can vary depending of value
				blackCartridgeGasGaugeLevelPanel.AccessibleDescription = _resourceMgr.GetString("res_black_gas_gauge_508_desc");

				// Update makes the label repaint its invalid area now instead of waiting for the
				// next paint message.
				blackTonerLevelValue.Update();

				bool warranty;
				warranty = false;

				bool overrideState = false;

				// CartridgeOutOverrideActive counts only when its Specified flag is true; an
				// unspecified value is treated as no override.
				if( _suppliesStatus.BlackSupply.CartridgeOutOverrideActiveSpecified == true )
				{
					if( _suppliesStatus.BlackSupply.CartridgeOutOverrideActive == true )
					{
						overrideState	= true;
					}
					
				}
			
				// With warranty false, the list-view method removes warrantyPanel from mainPanel
				// unless another supply already showed it.
				Black_Cartridge_ListView_Update(warranty,overrideState);							
                
			}
			else if(supplyValue == Supplies.Cyan)
			{
				// Same steps as the black branch using the cyan controls; pictureBox1 is the cyan
				// icon.
				pictureBox1.AccessibleDescription = _resourceMgr.GetString("res_cyan_print_cartridge_icon_508_desc");
				cyanCartridgeLabel.Text = _resourceMgr.GetString("res_cyan_print_cartridge");
				cyanCartridgePartNumberLabel.Text = _resourceMgr.GetString("res_Order_HP_Part") + " " + _suppliesStatus.CyanSupply.PartNumber.ToString();
				cyanCartridgePercentLabel.Text = _suppliesStatus.CyanSupply.PercentRemaining.ToString() + _resourceMgr.GetString("res_percent");
				cyanTonerLevelValue.Size = new Size((int)(((decimal)(cyanCartridgeGasGaugeLevelPanel.Width))*(_suppliesStatus.CyanSupply.PercentRemaining/(new decimal(100)))),cyanTonerLevelValue.Size.Height);

				// reset value description since can vary depending of value
				cyanCartridgeGasGaugeLevelPanel.AccessibleDescription = _resourceMgr.GetString("res_cyan_gas_gauge_508_desc");
				
				cyanTonerLevelValue.Update();

				bool warranty;
				warranty = false;

				bool overrideState = false;

				if( _suppliesStatus.CyanSupply.CartridgeOutOverrideActiveSpecified == true )
				{
					if( _suppliesStatus.CyanSupply.CartridgeOutOverrideActive == true )
					{
						overrideState	= true;
					}
					
				}
			
				Cyan_Cartridge_ListView_Update(warranty,overrideState);
			}
			else if(supplyValue == Supplies.Magenta)
			{
				// Same steps with the magenta controls; pictureBox2 is the magenta icon.
				pictureBox2.AccessibleDescription = _resourceMgr.GetString("res_magenta_print_cartridge_icon_508_desc");
				magentaCartridgeLabel.Text = _resourceMgr.GetString("res_magenta_print_cartridge");
				magentaCartridgePartNumberLabel.Text = _resourceMgr.GetString("res_Order_HP_Part") + " " + _suppliesStatus.MagentaSupply.PartNumber.ToString();
				magentaCartridgePercentLabel.Text = _suppliesStatus.MagentaSupply.PercentRemaining.ToString() + _resourceMgr.GetString("res_percent");
				magentaTonerLevelValue.Size = new Size((int)(((decimal)(magentaCartridgeGasGaugeLevelPanel.Width))*(_suppliesStatus.MagentaSupply.PercentRemaining/(new decimal(100)))),magentaTonerLevelValue.Size.Height);

				// reset value description since can vary depending of value
				magentaCartridgeGasGaugeLevelPanel.AccessibleDescription = _resourceMgr.GetString("res_magenta_gas_gauge_508_desc");

				magentaTonerLevelValue.Update();

				bool warranty;
				warranty = false;

				bool overrideState = false;

				if( _suppliesStatus.MagentaSupply.CartridgeOutOverrideActiveSpecified == true )
				{
					if( _suppliesStatus.MagentaSupply.CartridgeOutOverrideActive == true )
					{
						overrideState	= true;
					}
					
				}
			
				Magenta_Cartridge_ListView_Update(warranty,overrideState);
			}
			else if(supplyValue == Supplies.Yellow)
			{
				// Same steps with the yellow controls; pictureBox3 is the yellow icon.
				pictureBox3.AccessibleDescription = _resourceMgr.GetString("res_yellow_print_cartridge_icon_508_desc");
				yellowCartridgeLabel.Text = _resourceMgr.GetString("res_yellow_print_cartridge");
				yellowCartridgePartNumberLabel.Text = _resourceMgr.GetString("res_Order_HP_Part") + " " + _suppliesStatus.YellowSupply.PartNumber.ToString();
				yellowCartridgePercentLabel.Text = _suppliesStatus.YellowSupply.PercentRemaining.ToString() + _resourceMgr.GetString("res_percent");
				yellowTonerLevelValue.Size = new Size((int)(((decimal)(yellowCartridgeGasGaugeLevelPanel.Width))*(_suppliesStatus.YellowSupply.PercentRemaining/(new decimal(100)))),yellowTonerLevelValue.Size.Height);

				// reset value description since can vary depending of value
				yellowCartridgeGasGaugeLevelPanel.AccessibleDescription = _resourceMgr.GetString("res_yellow_gas_gauge_508_desc");

				yellowTonerLevelValue.Update();

				bool warranty;
				warranty = false;

				bool overrideState = false;

				if( _suppliesStatus.YellowSupply.CartridgeOutOverrideActiveSpecified == true )
				{
					if( _suppliesStatus.YellowSupply.CartridgeOutOverrideActive == true )
					{
						overrideState	= true;
					}	
				}
			
				Yellow_Cartridge_ListView_Update(warranty,overrideState);
			}
			else if(supplyValue == Supplies.ImagingDrum)
			{
				// pictureBox4 is the drum icon; the drum title comes from the imaging drum key.
				pictureBox4.AccessibleDescription = _resourceMgr.GetString("res_drum_icon_508_desc");
				drumLabel.Text = _resourceMgr.GetString("res_Imaging_Drum");
				
				// A null drum part number leaves the label with just the order prefix, instead of
				// calling ToString on null.
				if( _suppliesStatus.ImageDrumSupply.PartNumber != null )
					drumPartNumberLabel.Text = _resourceMgr.GetString("res_Order_HP_Part") + " " + _suppliesStatus.ImageDrumSupply.PartNumber.ToString();
				else 
					drumPartNumberLabel.Text = _resourceMgr.GetString("res_Order_HP_Part");

				drumPercentLabel.Text = _suppliesStatus.ImageDrumSupply.PercentRemaining.ToString() + _resourceMgr.GetString("res_percent");
				drumLevelValue.Size = new Size((int)(((decimal)(drumGasGaugeLevelPanel.Width))*(_suppliesStatus.ImageDrumSupply.PercentRemaining/(new decimal(100)))),drumLevelValue.Size.Height);

				// reset value description since can vary depending of value
				drumLevelPanel.AccessibleDescription = _resourceMgr.GetString("res_drum_gas_gauge_508_desc");
				drumLevelValue.Update();

				bool warranty;
				warranty = false;

				bool overrideState = false;
			
				// Both flags are false for the drum here, so its list view gets the normal rows
				// and no warranty note.
				Imaging_Drum_ListView_Update(warranty,overrideState);
			}
		}
        /// <summary>
        /// Same display as Authentic_HP_Supply, but with a detection title, no override check and
        /// warranty true. Each list view therefore gets a see-warranty row, and Warranty_Statement
        /// builds the warranty panel once. Icon descriptions keep their earlier values.
        /// </summary>
        protected void Non_HP_Supply(Supplies supplyValue)
		{
			if( supplyValue == Supplies.Black )
			{
				blackCartridgeLabel.Text = _resourceMgr.GetString("res_NonHPBlackCartridgeDetected");
				blackCartridgePartNumberLabel.Text = _resourceMgr.GetString("res_Order_HP_Part") + " " + _suppliesStatus.BlackSupply.PartNumber.ToString();
				blackCartridgePercentLabel.Text = _suppliesStatus.BlackSupply.PercentRemaining.ToString() + _resourceMgr.GetString("res_percent");
				blackTonerLevelValue.Size = new Size((int)(((decimal)(blackCartridgeGasGaugeLevelPanel.Width))*(_suppliesStatus.BlackSupply.PercentRemaining/(new decimal(100)))),blackTonerLevelValue.Size.Height);
				blackTonerLevelValue.Update();

				bool warranty;
				// warranty true makes the list-view method append the see-warranty row and call
				// Warranty_Statement.
				warranty = true;

				bool overrideState = false;
			
				Black_Cartridge_ListView_Update(warranty,overrideState);					
				
			}
			else if(supplyValue == Supplies.Cyan)
			{
				cyanCartridgeLabel.Text = _resourceMgr.GetString("res_NonHPCyanCartridgeDetected");
				cyanCartridgePartNumberLabel.Text = _resourceMgr.GetString("res_Order_HP_Part") + " " + _suppliesStatus.CyanSupply.PartNumber.ToString();
				cyanCartridgePercentLabel.Text = _suppliesStatus.CyanSupply.PercentRemaining.ToString() + _resourceMgr.GetString("res_percent");
				cyanTonerLevelValue.Size = new Size((int)(((decimal)(cyanCartridgeGasGaugeLevelPanel.Width))*(_suppliesStatus.CyanSupply.PercentRemaining/(new decimal(100)))),cyanTonerLevelValue.Size.Height);
				cyanTonerLevelValue.Update();

				bool warranty;
				warranty = true;

				bool overrideState = false;
			
				Cyan_Cartridge_ListView_Update(warranty,overrideState);
			}
			else if(supplyValue == Supplies.Magenta)
			{
				magentaCartridgeLabel.Text = _resourceMgr.GetString("res_NonHPMagentaCartridgeDetected");
				magentaCartridgePartNumberLabel.Text = _resourceMgr.GetString("res_Order_HP_Part") + " " + _suppliesStatus.MagentaSupply.PartNumber.ToString();
				magentaCartridgePercentLabel.Text = _suppliesStatus.MagentaSupply.PercentRemaining.ToString() + _resourceMgr.GetString("res_percent");
				magentaTonerLevelValue.Size = new Size((int)(((decimal)(magentaCartridgeGasGaugeLevelPanel.Width))*(_suppliesStatus.MagentaSupply.PercentRemaining/(new decimal(100)))),magentaTonerLevelValue.Size.Height);
				magentaTonerLevelValue.Update();

				bool warranty;
				warranty = true;

				bool overrideState = false;
			
				Magenta_Cartridge_ListView_Update(warranty,overrideState);
			}
			else if(supplyValue == Supplies.Yellow)
			{
				yellowCartridgeLabel.Text = _resourceMgr.GetString("res_NonHPYellowCartridgeDetected");
				yellowCartridgePartNumberLabel.Text = _resourceMgr.GetString("res_Order_HP_Part") + " " + _suppliesStatus.YellowSupply.PartNumber.ToString();
				yellowCartridgePercentLabel.Text = _suppliesStatus.YellowSupply.PercentRemaining.ToString() + _resourceMgr.GetString("res_percent");
				yellowTonerLevelValue.Size = new Size((int)(((decimal)(yellowCartridgeGasGaugeLevelPanel.Width))*(_suppliesStatus.YellowSupply.PercentRemaining/(new decimal(100)))),yellowTonerLevelValue.Size.Height);
				yellowTonerLevelValue.Update();

				bool warranty;
				warranty = true;

				bool overrideState = false;
			
				Yellow_Cartridge_ListView_Update(warranty,overrideState);
			}
			else if(supplyValue == Supplies.ImagingDrum)
			{
				drumLabel.Text = _resourceMgr.GetString("res_NonHPImagingDrum");
				// PartNumber is concatenated directly here; string concatenation turns null into
				// empty text, so a missing part number leaves the prefix and a trailing space.
				drumPartNumberLabel.Text = _resourceMgr.GetString("res_Order_HP_Part") + " " + _suppliesStatus.ImageDrumSupply.PartNumber;
				drumPercentLabel.Text = _suppliesStatus.ImageDrumSupply.PercentRemaining.ToString() + _resourceMgr.GetString("res_percent");
				drumLevelValue.Size = new Size((int)(((decimal)(drumGasGaugeLevelPanel.Width))*(_suppliesStatus.ImageDrumSupply.PercentRemaining/(new decimal(100)))),drumLevelValue.Size.Height);
				drumLevelValue.Update();

				bool warranty;
				warranty = true;

				bool overrideState = false;
			
				Imaging_Drum_ListView_Update(warranty,overrideState);
			}
		}
        /// <summary>
        /// Mirrors Non_HP_Supply with the not-designed-for title keys: warranty is true and
        /// override false for every supply.
        /// </summary>
        protected void NotDesignedFor_Supply(Supplies supplyValue)
		{
			if( supplyValue == Supplies.Black )
			{
				blackCartridgeLabel.Text = _resourceMgr.GetString("res_NotDesignedForBlackCartridgeDetected");
				blackCartridgePartNumberLabel.Text = _resourceMgr.GetString("res_Order_HP_Part") + " " + _suppliesStatus.BlackSupply.PartNumber.ToString();
				blackCartridgePercentLabel.Text = _suppliesStatus.BlackSupply.PercentRemaining.ToString() + _resourceMgr.GetString("res_percent");
				blackTonerLevelValue.Size = new Size((int)(((decimal)(blackCartridgeGasGaugeLevelPanel.Width))*(_suppliesStatus.BlackSupply.PercentRemaining/(new decimal(100)))),blackTonerLevelValue.Size.Height);
				blackTonerLevelValue.Update();

				bool warranty;
				warranty = true;

				bool overrideState = false;
			
				Black_Cartridge_ListView_Update(warranty,overrideState);									
			}
			else if(supplyValue == Supplies.Cyan)
			{
				cyanCartridgeLabel.Text = _resourceMgr.GetString("res_NotDesignedForCyanCartridgeDetected");
				cyanCartridgePartNumberLabel.Text = _resourceMgr.GetString("res_Order_HP_Part") + " " + _suppliesStatus.CyanSupply.PartNumber.ToString();
				cyanCartridgePercentLabel.Text = _suppliesStatus.CyanSupply.PercentRemaining.ToString() + _resourceMgr.GetString("res_percent");
				cyanTonerLevelValue.Size = new Size((int)(((decimal)(cyanCartridgeGasGaugeLevelPanel.Width))*(_suppliesStatus.CyanSupply.PercentRemaining/(new decimal(100)))),cyanTonerLevelValue.Size.Height);
				cyanTonerLevelValue.Update();

				bool warranty;
				warranty = true;

				bool overrideState = false;
				
				
				Cyan_Cartridge_ListView_Update(warranty,overrideState);
			}
			else if(supplyValue == Supplies.Magenta)
			{
				magentaCartridgeLabel.Text = _resourceMgr.GetString("res_NotDesignedForMagentaCartridgeDetected");
				magentaCartridgePartNumberLabel.Text = _resourceMgr.GetString("res_Order_HP_Part") + " " + _suppliesStatus.MagentaSupply.PartNumber.ToString();
				magentaCartridgePercentLabel.Text = _suppliesStatus.MagentaSupply.PercentRemaining.ToString() + _resourceMgr.GetString("res_percent");
				magentaTonerLevelValue.Size = new Size((int)(((decimal)(magentaCartridgeGasGaugeLevelPanel.Width))*(_suppliesStatus.MagentaSupply.PercentRemaining/(new decimal(100)))),magentaTonerLevelValue.Size.Height);
				magentaTonerLevelValue.Update();

				bool warranty;
				warranty = true;

				bool overrideState = false;
			
				Magenta_Cartridge_ListView_Update(warranty,overrideState);
			}
			else if(supplyValue == Supplies.Yellow)
			{
				yellowCartridgeLabel.Text = _resourceMgr.GetString("res_NotDesignedForYellowCartridgeDetected");
				yellowCartridgePartNumberLabel.Text = _resourceMgr.GetString("res_Order_HP_Part") + " " + _suppliesStatus.YellowSupply.PartNumber.ToString();
				yellowCartridgePercentLabel.Text = _suppliesStatus.YellowSupply.PercentRemaining.ToString() + _resourceMgr.GetString("res_percent");
				yellowTonerLevelValue.Size = new Size((int)(((decimal)(yellowCartridgeGasGaugeLevelPanel.Width))*(_suppliesStatus.YellowSupply.PercentRemaining/(new decimal(100)))),yellowTonerLevelValue.Size.Height);
				yellowTonerLevelValue.Update();

				bool warranty;
				warranty = true;

				bool overrideState = false;						
			
				Yellow_Cartridge_ListView_Update(warranty,overrideState);	
			}
			else if(supplyValue == Supplies.ImagingDrum)
			{
				// The drum branch uses the same concatenation as Non_HP_Supply, so a null part
				// number also shows as empty text.
				drumLabel.Text = _resourceMgr.GetString("res_NotDesignedForImagingDrum");
				drumPartNumberLabel.Text = _resourceMgr.GetString("res_Order_HP_Part") + " " + _suppliesStatus.ImageDrumSupply.PartNumber;
				drumPercentLabel.Text = _suppliesStatus.ImageDrumSupply.PercentRemaining.ToString() + _resourceMgr.GetString("res_percent");
				drumLevelValue.Size = new Size((int)(((decimal)(drumGasGaugeLevelPanel.Width))*(_suppliesStatus.ImageDrumSupply.PercentRemaining/(new decimal(100)))),drumLevelValue.Size.Height);
				drumLevelValue.Update();

				bool warranty;
				warranty = true;

				bool overrideState = false;
			
				Imaging_Drum_ListView_Update(warranty,overrideState);
			}
		}
        /// <summary>
        /// Replaces a section's level display with a message. The level panel is emptied and
        /// removed, and the percent label leaves the info panel. A multi-line text box with a fixed
        /// code prefix plus the localized wrong-slot text is docked into the data panel, which
        /// grows by 35 pixels. The list view is not rebuilt and no warranty handling happens here.
        /// </summary>
        protected void Supply_Wrong(Supplies supplyValue)
		{
			// One text box per call, added to the single section that supplyValue names.
			TextBox tempTextBox = new TextBox();

			System.Globalization.CultureInfo culture = Thread.CurrentThread.CurrentUICulture;

			// The new text box needs its own right-to-left setting because it did not exist when
			// InitializeSuppliesStatusControl mirrored the page.
			if( culture.TwoLetterISOLanguageName.Equals("ar") || culture.TwoLetterISOLanguageName.Equals("he") )
			{
				tempTextBox.RightToLeft = RightToLeft.Yes;
			}

			string errorString;

			if( supplyValue == Supplies.Black )
			{
				blackCartridgeLevelPanel.Controls.Clear();
				blackCartridgePanel.Controls.Remove(blackCartridgeLevelPanel);
				blackCartridgeInfoPanel.Controls.Remove(blackCartridgePercentLabel);
				blackCartridgeLabel.Text = _resourceMgr.GetString("res_black_print_cartridge");
				blackCartridgePartNumberLabel.Text = _resourceMgr.GetString("res_Order_HP_Part") + " " + _suppliesStatus.BlackSupply.PartNumber.ToString();
				tempTextBox.Font = new Font("Arial", 10.0f);
				// The fixed prefix and a trailing space come first, and the localized message is
				// appended after it.
				errorString = "10.1000 ";
				errorString += _resourceMgr.GetString("res_Cartridge_In_Wrong_Slot");
				tempTextBox.Text = errorString;
				tempTextBox.Size = new Size(395,225);
				tempTextBox.Multiline = true;
				// Docked to the top, so its width follows the data panel while the set height is
				// kept.
				tempTextBox.Dock = DockStyle.Top;
				// The data panel grows by 35 pixels each time a message box is added to it.
				blackCartridgeDataPanel.Height += 35;
				blackCartridgeDataPanel.Controls.Add( tempTextBox );	
			}
			else if(supplyValue == Supplies.Cyan)
			{
				cyanCartridgeLevelPanel.Controls.Clear();
				cyanCartridgePanel.Controls.Remove(cyanCartridgeLevelPanel);
				cyanCartridgeInfoPanel.Controls.Remove(cyanCartridgePercentLabel);
				cyanCartridgeLabel.Text = _resourceMgr.GetString("res_cyan_print_cartridge");
				cyanCartridgePartNumberLabel.Text = _resourceMgr.GetString("res_Order_HP_Part") + " " + _suppliesStatus.CyanSupply.PartNumber.ToString();
				tempTextBox.Font = new Font("Arial", 10.0f);
				errorString = "10.1001 ";
				errorString += _resourceMgr.GetString("res_Cartridge_In_Wrong_Slot");
				tempTextBox.Text = errorString ;
				tempTextBox.Size = new Size(395,225);
				tempTextBox.Multiline = true;
				tempTextBox.Dock = DockStyle.Top;
				cyanCartridgeDataPanel.Height += 35;
				cyanCartridgeDataPanel.Controls.Add( tempTextBox );
			}
			else if(supplyValue == Supplies.Magenta)
			{
				magentaCartridgeLevelPanel.Controls.Clear();
				magentaCartridgePanel.Controls.Remove(magentaCartridgeLevelPanel);
				magentaCartridgeInfoPanel.Controls.Remove(magentaCartridgePercentLabel);
				magentaCartridgeLabel.Text = _resourceMgr.GetString("res_magenta_print_cartridge");
				magentaCartridgePartNumberLabel.Text = _resourceMgr.GetString("res_Order_HP_Part") + " " + _suppliesStatus.MagentaSupply.PartNumber.ToString();
				tempTextBox.Font = new Font("Arial", 10.0f);
				errorString = "10.1002 ";
				errorString += _resourceMgr.GetString("res_Cartridge_In_Wrong_Slot");
				tempTextBox.Text = errorString;
				tempTextBox.Size = new Size(395,225);
				tempTextBox.Multiline = true;
				tempTextBox.Dock = DockStyle.Top;
				magentaCartridgeDataPanel.Height += 35;
				magentaCartridgeDataPanel.Controls.Add( tempTextBox );	
			}
			else if(supplyValue == Supplies.Yellow)
			{
				yellowCartridgeLevelPanel.Controls.Clear();
				yellowCartridgePanel.Controls.Remove(yellowCartridgeLevelPanel);
				yellowCartridgeInfoPanel.Controls.Remove(yellowCartridgePercentLabel);
				yellowCartridgeLabel.Text = _resourceMgr.GetString("res_yellow_print_cartridge");
				yellowCartridgePartNumberLabel.Text = _resourceMgr.GetString("res_Order_HP_Part") + " " + _suppliesStatus.YellowSupply.PartNumber.ToString();
				tempTextBox.Font = new Font("Arial", 10.0f);
				errorString = "10.1003 ";
				errorString += _resourceMgr.GetString("res_Cartridge_In_Wrong_Slot");
				tempTextBox.Text = errorString;
				tempTextBox.Size = new Size(395,225);
				tempTextBox.Multiline = true;
				tempTextBox.Dock = DockStyle.Top;
				yellowCartridgeDataPanel.Height += 35;
				yellowCartridgeDataPanel.Controls.Add( tempTextBox );	
			}
			else if(supplyValue == Supplies.ImagingDrum)
			{
				drumLevelPanel.Controls.Clear();
				imagingDrumPanel.Controls.Remove(drumLevelPanel);
				drumInfoPanel.Controls.Remove(drumPercentLabel);
				drumLabel.Text = _resourceMgr.GetString("res_Imaging_Drum");
				drumPartNumberLabel.Text = _resourceMgr.GetString("res_Order_HP_Part") + " " + _suppliesStatus.ImageDrumSupply.PartNumber;
				// The drum branch also clears drumDataPanel, which removes drumListView and leaves
				// the message box as its only child.
				drumDataPanel.Controls.Clear();
				tempTextBox.Font = new Font("Arial", 10.0f);
				errorString = "10.0004 ";
				errorString += _resourceMgr.GetString("res_Cartridge_In_Wrong_Slot");
				tempTextBox.Text = errorString;
				tempTextBox.Size = new Size(395,225);
				tempTextBox.Multiline = true;
				tempTextBox.Dock = DockStyle.Top;
				drumDataPanel.Height += 35;
				drumDataPanel.Controls.Add( tempTextBox );	
			}
		}
		/// <summary>
		/// Same replacement pattern as Supply_Wrong, but the message is a supply-specific install
		/// request with no code prefix. For the four cartridges it also resets the icon
		/// description.
		/// </summary>
		protected void Supply_Missing(Supplies supplyValue)
		{
			TextBox tempTextBox = new TextBox();

			System.Globalization.CultureInfo culture = Thread.CurrentThread.CurrentUICulture;

			if( culture.TwoLetterISOLanguageName.Equals("ar") || culture.TwoLetterISOLanguageName.Equals("he") )
			{
				tempTextBox.RightToLeft = RightToLeft.Yes;
			}


			string errorString;
			
			if( supplyValue == Supplies.Black )
			{
                blackCartridgeLevelPanel.Controls.Clear();
				blackCartridgePanel.Controls.Remove(blackCartridgeLevelPanel);
				blackCartridgeInfoPanel.Controls.Remove(blackCartridgePercentLabel);
                // Resets the icon description, which the other message handlers leave untouched.
                blackCartridgePictureBox.AccessibleDescription = _resourceMgr.GetString("res_black_print_cartridge_icon_508_desc");				
				blackCartridgeLabel.Text = _resourceMgr.GetString("res_black_print_cartridge");
				blackCartridgePartNumberLabel.Text = _resourceMgr.GetString("res_Order_HP_Part") + " " + _suppliesStatus.BlackSupply.PartNumber.ToString();
				tempTextBox.Font = new Font("Arial", 10.0f);
				// Each cartridge uses its own install key rather than one shared message.
				errorString = _resourceMgr.GetString("res_Install_Black_Cartridge");
				tempTextBox.Text = errorString;
				tempTextBox.Size = new Size(395,225);
				tempTextBox.Multiline = true;
				tempTextBox.Dock = DockStyle.Top;
				blackCartridgeDataPanel.Height += 35;
				blackCartridgeDataPanel.Controls.Add( tempTextBox );	
			}
			else if(supplyValue == Supplies.Cyan)
			{
	            cyanCartridgeLevelPanel.Controls.Clear();
				cyanCartridgePanel.Controls.Remove( cyanCartridgeLevelPanel );
				cyanCartridgeInfoPanel.Controls.Remove(cyanCartridgePercentLabel);
				pictureBox1.AccessibleDescription = _resourceMgr.GetString("res_cyan_print_cartridge_icon_508_desc");				
				cyanCartridgeLabel.Text = _resourceMgr.GetString("res_cyan_print_cartridge");
				cyanCartridgePartNumberLabel.Text = _resourceMgr.GetString("res_Order_HP_Part") + " " + _suppliesStatus.CyanSupply.PartNumber.ToString();
				tempTextBox.Font = new Font("Arial", 10.0f);
				errorString = _resourceMgr.GetString("res_Install_Cyan_Cartridge");
				tempTextBox.Text = errorString;
				tempTextBox.Size = new Size(395,225);
				tempTextBox.Multiline = true;
				tempTextBox.Dock = DockStyle.Top;
				cyanCartridgeDataPanel.Height += 35;
				cyanCartridgeDataPanel.Controls.Add( tempTextBox );	
			}
			else if(supplyValue == Supplies.Magenta)
			{
		        magentaCartridgeLevelPanel.Controls.Clear();
				magentaCartridgePanel.Controls.Remove(magentaCartridgeLevelPanel);
				magentaCartridgeInfoPanel.Controls.Remove(magentaCartridgePercentLabel);
				pictureBox2.AccessibleDescription = _resourceMgr.GetString("res_magenta_print_cartridge_icon_508_desc");				
				magentaCartridgeLabel.Text = _resourceMgr.GetString("res_magenta_print_cartridge");
				magentaCartridgePartNumberLabel.Text = _resourceMgr.GetString("res_Order_HP_Part") + " " + _suppliesStatus.MagentaSupply.PartNumber.ToString();
				tempTextBox.Font = new Font("Arial", 10.0f);
				errorString = _resourceMgr.GetString("res_Install_Magenta_Cartridge");
				tempTextBox.Text = errorString;
				tempTextBox.Size = new Size(395,225);
				tempTextBox.Multiline = true;
				tempTextBox.Dock = DockStyle.Top;
				magentaCartridgeDataPanel.Height += 35;
				magentaCartridgeDataPanel.Controls.Add( tempTextBox );	
			}
			else if(supplyValue == Supplies.Yellow)
			{
	            yellowCartridgeLevelPanel.Controls.Clear();
				yellowCartridgePanel.Controls.Remove(yellowCartridgeLevelPanel);
				yellowCartridgeInfoPanel.Controls.Remove(yellowCartridgePercentLabel);
				pictureBox3.AccessibleDescription = _resourceMgr.GetString("res_yellow_print_cartridge_icon_508_desc");				
				yellowCartridgeLabel.Text = _resourceMgr.GetString("res_yellow_print_cartridge");
				yellowCartridgePartNumberLabel.Text = _resourceMgr.GetString("res_Order_HP_Part") + " " + _suppliesStatus.YellowSupply.PartNumber.ToString();
				tempTextBox.Font = new Font("Arial", 10.0f);
				errorString = _resourceMgr.GetString("res_Install_Yellow_Cartridge");
				tempTextBox.Text = errorString;
				tempTextBox.Size = new Size(395,225);
				tempTextBox.Multiline = true;
				tempTextBox.Dock = DockStyle.Top;
				yellowCartridgeDataPanel.Height += 35;
				yellowCartridgeDataPanel.Controls.Add( tempTextBox );	
			}
			else if(supplyValue == Supplies.ImagingDrum)
			{
				drumLevelPanel.Controls.Clear();
				imagingDrumPanel.Controls.Remove(drumLevelPanel);
				imagingDrumPanel.Controls.Remove(drumPercentLabel);
				drumLabel.Text = _resourceMgr.GetString("res_Imaging_Drum");
				drumPartNumberLabel.Text = _resourceMgr.GetString("res_Order_HP_Part") + " " + _suppliesStatus.ImageDrumSupply.PartNumber;
				// The drum data panel is cleared before the message box goes in, as in the other
				// drum branches.
				drumDataPanel.Controls.Clear();
				tempTextBox.Font = new Font("Arial", 10.0f);
				errorString = _resourceMgr.GetString("res_Install_Imaging_Drum");
				tempTextBox.Text = errorString;
				tempTextBox.Size = new Size(395,225);
				tempTextBox.Multiline = true;
				tempTextBox.Dock = DockStyle.Top;
				drumDataPanel.Height += 35;
				drumDataPanel.Controls.Add( tempTextBox );	
			}
		}
        /// <summary>
        /// Same replacement pattern with a code prefix and the supply memory error text; the drum
        /// uses its own drum memory error key.
        /// </summary>
        protected void Bad_E_Label(Supplies supplyValue)
		{
			TextBox tempTextBox = new TextBox();
			string errorString;

			System.Globalization.CultureInfo culture = Thread.CurrentThread.CurrentUICulture;

			if( culture.TwoLetterISOLanguageName.Equals("ar") || culture.TwoLetterISOLanguageName.Equals("he") )
			{
				tempTextBox.RightToLeft = RightToLeft.Yes;
			}

			if( supplyValue == Supplies.Black )
			{
				blackCartridgeLevelPanel.Controls.Clear();
				blackCartridgePanel.Controls.Remove(blackCartridgeLevelPanel);
				blackCartridgeInfoPanel.Controls.Remove(blackCartridgePercentLabel);
				blackCartridgeLabel.Text = _resourceMgr.GetString("res_black_print_cartridge");
				blackCartridgePartNumberLabel.Text = _resourceMgr.GetString("res_Order_HP_Part") + " " + _suppliesStatus.BlackSupply.PartNumber.ToString();
				tempTextBox.Font = new Font("Arial", 10.0f);
				errorString  = "10.0000 ";
				errorString += _resourceMgr.GetString("res_Supply_Memory_Error");
				tempTextBox.Text = errorString;
				tempTextBox.Size = new Size(395,225);
				tempTextBox.Multiline = true;
				tempTextBox.Dock = DockStyle.Top;
				blackCartridgeDataPanel.Height += 35;
				blackCartridgeDataPanel.Controls.Add( tempTextBox );	
			}
			else if(supplyValue == Supplies.Cyan)
			{
				cyanCartridgeLevelPanel.Controls.Clear();
				cyanCartridgePanel.Controls.Remove(cyanCartridgeLevelPanel);
				cyanCartridgeInfoPanel.Controls.Remove(cyanCartridgePercentLabel);
				cyanCartridgeLabel.Text = _resourceMgr.GetString("res_cyan_print_cartridge");
				cyanCartridgePartNumberLabel.Text = _resourceMgr.GetString("res_Order_HP_Part") + " " + _suppliesStatus.CyanSupply.PartNumber.ToString();
				tempTextBox.Font = new Font("Arial", 10.0f);
				errorString  = "10.0001 ";
				errorString += _resourceMgr.GetString("res_Supply_Memory_Error");
				tempTextBox.Text = errorString;
				tempTextBox.Size = new Size(395,225);
				tempTextBox.Multiline = true;
				tempTextBox.Dock = DockStyle.Top;
				cyanCartridgeDataPanel.Height += 35;
				cyanCartridgeDataPanel.Controls.Add( tempTextBox );
			}
			else if(supplyValue == Supplies.Magenta)
			{
				magentaCartridgeLevelPanel.Controls.Clear();
				magentaCartridgePanel.Controls.Remove(magentaCartridgeLevelPanel);
				magentaCartridgeInfoPanel.Controls.Remove(magentaCartridgePercentLabel);
				magentaCartridgeLabel.Text = _resourceMgr.GetString("res_magenta_print_cartridge");
				magentaCartridgePartNumberLabel.Text = _resourceMgr.GetString("res_Order_HP_Part") + " " + _suppliesStatus.MagentaSupply.PartNumber.ToString();
				tempTextBox.Font = new Font("Arial", 10.0f);
				errorString  = "10.0002 ";
				errorString += _resourceMgr.GetString("res_Supply_Memory_Error");
				tempTextBox.Text = errorString;
				tempTextBox.Size = new Size(395,225);
				tempTextBox.Multiline = true;
				tempTextBox.Dock = DockStyle.Top;
				magentaCartridgeDataPanel.Height += 35;
				magentaCartridgeDataPanel.Controls.Add( tempTextBox );	
			}
			else if(supplyValue == Supplies.Yellow)
			{
				yellowCartridgeLevelPanel.Controls.Clear();
				yellowCartridgePanel.Controls.Remove(yellowCartridgeLevelPanel);
				yellowCartridgeInfoPanel.Controls.Remove(yellowCartridgePercentLabel);
				yellowCartridgeLabel.Text = _resourceMgr.GetString("res_yellow_print_cartridge");
				yellowCartridgePartNumberLabel.Text = _resourceMgr.GetString("res_Order_HP_Part") + " " + _suppliesStatus.YellowSupply.PartNumber.ToString();
				tempTextBox.Font = new Font("Arial", 10.0f);
				errorString  = "10.0003 ";
				errorString += _resourceMgr.GetString("res_Supply_Memory_Error");
				tempTextBox.Text = errorString;
				tempTextBox.Size = new Size(395,225);
				tempTextBox.Multiline = true;
				tempTextBox.Dock = DockStyle.Top;
				yellowCartridgeDataPanel.Height += 35;
				yellowCartridgeDataPanel.Controls.Add( tempTextBox );	
			}
			else if(supplyValue == Supplies.ImagingDrum)
			{
				drumLevelPanel.Controls.Clear();
				imagingDrumPanel.Controls.Remove(drumLevelPanel);
				drumInfoPanel.Controls.Remove(drumPercentLabel);
				drumLabel.Text = _resourceMgr.GetString("res_Imaging_Drum" );
				drumPartNumberLabel.Text = _resourceMgr.GetString("res_Order_HP_Part") + " " + _suppliesStatus.ImageDrumSupply.PartNumber;
				drumDataPanel.Controls.Clear();
				tempTextBox.Font = new Font("Arial", 10.0f);
				errorString  = "10.0004 ";
				// The drum reads a separate key from the cartridges' memory error text.
				errorString += _resourceMgr.GetString("res_Drum_Memory_Error");
				tempTextBox.Text = errorString;
				tempTextBox.Size = new Size(395,225);
				tempTextBox.Multiline = true;
				tempTextBox.Dock = DockStyle.Top;
				drumDataPanel.Height += 35;
				drumDataPanel.Controls.Add( tempTextBox );	
			}
		}
        /// <summary>
        /// Same replacement pattern with the memory-missing text for the cartridges; the drum
        /// branch shows the drum memory error text instead.
        /// </summary>
        protected void Missing_E_Label(Supplies supplyValue)
		{
			TextBox tempTextBox = new TextBox();

			System.Globalization.CultureInfo culture = Thread.CurrentThread.CurrentUICulture;

			if( culture.TwoLetterISOLanguageName.Equals("ar") || culture.TwoLetterISOLanguageName.Equals("he") )
			{
				tempTextBox.RightToLeft = RightToLeft.Yes;
			}

			string errorString;

			if( supplyValue == Supplies.Black )
			{
				blackCartridgeLevelPanel.Controls.Clear();
				blackCartridgePanel.Controls.Remove(blackCartridgeLevelPanel);
				blackCartridgeInfoPanel.Controls.Remove(blackCartridgePercentLabel);
				blackCartridgeLabel.Text = _resourceMgr.GetString("res_black_print_cartridge");
				blackCartridgePartNumberLabel.Text = _resourceMgr.GetString("res_Order_HP_Part") + " " + _suppliesStatus.BlackSupply.PartNumber.ToString();
				tempTextBox.Font = new Font("Arial", 10.0f);
				errorString = "10.1000 ";
				errorString += _resourceMgr.GetString("res_Supply_Memory_Missing");
				tempTextBox.Text = errorString;
				tempTextBox.Size = new Size(395,225);
				tempTextBox.Multiline = true;
				tempTextBox.Dock = DockStyle.Top;
				blackCartridgeDataPanel.Height += 35;
				blackCartridgeDataPanel.Controls.Add( tempTextBox );	
			}
			else if(supplyValue == Supplies.Cyan)
			{
				cyanCartridgeLevelPanel.Controls.Clear();
				cyanCartridgePanel.Controls.Remove(cyanCartridgeLevelPanel);
				cyanCartridgeInfoPanel.Controls.Remove(cyanCartridgePercentLabel);
				cyanCartridgeLabel.Text = _resourceMgr.GetString("res_cyan_print_cartridge");
				cyanCartridgePartNumberLabel.Text = _resourceMgr.GetString("res_Order_HP_Part") + " " + _suppliesStatus.CyanSupply.PartNumber.ToString();
				tempTextBox.Font = new Font("Arial", 10.0f);
				errorString = "10.1001 ";
				errorString += _resourceMgr.GetString("res_Supply_Memory_Missing");
				tempTextBox.Text = errorString;
				tempTextBox.Size = new Size(395,225);
				tempTextBox.Multiline = true;
				tempTextBox.Dock = DockStyle.Top;
				cyanCartridgeDataPanel.Height += 35;
				cyanCartridgeDataPanel.Controls.Add( tempTextBox );
			}
			else if(supplyValue == Supplies.Magenta)
			{
				magentaCartridgeLevelPanel.Controls.Clear();
				magentaCartridgePanel.Controls.Remove(magentaCartridgeLevelPanel);
				magentaCartridgeInfoPanel.Controls.Remove(magentaCartridgePercentLabel);
				magentaCartridgeLabel.Text = _resourceMgr.GetString("res_magenta_print_cartridge");
				magentaCartridgePartNumberLabel.Text = _resourceMgr.GetString("res_Order_HP_Part") + " " + _suppliesStatus.MagentaSupply.PartNumber.ToString();
				tempTextBox.Font = new Font("Arial", 10.0f);
				errorString = "10.1002 ";
				errorString += _resourceMgr.GetString("res_Supply_Memory_Missing");
				tempTextBox.Text = errorString;
				tempTextBox.Size = new Size(395,225);				
				tempTextBox.Multiline = true;
				tempTextBox.Dock = DockStyle.Top;
				magentaCartridgeDataPanel.Height += 35;
				magentaCartridgeDataPanel.Controls.Add( tempTextBox );	
			}
			else if(supplyValue == Supplies.Yellow)
			{
				yellowCartridgeLevelPanel.Controls.Clear();
				yellowCartridgePanel.Controls.Remove(yellowCartridgeLevelPanel);
				yellowCartridgeInfoPanel.Controls.Remove(yellowCartridgePercentLabel);
				yellowCartridgeLabel.Text = _resourceMgr.GetString("res_yellow_print_cartridge");
				yellowCartridgePartNumberLabel.Text = _resourceMgr.GetString("res_Order_HP_Part") + " " + _suppliesStatus.YellowSupply.PartNumber.ToString();
				tempTextBox.Font = new Font("Arial", 10.0f);
				errorString = "10.1003 ";
				errorString += _resourceMgr.GetString("res_Supply_Memory_Missing");
				tempTextBox.Text = errorString;
				tempTextBox.Size = new Size(395,225);
				tempTextBox.Multiline = true;
				tempTextBox.Dock = DockStyle.Top;
				yellowCartridgeDataPanel.Height += 35;
				yellowCartridgeDataPanel.Controls.Add( tempTextBox );	
			}
			else if(supplyValue == Supplies.ImagingDrum)
			{
				drumLevelPanel.Controls.Clear();
				imagingDrumPanel.Controls.Remove(drumLevelPanel);
				drumInfoPanel.Controls.Remove(drumPercentLabel);
				drumLabel.Text = _resourceMgr.GetString("res_Imaging_Drum");
				drumPartNumberLabel.Text = _resourceMgr.GetString("res_Order_HP_Part") + " " + _suppliesStatus.ImageDrumSupply.PartNumber;
				drumDataPanel.Controls.Clear();
				tempTextBox.Font = new Font("Arial", 10.0f);
				errorString = "10.0004 ";
				// The drum message reuses the drum memory error key, so it matches Bad_E_Label's
				// drum text.
				errorString += _resourceMgr.GetString("res_Drum_Memory_Error");			
				tempTextBox.Text = errorString;
				tempTextBox.Size = new Size(395,225);
				tempTextBox.Multiline = true;
				tempTextBox.Dock = DockStyle.Top;
				drumDataPanel.Height += 35;
				drumDataPanel.Controls.Add( tempTextBox );	
			}
		}
        /// <summary>
        /// Same replacement pattern with the incompatible-cartridge text for all five supplies,
        /// each behind its fixed code prefix.
        /// </summary>
        protected void Cartridge_Incompatible(Supplies supplyValue)
		{
			TextBox tempTextBox = new TextBox();

			System.Globalization.CultureInfo culture = Thread.CurrentThread.CurrentUICulture;

			if( culture.TwoLetterISOLanguageName.Equals("ar") || culture.TwoLetterISOLanguageName.Equals("he") )
			{
				tempTextBox.RightToLeft = RightToLeft.Yes;
			}

			string errorString;
			
			if( supplyValue == Supplies.Black)
			{
				blackCartridgeLevelPanel.Controls.Clear();
				blackCartridgePanel.Controls.Remove(blackCartridgeLevelPanel);
				blackCartridgeInfoPanel.Controls.Remove(blackCartridgePercentLabel);
				blackCartridgeLabel.Text = _resourceMgr.GetString("res_black_print_cartridge");
				blackCartridgePartNumberLabel.Text = _resourceMgr.GetString("res_Order_HP_Part") + " " + _suppliesStatus.BlackSupply.PartNumber.ToString();
				tempTextBox.Font = new Font("Arial", 10.0f);
				errorString = "10.1000 ";
				errorString += _resourceMgr.GetString("res_Supply_Cartridge_Incompatible");
				tempTextBox.Text = errorString;
				tempTextBox.Size = new Size(395,225);
				tempTextBox.Multiline = true;
				tempTextBox.Dock = DockStyle.Top;
				blackCartridgeDataPanel.Height += 35;
				blackCartridgeDataPanel.Controls.Add( tempTextBox );	
			}
			else if(supplyValue == Supplies.Cyan)
			{
				cyanCartridgeLevelPanel.Controls.Clear();
				cyanCartridgePanel.Controls.Remove(cyanCartridgeLevelPanel);
				cyanCartridgeInfoPanel.Controls.Remove(cyanCartridgePercentLabel);
				cyanCartridgeLabel.Text = _resourceMgr.GetString("res_cyan_print_cartridge");
				cyanCartridgePartNumberLabel.Text = _resourceMgr.GetString("res_Order_HP_Part") + " " + _suppliesStatus.CyanSupply.PartNumber.ToString();
				tempTextBox.Font = new Font("Arial", 10.0f);
				errorString = "10.1001 ";
				errorString += _resourceMgr.GetString("res_Supply_Cartridge_Incompatible");
				tempTextBox.Text = errorString;
				tempTextBox.Size = new Size(395,225);
				tempTextBox.Multiline = true;
				tempTextBox.Dock = DockStyle.Top;
				cyanCartridgeDataPanel.Height += 35;
				cyanCartridgeDataPanel.Controls.Add( tempTextBox );
			}
			else if(supplyValue == Supplies.Magenta)
			{
				magentaCartridgeLevelPanel.Controls.Clear();
				magentaCartridgePanel.Controls.Remove(magentaCartridgeLevelPanel);
				magentaCartridgeInfoPanel.Controls.Remove(magentaCartridgePercentLabel);
				magentaCartridgeLabel.Text = _resourceMgr.GetString("res_magenta_print_cartridge");
				magentaCartridgePartNumberLabel.Text = _resourceMgr.GetString("res_Order_HP_Part") + " " + _suppliesStatus.MagentaSupply.PartNumber.ToString();
				tempTextBox.Font = new Font("Arial", 10.0f);
				errorString = "10.1002 ";
				errorString += _resourceMgr.GetString("res_Supply_Cartridge_Incompatible");
				tempTextBox.Text = errorString;
				tempTextBox.Size = new Size(395,225);
				tempTextBox.Multiline = true;
				tempTextBox.Dock = DockStyle.Top;
				magentaCartridgeDataPanel.Height += 35;
				magentaCartridgeDataPanel.Controls.Add( tempTextBox );	
			}
			else if(supplyValue == Supplies.Yellow)
			{
				yellowCartridgeLevelPanel.Controls.Clear();
				yellowCartridgePanel.Controls.Remove(yellowCartridgeLevelPanel);
				yellowCartridgeInfoPanel.Controls.Remove(yellowCartridgePercentLabel);
				yellowCartridgeLabel.Text = _resourceMgr.GetString("res_yellow_print_cartridge");
				yellowCartridgePartNumberLabel.Text = _resourceMgr.GetString("res_Order_HP_Part") + " " + _suppliesStatus.YellowSupply.PartNumber.ToString();
				tempTextBox.Font = new Font("Arial", 10.0f);
				errorString = "10.1003 ";
				errorString += _resourceMgr.GetString("res_Supply_Cartridge_Incompatible");
				tempTextBox.Text = errorString;
				tempTextBox.Size = new Size(395,225);
				tempTextBox.Multiline = true;
				tempTextBox.Dock = DockStyle.Top;
				yellowCartridgeDataPanel.Height += 35;
				yellowCartridgeDataPanel.Controls.Add( tempTextBox );	
			}
			else if(supplyValue == Supplies.ImagingDrum)
			{
				drumLevelPanel.Controls.Clear();
				imagingDrumPanel.Controls.Remove(drumLevelPanel);
				drumInfoPanel.Controls.Remove(drumPercentLabel);
				drumLabel.Text = _resourceMgr.GetString("res_Imaging_Drum");
				drumPartNumberLabel.Text = _resourceMgr.GetString("res_Order_HP_Part") + " " + _suppliesStatus.ImageDrumSupply.PartNumber;
				drumDataPanel.Controls.Clear();
				tempTextBox.Font = new Font("Arial", 10.0f);
				errorString = "10.0004 ";
				errorString += _resourceMgr.GetString("res_Supply_Cartridge_Incompatible");
				tempTextBox.Text = errorString;
				tempTextBox.Size = new Size(395,225);
				tempTextBox.Multiline = true;
				tempTextBox.Dock = DockStyle.Top;
				drumDataPanel.Height += 35;
				drumDataPanel.Controls.Add( tempTextBox );	
			}
		}
        /// <summary>
        /// Replaces the level display with a used title and a message made of the used description,
        /// two spaces and the see-warranty note. After the branch it calls Warranty_Statement, so
        /// the warranty panel shows for whichever supply was handled.
        /// </summary>
        protected void Supply_Used(Supplies supplyValue)
		{
			TextBox tempTextBox = new TextBox();
			string errorString;

			System.Globalization.CultureInfo culture = Thread.CurrentThread.CurrentUICulture;

			if( culture.TwoLetterISOLanguageName.Equals("ar") || culture.TwoLetterISOLanguageName.Equals("he") )
			{
				tempTextBox.RightToLeft = RightToLeft.Yes;
			}

			if( supplyValue == Supplies.Black )
			{
				blackCartridgeLevelPanel.Controls.Clear();
				blackCartridgePanel.Controls.Remove(blackCartridgeLevelPanel);
				blackCartridgeInfoPanel.Controls.Remove(blackCartridgePercentLabel);
				blackCartridgeLabel.Text = _resourceMgr.GetString("res_Used");
				blackCartridgePartNumberLabel.Text = _resourceMgr.GetString("res_Order_HP_Part") + " " + _suppliesStatus.BlackSupply.PartNumber.ToString();
				tempTextBox.Font = new Font("Arial", 10.0f);
				errorString = _resourceMgr.GetString("res_Used_Description");
				// Two spaces separate the description from the warranty reference inside the
				// single text box.
				errorString = errorString + "  " + 	_resourceMgr.GetString("res_See_Warranty_Note");
				tempTextBox.Text = errorString;
				tempTextBox.Size = new Size(395,225);
				tempTextBox.Multiline = true;
				tempTextBox.Dock = DockStyle.Top;
				blackCartridgeDataPanel.Height += 35;
				blackCartridgeDataPanel.Controls.Add( tempTextBox );	
			}
			else if(supplyValue == Supplies.Cyan)
			{
				cyanCartridgeLevelPanel.Controls.Clear();
				cyanCartridgePanel.Controls.Remove(cyanCartridgeLevelPanel);
				cyanCartridgeInfoPanel.Controls.Remove(cyanCartridgePercentLabel);
				cyanCartridgeLabel.Text = _resourceMgr.GetString("res_Used");
				cyanCartridgePartNumberLabel.Text = _resourceMgr.GetString("res_Order_HP_Part") + " " + _suppliesStatus.CyanSupply.PartNumber.ToString();
				tempTextBox.Font = new Font("Arial", 10.0f);
				errorString = _resourceMgr.GetString("res_Used_Description");
				errorString = errorString + "  " + 	_resourceMgr.GetString("res_See_Warranty_Note");
				tempTextBox.Text = errorString;
				tempTextBox.Size = new Size(395,225);
				tempTextBox.Multiline = true;
				tempTextBox.Dock = DockStyle.Top;
				cyanCartridgeDataPanel.Height += 35;
				cyanCartridgeDataPanel.Controls.Add( tempTextBox );
			}
			else if(supplyValue == Supplies.Magenta)
			{
				magentaCartridgeLevelPanel.Controls.Clear();
				magentaCartridgePanel.Controls.Remove(magentaCartridgeLevelPanel);
				magentaCartridgeInfoPanel.Controls.Remove(magentaCartridgePercentLabel);
				magentaCartridgeLabel.Text = _resourceMgr.GetString("res_Used");
				magentaCartridgePartNumberLabel.Text = _resourceMgr.GetString("res_Order_HP_Part") + " " + _suppliesStatus.MagentaSupply.PartNumber.ToString();
				tempTextBox.Font = new Font("Arial", 10.0f);
				errorString = _resourceMgr.GetString("res_Used_Description");
				errorString = errorString + "  " + 	_resourceMgr.GetString("res_See_Warranty_Note");
				tempTextBox.Text = errorString;
				tempTextBox.Size = new Size(395,225);
				tempTextBox.Multiline = true;
				tempTextBox.Dock = DockStyle.Top;
				magentaCartridgeDataPanel.Height += 35;
				magentaCartridgeDataPanel.Controls.Add( tempTextBox );	
			}
			else if(supplyValue == Supplies.Yellow)
			{
				yellowCartridgeLevelPanel.Controls.Clear();
				yellowCartridgePanel.Controls.Remove(yellowCartridgeLevelPanel);
				yellowCartridgeInfoPanel.Controls.Remove(yellowCartridgePercentLabel);
				yellowCartridgeLabel.Text = _resourceMgr.GetString("res_Used");
				yellowCartridgePartNumberLabel.Text = _resourceMgr.GetString("res_Order_HP_Part") + " " + _suppliesStatus.YellowSupply.PartNumber.ToString();
				tempTextBox.Font = new Font("Arial", 10.0f);
				errorString = _resourceMgr.GetString("res_Used_Description");
				errorString = errorString + "  " + 	_resourceMgr.GetString("res_See_Warranty_Note");
				tempTextBox.Text = errorString;
				tempTextBox.Size = new Size(395,225);
				tempTextBox.Multiline = true;
				tempTextBox.Dock = DockStyle.Top;
				yellowCartridgeDataPanel.Height += 35;
				yellowCartridgeDataPanel.Controls.Add( tempTextBox );	
			}
			else if(supplyValue == Supplies.ImagingDrum)
			{
				drumLevelPanel.Controls.Clear();
				imagingDrumPanel.Controls.Remove(drumLevelPanel);
				drumInfoPanel.Controls.Remove(drumPercentLabel);
				drumLabel.Text = _resourceMgr.GetString("res_Used");
				drumPartNumberLabel.Text = _resourceMgr.GetString("res_Order_HP_Part") + " " + _suppliesStatus.ImageDrumSupply.PartNumber;
				drumDataPanel.Controls.Clear();
				tempTextBox.Font = new Font("Arial", 10.0f);
				errorString = _resourceMgr.GetString("res_Used_Description");
				errorString = errorString + "  " + 	_resourceMgr.GetString("res_See_Warranty_Note");
				tempTextBox.Text = errorString;
				tempTextBox.Size = new Size(395,225);
				tempTextBox.Multiline = true;
				tempTextBox.Dock = DockStyle.Top;
				drumDataPanel.Height += 35;
				drumDataPanel.Controls.Add( tempTextBox );	
			}

			// set the warranty statement since these cases we always need warranty information
			Warranty_Statement();
		}

        /// <summary>
        /// Replaces the level display with the unknown title and description, and adds no warranty
        /// note or list view rows.
        /// </summary>
        protected void Supply_Unknown(Supplies supplyValue)
		{
			TextBox tempTextBox = new TextBox();


			System.Globalization.CultureInfo culture = Thread.CurrentThread.CurrentUICulture;

			if( culture.TwoLetterISOLanguageName.Equals("ar") || culture.TwoLetterISOLanguageName.Equals("he") )
			{
				tempTextBox.RightToLeft = RightToLeft.Yes;
			}

			// Takes the warranty panel off the main panel unless an earlier supply has shown it.
			// A later supply can put it back through Warranty_Statement only while
			// bWarrantyDisplayed is still false.
			if( bWarrantyDisplayed == false )
				mainPanel.Controls.Remove(warrantyPanel);

			string errorString;

			if( supplyValue == Supplies.Black )
			{
				blackCartridgeLevelPanel.Controls.Clear();
				blackCartridgePanel.Controls.Remove(blackCartridgeLevelPanel);
				blackCartridgeInfoPanel.Controls.Remove(blackCartridgePercentLabel);
				blackCartridgeLabel.Text = _resourceMgr.GetString("res_Unknown");
				blackCartridgePartNumberLabel.Text = _resourceMgr.GetString("res_Order_HP_Part") + " " + _suppliesStatus.BlackSupply.PartNumber.ToString();
				tempTextBox.Font = new Font("Arial", 10.0f);
				errorString = _resourceMgr.GetString("res_Unknown_Description");
				tempTextBox.Text = errorString;
				tempTextBox.Size = new Size(395,225);
				tempTextBox.Multiline = true;
				tempTextBox.Dock = DockStyle.Top;
				blackCartridgeDataPanel.Height += 35;
				blackCartridgeDataPanel.Controls.Add( tempTextBox );	
			}
			else if(supplyValue == Supplies.Cyan)
			{
				cyanCartridgeLevelPanel.Controls.Clear();
				cyanCartridgePanel.Controls.Remove(cyanCartridgeLevelPanel);
				cyanCartridgeInfoPanel.Controls.Remove(cyanCartridgePercentLabel);
				cyanCartridgeLabel.Text = _resourceMgr.GetString("res_Unknown");
				cyanCartridgePartNumberLabel.Text = _resourceMgr.GetString("res_Order_HP_Part") + " " + _suppliesStatus.CyanSupply.PartNumber.ToString();
				tempTextBox.Font = new Font("Arial", 10.0f);
				errorString = _resourceMgr.GetString("res_Unknown_Description");
				tempTextBox.Text = errorString;
				tempTextBox.Size = new Size(395,225);
				tempTextBox.Multiline = true;
				tempTextBox.Dock = DockStyle.Top;
				cyanCartridgeDataPanel.Height += 35;
				cyanCartridgeDataPanel.Controls.Add( tempTextBox );
			}
			else if(supplyValue == Supplies.Magenta)
			{
				magentaCartridgeLevelPanel.Controls.Clear();
				magentaCartridgePanel.Controls.Remove(magentaCartridgeLevelPanel);
				magentaCartridgeInfoPanel.Controls.Remove(magentaCartridgePercentLabel);
				magentaCartridgeLabel.Text = _resourceMgr.GetString("res_Unknown");
				magentaCartridgePartNumberLabel.Text = _resourceMgr.GetString("res_Order_HP_Part") + " " + _suppliesStatus.MagentaSupply.PartNumber.ToString();
				tempTextBox.Font = new Font("Arial", 10.0f);
				errorString = _resourceMgr.GetString("res_Unknown_Description");
				tempTextBox.Text = errorString;
				tempTextBox.Size = new Size(395,225);
				tempTextBox.Multiline = true;
				tempTextBox.Dock = DockStyle.Top;
				magentaCartridgeDataPanel.Height += 35;
				magentaCartridgeDataPanel.Controls.Add( tempTextBox );	
			}
			else if(supplyValue == Supplies.Yellow)
			{
				yellowCartridgeLevelPanel.Controls.Clear();
				yellowCartridgePanel.Controls.Remove(yellowCartridgeLevelPanel);
				yellowCartridgeInfoPanel.Controls.Remove(yellowCartridgePercentLabel);
				yellowCartridgeLabel.Text = _resourceMgr.GetString("res_Unknown");
				yellowCartridgePartNumberLabel.Text = _resourceMgr.GetString("res_Order_HP_Part") + " " + _suppliesStatus.YellowSupply.PartNumber.ToString();
				tempTextBox.Font = new Font("Arial", 10.0f);
				errorString = _resourceMgr.GetString("res_Unknown_Description");
				tempTextBox.Text = errorString;
				tempTextBox.Size = new Size(395,225);
				tempTextBox.Multiline = true;
				tempTextBox.Dock = DockStyle.Top;
				yellowCartridgeDataPanel.Height += 35;
				yellowCartridgeDataPanel.Controls.Add( tempTextBox );	
			}
			else if(supplyValue == Supplies.ImagingDrum)
			{
				drumLevelPanel.Controls.Clear();
				imagingDrumPanel.Controls.Remove(drumLevelPanel);
				drumInfoPanel.Controls.Remove(drumPercentLabel);
				drumLabel.Text = _resourceMgr.GetString("res_Unknown");
				drumPartNumberLabel.Text = _resourceMgr.GetString("res_Order_HP_Part") + " " + _suppliesStatus.ImageDrumSupply.PartNumber;
				// As in the other drum branches, the data panel is emptied so the message box
				// replaces drumListView.
				drumDataPanel.Controls.Clear();
				tempTextBox.Font = new Font("Arial", 10.0f);
				errorString = _resourceMgr.GetString("res_Unknown_Description");
				tempTextBox.Text = errorString;
				tempTextBox.Size = new Size(395,225);
				tempTextBox.Multiline = true;
				tempTextBox.Dock = DockStyle.Top;
				drumDataPanel.Height += 35;
				drumDataPanel.Controls.Add( tempTextBox );	
			}
		}
		

        /// <summary>
        /// Rebuilds the black list view from scratch, then settles the warranty panel. Normal mode
        /// adds seven rows: pages remaining, a small-font note, low reached, serial number, pages
        /// printed, first install and last used. Override mode adds only a blank row, the override
        /// warning and another blank row. warranty and overrideState together decide whether a
        /// see-warranty row is appended and which warranty text appears.
        /// </summary>
        protected void Black_Cartridge_ListView_Update(bool warranty,bool overrideState)
		{
			ListViewItem tempLVItem = null; 
					
			// ListView.Clear drops both the items and the columns, so the two columns are added
			// again on every call.
			blackCartridgeListView.Clear();

			// Columns have empty headers to match the header-less list view. The 300-pixel first
			// column matches _columnWidth's default, which adjustColumnWidths widens from; the
			// 95-pixel value column grows only through adjustIndividualColumnWidth.
			blackCartridgeListView.Columns.Add("", 300, HorizontalAlignment.Left );
			blackCartridgeListView.Columns.Add("", 95, HorizontalAlignment.Left );

			if( overrideState == false )
			{						
				tempLVItem = new ListViewItem(_resourceMgr.GetString("res_Approximate_Pages_Remaining"));                        
				tempLVItem.SubItems.Add(_suppliesStatus.BlackSupply.PagesRemaining.ToString());                        
				blackCartridgeListView.Items.Add(tempLVItem);  
			
				// getColumnString also measures the note and may raise _columnWidth; this row has
				// no value cell.
				tempLVItem = new ListViewItem(getColumnString("res_Pages_Remaining_Based_On"));
				// Uses the same 7-point size that getColumnString measures with, so the stored
				// width fits this row.
				tempLVItem.Font = new Font("Microsoft Sans Serif",7.0f);
				
				blackCartridgeListView.Items.Add(tempLVItem);

				tempLVItem = new ListViewItem(_resourceMgr.GetString("res_Low_Reached_spr04"));
				// LowReached is compared by its text: only the exact text False shows No, and
				// anything else shows Yes.
				if( _suppliesStatus.BlackSupply.LowReached.ToString().Equals("False") )
					tempLVItem.SubItems.Add(_resourceMgr.GetString("res_No_508"));
				else
					tempLVItem.SubItems.Add(_resourceMgr.GetString("res_Yes_508"));

				blackCartridgeListView.Items.Add(tempLVItem);  

				tempLVItem = new ListViewItem(_resourceMgr.GetString("res_Serial_Number_spr04"));                        
				tempLVItem.SubItems.Add(_suppliesStatus.BlackSupply.SerialNumber.ToString());                        
				blackCartridgeListView.Items.Add(tempLVItem);  

				tempLVItem = new ListViewItem(_resourceMgr.GetString("res_Pages_Printed_spr04"));                        
				tempLVItem.SubItems.Add(_suppliesStatus.BlackSupply.PageCount.ToString());                        
				blackCartridgeListView.Items.Add(tempLVItem);  

				tempLVItem = new ListViewItem(_resourceMgr.GetString("res_First_Install_spr04"));
				string tempString = string.Empty;
				if( _suppliesStatus.BlackSupply.InstallDate != null )
					tempString = _suppliesStatus.BlackSupply.InstallDate.ToString();
				
				// Null, empty or any casing of unknown becomes the not-available text; for
				// example, Unknown lowers to unknown and is replaced.
				if( tempString == string.Empty || tempString.ToLower().Equals("unknown") )
					tempString = _resourceMgr.GetString("res_not_available_spr04");

				// The value column widens to fit the date text but never shrinks.
				adjustIndividualColumnWidth(tempString,blackCartridgeListView.Columns[1],blackCartridgeListView.Font);

				tempLVItem.SubItems.Add(tempString);
    
				blackCartridgeListView.Items.Add(tempLVItem);  
      
				tempLVItem = new ListViewItem(_resourceMgr.GetString("res_Last_Used_spr04"));
				string tempString2 = string.Empty;
				if( _suppliesStatus.BlackSupply.LastUseDate != null )
					tempString2 = _suppliesStatus.BlackSupply.LastUseDate.ToString();
				
				if( tempString2 == string.Empty || tempString2.ToLower().Equals("unknown") )
					tempString2 = _resourceMgr.GetString("res_not_available_spr04");

				adjustIndividualColumnWidth(tempString2,blackCartridgeListView.Columns[1],blackCartridgeListView.Font);

				tempLVItem.SubItems.Add(tempString2);
    
				blackCartridgeListView.Items.Add(tempLVItem);      
                			
			}
			else
			{
                // Override mode pads the warning with a blank row above and below; each row
                // carries an empty value cell so both columns stay filled.
                tempLVItem = new ListViewItem("");                                      
				tempLVItem.SubItems.Add("");                        
				blackCartridgeListView.Items.Add(tempLVItem);
				
				tempLVItem = new ListViewItem(_resourceMgr.GetString("res_Overide_Warning"));                                      
				tempLVItem.SubItems.Add("");                        
				blackCartridgeListView.Items.Add(tempLVItem);

				tempLVItem = new ListViewItem("");                                      
				tempLVItem.SubItems.Add("");                        
				blackCartridgeListView.Items.Add(tempLVItem);  				
			}

			// Docked to the top of its data panel once the rows are in place.
			blackCartridgeListView.Dock = DockStyle.Top;
			

			// Warranty false without override removes warrantyPanel if it is not shown yet.
			// Warranty false with override also appends a see-warranty row and shows the override
			// warranty text. Warranty true appends the row and calls Warranty_Statement.
			if( warranty == false )
			{
				if( bWarrantyDisplayed == false )
				{
					mainPanel.Controls.Remove(warrantyPanel);
				}

				if( overrideState == true )
				{
					tempLVItem = new ListViewItem(_resourceMgr.GetString("res_See_Warranty_Note"));                                           
					blackCartridgeListView.Items.Add(tempLVItem);  
					Warranty_Statement_Override();
				}
			}
			else
			{
				tempLVItem = new ListViewItem(_resourceMgr.GetString("res_See_Warranty_Note"));                                           
				blackCartridgeListView.Items.Add(tempLVItem);  
				Warranty_Statement();
			}
		}
        /// <summary>
        /// Same rows and warranty rules as Black_Cartridge_ListView_Update, using CyanSupply and
        /// the cyan list view.
        /// </summary>
        protected void Cyan_Cartridge_ListView_Update(bool warranty,bool overrideState)
		{
			ListViewItem tempLVItem = null; 
					
			cyanCartridgeListView.Clear();
					
			cyanCartridgeListView.Columns.Add("", 300, HorizontalAlignment.Left );
			cyanCartridgeListView.Columns.Add("", 95, HorizontalAlignment.Left );

			if( overrideState == false )
			{
				tempLVItem = new ListViewItem(_resourceMgr.GetString("res_Approximate_Pages_Remaining"));                        
				tempLVItem.SubItems.Add(_suppliesStatus.CyanSupply.PagesRemaining.ToString());                        
				cyanCartridgeListView.Items.Add(tempLVItem);  
          
				tempLVItem = new ListViewItem(getColumnString("res_Pages_Remaining_Based_On"));
				tempLVItem.Font = new Font("Microsoft Sans Serif",7.0f);
				
				cyanCartridgeListView.Items.Add(tempLVItem);

				tempLVItem = new ListViewItem(_resourceMgr.GetString("res_Low_Reached_spr04"));
				if( _suppliesStatus.CyanSupply.LowReached.ToString().Equals("False") )
					tempLVItem.SubItems.Add(_resourceMgr.GetString("res_No_508"));
				else
					tempLVItem.SubItems.Add(_resourceMgr.GetString("res_Yes_508"));

				cyanCartridgeListView.Items.Add(tempLVItem);  

				tempLVItem = new ListViewItem(_resourceMgr.GetString("res_Serial_Number_spr04"));                        
				tempLVItem.SubItems.Add(_suppliesStatus.CyanSupply.SerialNumber.ToString());                        
				cyanCartridgeListView.Items.Add(tempLVItem);  

				tempLVItem = new ListViewItem(_resourceMgr.GetString("res_Pages_Printed_spr04"));                        
				tempLVItem.SubItems.Add(_suppliesStatus.CyanSupply.PageCount.ToString());                        
				cyanCartridgeListView.Items.Add(tempLVItem);  

				tempLVItem = new ListViewItem(_resourceMgr.GetString("res_First_Install_spr04"));
				string tempString = string.Empty;
				if( _suppliesStatus.CyanSupply.InstallDate != null )
					tempString = _suppliesStatus.CyanSupply.InstallDate.ToString();
				
				if( tempString == string.Empty || tempString.ToLower().Equals("unknown") )
					tempString = _resourceMgr.GetString("res_not_available_spr04");

				tempLVItem.SubItems.Add(tempString);

				// Here the date cell is added before the column is widened; the order does not
				// change the result, since the width check only reads the text.
				adjustIndividualColumnWidth(tempString,cyanCartridgeListView.Columns[1],cyanCartridgeListView.Font);

				cyanCartridgeListView.Items.Add(tempLVItem);  
      
				tempLVItem = new ListViewItem(_resourceMgr.GetString("res_Last_Used_spr04"));
				string tempString2 = string.Empty;
				if( _suppliesStatus.CyanSupply.LastUseDate != null )
					tempString2 = _suppliesStatus.CyanSupply.LastUseDate.ToString();
				
				if( tempString2 == string.Empty || tempString2.ToLower().Equals("unknown") )
					tempString2 = _resourceMgr.GetString("res_not_available_spr04");

				adjustIndividualColumnWidth(tempString2,cyanCartridgeListView.Columns[1],cyanCartridgeListView.Font);

				tempLVItem.SubItems.Add(tempString2);
    
				cyanCartridgeListView.Items.Add(tempLVItem);      
                
			}
			else
			{
                tempLVItem = new ListViewItem("");                                      
				tempLVItem.SubItems.Add("");                        
				cyanCartridgeListView.Items.Add(tempLVItem);

				tempLVItem = new ListViewItem(_resourceMgr.GetString("res_Overide_Warning"));                                      
				tempLVItem.SubItems.Add("");                        
				cyanCartridgeListView.Items.Add(tempLVItem);  

				tempLVItem = new ListViewItem("");                                      
				tempLVItem.SubItems.Add("");                        
				cyanCartridgeListView.Items.Add(tempLVItem);  				
			}

			cyanCartridgeListView.Dock = DockStyle.Top;
			

			// Same warranty decision as the black list view; the flag shared through
			// bWarrantyDisplayed decides whether the removal happens.
			if( warranty == false )
			{
				if( bWarrantyDisplayed == false )
				{
					mainPanel.Controls.Remove(warrantyPanel);
				}

				if( overrideState == true )
				{
					tempLVItem = new ListViewItem(_resourceMgr.GetString("res_See_Warranty_Note"));                                           
					cyanCartridgeListView.Items.Add(tempLVItem);  
					Warranty_Statement_Override();
				}
			}
			else
			{
				tempLVItem = new ListViewItem(_resourceMgr.GetString("res_See_Warranty_Note"));                                           
				cyanCartridgeListView.Items.Add(tempLVItem);  
				Warranty_Statement();
			}
		}
        /// <summary>
        /// Same rows and warranty rules as Black_Cartridge_ListView_Update, using MagentaSupply and
        /// the magenta list view.
        /// </summary>
        protected void Magenta_Cartridge_ListView_Update(bool warranty,bool overrideState)
		{
			ListViewItem tempLVItem = null; 
					
			magentaCartridgeListView.Clear();
					
			magentaCartridgeListView.Columns.Add("", 300, HorizontalAlignment.Left );
			magentaCartridgeListView.Columns.Add("", 95, HorizontalAlignment.Left );

			if( overrideState == false )
			{
				tempLVItem = new ListViewItem(_resourceMgr.GetString("res_Approximate_Pages_Remaining"));                        
				tempLVItem.SubItems.Add(_suppliesStatus.MagentaSupply.PagesRemaining.ToString());                        
				magentaCartridgeListView.Items.Add(tempLVItem);  
			
				tempLVItem = new ListViewItem(getColumnString("res_Pages_Remaining_Based_On"));
				tempLVItem.Font = new Font("Microsoft Sans Serif",7.0f);
				
				magentaCartridgeListView.Items.Add(tempLVItem);

				tempLVItem = new ListViewItem(_resourceMgr.GetString("res_Low_Reached_spr04"));
				// Same text comparison as black: only the exact text False shows No.
				if( _suppliesStatus.MagentaSupply.LowReached.ToString().Equals("False") )
					tempLVItem.SubItems.Add(_resourceMgr.GetString("res_No_508"));
				else
					tempLVItem.SubItems.Add(_resourceMgr.GetString("res_Yes_508"));

				magentaCartridgeListView.Items.Add(tempLVItem);  

				tempLVItem = new ListViewItem(_resourceMgr.GetString("res_Serial_Number_spr04"));                        
				tempLVItem.SubItems.Add(_suppliesStatus.MagentaSupply.SerialNumber.ToString());                        
				magentaCartridgeListView.Items.Add(tempLVItem);  

				tempLVItem = new ListViewItem(_resourceMgr.GetString("res_Pages_Printed_spr04"));                        
				tempLVItem.SubItems.Add(_suppliesStatus.MagentaSupply.PageCount.ToString());                        
				magentaCartridgeListView.Items.Add(tempLVItem);  

				tempLVItem = new ListViewItem(_resourceMgr.GetString("res_First_Install_spr04"));
				string tempString = string.Empty;
				if( _suppliesStatus.MagentaSupply.InstallDate != null )
					tempString = _suppliesStatus.MagentaSupply.InstallDate.ToString();
				
				if( tempString == string.Empty || tempString.ToLower().Equals("unknown") )
					tempString = _resourceMgr.GetString("res_not_available_spr04");

				tempLVItem.SubItems.Add(tempString);

				adjustIndividualColumnWidth(tempString,magentaCartridgeListView.Columns[1],magentaCartridgeListView.Font);

				magentaCartridgeListView.Items.Add(tempLVItem);  
      
				tempLVItem = new ListViewItem(_resourceMgr.GetString("res_Last_Used_spr04"));
				string tempString2 = string.Empty;
				if( _suppliesStatus.MagentaSupply.LastUseDate != null )
					tempString2 = _suppliesStatus.MagentaSupply.LastUseDate.ToString();
				
				if( tempString2 == string.Empty || tempString2.ToLower().Equals("unknown") )
					tempString2 = _resourceMgr.GetString("res_not_available_spr04");

				adjustIndividualColumnWidth(tempString2,magentaCartridgeListView.Columns[1],magentaCartridgeListView.Font);

				tempLVItem.SubItems.Add(tempString2);
    
				magentaCartridgeListView.Items.Add(tempLVItem); 
                
			}
			else
			{
                tempLVItem = new ListViewItem("");                                      
				tempLVItem.SubItems.Add("");                        
				magentaCartridgeListView.Items.Add(tempLVItem);
				
				tempLVItem = new ListViewItem(_resourceMgr.GetString("res_Overide_Warning"));                                      
				tempLVItem.SubItems.Add("");                        
				magentaCartridgeListView.Items.Add(tempLVItem);  

				tempLVItem = new ListViewItem("");                                      
				tempLVItem.SubItems.Add("");                        
				magentaCartridgeListView.Items.Add(tempLVItem);  				
			}

			magentaCartridgeListView.Dock = DockStyle.Top;
			

			// Same warranty decision as the black list view.
			if( warranty == false )
			{
				if( bWarrantyDisplayed == false )
				{
					mainPanel.Controls.Remove(warrantyPanel);
				}

				if( overrideState == true )
				{
					tempLVItem = new ListViewItem(_resourceMgr.GetString("res_See_Warranty_Note"));                                           
					magentaCartridgeListView.Items.Add(tempLVItem);  
					Warranty_Statement_Override();
				}
			}
			else
			{
				tempLVItem = new ListViewItem(_resourceMgr.GetString("res_See_Warranty_Note"));                                           
				magentaCartridgeListView.Items.Add(tempLVItem);  
				Warranty_Statement();
			}
		}
        /// <summary>
        /// Same rows and warranty rules as Black_Cartridge_ListView_Update, using YellowSupply and
        /// the yellow list view.
        /// </summary>
        protected void Yellow_Cartridge_ListView_Update(bool warranty,bool overrideState)
		{
			ListViewItem tempLVItem = null; 
					
			yellowCartridgeListView.Clear();
					
			yellowCartridgeListView.Columns.Add("", 300, HorizontalAlignment.Left );
			yellowCartridgeListView.Columns.Add("", 95, HorizontalAlignment.Left );

			if( overrideState == false )
			{
				tempLVItem = new ListViewItem(_resourceMgr.GetString("res_Approximate_Pages_Remaining"));                        
				tempLVItem.SubItems.Add(_suppliesStatus.YellowSupply.PagesRemaining.ToString());                        
				yellowCartridgeListView.Items.Add(tempLVItem);  
          
				tempLVItem = new ListViewItem(getColumnString("res_Pages_Remaining_Based_On"));
				tempLVItem.Font = new Font("Microsoft Sans Serif",7.0f);
				
				yellowCartridgeListView.Items.Add(tempLVItem);

				tempLVItem = new ListViewItem(_resourceMgr.GetString("res_Low_Reached_spr04"));
				if( _suppliesStatus.YellowSupply.LowReached.ToString().Equals("False") )
					tempLVItem.SubItems.Add(_resourceMgr.GetString("res_No_508"));
				else
					tempLVItem.SubItems.Add(_resourceMgr.GetString("res_Yes_508"));

				yellowCartridgeListView.Items.Add(tempLVItem);  

				tempLVItem = new ListViewItem(_resourceMgr.GetString("res_Serial_Number_spr04"));                        
				tempLVItem.SubItems.Add(_suppliesStatus.YellowSupply.SerialNumber.ToString());                        
				yellowCartridgeListView.Items.Add(tempLVItem);  

				tempLVItem = new ListViewItem(_resourceMgr.GetString("res_Pages_Printed_spr04"));                        
				tempLVItem.SubItems.Add(_suppliesStatus.YellowSupply.PageCount.ToString());                        
				yellowCartridgeListView.Items.Add(tempLVItem);  

				tempLVItem = new ListViewItem(_resourceMgr.GetString("res_First_Install_spr04"));
				string tempString = string.Empty;
				if( _suppliesStatus.YellowSupply.InstallDate != null )
					tempString = _suppliesStatus.YellowSupply.InstallDate.ToString();
				
				if( tempString == string.Empty || tempString.ToLower().Equals("unknown") )
					tempString = _resourceMgr.GetString("res_not_available_spr04");

				tempLVItem.SubItems.Add(tempString);

				adjustIndividualColumnWidth(tempString,yellowCartridgeListView.Columns[1],yellowCartridgeListView.Font);

				yellowCartridgeListView.Items.Add(tempLVItem);  
      
				tempLVItem = new ListViewItem(_resourceMgr.GetString("res_Last_Used_spr04"));
				string tempString2 = string.Empty;
				if( _suppliesStatus.YellowSupply.LastUseDate != null )
					tempString2 = _suppliesStatus.YellowSupply.LastUseDate.ToString();
				
				// Null, empty or unknown last-use dates fall back to the not-available text, as
				// for the other supplies.
				if( tempString2 == string.Empty || tempString2.ToLower().Equals("unknown") )
					tempString2 = _resourceMgr.GetString("res_not_available_spr04");

				adjustIndividualColumnWidth(tempString2,yellowCartridgeListView.Columns[1],yellowCartridgeListView.Font);

				tempLVItem.SubItems.Add(tempString2);
    
				yellowCartridgeListView.Items.Add(tempLVItem);     
                
			}
			else
			{
                tempLVItem = new ListViewItem("");                                      
				tempLVItem.SubItems.Add("");                        
				yellowCartridgeListView.Items.Add(tempLVItem);
				
				tempLVItem = new ListViewItem(_resourceMgr.GetString("res_Overide_Warning"));                                      
				tempLVItem.SubItems.Add("");                        
				yellowCartridgeListView.Items.Add(tempLVItem);  

				tempLVItem = new ListViewItem("");                                      
				tempLVItem.SubItems.Add("");                        
				yellowCartridgeListView.Items.Add(tempLVItem);  				
			}

			yellowCartridgeListView.Dock = DockStyle.Top;
			

			if( warranty == false )
			{
				if( bWarrantyDisplayed == false )
				{
					mainPanel.Controls.Remove(warrantyPanel);
				}

				if( overrideState == true )
				{
					tempLVItem = new ListViewItem(_resourceMgr.GetString("res_See_Warranty_Note"));                                           
					yellowCartridgeListView.Items.Add(tempLVItem);  
					Warranty_Statement_Override();
				}
			}
			else
			{
				tempLVItem = new ListViewItem(_resourceMgr.GetString("res_See_Warranty_Note"));                                           
				yellowCartridgeListView.Items.Add(tempLVItem);  
				Warranty_Statement();
			}
		}
        /// <summary>
        /// Same rows and warranty rules, using ImageDrumSupply and drumListView.
        /// Authentic_HP_Supply, Non_HP_Supply and NotDesignedFor_Supply all pass overrideState
        /// false for the drum.
        /// </summary>
        protected void Imaging_Drum_ListView_Update(bool warranty,bool overrideState)
		{
			ListViewItem tempLVItem = null; 
					
			drumListView.Clear();
					
			drumListView.Columns.Add("", 300, HorizontalAlignment.Left );
			drumListView.Columns.Add("", 95, HorizontalAlignment.Left );

            if( overrideState == false )
			{
				tempLVItem = new ListViewItem(_resourceMgr.GetString("res_Approximate_Pages_Remaining"));                        
				tempLVItem.SubItems.Add(_suppliesStatus.ImageDrumSupply.PagesRemaining.ToString());                        
				drumListView.Items.Add(tempLVItem);  
			
				tempLVItem = new ListViewItem(getColumnString("res_Pages_Remaining_Based_On"));
				tempLVItem.Font = new Font("Microsoft Sans Serif",7.0f);
				
				drumListView.Items.Add(tempLVItem);

				tempLVItem = new ListViewItem(_resourceMgr.GetString("res_Low_Reached_spr04"));
				if( _suppliesStatus.ImageDrumSupply.LowReached.ToString().Equals("False") )
					tempLVItem.SubItems.Add(_resourceMgr.GetString("res_No_508"));
				else
					tempLVItem.SubItems.Add(_resourceMgr.GetString("res_Yes_508"));

				drumListView.Items.Add(tempLVItem);  

				tempLVItem = new ListViewItem(_resourceMgr.GetString("res_Serial_Number_spr04"));                        
				tempLVItem.SubItems.Add(_suppliesStatus.ImageDrumSupply.SerialNumber.ToString());                        
				drumListView.Items.Add(tempLVItem);  

				tempLVItem = new ListViewItem(_resourceMgr.GetString("res_Pages_Printed_spr04"));                        
				tempLVItem.SubItems.Add(_suppliesStatus.ImageDrumSupply.PageCount.ToString());                        
				drumListView.Items.Add(tempLVItem);  

				tempLVItem = new ListViewItem(_resourceMgr.GetString("res_First_Install_spr04"));
				string tempString = string.Empty;
				if( _suppliesStatus.ImageDrumSupply.InstallDate != null )
					tempString = _suppliesStatus.ImageDrumSupply.InstallDate.ToString();
				
				if( tempString == string.Empty || tempString.ToLower().Equals("unknown") )
					tempString = _resourceMgr.GetString("res_not_available_spr04");

				tempLVItem.SubItems.Add(tempString);

				// Widens the drum value column for the install date text, as the other sections
				// do.
				adjustIndividualColumnWidth(tempString,drumListView.Columns[1],drumListView.Font);
    
				drumListView.Items.Add(tempLVItem);  
      
				tempLVItem = new ListViewItem(_resourceMgr.GetString("res_Last_Used_spr04"));
				string tempString2 = string.Empty;
				if( _suppliesStatus.ImageDrumSupply.LastUseDate != null )
					tempString2 = _suppliesStatus.ImageDrumSupply.LastUseDate.ToString();
				
				if( tempString2 == string.Empty || tempString2.ToLower().Equals("unknown") )
					tempString2 = _resourceMgr.GetString("res_not_available_spr04");

				adjustIndividualColumnWidth(tempString2,drumListView.Columns[1],drumListView.Font);

				tempLVItem.SubItems.Add(tempString2);
    
				drumListView.Items.Add(tempLVItem);         
                			
			}
			else
			{
                tempLVItem = new ListViewItem("");                                      
				tempLVItem.SubItems.Add("");                        
				drumListView.Items.Add(tempLVItem);
				
				tempLVItem = new ListViewItem(_resourceMgr.GetString("res_Overide_Warning"));                                      
				tempLVItem.SubItems.Add("");                        
				drumListView.Items.Add(tempLVItem); 

				tempLVItem = new ListViewItem("");                                       
				tempLVItem.SubItems.Add("");                        
				drumListView.Items.Add(tempLVItem); 				
			}

			drumListView.Dock = DockStyle.Top;
			

			// Same warranty decision as the cartridge list views.
			if( warranty == false )
			{
				if( bWarrantyDisplayed == false )
				{
					mainPanel.Controls.Remove(warrantyPanel);
				}

				if( overrideState == true )
				{
					tempLVItem = new ListViewItem(_resourceMgr.GetString("res_See_Warranty_Note"));                                           
					drumListView.Items.Add(tempLVItem);  
					Warranty_Statement_Override();
				}
			}
			else
			{
				tempLVItem = new ListViewItem(_resourceMgr.GetString("res_See_Warranty_Note"));                                           
				drumListView.Items.Add(tempLVItem);  
				Warranty_Statement();
			}
		}

		/// <summary>
		/// Builds the standard warranty panel at most once between resets. It holds a link to the
		/// device's anti-counterfeit address, a borderless text box with two warranty notes and a
		/// counterfeit note separated by blank lines, and a bold asterisk line. Then the panel goes
		/// back onto mainPanel and bWarrantyDisplayed turns true, so later calls do nothing until
		/// RefreshSettings resets the flag.
		/// </summary>
		protected void Warranty_Statement()
		{
			if( bWarrantyDisplayed == false )
			{
				// Clears whatever the panel held before the new children are built.
				warrantyPanel.Controls.Clear();
				

				LinkLabel lbCounterfeitLink = new LinkLabel();               
				TextBox tempWarrantyTextBox = new TextBox();
				TextBox tempAsteriskTextBox = new TextBox();

                System.Globalization.CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
                
                if( culture.TwoLetterISOLanguageName.Equals("ar") || culture.TwoLetterISOLanguageName.Equals("he") )
                {
                    lbCounterfeitLink.RightToLeft = RightToLeft.Yes;
                    tempWarrantyTextBox.RightToLeft = RightToLeft.Yes;
                    tempAsteriskTextBox.RightToLeft = RightToLeft.Yes;
                }

				// The link text and LinkData both come from the device's defaultAntiCounterfeitURL
				// entry, and lbCounterfeitLink_LinkClicked opens that LinkData.
				lbCounterfeitLink.Text = (string)_theDevice["defaultAntiCounterfeitURL"];
				lbCounterfeitLink.Dock = DockStyle.Top;
				lbCounterfeitLink.Links[0].LinkData = (string)_theDevice["defaultAntiCounterfeitURL"];
				lbCounterfeitLink.LinkClicked +=new LinkLabelLinkClickedEventHandler( lbCounterfeitLink_LinkClicked );
				lbCounterfeitLink.Font = new Font("Arial", 10.0f);

				warrantyPanel.Controls.Add( lbCounterfeitLink );

				tempWarrantyTextBox.Font = new Font("Arial", 10.0f);	
				
				string tempString; 
				tempString  = _resourceMgr.GetString("res_Warranty_Note1_spr04");
				// Two CRLF pairs put a blank line between notes in the multi-line text box.
				tempString += "\r\n\r\n";
				tempString += _resourceMgr.GetString("res_Warranty_Note2_spr04");
				tempString += "\r\n\r\n";
				tempString += _resourceMgr.GetString("res_non_hp_counterfeit");
				tempWarrantyTextBox.Text = tempString;
				// 410 by 115 pixels; top docking keeps the 115-pixel height and lets the width
				// follow the panel.
				tempWarrantyTextBox.Size = new Size(410,115);
				tempWarrantyTextBox.Multiline = true;
				tempWarrantyTextBox.Dock = DockStyle.Top;
				tempWarrantyTextBox.BorderStyle = BorderStyle.None;

				warrantyPanel.Controls.Add( tempWarrantyTextBox );
				
				tempAsteriskTextBox.Font = new Font("Arial", 10.0f, FontStyle.Bold);	
				
				string tempString2; 
				// The asterisk text and the warranty note are joined with no separator.
				tempString2  = _resourceMgr.GetString("res_asterisk") + _resourceMgr.GetString("res_Warranty_Note");
				tempAsteriskTextBox.Text = tempString2;
				tempAsteriskTextBox.Size = new Size(410,20);
				tempAsteriskTextBox.Multiline = true;
				tempAsteriskTextBox.Dock = DockStyle.Top;
				tempAsteriskTextBox.BorderStyle = BorderStyle.None;

				warrantyPanel.Controls.Add( tempAsteriskTextBox );

				// Adds the panel back to mainPanel, which may have dropped it when an earlier
				// supply needed no warranty note.
				mainPanel.Controls.Add( warrantyPanel );
				bWarrantyDisplayed = true;
			}

		}

		/// <summary>
		/// Replaces the warranty panel's contents with the override warning, whether or not the
		/// standard text is showing, then puts the panel on mainPanel and sets bWarrantyDisplayed.
		/// Warranty_Statement does nothing once that flag is true, so the override text stays even
		/// if a later supply asks for the standard warranty. Unlike the standard text, it has no
		/// link label.
		/// </summary>
		protected void Warranty_Statement_Override()
		{
			// If the panel is already on mainPanel, it is taken off first and added again at the
			// end.
			if( bWarrantyDisplayed == true )
			{
				mainPanel.Controls.Remove(warrantyPanel);
			}

			warrantyPanel.Controls.Clear();
				
			TextBox tempWarrantyTextBox = new TextBox();
			TextBox tempAsteriskTextBox = new TextBox();

			System.Globalization.CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
                
			if( culture.TwoLetterISOLanguageName.Equals("ar") || culture.TwoLetterISOLanguageName.Equals("he") )
			{
				tempWarrantyTextBox.RightToLeft = RightToLeft.Yes;
				tempAsteriskTextBox.RightToLeft = RightToLeft.Yes;
			}

			tempWarrantyTextBox.Font = new Font("Arial", 10.0f);	
				
			string tempString; 
			tempString  = _resourceMgr.GetString("res_Overide_Warning_Note1");
			tempString += "\r\n\r\n";
            tempString += _resourceMgr.GetString("res_Overide_Warning_Note2");
			// The text ends with a trailing blank line after the second note.
			tempString += "\r\n\r\n";
			tempWarrantyTextBox.Text = tempString;
			tempWarrantyTextBox.Size = new Size(410,115);
			tempWarrantyTextBox.Multiline = true;
			tempWarrantyTextBox.Dock = DockStyle.Top;
			tempWarrantyTextBox.BorderStyle = BorderStyle.None;

			warrantyPanel.Controls.Add( tempWarrantyTextBox );
				
			tempAsteriskTextBox.Font = new Font("Arial", 10.0f, FontStyle.Bold);	
				
			string tempString2; 
			tempString2  = _resourceMgr.GetString("res_asterisk") + _resourceMgr.GetString("res_Warranty_Note");
			tempAsteriskTextBox.Text = tempString2;
			tempAsteriskTextBox.Size = new Size(410,20);
			tempAsteriskTextBox.Multiline = true;
			tempAsteriskTextBox.Dock = DockStyle.Top;
			tempAsteriskTextBox.BorderStyle = BorderStyle.None;

			warrantyPanel.Controls.Add( tempAsteriskTextBox );

			mainPanel.Controls.Add( warrantyPanel );
			bWarrantyDisplayed = true;
		}
		

		/// <summary>
		/// Disposes the components container, which owns printForm, before the base control
		/// disposes its child controls.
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

		/// <summary>
		/// Layout code. It creates every panel, label, picture box and list view, applies their
		/// sizes, positions and images from the control's resources, and nests five supply sections
		/// plus an empty warrantyPanel in mainPanel. It also points printDialog at printForm, makes
		/// mainPanel the printed body and hooks mainPanel_Resize. RefreshSettings runs it again
		/// after disposing the old mainPanel and components, so every control field below is
		/// replaced.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SuppliesStatusControl));
			this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
			this.blackCartridgeInfo = new System.Windows.Forms.ColumnHeader();
			this.blackCartridgeValues = new System.Windows.Forms.ColumnHeader();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
			this.printDialog = new System.Windows.Forms.PrintDialog();
			this.printForm = new TMGDevelopment.Windows.Forms.PrintForm( this.components );
			this.mainPanel = new Toolkit.FrameworkTools.RTLPanel();
			this.imagingDrumPanel = new System.Windows.Forms.Panel();
			this.drumDataPanel = new System.Windows.Forms.Panel();
			this.drumListView = new Toolkit.FrameworkTools.RTLListView();
			this.drumLevelPanel = new Toolkit.FrameworkTools.RTLPanel();
			this.drumGasGaugeLevelPanel = new Toolkit.FrameworkTools.RTLPanel();
			this.drumLevelValue = new System.Windows.Forms.Label();
			this.drumInfoPanel = new Toolkit.FrameworkTools.RTLPanel();
			this.drumPercentLabel = new System.Windows.Forms.Label();
			this.panel27 = new System.Windows.Forms.Panel();
			this.pictureBox4 = new System.Windows.Forms.PictureBox();
			this.drumPartNumberLabel = new System.Windows.Forms.Label();
			this.drumLabel = new System.Windows.Forms.Label();
			this.panel5 = new System.Windows.Forms.Panel();
			this.yellowCartridgePanel = new Toolkit.FrameworkTools.RTLPanel();
			this.yellowCartridgeDataPanel = new System.Windows.Forms.Panel();
			this.yellowCartridgeListView = new Toolkit.FrameworkTools.RTLListView();
			this.yellowCartridgeLevelPanel = new System.Windows.Forms.Panel();
			this.yellowCartridgeGasGaugeLevelPanel = new Toolkit.FrameworkTools.RTLPanel();
			this.yellowTonerLevelValue = new System.Windows.Forms.Label();
			this.yellowCartridgeInfoPanel = new Toolkit.FrameworkTools.RTLPanel();
			this.yellowCartridgePercentLabel = new System.Windows.Forms.Label();
			this.panel20 = new System.Windows.Forms.Panel();
			this.pictureBox3 = new System.Windows.Forms.PictureBox();
			this.yellowCartridgePartNumberLabel = new System.Windows.Forms.Label();
			this.yellowCartridgeLabel = new System.Windows.Forms.Label();
			this.panel21 = new System.Windows.Forms.Panel();
			this.magentaCartridgePanel = new Toolkit.FrameworkTools.RTLPanel();
			this.magentaCartridgeDataPanel = new System.Windows.Forms.Panel();
			this.magentaCartridgeListView = new Toolkit.FrameworkTools.RTLListView();
			this.magentaCartridgeLevelPanel = new System.Windows.Forms.Panel();
			this.magentaCartridgeGasGaugeLevelPanel = new Toolkit.FrameworkTools.RTLPanel();
			this.magentaTonerLevelValue = new System.Windows.Forms.Label();
			this.magentaCartridgeInfoPanel = new Toolkit.FrameworkTools.RTLPanel();
			this.label1 = new System.Windows.Forms.Label();
			this.magentaCartridgePercentLabel = new System.Windows.Forms.Label();
			this.panel13 = new System.Windows.Forms.Panel();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.magentaCartridgePartNumberLabel = new System.Windows.Forms.Label();
			this.magentaCartridgeLabel = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.cyanCartridgePanel = new Toolkit.FrameworkTools.RTLPanel();
			this.cyanCartridgeDataPanel = new System.Windows.Forms.Panel();
			this.cyanCartridgeListView = new Toolkit.FrameworkTools.RTLListView();
			this.cyanCartridgeLevelPanel = new System.Windows.Forms.Panel();
			this.cyanCartridgeGasGaugeLevelPanel = new Toolkit.FrameworkTools.RTLPanel();
			this.cyanTonerLevelValue = new System.Windows.Forms.Label();
			this.cyanCartridgeInfoPanel = new Toolkit.FrameworkTools.RTLPanel();
			this.cyanCartridgePercentLabel = new System.Windows.Forms.Label();
			this.panel6 = new System.Windows.Forms.Panel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.cyanCartridgePartNumberLabel = new System.Windows.Forms.Label();
			this.cyanCartridgeLabel = new System.Windows.Forms.Label();
			this.panel3 = new System.Windows.Forms.Panel();
			this.blackCartridgePanel = new Toolkit.FrameworkTools.RTLPanel();
			this.blackCartridgeDataPanel = new System.Windows.Forms.Panel();
			this.blackCartridgeListView = new Toolkit.FrameworkTools.RTLListView();
			this.blackCartridgeLevelPanel = new System.Windows.Forms.Panel();
			this.blackCartridgeGasGaugeLevelPanel = new Toolkit.FrameworkTools.RTLPanel();
			this.blackTonerLevelValue = new System.Windows.Forms.Label();
			this.blackCartridgeInfoPanel = new Toolkit.FrameworkTools.RTLPanel();
			this.blackCartridgePercentLabel = new System.Windows.Forms.Label();
			this.pnlBlackTonerImage = new System.Windows.Forms.Panel();
			this.blackCartridgePictureBox = new System.Windows.Forms.PictureBox();
			this.blackCartridgeLabel = new System.Windows.Forms.Label();
			this.blackCartridgePartNumberLabel = new System.Windows.Forms.Label();
			this.panel4 = new System.Windows.Forms.Panel();
			this.orderPanel = new Toolkit.FrameworkTools.RTLPanel();
			this.returnRecyclingLabel = new System.Windows.Forms.Label();
			this.orderInfoTextLabel = new System.Windows.Forms.Label();
			this.orderInfoLabel = new System.Windows.Forms.Label();
			this.warrantyPanel = new Toolkit.FrameworkTools.RTLPanel();
			this.recycleLinkLabel = new System.Windows.Forms.LinkLabel();
			this.returnVisitLabel = new System.Windows.Forms.Label();
			this.mainPanel.SuspendLayout();
			this.imagingDrumPanel.SuspendLayout();
			this.drumDataPanel.SuspendLayout();
			this.drumLevelPanel.SuspendLayout();
			this.drumGasGaugeLevelPanel.SuspendLayout();
			this.drumInfoPanel.SuspendLayout();
			this.panel27.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
			this.yellowCartridgePanel.SuspendLayout();
			this.yellowCartridgeDataPanel.SuspendLayout();
			this.yellowCartridgeLevelPanel.SuspendLayout();
			this.yellowCartridgeGasGaugeLevelPanel.SuspendLayout();
			this.yellowCartridgeInfoPanel.SuspendLayout();
			this.panel20.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
			this.magentaCartridgePanel.SuspendLayout();
			this.magentaCartridgeDataPanel.SuspendLayout();
			this.magentaCartridgeLevelPanel.SuspendLayout();
			this.magentaCartridgeGasGaugeLevelPanel.SuspendLayout();
			this.magentaCartridgeInfoPanel.SuspendLayout();
			this.panel13.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			this.cyanCartridgePanel.SuspendLayout();
			this.cyanCartridgeDataPanel.SuspendLayout();
			this.cyanCartridgeLevelPanel.SuspendLayout();
			this.cyanCartridgeGasGaugeLevelPanel.SuspendLayout();
			this.cyanCartridgeInfoPanel.SuspendLayout();
			this.panel6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.blackCartridgePanel.SuspendLayout();
			this.blackCartridgeDataPanel.SuspendLayout();
			this.blackCartridgeLevelPanel.SuspendLayout();
			this.blackCartridgeGasGaugeLevelPanel.SuspendLayout();
			this.blackCartridgeInfoPanel.SuspendLayout();
			this.pnlBlackTonerImage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.blackCartridgePictureBox)).BeginInit();
			this.panel4.SuspendLayout();
			this.orderPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// columnHeader7
			// 
			resources.ApplyResources(this.columnHeader7, "columnHeader7");
			// 
			// columnHeader8
			// 
			resources.ApplyResources(this.columnHeader8, "columnHeader8");
			// 
			// blackCartridgeInfo
			// 
			resources.ApplyResources(this.blackCartridgeInfo, "blackCartridgeInfo");
			// 
			// blackCartridgeValues
			// 
			resources.ApplyResources(this.blackCartridgeValues, "blackCartridgeValues");
			// 
			// columnHeader1
			// 
			resources.ApplyResources(this.columnHeader1, "columnHeader1");
			// 
			// columnHeader2
			// 
			resources.ApplyResources(this.columnHeader2, "columnHeader2");
			// 
			// columnHeader3
			// 
			resources.ApplyResources(this.columnHeader3, "columnHeader3");
			// 
			// columnHeader4
			// 
			resources.ApplyResources(this.columnHeader4, "columnHeader4");
			// 
			// columnHeader5
			// 
			resources.ApplyResources(this.columnHeader5, "columnHeader5");
			// 
			// columnHeader6
			// 
			resources.ApplyResources(this.columnHeader6, "columnHeader6");
			// 
			// printDialog
			// 
			this.printDialog.Document = this.printForm;
			// 
			// printForm
			// 
			this.printForm.BodyContainer = this.mainPanel;
			// 
			// mainPanel
			// 
			resources.ApplyResources(this.mainPanel, "mainPanel");
			this.mainPanel.BackColor = System.Drawing.Color.White;
			this.mainPanel.Controls.Add(this.imagingDrumPanel);
			this.mainPanel.Controls.Add(this.yellowCartridgePanel);
			this.mainPanel.Controls.Add(this.magentaCartridgePanel);
			this.mainPanel.Controls.Add(this.cyanCartridgePanel);
			this.mainPanel.Controls.Add(this.blackCartridgePanel);
			this.mainPanel.Controls.Add(this.warrantyPanel);
			this.mainPanel.Name = "mainPanel";
			this.mainPanel.Resize += new System.EventHandler(this.mainPanel_Resize);
			// 
			// imagingDrumPanel
			// 
			this.imagingDrumPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.imagingDrumPanel.Controls.Add(this.drumDataPanel);
			this.imagingDrumPanel.Controls.Add(this.drumLevelPanel);
			this.imagingDrumPanel.Controls.Add(this.drumInfoPanel);
			this.imagingDrumPanel.Controls.Add(this.panel5);
			resources.ApplyResources(this.imagingDrumPanel, "imagingDrumPanel");
			this.imagingDrumPanel.Name = "imagingDrumPanel";
			// 
			// drumDataPanel
			// 
			this.drumDataPanel.Controls.Add(this.drumListView);
			resources.ApplyResources(this.drumDataPanel, "drumDataPanel");
			this.drumDataPanel.Name = "drumDataPanel";
			// 
			// drumListView
			// 
			resources.ApplyResources(this.drumListView, "drumListView");
			this.drumListView.AutoArrange = false;
			this.drumListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.drumListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.drumListView.MultiSelect = false;
			this.drumListView.Name = "drumListView";
			this.drumListView.UseCompatibleStateImageBehavior = false;
			this.drumListView.View = System.Windows.Forms.View.Details;
			// 
			// drumLevelPanel
			// 
			this.drumLevelPanel.BackColor = System.Drawing.Color.White;
			this.drumLevelPanel.Controls.Add(this.drumGasGaugeLevelPanel);
			resources.ApplyResources(this.drumLevelPanel, "drumLevelPanel");
			this.drumLevelPanel.Name = "drumLevelPanel";
			// 
			// drumGasGaugeLevelPanel
			// 
			this.drumGasGaugeLevelPanel.BackColor = System.Drawing.Color.White;
			this.drumGasGaugeLevelPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.drumGasGaugeLevelPanel.Controls.Add(this.drumLevelValue);
			resources.ApplyResources(this.drumGasGaugeLevelPanel, "drumGasGaugeLevelPanel");
			this.drumGasGaugeLevelPanel.Name = "drumGasGaugeLevelPanel";
			// 
			// drumLevelValue
			// 
			this.drumLevelValue.AccessibleRole = System.Windows.Forms.AccessibleRole.Graphic;
			resources.ApplyResources(this.drumLevelValue, "drumLevelValue");
			this.drumLevelValue.BackColor = System.Drawing.SystemColors.ControlText;
			this.drumLevelValue.Name = "drumLevelValue";
			// 
			// drumInfoPanel
			// 
			this.drumInfoPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(2)))), ((int)(((byte)(52)))), ((int)(((byte)(103)))));
			this.drumInfoPanel.Controls.Add(this.drumPercentLabel);
			this.drumInfoPanel.Controls.Add(this.panel27);
			this.drumInfoPanel.Controls.Add(this.drumPartNumberLabel);
			this.drumInfoPanel.Controls.Add(this.drumLabel);
			resources.ApplyResources(this.drumInfoPanel, "drumInfoPanel");
			this.drumInfoPanel.Name = "drumInfoPanel";
			// 
			// drumPercentLabel
			// 
			this.drumPercentLabel.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			this.drumPercentLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(2)))), ((int)(((byte)(52)))), ((int)(((byte)(103)))));
			resources.ApplyResources(this.drumPercentLabel, "drumPercentLabel");
			this.drumPercentLabel.ForeColor = System.Drawing.Color.White;
			this.drumPercentLabel.Name = "drumPercentLabel";
			// 
			// panel27
			// 
			this.panel27.BackColor = System.Drawing.Color.White;
			this.panel27.Controls.Add(this.pictureBox4);
			resources.ApplyResources(this.panel27, "panel27");
			this.panel27.Name = "panel27";
			// 
			// pictureBox4
			// 
			this.pictureBox4.AccessibleRole = System.Windows.Forms.AccessibleRole.Graphic;
			this.pictureBox4.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.pictureBox4, "pictureBox4");
			this.pictureBox4.Name = "pictureBox4";
			this.pictureBox4.TabStop = false;
			// 
			// drumPartNumberLabel
			// 
			this.drumPartNumberLabel.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			resources.ApplyResources(this.drumPartNumberLabel, "drumPartNumberLabel");
			this.drumPartNumberLabel.ForeColor = System.Drawing.Color.White;
			this.drumPartNumberLabel.Name = "drumPartNumberLabel";
			// 
			// drumLabel
			// 
			this.drumLabel.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			resources.ApplyResources(this.drumLabel, "drumLabel");
			this.drumLabel.ForeColor = System.Drawing.Color.White;
			this.drumLabel.Name = "drumLabel";
			// 
			// panel5
			// 
			resources.ApplyResources(this.panel5, "panel5");
			this.panel5.Name = "panel5";
			// 
			// yellowCartridgePanel
			// 
			this.yellowCartridgePanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.yellowCartridgePanel.Controls.Add(this.yellowCartridgeDataPanel);
			this.yellowCartridgePanel.Controls.Add(this.yellowCartridgeLevelPanel);
			this.yellowCartridgePanel.Controls.Add(this.yellowCartridgeInfoPanel);
			this.yellowCartridgePanel.Controls.Add(this.panel21);
			resources.ApplyResources(this.yellowCartridgePanel, "yellowCartridgePanel");
			this.yellowCartridgePanel.Name = "yellowCartridgePanel";
			// 
			// yellowCartridgeDataPanel
			// 
			this.yellowCartridgeDataPanel.Controls.Add(this.yellowCartridgeListView);
			resources.ApplyResources(this.yellowCartridgeDataPanel, "yellowCartridgeDataPanel");
			this.yellowCartridgeDataPanel.Name = "yellowCartridgeDataPanel";
			// 
			// yellowCartridgeListView
			// 
			resources.ApplyResources(this.yellowCartridgeListView, "yellowCartridgeListView");
			this.yellowCartridgeListView.AutoArrange = false;
			this.yellowCartridgeListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.yellowCartridgeListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.yellowCartridgeListView.MultiSelect = false;
			this.yellowCartridgeListView.Name = "yellowCartridgeListView";
			this.yellowCartridgeListView.UseCompatibleStateImageBehavior = false;
			this.yellowCartridgeListView.View = System.Windows.Forms.View.Details;
			// 
			// yellowCartridgeLevelPanel
			// 
			this.yellowCartridgeLevelPanel.BackColor = System.Drawing.Color.White;
			this.yellowCartridgeLevelPanel.Controls.Add(this.yellowCartridgeGasGaugeLevelPanel);
			resources.ApplyResources(this.yellowCartridgeLevelPanel, "yellowCartridgeLevelPanel");
			this.yellowCartridgeLevelPanel.Name = "yellowCartridgeLevelPanel";
			// 
			// yellowCartridgeGasGaugeLevelPanel
			// 
			this.yellowCartridgeGasGaugeLevelPanel.BackColor = System.Drawing.Color.White;
			this.yellowCartridgeGasGaugeLevelPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.yellowCartridgeGasGaugeLevelPanel.Controls.Add(this.yellowTonerLevelValue);
			resources.ApplyResources(this.yellowCartridgeGasGaugeLevelPanel, "yellowCartridgeGasGaugeLevelPanel");
			this.yellowCartridgeGasGaugeLevelPanel.Name = "yellowCartridgeGasGaugeLevelPanel";
			// 
			// yellowTonerLevelValue
			// 
			this.yellowTonerLevelValue.AccessibleRole = System.Windows.Forms.AccessibleRole.Graphic;
			resources.ApplyResources(this.yellowTonerLevelValue, "yellowTonerLevelValue");
			this.yellowTonerLevelValue.BackColor = System.Drawing.Color.Yellow;
			this.yellowTonerLevelValue.Name = "yellowTonerLevelValue";
			// 
			// yellowCartridgeInfoPanel
			// 
			this.yellowCartridgeInfoPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(2)))), ((int)(((byte)(52)))), ((int)(((byte)(103)))));
			this.yellowCartridgeInfoPanel.Controls.Add(this.yellowCartridgePercentLabel);
			this.yellowCartridgeInfoPanel.Controls.Add(this.panel20);
			this.yellowCartridgeInfoPanel.Controls.Add(this.yellowCartridgePartNumberLabel);
			this.yellowCartridgeInfoPanel.Controls.Add(this.yellowCartridgeLabel);
			resources.ApplyResources(this.yellowCartridgeInfoPanel, "yellowCartridgeInfoPanel");
			this.yellowCartridgeInfoPanel.Name = "yellowCartridgeInfoPanel";
			// 
			// yellowCartridgePercentLabel
			// 
			this.yellowCartridgePercentLabel.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			this.yellowCartridgePercentLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(2)))), ((int)(((byte)(52)))), ((int)(((byte)(103)))));
			resources.ApplyResources(this.yellowCartridgePercentLabel, "yellowCartridgePercentLabel");
			this.yellowCartridgePercentLabel.ForeColor = System.Drawing.Color.White;
			this.yellowCartridgePercentLabel.Name = "yellowCartridgePercentLabel";
			// 
			// panel20
			// 
			this.panel20.BackColor = System.Drawing.Color.White;
			this.panel20.Controls.Add(this.pictureBox3);
			resources.ApplyResources(this.panel20, "panel20");
			this.panel20.Name = "panel20";
			// 
			// pictureBox3
			// 
			this.pictureBox3.AccessibleRole = System.Windows.Forms.AccessibleRole.Graphic;
			this.pictureBox3.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.pictureBox3, "pictureBox3");
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.TabStop = false;
			// 
			// yellowCartridgePartNumberLabel
			// 
			this.yellowCartridgePartNumberLabel.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			resources.ApplyResources(this.yellowCartridgePartNumberLabel, "yellowCartridgePartNumberLabel");
			this.yellowCartridgePartNumberLabel.ForeColor = System.Drawing.Color.White;
			this.yellowCartridgePartNumberLabel.Name = "yellowCartridgePartNumberLabel";
			// 
			// yellowCartridgeLabel
			// 
			this.yellowCartridgeLabel.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			resources.ApplyResources(this.yellowCartridgeLabel, "yellowCartridgeLabel");
			this.yellowCartridgeLabel.ForeColor = System.Drawing.Color.White;
			this.yellowCartridgeLabel.Name = "yellowCartridgeLabel";
			// 
			// panel21
			// 
			resources.ApplyResources(this.panel21, "panel21");
			this.panel21.Name = "panel21";
			// 
			// magentaCartridgePanel
			// 
			this.magentaCartridgePanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.magentaCartridgePanel.Controls.Add(this.magentaCartridgeDataPanel);
			this.magentaCartridgePanel.Controls.Add(this.magentaCartridgeLevelPanel);
			this.magentaCartridgePanel.Controls.Add(this.magentaCartridgeInfoPanel);
			this.magentaCartridgePanel.Controls.Add(this.panel2);
			resources.ApplyResources(this.magentaCartridgePanel, "magentaCartridgePanel");
			this.magentaCartridgePanel.Name = "magentaCartridgePanel";
			// 
			// magentaCartridgeDataPanel
			// 
			this.magentaCartridgeDataPanel.Controls.Add(this.magentaCartridgeListView);
			resources.ApplyResources(this.magentaCartridgeDataPanel, "magentaCartridgeDataPanel");
			this.magentaCartridgeDataPanel.Name = "magentaCartridgeDataPanel";
			// 
			// magentaCartridgeListView
			// 
			resources.ApplyResources(this.magentaCartridgeListView, "magentaCartridgeListView");
			this.magentaCartridgeListView.AutoArrange = false;
			this.magentaCartridgeListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.magentaCartridgeListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.magentaCartridgeListView.MultiSelect = false;
			this.magentaCartridgeListView.Name = "magentaCartridgeListView";
			this.magentaCartridgeListView.UseCompatibleStateImageBehavior = false;
			this.magentaCartridgeListView.View = System.Windows.Forms.View.Details;
			// 
			// magentaCartridgeLevelPanel
			// 
			this.magentaCartridgeLevelPanel.BackColor = System.Drawing.Color.White;
			this.magentaCartridgeLevelPanel.Controls.Add(this.magentaCartridgeGasGaugeLevelPanel);
			resources.ApplyResources(this.magentaCartridgeLevelPanel, "magentaCartridgeLevelPanel");
			this.magentaCartridgeLevelPanel.Name = "magentaCartridgeLevelPanel";
			// 
			// magentaCartridgeGasGaugeLevelPanel
			// 
			this.magentaCartridgeGasGaugeLevelPanel.BackColor = System.Drawing.Color.White;
			this.magentaCartridgeGasGaugeLevelPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.magentaCartridgeGasGaugeLevelPanel.Controls.Add(this.magentaTonerLevelValue);
			resources.ApplyResources(this.magentaCartridgeGasGaugeLevelPanel, "magentaCartridgeGasGaugeLevelPanel");
			this.magentaCartridgeGasGaugeLevelPanel.Name = "magentaCartridgeGasGaugeLevelPanel";
			// 
			// magentaTonerLevelValue
			// 
			this.magentaTonerLevelValue.AccessibleRole = System.Windows.Forms.AccessibleRole.Graphic;
			resources.ApplyResources(this.magentaTonerLevelValue, "magentaTonerLevelValue");
			this.magentaTonerLevelValue.BackColor = System.Drawing.Color.Magenta;
			this.magentaTonerLevelValue.Name = "magentaTonerLevelValue";
			// 
			// magentaCartridgeInfoPanel
			// 
			this.magentaCartridgeInfoPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(2)))), ((int)(((byte)(52)))), ((int)(((byte)(103)))));
			this.magentaCartridgeInfoPanel.Controls.Add(this.label1);
			this.magentaCartridgeInfoPanel.Controls.Add(this.magentaCartridgePercentLabel);
			this.magentaCartridgeInfoPanel.Controls.Add(this.panel13);
			this.magentaCartridgeInfoPanel.Controls.Add(this.magentaCartridgePartNumberLabel);
			this.magentaCartridgeInfoPanel.Controls.Add(this.magentaCartridgeLabel);
			resources.ApplyResources(this.magentaCartridgeInfoPanel, "magentaCartridgeInfoPanel");
			this.magentaCartridgeInfoPanel.Name = "magentaCartridgeInfoPanel";
			// 
			// label1
			// 
			this.label1.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			resources.ApplyResources(this.label1, "label1");
			this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(2)))), ((int)(((byte)(52)))), ((int)(((byte)(103)))));
			this.label1.ForeColor = System.Drawing.Color.White;
			this.label1.Name = "label1";
			// 
			// magentaCartridgePercentLabel
			// 
			this.magentaCartridgePercentLabel.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			this.magentaCartridgePercentLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(2)))), ((int)(((byte)(52)))), ((int)(((byte)(103)))));
			resources.ApplyResources(this.magentaCartridgePercentLabel, "magentaCartridgePercentLabel");
			this.magentaCartridgePercentLabel.ForeColor = System.Drawing.Color.White;
			this.magentaCartridgePercentLabel.Name = "magentaCartridgePercentLabel";
			// 
			// panel13
			// 
			this.panel13.BackColor = System.Drawing.Color.White;
			this.panel13.Controls.Add(this.pictureBox2);
			resources.ApplyResources(this.panel13, "panel13");
			this.panel13.Name = "panel13";
			// 
			// pictureBox2
			// 
			this.pictureBox2.AccessibleRole = System.Windows.Forms.AccessibleRole.Graphic;
			this.pictureBox2.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.pictureBox2, "pictureBox2");
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.TabStop = false;
			// 
			// magentaCartridgePartNumberLabel
			// 
			this.magentaCartridgePartNumberLabel.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			resources.ApplyResources(this.magentaCartridgePartNumberLabel, "magentaCartridgePartNumberLabel");
			this.magentaCartridgePartNumberLabel.ForeColor = System.Drawing.Color.White;
			this.magentaCartridgePartNumberLabel.Name = "magentaCartridgePartNumberLabel";
			// 
			// magentaCartridgeLabel
			// 
			this.magentaCartridgeLabel.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			resources.ApplyResources(this.magentaCartridgeLabel, "magentaCartridgeLabel");
			this.magentaCartridgeLabel.ForeColor = System.Drawing.Color.White;
			this.magentaCartridgeLabel.Name = "magentaCartridgeLabel";
			// 
			// panel2
			// 
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Name = "panel2";
			// 
			// cyanCartridgePanel
			// 
			this.cyanCartridgePanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.cyanCartridgePanel.Controls.Add(this.cyanCartridgeDataPanel);
			this.cyanCartridgePanel.Controls.Add(this.cyanCartridgeLevelPanel);
			this.cyanCartridgePanel.Controls.Add(this.cyanCartridgeInfoPanel);
			this.cyanCartridgePanel.Controls.Add(this.panel3);
			resources.ApplyResources(this.cyanCartridgePanel, "cyanCartridgePanel");
			this.cyanCartridgePanel.Name = "cyanCartridgePanel";
			// 
			// cyanCartridgeDataPanel
			// 
			this.cyanCartridgeDataPanel.Controls.Add(this.cyanCartridgeListView);
			resources.ApplyResources(this.cyanCartridgeDataPanel, "cyanCartridgeDataPanel");
			this.cyanCartridgeDataPanel.Name = "cyanCartridgeDataPanel";
			// 
			// cyanCartridgeListView
			// 
			resources.ApplyResources(this.cyanCartridgeListView, "cyanCartridgeListView");
			this.cyanCartridgeListView.AutoArrange = false;
			this.cyanCartridgeListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.cyanCartridgeListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.cyanCartridgeListView.MultiSelect = false;
			this.cyanCartridgeListView.Name = "cyanCartridgeListView";
			this.cyanCartridgeListView.UseCompatibleStateImageBehavior = false;
			this.cyanCartridgeListView.View = System.Windows.Forms.View.Details;
			// 
			// cyanCartridgeLevelPanel
			// 
			this.cyanCartridgeLevelPanel.BackColor = System.Drawing.Color.White;
			this.cyanCartridgeLevelPanel.Controls.Add(this.cyanCartridgeGasGaugeLevelPanel);
			resources.ApplyResources(this.cyanCartridgeLevelPanel, "cyanCartridgeLevelPanel");
			this.cyanCartridgeLevelPanel.Name = "cyanCartridgeLevelPanel";
			// 
			// cyanCartridgeGasGaugeLevelPanel
			// 
			this.cyanCartridgeGasGaugeLevelPanel.BackColor = System.Drawing.Color.White;
			this.cyanCartridgeGasGaugeLevelPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.cyanCartridgeGasGaugeLevelPanel.Controls.Add(this.cyanTonerLevelValue);
			resources.ApplyResources(this.cyanCartridgeGasGaugeLevelPanel, "cyanCartridgeGasGaugeLevelPanel");
			this.cyanCartridgeGasGaugeLevelPanel.Name = "cyanCartridgeGasGaugeLevelPanel";
			// 
			// cyanTonerLevelValue
			// 
			this.cyanTonerLevelValue.AccessibleRole = System.Windows.Forms.AccessibleRole.Graphic;
			resources.ApplyResources(this.cyanTonerLevelValue, "cyanTonerLevelValue");
			this.cyanTonerLevelValue.BackColor = System.Drawing.Color.Cyan;
			this.cyanTonerLevelValue.Name = "cyanTonerLevelValue";
			// 
			// cyanCartridgeInfoPanel
			// 
			this.cyanCartridgeInfoPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(2)))), ((int)(((byte)(52)))), ((int)(((byte)(103)))));
			this.cyanCartridgeInfoPanel.Controls.Add(this.cyanCartridgePercentLabel);
			this.cyanCartridgeInfoPanel.Controls.Add(this.panel6);
			this.cyanCartridgeInfoPanel.Controls.Add(this.cyanCartridgePartNumberLabel);
			this.cyanCartridgeInfoPanel.Controls.Add(this.cyanCartridgeLabel);
			resources.ApplyResources(this.cyanCartridgeInfoPanel, "cyanCartridgeInfoPanel");
			this.cyanCartridgeInfoPanel.Name = "cyanCartridgeInfoPanel";
			// 
			// cyanCartridgePercentLabel
			// 
			this.cyanCartridgePercentLabel.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			this.cyanCartridgePercentLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(2)))), ((int)(((byte)(52)))), ((int)(((byte)(103)))));
			resources.ApplyResources(this.cyanCartridgePercentLabel, "cyanCartridgePercentLabel");
			this.cyanCartridgePercentLabel.ForeColor = System.Drawing.Color.White;
			this.cyanCartridgePercentLabel.Name = "cyanCartridgePercentLabel";
			// 
			// panel6
			// 
			this.panel6.BackColor = System.Drawing.Color.White;
			this.panel6.Controls.Add(this.pictureBox1);
			resources.ApplyResources(this.panel6, "panel6");
			this.panel6.Name = "panel6";
			// 
			// pictureBox1
			// 
			this.pictureBox1.AccessibleRole = System.Windows.Forms.AccessibleRole.Graphic;
			this.pictureBox1.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.pictureBox1, "pictureBox1");
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.TabStop = false;
			// 
			// cyanCartridgePartNumberLabel
			// 
			this.cyanCartridgePartNumberLabel.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			resources.ApplyResources(this.cyanCartridgePartNumberLabel, "cyanCartridgePartNumberLabel");
			this.cyanCartridgePartNumberLabel.ForeColor = System.Drawing.Color.White;
			this.cyanCartridgePartNumberLabel.Name = "cyanCartridgePartNumberLabel";
			// 
			// cyanCartridgeLabel
			// 
			this.cyanCartridgeLabel.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			resources.ApplyResources(this.cyanCartridgeLabel, "cyanCartridgeLabel");
			this.cyanCartridgeLabel.ForeColor = System.Drawing.Color.White;
			this.cyanCartridgeLabel.Name = "cyanCartridgeLabel";
			// 
			// panel3
			// 
			resources.ApplyResources(this.panel3, "panel3");
			this.panel3.Name = "panel3";
			// 
			// blackCartridgePanel
			// 
			this.blackCartridgePanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.blackCartridgePanel.Controls.Add(this.blackCartridgeDataPanel);
			this.blackCartridgePanel.Controls.Add(this.blackCartridgeLevelPanel);
			this.blackCartridgePanel.Controls.Add(this.blackCartridgeInfoPanel);
			this.blackCartridgePanel.Controls.Add(this.panel4);
			resources.ApplyResources(this.blackCartridgePanel, "blackCartridgePanel");
			this.blackCartridgePanel.Name = "blackCartridgePanel";
			// 
			// blackCartridgeDataPanel
			// 
			this.blackCartridgeDataPanel.Controls.Add(this.blackCartridgeListView);
			resources.ApplyResources(this.blackCartridgeDataPanel, "blackCartridgeDataPanel");
			this.blackCartridgeDataPanel.Name = "blackCartridgeDataPanel";
			// 
			// blackCartridgeListView
			// 
			resources.ApplyResources(this.blackCartridgeListView, "blackCartridgeListView");
			this.blackCartridgeListView.AutoArrange = false;
			this.blackCartridgeListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.blackCartridgeListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.blackCartridgeListView.MultiSelect = false;
			this.blackCartridgeListView.Name = "blackCartridgeListView";
			this.blackCartridgeListView.UseCompatibleStateImageBehavior = false;
			this.blackCartridgeListView.View = System.Windows.Forms.View.Details;
			// 
			// blackCartridgeLevelPanel
			// 
			this.blackCartridgeLevelPanel.BackColor = System.Drawing.Color.White;
			this.blackCartridgeLevelPanel.Controls.Add(this.blackCartridgeGasGaugeLevelPanel);
			resources.ApplyResources(this.blackCartridgeLevelPanel, "blackCartridgeLevelPanel");
			this.blackCartridgeLevelPanel.Name = "blackCartridgeLevelPanel";
			// 
			// blackCartridgeGasGaugeLevelPanel
			// 
			this.blackCartridgeGasGaugeLevelPanel.BackColor = System.Drawing.Color.White;
			this.blackCartridgeGasGaugeLevelPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.blackCartridgeGasGaugeLevelPanel.Controls.Add(this.blackTonerLevelValue);
			resources.ApplyResources(this.blackCartridgeGasGaugeLevelPanel, "blackCartridgeGasGaugeLevelPanel");
			this.blackCartridgeGasGaugeLevelPanel.Name = "blackCartridgeGasGaugeLevelPanel";
			// 
			// blackTonerLevelValue
			// 
			this.blackTonerLevelValue.AccessibleRole = System.Windows.Forms.AccessibleRole.Graphic;
			resources.ApplyResources(this.blackTonerLevelValue, "blackTonerLevelValue");
			this.blackTonerLevelValue.BackColor = System.Drawing.SystemColors.ControlText;
			this.blackTonerLevelValue.Name = "blackTonerLevelValue";
			// 
			// blackCartridgeInfoPanel
			// 
			this.blackCartridgeInfoPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(2)))), ((int)(((byte)(52)))), ((int)(((byte)(103)))));
			this.blackCartridgeInfoPanel.Controls.Add(this.blackCartridgePercentLabel);
			this.blackCartridgeInfoPanel.Controls.Add(this.pnlBlackTonerImage);
			this.blackCartridgeInfoPanel.Controls.Add(this.blackCartridgeLabel);
			this.blackCartridgeInfoPanel.Controls.Add(this.blackCartridgePartNumberLabel);
			resources.ApplyResources(this.blackCartridgeInfoPanel, "blackCartridgeInfoPanel");
			this.blackCartridgeInfoPanel.Name = "blackCartridgeInfoPanel";
			// 
			// blackCartridgePercentLabel
			// 
			this.blackCartridgePercentLabel.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			this.blackCartridgePercentLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(2)))), ((int)(((byte)(52)))), ((int)(((byte)(103)))));
			resources.ApplyResources(this.blackCartridgePercentLabel, "blackCartridgePercentLabel");
			this.blackCartridgePercentLabel.ForeColor = System.Drawing.Color.White;
			this.blackCartridgePercentLabel.Name = "blackCartridgePercentLabel";
			// 
			// pnlBlackTonerImage
			// 
			this.pnlBlackTonerImage.BackColor = System.Drawing.Color.White;
			this.pnlBlackTonerImage.Controls.Add(this.blackCartridgePictureBox);
			resources.ApplyResources(this.pnlBlackTonerImage, "pnlBlackTonerImage");
			this.pnlBlackTonerImage.Name = "pnlBlackTonerImage";
			// 
			// blackCartridgePictureBox
			// 
			this.blackCartridgePictureBox.AccessibleRole = System.Windows.Forms.AccessibleRole.Graphic;
			this.blackCartridgePictureBox.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.blackCartridgePictureBox, "blackCartridgePictureBox");
			this.blackCartridgePictureBox.Name = "blackCartridgePictureBox";
			this.blackCartridgePictureBox.TabStop = false;
			// 
			// blackCartridgeLabel
			// 
			this.blackCartridgeLabel.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			resources.ApplyResources(this.blackCartridgeLabel, "blackCartridgeLabel");
			this.blackCartridgeLabel.ForeColor = System.Drawing.Color.White;
			this.blackCartridgeLabel.Name = "blackCartridgeLabel";
			// 
			// blackCartridgePartNumberLabel
			// 
			this.blackCartridgePartNumberLabel.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			resources.ApplyResources(this.blackCartridgePartNumberLabel, "blackCartridgePartNumberLabel");
			this.blackCartridgePartNumberLabel.ForeColor = System.Drawing.Color.White;
			this.blackCartridgePartNumberLabel.Name = "blackCartridgePartNumberLabel";
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.orderPanel);
			resources.ApplyResources(this.panel4, "panel4");
			this.panel4.Name = "panel4";
			// 
			// orderPanel
			// 
			this.orderPanel.Controls.Add(this.recycleLinkLabel);
			this.orderPanel.Controls.Add(this.returnVisitLabel);
			this.orderPanel.Controls.Add(this.returnRecyclingLabel);
			this.orderPanel.Controls.Add(this.orderInfoTextLabel);
			this.orderPanel.Controls.Add(this.orderInfoLabel);
			resources.ApplyResources(this.orderPanel, "orderPanel");
			this.orderPanel.Name = "orderPanel";
			// 
			// returnRecyclingLabel
			// 
			this.returnRecyclingLabel.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			resources.ApplyResources(this.returnRecyclingLabel, "returnRecyclingLabel");
			this.returnRecyclingLabel.Name = "returnRecyclingLabel";
			// 
			// orderInfoTextLabel
			// 
			this.orderInfoTextLabel.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			resources.ApplyResources(this.orderInfoTextLabel, "orderInfoTextLabel");
			this.orderInfoTextLabel.Name = "orderInfoTextLabel";
			// 
			// orderInfoLabel
			// 
			this.orderInfoLabel.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			resources.ApplyResources(this.orderInfoLabel, "orderInfoLabel");
			this.orderInfoLabel.Name = "orderInfoLabel";
			// 
			// warrantyPanel
			// 
			this.warrantyPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.warrantyPanel, "warrantyPanel");
			this.warrantyPanel.Name = "warrantyPanel";
			// 
			// recycleLinkLabel
			// 
			this.recycleLinkLabel.AccessibleRole = System.Windows.Forms.AccessibleRole.Link;
			resources.ApplyResources(this.recycleLinkLabel, "recycleLinkLabel");
			this.recycleLinkLabel.Name = "recycleLinkLabel";
			this.recycleLinkLabel.TabStop = true;
			// 
			// returnVisitLabel
			// 
			this.returnVisitLabel.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			resources.ApplyResources(this.returnVisitLabel, "returnVisitLabel");
			this.returnVisitLabel.Name = "returnVisitLabel";
			// 
			// SuppliesStatusControl
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.Controls.Add(this.mainPanel);
			this.Name = "SuppliesStatusControl";
			resources.ApplyResources(this, "$this");
			this.mainPanel.ResumeLayout(false);
			this.imagingDrumPanel.ResumeLayout(false);
			this.drumDataPanel.ResumeLayout(false);
			this.drumLevelPanel.ResumeLayout(false);
			this.drumGasGaugeLevelPanel.ResumeLayout(false);
			this.drumInfoPanel.ResumeLayout(false);
			this.panel27.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
			this.yellowCartridgePanel.ResumeLayout(false);
			this.yellowCartridgeDataPanel.ResumeLayout(false);
			this.yellowCartridgeLevelPanel.ResumeLayout(false);
			this.yellowCartridgeGasGaugeLevelPanel.ResumeLayout(false);
			this.yellowCartridgeInfoPanel.ResumeLayout(false);
			this.panel20.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
			this.magentaCartridgePanel.ResumeLayout(false);
			this.magentaCartridgeDataPanel.ResumeLayout(false);
			this.magentaCartridgeLevelPanel.ResumeLayout(false);
			this.magentaCartridgeGasGaugeLevelPanel.ResumeLayout(false);
			this.magentaCartridgeInfoPanel.ResumeLayout(false);
			this.panel13.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			this.cyanCartridgePanel.ResumeLayout(false);
			this.cyanCartridgeDataPanel.ResumeLayout(false);
			this.cyanCartridgeLevelPanel.ResumeLayout(false);
			this.cyanCartridgeGasGaugeLevelPanel.ResumeLayout(false);
			this.cyanCartridgeInfoPanel.ResumeLayout(false);
			this.panel6.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.blackCartridgePanel.ResumeLayout(false);
			this.blackCartridgeDataPanel.ResumeLayout(false);
			this.blackCartridgeLevelPanel.ResumeLayout(false);
			this.blackCartridgeGasGaugeLevelPanel.ResumeLayout(false);
			this.blackCartridgeInfoPanel.ResumeLayout(false);
			this.pnlBlackTonerImage.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.blackCartridgePictureBox)).EndInit();
			this.panel4.ResumeLayout(false);
			this.orderPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		
	    
		/// <summary>
		/// Root of the visible page and the body that printForm prints. DetermineSupply and the
		/// warranty methods add or remove sections on it, and RefreshSettings disposes and
		/// recreates it.
		/// </summary>
		public Toolkit.FrameworkTools.RTLPanel mainPanel;
		public System.Windows.Forms.PrintDialog printDialog;
		/// <summary>
		/// Created with the components container, so disposing components also disposes it.
		/// </summary>
		public TMGDevelopment.Windows.Forms.PrintForm printForm;
		/// <summary>
		/// Holds the warranty text built at run time; InitializeComponent adds it to mainPanel with
		/// no children.
		/// </summary>
		public Toolkit.FrameworkTools.RTLPanel warrantyPanel;
		public System.Windows.Forms.ColumnHeader columnHeader5;
		public System.Windows.Forms.ColumnHeader columnHeader6;
		public System.Windows.Forms.ColumnHeader columnHeader3;
		public System.Windows.Forms.ColumnHeader columnHeader4;
		public System.Windows.Forms.ColumnHeader columnHeader1;
		public System.Windows.Forms.ColumnHeader columnHeader2;
		public System.Windows.Forms.ColumnHeader blackCartridgeInfo;
		public System.Windows.Forms.ColumnHeader blackCartridgeValues;
		public System.Windows.Forms.ColumnHeader columnHeader7;
		public System.Windows.Forms.ColumnHeader columnHeader8;
		public System.Windows.Forms.Panel imagingDrumPanel;
		public System.Windows.Forms.Panel drumDataPanel;
		public Toolkit.FrameworkTools.RTLListView drumListView;
		public Toolkit.FrameworkTools.RTLPanel drumLevelPanel;
		public Toolkit.FrameworkTools.RTLPanel drumGasGaugeLevelPanel;
		public System.Windows.Forms.Label drumLevelValue;
		public Toolkit.FrameworkTools.RTLPanel drumInfoPanel;
		/// <summary>
		/// White backing panel around the drum icon pictureBox4.
		/// </summary>
		public System.Windows.Forms.Panel panel27;
		public System.Windows.Forms.PictureBox pictureBox4;
		public System.Windows.Forms.Label drumPartNumberLabel;
		public System.Windows.Forms.Label drumLabel;
		public System.Windows.Forms.Label drumPercentLabel;
		public System.Windows.Forms.Panel panel5;
		public Toolkit.FrameworkTools.RTLPanel yellowCartridgePanel;
		public System.Windows.Forms.Panel yellowCartridgeDataPanel;
		public Toolkit.FrameworkTools.RTLListView yellowCartridgeListView;
		public System.Windows.Forms.Panel yellowCartridgeLevelPanel;
		public Toolkit.FrameworkTools.RTLPanel yellowCartridgeGasGaugeLevelPanel;
		public System.Windows.Forms.Label yellowTonerLevelValue;
		public Toolkit.FrameworkTools.RTLPanel yellowCartridgeInfoPanel;
		/// <summary>
		/// White backing panel around the yellow icon pictureBox3.
		/// </summary>
		public System.Windows.Forms.Panel panel20;
		public System.Windows.Forms.PictureBox pictureBox3;
		public System.Windows.Forms.Label yellowCartridgePartNumberLabel;
		public System.Windows.Forms.Label yellowCartridgeLabel;
		public System.Windows.Forms.Label yellowCartridgePercentLabel;
		public System.Windows.Forms.Panel panel21;
		public Toolkit.FrameworkTools.RTLPanel magentaCartridgePanel;
		public System.Windows.Forms.Panel magentaCartridgeDataPanel;
		public Toolkit.FrameworkTools.RTLListView magentaCartridgeListView;
		public System.Windows.Forms.Panel magentaCartridgeLevelPanel;
		public Toolkit.FrameworkTools.RTLPanel magentaCartridgeGasGaugeLevelPanel;
		public System.Windows.Forms.Label magentaTonerLevelValue;
		public Toolkit.FrameworkTools.RTLPanel magentaCartridgeInfoPanel;
		/// <summary>
		/// White backing panel around the magenta icon pictureBox2.
		/// </summary>
		public System.Windows.Forms.Panel panel13;
		public System.Windows.Forms.PictureBox pictureBox2;
		public System.Windows.Forms.Label magentaCartridgePartNumberLabel;
		public System.Windows.Forms.Label magentaCartridgeLabel;
		public System.Windows.Forms.Label magentaCartridgePercentLabel;
		public System.Windows.Forms.Panel panel2;
		public Toolkit.FrameworkTools.RTLPanel cyanCartridgePanel;
		public System.Windows.Forms.Panel cyanCartridgeDataPanel;
		public Toolkit.FrameworkTools.RTLListView cyanCartridgeListView;
		public System.Windows.Forms.Panel cyanCartridgeLevelPanel;
		public Toolkit.FrameworkTools.RTLPanel cyanCartridgeGasGaugeLevelPanel;
		public System.Windows.Forms.Label cyanTonerLevelValue;
		public Toolkit.FrameworkTools.RTLPanel cyanCartridgeInfoPanel;
		/// <summary>
		/// White backing panel around the cyan icon pictureBox1.
		/// </summary>
		public System.Windows.Forms.Panel panel6;
		public System.Windows.Forms.PictureBox pictureBox1;
		public System.Windows.Forms.Label cyanCartridgePartNumberLabel;
		public System.Windows.Forms.Label cyanCartridgeLabel;
		public System.Windows.Forms.Label cyanCartridgePercentLabel;
		public System.Windows.Forms.Panel panel3;
		public Toolkit.FrameworkTools.RTLPanel blackCartridgePanel;
		public System.Windows.Forms.Panel blackCartridgeDataPanel;
		public Toolkit.FrameworkTools.RTLListView blackCartridgeListView;
		public System.Windows.Forms.Panel blackCartridgeLevelPanel;
		public Toolkit.FrameworkTools.RTLPanel blackCartridgeGasGaugeLevelPanel;
		public System.Windows.Forms.Label blackTonerLevelValue;
		public Toolkit.FrameworkTools.RTLPanel blackCartridgeInfoPanel;
		/// <summary>
		/// White backing panel around the black cartridge icon.
		/// </summary>
		public System.Windows.Forms.Panel pnlBlackTonerImage;
		public System.Windows.Forms.PictureBox blackCartridgePictureBox;
		public System.Windows.Forms.Label blackCartridgePartNumberLabel;
		public System.Windows.Forms.Label blackCartridgeLabel;
		public System.Windows.Forms.Label blackCartridgePercentLabel;
		/// <summary>
		/// Holds orderPanel inside the black section, so the ordering and recycling text moves with
		/// that section.
		/// </summary>
		public System.Windows.Forms.Panel panel4;
		/// <summary>
		/// Contains the ordering title and text, the recycling title and text, and the recycle
		/// link, all filled in InitializeSuppliesStatusControl.
		/// </summary>
		public Toolkit.FrameworkTools.RTLPanel orderPanel;
		public System.Windows.Forms.Label returnRecyclingLabel;
		public System.Windows.Forms.Label orderInfoTextLabel;
		public System.Windows.Forms.Label orderInfoLabel;
		public System.Windows.Forms.Label label1;
		public System.Windows.Forms.LinkLabel recycleLinkLabel;
		public System.Windows.Forms.Label returnVisitLabel;		
		
		
		/// <summary>
		/// Container for non-control components; disposed in Dispose and in RefreshSettings before
		/// InitializeComponent creates a new one.
		/// </summary>
		private System.ComponentModel.IContainer components;
		
		/// <summary>
		/// Shows the print dialog and, on OK, prints mainPanel through printForm with a localized
		/// page header and the chosen printer settings. Cancelling prints nothing. A failure during
		/// Print is written to debug output and swallowed, so the user sees no message.
		/// </summary>
		private void PrintSuppliesStatusControl()
		{
			
			// Asks for the newer-style Windows print dialog.
			printDialog.UseEXDialog = true; 

			if ( printDialog.ShowDialog() == DialogResult.OK )
			{		
				// StandardPrintController prints without the page-progress dialog that the default
				// controller shows.
				printForm.PrintController = new System.Drawing.Printing.StandardPrintController();
				printForm.HeaderContainer = new Toolkit.AppTools.PrintHeader( _resourceMgr.GetString("res_pos_supplies_status_title") );
				printForm.PrinterSettings = printDialog.PrinterSettings;
				
				try 
				{
					printForm.Print();
				}
				catch (Exception e)
				{
					DebugOutput.WriteLine("SuppliesStatusControl.PrintSuppliesStatusControl(): {0}", (byte)3, e.Message);
				}

			}
		}
        
		/// 
		///  Implementation of IPrintablePage interface
		/// 
		public void PrintPage()
		{
			// IPrintablePage entry point; it delegates directly to PrintSuppliesStatusControl.
			PrintSuppliesStatusControl();
		}

		/// 
		///  Implementation of IRefreshable interface
		/// 
		public void RefreshSettings()
		{	
            // Saves mainPanel's current size, resets the warranty flag and refetches the page. On
            // success it disposes the old components and mainPanel, rebuilds and refills the
            // control tree, and restores the saved size. On failure the old page stays as it was
            // and the error is shown. The error text must parse as an integer, or int.Parse throws
            // FormatException.
            int saveWidth = mainPanel.Size.Width;
            int saveHeight = mainPanel.Size.Height;

			// reinitialize
			this.bWarrantyDisplayed = false;
			_error = null;
			_suppliesStatus = (Toolkit.EWS.Xml.SuppliesStatusPage)AppUtilities.GetDynamicObject(_theDevice, "SuppliesStatusPage", out _error);

			if( _error == null )
			{
				// The components container, and printForm with it, is disposed because
				// InitializeComponent creates a new one.
				this.components.Dispose();
				// mainPanel is detached and then disposed; disposing it also disposes the sections
				// still inside it.
				this.Controls.Remove( mainPanel );
				mainPanel.Dispose();
				this.InitializeComponent();
				// Runs on the new controls, creating a new _gr and a new recycle link handler.
				this.InitializeSuppliesStatusControl();
				
				// make sure size of main control is the same as when we last refreshed
				// prevent what appears to be the .NET UI control height scaling when refreshed
                mainPanel.SetBounds(0, 0, saveWidth, saveHeight);
			}
			else
			{		
				// _error is parsed as an integer error number and reported together with the
				// device model.
				ErrorManager.ShowAndLogError(int.Parse(_error), _theDevice.Model);
			}
		}
		/// 
		///  Implementation of IDeviceError interface
		/// 
		public string RetrieveError()
		{
			// Null after a successful fetch; otherwise the error text from the latest fetch.
			return _error;
		}
		
		/// <summary>
		/// Opens the LinkData stored on the clicked link; a non-string LinkData becomes null before
		/// it reaches ExecuteURL.
		/// </summary>
		private void recycleLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			string linkData = e.Link.LinkData as string;
			AppUtilities.ExecuteURL(linkData);
		}

		/// <summary>
		/// Same as the recycle handler, for the anti-counterfeit link that Warranty_Statement
		/// creates.
		/// </summary>
		private void lbCounterfeitLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			string linkData = e.Link.LinkData as string;
			AppUtilities.ExecuteURL(linkData);
		}

		/// <summary>
		/// Returns the localized string for key and, as a side effect, raises _columnWidth when the
		/// text is wider in a 7-point font. The 800 by 600 layout box makes text wrap at 800
		/// pixels, so that is the largest width it can report. For example, a note measuring 342.5
		/// pixels lifts _columnWidth from 300 to 342.5, and adjustColumnWidths later widens by 42.
		/// </summary>
		private string  getColumnString( string key )
		{
			string retString = _resourceMgr.GetString(key);

			// This size must match the row font the list-view methods set, or the measured width
			// will not fit the row.
			Font tempFont = new Font("Microsoft Sans Serif",7.0f);
			

			SizeF layoutSize = new SizeF(800,600);

			SizeF size = _gr.MeasureString(retString, tempFont, layoutSize); 
			if( size.Width > _columnWidth )
			{
				_columnWidth = size.Width;
			}

			return retString;
		}

		
		/// <summary>
		/// Estimates a wrapped label's height as the one-line height times a line count. The count
		/// is the unwrapped text width divided by 85 percent of the label width, in integer
		/// division, plus one. For example, a 400-pixel label gives a 340-pixel line; text 700 wide
		/// and 15 high gives 700/340 = 2, plus 1 is 3 lines, so 45 pixels. 85 percent of the width
		/// must truncate to at least 1, or the division throws.
		/// </summary>
		private static int GetDynamicLabelHeight( Label lbl )
		{
			Graphics g = lbl.CreateGraphics();			
			int height = (int)g.MeasureString( lbl.Text, lbl.Font ).Height;			
			int width = (int)g.MeasureString( lbl.Text, lbl.Font ).Width;			
			// Dividing by 85 percent of the width instead of the full width counts more lines than
			// a plain width ratio would.
			int results = (width/(int)(lbl.Width*.85))+1;
			return (height*results);
			
		}

		/// <summary>
		/// Widens col to the text's pixel width plus two space widths of padding, and leaves it
		/// alone when it is already wide enough. For example, text of 120 pixels and a 4-pixel
		/// space give 128, which lifts a 95-pixel column to 128.
		/// </summary>
		private void adjustIndividualColumnWidth(string colHeader,ColumnHeader col,Font colFont)
		{
			int tempPixelLength = PixelLength(colHeader,colFont) + (2*PixelLength(" ",colFont));

			if( tempPixelLength > col.Width )
					col.Width = tempPixelLength;		
		}
        
		/// <summary>
		/// Measures text width through a throwaway Label's Graphics, so no existing control is
		/// needed; a null font falls back to that label's default font. The width is truncated to
		/// int.
		/// </summary>
		private static int PixelLength(string text,Font thisFont)
		{
			System.Windows.Forms.Label label = new System.Windows.Forms.Label();

			Graphics g = label.CreateGraphics();

			if(thisFont == null)
			{
				thisFont = label.Font;
			}

			return (int)g.MeasureString(text, thisFont).Width;
		}

		/// <summary>
		/// Spreads the extra first-column width that the longest note needs across all five
		/// sections. diff is _columnWidth minus the black list view's first column width, or minus
		/// its whole width when it has no columns; only a positive diff changes anything. For
		/// example, _columnWidth 342.5 against a 300-pixel column gives 42. Each section's first
		/// column and its data, level and info panels then grow by 42 pixels.
		/// </summary>
		private void adjustColumnWidths()
		{
			
			// The cast truncates the float width, so a fractional excess under one pixel gives a
			// diff of zero.
			int diff = (int)_columnWidth - blackCartridgeListView.Width;
			if( blackCartridgeListView.Columns.Count > 0 )
			{
				diff = (int)_columnWidth - blackCartridgeListView.Columns[0].Width;
			}

			if( diff > 0)
			{
			
				if(blackCartridgeListView.Columns.Count > 0)
				{
					blackCartridgeListView.Columns[0].Width += diff;
				}
		
				blackCartridgePanel.Width += diff;
				blackCartridgeDataPanel.Width += diff;
				blackCartridgeLevelPanel.Width += diff;
				blackCartridgeInfoPanel.Width += diff;
		  
				if(cyanCartridgeListView.Columns.Count > 0)
				{
					cyanCartridgeListView.Columns[0].Width += diff;
				}
				cyanCartridgeDataPanel.Width += diff;
				cyanCartridgeLevelPanel.Width += diff;
				cyanCartridgeInfoPanel.Width += diff;
		  
				if(magentaCartridgeListView.Columns.Count > 0)
				{
					magentaCartridgeListView.Columns[0].Width += diff;
				}
				magentaCartridgeDataPanel.Width += diff;
				magentaCartridgeLevelPanel.Width += diff;
				magentaCartridgeInfoPanel.Width += diff;

		  
				if(yellowCartridgeListView.Columns.Count > 0)
				{
					yellowCartridgeListView.Columns[0].Width += diff;
				}
				yellowCartridgeDataPanel.Width += diff;
				yellowCartridgeLevelPanel.Width += diff;
				yellowCartridgeInfoPanel.Width += diff;
			 
				if(drumListView.Columns.Count > 0)
				{
					drumListView.Columns[0].Width += diff;
				}
				drumDataPanel.Width += diff;
				drumLevelPanel.Width += diff;
				drumInfoPanel.Width += diff;

			}
		}

		/// <summary>
		/// Recomputes each level bar from the current gauge panel width, using the same width times
		/// PercentRemaining over 100 formula as the state handlers. A null page or null supply is
		/// skipped.
		/// </summary>
		protected void Re_Size_Supplies_Percent_Labels()
		{
			if( _suppliesStatus != null )
			{
				if( _suppliesStatus.BlackSupply != null )
				{
					blackTonerLevelValue.Size = new Size((int)(((decimal)(blackCartridgeGasGaugeLevelPanel.Width))*(_suppliesStatus.BlackSupply.PercentRemaining/(new decimal(100)))),blackTonerLevelValue.Size.Height);
					blackTonerLevelValue.Update();
				}

				if( _suppliesStatus.CyanSupply != null )
				{
					cyanTonerLevelValue.Size = new Size((int)(((decimal)(cyanCartridgeGasGaugeLevelPanel.Width))*(_suppliesStatus.CyanSupply.PercentRemaining/(new decimal(100)))),cyanTonerLevelValue.Size.Height);
					cyanTonerLevelValue.Update();
				}

				if( _suppliesStatus.MagentaSupply != null )
				{
					magentaTonerLevelValue.Size = new Size((int)(((decimal)(magentaCartridgeGasGaugeLevelPanel.Width))*(_suppliesStatus.MagentaSupply.PercentRemaining/(new decimal(100)))),magentaTonerLevelValue.Size.Height);
					magentaTonerLevelValue.Update();
				}

				if( _suppliesStatus.YellowSupply != null )
				{
					yellowTonerLevelValue.Size = new Size((int)(((decimal)(yellowCartridgeGasGaugeLevelPanel.Width))*(_suppliesStatus.YellowSupply.PercentRemaining/(new decimal(100)))),yellowTonerLevelValue.Size.Height);
					yellowTonerLevelValue.Update();
				}

				if( _suppliesStatus.ImageDrumSupply != null )
				{
					drumLevelValue.Size = new Size((int)(((decimal)(drumGasGaugeLevelPanel.Width))*(_suppliesStatus.ImageDrumSupply.PercentRemaining/(new decimal(100)))),drumLevelValue.Size.Height);
					drumLevelValue.Update();
				}
			}
		}
		/// <summary>
		/// Keeps the level bars proportional whenever mainPanel changes size; the handler is hooked
		/// in InitializeComponent.
		/// </summary>
		private void mainPanel_Resize(object sender, EventArgs e)
		{
			Re_Size_Supplies_Percent_Labels();
		}
		
	}
}
