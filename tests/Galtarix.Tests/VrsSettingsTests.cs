/*
 * Checks VrsSettingsManager, which holds one setting object per image-processing option and keeps
 * a VrsCmdSettings command record in step with them. Controls are bound with AddControl and a
 * callback that refreshes the control on every change, while the test wires each control's own
 * event back to its setting, so a change on either side reaches the other and the command string.
 * Other tests cover licence-based disabling, scaling between a 0 to 100 user range and the
 * engine's stored range, the correcting mode's refusal, serializer round trips compared by command
 * string, and fitting to a scanner's capabilities.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Controllers;
using Xunit;

namespace Galtarix.Tests
{
    public class VrsSettingsTests
    {
        [Fact]
        public void BoundControlChangesSettingsAndCommandString()
        {
            VrsSettingsManager manager = new VrsSettingsManager(SettingsMode.Scanning);
            Form form = new Form();
            CheckBox box = new CheckBox();
            TrackBar bar = new TrackBar();
            bar.Maximum = 100;
            form.Controls.Add(box);
            form.Controls.Add(bar);
            // The callback runs on each change of the setting and copies both its Enabled state
            // and its value onto the check box.
            manager.AutoCrop.AddControl(box, delegate(object s, ChangedEventArgs e)
            {
                box.Enabled = manager.AutoCrop.Enabled;
                box.Checked = manager.AutoCrop.Value;
            });
            manager.HalftoneDensity.AddControl(bar, delegate(object s, ChangedEventArgs e) { bar.Value = manager.HalftoneDensity.Value; });
            box.CheckedChanged += delegate { manager.AutoCrop.Value = box.Checked; };
            bar.ValueChanged += delegate { manager.HalftoneDensity.Value = bar.Value; };
            // The stand-in security manager finds no licence, so the control shows it disabled.
            Assert.False(box.Enabled);

            // Setting Checked in code raises CheckedChanged even on a disabled box, and that
            // handler pushes the value into the setting.
            box.Checked = true;
            bar.Value = 7;
            Assert.True(manager.AutoCrop.Value);
            // The command record stores the boolean setting as 1.
            Assert.Equal(1, manager.VrsCmdSettings.AutoCrop);
            string command = manager.VrsCmdSettings.ToVrsCmdString();
            // The command string holds one Name=value line per setting, each ending in \n.
            Assert.Contains("AutoCrop=1\n", command);
            Assert.Contains("HalftoneDensity=7\n", command);

            // Changing the setting directly runs the bound callback, which clears the box.
            manager.AutoCrop.Value = false;
            Assert.False(box.Checked);
            form.Dispose();
        }
    
        [Fact]
        public void SettingAboveLicenceLevelIsDisabledWithMessage()
        {
            // With no licence found every image-processing setting is above the level; settings
            // bound to no command need none.
            VrsSettingsManager manager = new VrsSettingsManager(SettingsMode.Scanning);
            Assert.False(manager.BarcodeReading.Enabled);
            // A disabled setting carries a DisabledMessage that mentions the licence.
            Assert.Contains("license", manager.BarcodeReading.DisabledMessage);
            Assert.True(manager.UseHVRS.Enabled);
        }

        [Fact]
        public void RangeSettingStoresEngineRangeAndLoadsBack()
        {
            VrsSettingsManager manager = new VrsSettingsManager(SettingsMode.Scanning);
            manager.BackgroundSmoothness.Value = 50;
            // The user range 0 to 100 is scaled to the engine's 0 to 255: 50 * 255 / 100 = 127.5,
            // which is stored as 128.
            Assert.Equal(128, manager.VrsCmdSettings.BGSmoothingAggr);

            VrsCmdSettings settings = new VrsCmdSettings();
            settings.BGSmoothingAggr = 255;
            settings.RawColor = VrsCmdSettings.ColorModeToInt(ColorMode.Grayscale);
            // Assigning a whole VrsCmdSettings reloads every setting from it, so 255 reads back as
            // 100 and the raw color as Grayscale.
            manager.VrsCmdSettings = settings;
            Assert.Equal(100, manager.BackgroundSmoothness.Value);
            Assert.Equal(ColorMode.Grayscale, manager.RawColor.Value);

            // A raw color of None (no image color control) leaves the output color as it is.
            settings.RawColor = VrsCmdSettings.ColorModeToInt(ColorMode.None);
            manager.VrsCmdSettings = settings;
            // With a raw color of None, ActualOutputColor equals OutputColor.
            Assert.Equal(manager.OutputColor.Value, manager.ActualOutputColor.Value);
        }

        [Fact]
        public void CorrectingModeRefusesOutsideAutoOrientation()
        {
            VrsSettingsManager manager = new VrsSettingsManager(SettingsMode.Correcting);
            Assert.False(manager.AutoOrientation.Enabled);
            // Setting a disabled value throws ToolkitException rather than being ignored.
            Assert.Throws<ToolkitException>(() => manager.AutoOrientation.Value = true);
        }

        [Fact]
        public void CommandSettingsRoundTripThroughBothSerializers()
        {
            VrsCmdSettings settings = new VrsCmdSettings();
            settings.AutoCrop = 1;
            settings.AnnotationString = "batch 7";
            settings.CropRectangle = new System.Drawing.Rectangle(1, 2, 30, 40);
            settings.ScanDPI = 300;
            // The text form gives a null string back as empty, so every string is set.
            settings.ScannerName = "scanner 1";
            settings.ScannerModel = "model 1";
            settings.CDumpImgDumpedImgPath = "";
            string folder = Path.Combine(Path.GetTempPath(), "vrs-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                // The same record is written in both forms; the command strings are compared
                // because they list every setting the record carries.
                TextSerializer.WriteFile(Path.Combine(folder, "v.xml"), "Vrs", settings);
                BinarySerializer.WriteFile(Path.Combine(folder, "v.bin"), "Vrs", settings);
                foreach (VrsCmdSettings back in new VrsCmdSettings[]
                {
                    TextDeserializer.ReadFile<VrsCmdSettings>(Path.Combine(folder, "v.xml"), "Vrs"),
                    BinaryDeserializer.ReadFile<VrsCmdSettings>(Path.Combine(folder, "v.bin"), "Vrs"),
                })
                {
                    Assert.Equal(settings.ToVrsCmdString(), back.ToVrsCmdString());
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    
        [Fact]
        public void CustomizingForScannerDropsWhatItCannotDo()
        {
            VrsSettingsManager manager = new VrsSettingsManager(SettingsMode.Scanning);
            // These values are set straight on the command record rather than through the setting
            // objects.
            manager.VrsCmdSettings.AutoCrop = 1;
            manager.VrsCmdSettings.ColorDetect = 1;
            Galtarix.Eclipse.Toolkit.ScannerSetting.ScannerCapabilities capabilities = new Galtarix.Eclipse.Toolkit.ScannerSetting.ScannerCapabilities();
            capabilities.ScannerName = "flatbed 1";
            // Colour detection is the only capability set here, so AutoCrop drops to 0 while
            // ColorDetect stays at 1.
            capabilities.ColorDetectionCap = true;

            manager.CustomizeSettingsForScanner(capabilities);
            Assert.Equal(0, manager.VrsCmdSettings.AutoCrop);
            Assert.Equal(1, manager.VrsCmdSettings.ColorDetect);
            // The fit also copies the scanner's name into the command record and turns UseHVRS
            // off.
            Assert.Equal("flatbed 1", manager.VrsCmdSettings.ScannerName);
            Assert.False(manager.UseHVRS.Value);
        }
    }
}
