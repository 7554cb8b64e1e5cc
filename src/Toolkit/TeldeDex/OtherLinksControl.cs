using System;
using System.Drawing;
using System.Windows.Forms;

using Toolkit.AppTools;
using Toolkit.DeviceEnumeration;
using Toolkit.FrameworkUI;

namespace Toolkit.TeldeDex
{
    /// <summary>
    /// The links panel of the frame: support, supplies and registration links of the current
    /// device (from HubLinkGenerator and the device map), opened in the browser on a click.
    /// Without a device the links are disabled.
    /// </summary>
    public class OtherLinksControl : UserControl
    {
        private ImageList _imgList;
        private Label _title;
        private LinkLabel _supportLink;
        private LinkLabel _suppliesLink;
        private LinkLabel _registerLink;

        public OtherLinksControl(ImageList imageList)
        {
            _imgList = imageList;
            StringFactory sf = (StringFactory)Preferences.GetValue("GlobalStrings");
            BackColor = Color.White;
            _title = new Label();
            _title.Text = sf.GetString("res_other_links");
            _title.Font = new Font(Font, FontStyle.Bold);
            _title.Dock = DockStyle.Top;
            _registerLink = NewLink(sf.GetString("res_link_register"));
            _suppliesLink = NewLink(sf.GetString("res_link_supplies"));
            _supportLink = NewLink(sf.GetString("res_link_support"));
            Controls.Add(_title);
            setCurrentDevice(null);
        }

        private LinkLabel NewLink(string text)
        {
            LinkLabel link = new LinkLabel();
            link.Text = text;
            link.Dock = DockStyle.Top;
            link.LinkClicked += new LinkLabelLinkClickedEventHandler(Link_LinkClicked);
            Controls.Add(link);
            return link;
        }

        /// <summary>Points the links at the device, or disables them for null.</summary>
        public void setCurrentDevice(ClientDevice device)
        {
            HubLinkGenerator hub = new HubLinkGenerator(device);
            SetLink(_supportLink, hub.getHubLink());
            SetLink(_suppliesLink, hub.getJumpLink());
            SetLink(_registerLink, device == null ? null : (string)device["defaultRegisterURL"]);
        }

        private static void SetLink(LinkLabel link, string url)
        {
            link.Tag = url;
            link.Enabled = url != null;
        }

        private void Link_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string url = ((LinkLabel)sender).Tag as string;
            if (url != null)
            {
                AppUtilities.ExecuteURL(url);
            }
        }
    }
}
