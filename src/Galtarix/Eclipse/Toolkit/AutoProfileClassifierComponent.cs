/*
 * Classifies scanned sheets as a three-stage sequence: a sender, then a Pipe built with
 * ToolkitManager.VrsProcessorCount, then a receiver, all sharing one VRS object. The sender and
 * the receiver apply the same test: the sheet is non-null, is not pass-through, and its first page
 * is in the Classify state. Qualifying sheets are sent to the VRS on the way in. On the way out,
 * their response is read, each page's settings are rebuilt from its class, the state is reset to
 * Default, and the scanner page count is lowered once per blank page. Every sheet, qualifying or
 * not and including null, is put on the stage's output.
 */
using System;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Workflows;

namespace Galtarix.Eclipse.Toolkit
{
    public class AutoProfileClassifierComponent : InputOutputSequence
    {
        public AutoProfileClassifierComponent(VRS vrs)
        {
            // Servers are started before any stage is added, so they are running when the first
            // sheet reaches the sender.
            vrs.StartServers();
            Add(new VrsSender(vrs));
            Add(new Pipe(ToolkitManager.VrsProcessorCount));
            Add(new VrsReceiver(vrs));
        }

        private class VrsSender : InputOutput
        {
            private VRS m_vrs;

            public VrsSender(VRS vrs)
            {
                m_vrs = vrs;
                Input.Delegate = new InputDelegate(SendToVrs);
            }

            /// <summary>
            /// A non-Sheet input makes the cast throw InvalidCastException. Only the first page's
            /// state decides for the whole sheet, so the sheet needs at least one page.
            /// </summary>
            private void SendToVrs(object obj)
            {
                Pages.Sheet sheet = (Pages.Sheet)obj;
                if ((sheet != null) &&
                    (!sheet.IsPassThrough) &&
                    (Pages.Page.AutoProfileState.Classify == sheet.Pages[0].AutoProfileStateOf))
                {
                    m_vrs.SendSheet(sheet);
                }
                // Forwarding is unconditional, so skipped sheets and null still travel down the
                // sequence.
                Output.Put(sheet);
            }
        }

        private class VrsReceiver : InputOutput
        {
            private VRS m_vrs;
            private VrsClassify m_vrsClassify;

            public VrsReceiver(VRS vrs)
            {
                m_vrs = vrs;
                m_vrsClassify = new VrsClassify();
                Input.Delegate = new InputDelegate(ReceiveFromVrs);
            }

            private void ReceiveFromVrs(object obj)
            {
                Pages.Sheet sheet = (Pages.Sheet)obj;
                if ((sheet != null) &&
                    (!sheet.IsPassThrough) &&
                    (Pages.Page.AutoProfileState.Classify == sheet.Pages[0].AutoProfileStateOf))
                {
                    // The response is read before AutoProfileRestoreSettings, which then reads
                    // each page's ClassifierClassName.
                    m_vrs.ReceiveResponse(sheet);
                    AutoProfileRestoreSettings(sheet);

                    // Each blank page lowers the count by one. For example, a four-page sheet with
                    // two blank pages calls IncrementPageCount(-1) twice.
                    foreach (Pages.Page page in sheet.Pages)
                    {
                        if (page.IsBlank)
                        {
                            if (ScannerSource.CurrentScanner != null)
                            {
                                // Decrement the page count for the number of blank pages we just found.
                                ScannerSource.CurrentScanner.IncrementPageCount(-1);
                            }
                        }
                    }
                }
                Output.Put(sheet);
            }

            /// <summary>
            /// The "!recognized" class puts OriginalVrsCmdSettings back on the page. Any other
            /// class is mapped to a profile name by VrsClassify, and that profile is loaded into a
            /// clone of the original settings. Every page then leaves the Classify state, so a
            /// later run of this stage's test no longer matches the sheet.
            /// </summary>
            private void AutoProfileRestoreSettings(Pages.Sheet sheet)
            {
                 foreach (Pages.Page page in sheet.Pages)
                {
                    // String.Compare treats a null class name as unequal, so a null name takes the
                    // profile branch.
                    if (String.Compare(page.ClassifierClassName, "!recognized") == 0)
                    {
                        page.VrsCmdSettings = page.OriginalVrsCmdSettings;
                    }
                    else
                    {
                        string className = page.ClassifierClassName;
                        string profileName = m_vrsClassify.ProfileFileNameFromClass(className);

                        // The profile is loaded into the object returned by Clone(), not into
                        // OriginalVrsCmdSettings itself.
                        VrsCmdSettings settings = page.OriginalVrsCmdSettings.Clone();
                        settings.LoadCpsProfile(profileName);
                        page.VrsCmdSettings = settings;
                    }
                    page.AutoProfileStateOf = Pages.Page.AutoProfileState.Default;
                }
            }
        }
    }
}
