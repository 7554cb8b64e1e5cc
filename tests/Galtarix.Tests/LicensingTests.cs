/*
 * Checks the licensing rules when no licence is installed. It covers the level reported for both
 * argument values, the scanner licence check, the mapping of security-manager tiers, the
 * activation server's answer, the trial and grace countdowns, and the image validator string. Each
 * test instance has its own temporary file path, which WithDate uses to rewrite a date in a stored
 * licence and read the licence back; Dispose deletes that file. The static
 * ToolkitManager.UsingFolderScan flag is restored in a finally block so later tests see its
 * default.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Licensing;
using Galtarix.Eclipse.Toolkit.Pages;
using Xunit;

namespace Galtarix.Tests
{
    /// <summary>
    /// xUnit builds a new instance for every test and calls Dispose after it, so each test gets a
    /// fresh file name.
    /// </summary>
    public class LicensingTests : IDisposable
    {
        /// <summary>
        /// The GUID keeps test runs from sharing the path. The file exists only after WithDate
        /// writes it, and File.Delete does not throw for a missing file, so tests that never call
        /// WithDate still dispose cleanly.
        /// </summary>
        private readonly string m_File = Path.Combine(Path.GetTempPath(), "galtarix-lic-" + Guid.NewGuid().ToString("N") + ".xml");

        public void Dispose()
        {
            File.Delete(m_File);
        }

        [Fact]
        public void WithNoLicenceTheLevelIsDemo()
        {
            // Both argument values are passed so that each is covered; with no licence both
            // resolve to Demo.
            Assert.Equal(EclipseLicenseLevel.Demo, ToolkitManager.GetLicenseLevel(false));
            Assert.Equal(EclipseLicenseLevel.Demo, ToolkitManager.GetLicenseLevel(true));
            Assert.False(EclipseLicensing.HaveBackdoorLicense);
            Assert.False(EclipseLicensing.IsFileImportLicensed(true));
            // The security manager query answers Unknown rather than Demo, so the two queries have
            // different defaults when nothing is found.
            Assert.Equal(EclipseLicenseLevel.Unknown, EclipseLicensing.GetSecurityManagerLicense());
        }

        [Fact]
        public void ScannerLicenceIsRefusedWithoutAPrompt()
        {
            // A prompt would block the call; it must answer at once.
            EclipseLicenseLevel scannerLevel = EclipseLicenseLevel.Unknown;
            // The call runs on a worker task, so a blocking prompt shows up as a failed 30-second
            // wait instead of hanging the whole run.
            Task<bool> licensed = Task.Run(() => ToolkitManager.GetScannerLicense("Scanner", out scannerLevel));
            Assert.True(licensed.Wait(30000));
            Assert.False(licensed.Result);
            // The out level is Desktop even though the call returns false, so callers must test
            // the return value, not the level.
            Assert.Equal(EclipseLicenseLevel.Desktop, scannerLevel);
            Assert.False(EclipseLicensing.LicenseCheckDuringScanning(EclipseLicenseLevel.Demo, out scannerLevel));

            // UsingFolderScan is static and shared by every test, hence the reset in finally.
            ToolkitManager.UsingFolderScan = true;
            try
            {
                Assert.False(ToolkitManager.GetScannerLicense("FolderScan", out scannerLevel));
                Assert.Equal(EclipseLicenseLevel.Desktop, scannerLevel);
            }
            finally
            {
                ToolkitManager.UsingFolderScan = false;
            }
        }

        [Fact]
        public void UnknownSecurityManagerTierThrows()
        {
            Assert.Equal(EclipseLicenseLevel.SHV, EclipseLicensing.SecurityMgrToEclipseLevel(EclipseLicensing.SecurityManagerEclipseLicenseLevels.eSecFeatureEclipseProdSHV));
            // A value outside the declared tiers must raise UnexpectedValueException instead of
            // falling back to some level.
            Assert.Throws<UnexpectedValueException>(() => EclipseLicensing.SecurityMgrToEclipseLevel((EclipseLicensing.SecurityManagerEclipseLicenseLevels)0x00600000));
        }

        [Fact]
        public void ActivationAndDeactivationAnswerNoConnection()
        {
            ActivationServerInterface server = new ActivationServerInterface();
            string code, message;
            // Activation is expected to answer NoConnection with an empty code and a non-empty
            // message, so callers should show the message rather than the code.
            Assert.Equal(ActivationServer.LicError.NoConnection, server.ActivateLicense(new ExpressLicense(), out code, out message));
            Assert.Equal(string.Empty, code);
            Assert.NotEmpty(message);
            // Deactivation takes three strings plus the out message and is expected to answer the
            // same way.
            Assert.Equal(ActivationServer.LicError.NoConnection, server.DectivateLicense("S1", "D1", "Galtarix Express", out message));
            Assert.NotEmpty(message);
        }

        [Fact]
        public void TrialCountsDownAndEndsInDemo()
        {
            // A licence built in the TrialPeriod state reports Evaluation, the full trial length
            // and the current machine's ID.
            ExpressLicense trial = new ExpressLicense(TheLicenseState.TrialPeriod);
            Assert.Equal(EclipseLicenseLevel.Evaluation, trial.LicenseLevel);
            Assert.Equal(ToolkitManager.ApplicationTrialPeriod, trial.TrialPeriodRemaining());
            Assert.Equal(GaltarixLicenseManager.GetMachineId(), trial.MachineID);

            // The start is moved back by exactly the trial length. The first query then returns -1
            // and switches the licence to ExpiredTrial at Demo level; later queries return 0, so
            // -1 marks only the moment of expiry.
            ExpressLicense lapsed = WithDate(trial, "TrialPeriodStart", DateTime.Now.AddDays(-ToolkitManager.ApplicationTrialPeriod));
            Assert.Equal(-1, lapsed.TrialPeriodRemaining());
            Assert.Equal(EclipseLicenseLevel.Demo, lapsed.LicenseLevel);
            Assert.Equal(TheLicenseState.ExpiredTrial, lapsed.LicenseState);
            Assert.Equal(0, lapsed.TrialPeriodRemaining());

            // A start date a day ahead of now is treated as a clock set back: no trial days
            // remain, ClockSetBack is set, and no grace days are offered either.
            ExpressLicense setBack = WithDate(trial, "TrialPeriodStart", DateTime.Now.AddDays(1));
            Assert.Equal(0, setBack.TrialPeriodRemaining());
            Assert.True(setBack.ClockSetBack);
            Assert.Equal(0, setBack.GracePeriodRemaining());
        }

        [Fact]
        public void GracePeriodRunsOnceAndExpires()
        {
            // A New licence given this part number moves to GracePeriod at Desktop level when
            // StartGracePeriod is called, with the full grace length remaining.
            ExpressLicense license = new ExpressLicense(TheLicenseState.New);
            license.PartNumber = "VP-DSK-01";
            license.StartGracePeriod();
            Assert.Equal(EclipseLicenseLevel.Desktop, license.LicenseLevel);
            Assert.Equal(TheLicenseState.GracePeriod, license.LicenseState);
            Assert.Equal(ToolkitManager.ApplicationGracePeriod, license.GracePeriodRemaining());

            // The start is one day past the grace length. Calling StartGracePeriod again does not
            // restart the period: the licence reports -1, ExpiredGrace and Demo.
            ExpressLicense lapsed = WithDate(license, "GracePeriodStart", DateTime.Now.AddDays(-ToolkitManager.ApplicationGracePeriod - 1));
            lapsed.StartGracePeriod();
            Assert.Equal(-1, lapsed.GracePeriodRemaining());
            Assert.Equal(TheLicenseState.ExpiredGrace, lapsed.LicenseState);
            Assert.Equal(EclipseLicenseLevel.Demo, lapsed.LicenseLevel);
        }

        [Fact]
        public void ImageValidatorDependsOnImageValuesAndLevel()
        {
            // These values describe an 8.5 by 11 inch page at 300 dpi (2550/300, 3300/300) with
            // three 8-bit samples per pixel.
            ImageInfo info = new ImageInfo { Width = 2550, Height = 3300, HorizontalDPI = 300, VerticalDPI = 300, BitsPerSample = 8, SamplesPerPixel = 3 };
            string demo = LicenseValidation.GetImageValidator(info, EclipseLicenseLevel.Demo);
            // The validator is 28 characters long, the same for the same input, and different when
            // either the level or the width changes by one pixel.
            Assert.Equal(28, demo.Length);
            Assert.Equal(demo, LicenseValidation.GetImageValidator(info, EclipseLicenseLevel.Demo));
            Assert.NotEqual(demo, LicenseValidation.GetImageValidator(info, EclipseLicenseLevel.Desktop));
            info.Width = 2551;
            Assert.NotEqual(demo, LicenseValidation.GetImageValidator(info, EclipseLicenseLevel.Demo));
        }

        /// <summary>
        /// The licence as stored, with one of its dates changed in the stored text.
        /// </summary>
        private ExpressLicense WithDate(ExpressLicense license, string key, DateTime date)
        {
            // The licence is written through the text serializer under the "License" key so that
            // its dates appear as element text.
            TextSerializer.WriteFile(m_File, "License", license);
            string text = File.ReadAllText(m_File);
            // IndexOf gives the position of '<'; adding the key length plus two skips the whole
            // opening tag, so start is the first character of the value.
            int start = text.IndexOf("<" + key + ">") + key.Length + 2;
            // The date is written as DateTime.ToBinary, and everything from the closing tag onward
            // is kept unchanged.
            text = text.Substring(0, start) + date.ToBinary() + text.Substring(text.IndexOf("</" + key + ">"));
            File.WriteAllText(m_File, text);
            // Reading from disk makes the licence rebuild its state from the changed date rather
            // than reuse the in-memory object.
            return TextDeserializer.ReadFile<ExpressLicense>(m_File, "License");
        }
    }
}
