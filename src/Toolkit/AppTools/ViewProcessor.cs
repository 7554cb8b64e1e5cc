using System;
using System.Xml;
using System.Reflection;
using System.Collections;
using System.Windows.Forms;
using Tools.XMLConfig;
using Toolkit.DeviceEnumeration;
using Toolkit.AppTools;
using Tools.Utilities;

namespace Toolkit.AppTools
{
	/// <summary>
	/// Builds the navigation tree for one device view from the device's layout file and creates
	/// page controls on demand.
	/// </summary>
	public class ViewProcessor
	{
		private Hashtable _pageList = null;
		private Hashtable _valueList = null;
		private Hashtable _startupModules;
		private StringFactory _sf;
		private string _viewName;
		private TreeNode _tree;
		private ClientDevice _device;

		public ViewProcessor(ClientDevice devClient, string viewName)
		{
			_viewName = viewName;
			_tree = new TreeNode(_viewName);
			_tree.Tag = (string)devClient.PortName;
			// The root node uses image 2; groups use image 0 and leaf pages image 5.
			_tree.ImageIndex = 2;
			_tree.SelectedImageIndex = 2;
			_device = devClient;
			_sf= (StringFactory)Preferences.GetValue("GlobalStrings");
			_startupModules = null;
		}

		/// <summary>
		/// Initializes the view.  The view is loaded from the structure file and initialized based on the model passed.
		/// </summary>
		/// <param name="model">The model to load first.</param>
		/// <returns>bool - status</returns>
		public bool InitializeView(string model)
		{
			XmlConfig myXml = null;
			bool bRet = true;
			// The layout file path comes from the device, so each device can use its own layout
			// file.
			string file = (string)_device["DeviceConfigUIFile"];
			myXml = new XmlConfig(file);
			_pageList = new Hashtable();
			_valueList = new Hashtable();
			_tree.Nodes.Clear();
			_tree.ImageIndex = 2;
			_tree.SelectedImageIndex = 2;

			// Pages must be loaded before navigation items, because tree nodes look their pages up
			// by name while being built.
			if (bRet)
				bRet = InitializePageList(myXml);

			if (bRet)
				bRet = InitializeNavigationItems(myXml, model);

			if (bRet)
			{
				// The value list is filled only after the page list and navigation tree both load;
				// any earlier failure leaves it empty.
				_valueList.Clear();
				bRet = AppUtilities.LoadHashFromInstance(_valueList, myXml, "ConfigurationList");
			}

			return bRet;
		}

