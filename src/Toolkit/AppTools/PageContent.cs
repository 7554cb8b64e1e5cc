/*
 * Holds one UI page's settings, built from string values read from the page list. Lowercase "true"
 * turns on the device and startup-module flags, and timer text is parsed to an int. ViewProcessor
 * creates these with the six-argument constructor. GetPageObject then loads the class named by
 * Value from the assembly and picks constructor arguments by the two flags.
 */
using System;

namespace Toolkit.AppTools
{
	public class PageContent
	{
		public string		pageName;
		public string		assembly;
		public bool			needDevice;
		public bool			needStartupModule;
		public int			timerInterval;
		/// <summary>
		/// Holds the inner text of the page element. GetPageObject treats it as a full type name
		/// inside the assembly.
		/// </summary>
		public string		Value;

		public PageContent() 
		{
			pageName = null;
			assembly = null;
			needDevice = false;
			needStartupModule = false;
			timerInterval = 0;
			Value = null;
		}

		/// <summary>
		/// The shorter constructors leave any field they don't set at its default of null, false or
		/// 0.
		/// </summary>
		public PageContent(string name )
		{
			pageName = name;
		}

		public PageContent(string name, string pageValue)
		{
			pageName = name;
			Value = pageValue;
		}

		public PageContent(string name, string pageAssembly, string pageValue)
		{
			pageName = name;
			assembly = pageAssembly;
			Value = pageValue;
		}

		public PageContent(string name, string pageAssembly, string pageNeedDevice, string pageNeedStartupModules, string pageValue)
		{
			pageName = name;
			assembly = pageAssembly;
			// Only the exact lowercase string "true" sets a flag. "True", an empty string or null
			// leave it false.
			if (pageNeedDevice != null && pageNeedDevice.Equals("true"))
			{
				needDevice = true;
			}
			if (pageNeedStartupModules != null && pageNeedStartupModules.Equals("true"))
			{
				needStartupModule = true;
			}
			Value = pageValue;
		}

		public PageContent(string name, string pageAssembly, string pageNeedDevice, string pageNeedStartupModules, string pageTimerInterval, string pageValue)
		{
			pageName = name;
			assembly = pageAssembly;
			if (pageNeedDevice != null && pageNeedDevice.Equals("true"))
			{
				needDevice = true;
			}
			if (pageNeedStartupModules != null && pageNeedStartupModules.Equals("true"))
			{
				needStartupModule = true;
			}
			// Any text that won't convert falls back to 0, because Convert.ToInt32 throws and the
			// catch handles it. For example, "500" gives 500, while "abc", an empty string or a
			// value too large for Int32 give 0.
			if (pageTimerInterval != null)
			{
				try
				{
					timerInterval = Convert.ToInt32(pageTimerInterval);
				}
				catch(Exception)
				{
					timerInterval = 0;
				}
			}
			Value = pageValue;
		}
	}
}
