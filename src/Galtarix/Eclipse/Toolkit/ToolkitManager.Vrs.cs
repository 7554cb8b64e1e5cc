namespace Galtarix.Eclipse.Toolkit
{
    public partial class ToolkitManager
    {
        /// <summary>
        /// The host auto-resolve dialog of a dialog manager.
        /// </summary>
        public static System.Windows.Forms.Form CreateVrsAutoResolveDialog(VrsAutoResolveDialogManager manager)
        {
            return new VrsAutoResolveDialog(manager);
        }
    }
}