		/// <summary>
		/// Loads the page list from the structure file into each page item.  Each page item controls a unique UI page that should be loaded when MakeControl() is called.
		/// </summary>
		/// <param name="instance">The XmlConfig object that handles access to the configuration file.</param>
		/// <returns>bool - status</returns>
		public bool InitializePageList(XmlConfig instance)
		{
			try
			{
				XmlNode pageListNode = instance.GetNode("PageList");

				if(pageListNode == null)
						return false;

				_pageList.Clear();

				for (int i = 0; i < pageListNode.ChildNodes.Count; i++)
				{
					XmlNode page = pageListNode.ChildNodes.Item(i);

					// Skips comments and whitespace nodes so that only elements become pages.
					if (page.GetType().ToString().Equals("System.Xml.XmlElement"))
					{
						// A page element without a name attribute throws here, and the catch below
						// then fails the whole page list.
						PageType p = new PageType(page.Attributes["name"].InnerText);
						if (p != null)
						{
							for (int j = 0; j < page.ChildNodes.Count; j++)
							{
								XmlNode pageChild = page.ChildNodes.Item(j);
								if (pageChild != null)
								{
									// Missing attributes become empty strings, which PageContent
									// reads as false flags and a zero timer interval.
									string lAssembly = pageChild.Attributes["assembly"] != null ? pageChild.Attributes["assembly"].InnerText : string.Empty;
									string lNeedDevice = pageChild.Attributes["needDevice"] != null ? pageChild.Attributes["needDevice"].InnerText : string.Empty;
									string lNeedStartupModules = pageChild.Attributes["needStartupModules"] != null ? pageChild.Attributes["needStartupModules"].InnerText : string.Empty;
									string lTimerInterval = pageChild.Attributes["timerInterval"] != null ? pageChild.Attributes["timerInterval"].InnerText : string.Empty;

									if (pageChild.Name.Equals("Content"))
									{
										p.Content = new PageContent(p.name, lAssembly, lNeedDevice, lNeedStartupModules, lTimerInterval, pageChild.InnerText);
									}
									else if(pageChild.InnerText.Equals("PasswordPage"))
									{
										p.PasswordPage = new PageContent(p.name, pageChild.Attributes["assembly"].InnerText, pageChild.InnerText);
									}
								}
							}

							// A second page with the same name makes Hashtable.Add throw, so the
							// whole list load returns false.
							_pageList.Add(p.name, p);
						}
					}
				}
			}
			catch(Exception e)
			{
				ErrorLog.WriteEvent("SollaZo_ErrorVer", "Exception Error", e.Message + ",\r\n\r\nStack trace:\r\n" + e.StackTrace);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Loads the navigation items from the structure file into the tree.  These are is the left navigation items.
		/// </summary>
		/// <param name="instance">The XmlConfig object that handles access to the configuration file.</param>
		/// <param name="model">The model to load.  If not found, false is returned to signify a model is not assigned.</param>
		/// <returns>bool - status</returns>
		public bool InitializeNavigationItems(XmlConfig instance, string model)
		{
			try
			{
				// The model name is put straight into the XPath expression, so a model containing
				// a single quote breaks the query.
				XmlNode viewListNode = instance.GetNode("ViewList[@modelName = '" + model + "']");

				if(viewListNode == null)
					return false;

				_tree.Nodes.Clear();

				for (int i = 0; i < viewListNode.ChildNodes.Count; i++)
				{
					XmlNode page = viewListNode.ChildNodes.Item(i);
					
					// An item with several children becomes a group whose own tag is the page of
					// its first child, so selecting the group shows that page.
					if(page.ChildNodes.Count > 1)
					{
                        TreeNode tBase = new TreeNode(_sf.GetString(page.Attributes["title"].InnerText));
						tBase.Tag = GetPage("DefaultPage");
						tBase.ImageIndex = 0;
						tBase.SelectedImageIndex = 0;

						for(int j = 0; j < page.ChildNodes.Count; j++)
						{
							XmlNode subItem = page.ChildNodes.Item(j);

                            TreeNode tChild = new TreeNode(_sf.GetString(subItem.Attributes["title"].InnerText));
							// A child without a Page element keeps the DefaultPage tag.
							tChild.Tag = GetPage("DefaultPage");
							tChild.ImageIndex = 5;
							tChild.SelectedImageIndex = 5;

							for(int k = 0; k < subItem.ChildNodes.Count; k++)
							{
								XmlNode subSubItem = subItem.ChildNodes.Item(k);
							
								if(subSubItem.LocalName.Equals("Page"))
								{
									tChild.Tag = GetPage( subSubItem.Attributes["name"].InnerText);
								}
							}

							if(j == 0)
							{
								tBase.Tag = tChild.Tag;
							}
				
							tBase.Nodes.Add(tChild);
						}
						_tree.Nodes.Add(tBase);
					}
					else if(page.ChildNodes.Count == 1)
					{
						XmlNode subItem = page.ChildNodes.Item(0);
						// Assumes the only child has at least one child node; otherwise LocalName
						// throws and the method returns false.
						XmlNode subSubItem = subItem.ChildNodes.Item(0);

						if(subSubItem.LocalName.Equals("Page"))
						{
						
                            TreeNode tBase = new TreeNode(_sf.GetString(subItem.Attributes["title"].InnerText));
							tBase.Tag = GetPage( subSubItem.Attributes["name"].InnerText);
							tBase.ImageIndex = 5;
							tBase.SelectedImageIndex = 5;
							_tree.Nodes.Add(tBase);

						}
						else
						{
							TreeNode tBase = new TreeNode(_sf.GetString(page.Attributes["title"].InnerText));
							tBase.Tag = GetPage("DefaultPage");
							tBase.ImageIndex = 0;
							tBase.SelectedImageIndex = 0;
							_tree.Nodes.Add(tBase);
						}
					}
				}
			}
			catch(Exception e)
			{
				ErrorLog.WriteEvent("SollaZo_ErrorVer", "Exception Error", e.Message + ",\r\n\r\nStack trace:\r\n" + e.StackTrace);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Gets the navigation tree. 
		/// </summary>
		public TreeNode NavigationItems
		{
			get
			{
				return _tree;
			}
		}

		/// <summary>
		/// A hash table of all the PageType items.
		/// </summary>
		public Hashtable PageList
		{
			get
			{
				return _pageList;
			}
		}
		public Hashtable StartupModules
		{
			set
			{
				_startupModules = value;
			}
		}

		public StringFactory StringFactory
		{
			get
			{
				return _sf;
			}
		
		}

		public Hashtable ValueList
		{
			get
			{
				return _valueList;
			}
		}

		/// <summary>
		/// Gets the name of the view contained in this object.
		/// </summary>
		public string ViewName
		{
			get
			{
				return _viewName;
			}
		}

		/// <summary>
		/// Gets the page object.  Pages store the details of what a UI page consists of. It also controls its behavior as well.
		/// </summary>
		/// <param name="PageName">
		/// A cref="System.String">PageName</param>
		/// <returns>
		/// A cref="PageType">PageType</returns>
		public PageType GetPage(string PageName)
		{
			// Returns null for an unknown name or when no page list has been loaded yet.
			try
			{
				if(_pageList != null)
				{
					if(_pageList.Contains(PageName))
					{
						return (PageType)_pageList[PageName];
					}
				}
			}
			catch
			{
			}
			return null;
		}

		/// <summary>
		/// Creates the page's control by loading its assembly and calling the constructor that
		/// matches the needDevice and needStartupModule flags. Returns null on any failure.
		/// </summary>
		public object GetPageObject(string PageName)
		{
			try
			{
				if(_pageList != null)
				{
					if(_pageList.Contains(PageName))
					{
						PageType p = (PageType)_pageList[PageName];

						if (p != null)
						{
							Assembly appAssembly = Assembly.Load(p.Content.assembly);
							Type classType = appAssembly.GetType(p.Content.Value);

							if (classType == null)
							{
								ErrorLog.WriteEvent("FrameworkUI_ErrorVer", "View Processor Class Type Error", "GetPageObject error: Could not obtain class type");
							}
							else
							{
								Object o = null;

								try
								{
									object[] constructorArgs;
									// default setting has only the ClientDevice as an argument

									if (p.Content.needDevice && p.Content.needStartupModule)
									{
										constructorArgs = new Object[]{_device, _startupModules};
										o = Activator.CreateInstance(classType, constructorArgs);
									}
									else if (p.Content.needDevice)
									{
										constructorArgs = new Object[]{_device};
										o = Activator.CreateInstance(classType, constructorArgs);
									}
									else if (p.Content.needStartupModule)
									{
										// Startup modules stay null unless StartupModules was set
										// before this call.
										constructorArgs = new Object[]{_startupModules};
										o = Activator.CreateInstance(classType, constructorArgs);
									}
									else
									{
										// default, send in the device
										constructorArgs = new Object[]{_device};
										o = Activator.CreateInstance(classType, constructorArgs);
									}
								}
								catch(System.Exception ex)
								{
									ErrorLog.WriteEvent("FrameworkUI_ErrorVer", "View Processor No Instance Error", "GetPageObject error: " + ex.Message);
								}
							
								return o;
							}
						}
					}
				}
			}
			catch
			{
			}
			return null;
		}
		
		/// <summary>
		/// Checks whether the requested page may be shown.
		/// </summary>
		/// <param name="page">An instance of the requested UI page.</param>
		/// <returns>Always true.</returns>
		public bool CheckPassword(PageType page)
		{
			return true;
		}
	}
}
