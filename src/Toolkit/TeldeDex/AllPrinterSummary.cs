using System;
using System.Collections;
using System.Windows.Forms;

using Toolkit.AppTools;
using Toolkit.DeviceEnumeration;

namespace Toolkit.TeldeDex
{
    /// <summary>
    /// The page of the tree's root node: one row per known device with its name, model, port and
    /// whether it answers. A double click selects the device in the tree.
    /// </summary>
    public class AllPrinterSummary : UserControl
    {
        private DeviceListControl _deviceListControl;
        private ListView _listView;

        public AllPrinterSummary(DeviceListControl deviceListControl, ImageList imageList, DeviceEnumList devEnumList)
        {
            _deviceListControl = deviceListControl;
            StringFactory sf = (StringFactory)Preferences.GetValue("GlobalStrings");
            _listView = new ListView();
            _listView.View = View.Details;
            _listView.FullRowSelect = true;
            _listView.SmallImageList = imageList;
            _listView.Dock = DockStyle.Fill;
            _listView.Columns.Add(sf.GetString("res_Name"), 220, HorizontalAlignment.Left);
            _listView.Columns.Add(sf.GetString("res_Product_Name"), 160, HorizontalAlignment.Left);
            _listView.Columns.Add(sf.GetString("res_port"), 120, HorizontalAlignment.Left);
            _listView.Columns.Add(sf.GetString("res_Status"), 140, HorizontalAlignment.Left);
            _listView.DoubleClick += new EventHandler(ListView_DoubleClick);
            Controls.Add(_listView);

            foreach (DictionaryEntry entry in devEnumList[false])
            {
                ClientDevice device = (ClientDevice)entry.Value;
                bool connected = device.HasDeviceEstablishedConnection;
                ListViewItem item = new ListViewItem(new string[] {
                    device.FriendlyName, device.Model, device.PortName,
                    sf.GetString(connected ? "res_status_connected" : "res_status_not_connected") });
                item.ImageIndex = connected ? 1 : 17;
                item.Tag = device;
                _listView.Items.Add(item);
            }
        }

        private void ListView_DoubleClick(object sender, EventArgs e)
        {
            if (_listView.SelectedItems.Count == 1 && _deviceListControl != null)
            {
                ClientDevice device = (ClientDevice)_listView.SelectedItems[0].Tag;
                TreeNode deviceNode = ((ViewProcessor)device["ViewProcessor"]).NavigationItems;
                if (deviceNode != null)
                {
                    _deviceListControl.SetListTreeItemSelected(deviceNode);
                }
            }
        }
    }
}
