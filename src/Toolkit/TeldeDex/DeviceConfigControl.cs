/*
 * Builds a read-only report of a device's configuration as a stack of titled two-column list views
 * inside mainPanel: product information, installed personalities and options, page counts, paper,
 * print, copy, memory-card and fax settings. The device constructor stores the ClientDevice, sets
 * the layout direction and calls InitializeControls. InitializeControls loads the static
 * capability tree and the ConfigurationPage object, creates a Graphics for measuring text, then
 * fills each section in a fixed order and finally aligns the label columns. Each section writes
 * its labels through getColumnString, which widens the shared _columnWidth, and some sections
 * remove their panels from mainPanel when there is nothing to show. Errors travel as a string code
 * in _error, which RefreshSettings reports and RetrieveError returns, and PrintPage sends
 * mainPanel to the printer.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;

using Tools.Utilities;
using Toolkit.AppTools;
using Toolkit.DeviceEnumeration;
using Toolkit.ErrorHandling;
using Toolkit.EWS.Xml;
using Toolkit.EWS.Xml.Static;
using Toolkit.FrameworkUI;
using Toolkit.FrameworkTools;

namespace Toolkit.TeldeDex
{
	/// <summary>
	/// Summary description for DeviceConfigControl.
	/// </summary>
	public class DeviceConfigControl : System.Windows.Forms.UserControl, IRefreshable, IPrintablePage, IDeviceError
	{
		 /// <summary>
		 /// Required designer variable.
		 /// </summary>
		 private System.ComponentModel.IContainer components;
		 /// <summary>
		 /// Device that every label, value and resource string is read from. Only the device
		 /// constructor sets it, and every Initialize method dereferences it, so a control built
		 /// with the parameterless constructor alone has no device and must not be refreshed.
		 /// </summary>
		 ClientDevice _theDevice;
		 /// <summary>
		 /// Error code from the last load, held as a string, with null meaning success. StaticTree
		 /// and GetDynamicObject write it through out parameters. RefreshSettings passes it to
		 /// int.Parse, which throws FormatException for a value that is not a number.
		 /// </summary>
		 string       _error;
		 /// <summary>
		 /// Localized separator read from resource res_colon. getColumnString appends it to row
		 /// labels, the paper-type rows append it directly, and the DIMM rows place it between the
		 /// side name and its value.
		 /// </summary>
		 string       _colon;
		 /// <summary>
		 /// Widest label width measured so far, in pixels, kept as a float. getColumnString and
		 /// getColumnStringWithoutColon only ever raise it. adjustColumnWidths then copies it,
		 /// truncated to int, into column 0 of each list view so that every section lines up.
		 /// </summary>
		 float        _columnWidth;
		 /// <summary>
		 /// Graphics used only to measure label text. InitializeControls creates it before the
		 /// first section method runs, because every getColumn call measures through it.
		 /// </summary>
		 Graphics     _gr;
		 
		 /// <summary>
		 /// Capability tree of the device, loaded in InitializeControls. It decides which optional
		 /// rows and whole sections appear, and it supplies the support tables that the enum mapper
		 /// receives together with each raw value.
		 /// </summary>
		 StaticTree   _staticTree;
		 
		 
		 /// <summary>
		 /// Header panels that sit above each section's list. The constructor mirrors them for
		 /// right-to-left languages. The section methods remove some of them from mainPanel,
		 /// together with the matching list panel, when the section has nothing to show.
		 /// </summary>
		 RTLPanel copySettingsHeaderPanel;
		 RTLPanel printSettingsHeaderPanel;
		 RTLPanel paperSettingsHeaderPanel;
		 RTLPanel pageCountsHeaderPanel;
		 RTLPanel productInformationHeaderPanel;
		 
		 /// <summary>
		 /// Column headers created and localized in InitializeComponent. Only titleHeader and
		 /// settingHeader are attached to a list there; every other list gets its columns at run
		 /// time from the section methods.
		 /// </summary>
		 ColumnHeader columnHeader3;
		 ColumnHeader columnHeader4;
		 
		 Label pageCountsHeaderLabel;
		 Label installedPersonalitiesAndOptionsHeaderLabel;
		 
		 Label productInfoLabel;
		 /// <summary>
		 /// Container that holds every section. printForm prints it as its body, so a panel removed
		 /// from it is also missing from the printed page.
		 /// </summary>
		 RTLPanel mainPanel;
		 RTLListView installedPersonalitiesandOptionsListView;
		 RTLPanel installedPersonalitiesHeaderPanel;
		 RTLListView productInformationListView;
		 System.Windows.Forms.Panel deviceConfigHeaderLabelPanel;
		 ColumnHeader titleHeader;
		 ColumnHeader settingHeader;
		 
		 Panel panel3;
		 /// <summary>
		 /// Print dialog whose Document is printForm. PrintDeviceConfigControl copies the printer
		 /// settings the user chooses from this dialog into printForm.
		 /// </summary>
		 System.Windows.Forms.PrintDialog printDialog;
		 /// <summary>
		 /// Prints mainPanel, which InitializeComponent sets as its BodyContainer, when
		 /// PrintDeviceConfigControl calls Print.
		 /// </summary>
		 TMGDevelopment.Windows.Forms.PrintForm printForm;
		 System.Drawing.Printing.PrintDocument printDocument;
		 Panel pageCountsListViewPanel;
		 Panel installedPersonalitiesandOptionsListViewPanel;
		 Panel productInformationListViewPanel;
		 ColumnHeader columnHeader7;
		 ColumnHeader columnHeader8;
		 Label printSettingsLabel;
		 RTLListView printSettingsListView;
		 ColumnHeader columnHeader9;
		 ColumnHeader columnHeader10;
		 ColumnHeader columnHeader11;
		 ColumnHeader columnHeader12;
		 Label faxSettingsLabel;
		 Panel faxSettingsListViewPanel;
		 Panel copySettingsListViewPanel;
		 Panel printSettingsListViewPanel;
		 RTLListView faxSettingsListView;
		 ColumnHeader columnHeader13;
		 ColumnHeader columnHeader14;
		 RTLListView copySettingsListView;
		 RTLListView paperSettingsListView;
		 Label	paperSettingsHeaderLabel;
		 Panel	paperSettingsListViewPanel;
		 Label	copySettingsLabel;
		 RTLListView	pageCountsListView;
		 ColumnHeader columnHeader5;
		 ColumnHeader columnHeader6;
		 RTLPanel faxSettingsHeaderPanel;
		private RTLPanel memoryCardSettingsHeaderPanel;
		private Label memoryCardSettingsLabel;
		private Panel memoryCardSettingsPanel;
		private RTLListView memoryCardSettingsListView;
		private ColumnHeader columnHeader1;
		private ColumnHeader columnHeader2;
		

		/// <summary>
		/// Designer constructor that only builds the child controls. No device is attached and no
		/// section is filled, so _theDevice stays null.
		/// </summary>
		public DeviceConfigControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}


		/// <summary>
		/// Attaches the device, picks the layout direction from the thread's UI culture and fills
		/// all sections. Any exception raised on the way is logged and thrown on to the caller, so
		/// construction fails as a whole rather than returning a half-filled control.
		/// </summary>
		public DeviceConfigControl(ClientDevice device) : this()
		{
			try
			{
				_theDevice = device;
				// Must be read before InitializeControls, because getColumnString appends this
				// separator to almost every label.
				_colon     = _theDevice.GetString("res_colon");
				
				// The calling thread's UI culture decides the layout direction, not the device's
				// resource culture. Only the two-letter codes ar and he switch the control to
				// right to left.
				CultureInfo ci = System.Threading.Thread.CurrentThread.CurrentUICulture;
				// Set the alignment to right to left if necessary
				if (ci.TwoLetterISOLanguageName.Equals("ar") ||
					ci.TwoLetterISOLanguageName.Equals("he")) 
				{
					// The main panel and all eight sections are switched together: header panels,
					// header labels and list views. A section left out here would render left to
					// right among mirrored ones.
					this.mainPanel.Mirrored = true;
					this.productInformationHeaderPanel.Mirrored = true;
					this.installedPersonalitiesHeaderPanel.Mirrored = true;
					this.pageCountsHeaderPanel.Mirrored = true;
					this.paperSettingsHeaderPanel.Mirrored = true;
					this.printSettingsHeaderPanel.Mirrored = true;
					this.copySettingsHeaderPanel.Mirrored = true;
					this.memoryCardSettingsHeaderPanel.Mirrored = true;
					this.faxSettingsHeaderPanel.Mirrored = true;

					this.productInfoLabel.RightToLeft = RightToLeft.Yes;
					this.installedPersonalitiesAndOptionsHeaderLabel.RightToLeft = RightToLeft.Yes;
					this.pageCountsHeaderLabel.RightToLeft = RightToLeft.Yes;
					this.paperSettingsHeaderLabel.RightToLeft = RightToLeft.Yes;
					this.printSettingsLabel.RightToLeft = RightToLeft.Yes;
					this.copySettingsLabel.RightToLeft = RightToLeft.Yes;
					this.memoryCardSettingsLabel.RightToLeft = RightToLeft.Yes;
					this.faxSettingsLabel.RightToLeft = RightToLeft.Yes;

					this.productInformationListView.Mirrored = true;
					this.installedPersonalitiesandOptionsListView.Mirrored = true;
					this.pageCountsListView.Mirrored = true;
					this.paperSettingsListView.Mirrored = true;
					this.printSettingsListView.Mirrored = true;
					this.copySettingsListView.Mirrored = true;
					this.memoryCardSettingsListView.Mirrored = true;
					this.faxSettingsListView.Mirrored = true;
				}
				
				// Runs only after _theDevice and _colon are set, since every section method reads
				// both of them.
				InitializeControls();
			}
			catch(Exception e)
			{
				// The message is logged at verbosity level 1 before the exception is thrown on.
				DebugOutput.WriteLine("---> DeviceConfigControl.DeviceConfigControl:  Error: " + e.Message, 1);
				throw e;
			}
			
		}
		
		/// <summary>
		/// Rebuilds every section from freshly loaded device data; the constructor and
		/// RefreshSettings both call it. When a load fails it returns at once, leaving the error
		/// code in _error and the lists exactly as they were, since nothing has been cleared yet.
		/// On success the sections are filled one after another and the label column widths are set
		/// last.
		/// </summary>
		private void InitializeControls()
		{
			// Cleared first so that a failure from a previous load does not survive a successful
			// reload.
			_error = null;
			
			// The out parameter is the only failure signal here; null means the tree loaded.
			_staticTree = _theDevice.StaticTree(out _error);
			
			if (_error == null)
			{
				// The object is fetched by name and cast. The cast relies on GetDynamicObject
				// returning a ConfigurationPage for this key whenever it leaves _error null.
				ConfigurationPage devCfg = (ConfigurationPage)AppUtilities.GetDynamicObject(_theDevice, "ConfigurationPage", out _error);
				
				if (_error == null)
				{
				DebugOutput.WriteLine("DeviceConfigControl: Successfully read dynamic XML file.", 
					4);

					// Default label width of 200 when the product list has no columns. Otherwise
					// the current width of its label column is the starting minimum. On a refresh
					// that column already holds the width adjustColumnWidths set the last time, so
					// the label width can grow across refreshes but never shrink.
					_columnWidth = 200f;
					
					if(productInformationListView.Columns.Count > 0)
					{
						_columnWidth = productInformationListView.Columns[0].Width;
					}
					
					// getColumnString calls MeasureString on this Graphics, so it has to exist
					// before the first section method runs. A new Graphics is created on each
					// load.
					_gr = this.CreateGraphics();
					
					// Each section method clears and refills its own list and decides by itself
					// whether to remove its panels. The only dependency between them is that every
					// label must be measured before adjustColumnWidths runs.
					InitializeProductInfo(_staticTree, devCfg);
					DebugOutput.WriteLine("Done with InitializeProductInfo()", 4);
					
					InitializeInstalledPersonalities(_staticTree, devCfg);
					DebugOutput.WriteLine("Done with InitializeInstalledPersonalities()", 4);
					
					InitializePageCounts(_staticTree, devCfg);
					DebugOutput.WriteLine("Done with InitializePageCounts()", 4);
					
					InitializePaperSettings(_staticTree, devCfg);
					DebugOutput.WriteLine("Done with InitializePaperSettings()", 4);
					
					InitializePrintSettings(_staticTree, devCfg);
					DebugOutput.WriteLine("Done with InitializePrintSettings()", 4);

					InitializeCopySettings(_staticTree, devCfg);
					DebugOutput.WriteLine("Done with InitializeCopySettings()", 4);

					InitializeMemoryCardSettings(_staticTree, devCfg);
					DebugOutput.WriteLine("Done with InitializeMemoryCardSettings()", 4);

					InitializeFaxSettings(_staticTree, devCfg);
					DebugOutput.WriteLine("Done with InitializeFaxSettings()", 4);

					// Runs last, after every label has been measured, so all label columns share
					// the widest width that was found.
					adjustColumnWidths(_staticTree);
				}
			}
		}
		
		
		/// <summary>
		/// Fills the product section, which is never removed. It adds fixed identity rows, optional
		/// rows gated by null checks or Specified flags, one or two resolution rows, optional
		/// ProductSettings rows and two memory rows. Each row is a ListViewItem whose text is the
		/// label and whose single sub-item is the value.
		/// </summary>
		private void InitializeProductInfo(StaticTree staticTree, ConfigurationPage configPage)
		{
			ListViewItem item = null;
			EnumEntryMapper mapper = null;
			BooleanMapper boolMapper = null;
			
			productInfoLabel.Text = _theDevice.GetString("res_Prod_Info");
			
			// ListView.Clear removes columns as well as items, so the two columns are added again
			// on every load.
			this.productInformationListView.Clear();
			
			// Add columns
			productInformationListView.Columns.Add("Item", 275, HorizontalAlignment.Left);
			// Starting widths of 275 for the label column and 285 for the value column.
			// adjustColumnWidths later overwrites the label column's width.
			productInformationListView.Columns.Add("Value", 285, HorizontalAlignment.Left);
			
			// Product Name
			item = new ListViewItem(getColumnString("res_Product_Name"));
			item.SubItems.Add(configPage.ProductInformation.ProductName);
			this.productInformationListView.Items.Add(item);
			
			// FIR
			item = new ListViewItem(getColumnString("res_Formatter_Number"));
			item.SubItems.Add(configPage.ProductInformation.FormatterNumber);
			this.productInformationListView.Items.Add(item);
			
			// Product Serial Number
			item = new ListViewItem(getColumnString("res_Product_Serial_Number"));
			item.SubItems.Add(configPage.ProductInformation.ProductSerialNumber);
			this.productInformationListView.Items.Add(item);
			
			// Service ID
			item = new ListViewItem(getColumnString("res_Service_ID"));
			item.SubItems.Add(configPage.ProductInformation.ServiceID);
			this.productInformationListView.Items.Add(item);
			
			// Firmware Datecode
			item = new ListViewItem(getColumnString("res_Firmware_Datecode"));
			item.SubItems.Add(configPage.ProductInformation.FirmwareDatecode);
			this.productInformationListView.Items.Add(item);

			// Telecom Version. Only supported in some products
			if(configPage.ProductInformation.TelecomVersion != null)
			{
				// Only added when the configuration page carries a telecom version; otherwise the
				// row is simply absent.
				item = new ListViewItem(getColumnString("res_Telecom_Version"));
				item.SubItems.Add(configPage.ProductInformation.TelecomVersion);
				this.productInformationListView.Items.Add(item);
			}
			
			// ADF Installed
			if(configPage.ProductInformation.ADFInstalledSpecified)
			{
				item = new ListViewItem(getColumnString("res_ADF_Installed_colon"));
				// MapBooleanValue takes an sbyte, so the bool ADFInstalled becomes 1 for true and
				// 0 for false before it is mapped with the NoYes wording table.
				sbyte adfInstalled = 1;
				
				if(!configPage.ProductInformation.ADFInstalled)
					adfInstalled = 0;
				
				boolMapper = new BooleanMapper(_theDevice.ResourceMapper);

				string value = boolMapper.MapBooleanValue(adfInstalled, "NoYes");
				item.SubItems.Add(value);

				this.productInformationListView.Items.Add(item);

			}

			// Maximum resolution
			if ((staticTree.ColorFunctionalitySpecified == true)&& 
				(staticTree.ColorFunctionality == true)&& 
				(configPage.ProductInformation.MaxColorPrintResolutionSpecified == true)
				)
			{
				// A device whose tree marks color functionality as specified and true, and whose
				// page specifies a color resolution, gets two rows: mono and color. Every other
				// device gets the single res_Max_PQ row with the mono value. For example, a color
				// device whose color resolution is not specified falls through to the single row.
				item = new ListViewItem(getColumnString("res_Max_Mono_PQ"));
				
				mapper = new EnumEntryMapper(_theDevice.ResourceMapper);

				// The raw resolution value and the tree's support table for it both go to
				// GetSupportType, and the returned string is shown as the value. The resolution
				// rows pass false as the last argument, while most other enum rows in this control
				// pass true.
				string value = mapper.GetSupportType(configPage.ProductInformation.MaxPrintResolution, staticTree.MaxPrintResolutionSupport, false);
				item.SubItems.Add(value);

				this.productInformationListView.Items.Add(item);
				
				
				item = new ListViewItem(getColumnString("res_Max_Color_PQ"));
				
				mapper = new EnumEntryMapper(_theDevice.ResourceMapper);
				
				string value2 = mapper.GetSupportType(configPage.ProductInformation.MaxColorPrintResolution, staticTree.MaxColorPrintResolutionSupport, false);
				item.SubItems.Add(value2);

				this.productInformationListView.Items.Add(item);
			}
			else
			{
				item = new ListViewItem(getColumnString("res_Max_PQ"));
				
				mapper = new EnumEntryMapper(_theDevice.ResourceMapper);

				string value = mapper.GetSupportType(configPage.ProductInformation.MaxPrintResolution, staticTree.MaxPrintResolutionSupport, false);
				item.SubItems.Add(value);

				this.productInformationListView.Items.Add(item);
			}

			// Controller Number
			item = new ListViewItem(getColumnString("res_Controller_Number"));
			item.SubItems.Add(configPage.ProductInformation.ControllerNumber);
			this.productInformationListView.Items.Add(item);

			// ProductSettings may be missing entirely. Inside it, the text rows need a non-null
			// value and the language and location rows need their Specified flags.
			if(configPage.ProductSettings != null)
			{
				// Device Description
				if(configPage.ProductSettings.DeviceDescription != null)
				{
					item = new ListViewItem(getColumnString("res_device_config_Device_Description"));
					item.SubItems.Add(configPage.ProductSettings.DeviceDescription);
					this.productInformationListView.Items.Add(item);
				}
				// Device Language
				if(configPage.ProductSettings.DeviceLanguageSpecified)
				{
					// The device language and location are enum values, turned into text through
					// their own support tables in the capability tree.
					item = new ListViewItem(getColumnString("res_Device_Language_colon"));
					mapper = new EnumEntryMapper(_theDevice.ResourceMapper);
					string value = mapper.GetSupportType(configPage.ProductSettings.DeviceLanguage, staticTree.DeviceLanguageSupport, true);
					item.SubItems.Add(value);
					
					this.productInformationListView.Items.Add(item);
				}
				
				// Device Location
				if(configPage.ProductSettings.DeviceLocationSpecified)
				{
					item = new ListViewItem(getColumnString("res_Device_Location_colon"));
					mapper = new EnumEntryMapper(_theDevice.ResourceMapper);
					string value = mapper.GetSupportType(configPage.ProductSettings.DeviceLocation, staticTree.DeviceLocationSupport, true);
					item.SubItems.Add(value);

					this.productInformationListView.Items.Add(item);
				}
				
				// Asset Number
				if(configPage.ProductSettings.AssetNumber != null)
				{
					item = new ListViewItem(getColumnString("res_device_config_Asset_Number"));
					item.SubItems.Add(configPage.ProductSettings.AssetNumber);
					this.productInformationListView.Items.Add(item);
				}
				
				// Company Name
				if(configPage.ProductSettings.CompanyName != null)
				{
					item = new ListViewItem(getColumnString("res_device_config_Company_Name"));
					item.SubItems.Add(configPage.ProductSettings.CompanyName);
					this.productInformationListView.Items.Add(item);
				}
				
				// Contact Person
				if( configPage.ProductSettings.ContactPerson != null)
				{
					item = new ListViewItem(getColumnString("res_device_config_Contact_Person"));
					item.SubItems.Add(configPage.ProductSettings.ContactPerson);

					this.productInformationListView.Items.Add(item);
				}
			}
			
			//Adding memory information.
			//Total Memory
			item = new ListViewItem(getColumnString("res_Total_Memory"));
			// Memory is shown as the number, a space and the localized MB text. For example, a
			// TotalMemory of 64 becomes 64 followed by a space and that text.
			item.SubItems.Add(configPage.Memory.TotalMemory.ToString() + " " + _theDevice.GetString("res_MB"));
			this.productInformationListView.Items.Add(item);
			
			// Available Memory
			item = new ListViewItem(getColumnString("res_Available_Memory"));
			item.SubItems.Add(configPage.Memory.AvailableMemory.ToString() + " " + _theDevice.GetString("res_MB"));
			this.productInformationListView.Items.Add(item);
			
			// Panel height is the first row's height times the row count plus one. For example, 15
			// rows of 17 pixels give 17 × 16 = 272, enough for every row plus one row of slack.
			productInformationListViewPanel.Height = (this.productInformationListView.Items[0].Bounds.Height)*(productInformationListView.Items.Count+1);
		}
		
		/// <summary>
		/// Lists the printer languages the capability tree supports and the DIMM in slot 1. The
		/// section is removed from mainPanel when the page has no InstalledPersonalitiesAndOptions
		/// or when no row was added.
		/// </summary>
		private void InitializeInstalledPersonalities(StaticTree staticTree, ConfigurationPage configPage)
		{
			if(configPage.InstalledPersonalitiesAndOptions != null)
			{
				ListViewItem item = null;
				EnumEntryMapper mapper = null;
				
				// -1 marks a DIMM side that was not read. The DIMM branch overwrites all four
				// values before any of them is tested.
				short dimm1_Size01	  = -1;
				sbyte dimm1_Type01	  = -1;
				short dimm1_Size02	  = -1;
				sbyte dimm1_Type02	  = -1;
				
				string columnString   = null;
				
				string side1		  = this._theDevice.GetString("res_Side_1");
				string side2		  = this._theDevice.GetString("res_Side_2");
				string mb			  = this._theDevice.GetString("res_MB");
				
				// Set by every added row. At the end it decides between sizing the panel and
				// removing the section.
				bool itemsExist       = false;
				
				installedPersonalitiesAndOptionsHeaderLabel.Text = _theDevice.GetString("res_Inst_Pers_Options");
				this.installedPersonalitiesandOptionsListView.Clear();
				
				//	Add columns
				installedPersonalitiesandOptionsListView.Columns.Add("Item", 275, System.Windows.Forms.HorizontalAlignment.Left);
				installedPersonalitiesandOptionsListView.Columns.Add("Value", 285, System.Windows.Forms.HorizontalAlignment.Left);
				
				// Personality rows come from the capability tree alone and have a label but no
				// value. getColumnStringWithoutColon still measures them, so they can widen the
				// label column.
				if(staticTree.InstalledPersonalitiesSupport.PCLSpecified)
				{
					// Get the PCL5e "field"
					string pclStr = getColumnStringWithoutColon("res_PCL5e");
					item = new ListViewItem(pclStr);
					this.installedPersonalitiesandOptionsListView.Items.Add(item);
					itemsExist = true;
				}
				if(staticTree.InstalledPersonalitiesSupport.PSSpecified)
				{
					// Get the PostScript "field"
					string psStr = getColumnStringWithoutColon("res_PostScript");
					item = new ListViewItem(psStr);
					this.installedPersonalitiesandOptionsListView.Items.Add(item);
					itemsExist = true;
				}
				if(staticTree.InstalledPersonalitiesSupport.PCLXLSpecified)
				{
					// Get the PCLXL "field"
					string pclxlStr = getColumnStringWithoutColon("res_PCLXL");
					item = new ListViewItem(pclxlStr);
					this.installedPersonalitiesandOptionsListView.Items.Add(item);
					itemsExist = true;
				}
				
				// Add DIMM capability
				if((staticTree.DIMM1_TypeSupport != null)&&
					(configPage.InstalledPersonalitiesAndOptions.DIMM1 != null))
				{
					// DIMM rows need both a type-support table in the tree and a DIMM1 entry in
					// the configuration page; the sizes and types of both sides are read from that
					// entry.
					dimm1_Size01 = configPage.InstalledPersonalitiesAndOptions.DIMM1.DIMM1_Side1Size;
					dimm1_Type01 = configPage.InstalledPersonalitiesAndOptions.DIMM1.DIMM1_Side1Type;
					
					dimm1_Size02 = configPage.InstalledPersonalitiesAndOptions.DIMM1.DIMM1_Side2Size;
					dimm1_Type02 = configPage.InstalledPersonalitiesAndOptions.DIMM1.DIMM1_Side2Type;
					
					mapper = new EnumEntryMapper(_theDevice.ResourceMapper);
					
					// When both sides report size 0, one slot row is shown with side 1's type and
					// no size. Otherwise each side gets its own row only if its size is nonzero
					// and its type is not -1. For example, side 1 with size 64 and side 2 with
					// size 0 give a single row.
					if((dimm1_Size01 == 0) && (dimm1_Size02 == 0))
					{
						columnString = getColumnString("res_DIMM_Slot_1");
						item = new ListViewItem(columnString);

						string value = mapper.GetSupportType(dimm1_Type01, staticTree.DIMM1_TypeSupport, true);
						item.SubItems.Add(value);

						this.installedPersonalitiesandOptionsListView.Items.Add(item);
						itemsExist = true;
					}
					else
					{
						// A nonzero size with type -1 is skipped, so a side can report a size and
						// still produce no row.
						if((dimm1_Size01 != 0) && (dimm1_Type01 != -1))
						{
							columnString = getColumnString("res_DIMM_Slot_1");
							item = new ListViewItem(columnString);
							
							string dimmTypeString = mapper.GetSupportType(dimm1_Type01, staticTree.DIMM1_TypeSupport, true);
							
							// Types 1, 2 and 3 show only the side name, the separator and the type
							// text. Any other type also shows the size. For example, size 64 reads
							// as the side name, the separator, 64, the MB text, a space and the
							// type text; there is no space between 64 and the MB text.
							switch(dimm1_Type01)
							{
								case 1:
								case 2:
								case 3:
								// Don't display size on these types.
									item.SubItems.Add(side1 + _colon + dimmTypeString);
									this.installedPersonalitiesandOptionsListView.Items.Add(item);
									itemsExist = true;
									break;
								default:
									item.SubItems.Add(side1 + _colon + dimm1_Size01 + mb + " " + dimmTypeString);
									this.installedPersonalitiesandOptionsListView.Items.Add(item);
									itemsExist = true;
									break;
							}
						}
							
						// Follows the same rules as side 1, applied to the side 2 size and type.
						if((dimm1_Size02 != 0) && (dimm1_Type02 != -1))
						{
							// The side 2 row has an empty label, so it reads as a continuation of
							// the slot 1 row above it.
							item = new ListViewItem(string.Empty);
							
							string dimmTypeString = mapper.GetSupportType(dimm1_Type02, staticTree.DIMM1_TypeSupport, true);
							
							switch(dimm1_Type02)
							{
								case 1:
								case 2:
								case 3:
								// Don't display size on these types.
									item.SubItems.Add(side2 + _colon + dimmTypeString);
									this.installedPersonalitiesandOptionsListView.Items.Add(item);
									itemsExist = true;
									break;
								default:
									item.SubItems.Add(side2 + _colon + dimm1_Size02 + mb + " " + dimmTypeString);
									this.installedPersonalitiesandOptionsListView.Items.Add(item);
									itemsExist = true;
									break;
							}
						}
					}
				}
						
				// With at least one row, the panel is sized as in the product section. With none,
				// the header and list panels are taken out of the layout.
				if(itemsExist == true)
				{
					installedPersonalitiesandOptionsListViewPanel.Height = (this.installedPersonalitiesandOptionsListView.Items[0].Bounds.Height)*(installedPersonalitiesandOptionsListView.Items.Count+1);
				}
				else
				{
					// Removing both panels closes the gap in mainPanel. Only InitializeComponent
					// adds them, so after a removal the section stays hidden on later refreshes
					// even if the data appears.
					mainPanel.Controls.Remove(installedPersonalitiesHeaderPanel);
					mainPanel.Controls.Remove(installedPersonalitiesandOptionsListViewPanel);
				}
			}
			else
			{
				mainPanel.Controls.Remove(installedPersonalitiesHeaderPanel);
				mainPanel.Controls.Remove(installedPersonalitiesandOptionsListViewPanel);
			}
		}
		/// <summary>
		/// Shows the device counters. Every counter row is optional and appears only when its
		/// Specified flag is set; the color row also needs color functionality in the tree. Values
		/// use plain integer ToString. The section itself is never removed.
		/// </summary>
		private void InitializePageCounts(StaticTree staticTree, ConfigurationPage configPage)
		{
			ListViewItem item = null;
			int totalPagesPrinted, totalMonoPagesPrinted;
			int totalColorPagesPrinted;
			int totalDuplexPagesPrinted;
			int totalManualDuplexPagesPrinted;
			int totalPagesMispicked;
			int totalPagesJammed;
			int totalPCL6PagesPrinted;
			int totalPSPagesPrinted;
			int totalPCLPagesPrinted;
			int copyFlatbedPagesScanned;
			int copyADFPagesScanned;
			int copyMonoPagesPrinted;
			int scanADFPagesToHost;
			int scanFlatbedPagesToHost;
			int faxADFPagesScanned;
			int faxFlatbedPagesScanned;
			int faxPagesPrinted;
			int faxPagesSentFromPC;
			int faxPagesReceivedToPC;
			int scannerEngineTotalADFPages;
			int scannerEngineTotalFlatbedPages;
			int scannerEnginePagesJammedInScanner;

			// Set header
			pageCountsHeaderLabel.Text = _theDevice.GetString("res_Page_Counts");

			// Remove all the items from the list view.
			this.pageCountsListView.Clear();
			
			// Add columns
			pageCountsListView.Columns.Add("Item", 275, System.Windows.Forms.HorizontalAlignment.Left);
			pageCountsListView.Columns.Add("Value", 285, System.Windows.Forms.HorizontalAlignment.Left);
			
			// Total Pages Printed
			if(configPage.PageCounts.TotalPagesPrintedSpecified)
			{
				totalPagesPrinted = configPage.PageCounts.TotalPagesPrinted;
				
				item = new ListViewItem(getColumnString("res_Total_Pages_Printed"));
				item.SubItems.Add(configPage.PageCounts.TotalPagesPrinted.ToString());
				this.pageCountsListView.Items.Add(item);
			}
			
			// Mono Pages Printed
			if(configPage.PageCounts.TotalMonoPagesPrintedSpecified)
			{
				totalMonoPagesPrinted = configPage.PageCounts.TotalMonoPagesPrinted;
				
				item = new ListViewItem(getColumnString("res_Mono_pages_printed"));
				item.SubItems.Add(configPage.PageCounts.TotalMonoPagesPrinted.ToString());
				this.pageCountsListView.Items.Add(item);
			}
			
			// Color Pages Printed
			if ((_staticTree.ColorFunctionalitySpecified == true)&& 
				(staticTree.ColorFunctionality == true))
			{
				// The enclosing test reads the _staticTree field rather than the parameter.
				// InitializeControls passes that same tree in, so both refer to one object.
				if(configPage.PageCounts.TotalColorPagesPrintedSpecified)
				{
					totalColorPagesPrinted = configPage.PageCounts.TotalColorPagesPrinted;
				
					item = new ListViewItem(getColumnString("res_Color_pages_printed"));
					item.SubItems.Add(configPage.PageCounts.TotalColorPagesPrinted.ToString());
					this.pageCountsListView.Items.Add(item);
				}
			}
			
			// Total pages printed duplex.
			if(configPage.PageCounts.TotalDuplexPagesPrintedSpecified)
			{
				totalDuplexPagesPrinted = configPage.PageCounts.TotalDuplexPagesPrinted;
				
				item = new ListViewItem(getColumnString("res_duplexer_page_counts"));
				item.SubItems.Add(configPage.PageCounts.TotalDuplexPagesPrinted.ToString());
				this.pageCountsListView.Items.Add(item);
			}
			
			// Total pages printed Manual duplex.
			if(configPage.PageCounts.TotalManualDuplexPagesPrintedSpecified)
			{
				totalManualDuplexPagesPrinted = configPage.PageCounts.TotalManualDuplexPagesPrinted;
				
				item = new ListViewItem(getColumnString("res_manual_duplexer_page_counts"));
				item.SubItems.Add(configPage.PageCounts.TotalManualDuplexPagesPrinted.ToString());
				this.pageCountsListView.Items.Add(item);
			}
			
			// Total Pages Mispicked
			if(configPage.PageCounts.TotalPagesMispickedSpecified)
			{
				totalPagesMispicked = configPage.PageCounts.TotalPagesMispicked;
				
				item = new ListViewItem(getColumnString("res_Mispicked_pages"));
				item.SubItems.Add(totalPagesMispicked.ToString());
				this.pageCountsListView.Items.Add(item);
			}
			
			// Total Pages Jammed
			if(configPage.PageCounts.TotalPagesJammedSpecified)
			{
				totalPagesJammed = configPage.PageCounts.TotalPagesJammed;
				
				item = new ListViewItem(getColumnString("res_Jammed_paged"));
				item.SubItems.Add(totalPagesJammed.ToString());
				this.pageCountsListView.Items.Add(item);
			}
			
			// Total PCL6 Pages printed
			if(configPage.PageCounts.TotalPCL6PagesPrintedSpecified)
			{
				totalPCL6PagesPrinted = configPage.PageCounts.TotalPCL6PagesPrinted;
				
				item = new ListViewItem(getColumnString("res_PCL6_pages_printed"));
				item.SubItems.Add(configPage.PageCounts.TotalPCL6PagesPrinted.ToString());
				this.pageCountsListView.Items.Add(item);
			}
			
			// Total PS pages printed
			if(configPage.PageCounts.TotalPSPagesPrintedSpecified)
			{
				totalPSPagesPrinted = configPage.PageCounts.TotalPSPagesPrinted;
				
				item = new ListViewItem(getColumnString("res_PS_pages_printed"));
				item.SubItems.Add(configPage.PageCounts.TotalPSPagesPrinted.ToString());
				this.pageCountsListView.Items.Add(item);
			}
			
			// Total PCL pages printed
			if(configPage.PageCounts.TotalPCLPagesPrintedSpecified)
			{
				totalPCLPagesPrinted = configPage.PageCounts.TotalPCLPagesPrinted;
				
				item = new ListViewItem(getColumnString("res_PCL_pages_printed"));
				item.SubItems.Add(configPage.PageCounts.TotalPCLPagesPrinted.ToString());
				this.pageCountsListView.Items.Add(item);
			}
			
			// Copy flatbed pages scanned
			if(configPage.PageCounts.CopyFlatbedPagesScannedSpecified)
			{
				copyFlatbedPagesScanned = configPage.PageCounts.CopyFlatbedPagesScanned;
				
				item = new ListViewItem(getColumnString("res_pgct_fb_scan"));
				item.SubItems.Add(copyFlatbedPagesScanned.ToString());
				this.pageCountsListView.Items.Add(item);
			}
			
			// Copy ADF pages scanned
			if(configPage.PageCounts.CopyADFPagesScannedSpecified)
			{
				copyADFPagesScanned = configPage.PageCounts.CopyADFPagesScanned;
				
				item = new ListViewItem(getColumnString("res_pgct_adf_scan"));
				item.SubItems.Add(copyADFPagesScanned.ToString());
				this.pageCountsListView.Items.Add(item);
			}
			
			// Sets the height from the rows added so far. It is set again after the last counter
			// below, and that later value is the one that stays.
			pageCountsListViewPanel.Height = (this.pageCountsListView.Items[0].Bounds.Height)*(pageCountsListView.Items.Count+1);

			// Copy mono pages printed
			if(configPage.PageCounts.CopyMonoPagesPrintedSpecified)
			{
				copyMonoPagesPrinted = configPage.PageCounts.CopyMonoPagesPrinted;
				
				item = new ListViewItem(getColumnString("res_Mono_pages_printed_from_copy"));
				item.SubItems.Add(copyMonoPagesPrinted.ToString());
				this.pageCountsListView.Items.Add(item);
			}
			
			
			// Scan ADF pages to host
			if(configPage.PageCounts.ScanADFPagesToHostSpecified)
			{
				scanADFPagesToHost = configPage.PageCounts.ScanADFPagesToHost;
				
				item = new ListViewItem(getColumnString("res_pgct_adf_scan_to_host"));
				item.SubItems.Add(scanADFPagesToHost.ToString());
				this.pageCountsListView.Items.Add(item);
			}
			
			// Scan Flatbed pages to host
			if(configPage.PageCounts.ScanFlatbedPagesToHostSpecified)
			{
				scanFlatbedPagesToHost = configPage.PageCounts.ScanFlatbedPagesToHost;
				
				item = new ListViewItem(getColumnString("res_pgct_fb_scan_to_host"));
				item.SubItems.Add(scanFlatbedPagesToHost.ToString());
				this.pageCountsListView.Items.Add(item);
			}
			
			// Fax ADF pages scanned
			if(configPage.PageCounts.FaxADFPagesScannedSpecified)
			{
				faxADFPagesScanned = configPage.PageCounts.FaxADFPagesScanned;
				
				item = new ListViewItem(getColumnString("res_pgct_adf_scan_to_fax"));
				item.SubItems.Add(faxADFPagesScanned.ToString());
				this.pageCountsListView.Items.Add(item);
			}
			
			// Fax Flatbed pages scanned
			if(configPage.PageCounts.FaxFlatbedPagesScannedSpecified)
			{
				faxFlatbedPagesScanned = configPage.PageCounts.FaxFlatbedPagesScanned;
				
				item = new ListViewItem(getColumnString("res_pgct_fb_scan_to_fax"));
				item.SubItems.Add(faxFlatbedPagesScanned.ToString());
				this.pageCountsListView.Items.Add(item);
			}
			
			// Fax pages printed
			if(configPage.PageCounts.FaxPagesPrintedSpecified)
			{
				faxPagesPrinted = configPage.PageCounts.FaxPagesPrinted;
				
				item = new ListViewItem(getColumnString("res_pgct_faxes_printed"));
				item.SubItems.Add(faxPagesPrinted.ToString());
				this.pageCountsListView.Items.Add(item);
			}
			
			// Fax pages sent from PC
			if(configPage.PageCounts.FaxPagesSentFromPCSpecified)
			{
				faxPagesSentFromPC = configPage.PageCounts.FaxPagesSentFromPC;
				
				item = new ListViewItem(getColumnString("res_pgct_faxes_sent_from_pc"));
				item.SubItems.Add(faxPagesSentFromPC.ToString());
				this.pageCountsListView.Items.Add(item);
			}
			
			// Fax pages received to PC
			if(configPage.PageCounts.FaxPagesReceivedToPCSpecified)
			{
				faxPagesReceivedToPC = configPage.PageCounts.FaxPagesReceivedToPC;
				
				item = new ListViewItem(getColumnString("res_pgct_faxes_received_to_pc"));
				item.SubItems.Add(faxPagesReceivedToPC.ToString());
				this.pageCountsListView.Items.Add(item);
			}
			
			// Scanner Engine Total ADF Pages Scanned
			if(configPage.PageCounts.ScannerEngineTotalADFPagesSpecified)
			{
				scannerEngineTotalADFPages = configPage.PageCounts.ScannerEngineTotalADFPages;
				
				item = new ListViewItem(getColumnString("res_pgct_total_ADF_pages_scanned"));
				item.SubItems.Add(scannerEngineTotalADFPages.ToString());
				this.pageCountsListView.Items.Add(item);
			}
			
			// Scanner Engine Total Flatbed Pages Scanned
			if(configPage.PageCounts.ScannerEngineTotalFlatbedPagesSpecified)
			{
				scannerEngineTotalFlatbedPages = configPage.PageCounts.ScannerEngineTotalFlatbedPages;
				
				item = new ListViewItem(getColumnString("res_pgct_total_flatbed_pages_scanned"));
				item.SubItems.Add(scannerEngineTotalFlatbedPages.ToString());
				this.pageCountsListView.Items.Add(item);
			}
			
			// Scanner Engine Pages Jammed in Scanner
			if(configPage.PageCounts.ScannerEnginePagesJammedSpecified)
			{
				scannerEnginePagesJammedInScanner = configPage.PageCounts.ScannerEnginePagesJammed;
				
				item = new ListViewItem(getColumnString("res_pgct_pages_jammed_in_scanner"));
				item.SubItems.Add(scannerEnginePagesJammedInScanner.ToString());
				this.pageCountsListView.Items.Add(item);
			}

			// Final height: the first row's height times all counter rows plus one.
			pageCountsListViewPanel.Height = (this.pageCountsListView.Items[0].Bounds.Height)*(pageCountsListView.Items.Count+1);
		}
		
		/// <summary>
		/// Shows paper handling settings. Most rows need the setting to be flagged in both the
		/// dynamic PaperHandling object and the configuration page, and a value of -1 skips the
		/// row. The paper-type mode rows at the end depend only on the configuration page. The
		/// section is removed when no row results.
		/// </summary>
		private void InitializePaperSettings(StaticTree staticTree, ConfigurationPage configPage)
		{
			ListViewItem item = null;
			EnumEntryMapper mapper = null;
			
			sbyte defaultPaperSize, defaultPaperType;
			sbyte tray1Size, tray1Type, tray2Size, tray2Type, tray3Size, tray3Type;
			// Starts at -1 so the paper-out action block can tell that no time was read.
			sbyte paperOutTime = -1;
			sbyte paperOutAction;
			sbyte manualFeed;
			sbyte duplex, bind;
			
			short plainPaperType, lightPaperType, intermediatePaperType, midWeightPaperType;
			short heavyPaperType, extraHeavyPaperType, lightGlossyPaperType, midWeightGlossyPaperType;
			short glossyPaperType, heavyGlossyPaperType, extraHeavyGlossyPaperType, cardGlossyPaperType;
			short transpPaperType, labelsPaperType, letterheadPaperType, preprintedPaperType;
			short prepunchedPaperType, coloredPaperType, roughPaperType, heavyRoughPaperType;
			short bondPaperType, recycledPaperType, envelopePaperType, heavyEnvelopePaperType;
			short toughPaperType, vellumPaperType;
			
			// One enum mapper is shared by every enum row of this section.
			mapper = new EnumEntryMapper(_theDevice.ResourceMapper);
			
			paperSettingsHeaderLabel.Text = _theDevice.GetString("res_paper_settings_title");
			
			// Remove all the items from the list view.
			this.paperSettingsListView.Clear();
			
			// Add columns
			paperSettingsListView.Columns.Add("Item", 275, System.Windows.Forms.HorizontalAlignment.Left);
			paperSettingsListView.Columns.Add("Value", 285, System.Windows.Forms.HorizontalAlignment.Left);
			
			// This fetch writes _error again, so after a full load _error holds this call's
			// result. That is the value RefreshSettings reports and RetrieveError returns.
			PaperHandling dynPaperHandling = (PaperHandling)AppUtilities.GetDynamicObject(_theDevice, "PaperHandling", out _error);
			
			// Default Paper Size
			if((dynPaperHandling.DefaultPaperSizeSpecified) && 
				(configPage.PaperSettings.DefaultPaperSizeSpecified))
			{
				// This row is reached only when both flags above are set; a value of -1 still
				// skips it.
				defaultPaperSize = configPage.PaperSettings.DefaultPaperSize;
				
				if(defaultPaperSize != -1)
				{
					item = new ListViewItem(getColumnString("res_Paper_Size"));
					
					string value = mapper.GetSupportType(defaultPaperSize, staticTree.DefaultPaperSizeSupport, true);
					item.SubItems.Add(value);
					
					this.paperSettingsListView.Items.Add(item);
				}
			}
			
			// Default Paper Type
			if((dynPaperHandling.DefaultPaperTypeSpecified) && 
				(configPage.PaperSettings.DefaultPaperTypeSpecified))
			{
				defaultPaperType = configPage.PaperSettings.DefaultPaperType;
				
				if(defaultPaperType != -1)
				{
					item = new ListViewItem(getColumnString("res_Paper_Type"));
					
					string value = mapper.GetSupportType(defaultPaperType, staticTree.DefaultPaperTypeSupport, true);
					item.SubItems.Add(value);
					
					this.paperSettingsListView.Items.Add(item);
				}
			}
			
			// Tray 1 Size
			if((dynPaperHandling.Tray1SizeSpecified) && 
				(configPage.PaperSettings.Tray1SizeSpecified))
			{
				tray1Size = configPage.PaperSettings.Tray1Size;
				
				if(tray1Size != -1)
				{
					item = new ListViewItem(getColumnString("res_configuration_Tray_1_size"));
					
					string value = mapper.GetSupportType(tray1Size, staticTree.Tray1SizeSupport, true);
					item.SubItems.Add(value);
					
					this.paperSettingsListView.Items.Add(item);
				}
			}
			
			
			// Tray 1 Type
			if((dynPaperHandling.Tray1TypeSpecified) && 
				(configPage.PaperSettings.Tray1TypeSpecified))
			{
				tray1Type = configPage.PaperSettings.Tray1Type;
				
				if(tray1Type != -1)
				{
					item = new ListViewItem(getColumnString("res_configuration_Tray_1_type"));
					
					string value = mapper.GetSupportType(tray1Type, staticTree.Tray1TypeSupport, true);
					item.SubItems.Add(value);
					
					this.paperSettingsListView.Items.Add(item);
				}
			}
			
			// Tray 2 Size
			if((dynPaperHandling.Tray2SizeSpecified) && 
				(configPage.PaperSettings.Tray2SizeSpecified))
			{
				tray2Size = configPage.PaperSettings.Tray2Size;
				
				if(tray2Size != -1)
				{
					item = new ListViewItem(getColumnString("res_configuration_Tray_2_size"));
					
					string value = mapper.GetSupportType(tray2Size, staticTree.Tray2SizeSupport, true);
					item.SubItems.Add(value);
					
					this.paperSettingsListView.Items.Add(item);
				}
			}
			
			// Tray 2 Type
			if((dynPaperHandling.Tray2TypeSpecified) && 
				(configPage.PaperSettings.Tray2TypeSpecified))
			{
				tray2Type = configPage.PaperSettings.Tray2Type;
				
				if(tray2Type != -1)
				{
					item = new ListViewItem(getColumnString("res_configuration_Tray_2_type"));
					
					string value = mapper.GetSupportType(tray2Type, staticTree.Tray2TypeSupport, true);
					item.SubItems.Add(value);
					
					this.paperSettingsListView.Items.Add(item);
				}
			}
			
			// Tray 3 Size
			if((dynPaperHandling.Tray3SizeSpecified) && 
				(configPage.PaperSettings.Tray3SizeSpecified))
			{
				tray3Size = configPage.PaperSettings.Tray3Size;
				
				if(tray3Size != -1)
				{
					item = new ListViewItem(getColumnString("res_Tray_3_Size_508"));
					
					string value = mapper.GetSupportType(tray3Size, staticTree.Tray3SizeSupport, true);
					item.SubItems.Add(value);
					
					this.paperSettingsListView.Items.Add(item);
				}
			}
			
			// Tray 3 Type
			if((dynPaperHandling.Tray3TypeSpecified) && 
				(configPage.PaperSettings.Tray3TypeSpecified))
			{
				tray3Type = configPage.PaperSettings.Tray3Type;
				
				if(tray3Type != -1)
				{
					item = new ListViewItem(getColumnString("res_Tray_3_Type_508"));
					
					string value = mapper.GetSupportType(tray3Type, staticTree.Tray3TypeSupport, true);
					item.SubItems.Add(value);
					
					this.paperSettingsListView.Items.Add(item);
				} 
			}
			
			// Paper out time.
			if((dynPaperHandling.PaperOutTimeSpecified) && 
				(configPage.PaperSettings.PaperOutTimeSpecified))
			{
				// Stored before the wait test, so the action block below sees the time even when
				// the time row is hidden.
				paperOutTime = configPage.PaperSettings.PaperOutTime;
				
				// The time row is hidden when the device waits for paper. It shows only when
				// WaitForPaper is unspecified or false and the time is not -1.
				if ((!dynPaperHandling.WaitForPaperSpecified) || (!dynPaperHandling.WaitForPaper))
				{
					if(paperOutTime != -1)
					{
						item = new ListViewItem(getColumnString("res_configuration_paper_out_time"));
						item.SubItems.Add(paperOutTime.ToString());
						this.paperSettingsListView.Items.Add(item);
					}
				}
            }
            //
			// Paper out action 
			//
			if((dynPaperHandling.PaperOutActionSpecified) && 
				(configPage.PaperSettings.PaperOutActionSpecified))
			{
				// The wait-forever text replaces the mapped action when WaitForPaper is specified
				// and true, or when paperOutTime is still -1, whether because no time was
				// specified or because the device sent -1. For example, WaitForPaper false with
				// time 5 gives a time row of 5 and the mapped action; WaitForPaper true gives no
				// time row and the wait-forever action.
				if (((dynPaperHandling.WaitForPaperSpecified)&&(dynPaperHandling.WaitForPaper)) ||
					(paperOutTime == -1))
				{
					item = new ListViewItem(getColumnString("res_configuration_paper_out_action"));
					string value = _theDevice.GetString("res_paper_out_action_wait_forever");
					item.SubItems.Add(value);
				 
					this.paperSettingsListView.Items.Add(item);
				}
				else
				{
					// Only on this path is the configured action read and mapped through
					// PaperOutActionSupport.
					paperOutAction = configPage.PaperSettings.PaperOutAction;
					
					if(paperOutAction != -1)
					{
						item = new ListViewItem(getColumnString("res_configuration_paper_out_action"));
						
						string value = mapper.GetSupportType(paperOutAction, staticTree.PaperOutActionSupport, true);
						item.SubItems.Add(value);

						this.paperSettingsListView.Items.Add(item);
					}
				}
			}
			
			BooleanMapper boolMapper;
			
			// Manual Feed
			if((dynPaperHandling.ManualFeedSpecified) && 
				(configPage.PaperSettings.ManualFeedSpecified))
			{
				// Manual feed and duplex are switches mapped with the OffOn wording, and -1 skips
				// them.
				manualFeed = configPage.PaperSettings.ManualFeed;
				
				if(manualFeed != -1)
				{
					item = new ListViewItem(getColumnString("res_configuration_Manual_feed"));
					
					boolMapper = new BooleanMapper(_theDevice.ResourceMapper);

					string value = boolMapper.MapBooleanValue(manualFeed, "OffOn");
					item.SubItems.Add(value);
					
					this.paperSettingsListView.Items.Add(item);
				}
			}
			
			// Duplex
			if((dynPaperHandling.DuplexSpecified) && 
				(configPage.PaperSettings.DuplexSpecified))
			{
				duplex = configPage.PaperSettings.Duplex;
				
				if(duplex != -1)
				{
					item = new ListViewItem(getColumnString("res_Duplex"));
					
					boolMapper = new BooleanMapper(_theDevice.ResourceMapper);

					string value = boolMapper.MapBooleanValue(duplex, "OffOn");
					item.SubItems.Add(value);
					
					this.paperSettingsListView.Items.Add(item);
				}
				
				// Bind is tested only inside the duplex block, so it never shows when duplex is
				// not flagged in both objects. It needs only the configuration flag and uses
				// DuplexBindSupport.
				if(configPage.PaperSettings.BindSpecified)
				{
					bind = configPage.PaperSettings.Bind;
					
					if(bind != -1)
					{
						item = new ListViewItem(getColumnString("res_Bind"));
						
						string value = mapper.GetSupportType(bind, staticTree.DuplexBindSupport, true);
						item.SubItems.Add(value);
						
						this.paperSettingsListView.Items.Add(item);
					}
				}
			}
			// The paper-type mode rows start here. Their labels come from GetString plus _colon
			// rather than from getColumnString, so the separator is always added and these labels
			// are not measured for _columnWidth. All of them map through PaperTypeModeSupport, and
			// -1 skips a row.
			if(configPage.PaperSettings.PlainPaperTypeSpecified)
			{
				plainPaperType = configPage.PaperSettings.PlainPaperType;
				
				if(plainPaperType != -1)
				{
					// The resource key is the bare setting name, with no res_ prefix, unlike the
					// other labels in this control.
					item = new ListViewItem(_theDevice.GetString("PlainPaperType") + _colon);
					
					string value = mapper.GetSupportType(plainPaperType, staticTree.PaperTypeModeSupport, true);
					item.SubItems.Add(value);
					
					this.paperSettingsListView.Items.Add(item);
				}
			}
			if(configPage.PaperSettings.LightPaperTypeSpecified)
			{
				lightPaperType = configPage.PaperSettings.LightPaperType;
				
				if(lightPaperType != -1)
				{
					item = new ListViewItem(_theDevice.GetString("LightPaperType") + _colon);

					string value = mapper.GetSupportType(lightPaperType, staticTree.PaperTypeModeSupport, true);
					item.SubItems.Add(value);
					
					this.paperSettingsListView.Items.Add(item);
				}
			}
			if(configPage.PaperSettings.IntermediatePaperTypeSpecified)
			{
				intermediatePaperType = configPage.PaperSettings.IntermediatePaperType;

				if(intermediatePaperType != -1)
				{
					item = new ListViewItem(_theDevice.GetString("IntermediatePaperType") + _colon);
					
					string value = mapper.GetSupportType(intermediatePaperType, staticTree.PaperTypeModeSupport, true);
					item.SubItems.Add(value);
					
					this.paperSettingsListView.Items.Add(item);
				}
			}
			if(configPage.PaperSettings.MidWeightPaperTypeSpecified)
			{
				midWeightPaperType = configPage.PaperSettings.MidWeightPaperType;
				
				if(midWeightPaperType != -1)
				{
					item = new ListViewItem(_theDevice.GetString("MidWeightPaperType") + _colon);
					
					string value = mapper.GetSupportType(midWeightPaperType, staticTree.PaperTypeModeSupport, true);
					item.SubItems.Add(value);
					
					this.paperSettingsListView.Items.Add(item);
				}
			}
			if(configPage.PaperSettings.HeavyPaperTypeSpecified)
			{
				heavyPaperType = configPage.PaperSettings.HeavyPaperType;

				if(heavyPaperType != -1)
				{
					item = new ListViewItem(_theDevice.GetString("HeavyPaperType") + _colon);
					
					string value = mapper.GetSupportType(heavyPaperType, staticTree.PaperTypeModeSupport, true);
					item.SubItems.Add(value);
					
					this.paperSettingsListView.Items.Add(item);
				}
			}
			if(configPage.PaperSettings.ExtraHeavyPaperTypeSpecified)
			{
				extraHeavyPaperType = configPage.PaperSettings.ExtraHeavyPaperType;
				
				if(extraHeavyPaperType != -1)
				{
					item = new ListViewItem(_theDevice.GetString("ExtraHeavyPaperType") + _colon);
					
					string value = mapper.GetSupportType(extraHeavyPaperType, staticTree.PaperTypeModeSupport, true);
					item.SubItems.Add(value);
					
					this.paperSettingsListView.Items.Add(item);
				}
			}
			if(configPage.PaperSettings.LightGlossyPaperTypeSpecified)
			{
				lightGlossyPaperType = configPage.PaperSettings.LightGlossyPaperType;
				
				if(lightGlossyPaperType != -1)
				{
					item = new ListViewItem(_theDevice.GetString("LightGlossyPaperType") + _colon);
					
					string value = mapper.GetSupportType(lightGlossyPaperType, staticTree.PaperTypeModeSupport, true);
					item.SubItems.Add(value);
					
					this.paperSettingsListView.Items.Add(item);
				}
			}
			if(configPage.PaperSettings.MidWeightGlossyPaperTypeSpecified)
			{
				midWeightGlossyPaperType = configPage.PaperSettings.MidWeightGlossyPaperType;
				
				if(midWeightGlossyPaperType != -1)
				{
					item = new ListViewItem(_theDevice.GetString("MidWeightGlossyPaperType") + _colon);
					
					string value = mapper.GetSupportType(midWeightGlossyPaperType, staticTree.PaperTypeModeSupport, true);
					item.SubItems.Add(value);
					
					this.paperSettingsListView.Items.Add(item);
				}
			}
			if(configPage.PaperSettings.GlossyPaperTypeSpecified)
			{
				glossyPaperType = configPage.PaperSettings.GlossyPaperType;
				
				if(glossyPaperType != -1)
				{
					item = new ListViewItem(_theDevice.GetString("GlossyPaperType") + _colon);
					
					string value = mapper.GetSupportType(glossyPaperType, staticTree.PaperTypeModeSupport, true);
					item.SubItems.Add(value);
					
					this.paperSettingsListView.Items.Add(item);
				}
			}
			if(configPage.PaperSettings.HeavyGlossyPaperTypeSpecified)
			{
				heavyGlossyPaperType = configPage.PaperSettings.HeavyGlossyPaperType;

				if(heavyGlossyPaperType != -1)
				{
					item = new ListViewItem(_theDevice.GetString("HeavyGlossyPaperType") + _colon);
					
					string value = mapper.GetSupportType(heavyGlossyPaperType, staticTree.PaperTypeModeSupport, true);
					item.SubItems.Add(value);
					
					this.paperSettingsListView.Items.Add(item);
				}
			}
			if(configPage.PaperSettings.ExtraHeavyGlossyPaperTypeSpecified)
			{
				extraHeavyGlossyPaperType = configPage.PaperSettings.ExtraHeavyGlossyPaperType;
				
				if(extraHeavyGlossyPaperType != -1)
				{
					item = new ListViewItem(_theDevice.GetString("ExtraHeavyGlossyPaperType") + _colon);
					
					string value = mapper.GetSupportType(extraHeavyGlossyPaperType, staticTree.PaperTypeModeSupport, true);
					item.SubItems.Add(value);
					
					this.paperSettingsListView.Items.Add(item);
				}
			}
			
			if(configPage.PaperSettings.CardGlossyPaperTypeSpecified)
			{
				cardGlossyPaperType = configPage.PaperSettings.CardGlossyPaperType;

				if(cardGlossyPaperType != -1)
				{
					item = new ListViewItem(_theDevice.GetString("CardGlossyPaperType") + _colon);
					
					string value = mapper.GetSupportType(cardGlossyPaperType, staticTree.PaperTypeModeSupport, true);
					item.SubItems.Add(value);
					
					this.paperSettingsListView.Items.Add(item);
				}
			}
			if(configPage.PaperSettings.TransparencyPaperTypeSpecified)
			{
				transpPaperType = configPage.PaperSettings.TransparencyPaperType;
				
				if(transpPaperType != -1)
				{
					item = new ListViewItem(_theDevice.GetString("TransparencyPaperType") + _colon);
					
					string value = mapper.GetSupportType(transpPaperType, staticTree.PaperTypeModeSupport, true);
					item.SubItems.Add(value);
					
					this.paperSettingsListView.Items.Add(item);
				}
			}
			if(configPage.PaperSettings.LabelsPaperTypeSpecified)
			{
				labelsPaperType = configPage.PaperSettings.LabelsPaperType;
				
				if(labelsPaperType != -1)
				{
					item = new ListViewItem(_theDevice.GetString("LabelsPaperType") + _colon);
					
					string value = mapper.GetSupportType(labelsPaperType, staticTree.PaperTypeModeSupport, true);
					item.SubItems.Add(value);
					
					this.paperSettingsListView.Items.Add(item);
				}
			}
			if(configPage.PaperSettings.LetterheadPaperTypeSpecified)
			{
				letterheadPaperType = configPage.PaperSettings.LetterheadPaperType;

				if(letterheadPaperType != -1)
				{
					item = new ListViewItem(_theDevice.GetString("LetterheadPaperType") + _colon);
					
					string value = mapper.GetSupportType(letterheadPaperType, staticTree.PaperTypeModeSupport, true);
					item.SubItems.Add(value);
					
					this.paperSettingsListView.Items.Add(item);
				}
			}
			if(configPage.PaperSettings.PreprintedPaperTypeSpecified)
			{
				preprintedPaperType = configPage.PaperSettings.PreprintedPaperType;

				if(preprintedPaperType != -1)
				{
					item = new ListViewItem(_theDevice.GetString("PreprintedPaperType") + _colon);
					
					string value = mapper.GetSupportType(preprintedPaperType, staticTree.PaperTypeModeSupport, true);
					item.SubItems.Add(value);
					
					this.paperSettingsListView.Items.Add(item);
				}
			}
			if(configPage.PaperSettings.PrepunchedPaperTypeSpecified)
			{
				prepunchedPaperType = configPage.PaperSettings.PrepunchedPaperType;

				if(prepunchedPaperType != -1)
				{
					item = new ListViewItem(_theDevice.GetString("PrepunchedPaperType") + _colon);
					
					string value = mapper.GetSupportType(prepunchedPaperType, staticTree.PaperTypeModeSupport, true);
					item.SubItems.Add(value);
					
					this.paperSettingsListView.Items.Add(item);
				}
			}
			if(configPage.PaperSettings.ColoredPaperTypeSpecified)
			{
				coloredPaperType = configPage.PaperSettings.ColoredPaperType;

				if(coloredPaperType != -1)
				{
					item = new ListViewItem(_theDevice.GetString("ColoredPaperType") + _colon);
					
					string value = mapper.GetSupportType(coloredPaperType, staticTree.PaperTypeModeSupport, true);
					item.SubItems.Add(value);
					
					this.paperSettingsListView.Items.Add(item);
				}
			}
			if(configPage.PaperSettings.RoughPaperTypeSpecified)
			{
				roughPaperType = configPage.PaperSettings.RoughPaperType;

				if(roughPaperType != -1)
				{
					item = new ListViewItem(_theDevice.GetString("RoughPaperType") + _colon);
					
					string value = mapper.GetSupportType(roughPaperType, staticTree.PaperTypeModeSupport, true);
					item.SubItems.Add(value);
					
					this.paperSettingsListView.Items.Add(item);
				}
			}
			if(configPage.PaperSettings.HeavyRoughPaperTypeSpecified)
			{
				heavyRoughPaperType = configPage.PaperSettings.HeavyRoughPaperType;
				
				if(heavyRoughPaperType != -1)
				{
					item = new ListViewItem(_theDevice.GetString("HeavyRoughPaperType") + _colon);
					
					string value = mapper.GetSupportType(heavyRoughPaperType, staticTree.PaperTypeModeSupport, true);
					item.SubItems.Add(value);
					
					this.paperSettingsListView.Items.Add(item);
				}
			}
			if(configPage.PaperSettings.BondPaperTypeSpecified)
			{
				bondPaperType = configPage.PaperSettings.BondPaperType;
				
				if(bondPaperType != -1)
				{
					item = new ListViewItem(_theDevice.GetString("BondPaperType") + _colon);

					string value = mapper.GetSupportType(bondPaperType, staticTree.PaperTypeModeSupport, true);
					item.SubItems.Add(value);
					
					this.paperSettingsListView.Items.Add(item);
				}
			}
			if(configPage.PaperSettings.RecycledPaperTypeSpecified)
			{
				recycledPaperType = configPage.PaperSettings.RecycledPaperType;

				if(recycledPaperType != -1)
				{
					item = new ListViewItem(_theDevice.GetString("RecycledPaperType") + _colon);
					
					string value = mapper.GetSupportType(recycledPaperType, staticTree.PaperTypeModeSupport, true);
					item.SubItems.Add(value);
					
					this.paperSettingsListView.Items.Add(item);
				}
			}
			if(configPage.PaperSettings.EnvelopePaperTypeSpecified)
			{
				envelopePaperType = configPage.PaperSettings.EnvelopePaperType;
				
				if(envelopePaperType != -1)
				{
					item = new ListViewItem(_theDevice.GetString("EnvelopePaperType") + _colon);
					
					string value = mapper.GetSupportType(envelopePaperType, staticTree.PaperTypeModeSupport, true);
					item.SubItems.Add(value);
					
					this.paperSettingsListView.Items.Add(item);
				}
			}
			if(configPage.PaperSettings.HeavyEnvelopePaperTypeSpecified)
			{
				heavyEnvelopePaperType = configPage.PaperSettings.HeavyEnvelopePaperType;
				
				if(heavyEnvelopePaperType != -1)
				{
					item = new ListViewItem(_theDevice.GetString("HeavyEnvelopePaperType") + _colon);
					
					string value = mapper.GetSupportType(heavyEnvelopePaperType, staticTree.PaperTypeModeSupport, true);
					item.SubItems.Add(value);
					
					this.paperSettingsListView.Items.Add(item);
				}
			}
			if(configPage.PaperSettings.ToughPaperTypeSpecified)
			{
				toughPaperType = configPage.PaperSettings.ToughPaperType;

				if(toughPaperType != -1)
				{
					item = new ListViewItem(_theDevice.GetString("ToughPaperType") + _colon);
					
					string value = mapper.GetSupportType(toughPaperType, staticTree.PaperTypeModeSupport, true);
					item.SubItems.Add(value);
					
					this.paperSettingsListView.Items.Add(item);
				}
			}
			if(configPage.PaperSettings.VellumPaperTypeSpecified)
			{
				vellumPaperType = configPage.PaperSettings.VellumPaperType;
				
				if(vellumPaperType != -1)
				{
					item = new ListViewItem(_theDevice.GetString("VellumPaperType") + _colon);
					
					string value = mapper.GetSupportType(vellumPaperType, staticTree.PaperTypeModeSupport, true);
					item.SubItems.Add(value);
					
					this.paperSettingsListView.Items.Add(item);
				}
			}
			
			// Every paper row is optional. If none was added, the header and list panels are
			// removed from mainPanel, as for the installed personalities.
			if(paperSettingsListView.Items.Count > 0)
			{
				paperSettingsListViewPanel.Height = (this.paperSettingsListView.Items[0].Bounds.Height)*(paperSettingsListView.Items.Count+1);
			}
			else
			{
				mainPanel.Controls.Remove(paperSettingsHeaderPanel);
				mainPanel.Controls.Remove(paperSettingsListViewPanel);
			}
		}

		/// <summary>
		/// Shows general print settings, each one optional by its Specified flag. It then adds a
		/// fixed block of font and symbol-set rows for each PCL personality the tree supports, and
		/// one PostScript row. The personality blocks read their values without Specified checks,
		/// so their rows appear whenever the tree supports that personality.
		/// </summary>
		private void InitializePrintSettings(StaticTree staticTree, ConfigurationPage configPage)
		{
			ListViewItem item = null;
			EnumEntryMapper mapper = null;
			BooleanMapper boolMapper = null;
			
			int    copies;
			sbyte  autoContinue;
			sbyte  courier;
			sbyte  orientation;
			sbyte  ret;
			sbyte  wideA4;
			sbyte  economode;
			sbyte  blackPrintDensity;
			sbyte  fastFirstPageOut;
			short  sleepTimeout;
			short  connectionTimeout;
			sbyte  jamRecovery;
			
			sbyte  fontSource;
			int    fontNumber;
			decimal fontPitch;
			decimal fontPointSize;
			sbyte  symbolSet;
			short  formLines;
			sbyte  lineTermination;
			
			sbyte  postScript_PrintError;
			
			printSettingsLabel.Text = _theDevice.GetString("res_Print_Settings");
			
			// Remove all the items from the list view.
			this.printSettingsListView.Clear();
			
			// Add columns
			printSettingsListView.Columns.Add("Item", 275, System.Windows.Forms.HorizontalAlignment.Left);
			printSettingsListView.Columns.Add("Value", 285, System.Windows.Forms.HorizontalAlignment.Left);
			
			// One enum mapper and one boolean mapper serve every row of this section.
			mapper = new EnumEntryMapper(_theDevice.ResourceMapper);
			boolMapper = new BooleanMapper(_theDevice.ResourceMapper);
			
			// Auto Continue
			if(configPage.PrintSettings.AutoContinueSpecified)
			{
				autoContinue = configPage.PrintSettings.AutoContinue;
				
				item = new ListViewItem(getColumnString("res_configuration_auto_continue"));

				// The second argument picks the wording table. OffOn is used for switches; NoYes
				// is used for Wide A4 and for line termination.
				string value = boolMapper.MapBooleanValue(autoContinue, "OffOn");
				item.SubItems.Add(value);
				
				this.printSettingsListView.Items.Add(item);
			}
			
			// Copies
			if(configPage.PrintSettings.CopiesSpecified)
			{
				copies = configPage.PrintSettings.Copies;
				
				item = new ListViewItem(getColumnString("res_configuration_copies"));
				item.SubItems.Add(copies.ToString());
				this.printSettingsListView.Items.Add(item);
			}
			
			// Courier
			if(configPage.PrintSettings.CourierSpecified)
			{
				courier = configPage.PrintSettings.Courier;
				
				item = new ListViewItem(getColumnString("res_Courier"));
				
				string value = mapper.GetSupportType(courier, staticTree.CourierSupport, true);
				item.SubItems.Add(value);
				
				this.printSettingsListView.Items.Add(item);
			}
			
			// Orientation
			if(configPage.PrintSettings.OrientationSpecified)
			{
				orientation = configPage.PrintSettings.Orientation;
				
				item = new ListViewItem(getColumnString("res_configuration_orientation"));

				string value = mapper.GetSupportType(orientation, staticTree.OrientationSupport, true);
				item.SubItems.Add(value);
				
				this.printSettingsListView.Items.Add(item);
			}
			
			// RET
			if(configPage.PrintSettings.RetSpecified)
			{
				ret = configPage.PrintSettings.Ret;
				
				item = new ListViewItem(getColumnString("res_configuration_mono_RET_508"));

				string value = boolMapper.MapBooleanValue(ret, "OffOn");
				item.SubItems.Add(value);
				
				this.printSettingsListView.Items.Add(item);
			}
			
			// Wide A4
			if(configPage.PrintSettings.WideA4Specified)
			{
				wideA4 = configPage.PrintSettings.WideA4;
				
				item = new ListViewItem(getColumnString("res_configuration_Wide_A4"));

				string value = boolMapper.MapBooleanValue(wideA4, "NoYes");
				item.SubItems.Add(value);
				
				this.printSettingsListView.Items.Add(item);
			}
			
			// Economode
			if(configPage.PrintSettings.EconomodeSpecified)
			{
				economode = configPage.PrintSettings.Economode;
				
				item = new ListViewItem(getColumnString("res_configuration_economode"));

				string value = boolMapper.MapBooleanValue(economode, "OffOn");
				item.SubItems.Add(value);
				
				this.printSettingsListView.Items.Add(item);
			}
			
			// Black Print Density
			if(configPage.PrintSettings.BlackPrintDensitySpecified)
			{
				blackPrintDensity = configPage.PrintSettings.BlackPrintDensity;
				
				item = new ListViewItem(getColumnString("res_configuration_print_density"));
				// Density is shown as the raw number, with no mapping.
				item.SubItems.Add(blackPrintDensity.ToString());
				this.printSettingsListView.Items.Add(item);
			}
			
			// Fast 1st Page Out
			if(configPage.PrintSettings.FastFirstPageOutSpecified)
			{
				fastFirstPageOut = configPage.PrintSettings.FastFirstPageOut;
				
				item = new ListViewItem(getColumnString("res_configuration_fast_first_page_out"));

				string value = boolMapper.MapBooleanValue(fastFirstPageOut, "OffOn");
				item.SubItems.Add(value);
				
				this.printSettingsListView.Items.Add(item);
			}
			
			// Sleep Timeout
			if(configPage.PrintSettings.SleepTimeoutSpecified)
			{
				sleepTimeout = configPage.PrintSettings.SleepTimeout;
				
				item = new ListViewItem(getColumnString("res_sleep_timeout"));
				// Sleep timeout reads as the number, a space and the localized minutes text.
				// Connection timeout below uses the seconds text in the same way.
				item.SubItems.Add(sleepTimeout.ToString() + " " + _theDevice.GetString("res_minutes"));
				this.printSettingsListView.Items.Add(item);
			}
			
			// Connection Timeout
			if(configPage.PrintSettings.ConnectionTimeoutSpecified)
			{
				connectionTimeout = configPage.PrintSettings.ConnectionTimeout;
				
				item = new ListViewItem(getColumnString("res_configuration_connection_timeout"));
				item.SubItems.Add(connectionTimeout.ToString() + " " + _theDevice.GetString("res_seconds"));
				this.printSettingsListView.Items.Add(item);
			}
			
			// Jam Recovery
			if(configPage.PrintSettings.JamRecoverySpecified)
			{
				jamRecovery = configPage.PrintSettings.JamRecovery;
				
				item = new ListViewItem(getColumnString("res_configuration_jam_recovery"));

				string value = mapper.GetSupportType(jamRecovery, staticTree.JamRecoverySupport, true);
				item.SubItems.Add(value);
				
				this.printSettingsListView.Items.Add(item);
			}
			
			// Add the pcl5e stuff if needed
			if(staticTree.InstalledPersonalitiesSupport.PCLSpecified == true)
			{
				// Font Source
				string fontSourceString = null;
				// Only source 0 gets the internal-font text. Any other source leaves
				// fontSourceString null, and that null is passed to the value column.
				fontSource = configPage.PrintSettings.PCL5e.FontSource;
				if(fontSource == 0)
				{
					// Internal
					fontSourceString = _theDevice.GetString("res_font_source_internal");
				}
				item = new ListViewItem(getColumnString("res_Font_Source"));
				item.SubItems.Add(fontSourceString);
				this.printSettingsListView.Items.Add(item);
				
				// Font Number
				fontNumber = configPage.PrintSettings.PCL5e.FontNumber;
				item = new ListViewItem(getColumnString("res_configuration_font_number"));
				item.SubItems.Add(fontNumber.ToString());
				this.printSettingsListView.Items.Add(item);
				
				// Font Pitch
				System.Globalization.CultureInfo culture = _theDevice.ResourceMapper.CurrentCulture();
				fontPitch = configPage.PrintSettings.PCL5e.FontPitch;
				item = new ListViewItem(getColumnString("res_Pitch"));
				// A neutral culture formats with plain ToString, which uses the thread's current
				// culture. A specific culture formats with G in that culture. For example, 10.5 is
				// written 10,5 in a culture whose decimal separator is a comma.
				if (culture.IsNeutralCulture)
					item.SubItems.Add(fontPitch.ToString());
				else				
					item.SubItems.Add(fontPitch.ToString("G", culture)); //format in decimal in th end users culture
				this.printSettingsListView.Items.Add(item);
				
				// Font Point Size
				fontPointSize = configPage.PrintSettings.PCL5e.FontPointSize;
				item = new ListViewItem(getColumnString("res_Point_Size"));
				if (culture.IsNeutralCulture)
					item.SubItems.Add(fontPointSize.ToString());
				else
					item.SubItems.Add(fontPointSize.ToString("G", culture)); //format in decimal in the end users culture
				this.printSettingsListView.Items.Add(item);
				
				symbolSet = configPage.PrintSettings.PCL5e.SymbolSet;
				item = new ListViewItem(getColumnString("res_configuration_symbol_set"));

				// The symbol set is mapped with false as the last argument, like the resolution
				// rows, not true as most other rows here.
				string value = mapper.GetSupportType(symbolSet, staticTree.SymbolSetSupport, false);
				item.SubItems.Add(value);
				
				this.printSettingsListView.Items.Add(item);
				
				// Form Lines
				formLines = configPage.PrintSettings.PCL5e.FormLines;
				item = new ListViewItem(getColumnString("res_Form"));
				// Form length is shown as the number, a space and the localized lines text.
				item.SubItems.Add(formLines.ToString() + " " + _theDevice.GetString("res_lines"));
				this.printSettingsListView.Items.Add(item);
				
				// Line Termination
				lineTermination = configPage.PrintSettings.PCL5e.LineTermination;
				item = new ListViewItem(getColumnString("res_configuration_append_CR_to_LF"));

				// Line termination is mapped with the NoYes wording, not OffOn.
				string value2 = boolMapper.MapBooleanValue(lineTermination, "NoYes");
				item.SubItems.Add(value2);
				
				this.printSettingsListView.Items.Add(item);
			}
			
			// Add the pcl5c stuff if needed
			if(staticTree.InstalledPersonalitiesSupport.PCL5cSpecified == true)
			{
				// Font Source
				string fontSourceString = null;
				// Same rows and labels as the PCL5e block, read from the PCL5c settings. A tree
				// that supports both personalities shows two sets one after the other.
				fontSource = configPage.PrintSettings.PCL5c.FontSource;
				if(fontSource == 0)
				{
					// Internal
					fontSourceString = _theDevice.GetString("res_font_source_internal");
				}
				item = new ListViewItem(getColumnString("res_Font_Source"));
				item.SubItems.Add(fontSourceString);
				this.printSettingsListView.Items.Add(item);
				
				// Font Number
				fontNumber = configPage.PrintSettings.PCL5c.FontNumber;
				item = new ListViewItem(getColumnString("res_configuration_font_number"));
				item.SubItems.Add(fontNumber.ToString());
				this.printSettingsListView.Items.Add(item);
				
				// Font Pitch
				System.Globalization.CultureInfo culture = _theDevice.ResourceMapper.CurrentCulture();
				fontPitch = configPage.PrintSettings.PCL5c.FontPitch;
				item = new ListViewItem(getColumnString("res_Pitch"));
				if (culture.IsNeutralCulture)
					item.SubItems.Add(fontPitch.ToString());
				else				
					item.SubItems.Add(fontPitch.ToString("G", culture)); //format in decimal in th end users culture
				this.printSettingsListView.Items.Add(item);
				
				// Font Point Size
				fontPointSize = configPage.PrintSettings.PCL5c.FontPointSize;
				item = new ListViewItem(getColumnString("res_Point_Size"));
				if (culture.IsNeutralCulture)
					item.SubItems.Add(fontPointSize.ToString());
				else
					item.SubItems.Add(fontPointSize.ToString("G", culture)); //format in decimal in the end users culture
				this.printSettingsListView.Items.Add(item);
				
				symbolSet = configPage.PrintSettings.PCL5c.SymbolSet;
				item = new ListViewItem(getColumnString("res_configuration_symbol_set"));

				string value = mapper.GetSupportType(symbolSet, staticTree.SymbolSetSupport, false);
				item.SubItems.Add(value);
				
				this.printSettingsListView.Items.Add(item);
				
				// Form Lines
				formLines = configPage.PrintSettings.PCL5c.FormLines;
				item = new ListViewItem(getColumnString("res_Form"));
				item.SubItems.Add(formLines.ToString() + " " + _theDevice.GetString("res_lines"));
				this.printSettingsListView.Items.Add(item);
				
				// Line Termination
				lineTermination = configPage.PrintSettings.PCL5c.LineTermination;
				item = new ListViewItem(getColumnString("res_configuration_append_CR_to_LF"));

				string value2 = boolMapper.MapBooleanValue(lineTermination, "NoYes");
				item.SubItems.Add(value2);
				
				this.printSettingsListView.Items.Add(item);
			}
			
			if(staticTree.InstalledPersonalitiesSupport.PSSpecified == true)
			{
				// Postscript print errors.
				postScript_PrintError = configPage.PrintSettings.PostScript.PS_PrintError;
				// One PostScript row, mapped with OffOn, added whenever the tree supports
				// PostScript.
				item = new ListViewItem(getColumnString("res_Print_PS_E"));

				string value4 = boolMapper.MapBooleanValue(postScript_PrintError, "OffOn");
				item.SubItems.Add(value4);
				
				this.printSettingsListView.Items.Add(item);
			}
			
			// Print rows are optional unless a PCL or PS personality is supported. With no rows,
			// the header and list panels are removed from mainPanel.
			if(printSettingsListView.Items.Count > 0)
			{
				printSettingsListViewPanel.Height = (this.printSettingsListView.Items[0].Bounds.Height)*(printSettingsListView.Items.Count+1);
			}
			else
			{
				mainPanel.Controls.Remove(printSettingsHeaderPanel);
				mainPanel.Controls.Remove(printSettingsListViewPanel);
			}
		}

		/// <summary>
		/// Shows memory-card photo settings when the tree reports photo-card functionality, and
		/// otherwise removes the section. The columns are added only on the shown path, which
		/// matches the capability check in adjustColumnWidths.
		/// </summary>
		private void InitializeMemoryCardSettings(StaticTree staticTree, ConfigurationPage configPage)
		{
			EnumEntryMapper mapper = new EnumEntryMapper(_theDevice.ResourceMapper);
			bool cardFunctionality = staticTree.PhotoCardFunctionality;

			if(cardFunctionality)
			{
				this.memoryCardSettingsLabel.Text = _theDevice.GetString("res_mem_card_pr_settings");

				// Remove all the items from the list view.
				this.memoryCardSettingsListView.Clear();

				// Add columns
				memoryCardSettingsListView.Columns.Add("Item", 275, System.Windows.Forms.HorizontalAlignment.Left);
				memoryCardSettingsListView.Columns.Add("Value", 285, System.Windows.Forms.HorizontalAlignment.Left);

				// Each of the three photo rows depends on its own Specified flag. Image size and
				// output color map through their support tables; the copy count is shown as a
				// number.
				if(configPage.PhotoCardSettings.PhotoImageSizeSpecified)
				{
					sbyte photoImageSize = configPage.PhotoCardSettings.PhotoImageSize;

					ListViewItem ipsItem = new ListViewItem(getColumnString("res_photo_def_image_size"));
					
					string value = mapper.GetSupportType(photoImageSize, staticTree.PhotoImageSizeSupport, true);
					ipsItem.SubItems.Add(value);

					this.memoryCardSettingsListView.Items.Add(ipsItem);
				}

				if(configPage.PhotoCardSettings.PhotoNumCopiesSpecified)
				{
					int    photoNumCopies  = configPage.PhotoCardSettings.PhotoNumCopies;

					ListViewItem ncItem = new ListViewItem(getColumnString("res_photo_num_copies"));
					ncItem.SubItems.Add(photoNumCopies.ToString());
					this.memoryCardSettingsListView.Items.Add(ncItem);
				}

				if(configPage.PhotoCardSettings.PhotoOutputColorSpecified)
				{
					sbyte  photoOutputColor = configPage.PhotoCardSettings.PhotoOutputColor;

					ListViewItem ocItem = new ListViewItem(getColumnString("res_photo_output_color"));

					string value = mapper.GetSupportType(photoOutputColor, staticTree.PhotoOutputColorSupport, true);
					ocItem.SubItems.Add(value);

					this.memoryCardSettingsListView.Items.Add(ocItem);
				}
			}
			else
			{
				mainPanel.Controls.Remove(memoryCardSettingsHeaderPanel);
				mainPanel.Controls.Remove(memoryCardSettingsPanel);
			}
		}

		/// <summary>
		/// Shows copy defaults when the tree reports copy functionality and the configuration has
		/// CopyOptions, and otherwise removes the section. Each value uses -1 for no value, which
		/// skips that row.
		/// </summary>
		private void InitializeCopySettings(StaticTree staticTree, ConfigurationPage configPage)
		{
			ListViewItem item = null;
			EnumEntryMapper mapper = null;

			bool copyFunctionality = false;
			
			BooleanMapper boolMapper = null;
			
			sbyte copyQuality         = -1;
			sbyte copyContrast        = -1;
			int   copyCount           = -1;
			sbyte copyReduceEnlarge   = -1;
			sbyte copyCollate         = -1;

			copySettingsLabel.Text = _theDevice.GetString("res_cat_copy_settings");
			// Cleared before the capability test, so the list has columns only when copy
			// functionality is on. adjustColumnWidths checks the same flag.
			this.copySettingsListView.Clear();
			copyFunctionality = staticTree.CopyFunctionality;

			if(copyFunctionality)  
			{
				// Add columns
				copySettingsListView.Columns.Add("Item", 275, System.Windows.Forms.HorizontalAlignment.Left);
				copySettingsListView.Columns.Add("Value", 285, System.Windows.Forms.HorizontalAlignment.Left);

				mapper = new EnumEntryMapper(_theDevice.ResourceMapper);
				boolMapper = new BooleanMapper(_theDevice.ResourceMapper);


				if(configPage.CopyOptions != null)
				{
					// copy quality
					copyQuality = configPage.CopyOptions.CopyQuality;
					// CopyOptions values carry no Specified flags here; -1 is the only marker for
					// a missing value.
					if(copyQuality != -1)
					{
						item = new ListViewItem(getColumnString("res_default_copy_quality"));
						string value = mapper.GetSupportType(copyQuality, staticTree.CopyQualitySupport, true);
						item.SubItems.Add(value);
						this.copySettingsListView.Items.Add(item);
					}

					// copy contrast
					copyContrast = configPage.CopyOptions.CopyContrast;
					if (copyContrast != -1)
					{
						item = new ListViewItem(getColumnString("res_default_copy_light_dark"));
						// Contrast is drawn as a text dial by PrintContrastDialString instead of
						// being mapped to a word.
						item.SubItems.Add(PrintContrastDialString(copyContrast));
						this.copySettingsListView.Items.Add(item);
					}

					// copy collate
					copyCollate = configPage.CopyOptions.Collation;
					if(copyCollate != -1)
					{
						item = new ListViewItem(getColumnString("res_default_copy_collation"));

						string value = boolMapper.MapBooleanValue(copyCollate, "OffOn");
						item.SubItems.Add(value);
						this.copySettingsListView.Items.Add(item);
					}

					// copy count
					copyCount = configPage.CopyOptions.NumberCopies;
					if(copyCount != -1)
					{
						item = new ListViewItem(getColumnString("res_Default_Copy_Num"));
						item.SubItems.Add(copyCount.ToString());
						this.copySettingsListView.Items.Add(item);
					}

					// copy reduce enlarge
					copyReduceEnlarge = configPage.CopyOptions.DefaultCopyReduceEnlarge;
					// Read before the -1 test because only the reduce/enlarge value 10 uses it.
					int custom = configPage.CopyOptions.Custom; 
					if(copyReduceEnlarge != -1)
					{
						item = new ListViewItem(getColumnString("res_default_copy_reduce_enlarge"));
						string value = mapper.GetSupportType(copyReduceEnlarge, staticTree.DeviceReduceEnlargeSupport, true);
						// The value is compared through its string form. For 10 the mapped text is
						// replaced by the Custom percentage. For example, Custom 150 shows as
						// 150%, or as 150 followed by a space and % for French.
						if (copyReduceEnlarge.ToString().Equals("10"))
						{
							// Language() from the resource mapper selects where
							// FormatPercentString places the percent sign.
							string valueNum = FormatPercentString(_theDevice.ResourceMapper.Language(), custom.ToString());
							item.SubItems.Add(valueNum);
						}
						else
							item.SubItems.Add(value);
						this.copySettingsListView.Items.Add(item);
					}

					// Here the panel takes the list view's own height rather than the per-row
					// formula used by the other sections.
					copySettingsListViewPanel.Height = this.copySettingsListView.Height;
				} // null check
				else 
				{
					this.mainPanel.Controls.Remove(copySettingsHeaderPanel);
					this.mainPanel.Controls.Remove(copySettingsListViewPanel);
				}
			} // has copy functionality check
			else
			{
				this.mainPanel.Controls.Remove(copySettingsHeaderPanel);
				this.mainPanel.Controls.Remove(copySettingsListViewPanel);
			}
		}

		/// <summary>
		/// Shows fax defaults when the tree reports fax functionality and the configuration has
		/// FaxOptions, and otherwise removes the section. Each field uses -1 for no value. Enum
		/// fields map through their support tables, switches map through OffOn, and a few fields
		/// are shown as raw numbers.
		/// </summary>
		private void InitializeFaxSettings(StaticTree staticTree, ConfigurationPage configPage)
		{
			ListViewItem item = null;
			EnumEntryMapper mapper = null;

			// Only show Fax info if the device has Fax functionality
			bool faxFunctionality = false;
			
			BooleanMapper boolMapper = null;
			
			// fax settings
			sbyte faxResolution       = -1;
			sbyte faxContrast         = -1;
			sbyte faxGlassPageSize    = -1;
			sbyte faxDialingMode      = -1;

			sbyte faxRedialOnBusy     = -1;
			sbyte faxRedialOnNoAnswer = -1;
			sbyte faxRedialOnCommErr  = -1;
			sbyte faxHiddenDialPrefix = -1;
			sbyte faxDetectDialTone   = -1;
			sbyte faxAnswerMode       = -1;
			sbyte faxRingsToAnswer    = -1;
			sbyte faxAnswerRingPattern = -1;
			sbyte faxExtensionPhone   = -1;
			sbyte faxSilenceDetection = -1;
			sbyte faxStampReceivedFax = -1;
			sbyte faxForwardFaxConfig = -1;
			sbyte faxBlockFaxes       = -1;
			
			sbyte faxECMError         = -1;
			sbyte faxV34              = -1;
			short faxPhoneLineVolume  = -1;
			sbyte faxAlarmVolume      = -1;
			sbyte faxRingVolume       = -1;
			sbyte faxKeyPressVolume   = -1;
			
			sbyte faxCallReport       = -1;
			sbyte faxIncludeFirstPage = -1;
			sbyte faxAutoLogPrinting  = -1;
			sbyte t30TraceOptions     = -1;

			faxSettingsLabel.Text = _theDevice.GetString("res_cat_fax_settings");
			// Cleared before the capability test, so columns exist only when fax functionality is
			// on, matching the check in adjustColumnWidths.
			this.faxSettingsListView.Clear();
			faxFunctionality = staticTree.FaxFunctionality;

			if(faxFunctionality) 
			{
				// Add columns
				faxSettingsListView.Columns.Add("Item", 275, System.Windows.Forms.HorizontalAlignment.Left);
				faxSettingsListView.Columns.Add("Value", 285, System.Windows.Forms.HorizontalAlignment.Left);

				mapper = new EnumEntryMapper(_theDevice.ResourceMapper);
				boolMapper = new BooleanMapper(_theDevice.ResourceMapper);

				if(configPage.FaxOptions != null)
				{
					// fax resolution
					faxResolution = configPage.FaxOptions.FaxResolution;
					if(faxResolution != -1)
					{
						item = new ListViewItem(getColumnString("res_default_resolution"));
						string value = mapper.GetSupportType(faxResolution, staticTree.FaxResolutionSupport, true);
						item.SubItems.Add(value);
						this.faxSettingsListView.Items.Add(item);
					}

					// fax contrast
					faxContrast = configPage.FaxOptions.FaxContrast;
					if(faxContrast != -1)
					{
						item = new ListViewItem(getColumnString("res_default_light_dark"));
						item.SubItems.Add(PrintContrastDialString(faxContrast));
						this.faxSettingsListView.Items.Add(item);
					}

					// fax glass size
					faxGlassPageSize = configPage.FaxOptions.FaxGlassPageSize;
					if(faxGlassPageSize != -1)
					{
						item = new ListViewItem(getColumnString("res_default_glass_size"));
						string value = mapper.GetSupportType(faxGlassPageSize, staticTree.FaxGlassPageSizeSupport, true);
						item.SubItems.Add(value);
						this.faxSettingsListView.Items.Add(item);
					}

					// fax dialing mode
					faxDialingMode = configPage.FaxOptions.DialMode;
					if(faxDialingMode != -1)
					{
						item = new ListViewItem(getColumnString("res_dialing_mode"));
						string value = mapper.GetSupportType(faxDialingMode, staticTree.DialModeSupport, true);
						item.SubItems.Add(value);
						this.faxSettingsListView.Items.Add(item);

					}


					// fax redial on busy
					faxRedialOnBusy = configPage.FaxOptions.Redial.OnBusy;
					// The three redial flags are read from the nested Redial object, so that
					// object has to be present whenever FaxOptions is.
					if(faxRedialOnBusy != -1)
					{
						item = new ListViewItem(getColumnString("res_Redial_On_Busy"));
						string value = boolMapper.MapBooleanValue(faxRedialOnBusy, "OffOn");
						item.SubItems.Add(value);
						this.faxSettingsListView.Items.Add(item);

					}

					// fax redial on no answer
					faxRedialOnNoAnswer = configPage.FaxOptions.Redial.OnNoAnswer;
					if(faxRedialOnNoAnswer != -1)
					{
						item = new ListViewItem(getColumnString("res_Redial_On_No_Answer"));
						string value = boolMapper.MapBooleanValue(faxRedialOnNoAnswer, "OffOn");
						item.SubItems.Add(value);
						this.faxSettingsListView.Items.Add(item);

					}

					// fax redial on comm error
					faxRedialOnCommErr = configPage.FaxOptions.Redial.OnCommError;
					if(faxRedialOnCommErr != -1)
					{
						item = new ListViewItem(getColumnString("res_RedialOnCommErr"));

						string value = boolMapper.MapBooleanValue(faxRedialOnCommErr, "OffOn");
						item.SubItems.Add(value);
						this.faxSettingsListView.Items.Add(item);

					}

					// fax hidden dial prefix string
					string dialPrefixIntSpeak = configPage.FaxOptions.DialPrefixValue;
					string dialPrefix;
					// A non-empty prefix is shown as it is. A null or empty prefix shows the off
					// wording, produced by mapping 0 through OffOn.
					if(dialPrefixIntSpeak != null && !dialPrefixIntSpeak.Equals(""))
					{
						dialPrefix = dialPrefixIntSpeak;
					}
					else
					{
						faxHiddenDialPrefix = 0;
						dialPrefix = boolMapper.MapBooleanValue(faxHiddenDialPrefix, "OffOn");
					}
					// Unlike the other fax rows, the dial prefix row is always added once
					// FaxOptions exists.
					item = new ListViewItem(getColumnString("res_Dial_Prefix"));
					item.SubItems.Add(dialPrefix);
					this.faxSettingsListView.Items.Add(item);


					// fax detect dial tone
					faxDetectDialTone = configPage.FaxOptions.DetectDialTone;
					if(faxDetectDialTone != -1)
					{
						item = new ListViewItem(getColumnString("res_Detect_Dial_Tone"));
						string value = boolMapper.MapBooleanValue(faxDetectDialTone, "OffOn");
						item.SubItems.Add(value);
						this.faxSettingsListView.Items.Add(item);

					}

					// fax answer mode
					faxAnswerMode = configPage.FaxOptions.AnswerMode;
					if(faxAnswerMode != -1)
					{
						item = new ListViewItem(getColumnString("res_Answer_Mode"));
						string value = mapper.GetSupportType(faxAnswerMode, staticTree.AnswerModeSupport, true);
						item.SubItems.Add(value);
						this.faxSettingsListView.Items.Add(item);

					}

					// fax rings to answer
					faxRingsToAnswer = configPage.FaxOptions.RingsToAnswer;
					if(faxRingsToAnswer != -1)
					{
						item = new ListViewItem(getColumnString("res_Rings_To_Answer"));
						// Rings to answer is shown as the raw number.
						item.SubItems.Add(faxRingsToAnswer.ToString());
						this.faxSettingsListView.Items.Add(item);
					}

					// fax ring pattern
					faxAnswerRingPattern = configPage.FaxOptions.AnswerRingPattern;
					if(faxAnswerRingPattern != -1)
					{
						item = new ListViewItem(getColumnString("res_Answer_Type"));
						string value = mapper.GetSupportType(faxAnswerRingPattern, staticTree.AnswerRingPatternSupport, true);
						item.SubItems.Add(value);
						this.faxSettingsListView.Items.Add(item);
					}

					// fax extension phone
					faxExtensionPhone = configPage.FaxOptions.ExtensionPhone;
					if(faxExtensionPhone != -1)
					{
						item = new ListViewItem(getColumnString("res_Extension_Phone"));
						string value = boolMapper.MapBooleanValue(faxExtensionPhone, "OffOn");
						item.SubItems.Add(value);
						this.faxSettingsListView.Items.Add(item);

					}

					// fax silence detection
					faxSilenceDetection = configPage.FaxOptions.SilenceDetection;
					if(faxSilenceDetection != -1)
					{
						item = new ListViewItem(getColumnString("res_Silence_Detection"));

						string value = boolMapper.MapBooleanValue(faxSilenceDetection, "OffOn");
						item.SubItems.Add(value);
						this.faxSettingsListView.Items.Add(item);

					}
					
					// stamp received faxes
					faxStampReceivedFax = configPage.FaxOptions.StampReceivedFaxes;
					if (faxStampReceivedFax != -1)
					{
						item = new ListViewItem(getColumnString("res_Stamp_Received_Faxes"));
						string value = boolMapper.MapBooleanValue(faxStampReceivedFax, "OffOn");
						item.SubItems.Add(value);
						faxSettingsListView.Items.Add(item);
					}
					
					// fax forwarding
					faxForwardFaxConfig = configPage.FaxOptions.FaxForwardEnabled;
					if (faxForwardFaxConfig != -1)
					{
						item = new ListViewItem(getColumnString("res_Forward_Fax_Config"));
						string value = boolMapper.MapBooleanValue(faxForwardFaxConfig, "OffOn");
						item.SubItems.Add(value);
						faxSettingsListView.Items.Add(item);
					}
					
					// Block Faxes
					faxBlockFaxes = configPage.FaxOptions.BlockFaxes;
					if(faxBlockFaxes != -1)
					{
						item = new ListViewItem(getColumnString("res_Block_Faxes"));
						
						// Block faxes is shown as the raw number, not through a mapper.
						item.SubItems.Add(faxBlockFaxes.ToString());
						this.faxSettingsListView.Items.Add(item);
					}

					// fax ecm error
					faxECMError = configPage.FaxOptions.ErrorCorrection;
					if(faxECMError != -1)
					{
						item = new ListViewItem(getColumnString("res_ECM_Err"));
						string value = boolMapper.MapBooleanValue(faxECMError, "OffOn");
						item.SubItems.Add(value);
						this.faxSettingsListView.Items.Add(item);
					}


					// fax 34 speed
					faxV34 = configPage.FaxOptions.V34;
					if(faxV34 != -1)
					{
						item = new ListViewItem(getColumnString("res_V34_colon"));
						string value = boolMapper.MapBooleanValue(faxV34, "OffOn");
						item.SubItems.Add(value);
						this.faxSettingsListView.Items.Add(item);
					}
					
					// fax phone line monitor volume
					faxPhoneLineVolume = configPage.FaxOptions.LineMonitorVolume;
					if(faxPhoneLineVolume != -1)
					{
						item = new ListViewItem(getColumnString("res_phone_line_volume"));
						// Line monitor volume has its own support table. Alarm, ring and key-press
						// volumes share OtherVolumesSupport.
						string value = mapper.GetSupportType(faxPhoneLineVolume, staticTree.LineMonitorVolumeSupport, true);
						item.SubItems.Add(value);
						this.faxSettingsListView.Items.Add(item);
					}


					// fax alarm volume
					faxAlarmVolume = configPage.FaxOptions.AlarmVolume;
					if(faxAlarmVolume != -1)
					{
						item = new ListViewItem(getColumnString("res_Alarm_Volume"));
						string value = mapper.GetSupportType(faxAlarmVolume, staticTree.OtherVolumesSupport, true);
						item.SubItems.Add(value);
						this.faxSettingsListView.Items.Add(item);
					}

					// fax ring volume
					faxRingVolume = configPage.FaxOptions.RingVolume;
					if(faxRingVolume != -1)
					{
						item = new ListViewItem(getColumnString("res_Ring_Volume"));
						string value = mapper.GetSupportType(faxRingVolume, staticTree.OtherVolumesSupport, true);
						item.SubItems.Add(value);
						this.faxSettingsListView.Items.Add(item);
					}

					// fax key press volume
					faxKeyPressVolume = configPage.FaxOptions.KeyPressVolume;
					if(faxKeyPressVolume != -1)
					{
						item = new ListViewItem(getColumnString("res_Key_dash_press"));
						string value = mapper.GetSupportType(faxKeyPressVolume, staticTree.OtherVolumesSupport, true);
						item.SubItems.Add(value);
						this.faxSettingsListView.Items.Add(item);
					}

					// fax call report
					faxCallReport = configPage.FaxOptions.FaxCallReport;
					if(faxCallReport != -1)
					{
						item = new ListViewItem(getColumnString("res_Fax_Call_Report"));
						string value = mapper.GetSupportType(faxCallReport, staticTree.FaxCallReportSupport, true);
						item.SubItems.Add(value);
						this.faxSettingsListView.Items.Add(item);

					}

					// fax include first page
					faxIncludeFirstPage = configPage.FaxOptions.IncludeFirstPage;
					if(faxIncludeFirstPage != -1)
					{
						item = new ListViewItem(getColumnString("res_Include_First_Page"));
						string value = boolMapper.MapBooleanValue(faxIncludeFirstPage, "OffOn");
						item.SubItems.Add(value);
						this.faxSettingsListView.Items.Add(item);

					}

					// fax auto log printing
					faxAutoLogPrinting = configPage.FaxOptions.AutoLogPrinting;
					if(faxAutoLogPrinting != -1)
					{
						item = new ListViewItem(getColumnString("res_Auto_Log_Printing_colon"));

						string value = boolMapper.MapBooleanValue(faxAutoLogPrinting, "OffOn");
						item.SubItems.Add(value);
						this.faxSettingsListView.Items.Add(item);
					}
					
					// fax t30 trace printing
					t30TraceOptions = configPage.FaxOptions.T30TraceOptions;
					if (t30TraceOptions != -1)
					{
						item = new ListViewItem(getColumnString("res_T30_Trace_Printing"));
						string value = mapper.GetSupportType(t30TraceOptions, staticTree.T30TraceOptionsSupport, true);
						item.SubItems.Add(value);
						this.faxSettingsListView.Items.Add(item);
					}

					// Row height times rows plus one. The fax list view is set as not scrollable
					// in InitializeComponent, so the panel has to hold every row.
					faxSettingsListViewPanel.Height = (this.faxSettingsListView.Items[0].Bounds.Height)*(faxSettingsListView.Items.Count+1);
				} // fax options null check
				else
				{
					// FaxOptions is missing, so the header and list panels are removed even though
					// fax functionality is reported.
					this.mainPanel.Controls.Remove(faxSettingsHeaderPanel);
					this.mainPanel.Controls.Remove(faxSettingsListViewPanel);
				}																										
			} // has fax functionality check
			else
			{
				this.mainPanel.Controls.Remove(faxSettingsHeaderPanel);
				this.mainPanel.Controls.Remove(faxSettingsListViewPanel);
			}
		} // init fax settings


		/// <summary>
		/// Draws a contrast level as a 12-character dial by replacing the character at index level
		/// + 1 with an asterisk. Levels 0 to 9 land on the dashes: 3 gives &lt;---*------&gt;, 0
		/// gives &lt;*---------&gt; and 9 gives &lt;---------*&gt;. Level 10 replaces the closing
		/// &gt;. Levels above 10 make Remove throw. Callers never pass -1.
		/// </summary>
		string PrintContrastDialString(sbyte contrastLevel)
		{
			// A less-than sign, ten dashes and a greater-than sign; the dashes sit at indices 1 to
			// 10.
			string dialString = "<---------->";

			// remove the spot.
			dialString = dialString.Remove(contrastLevel+1, 1);

			// add spot in correct position.
			return dialString.Insert((contrastLevel+1), "*");
		}

		/// <summary>
		/// Places the percent sign by language code: French gets a space before it, Turkish puts it
		/// first, and every other language appends it. For example, 150 becomes 150 %, %150 or
		/// 150%. The comparison is case-sensitive, so only the lowercase codes fr and tr match.
		/// </summary>
		public string FormatPercentString(string language, string stringToFormat)
		{
			string strFormatted = null;
			if(string.Compare(language, "fr", false) == 0)
				strFormatted = stringToFormat + " %";
			else if(string.Compare(language, "tr", false) == 0)
				strFormatted = "%" + stringToFormat;
			else
				strFormatted = stringToFormat + "%";

			return strFormatted;
		}

		/// <summary>
		/// When disposing is true, disposes the designer component container, then lets the base
		/// control dispose its child controls.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if ( components != null )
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceConfigControl));
			this.mainPanel = new Toolkit.FrameworkTools.RTLPanel();
			this.faxSettingsListViewPanel = new System.Windows.Forms.Panel();
			this.faxSettingsListView = new Toolkit.FrameworkTools.RTLListView();
			this.faxSettingsHeaderPanel = new Toolkit.FrameworkTools.RTLPanel();
			this.faxSettingsLabel = new System.Windows.Forms.Label();
			this.memoryCardSettingsPanel = new System.Windows.Forms.Panel();
			this.memoryCardSettingsListView = new Toolkit.FrameworkTools.RTLListView();
			this.memoryCardSettingsHeaderPanel = new Toolkit.FrameworkTools.RTLPanel();
			this.memoryCardSettingsLabel = new System.Windows.Forms.Label();
			this.copySettingsListViewPanel = new System.Windows.Forms.Panel();
			this.copySettingsListView = new Toolkit.FrameworkTools.RTLListView();
			this.copySettingsHeaderPanel = new Toolkit.FrameworkTools.RTLPanel();
			this.copySettingsLabel = new System.Windows.Forms.Label();
			this.printSettingsListViewPanel = new System.Windows.Forms.Panel();
			this.printSettingsListView = new Toolkit.FrameworkTools.RTLListView();
			this.printSettingsHeaderPanel = new Toolkit.FrameworkTools.RTLPanel();
			this.printSettingsLabel = new System.Windows.Forms.Label();
			this.paperSettingsListViewPanel = new System.Windows.Forms.Panel();
			this.paperSettingsListView = new Toolkit.FrameworkTools.RTLListView();
			this.paperSettingsHeaderPanel = new Toolkit.FrameworkTools.RTLPanel();
			this.paperSettingsHeaderLabel = new System.Windows.Forms.Label();
			this.pageCountsListViewPanel = new System.Windows.Forms.Panel();
			this.pageCountsListView = new Toolkit.FrameworkTools.RTLListView();
			this.pageCountsHeaderPanel = new Toolkit.FrameworkTools.RTLPanel();
			this.pageCountsHeaderLabel = new System.Windows.Forms.Label();
			this.installedPersonalitiesandOptionsListViewPanel = new System.Windows.Forms.Panel();
			this.installedPersonalitiesandOptionsListView = new Toolkit.FrameworkTools.RTLListView();
			this.installedPersonalitiesHeaderPanel = new Toolkit.FrameworkTools.RTLPanel();
			this.installedPersonalitiesAndOptionsHeaderLabel = new System.Windows.Forms.Label();
			this.productInformationListViewPanel = new System.Windows.Forms.Panel();
			this.productInformationListView = new Toolkit.FrameworkTools.RTLListView();
			this.titleHeader = new System.Windows.Forms.ColumnHeader();
			this.settingHeader = new System.Windows.Forms.ColumnHeader();
			this.productInformationHeaderPanel = new Toolkit.FrameworkTools.RTLPanel();
			this.productInfoLabel = new System.Windows.Forms.Label();
			this.panel3 = new System.Windows.Forms.Panel();
			this.deviceConfigHeaderLabelPanel = new System.Windows.Forms.Panel();
			this.columnHeader13 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader14 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.printDialog = new System.Windows.Forms.PrintDialog();
			this.printDocument = new System.Drawing.Printing.PrintDocument();
			this.printForm = new TMGDevelopment.Windows.Forms.PrintForm(this.components);
			this.mainPanel.SuspendLayout();
			this.faxSettingsListViewPanel.SuspendLayout();
			this.faxSettingsHeaderPanel.SuspendLayout();
			this.memoryCardSettingsPanel.SuspendLayout();
			this.memoryCardSettingsHeaderPanel.SuspendLayout();
			this.copySettingsListViewPanel.SuspendLayout();
			this.copySettingsHeaderPanel.SuspendLayout();
			this.printSettingsListViewPanel.SuspendLayout();
			this.printSettingsHeaderPanel.SuspendLayout();
			this.paperSettingsListViewPanel.SuspendLayout();
			this.paperSettingsHeaderPanel.SuspendLayout();
			this.pageCountsListViewPanel.SuspendLayout();
			this.pageCountsHeaderPanel.SuspendLayout();
			this.installedPersonalitiesandOptionsListViewPanel.SuspendLayout();
			this.installedPersonalitiesHeaderPanel.SuspendLayout();
			this.productInformationListViewPanel.SuspendLayout();
			this.productInformationHeaderPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainPanel
			// 
			resources.ApplyResources(this.mainPanel, "mainPanel");
			this.mainPanel.BackColor = System.Drawing.Color.White;
			this.mainPanel.Controls.Add(this.faxSettingsListViewPanel);
			this.mainPanel.Controls.Add(this.faxSettingsHeaderPanel);
			this.mainPanel.Controls.Add(this.memoryCardSettingsPanel);
			this.mainPanel.Controls.Add(this.memoryCardSettingsHeaderPanel);
			this.mainPanel.Controls.Add(this.copySettingsListViewPanel);
			this.mainPanel.Controls.Add(this.copySettingsHeaderPanel);
			this.mainPanel.Controls.Add(this.printSettingsListViewPanel);
			this.mainPanel.Controls.Add(this.printSettingsHeaderPanel);
			this.mainPanel.Controls.Add(this.paperSettingsListViewPanel);
			this.mainPanel.Controls.Add(this.paperSettingsHeaderPanel);
			this.mainPanel.Controls.Add(this.pageCountsListViewPanel);
			this.mainPanel.Controls.Add(this.pageCountsHeaderPanel);
			this.mainPanel.Controls.Add(this.installedPersonalitiesandOptionsListViewPanel);
			this.mainPanel.Controls.Add(this.installedPersonalitiesHeaderPanel);
			this.mainPanel.Controls.Add(this.productInformationListViewPanel);
			this.mainPanel.Controls.Add(this.productInformationHeaderPanel);
			this.mainPanel.Controls.Add(this.panel3);
			this.mainPanel.Controls.Add(this.deviceConfigHeaderLabelPanel);
			this.mainPanel.Name = "mainPanel";
			// 
			// faxSettingsListViewPanel
			// 
			this.faxSettingsListViewPanel.Controls.Add(this.faxSettingsListView);
			resources.ApplyResources(this.faxSettingsListViewPanel, "faxSettingsListViewPanel");
			this.faxSettingsListViewPanel.Name = "faxSettingsListViewPanel";
			// 
			// faxSettingsListView
			// 
			this.faxSettingsListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this.faxSettingsListView, "faxSettingsListView");
			this.faxSettingsListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.faxSettingsListView.Name = "faxSettingsListView";
			this.faxSettingsListView.Scrollable = false;
			this.faxSettingsListView.UseCompatibleStateImageBehavior = false;
			this.faxSettingsListView.View = System.Windows.Forms.View.Details;
			// 
			// faxSettingsHeaderPanel
			// 
			this.faxSettingsHeaderPanel.Controls.Add(this.faxSettingsLabel);
			resources.ApplyResources(this.faxSettingsHeaderPanel, "faxSettingsHeaderPanel");
			this.faxSettingsHeaderPanel.Name = "faxSettingsHeaderPanel";
			// 
			// faxSettingsLabel
			// 
			this.faxSettingsLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(143)))), ((int)(((byte)(137)))));
			resources.ApplyResources(this.faxSettingsLabel, "faxSettingsLabel");
			this.faxSettingsLabel.ForeColor = System.Drawing.Color.White;
			this.faxSettingsLabel.Name = "faxSettingsLabel";
			this.faxSettingsLabel.Paint += new System.Windows.Forms.PaintEventHandler(this.copySettingsLabel_Paint);
			// 
			// memoryCardSettingsPanel
			// 
			this.memoryCardSettingsPanel.Controls.Add(this.memoryCardSettingsListView);
			resources.ApplyResources(this.memoryCardSettingsPanel, "memoryCardSettingsPanel");
			this.memoryCardSettingsPanel.Name = "memoryCardSettingsPanel";
			// 
			// memoryCardSettingsListView
			// 
			this.memoryCardSettingsListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this.memoryCardSettingsListView, "memoryCardSettingsListView");
			this.memoryCardSettingsListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.memoryCardSettingsListView.Name = "memoryCardSettingsListView";
			this.memoryCardSettingsListView.Scrollable = false;
			this.memoryCardSettingsListView.UseCompatibleStateImageBehavior = false;
			this.memoryCardSettingsListView.View = System.Windows.Forms.View.Details;
			// 
			// memoryCardSettingsHeaderPanel
			// 
			this.memoryCardSettingsHeaderPanel.Controls.Add(this.memoryCardSettingsLabel);
			resources.ApplyResources(this.memoryCardSettingsHeaderPanel, "memoryCardSettingsHeaderPanel");
			this.memoryCardSettingsHeaderPanel.Name = "memoryCardSettingsHeaderPanel";
			// 
			// memoryCardSettingsLabel
			// 
			this.memoryCardSettingsLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(143)))), ((int)(((byte)(137)))));
			resources.ApplyResources(this.memoryCardSettingsLabel, "memoryCardSettingsLabel");
			this.memoryCardSettingsLabel.ForeColor = System.Drawing.Color.White;
			this.memoryCardSettingsLabel.Name = "memoryCardSettingsLabel";
			// 
			// copySettingsListViewPanel
			// 
			this.copySettingsListViewPanel.Controls.Add(this.copySettingsListView);
			resources.ApplyResources(this.copySettingsListViewPanel, "copySettingsListViewPanel");
			this.copySettingsListViewPanel.Name = "copySettingsListViewPanel";
			// 
			// copySettingsListView
			// 
			this.copySettingsListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this.copySettingsListView, "copySettingsListView");
			this.copySettingsListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.copySettingsListView.Name = "copySettingsListView";
			this.copySettingsListView.UseCompatibleStateImageBehavior = false;
			this.copySettingsListView.View = System.Windows.Forms.View.Details;
			// 
			// copySettingsHeaderPanel
			// 
			this.copySettingsHeaderPanel.Controls.Add(this.copySettingsLabel);
			resources.ApplyResources(this.copySettingsHeaderPanel, "copySettingsHeaderPanel");
			this.copySettingsHeaderPanel.Name = "copySettingsHeaderPanel";
			// 
			// copySettingsLabel
			// 
			this.copySettingsLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(143)))), ((int)(((byte)(137)))));
			resources.ApplyResources(this.copySettingsLabel, "copySettingsLabel");
			this.copySettingsLabel.ForeColor = System.Drawing.Color.White;
			this.copySettingsLabel.Name = "copySettingsLabel";
			this.copySettingsLabel.Paint += new System.Windows.Forms.PaintEventHandler(this.faxSettingsLabel_Paint);
			// 
			// printSettingsListViewPanel
			// 
			this.printSettingsListViewPanel.BackColor = System.Drawing.Color.White;
			this.printSettingsListViewPanel.Controls.Add(this.printSettingsListView);
			resources.ApplyResources(this.printSettingsListViewPanel, "printSettingsListViewPanel");
			this.printSettingsListViewPanel.Name = "printSettingsListViewPanel";
			// 
			// printSettingsListView
			// 
			this.printSettingsListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this.printSettingsListView, "printSettingsListView");
			this.printSettingsListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.printSettingsListView.Name = "printSettingsListView";
			this.printSettingsListView.UseCompatibleStateImageBehavior = false;
			this.printSettingsListView.View = System.Windows.Forms.View.Details;
			// 
			// printSettingsHeaderPanel
			// 
			this.printSettingsHeaderPanel.Controls.Add(this.printSettingsLabel);
			resources.ApplyResources(this.printSettingsHeaderPanel, "printSettingsHeaderPanel");
			this.printSettingsHeaderPanel.Name = "printSettingsHeaderPanel";
			// 
			// printSettingsLabel
			// 
			this.printSettingsLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(143)))), ((int)(((byte)(137)))));
			resources.ApplyResources(this.printSettingsLabel, "printSettingsLabel");
			this.printSettingsLabel.ForeColor = System.Drawing.Color.White;
			this.printSettingsLabel.Name = "printSettingsLabel";
			this.printSettingsLabel.Paint += new System.Windows.Forms.PaintEventHandler(this.paperSettingsHeaderLabel_Paint);
			// 
			// paperSettingsListViewPanel
			// 
			this.paperSettingsListViewPanel.Controls.Add(this.paperSettingsListView);
			resources.ApplyResources(this.paperSettingsListViewPanel, "paperSettingsListViewPanel");
			this.paperSettingsListViewPanel.Name = "paperSettingsListViewPanel";
			// 
			// paperSettingsListView
			// 
			this.paperSettingsListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this.paperSettingsListView, "paperSettingsListView");
			this.paperSettingsListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.paperSettingsListView.Name = "paperSettingsListView";
			this.paperSettingsListView.UseCompatibleStateImageBehavior = false;
			this.paperSettingsListView.View = System.Windows.Forms.View.Details;
			// 
			// paperSettingsHeaderPanel
			// 
			this.paperSettingsHeaderPanel.Controls.Add(this.paperSettingsHeaderLabel);
			resources.ApplyResources(this.paperSettingsHeaderPanel, "paperSettingsHeaderPanel");
			this.paperSettingsHeaderPanel.Name = "paperSettingsHeaderPanel";
			// 
			// paperSettingsHeaderLabel
			// 
			this.paperSettingsHeaderLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(143)))), ((int)(((byte)(137)))));
			resources.ApplyResources(this.paperSettingsHeaderLabel, "paperSettingsHeaderLabel");
			this.paperSettingsHeaderLabel.ForeColor = System.Drawing.Color.White;
			this.paperSettingsHeaderLabel.Name = "paperSettingsHeaderLabel";
			this.paperSettingsHeaderLabel.Paint += new System.Windows.Forms.PaintEventHandler(this.printSettingsLabel_Paint);
			// 
			// pageCountsListViewPanel
			// 
			this.pageCountsListViewPanel.Controls.Add(this.pageCountsListView);
			resources.ApplyResources(this.pageCountsListViewPanel, "pageCountsListViewPanel");
			this.pageCountsListViewPanel.Name = "pageCountsListViewPanel";
			// 
			// pageCountsListView
			// 
			this.pageCountsListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this.pageCountsListView, "pageCountsListView");
			this.pageCountsListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.pageCountsListView.Name = "pageCountsListView";
			this.pageCountsListView.UseCompatibleStateImageBehavior = false;
			this.pageCountsListView.View = System.Windows.Forms.View.Details;
			// 
			// pageCountsHeaderPanel
			// 
			this.pageCountsHeaderPanel.Controls.Add(this.pageCountsHeaderLabel);
			resources.ApplyResources(this.pageCountsHeaderPanel, "pageCountsHeaderPanel");
			this.pageCountsHeaderPanel.Name = "pageCountsHeaderPanel";
			// 
			// pageCountsHeaderLabel
			// 
			this.pageCountsHeaderLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(143)))), ((int)(((byte)(137)))));
			resources.ApplyResources(this.pageCountsHeaderLabel, "pageCountsHeaderLabel");
			this.pageCountsHeaderLabel.ForeColor = System.Drawing.Color.White;
			this.pageCountsHeaderLabel.Name = "pageCountsHeaderLabel";
			this.pageCountsHeaderLabel.Paint += new System.Windows.Forms.PaintEventHandler(this.pageCountsHeaderLabel_Paint);
			// 
			// installedPersonalitiesandOptionsListViewPanel
			// 
			this.installedPersonalitiesandOptionsListViewPanel.Controls.Add(this.installedPersonalitiesandOptionsListView);
			resources.ApplyResources(this.installedPersonalitiesandOptionsListViewPanel, "installedPersonalitiesandOptionsListViewPanel");
			this.installedPersonalitiesandOptionsListViewPanel.Name = "installedPersonalitiesandOptionsListViewPanel";
			// 
			// installedPersonalitiesandOptionsListView
			// 
			this.installedPersonalitiesandOptionsListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this.installedPersonalitiesandOptionsListView, "installedPersonalitiesandOptionsListView");
			this.installedPersonalitiesandOptionsListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.installedPersonalitiesandOptionsListView.Name = "installedPersonalitiesandOptionsListView";
			this.installedPersonalitiesandOptionsListView.UseCompatibleStateImageBehavior = false;
			this.installedPersonalitiesandOptionsListView.View = System.Windows.Forms.View.Details;
			// 
			// installedPersonalitiesHeaderPanel
			// 
			this.installedPersonalitiesHeaderPanel.Controls.Add(this.installedPersonalitiesAndOptionsHeaderLabel);
			resources.ApplyResources(this.installedPersonalitiesHeaderPanel, "installedPersonalitiesHeaderPanel");
			this.installedPersonalitiesHeaderPanel.Name = "installedPersonalitiesHeaderPanel";
			// 
			// installedPersonalitiesAndOptionsHeaderLabel
			// 
			this.installedPersonalitiesAndOptionsHeaderLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(143)))), ((int)(((byte)(137)))));
			resources.ApplyResources(this.installedPersonalitiesAndOptionsHeaderLabel, "installedPersonalitiesAndOptionsHeaderLabel");
			this.installedPersonalitiesAndOptionsHeaderLabel.ForeColor = System.Drawing.Color.White;
			this.installedPersonalitiesAndOptionsHeaderLabel.Name = "installedPersonalitiesAndOptionsHeaderLabel";
			this.installedPersonalitiesAndOptionsHeaderLabel.Paint += new System.Windows.Forms.PaintEventHandler(this.installedPersonalitiesAndOptionsHeaderLabel_Paint);
			// 
			// productInformationListViewPanel
			// 
			this.productInformationListViewPanel.Controls.Add(this.productInformationListView);
			resources.ApplyResources(this.productInformationListViewPanel, "productInformationListViewPanel");
			this.productInformationListViewPanel.Name = "productInformationListViewPanel";
			// 
			// productInformationListView
			// 
			this.productInformationListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.productInformationListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.titleHeader,
            this.settingHeader});
			resources.ApplyResources(this.productInformationListView, "productInformationListView");
			this.productInformationListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.productInformationListView.MultiSelect = false;
			this.productInformationListView.Name = "productInformationListView";
			this.productInformationListView.UseCompatibleStateImageBehavior = false;
			this.productInformationListView.View = System.Windows.Forms.View.Details;
			resources.ApplyResources(this.titleHeader, "titleHeader");
			resources.ApplyResources(this.settingHeader, "settingHeader");
			// 
			// productInformationHeaderPanel
			// 
			this.productInformationHeaderPanel.Controls.Add(this.productInfoLabel);
			resources.ApplyResources(this.productInformationHeaderPanel, "productInformationHeaderPanel");
			this.productInformationHeaderPanel.Name = "productInformationHeaderPanel";
			// 
			// productInfoLabel
			// 
			this.productInfoLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(143)))), ((int)(((byte)(137)))));
			resources.ApplyResources(this.productInfoLabel, "productInfoLabel");
			this.productInfoLabel.ForeColor = System.Drawing.Color.White;
			this.productInfoLabel.Name = "productInfoLabel";
			this.productInfoLabel.Paint += new System.Windows.Forms.PaintEventHandler(this.productInfoLabel_Paint);
			// 
			// panel3
			// 
			this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			resources.ApplyResources(this.panel3, "panel3");
			this.panel3.Name = "panel3";
			// 
			// deviceConfigHeaderLabelPanel
			// 
			this.deviceConfigHeaderLabelPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			resources.ApplyResources(this.deviceConfigHeaderLabelPanel, "deviceConfigHeaderLabelPanel");
			this.deviceConfigHeaderLabelPanel.Name = "deviceConfigHeaderLabelPanel";
			// 
			// columnHeader13
			// 
			resources.ApplyResources(this.columnHeader13, "columnHeader13");
			// 
			// columnHeader14
			// 
			resources.ApplyResources(this.columnHeader14, "columnHeader14");
			// 
			// columnHeader1
			// 
			resources.ApplyResources(this.columnHeader1, "columnHeader1");
			// 
			// columnHeader2
			// 
			resources.ApplyResources(this.columnHeader2, "columnHeader2");
			// 
			// columnHeader11
			// 
			resources.ApplyResources(this.columnHeader11, "columnHeader11");
			// 
			// columnHeader12
			// 
			resources.ApplyResources(this.columnHeader12, "columnHeader12");
			// 
			// columnHeader9
			// 
			resources.ApplyResources(this.columnHeader9, "columnHeader9");
			// 
			// columnHeader10
			// 
			resources.ApplyResources(this.columnHeader10, "columnHeader10");
			// 
			// columnHeader7
			// 
			resources.ApplyResources(this.columnHeader7, "columnHeader7");
			// 
			// columnHeader8
			// 
			resources.ApplyResources(this.columnHeader8, "columnHeader8");
			// 
			// columnHeader5
			// 
			resources.ApplyResources(this.columnHeader5, "columnHeader5");
			// 
			// columnHeader6
			// 
			resources.ApplyResources(this.columnHeader6, "columnHeader6");
			// 
			// columnHeader3
			// 
			resources.ApplyResources(this.columnHeader3, "columnHeader3");
			// 
			// columnHeader4
			// 
			resources.ApplyResources(this.columnHeader4, "columnHeader4");
			// 
			// printDialog
			// 
			this.printDialog.Document = this.printForm;
			// 
			// printForm
			// 
			this.printForm.BodyContainer = this.mainPanel;
			// 
			// DeviceConfigControl
			// 
			resources.ApplyResources(this, "$this");
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.Controls.Add(this.mainPanel);
			this.Name = "DeviceConfigControl";
			this.mainPanel.ResumeLayout(false);
			this.faxSettingsListViewPanel.ResumeLayout(false);
			this.faxSettingsHeaderPanel.ResumeLayout(false);
			this.memoryCardSettingsPanel.ResumeLayout(false);
			this.memoryCardSettingsHeaderPanel.ResumeLayout(false);
			this.copySettingsListViewPanel.ResumeLayout(false);
			this.copySettingsHeaderPanel.ResumeLayout(false);
			this.printSettingsListViewPanel.ResumeLayout(false);
			this.printSettingsHeaderPanel.ResumeLayout(false);
			this.paperSettingsListViewPanel.ResumeLayout(false);
			this.paperSettingsHeaderPanel.ResumeLayout(false);
			this.pageCountsListViewPanel.ResumeLayout(false);
			this.pageCountsHeaderPanel.ResumeLayout(false);
			this.installedPersonalitiesandOptionsListViewPanel.ResumeLayout(false);
			this.installedPersonalitiesHeaderPanel.ResumeLayout(false);
			this.productInformationListViewPanel.ResumeLayout(false);
			this.productInformationHeaderPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		// METHODS /////////////////////////////////////////////////////////
		
		private void deviceConfigTitleLabel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			
		}

		/// <summary>
		/// The header label Paint handlers are attached in InitializeComponent. Each body is empty,
		/// so the labels paint with their default look.
		/// </summary>
		private void productInfoLabel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		
		}

		private void installedPersonalitiesAndOptionsHeaderLabel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
	
		}

		private void pageCountsHeaderLabel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		
		}

		private void printSettingsLabel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		
		}

		private void paperSettingsHeaderLabel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		
		}

		private void faxSettingsLabel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		
		}

		private void copySettingsLabel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		
		}
		
		/// <summary>
		/// Shows the print dialog and, on OK, prints mainPanel through printForm under a header
		/// built from the localized res_Device_Configuration text. Cancelling the dialog prints
		/// nothing.
		/// </summary>
		void PrintDeviceConfigControl()
		{
			// Requests the extended form of the print dialog.
			printDialog.UseEXDialog = true;
				
			if(printDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				// A new StandardPrintController, header and copy of the chosen printer settings
				// are set before every print, so each run uses the current dialog choices.
				printForm.PrintController = new System.Drawing.Printing.StandardPrintController();
				printForm.HeaderContainer = new Toolkit.AppTools.PrintHeader(_theDevice.GetString("res_Device_Configuration"));
				printForm.PrinterSettings = printDialog.PrinterSettings;
				
				try
				{
					// Print renders the BodyContainer, which is mainPanel, so only the sections
					// still inside mainPanel appear.
					printForm.Print();
				}
				catch(Exception e)
				{
					// Print failures are logged at level 3 and not passed on, so the caller
					// receives no error.
					DebugOutput.WriteLine("DeviceConfigControl.PrintDeviceConfigControl(): {0}", 3, e.Message);
				}
			}
		}
		
		/// <summary>
		/// Returns the localized label for a key, ending in the separator, and widens _columnWidth
		/// to fit it. A text that already ends in a colon after trimming is kept as it is, so it
		/// does not get a second separator. A null text is returned without being measured.
		/// </summary>
		private string getColumnString(string key)
		{
			string columnString = _theDevice.GetString(key);
			if(columnString != null)
			{
				// Trim means a trailing space after the colon does not hide it. For example, a
				// text ending in a colon and a space gets no separator added.
				if(!columnString.Trim().EndsWith(":"))
				{
					columnString = columnString + _colon;
				}
				
				// Adjust the size of the column width if necessary.
				SizeF maxSize = new SizeF(800f, 600f);
				// Measured with the product list's font inside an 800 by 600 layout box, so the
				// measured width never exceeds 800 and longer text wraps.
				SizeF size = _gr.MeasureString(columnString, productInformationListView.Font, maxSize);
				
				// Only raises the width. For example, a 240-pixel label moves a width of 200 up to
				// 240, and a later 180-pixel label leaves it at 240.
				if(size.Width > _columnWidth)
				{
					_columnWidth = size.Width;
				}
			}
				
			return columnString;
		}
		
		/// <summary>
		/// Measures the same way as getColumnString but adds no separator. It is used for the
		/// personality rows, which have no value column.
		/// </summary>
		private string getColumnStringWithoutColon(string key)
		{
			string columnString = _theDevice.GetString(key);
			
			// Adjust the size of the column width if necessary.
			SizeF maxSize = new SizeF(800f, 600f);
			// The text is measured even though no separator was added, so a long personality name
			// can still widen every label column.
			SizeF size = _gr.MeasureString(columnString, productInformationListView.Font, maxSize);
			
			if(size.Width > _columnWidth)
			{
				_columnWidth = size.Width;
			}
				
			return columnString;
		}
		
		/// <summary>
		/// Gives column 0 of every list view that has columns the widest measured label width,
		/// truncated to int; for example, 241.7 becomes 241. The copy, memory-card and fax lists
		/// are touched only when the tree reports that capability.
		/// </summary>
		private void adjustColumnWidths(StaticTree staticTree)
		{
			bool copyFunctionality = staticTree.CopyFunctionality;
			bool cardFunctionality = staticTree.PhotoCardFunctionality;
			bool faxFunctionality = staticTree.FaxFunctionality;
			
			// The Columns.Count checks skip lists that received no columns during this load.
			if(productInformationListView.Columns.Count > 0)
			{
				productInformationListView.Columns[0].Width = (int)_columnWidth;
			}
			
			if(installedPersonalitiesandOptionsListView.Columns.Count > 0)
			{
				installedPersonalitiesandOptionsListView.Columns[0].Width = (int)_columnWidth;
			}
			
			if(pageCountsListView.Columns.Count > 0)
			{
				pageCountsListView.Columns[0].Width = (int)_columnWidth;
			}
			
			if(paperSettingsListView.Columns.Count > 0)
			{
				paperSettingsListView.Columns[0].Width = (int)_columnWidth;
			}
			
			if(printSettingsListView.Columns.Count > 0)
			{
				printSettingsListView.Columns[0].Width = (int)_columnWidth;
			}
			
			// Same capability flags as the section methods use, so lists of hidden sections keep
			// their widths.
			if((copyFunctionality == true)&&(copySettingsListView.Columns.Count > 0))
			{
				copySettingsListView.Columns[0].Width = (int)_columnWidth;
			}
			
			if((cardFunctionality == true)&&(memoryCardSettingsListView.Columns.Count > 0))
			{
				memoryCardSettingsListView.Columns[0].Width = (int)_columnWidth;
			}
			
			if((faxFunctionality == true)&&(faxSettingsListView.Columns.Count > 0))
			{
				faxSettingsListView.Columns[0].Width = (int)_columnWidth;
			}
		}

		// INTERFACE METHODS /////////////////////////////////////////////////////////////
		public void PrintPage()
		{
			// IPrintablePage entry point that runs the dialog-driven print of mainPanel.
			PrintDeviceConfigControl();
		}
		
		public void RefreshSettings()
		{
			// Reloads every section from the device. Sections removed by an earlier load stay out
			// of mainPanel.
			InitializeControls();
			
			if(_error != null)
			{
				// _error holds a numeric code as a string. int.Parse turns it into the number that
				// ErrorManager shows and logs together with the device model.
				ErrorManager.ShowAndLogError(int.Parse(_error), _theDevice.Model);
			}
		}
		
		public string RetrieveError()
		{
			// IDeviceError accessor that returns the error code string from the most recent load,
			// or null. After a full load it reflects the PaperHandling fetch in
			// InitializePaperSettings.
			return _error;
		}	// End of RetrieveError()
	}
	
}
