/*
 * Clicks a Button from code through the UI Automation Invoke pattern, so Click and any bound
 * command run as they would for a user click. Disabled buttons are skipped.
 */
#region Using Directives

using System.Windows.Controls;
using System.Windows.Automation.Provider;
using System.Windows.Automation.Peers;

#endregion

namespace Pritebex.Toolkit
{
    public static class ButtonExtension
    {
        /// <summary>
        /// Performs a simulated click on this System.Windows.Controls.Button.
        /// </summary>
        /// <param name="button">The button control.</param>
        public static void PerformClick(this Button button)
        {
            // The guard matters because invoking a disabled element through its automation peer
            // throws ElementNotEnabledException.
            if (button.IsEnabled)
            {
                var peer = new ButtonAutomationPeer(button);
                var invoker = peer.GetPattern(PatternInterface.Invoke) as IInvokeProvider;
                invoker.Invoke();
            }
        }
    }
}
