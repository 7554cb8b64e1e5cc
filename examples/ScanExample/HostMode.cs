// The example inside the capture host (ToolkitManager.CondorMode), with the host's stand-in
// settings objects: an error trap opens the host auto-resolve dialog and the operator's choice
// goes back to the host; VRS profiles are saved, listed, loaded and deleted; auto-profiling is
// set, trained on sample pages, classifies the scanned pages, and is cleared.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Galtarix.CondorCentral;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Pages;
using Galtarix.Eclipse.Toolkit.Workflows;
using Galtarix.TrapSettings;
using HostID = Galtarix.CondorCentral.eCondor_SettingID;
using TrapID = Galtarix.TrapSettings.eCondor_SettingID;
using Timer = System.Windows.Forms.Timer;

namespace ScanExample
{
    /// <summary>
    /// Runs the example with the toolkit in host mode, first through the host's dialog, then its
    /// profiles, then auto-profiling.
    /// </summary>
    internal static class HostMode
    {
        /// <summary>
        /// Host mode and its settings object are switched off in the finally block, even when one
        /// of the checks throws.
        /// </summary>
        public static bool Run(List<Sheet> sheets, string work)
        {
            CondorAllClass host = new CondorAllClass(Path.Combine(work, "host-profiles"));
            ToolkitManager.CondorMode = true;
            ToolkitManager.CondorSettings = host;
            try
            {
                // A single & runs all three checks even after one fails; the result is true only
                // if every one passed.
                return AutoResolve(host) & Profiles(host) & AutoProfile(sheets, work);
            }
            finally
            {
                ToolkitManager.CondorMode = false;
                ToolkitManager.CondorSettings = null;
            }
        }

        private static bool AutoResolve(CondorAllClass host)
        {
            VrsAutoResolveDialogManager dialogs = new VrsAutoResolveDialogManager(host);
            ErrorTrap trap = new ErrorTrapList().GetItem(TrapID.CONDOR_SID_Error_JamDuringFeed);
            using (Form owner = new Form())
            using (Timer operatorChoice = new Timer { Interval = 300 })
            {
                // The timer plays the operator. It stops itself on its first tick so that Retry is
                // pushed once. It ticks through this thread's message loop, and it is started
                // before AutoResolve, so the push can arrive while the dialog is waiting.
                operatorChoice.Tick += delegate
                {
                    operatorChoice.Stop();
                    Console.WriteLine("Host dialog \"{0}\": {1} / {2}; the operator chooses {3}.", dialogs.Form.Text,
                        dialogs.ErrorNameLabel.Value, dialogs.MessageLabel.Value, dialogs.RetryButton.Name);
                    dialogs.RetryButton.Push();
                };
                // The owner window is shown so that the dialog has a visible parent.
                owner.Show();
                operatorChoice.Start();
                dialogs.AutoResolve(trap, owner);
                // The dialog form is disposed here; the owner and the timer are disposed by their
                // using blocks.
                dialogs.Form.Dispose();
            }
            // The operator's choice is read back from the host's setting, and the check passes
            // only when it is Retry.
            eCondor_DialogReturn choice = (eCondor_DialogReturn)host.GetSetting(HostID.eCondor_SettingID_Condor_AutoResolveDialogClosed, 0, 0);
            Console.WriteLine("  returned to the host: {0}", choice);
            return choice == eCondor_DialogReturn.Condor_DialogReturn_Retry;
        }

        private static bool Profiles(CondorAllClass host)
        {
            VrsProfileList profiles = new VrsProfileList(host);
            // The setting is addressed by its number, cast to the host's setting ID type.
            HostID brightness = (HostID)65555;
            // SetSetting takes its value as a ref object, so the value is held in a boxed variable
            // and reassigned before each call.
            object value = 1;
            host.SetSetting(brightness, ref value, 0, 0);
            profiles.SaveAs("Invoices");
            profiles.SaveAs("Letters");
            Console.WriteLine("Profiles: {0}; active {1}", string.Join(", ", profiles.Profiles), profiles.Profiles[profiles.ActiveIndex]);
            profiles.LoadProfile(0);
            value = 0;
            host.SetSetting(brightness, ref value, 0, 0);
            profiles.Save();
            profiles.LoadProfile(profiles.FindProfile("Invoices"));
            Console.WriteLine("  loaded Invoices: auto brightness {0}", host.GetSetting(brightness, 0, 0));
            profiles.Delete(profiles.FindProfile("Letters"));
            Console.WriteLine("  Letters deleted: {0}", string.Join(", ", profiles.Profiles));
            // Passes only with two profiles left after Letters is deleted and the setting read
            // back as 1; the cast expects GetSetting to return a boxed int.
            return profiles.Profiles.Count == 2 && (int)host.GetSetting(brightness, 0, 0) == 1;
        }

