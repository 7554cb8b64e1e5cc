/*
 * Keeps the set of installed printers whose driver is listed in the products directory's driver
 * map, as ClientDevice objects built from a Windows Management Instrumentation query of
 * Win32_Printer. Two tables share that state: _printerList, keyed by printer name, holds every
 * accepted device, and _deviceList, keyed by port name, holds one device per port, the first one
 * added for it. CreateDeviceList fills both on construction and again in InitializeModule, where
 * printers already known are skipped. InitializeModule then hands RefreshDeviceList to a polling
 * DeviceEnumeration, which calls it to add new printers and drop vanished ones. ShutDown disposes
 * that poller and marks the module disposed.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Management;

using Tools.Enumeration;
using Tools.Utilities;

using Toolkit.FrameworkUI;
using Toolkit.AppTools;

namespace Toolkit.DeviceEnumeration
{
	public class DeviceEnumList : IStartupModule
	{
		/// <summary>
		/// Every accepted device, keyed by printer name; this table decides whether a printer is
		/// already known.
		/// </summary>
		private Hashtable _printerList;
		/// <summary>
		/// One device per port name; when two printers share a port only the first added is here,
		/// while both stay in _printerList.
		/// </summary>
		private Hashtable _deviceList;
		private bool _moduleDisposed;

		private short _enumPollingRate;
		public Tools.Enumeration.DeviceEnumeration EnumerationHandler = null;

		public DeviceEnumList()
		{
			_printerList = new Hashtable();
			_deviceList = new Hashtable();
			_moduleDisposed = false;

			CreateDeviceList();
		}

		#region IStartupModule Members

		public virtual void InitializeModule(Hashtable modules)
		{
			// enumerate the devices from here...
			CreateDeviceList();
			// The poller is created with the rate held now, which is zero if it was never set;
			// later changes reach it through the EnumPollingRate setter.
			EnumerationHandler = new Tools.Enumeration.DeviceEnumeration(RefreshDeviceList, _enumPollingRate);
		}

		/// <summary>
		/// Seconds between two checks of the printer list; EnumerationHandler raises EnumOccurred
		/// when a check finds it changed.
		/// </summary>
		public short EnumPollingRate
		{
			get { return _enumPollingRate; }
			set
			{
				_enumPollingRate = value;
				if (EnumerationHandler != null)
				{
					EnumerationHandler.PollingSeconds = value;
				}
			}
		}

		public virtual bool ModuleDisposed
		{
			get { return _moduleDisposed; }
		}

		public virtual void ShutDown()
		{
			// The disposed flag is set even when InitializeModule never ran and no poller exists.
			if (EnumerationHandler != null)
			{
				EnumerationHandler.Dispose();
			}
			_moduleDisposed = true;
		}

		#endregion

		public ClientDevice this[string devRef]
		{
			get { return (ClientDevice)_deviceList[devRef]; }
		}

		/// <summary>
		/// Walks the Hashtable in its enumeration order, which follows hashing, not insertion, so
		/// an index names no fixed device across changes; an index below zero or past the end gives
		/// null.
		/// </summary>
		public ClientDevice this[int devIndex]
		{
			get 
			{ 
				int count = 0;
				foreach(DictionaryEntry entry in _deviceList)
				{
					if (count == devIndex)
					{
						ClientDevice d = (ClientDevice)entry.Value;
						return d;
					}
					count++;
				}
				return null;
			}
		}

		/// <summary>
		/// Optionally rescans first, then returns the port-keyed table itself, not a copy, so
		/// callers see and can alter the live list.
		/// </summary>
		public Hashtable this[bool refresh]
		{
			get
			{
				if (refresh)
				{
					RefreshDeviceList();
				}
				return _deviceList;
			}
		}			

		#region Add and Remove Items From The List

		/// <summary>
		/// Returns false when the printer name is already known; otherwise builds the device,
		/// attaches a ViewProcessor labelled with name and port, e.g. "Office (USB001)", and
		/// records it by name. It becomes the port's entry only if that port has none yet.
		/// </summary>
		public bool AddClientDevice(string productDir, DeviceInfo devInfo)
		{
			// Only add to our list if we don't have
			// the key already
			if (!this._printerList.ContainsKey(devInfo.PrinterName))
			{
				ClientDevice toolDevice = new ClientDevice(productDir, devInfo);
				if (toolDevice != null)
				{
					string viewString = devInfo.PrinterName + " (" + devInfo.PortName + ")";
					ViewProcessor viewProcessor = new ViewProcessor(toolDevice, viewString);
					toolDevice.Add("ViewProcessor", viewProcessor);
					_printerList.Add(devInfo.PrinterName, toolDevice);

					// Check port name
					if (!this._deviceList.ContainsKey(devInfo.PortName))
						_deviceList.Add(devInfo.PortName, toolDevice);

					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Drops the device by printer name and, if it was the port's entry, promotes the first
		/// other remaining printer on the same port: removing A when A and B share USB001 leaves B
		/// as USB001's entry. An unknown name yields null, which matches only a port with no entry.
		/// </summary>
		public void RemoveClientDevice(DeviceInfo devInfo)
		{
			ClientDevice removed = (ClientDevice)_printerList[devInfo.PrinterName];
			_printerList.Remove(devInfo.PrinterName);
			if (object.ReferenceEquals(_deviceList[devInfo.PortName], removed))
			{
				_deviceList.Remove(devInfo.PortName);
				foreach (DictionaryEntry entry in _printerList)
				{
					ClientDevice other = (ClientDevice)entry.Value;
					if (other != null && other.deviceInfo.PortName == devInfo.PortName)
					{
						_deviceList.Add(devInfo.PortName, other);
						break;
					}
				}
			}
		}

		#endregion

		#region Create and Refresh Device List

		public void CreateDeviceList()
		{
			// Only printers whose driver appears in this map are taken; the map also supplies the
			// model and the product folder for each.
			string productsDir = (string)Preferences.GetValue("ProductsDirectory");
			DriverListMap driverListMapObj = new DriverListMap(productsDir);

			using (ManagementObjectSearcher moSearch = new ManagementObjectSearcher("select * from Win32_Printer"))
			{
				try
				{
					foreach (ManagementObject managementObj in moSearch.Get())
					{
						PropertyDataCollection prop = managementObj.Properties;
						string printerName = prop["Name"].Value.ToString();
						string driverName = prop["DriverName"].Value.ToString();
						string portName = prop["PortName"].Value.ToString();

						if (driverListMapObj.Contains(driverName))
						{
							string model = (string)driverListMapObj[driverName];
							DeviceInfo devInfo = new DeviceInfo(model, driverName, printerName, portName);
							if (devInfo != null)
							{
								AddClientDevice(driverListMapObj.GetProductDir(driverName), devInfo);
							}
						}

						// Destroy the managementObj
						managementObj.Dispose();
					}
				}
				catch (Exception e)
				{
					object [] args = { e.Message };
					DebugOutput.WriteLine("Failed to enumerate printer devices: {0}", 5, args);
				}
				finally
				{
					moSearch.Dispose();
				}
			}
		}

		/// <summary>
		/// Rescans and returns true if any printer was added or removed. New matching printers are
		/// added as the scan meets them and every matching name seen is noted in tempHash;
		/// afterwards each listed printer not noted is removed.
		/// </summary>
		public bool RefreshDeviceList()
		{
			string productsDir = (string)Preferences.GetValue("ProductsDirectory");
			DriverListMap driverListMapObj = new DriverListMap(productsDir);

			Hashtable tempHash = new Hashtable();
			bool changed = false;

			using (ManagementObjectSearcher moSearch = new ManagementObjectSearcher("select * from Win32_Printer"))
			{
				try
				{
					foreach (ManagementObject managementObj in moSearch.Get())
					{
						PropertyDataCollection prop = managementObj.Properties;
						string printerName = prop["Name"].Value.ToString();
						string driverName = prop["DriverName"].Value.ToString();
						string portName = prop["PortName"].Value.ToString();

						if (driverListMapObj.Contains(driverName))
						{
							// Add to temporary hash.
							if (!this._printerList.Contains(printerName))
							{
								string model = (string)driverListMapObj[driverName];
								DeviceInfo devInfo = new DeviceInfo(model, driverName, printerName, portName);
								if (devInfo != null)
								{
									AddClientDevice(driverListMapObj.GetProductDir(driverName), devInfo);
									changed = true;
								}
							}

							tempHash.Add(printerName, driverName);
						}

						// destroy the managementObj
						managementObj.Dispose();
					}
				}
				catch (Exception e)
				{
					object [] args = { e.Message };
					DebugOutput.WriteLine("Failed to enumerate printer devices: {0}", 5, args);
				}
				finally
				{
					moSearch.Dispose();
				}
			}

			// The pass runs over a copy because RemoveClientDevice changes _printerList during the
			// loop.
			Hashtable safeTable = new Hashtable(this._printerList);

			// See if something have been remove
			foreach (DictionaryEntry printerEntry in safeTable)
			{
				ClientDevice clientObj = (ClientDevice)printerEntry.Value;

				if (clientObj != null)
				{
					// Check printer name.
					if (!tempHash.Contains(clientObj.deviceInfo.PrinterName))
					{
						this.RemoveClientDevice(clientObj.deviceInfo);
						changed = true;
					}
				}
			}

			return changed;
		}

		#endregion
	}
}
