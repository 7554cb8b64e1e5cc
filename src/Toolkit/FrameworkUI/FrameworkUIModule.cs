using System.Collections;
using System.Windows.Forms;

using Toolkit.AppTools;

namespace Toolkit.FrameworkUI
{
    /// <summary>
    /// The window module of startupmodules.xml: creates the frame window with its dependency
    /// table (which must hold "Enumeration") and runs it until it is closed.
    /// </summary>
    public class FrameworkUIModule : IStartupModule
    {
        private FrameworkUIForm _form;

        public void InitializeModule(Hashtable modules)
        {
            _form = new FrameworkUIForm(modules);
            Application.Run(_form);
        }

        public bool ModuleDisposed
        {
            get { return _form == null || _form.ModuleDisposed; }
        }

        public void ShutDown()
        {
            if (_form != null && !_form.IsDisposed)
            {
                _form.Close();
            }
        }
    }
}
