using System;
using System.Windows.Forms;
using Toolkit.AppTools;
using Toolkit.DeviceEnumeration;
using Toolkit.ErrorHandling;
using Toolkit.FrameworkTools;

namespace Toolkit.TeldeDex
{
    /// <summary>
    /// The print modes form that Ctrl+Alt+Shift and a device click open: the device's
    /// PrintModesControl in a dialog of its own. A device that cannot be read is reported
    /// through the error manager when the form opens.
    /// </summary>
    public class PrintModesHiddenForm : RTLForm
    {
        private ClientDevice _device;
        private PrintModesControl _printModesControl;

        public PrintModesHiddenForm(ClientDevice device)
        {
            _device = device;
            _printModesControl = new PrintModesControl(device);
            ClientSize = _printModesControl.Size;
            _printModesControl.Dock = DockStyle.Fill;
            Controls.Add(_printModesControl);

            ViewProcessor proc = (ViewProcessor)device["ViewProcessor"];
            Text = proc.StringFactory.GetString("res_Print_Modes") + " - " + device.FriendlyName;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            MinimizeBox = false;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            string error = _printModesControl.RetrieveError();
            if (error != null)
            {
                ErrorManager.ShowAndLogError(int.Parse(error), _device.Model);
            }
        }
    }
}
