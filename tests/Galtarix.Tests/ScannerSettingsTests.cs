/*
 * Checks how ScannerSettings are fitted to a scanner's capabilities, both silently and with
 * prompts. It also covers how paper size conflicts are resolved, how settings round-trip through
 * the text and binary serializers, and how imprinter settings are stored per scanner. Capabilities
 * builds one fixed scanner description that most tests share. FitAsking runs the prompting fit on
 * the test thread while a WinForms timer, ticking inside the message loop that each modal prompt
 * runs, records every new form's text and closes it with the chosen answer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.ScannerSetting;
using Xunit;

namespace Galtarix.Tests
{
    public class ScannerSettingsTests
    {
        /// <summary>A scanner that can do everything except some resolutions and paper sizes.</summary>
        private static ScannerCapabilities Capabilities()
        {
            // SetAllCaps turns every capability on first; the lists below then narrow resolutions
            // to 150, 300 and 400, paper to three sizes and the feeder to flatbed only.
            ScannerCapabilities capabilities = new ScannerCapabilities();
            capabilities.SetAllCaps();
            capabilities.ScannerName = "scanner 1";
            capabilities.NonColorDPICaps = new List<int> { 150, 300, 400 };
            capabilities.PaperSizeCaps = new List<PaperSize> { PaperSize.Legal, PaperSize.A4, PaperSize.A5 };
            capabilities.FeederCaps = new List<Feeder> { Feeder.Flatbed };
            return capabilities;
        }

        /// <summary>
        /// Fits the settings with prompts, answering each prompt with the given result; returns
        /// the prompt texts.
        /// </summary>
        private static List<string> FitAsking(ScannerSettings settings, DialogResult answer, out bool accepted)
        {
            // Prompt texts are collected in the order the prompts appear.
            List<string> prompts = new List<string>();
            // forms already open (another test's, still closing) are no prompts of this fit
            HashSet<Form> answered = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            // A WinForms timer ticks only while a message loop runs on this thread, which the
            // modal prompts supply during the fit.
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    // a box still closing after its answer is seen again on the next tick
                    if (!answered.Add(form))
                        continue;
                    // Mono's message box keeps its text in this field; elsewhere the caption is taken.
                    System.Reflection.FieldInfo text = form.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                    prompts.Add(text != null ? (string)text.GetValue(form) : form.Text);
                    // Setting DialogResult on a modal form closes it and hands that value back to
                    // the code that showed it.
                    form.DialogResult = answer;
                }
            };
            timer.Start();
            try
            {
                // The second argument is true so that the fit asks before changing anything.
                accepted = settings.CustomizeSettingsForScanner(Capabilities(), true);
            }
            finally
            {
                // The timer is stopped in finally so that a fit which throws leaves no timer
                // ticking into later tests.
                timer.Stop();
            }
            return prompts;
        }

        [Fact]
        public void CustomizeFitsSettingsToScanner()
        {
            ScannerSettings settings = new ScannerSettings();
            settings.NonColorDPI = 240;
            settings.PaperSize = PaperSize.A3;

            // The silent fit picks 300 for 240 because it is nearer (60 away against 90 for 150),
            // A4 for the unsupported A3, and flatbed single-sided to match the only feeder.
            Assert.True(settings.CustomizeSettingsForScanner(Capabilities(), false));
            Assert.Equal(300, settings.NonColorDPI);
            Assert.Equal(PaperSize.A4, settings.PaperSize);
            Assert.Equal(Feeder.Flatbed, settings.Feeder);
            Assert.Equal(Sides.SingleSided, settings.Sides);
        }

        [Fact]
        public void AskingPromptsAndCancelKeepsSettings()
        {
            ScannerSettings settings = new ScannerSettings();
            // 600 is above the highest resolution, 400.
            settings.NonColorDPI = 600;
            bool accepted;
            List<string> prompts = FitAsking(settings, DialogResult.Cancel, out accepted);

            Assert.False(accepted);
            // Exactly one prompt appears, naming the lower resolution; Cancel makes the fit return
            // false and leave 600 unchanged.
            Assert.Contains("next lower resolution, 400 dpi", Assert.Single(prompts));
            Assert.Equal(600, settings.NonColorDPI);
        }

        [Fact]
        public void DpiConflictBranches()
        {
            // The three cases: 75 is below the lowest, so the next higher (150) is used; 200 lies
            // between 150 and 300 and is 50 from 150 against 100 from 300, so the nearest is 150;
            // 600 is above the highest, so the next lower (400) is used.
            foreach (var check in new[] { Tuple.Create(75, 150, "next higher"), Tuple.Create(200, 150, "nearest"), Tuple.Create(600, 400, "next lower") })
            {
                ScannerSettings settings = new ScannerSettings();
                settings.NonColorDPI = check.Item1;
                // Feeder and sides are set to values the scanner supports. Only the prompt
                // mentioning dpi is checked, since other prompts may still appear.
                settings.Feeder = Feeder.Flatbed;
                settings.Sides = Sides.SingleSided;
                bool accepted;
                List<string> prompts = FitAsking(settings, DialogResult.OK, out accepted);
                Assert.True(accepted);
                Assert.Equal(check.Item2, settings.NonColorDPI);
                Assert.Contains(check.Item3, prompts.Single(p => p.Contains("dpi")));
            }
        }

        [Fact]
        public void PaperSizeConflictBranches()
        {
            ScannerCapabilities capabilities = Capabilities();
            ScannerCapabilities.PaperSizeConflictIndicator indicator = ScannerCapabilities.PaperSizeConflictIndicator.SizeOK;
            // GetClosestPaperSize returns the replacement size and reports, through the ref
            // indicator, which rule chose it.
            Assert.Equal(PaperSize.A4, capabilities.GetClosestPaperSize(PaperSize.A3, ref indicator));
            Assert.Equal(ScannerCapabilities.PaperSizeConflictIndicator.UseA4ForA3, indicator);
            Assert.Equal(PaperSize.A4, capabilities.GetClosestPaperSize(PaperSize.B5, ref indicator));
            Assert.Equal(ScannerCapabilities.PaperSizeConflictIndicator.UseA4, indicator);
            // Letter fits none of the specific rules, so the first size in the capability list,
            // Legal, is used.
            Assert.Equal(PaperSize.Legal, capabilities.GetClosestPaperSize(PaperSize.Letter, ref indicator));
            Assert.Equal(ScannerCapabilities.PaperSizeConflictIndicator.UseFirstCap, indicator);
            // PaperSizeCaps is a mutable list, so removing A4 changes what this capabilities
            // object offers.
            capabilities.PaperSizeCaps.Remove(PaperSize.A4);
            Assert.Equal(PaperSize.A5, capabilities.GetClosestPaperSize(PaperSize.A4, ref indicator));
            // Without A4, a request for A4 falls to A5 with its own indicator.
            Assert.Equal(ScannerCapabilities.PaperSizeConflictIndicator.UseA5ForA3A4, indicator);
        }

        [Fact]
        public void SettingsRoundTripThroughBothSerializers()
        {
            ScannerSettings settings = new ScannerSettings();
            settings.PaperSize = PaperSize.A4;
            settings.OutputColorMode = ColorMode.Color;
            settings.ImprinterPrefix = "batch";
            settings.DriverSettings = "driver";
            // GetTempFileName creates an empty file; each serializer then overwrites the same file
            // in turn.
            string file = Path.GetTempFileName();
            try
            {
                TextSerializer.WriteFile(file, "Settings", settings);
                // Equals compares setting values, because the object read back is a different
                // instance.
                Assert.True(settings.Equals(TextDeserializer.ReadFile<ScannerSettings>(file, "Settings")));
                BinarySerializer.WriteFile(file, "Settings", settings);
                ScannerSettings back = BinaryDeserializer.ReadFile<ScannerSettings>(file, "Settings");
                Assert.True(settings.Equals(back));
                back.Sides = Sides.SingleSided;
                // Changing only Sides breaks equality, so Equals takes Sides into account.
                Assert.False(settings.Equals(back));
            }
            finally
            {
                File.Delete(file);
            }
        }
    
        [Fact]
        public void ImprinterSettingsAreKeptPerScanner()
        {
            // A unique name keeps the profile folders apart from other runs.
            string name = "imprinter test " + Guid.NewGuid().ToString("N");
            ScannerSource scanner = new ScannerSource(new ScannerInfo(name, "driver", ScannerInfo.ScannerDriverType.ISIS, name, true, true, true, true));
            ScannerSource other = new ScannerSource(new ScannerInfo(name + " other", "driver", ScannerInfo.ScannerDriverType.ISIS, name, true, true, true, true));
            // Imprinter settings are kept under a subfolder named after each scanner in this
            // folder, which the finally block removes.
            string folder = Path.Combine(ToolkitManager.ApplicationDataDirectory, "Scanners", "Profiles");
            try
            {
                ImprinterSettings settings = ImprinterSettings.GetInstance(scanner);
                Assert.Equal(name, settings.ScannerName);
                settings.NextCounterValue = 42;
                // SaveSetting stores the scanner's current settings, so a later GetInstance reads
                // 42 back.
                ImprinterSettings.SaveSetting(scanner);

                // A scanner with another name gets its own instance.
                Assert.NotSame(settings, ImprinterSettings.GetInstance(other));
                ImprinterSettings again = ImprinterSettings.GetInstance(scanner);
                // Each GetInstance call returns a new object loaded from the saved setting: the
                // objects differ, but the counter is kept.
                Assert.NotSame(settings, again);
                Assert.Equal(42, again.NextCounterValue);
            }
            finally
            {
                // Both folders are removed even when an assertion failed, so later runs start with
                // no saved counter.
                foreach (string scannerName in new[] { name, name + " other" })
                    if (Directory.Exists(Path.Combine(folder, scannerName)))
                        Directory.Delete(Path.Combine(folder, scannerName), true);
            }
        }
    }
}