        private static bool AutoProfile(List<Sheet> sheets, string work)
        {
            AutoProfileConfig config = new AutoProfileConfig();
            config.load();
            config.AutoProfileEnable = true;
            config.TrainEnable = true;
            // Saving and then loading again means the flags printed next are the ones that were
            // stored.
            config.save();
            config.load();
            Console.WriteLine("Auto-profiling: enabled {0}, training {1}", config.AutoProfileEnable, config.TrainEnable);

            // One class of coloured pages and one of plain ones, each with a profile.
            Sample(config, "Coloured", Color.LightBlue, "AutoBrightnessEnable=1");
            // Each sample writes one bitmap into its own class folder under TrainRootFolder and
            // one profile line to a .cps file in ProjectFolder; retrain reads them from there.
            Sample(config, "Plain", Color.White, "AutoBrightnessEnable=0");
            config.retrain();
            Console.WriteLine("  retrained: {0}", string.Join("; ", File.ReadAllLines(Path.Combine(config.ProjectFolder, "classifier.dat"))));

            Queue<object> queue = new Queue<object>();
            foreach (Sheet sheet in sheets)
            {
                foreach (Page page in sheet.Pages)
                {
                    // Every page is marked for classification, and its current settings are cloned
                    // before the workflow runs.
                    page.AutoProfileStateOf = Page.AutoProfileState.Classify;
                    page.OriginalVrsCmdSettings = page.VrsCmdSettings.Clone();
                }
                queue.Enqueue(sheet);
            }
            // The trailing null is the last item the supplier hands out; Queue.Dequeue would throw
            // InvalidOperationException if called again after it.
            queue.Enqueue(null);
            SourceComponent source = new SourceComponent();
            source.Supplier.Delegate = queue.Dequeue;
            Workflow workflow = new Workflow(source, new InputSequence(new AutoProfileClassifierComponent(VRS.Instance), new ObjectQueue(100)));
            workflow.Start();
            // Blocks until the workflow has stopped, so the classifier results printed below are
            // complete.
            workflow.Wait(ActivityState.Stopped);
            foreach (Sheet sheet in sheets)
            {
                // Only the first page of each sheet is printed.
                Page page = sheet.Pages[0];
                Console.WriteLine("  {0}: class {1} (score {2}), auto brightness {3}", Path.GetFileName(page.MasterImage.Filename),
                    page.ClassifierClassName, page.ClassifierScore, page.VrsCmdSettings.AutoBrightness);
            }

            config.removeAllData();
            // Counts as cleared only when no class folder is left under TrainRootFolder.
            bool cleared = Directory.GetDirectories(config.TrainRootFolder).Length == 0;
            Console.WriteLine("  training data cleared: {0}", cleared);
            return cleared;
        }

        /// <summary>
        /// Makes a 200 x 260 bitmap filled with the paper colour, with a black border 10 pixels in,
        /// saves it as BMP named after the class, and writes the profile text to that class's .cps
        /// file.
        /// </summary>
        private static void Sample(AutoProfileConfig config, string name, Color paper, string profile)
        {
            string folder = Path.Combine(config.TrainRootFolder, name);
            Directory.CreateDirectory(folder);
            using (Bitmap page = new Bitmap(200, 260))
            {
                using (Graphics graphics = Graphics.FromImage(page))
                {
                    graphics.Clear(paper);
                    graphics.DrawRectangle(Pens.Black, 10, 10, 180, 240);
                }
                page.Save(Path.Combine(folder, name + ".bmp"), System.Drawing.Imaging.ImageFormat.Bmp);
            }
            File.WriteAllText(Path.Combine(config.ProjectFolder, name + ".cps"), profile + Environment.NewLine);
        }
    }
}
