/*
 * Reconciles a saved scanner settings profile with the capabilities a scanner reports, and returns
 * a corrected copy. Validate clones the settings, then checks each option in a fixed order and
 * writes a fallback into the clone whenever the scanner does not list the requested value. When
 * asking is enabled, each correction is first shown in an OK/Cancel box, and Cancel abandons the
 * whole run with null, so earlier corrections are lost too. Most tests read the caller's original
 * settings, but a few read the clone, so the order of the checks matters.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Galtarix.Eclipse.Toolkit.ScannerSetting;

namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>
    /// Holds one scanner's capabilities and checks any number of settings objects against them; it
    /// keeps no state between Validate calls.
    /// </summary>
    internal class SettingCheckerUI
    {
        // Check the settings against the Scanner Capabilities.

        private string m_scannerName;
        /// <summary>
        /// Every capability list and range used by Validate comes from this object.
        /// </summary>
        private ScannerCapabilities m_capabilities;

        /// <summary>
        /// The scanner name is copied out once because it is the first format argument of every
        /// prompt.
        /// </summary>
        public SettingCheckerUI(ScannerCapabilities scannerCapabilities)
        {
            m_scannerName = scannerCapabilities.ScannerName;
            m_capabilities = scannerCapabilities;
        }

        /// <summary>
        /// Checks the the image parameters against the scanner capabilities. Invalid values are corrected.
        /// </summary>
        public ScannerSettings Validate(ScannerSettings settings, bool bAsk)
        {
            // All corrections are written to the clone, so the caller's settings object stays as
            // it was. It is also what the method returns on success.
            var validatedSettings = settings.Clone();
            DialogResult result;

            // Check output color mode
            if (!m_capabilities.ColorModeCaps.Contains(settings.OutputColorMode))
            {
                // The fallback is Grayscale when the scanner lists it and Bitonal otherwise. For
                // example, if Color is requested on a scanner listing Bitonal and Grayscale, the
                // result is Grayscale.
                ColorMode altMode = m_capabilities.ColorModeCaps.Contains(ColorMode.Grayscale) ? ColorMode.Grayscale : ColorMode.Bitonal;
                // With bAsk false the correction is applied silently. With bAsk true, Cancel
                // returns null straight away and no later check runs. Every check below repeats
                // this pattern.
                if (bAsk)
                {
                    result = ToolkitMessageBox.Show(string.Format(Resources.ColorModeNotSupportedUseFirstCap, m_scannerName, settings.OutputColorMode, altMode), Resources.IncompatibleColorModeCaption, MessageBoxButtons.OKCancel);
                    if(result == DialogResult.Cancel)
                    {
                        return null;
                    }

                }
                validatedSettings.OutputColorMode = altMode;
            }

            // Color Mode for Master Images
            if (settings.MasterImageColorMode != ColorMode.None && !m_capabilities.ColorModeCaps.Contains(settings.MasterImageColorMode))
            {
                ColorMode altMode = m_capabilities.ColorModeCaps.Contains(ColorMode.Grayscale) ? ColorMode.Grayscale : ColorMode.Bitonal;
                if (bAsk)
                {
                    result = ToolkitMessageBox.Show(string.Format(Resources.MasterColorModeNotSupportedUseFirstCap, m_scannerName, settings.MasterImageColorMode, altMode), Resources.IncompatibleMasterColorModeCaption, MessageBoxButtons.OKCancel);
                    if (result == DialogResult.Cancel)
                    {
                        return null;
                    }

                }
                validatedSettings.MasterImageColorMode = altMode;
            }

            // Check NonColorDPI
            if (!m_capabilities.NonColorDPICaps.Contains(settings.NonColorDPI))
            {
                // The indicator is passed by ref. GetClosestNonColorDPI may change it to report
                // which way it moved, and the switch below uses it to choose the matching prompt
                // text.
                var indicator = ScannerCapabilities.DPIConflictIndicator.Closest;
                // The closest DPI is held as uint for the prompt and cast back to int when it is
                // stored.
                uint alternative = (uint)m_capabilities.GetClosestNonColorDPI(settings.NonColorDPI, ref indicator);

                if (bAsk)
                {
                    string strMessage = string.Empty;
                    switch (indicator)
                    {
                        case ScannerCapabilities.DPIConflictIndicator.Closest:
                            strMessage = Resources.UseNearestDPI;
                            break;
                        case ScannerCapabilities.DPIConflictIndicator.NearestHigher:
                            strMessage = Resources.UseNearestHigherDPI;
                            break;
                        case ScannerCapabilities.DPIConflictIndicator.NearestLower:
                            strMessage = Resources.UseNearestLowerDPI;
                            break;
                    }

                    result = ToolkitMessageBox.Show(string.Format(strMessage, m_scannerName, settings.NonColorDPI, alternative), Resources.IncompatibleResolutionCaption, MessageBoxButtons.OKCancel);
                    if (result == DialogResult.Cancel)
                    {
                        return null;
                    }

                }
                validatedSettings.NonColorDPI = (int)alternative;
            }

            // Check ColorDPI
            if (m_capabilities.ColorModeCaps.Contains(ColorMode.Color) && !m_capabilities.ColorDPICaps.Contains(settings.ColorDPI))
            {
                var indicator = ScannerCapabilities.DPIConflictIndicator.Closest;
                uint alternative = (uint)m_capabilities.GetClosestColorDPI(settings.ColorDPI, ref indicator);

                if (bAsk)
                {
                    string strMessage = string.Empty;
                    switch (indicator)
                    {
                        case ScannerCapabilities.DPIConflictIndicator.Closest:
                            strMessage = Resources.UseNearestDPI;
                            break;
                        case ScannerCapabilities.DPIConflictIndicator.NearestHigher:
                            strMessage = Resources.UseNearestHigherDPI;
                            break;
                        case ScannerCapabilities.DPIConflictIndicator.NearestLower:
                            strMessage = Resources.UseNearestLowerDPI;
                            break;
                    }

                    result = ToolkitMessageBox.Show(string.Format(strMessage, m_scannerName, settings.ColorDPI, alternative), Resources.IncompatibleColorResolutionCaption, MessageBoxButtons.OKCancel);
                    if (result == DialogResult.Cancel)
                    {
                        return null;
                    }

                }
                validatedSettings.ColorDPI = (int)alternative;
            }

            // Check Feeder
            if (!m_capabilities.FeederCaps.Contains(settings.Feeder))
            {
                if (bAsk)
                {
                    // The prompt depends on the requested feeder: a flatbed request gets the
                    // switch-to-ADF text, and any other request gets the switch-to-flatbed text.
                    string strMessage = (settings.Feeder == Feeder.Flatbed) ? Resources.NoFlatbedSwitchToADF : Resources.NoADFSwitchToFlatbed;
                    result = ToolkitMessageBox.Show(string.Format(strMessage, m_scannerName), Resources.IncompatibleFeederTypeCaption, MessageBoxButtons.OKCancel);
                    if (result == DialogResult.Cancel)
                    {
                        return null;
                    }

                }
                // The first listed feeder becomes the replacement, so this relies on FeederCaps
                // holding at least one entry.
                validatedSettings.Feeder = m_capabilities.FeederCaps[0];
            }

            // Check Simplex/Duplex
            if (!m_capabilities.SidesCaps.Contains(settings.Sides) || ((settings.Sides == Sides.Duplex) && (validatedSettings.Feeder == Feeder.Flatbed)))
            {
                // Only a duplex request gets a prompt. Any other unsupported side value is set to
                // single-sided without asking.
                if ((settings.Sides == Sides.Duplex) & bAsk)
                {
                    result = ToolkitMessageBox.Show(string.Format(Resources.NoDuplexUseSimplex, m_scannerName), Resources.IncompatibleSimplexDuplexCaption, MessageBoxButtons.OKCancel);
                    if (result == DialogResult.Cancel)
                    {
                        return null;
                    }

                }
                validatedSettings.Sides = Sides.SingleSided;
            }

            // Check paper orientation
            if (!m_capabilities.PaperOrientationCaps.Contains(settings.PaperOrientation))
            {
                if (bAsk)
                {
                    result = ToolkitMessageBox.Show(string.Format(Resources.NoLandscapeUsePortrait, m_scannerName), Resources.IncompatiblePaperOrientationCaption, MessageBoxButtons.OKCancel);
                    if (result == DialogResult.Cancel)
                    {
                        return null;
                    }

                }
                // The first listed orientation replaces an unsupported one.
                validatedSettings.PaperOrientation = m_capabilities.PaperOrientationCaps[0];
            }

            // Check landscape capable paper sizes.
            if (settings.PaperOrientation == PaperOrientation.Landscape)
            {
                bool bPaperFound = false;
                // The loop stops at the first entry whose paper size matches. If that entry is not
                // landscape-capable, bPaperFound stays false. An unlisted size also leaves it
                // false, so both cases fall back to Portrait.
                for(int i = 0; i < m_capabilities.PaperSizeLandscapeCaps.Count; i++)
                {
                    if (m_capabilities.PaperSizeLandscapeCaps[i].PaperSize == settings.PaperSize)
                    {
                        if (!m_capabilities.PaperSizeLandscapeCaps[i].LandscapeCapable)
                        {
                            break;
                        }
                        bPaperFound = true;
                        break;
                    }
                }

                // No papersize in landscape mode.
                if (!bPaperFound)
                {
                    if (bAsk)
                    {
                        result = ToolkitMessageBox.Show(string.Format(Resources.NoPapersizeForLandscape, m_scannerName), Resources.IncompatiblePaperOrientationCaption, MessageBoxButtons.OKCancel);
                        if (result == DialogResult.Cancel)
                        {
                            return null;
                        }

                    }
                    validatedSettings.PaperOrientation = PaperOrientation.Portrait;
                }
            }

            // Check bitonal color dropouts
            if (!m_capabilities.BWColorDropoutCaps.Contains(settings.BWColorDropout))
            {
                if (bAsk)
                {
                    result = ToolkitMessageBox.Show(string.Format(Resources.NoBitonalColorDropout, m_scannerName), Resources.IncompatibleBitonalColorDropoutCaption, MessageBoxButtons.OKCancel);
                    if (result == DialogResult.Cancel)
                    {
                        return null;
                    }
                }
                validatedSettings.BWColorDropout = ColorDropout.None;
            }

            // Check grayscale color dropouts
            if (!m_capabilities.GrayColorDropoutCaps.Contains(settings.GrayColorDropout))
            {
                if (bAsk)
                {
                    result = ToolkitMessageBox.Show(string.Format(Resources.NoGrayscaleColorDropout, m_scannerName), Resources.IncompatibleGrayscaleColorDropoutCaption, MessageBoxButtons.OKCancel);
                    if (result == DialogResult.Cancel)
                    {
                        return null;
                    }

                }
                // Grayscale dropout follows the same rule and resets to None.
                validatedSettings.GrayColorDropout = ColorDropout.None;
            }

            // Check feederspeed.
            if (!m_capabilities.FeederSpeedCaps.Contains(settings.FeederSpeed))
            {
                // The fallback order is Fast if listed, then the first listed speed, then None
                // when the list is empty.
                FeederSpeed altMode = FeederSpeed.Fast;
                if (!m_capabilities.FeederSpeedCaps.Contains(FeederSpeed.Fast))
                {
                    if (m_capabilities.FeederSpeedCaps.Count > 0)
                    {
                        altMode = m_capabilities.FeederSpeedCaps[0];
                    }
                    else
                    {
                        altMode = FeederSpeed.None;
                    }
                }

                // No prompt or change happens when the clone already holds the fallback. For
                // example, a requested speed of None on a scanner with no speed caps stays None
                // silently.
                if (validatedSettings.FeederSpeed != altMode)
                {
                    if (bAsk)
                    {
                        result = ToolkitMessageBox.Show(string.Format(Resources.NoFeederSpeed, m_scannerName), Resources.IncompatibleFeederSpeedCaption, MessageBoxButtons.OKCancel);
                        if (result == DialogResult.Cancel)
                        {
                            return null;
                        }

                    }
                    validatedSettings.FeederSpeed = altMode;
                }
            }

            // Check MultiFeed detection.
            if (m_capabilities.MultiFeedDetectCap == false && settings.MultiFeedDetect)
            {
                validatedSettings.MultiFeedDetect = false;
            }

            // HVRS Device.
            if (m_capabilities.HasHVRS)
            {
                // If sensor exists but has no configuration settings, it MUST have auto detection enabled.
                if (!m_capabilities.MultiFeedDetectHVRSConfigureCap)
                {
                    validatedSettings.MultiFeedDetect = true;
                }

                // MUST have Auto resolve enabled otherwise scanner will not operate correctly.
                validatedSettings.MultiFeedAction = ErrorAction.AutoResolve;
            }

            // Check imprinter.
            if (m_capabilities.ImprinterAvailCap)
            {
                // The scanner's maximum replaces the stored one. The prefix and counter are
                // re-fitted only when the stored maximum differs.
                if (m_capabilities.ImprinterPrefixMaxLengthCap != settings.ImprinterPrefixMaxLength)
                {
                    validatedSettings.ImprinterPrefixMaxLength = m_capabilities.ImprinterPrefixMaxLengthCap;

                    // The imprint length is the prefix characters plus the counter digits. For
                    // example, an 8-character prefix with a 6-digit counter gives 14.
                    int total_chars = settings.ImprinterPrefix.Length + settings.ImprinterCounterLengthR;
                    if (total_chars > validatedSettings.ImprinterPrefixMaxLength)
                    {
                        // With a maximum of 10 and a 6-digit counter, the prefix keeps 4
                        // characters, so "ABCDEFGH" becomes "ABCD". Because the total exceeded the
                        // maximum, this length is always shorter than the prefix, so Remove stays
                        // within bounds.
                        int new_prefix_length = validatedSettings.ImprinterPrefixMaxLength - settings.ImprinterCounterLengthR;
                        if (new_prefix_length > 0)
                        {
                            validatedSettings.ImprinterPrefix = settings.ImprinterPrefix.Remove(new_prefix_length);
                        }
                        else
                        {
                            // When the counter alone fills the maximum, the prefix is emptied and
                            // the counter takes the whole maximum. For example, a maximum of 5
                            // with an 8-digit counter gives an empty prefix and 5 digits, or 0
                            // digits when the maximum is not positive.
                            validatedSettings.ImprinterPrefix = settings.ImprinterPrefix.Remove(0);
                            validatedSettings.ImprinterCounterLengthR = validatedSettings.ImprinterPrefixMaxLength <= 0 ? 0 : validatedSettings.ImprinterPrefixMaxLength;
                        }
                    }
                }

                // Out-of-range offsets fall back to the minimum of their range.
                if (!m_capabilities.ImprinterTopOffsetRCap.InRange(settings.ImprinterTopOffsetR))
                {
                    validatedSettings.ImprinterTopOffsetR = m_capabilities.ImprinterTopOffsetRCap.Min;
                }

                if (!m_capabilities.ImprinterLeftOffsetRCap.InRange(settings.ImprinterLeftOffsetR))
                {
                    validatedSettings.ImprinterLeftOffsetR = m_capabilities.ImprinterLeftOffsetRCap.Min;
                }

                // The counter length falls back to the maximum, unlike the other ranges. It tests
                // the original length, so it can overwrite a length set by the prefix trimming
                // above.
                if (!m_capabilities.ImprinterCounterLengthRCap.InRange(settings.ImprinterCounterLengthR))
                {
                    validatedSettings.ImprinterCounterLengthR = m_capabilities.ImprinterCounterLengthRCap.Max;
                }

                if (!m_capabilities.ImprinterCounterStartRCap.InRange(settings.ImprinterCounterStartR))
                {
                    validatedSettings.ImprinterCounterStartR = m_capabilities.ImprinterCounterStartRCap.Min;
                }

                if (!m_capabilities.ImprinterCounterStepCap.InRange(settings.ImprinterCounterStep))
                {
                    // A step of 1 is preferred when the range allows it. Otherwise the range
                    // minimum is used.
                    validatedSettings.ImprinterCounterStep = m_capabilities.ImprinterCounterStepCap.InRange(1) ? 1 : m_capabilities.ImprinterCounterStepCap.Min;
                }

                if (!m_capabilities.ImprinterFontSizeRCap.Contains(settings.ImprinterFontSizeR))
                {
                    // The first listed font size or text orientation replaces an unsupported one.
                    // This relies on each list having an entry.
                    validatedSettings.ImprinterFontSizeR = m_capabilities.ImprinterFontSizeRCap[0];
                }
                
                if(!m_capabilities.ImprinterTextOrientationRCap.Contains(settings.ImprinterTextOrientationR))
                {
                    validatedSettings.ImprinterTextOrientationR = m_capabilities.ImprinterTextOrientationRCap[0];
                }
            }

            // Check MultiFeed sensitivity.
            if (!m_capabilities.FeederSensitivityCaps.Contains(settings.MultiFeedSensitivity))
            {
                // The fallback mirrors feeder speed: Normal if listed, then the first listed
                // sensitivity, then None.
                MultiFeedSensitivity altMode = MultiFeedSensitivity.Normal;
                if (!m_capabilities.FeederSensitivityCaps.Contains(MultiFeedSensitivity.Normal))
                {
                    if (m_capabilities.FeederSensitivityCaps.Count > 0)
                    {
                        altMode = m_capabilities.FeederSensitivityCaps[0];
                    }
                    else
                    {
                        altMode = MultiFeedSensitivity.None;
                    }
                }

                if (validatedSettings.MultiFeedSensitivity != altMode)
                {
                    // No prompt is shown when the current sensitivity is None, but the fallback is
                    // still applied.
                    if (bAsk && (validatedSettings.MultiFeedSensitivity != MultiFeedSensitivity.None))
                    {
                        result = ToolkitMessageBox.Show(string.Format(Resources.NoMultiFeedSensitivity, m_scannerName), Resources.IncompatibleMultiFeedSensitivityCaption, MessageBoxButtons.OKCancel);
                        if (result == DialogResult.Cancel)
                        {
                            return null;
                        }

                    }
                    validatedSettings.MultiFeedSensitivity = altMode;
                }
            }

            // Check MultiFeed Action.
            if (!m_capabilities.MultiFeedActions.Contains(settings.MultiFeedAction))
            {
                // The first listed action is used, or None if the scanner lists none. The
                // comparison below reads the clone, so it sees any AutoResolve set by the HVRS
                // block.
                ErrorAction altMode = (m_capabilities.MultiFeedActions.Count > 0) ? m_capabilities.MultiFeedActions[0] : ErrorAction.None;
                if (validatedSettings.MultiFeedAction != altMode)
                {
                    // As with sensitivity, a current value of None is corrected without a prompt.
                    if (bAsk && (validatedSettings.MultiFeedAction != ErrorAction.None))
                    {
                        result = ToolkitMessageBox.Show(string.Format(Resources.NoMultifeedAction, m_scannerName), Resources.IncompatibleMultifeedActionCaption, MessageBoxButtons.OKCancel);
                        if (result == DialogResult.Cancel)
                        {
                            return null;
                        }

                    }
                    validatedSettings.MultiFeedAction = altMode;
                }
            }

            // Check papersizes.
            if (!m_capabilities.PaperSizeCaps.Contains(settings.PaperSize))
            {
                // The indicator starts as SizeOK and is passed by ref. GetClosestPaperSize returns
                // the replacement size and may set the indicator to say which rule picked it.
                var indicator = ScannerCapabilities.PaperSizeConflictIndicator.SizeOK;
                PaperSize alternative = m_capabilities.GetClosestPaperSize(settings.PaperSize, ref indicator);

                if (bAsk)
                {
                    // Indicators without their own case, including SizeOK, keep the first-cap
                    // message. The three A4/A5 indicators all use the A4 text.
                    string strMessage = Resources.PaperSizeNotSupportedUseFirstCap;
                    switch (indicator)
                    {
                        case ScannerCapabilities.PaperSizeConflictIndicator.UseA4:
                            strMessage = Resources.PaperSizeNotSupportedUseA4;
                            break;
                        case ScannerCapabilities.PaperSizeConflictIndicator.UseA4ForA3:
                            strMessage = Resources.PaperSizeNotSupportedUseA4;
                            break;
                        case ScannerCapabilities.PaperSizeConflictIndicator.UseA5ForA3A4:
                            strMessage = Resources.PaperSizeNotSupportedUseA4;
                            break;
                        case ScannerCapabilities.PaperSizeConflictIndicator.UseFirstCap:
                            strMessage = Resources.PaperSizeNotSupportedUseFirstCap;
                            break;
                        case ScannerCapabilities.PaperSizeConflictIndicator.UseLetter:
                            strMessage = Resources.PaperSizeNotSupportedUseLetter;
                            break;
                    }

                    string message = string.Format(strMessage, m_scannerName, settings.PaperSize, alternative);
                    result = ToolkitMessageBox.Show(message, Resources.IncompatiblePaperSizeCaption, MessageBoxButtons.OKCancel);
                    if (result == DialogResult.Cancel)
                    {
                        return null;
                    }
                }
                // The chosen size is stored even when no prompt was shown.
                validatedSettings.PaperSize = alternative;
            }
            // Reaching this point means no prompt was cancelled, so the clone carries every
            // correction.
            return validatedSettings;
        }
    }
}
