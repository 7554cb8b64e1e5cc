using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;

using Galtarix.Eclipse.Toolkit.Controllers;
using Galtarix.Eclipse.Toolkit.ScannerSetting;

namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>
    /// Class containing the set of button groups and widgets representing Galtarix VRS image processing 
    /// features.
    /// </summary>
    public class VrsSettingsManager : ControllerGroupManager
    {
        #region Fields

        /// <summary>
        /// The kind of application the VrsSettingsManager is being setup for.
        /// This controls which widgets are included and how they are grouped.
        /// </summary>
        protected SettingsMode m_SettingsMode;

        /// <summary>
        /// This is not bound to any VRS key. It is the effective output color, derived from
        /// OutputColor and RawColor.
        /// </summary>
        private VrsColorModeSetting m_ActualOutputColor = new VrsColorModeSetting(ColorMode.Color);

        protected const ColorMode c_AllColors = ColorMode.BW | ColorMode.Grayscale | ColorMode.Color;
        protected const ColorMode c_ColorOrGray = ColorMode.Grayscale | ColorMode.Color;

        /// <summary>
        /// The maximum number of barcodes that can be read in one page.
        /// </summary>
        public const int MaxBarcodesPerPage = 64;    // 64 is an internal limit in VRS

        protected VrsToggleSetting m_AnalyzeColor          = NewToggle("AnalyzeColor");
        protected VrsToggleSetting m_IgnorePictures        = NewToggle("IgnorePictures");
        protected VrsRangeSetting  m_AnnotateImages        = NewRange("AnnotateEnable", new Range(0, 3));
        protected VrsSetting<int>  m_AnnotationLeftOffset  = NewSetting<int>("AnnotationLeftOffset");
        protected VrsEnumSetting<Units>
                                   m_AnnotationOffsetUnits = NewEnum<Units>("AnnotationOffsetUnits");
        protected VrsEnumSetting<AnnotationOrientation>
                                   m_AnnotationOrientation = NewEnum<AnnotationOrientation>("AnnotationRotation");
        protected VrsSetting<string> m_AnnotationString    = NewSetting<string>("AnnotationString");
        protected VrsSetting<int>  m_AnnotationTopOffset   = NewSetting<int>("AnnotationTopOffset");
        protected Setting<ApplMode> m_ApplicationMode       = new Setting<ApplMode>(ApplMode.Other);
        protected VrsToggleSetting m_AutoBrightness        = NewToggle("AutoBrightness");
        protected VrsToggleSetting m_AutoContrast          = NewToggle("AutoContrast");
        protected VrsToggleSetting m_AutoCrop              = NewToggle("AutoCrop");
        protected VrsToggleSetting m_AutoDeskew            = NewToggle("AutoDeskew");
        protected VrsToggleSetting m_AutoOrientation       = NewToggle("AutoOrientation");
        protected VrsToggleSetting m_BackgroundSmoothing   = NewToggle("BGSmoothing");
        protected VrsRangeSetting  m_BackgroundSmoothness  = NewRange("BGSmoothingAggr", new Range(0, 100));
        protected VrsSmoothingColorSetting
                                   m_BackgroundSmoothingColor
                                                           = NewSmoothingColor("BGSmoothingColor");
        protected VrsEnumSetting<BarcodeAlgorithm>
                                   m_BarcodeAlgorithm      = NewEnum<BarcodeAlgorithm>("BarAlg");
        protected VrsChecksumToggle m_BarcodeChecksum      = NewBarcodeChecksum("BarQualifiers");
        protected VrsSetting<int>  m_BarcodeHeight         = NewSetting<int>("BarHeight");
        protected VrsSetting<int>  m_BarcodeMinLength      = NewSetting<int>("BarLength");
        protected VrsSetting<int>  m_BarcodeMaxPerLine     = NewSetting<int>("BarMaxPerLine");
        protected VrsSetting<int>  m_BarcodeMaxPerPage     = NewSetting<int>("BarMaxPerPage");
        protected VrsEnumSetting<BarcodeQuality>
                                   m_BarcodeQuality        = NewEnum<BarcodeQuality>("BarQuality");
        protected VrsToggleSetting m_BarcodeReading        = NewToggle("BarEnable");
        protected VrsFlagsSetting<Orientation>
                                   m_BarcodeSearchDirections
                                                           = NewFlags<Orientation>("BarSearchDirection");
        protected VrsFlagsSetting<BarcodeTypeFlags>
                                   m_BarcodeTypes          = NewFlags<BarcodeTypeFlags>("BarType");
        protected VrsSetting<int>  m_BarcodeWidth          = NewSetting<int>("BarWidth");
        protected ToggleSetting    m_BlankPageDeletion = new ToggleSetting(false);
        protected VrsToggleSetting m_BlankPageDeletionVRS  = NewToggle("BlnkPgDeletion");
        protected VrsToggleSetting m_BlankPageDetection    = NewToggle("BlnkPgDetection");
        protected VrsRangeSetting  m_BlankPageContentSensitivity
                                                           = NewRange("BlnkPgCtntSensitivity", new Range(0, 100));
        protected VrsToggleSetting m_BlankPageIgnoreHoles  = NewToggle("IgnoreHoles");
        protected VrsRangeSetting  m_BrightnessOutput      = NewRange("BWBrightness", new Range(0, 100));
        /// <summary>
        /// BrightnessBW and BrightnessOutput share the VRS key "BWBrightness". The constructor sets
        /// SettingInfo to null on the Output copy, so only BrightnessBW loads from or writes to
        /// that key.
        /// </summary>
        protected VrsRangeSetting  m_BrightnessBW           = NewRange("BWBrightness", new Range(0, 100));
        protected VrsRangeSetting  m_BrightnessGray        = NewRange("GrayBrightness", new Range(0, 100));
        protected VrsRangeSetting  m_BrightnessColor       = NewRange("ColorBrightness", new Range(0, 100));
        protected VrsToggleSetting m_ColorDetect           = NewToggle("ColorDetect");
        protected VrsRangeSetting  m_ColorDetectContentSensitivity 
                                                           = NewRange("ColorContentAggr", new Range(0, 100));
        protected VrsToggleSetting m_ColorDetectIgnoreBGColor
                                                           = NewToggle("IgnoreBackgroundColor");
        protected VrsToggleSetting m_ColorDetectObject     = NewToggle("ColorSmallObject");
        protected VrsRangeSetting  m_ColorDetectObjectSensitivity
                                                           = NewRange("ColorSmallObjectAggr", new Range(0, 100));
        protected VrsRangeSetting  m_ContrastBW            = NewRange("BWContrast", new Range(0, 100));
        /// <summary>
        /// ContrastOutput shares "BWContrast" with ContrastBW, and GammaRaw shares "GrayGamma" with
        /// GammaGray. Their SettingInfo is set to null in the constructor for the same reason.
        /// </summary>
        protected VrsRangeSetting  m_ContrastOutput        = NewRange("BWContrast", new Range(0, 100));
        protected VrsRangeSetting  m_ContrastColor         = NewRange("ColorContrast", new Range(0, 100));
        protected VrsRangeSetting  m_ContrastGray          = NewRange("GrayContrast", new Range(0, 100));
        protected VrsRangeSetting  m_ConstrastSensitivity  = NewRange("ContrastSensitivity", new Range(1, 5));
        protected VrsRangeSetting  m_CompressionQuality    = NewRange("CompressionQuality", new Range(0, 100));
        protected VrsSetting<System.Drawing.Rectangle>
                                   m_CropRectangle         = NewSetting<System.Drawing.Rectangle>("CropRectangle");
        protected VrsToggleSetting m_DeskewContent         = NewToggle("DeskewContent");
        protected VrsToggleSetting m_DeskewEdges           = NewToggle("DeskewEdges");
        protected VrsRangeSetting  m_DespeckleSize         = NewRange("DespeckleAggr", new Range(0, 100));
        protected VrsToggleSetting m_EdgeCleanup           = NewToggle("EdgeCleanup");
        protected VrsToggleSetting m_EdgeFill              = NewToggle("EdgeFill");
        protected VrsRangeSetting  m_LineWeight            = NewRange("LineWeight", new Range(1, 9));
        protected VrsToggleSetting m_FillHoles             = NewToggle("FillHoles");
        protected VrsRangeSetting  m_GammaGray             = NewRange("GrayGamma", new Range(-100, 100));
        protected VrsRangeSetting  m_GammaColor            = NewRange("ColorGamma", new Range(-100, 100));
        protected VrsRangeSetting  m_GammaRaw              = NewRange("GrayGamma", new Range(-100, 100));
        protected VrsToggleSetting m_Halftone              = NewToggle("Halftone");
        protected VrsRangeSetting  m_HalftoneDensity       = NewRange("HalftoneDensity", new Range(0, 100));
        protected VrsToggleSetting m_IntelligentCleanup    = NewToggle("IntelligentCleanup");
        protected VrsToggleSetting m_InvertBrightness      = NewToggle("InvertBrightness");
        protected VrsColorModeSetting m_OutputColor        = NewColorMode("ColorMode");
        protected VrsToggleSetting m_MergeSides            = NewToggle("MergeSides");
        protected VrsEnumSetting<PaperSize>
                                   m_MergeMaxSize          = NewEnum<PaperSize>("MergeMaxSize");
        protected VrsRangeSetting  m_NoiseSensitivity      = NewRange("NoiseSensitivity", new Range(1, 5));
        protected VrsToggleSetting m_PatchCodeReading      = NewToggle("PatchEnable");
        protected VrsFlagsSetting<Orientation>
                                   m_PatchCodeSearchDirections
                                                           = NewFlags<Orientation>("PatchSearchDirection");
        protected VrsColorModeSetting m_RawColor           = NewColorMode("RawColor");
        protected VrsSetting<int>  m_RotateAngle           = NewSetting<int>("RotateAngle");
        protected VrsEnumSetting<Rotation>
                                   m_RotateFront           = NewEnum<Rotation>("RotateFront");
        protected VrsEnumSetting<Rotation>
                                   m_RotateBack            = NewEnum<Rotation>("RotateBack");
        protected VrsToggleSetting m_SnapToWhite           = NewToggle("BGSnapToWhite");
        protected Setting<double>  m_ScanWidth             = new Setting<double>();
        protected ToggleSetting    m_UseHVRS               = new ToggleSetting(false);

        #endregion

        #region Constructors
        /// <summary>
        ///   Constructs and initializes a VrsSettingsManager
        /// </summary>
        /// <param name="settingsMode">The mode this VrsSettingsManager is operating in</param>
        public VrsSettingsManager(SettingsMode settingsMode)
        {
            // The static counter is not synchronized, so IDs are unique only when instances are
            // created on a single thread.
            m_MyInstanceId = m_numInstances++;
            m_LicenseLevel = ToLicenseLevel(EclipseLicensing.GetSecurityManagerLicense());

            this.SettingsMode = settingsMode;
            DefaultName = "VrsSettingsManager";

            // All controllers are registered and configured inside one action, so change handling
            // runs as a single change.
            DoInAction(delegate()
            {
                AddController(m_ActualOutputColor, Resources.ActualOutputColor, ActualOutputColorAction);
                AddController(m_AnalyzeColor, Resources.AnalyzeColor, AnalyzeColorAction);
                AddController(m_AnnotateImages, Resources.AnnotateImages, AnnotateImagesAction);
                AddController(m_AnnotationLeftOffset, Resources.AnnotationLeftOffset, AnnotationLeftOffsetAction);
                AddController(m_AnnotationOffsetUnits, Resources.AnnotationOffsetUnits, AnnotationOffsetUnitsAction);
                AddController(this.m_AnnotationOrientation, Resources.AnnotationOrientation, AnnotationOrientationAction);
                AddController(m_AnnotationString, Resources.AnnotationString, AnnotationStringAction);
                AddController(m_AnnotationTopOffset, Resources.AnnotationTopOffset, AnnotationTopOffsetAction);
                AddController(m_ApplicationMode, ApplicationModeAction);
                AddController(m_AutoBrightness, Resources.AutoBrightness, AutoBrightnessAction);
                AddController(m_AutoContrast, Resources.AutoContrast, AutoContrastAction);
                AddController(m_AutoCrop, Resources.AutoCrop, AutoCropAction);
                AddController(m_AutoDeskew, Resources.AutoDeskew, AutoDeskewAction);
                AddController(m_AutoOrientation, Resources.AutoOrientation, AutoOrientationAction);
                AddController(m_BackgroundSmoothing, Resources.BackgroundSmoothing, BackgroundSmoothingAction);
                AddController(m_BackgroundSmoothness, Resources.BackgroundSmoothness, BackgroundSmoothnessAction);
                AddController(m_BackgroundSmoothingColor, Resources.BackgroundSmoothingColor, BackgroundSmoothingColorAction);
                AddController(this.m_BarcodeAlgorithm, Resources.BarcodeAlgorithm, BarcodeAlgorithmAction);
                AddController(m_BarcodeChecksum, Resources.BarcodeCheckSum, BarcodeCheckSumAction);
                AddController(m_BarcodeHeight, Resources.BarcodeHeight, BarcodeHeightAction);
                AddController(m_BarcodeMinLength, Resources.BarcodeMinLength, BarcodeMinLengthAction);
                AddController(m_BarcodeMaxPerLine, Resources.BarcodeMaxPerLine, BarcodeMaxPerLineAction);
                AddController(m_BarcodeMaxPerPage, Resources.BarcodeMaxPerPage, BarcodeMaxPerPageAction);
                AddController(this.m_BarcodeQuality, Resources.BarcodeQuality, BarcodeQualityAction);
                AddController(m_BarcodeReading, Resources.BarcodeReading, BarcodeReadingAction);
                AddController(m_BarcodeSearchDirections, Resources.BarcodeSearchDirections, BarcodeSearchDirectionsAction);
                AddController(m_BarcodeTypes, Resources.BarcodeTypes, BarcodeTypesAction);
                AddController(m_BarcodeWidth, Resources.BarcodeWidth, BarcodeWidthAction);
                AddController(m_BlankPageDeletion, Resources.BlankPageDeletion, BlankPageDeletionAction);
                AddController(m_BlankPageDeletionVRS, null, BlankPageDeletionVRSAction);
                AddController(m_BlankPageDetection, Resources.BlankPageDetection, BlankPageDetectionAction);
                AddController(m_BlankPageContentSensitivity, Resources.BlankPageContentSensitivity, BlankPageContentSensitivityAction);
                AddController(m_BlankPageIgnoreHoles, Resources.BlankPageIgnoreHoles, BlankPageIgnoreHolesAction);
                AddController(m_BrightnessBW, Resources.BrightnessBW, BrightnessBWAction);
                AddController(m_BrightnessColor, Resources.BrightnessColor, BrightnessColorAction);
                AddController(m_BrightnessGray, Resources.BrightnessGray, BrightnessGrayAction);
                AddController(m_BrightnessOutput, Resources.BrightnessOutput, BrightnessOutputAction);
                // Clearing SettingInfo makes LoadVrsCmdSettings and SetStateSetting skip this
                // mirror, so the shared key is owned only by the BW setting.
                m_BrightnessOutput.SettingInfo = null;
                AddController(m_ColorDetect, Resources.ColorDetect, ColorDetectAction);
                AddController(m_ColorDetectContentSensitivity, Resources.ColorDetectContentSensitivity, ColorDetectContentSensitivityAction);
                AddController(m_ColorDetectIgnoreBGColor, Resources.ColorDetectIgnoreBGColor, ColorDetectIgnoreBGColorAction);
                AddController(m_ColorDetectObject, Resources.ColorDetectObject, ColorDetectObjectAction);
                AddController(m_ColorDetectObjectSensitivity, Resources.ColorDetectObjectSensitivity, ColorDetectObjectSensitivityAction);
                AddController(m_CompressionQuality, Resources.CompressionQuality, CompressionQualityAction);
                AddController(m_ContrastBW, Resources.ContrastBW, ContrastBWAction);
                AddController(m_ContrastColor, Resources.ContrastColor, ContrastColorAction);
                AddController(m_ContrastGray, Resources.ContrastGray, ContrastGrayAction);
                AddController(m_ContrastOutput, Resources.ContrastOutput, ContrastOutputAction);
                m_ContrastOutput.SettingInfo = null;
                AddController(m_ConstrastSensitivity, Resources.ContrastSensitivity, ContrastSensitivityAction);
                AddController(m_CropRectangle, Resources.CropRectangle, CropRectangleAction);
                AddController(m_DeskewContent, Resources.DeskewContent, DeskewContentAction);
                AddController(m_DeskewEdges, Resources.DeskewEdges, DeskewEdgesAction);
                AddController(m_DespeckleSize, Resources.DespeckleSize, DespeckleSizeAction);
                AddController(m_EdgeCleanup, Resources.EdgeCleanup, EdgeCleanupAction);
                AddController(m_EdgeFill, Resources.EdgeFill, EdgeFillAction);
                AddController(m_LineWeight, Resources.LineWeight, LineWeightAction);
                AddController(m_FillHoles, Resources.FillHoles, FillHolesAction);
                AddController(m_GammaGray, Resources.GammaGray, GammaGrayAction);
                AddController(m_GammaColor, Resources.GammaColor, GammaColorAction);
                AddController(m_GammaRaw, Resources.GammaOutput, GammaRawAction);
                m_GammaRaw.SettingInfo = null;
                AddController(m_Halftone, Resources.Halftone, HalftoneAction);
                AddController(m_HalftoneDensity, Resources.HalftoneDensity, HalftoneDensityAction);
                AddController(m_IgnorePictures, Resources.IgnorePictures, IgnorePicturesAction);
                AddController(m_IntelligentCleanup, Resources.IntelligentCleanup, IntelligentCleanupAction);
                AddController(m_InvertBrightness, Resources.InvertBrightness, InvertBrightnessAction);
                AddController(m_OutputColor, Resources.OutputColor, OutputColorAction);
                AddController(m_MergeSides, Resources.MergeSides, MergeSidesAction);
                AddController(m_MergeMaxSize, Resources.MergeMaxSize, MergeMaxSizeAction);
                AddController(m_NoiseSensitivity, Resources.NoiseSensitivity, NoiseSensitivityAction);
                AddController(m_PatchCodeReading, Resources.PatchCodeReading, PatchCodeReadingAction);
                AddController(m_PatchCodeSearchDirections, Resources.PatchCodeSearchDirections, PatchCodeSearchDirectionsAction);
                AddController(m_RawColor, Resources.RawColor, RawColorAction);
                AddController(m_RotateAngle, Resources.RotateAngle, RotateAngleAction);
                AddController(m_RotateFront, Resources.RotateFront, RotateFrontAction);
                AddController(m_RotateBack, Resources.RotateBack, RotateBackAction);
                AddController(m_ScanWidth);
                AddController(m_SnapToWhite, Resources.SnapToWhite, SnapToWhiteAction);
                AddController(m_UseHVRS, Resources.UseHVRS, UseHVRSAction);

                m_ActualOutputColor.Description = Resources.ActualOutputColorTooltip;
                m_AnalyzeColor.Description = Resources.AnalyzeColorTooltip;
                m_AnnotateImages.Description = Resources.AnnotateImagesTooltip;
                m_AnnotationLeftOffset.Description = Resources.AnnotationLeftOffsetTooltip;
                m_AnnotationOffsetUnits.Description = Resources.AnnotationOffsetUnitsTooltip;
                this.m_AnnotationOrientation.Description = Resources.AnnotationOrientationTooltip;
                m_AnnotationString.Description = Resources.AnnotationStringTooltip;
                m_AnnotationTopOffset.Description = Resources.AnnotationTopOffsetTooltip;
                m_AutoBrightness.Description = Resources.AutoBrightnessTooltip;
                m_AutoContrast.Description = Resources.AutoContrastTooltip;
                m_AutoCrop.Description = Resources.AutoCropTooltip;
                m_AutoDeskew.Description = Resources.AutoDeskewTooltip;
                m_AutoOrientation.Description = Resources.AutoOrientationTooltip;
                m_BackgroundSmoothing.Description = Resources.BackgroundSmoothingTooltip;
                m_BackgroundSmoothness.Description = Resources.BackgroundSmoothnessTooltip;
                m_BackgroundSmoothingColor.Description = Resources.BackgroundSmoothingColorTooltip;
                this.m_BarcodeAlgorithm.Description = Resources.BarcodeAlgorithmTooltip;
                m_BarcodeChecksum.Description = Resources.BarcodeCheckSumTooltip;
                m_BarcodeHeight.Description = Resources.BarcodeHeightTooltip;
                m_BarcodeMinLength.Description = Resources.BarcodeMinLengthTooltip;
                m_BarcodeMaxPerLine.Description = Resources.BarcodeMaxPerLineTooltip;
                m_BarcodeMaxPerPage.Description = Resources.BarcodeMaxPerPageTooltip;
                this.m_BarcodeQuality.Description = Resources.BarcodeQualityTooltip;
                m_BarcodeReading.Description = Resources.BarcodeReadingTooltip;
                m_BarcodeSearchDirections.Description = Resources.BarcodeSearchDirectionsTooltip;
                m_BarcodeTypes.Description = Resources.BarcodeTypesTooltip;
                m_BarcodeWidth.Description = Resources.BarcodeWidthTooltip;
                m_BlankPageDeletion.Description = Resources.BlankPageDeletionTooltip;
                m_BlankPageDetection.Description = Resources.BlankPageDetectionTooltip;
                m_BlankPageContentSensitivity.Description = Resources.BlankPageContentSensitivityTooltip;
                m_BlankPageIgnoreHoles.Description = Resources.BlankPageIgnoreHolesTooltip;
                m_BrightnessBW.Description = Resources.BrightnessBWTooltip;
                m_BrightnessBW.DisabledMessage = Resources.BrightnessBWDisabledMessage;
                m_BrightnessColor.Description = Resources.BrightnessColorTooltip;
                m_BrightnessColor.DisabledMessage = Resources.BrightnessColorDisabledMessage;
                m_BrightnessGray.Description = Resources.BrightnessGrayTooltip;
                m_BrightnessGray.DisabledMessage = Resources.BrightnessGrayDisabledMessage;
                m_BrightnessOutput.Description = Resources.BrightnessOutputTooltip;
                m_ColorDetect.Description = Resources.ColorDetectTooltip;
                m_ColorDetectContentSensitivity.Description = Resources.ColorDetectContentSensitivityTooltip;
                m_ColorDetectIgnoreBGColor.Description = Resources.ColorDetectIgnoreBGColorTooltip;
                m_ColorDetectObject.Description = Resources.ColorDetectObjectTooltip;
                m_ColorDetectObjectSensitivity.Description = Resources.ColorDetectObjectSensitivityTooltip;
                m_CompressionQuality.Description = Resources.CompressionQualityTooltip;
                m_ContrastBW.Description = Resources.ContrastBWTooltip;
                m_ContrastBW.DisabledMessage = Resources.ContrastBWDisabledMessage;
                m_ContrastColor.Description = Resources.ContrastColorTooltip;
                m_ContrastColor.DisabledMessage = Resources.ContrastColorDisabledMessage;
                m_ContrastGray.Description = Resources.ContrastGrayTooltip;
                m_ContrastGray.DisabledMessage = Resources.ContrastGrayDisabledMessage;
                m_ContrastOutput.Description = Resources.ContrastOutputTooltip;
                m_ConstrastSensitivity.Description = Resources.ContrastSensitivityTooltip;
                m_CropRectangle.Description = Resources.CropRectangleTooltip;
                m_DeskewContent.Description = Resources.DeskewContentTooltip;
                m_DeskewEdges.Description = Resources.DeskewEdgesTooltip;
                m_DespeckleSize.Description = Resources.DespeckleSizeTooltip;
                m_EdgeCleanup.Description = Resources.EdgeCleanupTooltip;
                m_EdgeFill.Description = Resources.EdgeFillTooltip;
                m_FillHoles.Description = Resources.FillHolesTooltip;
                m_LineWeight.Description = Resources.LineWeightTooltip;
                m_LineWeight.DisabledMessage = Resources.LineWeightDisabledMessage;
                m_GammaGray.Description = Resources.GammaGrayTooltip;
                m_GammaGray.DisabledMessage = Resources.GammaGrayDisabledMessage;
                m_GammaColor.Description = Resources.GammaColorTooltip;
                m_GammaColor.DisabledMessage = Resources.GammaColorDisabledMessage;
                m_GammaRaw.Description = Resources.GammaOutputTooltip;
                m_Halftone.Description = Resources.HalftoneTooltip;
                m_HalftoneDensity.Description = Resources.HalftoneDensityTooltip;
                m_IntelligentCleanup.Description = Resources.IntelligentCleanupTooltip;
                m_InvertBrightness.Description = Resources.InvertBrightnessTooltip;
                m_IgnorePictures.Description = Resources.IgnorePicturesTooltip;
                m_MergeSides.Description = Resources.MergeSidesTooltip;
                m_NoiseSensitivity.Description = Resources.NoiseSensitivity;
                m_OutputColor.Description = Resources.OutputColorTooltip;
                m_PatchCodeReading.Description = Resources.PatchCodeReadingTooltip;
                m_PatchCodeSearchDirections.Description = Resources.PatchCodeSearchDirectionsTooltip;
                m_OutputColor.DisabledMessage = Resources.OutputColorDisabledMessage;
                m_RawColor.Description = Resources.RawImageColorTooltip;
                m_RotateAngle.Description = Resources.RotateAngleTooltip;
                m_RotateFront.Description = Resources.RotateFrontTooltip;
                m_RotateBack.Description = Resources.RotateBackTooltip;
                m_SnapToWhite.Description = Resources.SnapToWhiteTooltip;

                // Assigning through the property also loads every registered VRS setting from the
                // new command settings. For that reason the controllers are registered first.
                this.VrsCmdSettings = new VrsCmdSettings();

                if (this.SettingsMode == SettingsMode.Correcting)
                {
                    // The value is set false before the controller is disabled, so Correcting mode
                    // starts with AutoOrientation off.
                    m_AutoOrientation.Value = false;
                    m_AutoOrientation.Enabled = false;
                    m_AutoOrientation.DisabledMessage = Resources.AutoOrientationDisabledMessage;
                }

                // In @Capture HVRS There is no way to know whether merging will work or not,
                // so enable it always. Toolkit must document that on
                // Galtarix eclipses, the result is the same whether or not
                // Toolkit tries to merge.
                // Ie. Toolkit controls merging for @Capture,
                //      but VRS knows better for Galtarix eclipses.
                m_MergeSides.DisabledMessage = Resources.DisabledUnderCurrentConditionsDisabledMessage;

                /* UI may write to m_ApplicationMode, but complication of setting
                 * and getting current value from event handler is more
                 * complex than needed, so simply read the value.
                 * Toolkit app writer will be given an example of how to do this. */
                m_ApplicationMode.ReadOnly = true;

                /* This comes after setting VrsCmdSettings above, to save
                 * setting VrsCmdSettings twice, which would do the
                 * UpdateActualOutputColor twice unnecessarily - this way we can
                 * do it during normal toolkit initialization */
                UseHVRS.Value = false;                       
                UseHVRS.Description = Resources.UseHVRSTooltip;
                                               
                this.Name        = Resources.VRSSettingsManagerName;
                this.Description = Resources.VRSSettingsManagerTooltip;
            });
        }
        #endregion

        #region Properties

        #region General

        /// <summary>
        /// The kind of application the VrsSettingsManager is being setup for-
        /// Scanning, Correcting, or Interactive.
        /// This differentiates which kinds of widgets are instantiated.
        /// </summary>
        public SettingsMode SettingsMode 
        {
            get { return m_SettingsMode; }
            set { m_SettingsMode = value; }
        }

        /// <summary>
        /// Set all toggles' tooltip types to the same type of tooltip.
        /// </summary>
        public TooltipType AllTooltipsType
        {
            set
            {
                // The action returns Changes.None, so setting the tooltip type raises no change
                // notification.
                InvokeAction((ChangeAction)delegate()
                {
                    ForEachController(delegate(Controller controller)
                    {
                        controller.TooltipType = value;
                        return false;
                    }, true);

                    return Changes.None;
                });
            }
        }

        #endregion

        #region VRS Commands Settings

        private VrsCmdSettings m_VrsCmdSettings;

        /// <summary>
        /// The VrsCmdSettings object, initialized in the constructor body.
        /// </summary>
        public VrsCmdSettings VrsCmdSettings 
        {
            get { return m_VrsCmdSettings; }
            set 
            { 
                m_VrsCmdSettings = value;
                LoadVrsCmdSettings();
            }
        }

        /// <summary>
        /// Load the VrsCmdSettings into the VRS settings manager. All instances of the VrsSettingsManager
        /// using a single VrsCmdSettings will change
        /// </summary>
        public void CustomizeSettingsForScanner(ScannerCapabilities scannerCapabilities)
        {
            // The shared command settings are changed, so every manager that uses this
            // VrsCmdSettings instance is affected. Only this instance reloads its controllers
            // here.
            this.VrsCmdSettings.CustomizeSettingsForScanner(scannerCapabilities);

            LoadVrsCmdSettings();

            // This is set after the reload so the scanner's HVRS capability wins over any loaded
            // value.
            UseHVRS.Value = scannerCapabilities.HasHVRS;
        }

        #endregion

        #region BarCode

        /// <summary>
        /// Names corresponding to the bar code types.
        /// The indices correspond the upper nibble in the bar code type bits.
        /// Ex. bar code type "0" is "" (An invalid type)
        ///     bar code type "1" is "Code 39"
        ///     bar code type "2" is "Interleaved 2 of 5"
        ///     bar code type "3" is "Code 128"
        ///     bar code type "4" is "EAN"
        ///     bar code type "5" is "UPC-A"
        ///     bar code type "6" is "UPC-E"
        ///     bar code type "7" is "Codabar"
        ///     bar code type "8" is "Code 93"
        ///     bar code type "9" is "Post Net"
        ///     bar code type "A" is "Linear 2 of 5"
        ///     bar code type "B" is "Aztec"
        ///     bar code type "C" is "PDF 417"
        ///     bar code type "D" is "Data Matrix"
        ///     bar code type "E" is "Maxicode"
        ///     bar code type "F" is "QR"
        /// </summary>
        public static string[] BarCodeTypeNames =
            new string[]
            {
                "",
                "Code 39",
                "Interleaved 2 of 5",
                "Code 128",
                "EAN",
                "UPC-A",
                "UPC-E",
                "Codabar",
                "Code 93",
                "Post Net",
                "Linear 2 of 5",
                "Aztec",
                "PDF 417",
                "Data Matrix",
                "Maxicode",
                "QR"
            };

        /// <summary>
        /// Get the currently allowed bar code types, given the currently enabled bar code types.
        /// </summary>
        /// <param name="types">The currently enabled bar code types</param>
        /// <returns>The list of currently allowed bar code types.</returns>
        /// 
        public System.Collections.Generic.List<BarcodeTypeFlags> GetAllowedBarCodeTypes(BarcodeTypeFlags types)
        {
            System.Collections.Generic.List<BarcodeTypeFlags> allowed = new System.Collections.Generic.List<BarcodeTypeFlags>();

            allowed = Utils.AllValues<BarcodeTypeFlags>();

            // Each selected type removes the types that cannot be combined with it. A type stays
            // in the list when it conflicts only with itself, so the current selection remains
            // allowed.
            if ((types & BarcodeTypeFlags.EAN) != 0)
            {
                // EAN13 means the code type UPC-A is also included in EAN13
                allowed.Remove(BarcodeTypeFlags.UPC_A);
            }
            if ((types & BarcodeTypeFlags.UPC_A) != 0)
            {
                // UPC-A means the code type EAN13 is also included in UPC-A
                allowed.Remove(BarcodeTypeFlags.EAN);
                allowed.Remove(BarcodeTypeFlags.UPC_E);
            }
            if ((types & BarcodeTypeFlags.UPC_E) != 0)
            {
                // UPC-E13 means the code type UPC-A is also included in UPC-E
                allowed.Remove(BarcodeTypeFlags.UPC_A);
            }
            if ((types & BarcodeTypeFlags.Interleaved2of5) != 0)
            {
                // 2 of 5 Interleaved excludes the code type 2 of 5 Linear
                allowed.Remove(BarcodeTypeFlags.Linerar2of5);
            }
            if ((types & BarcodeTypeFlags.Linerar2of5) != 0)
            {
                // 2 of 5 Linear excludes the code type 2 of 5 Interleaved
                allowed.Remove(BarcodeTypeFlags.Interleaved2of5);
            }

            return allowed;
        }

        /// <summary>
        /// Do any of the selected barcode types have checksums?
        /// </summary>
        /// <param name="types">The selected barcode types.</param>
        /// <returns>Whether any of the selected barcode types have checksums</returns>
        public bool HasTypeWithCheckSum(BarcodeTypeFlags types)
        {
            // Only Codabar, Code 39 and Interleaved 2 of 5 enable the checksum option.
            return ((types & BarcodeTypeFlags.CODABAR) != 0) ||
                   ((types & BarcodeTypeFlags.Code3of9) != 0) ||
                   ((types & BarcodeTypeFlags.Interleaved2of5) != 0);
        }

        #endregion

        #endregion // Public

        #region Private

        #region Fields

        protected static int m_numInstances = 0;
        protected int m_MyInstanceId;

        /// <summary>
        /// The highest level of license under which the VRS driver will operate with
        /// this configuration of the driver's settings.
        /// </summary>
        protected LicenseLevel m_LicenseLevel;

        #endregion

        #region Non-widget members
        public VrsColorModeSetting ActualOutputColor
        {
            get { return m_ActualOutputColor; }
        }                                              
        #endregion //non-widget members  

        #region Widget members

        #region Color detection

        /// <summary>
        /// Apply color detection to determine whether a page is color or grayscale.
        /// This is valid with Correcting or Scanning (to analyze on-board images), but not with Interactive.
        /// </summary>
        public ToggleSetting AnalyzeColor
        {
            get { return m_AnalyzeColor; }
        }
        /// <summary>
        /// Automatic color detection is used to determine that each page of a multi-page document is Black-and-White,
        /// Grayscale, or Color. This allows Black-and-White or Grayscale pages to be output as such without incurring
        /// the extra file size associated with a Color image.
        /// This is valid with Correcting or Scanning (to analyze on-board images), but not with Interactive.
        /// </summary>
        public ToggleSetting ColorDetect
        {
            get { return m_ColorDetect; }
        }
        /// <summary>
        /// This controls the amount of Color detection that is done.
        /// </summary>
        public RangeSetting ColorDetectContentSensitivity
        {
            get { return m_ColorDetectContentSensitivity; }
        }
        /// <summary>
        /// Ignore colored background when analyzing image color.
        /// </summary>
        public ToggleSetting ColorDetectIgnoreBGColor
        {
            get { return m_ColorDetectIgnoreBGColor; }
        }
        /// <summary>
        /// This is used to amplify the detection of small color features.
        /// </summary>
        public ToggleSetting ColorDetectObject
        {
            get { return m_ColorDetectObject; }
        }
        /// <summary>
        /// Small color dections sensitivity.
        /// </summary>
        public RangeSetting ColorDetectObjectSensitivity
        {
            get { return m_ColorDetectObjectSensitivity; }
        }

        #endregion

        #region Annotation

        public RangeSetting AnnotateImages
        {
            get { return m_AnnotateImages; }
        }

        public Setting<int> AnnotationLeftOffset
        {
            get { return m_AnnotationLeftOffset; }
        }

        public DiscreteSetting<Units> AnnotationOffsetUnits
        {
            get { return m_AnnotationOffsetUnits; }
        }

        public DiscreteSetting<AnnotationOrientation> AnnotationOrientation
        {
            get { return m_AnnotationOrientation; }
        }

        public VrsSetting<string> AnnotationString
        {
            get { return m_AnnotationString; }
        }

        public VrsSetting<int> AnnotationTopOffset
        {
            get { return m_AnnotationTopOffset; }
        }
        #endregion

        /// <summary>
        /// The mode in which the driver will operate.
        /// </summary>
        public Setting<ApplMode> ApplicationMode
        {
            get { return m_ApplicationMode; }
        }

        #region Auto group

        /// <summary>
        /// Automatically adjusts the image brightness.
        /// </summary>
        public ToggleSetting AutoBrightness
        {
            get { return m_AutoBrightness; }
        }
        /// <summary>
        /// Automatically adjust image contrast.
        /// </summary>
        public ToggleSetting AutoContrast
        {
            get { return m_AutoContrast; }
        }
        /// <summary>
        /// Find and isolate imaged data in a document.
        /// This is valid with Correcting or Scanning (to analyze on-board images), but not with Interactive.
        /// </summary>
        public ToggleSetting AutoCrop
        {
            get { return m_AutoCrop; }
        }
        /// <summary>
        /// Rotate the document to the nearest 90 degree orientation.
        /// </summary>
        public ToggleSetting AutoOrientation
        {
            get { return m_AutoOrientation; }
        }
        /// <summary>
        /// Detect skew and reduce the image angle and skew, both in the defined detection frame
        /// to yield a square and straight image.
        /// </summary>
        public ToggleSetting AutoDeskew
        {
            get { return m_AutoDeskew; }
        }
        #endregion

        #region Barcode group

        public DiscreteSetting<BarcodeAlgorithm> BarcodeAlgorithm
        {
            get { return m_BarcodeAlgorithm; }
        }
        /// <summary>
        /// Barcode quality confirmation.
        /// </summary>
        public ToggleSetting BarcodeCheckSum
        {
            get { return m_BarcodeChecksum; }
        }
        /// <summary>
        /// Minimum barcode height.
        /// </summary>
        public Setting<int> BarcodeHeight
        {
            get { return m_BarcodeHeight; }
        }
        /// <summary>
        /// Minimum barcode length.
        /// </summary>
        public Setting<int> BarcodeMinLength
        {
            get { return m_BarcodeMinLength; }
        }
        /// <summary>
        /// Max barcodes per line.
        /// </summary>
        public Setting<int> BarcodeMaxPerLine
        {
            get { return m_BarcodeMaxPerLine; }
        }
        /// <summary>
        /// Max barcodes per page.
        /// </summary>
        public Setting<int> BarcodeMaxPerPage
        {
            get { return m_BarcodeMaxPerPage; }
        }
        /// <summary>
        /// Barcode quality confirmation level.
        /// </summary>
        public DiscreteSetting<BarcodeQuality> BarcodeQuality
        {
            get { return m_BarcodeQuality; }
        }
        /// <summary>
        /// Find and read Barcode.
        /// </summary>
        public ToggleSetting BarcodeReading
        {
            get { return m_BarcodeReading; }
        }
        /// <summary>
        /// Barcode search directions.
        /// </summary>
        public FlagsSetting<Orientation> BarcodeSearchDirections
        {
            get { return m_BarcodeSearchDirections; }
        }
        /// <summary>
        /// Barcode Type selections.
        /// </summary>
        public FlagsSetting<BarcodeTypeFlags> BarcodeTypes
        {
            get { return m_BarcodeTypes; }
        }
        /// <summary>
        /// Minimum barcode width.
        /// </summary>
        public Setting<int> BarcodeWidth
        {
            get { return m_BarcodeWidth; }
        }
        #endregion

        #region Blank page group

        /// <summary>
        /// Delete all blank pages
        /// </summary>
        public ToggleSetting BlankPageDeletion
        {
            get { return m_BlankPageDeletion; }
        }
        /// <summary>
        /// A simulated Blank Page Deletion/Detection feature. The boolean
        /// BlankPageDeletion/BlankPageDetection is mapped to a full set of Galtarix VRS capabilities:
        /// Blank Page Deletion/Detection, Content Sensitivity and Ignore Holes.
        /// </summary>
        private ToggleSetting BlankPageDeletionVRS
        {
            get { return m_BlankPageDeletionVRS; }
        }
        /// <summary>
        /// Identifies blank pages and modifies them to indicate a blank page.
        /// </summary>
        public ToggleSetting BlankPageDetection
        {
            get { return m_BlankPageDetection; }
        }
        /// <summary>
        /// Tune Content capacity for your image type.
        /// </summary>
        public RangeSetting BlankPageContentSensitivity
        {
            get { return m_BlankPageContentSensitivity; }
        }
        /// <summary>
        /// Configures the blank page deletion process to consider holes as part of an image.
        /// </summary>
        public ToggleSetting BlankPageIgnoreHoles
        {
            get { return m_BlankPageIgnoreHoles; }
        }

        #endregion

        #region Brightness-Contrast-Gamma

        /// <summary>
        /// Adjust image brightness.
        /// </summary>
        public RangeSetting BrightnessBW
        {
            get { return m_BrightnessBW; }
        }
        /// <summary>
        /// Adjust image brightness.
        /// </summary>
        public RangeSetting BrightnessColor
        {
            get { return m_BrightnessColor; }
        }
        /// <summary>
        /// Adjust image brightness.
        /// </summary>
        public RangeSetting BrightnessGray
        {
            get { return m_BrightnessGray; }
        }
        /// <summary>
        /// Adjust image brightness for the mode selected in ActualOutputColor
        /// </summary>
        public RangeSetting BrightnessOutput
        {
            get { return m_BrightnessOutput; }
        }
        /// <summary>
        /// Adjust image Contrast.
        /// </summary>
        public RangeSetting ContrastBW
        {
            get { return m_ContrastBW; }
        }
        /// <summary>
        /// Adjust image Contrast.
        /// </summary>
        public RangeSetting ContrastGray
        {
            get { return m_ContrastGray; }
        }
        /// <summary>
        /// Adjust image Contrast.
        /// </summary>
        public RangeSetting ContrastColor
        {
            get { return m_ContrastColor; }
        }
        /// <summary>
        /// Adjust image Contrast for the mode selected in ActualOutputColor
        /// </summary>
        public RangeSetting ContrastOutput
        {
            get { return m_ContrastOutput; }
        }
        /// <summary>
        /// Sensitivity of Automatic Contrast.
        /// </summary>
        public RangeSetting ContrastSensitivity
        {
            get { return m_ConstrastSensitivity; }
        }

        /// <summary>
        /// Output quality for JPEG destinations, typically range from 25 (poor), 50 (medium), to 75 (good). The scale is 0-100.
        /// </summary>
        public RangeSetting CompressionQuality
        {
            get { return m_CompressionQuality; }
        }

        #endregion

        /// <summary>
        /// The desired crop rectangle. Valid on scanning and interactive post-processing apps with scanners that can send
        /// the raw image to the computer.
        /// </summary>
        public Setting<System.Drawing.Rectangle> CropRectangle
        {
            get { return m_CropRectangle; }
        }

        #region Deskew

        /// <summary>
        /// Rotate and level the content to a square, stabilized image.
        /// </summary>
        public ToggleSetting DeskewContent
        {
            get { return m_DeskewContent; }
        }
        /// <summary>
        /// Deskew the edges of the image.
        /// </summary>
        public ToggleSetting DeskewEdges
        {
            get { return m_DeskewEdges; }
        }
        /// <summary>
        /// Aggressiveness of speckle removal.
        /// </summary>
        public RangeSetting DespeckleSize
        {
            get { return m_DespeckleSize; }
        }

        #endregion

        #region Drop Out

        /// <summary>
        /// Remove dirt around the page without affecting data inside
        /// </summary>
        public ToggleSetting EdgeCleanup
        {
            get { return m_EdgeCleanup; }
        }
        /// <summary>
        /// Create a frame by replacing edges with light of dark pixels.
        /// </summary>
        public ToggleSetting EdgeFill
        {
            get { return m_EdgeFill; }
        }

        /// <summary>
        /// Enhances the quality of text in your image.
        /// </summary>
        public RangeSetting LineWeight
        {
            get { return m_LineWeight; }
        }

        /// <summary>
        /// Removes dark streaks in images received from a bad scanner, or faint holes produced by hole punch or staples.
        /// </summary>
        public ToggleSetting FillHoles
        {
            get { return m_FillHoles; }
        }

        #endregion

        #region Gamma

        /// <summary>
        /// Adjust gamma curve. Ranges from -100 to 100.
        /// </summary>
        public RangeSetting GammaGray
        {
            get { return m_GammaGray; }
        }
        /// <summary>
        /// Adjust gamma curve. Ranges from -100 to 100.
        /// </summary>
        public RangeSetting GammaColor
        {
            get { return m_GammaColor; }
        }
        /// <summary>
        /// Adjust gamma curve. Ranges from -100 to 100.
        /// Sets both GammaGray and GammaColor.
        /// </summary>
        public RangeSetting GammaRaw
        {
            get { return m_GammaRaw; }
        }

        #endregion

        #region Halftone

        public ToggleSetting Halftone
        {
            get { return m_Halftone; }
        }

        public RangeSetting HalftoneDensity
        {
            get { return m_HalftoneDensity; }
        }

        #endregion

        /// <summary>
        /// Ignore pictures while in Intelligent Cleanup
        /// </summary>
        public ToggleSetting IgnorePictures
        {
            get { return m_IgnorePictures; }
        }

        #region Intelligent Cleanup

        /// <summary>
        /// Fill noise holes and remove various line styles including underlines and boxes
        /// </summary>
        public ToggleSetting IntelligentCleanup
        {
            get { return m_IntelligentCleanup; }
        }

        /// <summary>
        /// algorithm processes dark backgrounds with light text so that the resulting
        /// image has white text on a dark background.
        /// </summary>
        public ToggleSetting InvertBrightness
        {
            get { return m_InvertBrightness; }
        }

        #endregion

        /// <summary>
        /// (Output Color) The image data output for the page.
        /// </summary>
        public DiscreteSetting<ColorMode> OutputColor
        {
            get { return m_OutputColor; }
        }

        #region Merge Sides

        /// <summary>
        /// If active, VRS combines both the front and back page images into singe page image. This ensures that the output document contains the same number of
        /// images as physical pages.
        /// </summary>
        public ToggleSetting MergeSides
        {
            get { return m_MergeSides; }
        }
        /// <summary>
        /// Maximun page size on which VRS cab perform a Merge Side operation.
        /// </summary>
        public Setting<PaperSize> MergeMaxSize
        {
            get { return m_MergeMaxSize; }
        }

        #endregion

        #region Noise control

        /// <summary>
        /// Adjust various noise-control features in the driver.
        /// </summary>
        public RangeSetting NoiseSensitivity
        {
            get { return m_NoiseSensitivity; }
        }

        #endregion

        #region Patch Codes

        /// <summary>
        /// Enables or disables patch code reading.
        /// This is valid with Correcting or Scanning (to analyze on-board images), but not with Interactive.
        /// </summary>
        public ToggleSetting PatchCodeReading
        {
            get { return m_PatchCodeReading; }
        }
        /// <summary>
        /// Sets image orientation for all patch codes in an image.
        /// </summary>
        public FlagsSetting<Orientation> PatchCodeSearchDirections
        {
            get { return m_PatchCodeSearchDirections; }
        }

        #endregion

        /// <summary>
        /// (Image Color) The color mode of the acquired image, only valid with scanners
        /// that can send the raw image to the computer.
        /// </summary>
        public DiscreteSetting<ColorMode> RawColor
        {
            get { return m_RawColor; }
        }

        #region Rotate/Flip

        /// <summary>
        /// Rotate the image a given number of degrees.
        /// </summary>
        public Setting<int> RotateAngle
        {
            get { return m_RotateAngle; }
        }
        /// <summary>
        /// Rotate or flip page image.
        /// </summary>
        public DiscreteSetting<Rotation> RotateFront
        {
            get { return m_RotateFront; }
        }
        /// <summary>
        /// Rotate or flip page image.
        /// </summary>
        public DiscreteSetting<Rotation> RotateBack
        {
            get { return m_RotateBack; }
        }

        #endregion

        #region Background color or smoothing

        /// <summary>
        /// Normalize dark pg-edges onto a lighter page-background color.
        /// </summary>
        public ToggleSetting BackgroundSmoothing
        {
            get { return m_BackgroundSmoothing; }
        }
        public RangeSetting BackgroundSmoothness
        {
            get { return m_BackgroundSmoothness; }
        }
        public DiscreteSetting<SmoothingColor> BackgroundSmoothingColor
        {
            get { return m_BackgroundSmoothingColor; }
        }
        /// <summary>
        /// Snaps the background smoothing color to white. A higher sensitivity results in more pixels closer to
        /// white being treated as white.
        /// </summary>
        public ToggleSetting SnapToWhite 
        {
            get { return m_SnapToWhite; }
        }

        #endregion

        public Setting<double> ScanWidth
        {
            get { return m_ScanWidth; }
        }

        public ToggleSetting UseHVRS
        {
            get { return m_UseHVRS; }
        }

        #endregion


        #endregion  //widget members

        #region Private methods

        /// <summary>
        /// Overriders can have the ActualOutputColor be the output color or the bit depth.
        /// </summary>
        protected virtual void ActualOutputColorAction(object sender, ChangedEventArgs e)
        {
            if (e.Changes.ValueChanged)
            {
                ColorChanged();
            }
        }

        #region Color Detect

        /// <summary>
        /// Handles AnalyzeColor enable/disable and value changes.
        /// </summary>
        protected void AnalyzeColorAction(object sender, ChangedEventArgs e)
        {
            // [AnalyzeColor] performs all of the functions of [ColorDetect], and can also analyze
            // the color of on-board images.
        }
        /// <summary>
        /// Updates AnalyzeColor enable/disable. Should be called when RawColor, ActualOutputColor
        /// or IntelligentCleanup changes.
        /// </summary>
        private void UpdateAnalyzeColor()
        {
            EnableControllerForColors(AnalyzeColor, ColorMode.BW, ColorMode.Color);
            // AnalyzeColor also requires IntelligentCleanup to be enabled and checked.
            AnalyzeColor.Enabled &= IntelligentCleanup.Enabled && IntelligentCleanup.Value;
            if (IntelligentCleanup.Enabled == false || IntelligentCleanup.Value == false)
            {
                AnalyzeColor.DisabledMessage = MustBeSelectedMessage(IntelligentCleanup.Name);
            }
        }

        /// <summary>
        /// Handles annotation enable/disable and value changes.
        /// </summary>
        protected void AnnotateImagesAction(object sender, ChangedEventArgs e)
        {
        }

        protected void AnnotationLeftOffsetAction(object sender, ChangedEventArgs e)
        {

        }

        protected void AnnotationOffsetUnitsAction(object sender, ChangedEventArgs e)
        {

        }

        protected virtual void AnnotationOrientationAction(object sender, ChangedEventArgs e)
        {

        }

        protected void AnnotationTopOffsetAction(object sender, ChangedEventArgs e)
        {

        }

        protected void AnnotationStringAction(object sender, ChangedEventArgs e)
        {

        }

        /// <summary>
        /// Handles ApplicationMode value changes.
        /// </summary>
        protected void ApplicationModeAction(object sender, ChangedEventArgs e)
        {
            if (e.Changes.ValueChanged)
            {
                UpdateColorDetection();
            }
        }

        protected void AutoBrightnessAction(object sender, ChangedEventArgs e)
        {
            UpdateBrightnessContrastGamma();
        }

        /// <summary>
        /// Updates autoBrightness settings. Called when RawColor, m_ApplicationMode,
        /// ColorDetect, GammaGray, or GammaColor changes.
        /// </summary>
        private void UpdateAutoBrightness()
        {
            EnableControllerForColors(AutoBrightness, ColorMode.BW | ColorMode.Grayscale, ColorMode.Grayscale | ColorMode.Color);
        }

        /// <summary>
        /// Handles AutoContrast enable/disable and value changes.
        /// </summary>
        /// 
        protected void AutoContrastAction(object sender, ChangedEventArgs e)
        {
            if (e.Changes.EnabledChanged || e.Changes.ValueChanged)
            {
                UpdateAutoContrast();
            }
        }

        /// <summary>
        /// Updates AutoContrast settings. Called when RawColor, ColorDetect, GammaGray,
        /// or GammaColor changes.
        /// </summary>
        protected void UpdateAutoContrast()
        {
            EnableControllerForColors(AutoContrast, ColorMode.BW, ColorMode.Grayscale | ColorMode.Color);
            // ContrastSensitivity and IntelligentCleanup follow AutoContrast, so turning
            // AutoContrast off disables cleanup and everything that depends on it.
            ContrastSensitivity.Enabled = AutoContrast.Enabled && AutoContrast.Value;
            if (!ContrastSensitivity.Enabled)
            {
                ContrastSensitivity.DisabledMessage = MustBeSelectedMessage(AutoContrast.Name);
            }
            IntelligentCleanup.Enabled = AutoContrast.Enabled && AutoContrast.Value;
            if (!IntelligentCleanup.Enabled)
            {
                IntelligentCleanup.DisabledMessage = MustBeSelectedMessage(AutoContrast.Name);
            }
        }

        /// <summary>
        /// Handles AutoCrop enable/disable and value changes.
        /// </summary>
        protected void AutoCropAction(object sender, ChangedEventArgs e)
        {
        }

        /// <summary>
        /// Updates AutoCrop settings. Called when RawColor or ColorDetect changes.
        /// </summary>
        protected void UpdateAutoCrop()
        {
            EnableControllerForColors(AutoCrop, ColorMode.BW | ColorMode.Grayscale | ColorMode.Color, ColorMode.Grayscale | ColorMode.Color);
        }

        /// <summary>
        /// Handles AutoDeskew enable/disable and value changes.
        /// </summary>
        protected void AutoDeskewAction(object sender, ChangedEventArgs e)
        {
            if (e.Changes.EnabledChanged || e.Changes.ValueChanged)
            {
                UpdateDeskewType();
            }
        }

        /// <summary>
        /// Updates AutoDeskew settings. Called when RawColor or ColorDetect changes.
        /// </summary>
        protected void UpdateAutoDeskew()
        {
            EnableControllerForColors(AutoDeskew, ColorMode.BW | ColorMode.Grayscale | ColorMode.Color, ColorMode.Grayscale | ColorMode.Color);
        }

        /// <summary>
        /// Handles AutoOrientation value changes.
        /// </summary>
        protected virtual void AutoOrientationAction(object sender, ChangedEventArgs e)
        {
            if (e.Changes.ValueChanged)
            {
                // In Correcting mode AutoOrientation is locked off, and any external attempt to
                // change it throws.
                if (e.Changes.IsExternal(ChangeFlags.Value) && SettingsMode == SettingsMode.Correcting)
                {
                    throw new ToolkitException(this, Resources.AutoOrientationToggleControllerException);
                }
            }
        }

        /// <summary>
        /// Updates AutoOrientation settings.
        /// </summary>
        protected void UpdateAutoOrientation()
        {
            // AutoOrientation is never available in Correcting mode.
            AutoOrientation.Enabled = (SettingsMode != SettingsMode.Correcting);
        }

        /// <summary>
        /// Handles BackgroundSmoothing enable/disable and value changes.
        /// Called when RawColor or ApplicationMode (@Capture or Galtarix or CaptureOnBoard) changes.
        /// </summary>
        protected void BackgroundSmoothingAction(object sender, ChangedEventArgs e)
        {
            UpdateBackgroundSmoothing();
        }

        /// <summary>
        /// Updates BackgroundSmoothing settings. Called when BackgroundSmoothingcolor or m_UseHVRS changes.
        /// </summary>
        protected void UpdateBackgroundSmoothing()
        {
            // Smoothing is enabled for Color from a Color raw image, or for Grayscale output when
            // the raw image is Color, the mode is Correcting, or HVRS is off. It is never enabled
            // for BW output.
            BackgroundSmoothing.Enabled =
                (RawColor.Value == ColorMode.Color && ActualOutputColor.Value == ColorMode.Color) ||
                (ActualOutputColor.Value == ColorMode.Grayscale &&
                (RawColor.Value == ColorMode.Color ||
                SettingsMode == SettingsMode.Correcting || !UseHVRS.Value));

            BackgroundSmoothness.Enabled = BackgroundSmoothing.Value && BackgroundSmoothing.Enabled;
            BackgroundSmoothingColor.Enabled = BackgroundSmoothness.Enabled;
            // SnapToWhite needs HVRS, and it is pointless when the smoothing color is already
            // White.
            SnapToWhite.Capable = UseHVRS.Value;
            if (!SnapToWhite.Capable)
            {
                SnapToWhite.IncapableMessage = Resources.SnapToWhiteIncapableMessage;
            }

            SnapToWhite.Enabled = BackgroundSmoothingColor.Enabled &&
                                 !(BackgroundSmoothingColor.Value == SmoothingColor.White);
            if (!BackgroundSmoothing.Enabled)
            {
                // The HVRS-specific message is chosen only for gray-to-gray scanning with HVRS.
                // Every other disabled case uses the BW message.
                if ((UseHVRS.Value &&
                     (SettingsMode != SettingsMode.Correcting)) &&
                    (ActualOutputColor.Value == ColorMode.Grayscale) &&
                    (RawColor.Value == ColorMode.Grayscale))
                {
                    BackgroundSmoothing.DisabledMessage = Resources.BackgroundSmoothingHVRSGrayDisabledMessage;
                }
                else
                {
                    BackgroundSmoothing.DisabledMessage = Resources.BackgroundSmoothingBWDisabledMessage;
                }
            }

            // The dependent controls share one "must be selected" message, whether smoothing is
            // disabled or just unchecked.
            if ((BackgroundSmoothing.Enabled == false) || (BackgroundSmoothing.Value == false))
            {
                BackgroundSmoothness.DisabledMessage = MustBeSelectedMessage(BackgroundSmoothing.Name);
                BackgroundSmoothingColor.DisabledMessage = BackgroundSmoothness.DisabledMessage;
                SnapToWhite.DisabledMessage = BackgroundSmoothness.DisabledMessage;
            }
        }

        /// <summary>
        /// Handles BackgroundSmoothness value changes.
        /// </summary>
        protected void BackgroundSmoothnessAction(object sender, ChangedEventArgs e)
        {
        }

        /// <summary>
        /// Handles BackgroundSmoothingColor value changes.
        /// </summary>
        protected void BackgroundSmoothingColorAction(object sender, ChangedEventArgs e)
        {
            UpdateBackgroundSmoothing();
        }

        /// <summary>
        /// Handles BarcodeAlgorithm value changes.
        /// </summary>
        protected void BarcodeAlgorithmAction(object sender, ChangedEventArgs e)
        {
            // Ignore. All settings can go together at the same time.
        }


        protected void BarcodeCheckSumAction(object sender, ChangedEventArgs e)
        {
        }


        protected void BarcodeReadingAction(object sender, ChangedEventArgs e)
        {
        }


        protected void BarcodeHeightAction(object sender, ChangedEventArgs e)
        {

        }

        protected void BarcodeMinLengthAction(object sender, ChangedEventArgs e)
        {

        }

        protected void BarcodeMaxPerLineAction(object sender, ChangedEventArgs e)
        {

        }

        protected void BarcodeMaxPerPageAction(object sender, ChangedEventArgs e)
        {

        }

        protected void BarcodeQualityAction(object sender, ChangedEventArgs e)
        {

        }

        protected void BarcodeSearchDirectionsAction(object sender, ChangedEventArgs e)
        {

        }

        protected void BarcodeTypesAction(object sender, ChangedEventArgs e)
        {
            // Only value changes are handled. This handler sets EnabledValues itself, so reacting
            // to other changes would process its own updates.
            if (!e.Changes.ValueChanged)
            {
                // we are only interested in changes to the values
                // enabled values is set by this method
                return;
            }

            // Get the current selected bar code types
            BarcodeTypeFlags types = BarcodeTypes.Value;

            // Get the allowed types, based on what the caller selected + what the API is able to support.
            System.Collections.Generic.List<BarcodeTypeFlags> allowed = GetAllowedBarCodeTypes(types);

            // We need to make sure that what's currently selected does not confict with the allowed types.
            // If it does, then we remove the conflicting bits.
            BarcodeTypeFlags newTypes = BarcodeTypeFlags.None;
            // The selection is kept only to the bits of types that are still allowed, and bits for
            // mutually exclusive types are dropped. For example, EAN and UPC_A together remove
            // each other, so both are cleared.
            foreach (BarcodeTypeFlags val in allowed)
            {
                newTypes |= (val & types);
            }

            // update the selected types (this might remove some bits)
            BarcodeTypes.Value = newTypes;

            // Set the enabled values in the BarcodeTypes controller
            BarcodeTypes.EnabledValues = allowed;
            BarcodeTypes.DefaultValueDisabledMessage = Resources.BarCodeTypeIncompatibleDisabledMessage;

            // enable/disable the checksum setting
            BarcodeCheckSum.Enabled = HasTypeWithCheckSum(BarcodeTypes.Value);
            BarcodeCheckSum.DisabledMessage = Resources.BarCodeTypeWithChecksumRequiredDisabledMessage;
        }


        protected void BarcodeWidthAction(object sender, ChangedEventArgs e)
        {

        }


        protected void BlankPageDeletionAction(object sender, ChangedEventArgs e)
        {
            // Blank-page handling is not offered in Correcting mode. It is forced off on every
            // change there.
            if (this.SettingsMode == SettingsMode.Correcting)
            {
                BlankPageDeletion.Enabled = false;
                BlankPageDeletion.Value = false;
                return;
            }

            // Deletion and detection exclude each other. Setting one clears the other, and that in
            // turn raises the other's handler.
            if (e.Changes.ValueChanged && BlankPageDeletion.Value)
            {
                BlankPageDetection.Value = false;
            }
            if (e.Changes.ValueChanged)
            {
                UpdateBlankPage();
            }
        }

        protected void BlankPageDeletionVRSAction(object sender, ChangedEventArgs e)
        {
            if (e.Changes.ValueChanged)
            {
                if (BlankPageDeletionVRS.Value)
                {
                    // The combined VRS toggle turns on deletion only when detection is not already
                    // selected, so both never end up true.
                    BlankPageDeletion.Value = !BlankPageDetection.Value;
                }
                else
                {
                    BlankPageDeletion.Value = false;
                }
            }
        }

        protected void BlankPageDetectionAction(object sender, ChangedEventArgs e)
        {
            if (this.SettingsMode == SettingsMode.Correcting)
            {
                BlankPageDetection.Enabled = false;
                BlankPageDetection.Value = false;
                return;
            }

            if (e.Changes.ValueChanged && BlankPageDetection.Value)
            {
                BlankPageDeletion.Value = false;
            }
            if (e.Changes.ValueChanged)
            {
                UpdateBlankPage();
            }
        }

        protected void UpdateBlankPage()
        {
            // The VRS toggle mirrors whether either blank-page mode is on. Its setter feeds
            // BlankPageDeletionVRSAction, which writes back to BlankPageDeletion.
            BlankPageDeletionVRS.Value = BlankPageDeletion.Value || BlankPageDetection.Value;

            BlankPageContentSensitivity.Enabled = (BlankPageDetection.Value) || (BlankPageDeletion.Value);
            BlankPageIgnoreHoles.Enabled = (BlankPageDetection.Value) || (BlankPageDeletion.Value);
            // The message is set only when both toggles are disabled, not when they are merely
            // unchecked.
            if (!BlankPageDetection.Enabled && !BlankPageDeletion.Enabled)
            {
                BlankPageContentSensitivity.DisabledMessage =
                    MustBeSelectedMessage(BlankPageDetection.Name);
                BlankPageIgnoreHoles.DisabledMessage = BlankPageContentSensitivity.DisabledMessage;
            }
        }

        protected void BlankPageContentSensitivityAction(object sender, ChangedEventArgs e)
        {

        }

        protected void BlankPageIgnoreHolesAction(object sender, ChangedEventArgs e)
        {

        }

        protected void BrightnessBWAction(object sender, ChangedEventArgs e)
        {
            // An Output mirror is synced only when its color matches ActualOutputColor. This keeps
            // BrightnessOutput equal to the per-color value that is in effect.
            if (e.Changes.ValueChanged && ActualOutputColor.Value == ColorMode.BW)
            {
                BrightnessOutput.Value = BrightnessBW.Value;
                // Only external edits turn off the automatic modes. Internal syncing between the
                // mirrors does not reset them.
                if (e.Changes.IsExternal(ChangeFlags.Value))
                {
                    BrightnessValueExternalChange();
                }
            }
        }

        protected void BrightnessColorAction(object sender, ChangedEventArgs e)
        {
            if (e.Changes.ValueChanged && ActualOutputColor.Value == ColorMode.Color)
            {
                BrightnessOutput.Value = BrightnessColor.Value;
                if (e.Changes.IsExternal(ChangeFlags.Value))
                {
                    BrightnessValueExternalChange();
                }
            }
        }

        protected void BrightnessGrayAction(object sender, ChangedEventArgs e)
        {
            if (e.Changes.ValueChanged && ActualOutputColor.Value == ColorMode.Grayscale)
            {
                BrightnessOutput.Value = BrightnessGray.Value;
                if (e.Changes.IsExternal(ChangeFlags.Value))
                {
                    BrightnessValueExternalChange();
                }
            }
        }

        protected void BrightnessOutputAction(object sender, ChangedEventArgs e)
        {
            if (e.Changes.ValueChanged)
            {
                // This pushes the Output value back to the per-color setting for the current
                // color. There is no case for None or combined modes, so those cases copy nothing.
                switch (ActualOutputColor.Value)
                {
                    case ColorMode.BW:
                        BrightnessBW.Value = BrightnessOutput.Value;
                        break;
                    case ColorMode.Grayscale:
                        BrightnessGray.Value = BrightnessOutput.Value;
                        break;
                    case ColorMode.Color:
                        BrightnessColor.Value = BrightnessOutput.Value;
                        break;
                }
                if (e.Changes.IsExternal(ChangeFlags.Value))
                {
                    BrightnessValueExternalChange();
                }
            }
        }

        protected void BrightnessValueExternalChange()
        {
            // A manual brightness change overrides the matching automatic adjustment. For BW
            // output, AutoContrast is cleared too.
            switch (ActualOutputColor.Value)
            {
                case ColorMode.BW:
                    AutoBrightness.Value = false;
                    AutoContrast.Value = false;
                    break;
                case ColorMode.Grayscale:
                    AutoBrightness.Value = false;
                    break;
                case ColorMode.BW | ColorMode.Grayscale:
                case ColorMode.Color:
                    break;
            }
        }

        /// <summary>
        /// Handles ColorDetect enable/disable and value changes.
        /// </summary>
        protected void ColorDetectAction(object sender, ChangedEventArgs e)
        {
            // Color detection is forced off in Correcting mode, whatever the incoming value.
            if (SettingsMode == SettingsMode.Correcting)
            {
                ColorDetect.Value = false;
            }
            if (e.Changes.ValueChanged || e.Changes.EnabledChanged)
            {
                UpdateColorDetection();
                UpdateActualOutputColor();
            }
        }

        /// <summary>
        /// Updates ColorDetect settings in response to changes in RawColor and in stand-alone mode ColorMode.
        /// </summary>
        protected void UpdateColorDetection()
        {
            // Detection needs a Color raw image and a mode other than ApplMode.Other. In
            // Interactive mode the output color must also be Color.
            ColorDetect.Enabled = RawColor.Value == ColorMode.Color &&
                                  // These external changes ensure that we get optional image interaction processing,
                                  // even with @Capture application-integrated mode:
                                  (SettingsMode != SettingsMode.Interactive || OutputColor.Value == ColorMode.Color) &&
                                  ApplicationMode.Value != ApplMode.Other;
            if (!ColorDetect.Enabled)
            {
                if (ApplicationMode.Value == ApplMode.Other)
                {
                    ColorDetect.DisabledMessage = Resources.IOT_ACD_DisabledMessage;
                }
                else
                {
                    ColorDetect.DisabledMessage = Resources.ColorDetectRequiresColorMode;
                }
            }
            // With ApplMode.ISISonTop, the detection options follow the ColorDetect value even when
            // ColorDetect itself is disabled.
            bool ColorDetectable =
                ColorDetect.Enabled ||
                ApplicationMode.Value == ApplMode.ISISonTop;
            ColorDetectContentSensitivity.Enabled = ColorDetect.Value && ColorDetectable;
            ColorDetectIgnoreBGColor.Enabled = ColorDetect.Value && ColorDetectable;
            ColorDetectObject.Enabled = ColorDetect.Value && ColorDetectable;
            ColorDetectIgnoreBGColor.DisabledMessage = MustBeSelectedMessage(ColorDetect.Name);
            ColorDetectContentSensitivity.DisabledMessage = MustBeSelectedMessage(ColorDetect.Name);
            ColorDetectObject.DisabledMessage = MustBeSelectedMessage(ColorDetect.Name);
            UpdateColorDetectObject();
        }

        protected void ColorDetectContentSensitivityAction(object sender, ChangedEventArgs e)
        {

        }

        protected void ColorDetectIgnoreBGColorAction(object sender, ChangedEventArgs e)
        {

        }

        protected void ColorDetectObjectAction(object sender, ChangedEventArgs e)
        {
            UpdateColorDetectObject();
        }

        protected void UpdateColorDetectObject()
        {
            ColorDetectObjectSensitivity.Enabled = ColorDetectObject.Enabled && ColorDetectObject.Value;
            if (!ColorDetectObjectSensitivity.Enabled)
            {
                ColorDetectObjectSensitivity.DisabledMessage = MustBeSelectedMessage(ColorDetectObject.Name);
            }
        }

        protected void ColorDetectObjectSensitivityAction(object sender, ChangedEventArgs e)
        {

        }

        protected void CompressionQualityAction(object sender, ChangedEventArgs e)
        {

        }

        protected void ContrastBWAction(object sender, ChangedEventArgs e)
        {
            if (e.Changes.ValueChanged && ActualOutputColor.Value == ColorMode.BW)
            {
                ContrastOutput.Value = ContrastBW.Value;
                if (e.Changes.IsExternal(ChangeFlags.Value))
                {
                    ContrastValueExternalChange();
                }
            }
        }

        protected void ContrastGrayAction(object sender, ChangedEventArgs e)
        {
            if (e.Changes.ValueChanged && ActualOutputColor.Value == ColorMode.Grayscale)
            {
                ContrastOutput.Value = ContrastGray.Value;
                if (e.Changes.IsExternal(ChangeFlags.Value))
                {
                    ContrastValueExternalChange();
                }
            }
        }

        protected void ContrastColorAction(object sender, ChangedEventArgs e)
        {
            if (e.Changes.ValueChanged && ActualOutputColor.Value == ColorMode.Color)
            {
                ContrastOutput.Value = ContrastColor.Value;
                if (e.Changes.IsExternal(ChangeFlags.Value))
                {
                    ContrastValueExternalChange();
                }
            }
        }

        protected void ContrastOutputAction(object sender, ChangedEventArgs e)
        {
            if (e.Changes.ValueChanged)
            {
                switch (ActualOutputColor.Value)
                {
                    case ColorMode.BW:
                        ContrastBW.Value = ContrastOutput.Value;
                        break;
                    case ColorMode.Grayscale:
                        ContrastGray.Value = ContrastOutput.Value;
                        break;
                    case ColorMode.Color:
                        ContrastColor.Value = ContrastOutput.Value;
                        break;
                }
                if (e.Changes.IsExternal(ChangeFlags.Value))
                {
                    ContrastValueExternalChange();
                }
            }
        }

        protected void ContrastValueExternalChange()
        {
            // For Grayscale output, a manual contrast change clears AutoBrightness, not
            // AutoContrast.
            switch (ActualOutputColor.Value)
            {
                case ColorMode.BW:
                    AutoContrast.Value = false;
                    break;
                case ColorMode.Grayscale:
                    AutoBrightness.Value = false;
                    break;
                case ColorMode.BW | ColorMode.Grayscale:
                case ColorMode.Color:
                    break;
            }
        }

        protected void ContrastSensitivityAction(object sender, ChangedEventArgs e)
        {

        }

        protected void CropRectangleAction(object sender, ChangedEventArgs e)
        {

        }

        /// <summary>
        /// Handles DeskewContent value changes.
        /// </summary>
        protected void DeskewContentAction(object sender, ChangedEventArgs e)
        {
            // DeskewContent and DeskewEdges can't both be off. Clearing one sets the other.
            if (e.Changes.ValueChanged && !DeskewContent.Value)
            {
                DeskewEdges.Value = true;
            }
        }

        /// <summary>
        /// Handles DeskewEdges enable/disable and value changes.
        /// </summary>
        protected void DeskewEdgesAction(object sender, ChangedEventArgs e)
        {
            if (e.Changes.ValueChanged && !DeskewEdges.Value)
            {
                DeskewContent.Value = true;
            }
        }

        private void UpdateDeskewType()
        {
            DeskewContent.Enabled = AutoDeskew.Enabled && AutoDeskew.Value;
            if (!DeskewContent.Enabled)
            {
                DeskewContent.DisabledMessage = MustBeSelectedMessage(AutoDeskew.Name);
            }

            DeskewEdges.Enabled = AutoDeskew.Enabled && AutoDeskew.Value;
            if (!DeskewEdges.Enabled)
            {
                DeskewEdges.DisabledMessage = MustBeSelectedMessage(AutoDeskew.Name);
            }
        }

        /// <summary>
        /// Handles DespeckleSize value changes.
        /// </summary>
        protected void DespeckleSizeAction(object sender, ChangedEventArgs e)
        {
            UpdateDespeckleSize();
        }

        private void UpdateDespeckleSize()
        {
            // GetState demonstrates that Despeckling occures even with a Color image
            EnableControllerForColors(DespeckleSize, ColorMode.BW, ColorMode.BW | ColorMode.Grayscale | ColorMode.Color);

            // call into the VRS Command interface to enable or disable despeckle
            VrsCmdSettings.DespeckleEnable = DespeckleSize.Value > 0 ? 1 : 0;
        }

        /// <summary>
        /// Handles EdgeCleanup value changes.
        /// </summary>
        protected void EdgeCleanupAction(object sender, ChangedEventArgs e)
        {
        }

        /// <summary>
        /// Updates EdgeCleanup settings. Called when ColorDetect or RawColor changes.
        /// </summary>
        protected void UpdateEdgeCleanup()
        {
            EnableControllerForColors(EdgeCleanup, ColorMode.BW | ColorMode.Grayscale | ColorMode.Color, ColorMode.Grayscale | ColorMode.Color);
        }

        /// <summary>
        /// Handles EdgeFill value changes.
        /// </summary>
        protected void EdgeFillAction(object sender, ChangedEventArgs e)
        {
        }

        /// <summary>
        /// Updates EdgeFill settings. Called when ColorDetect or RawColor changes.
        /// </summary>
        protected void UpdateEdgeFill()
        {
            EnableControllerForColors(EdgeFill, ColorMode.BW | ColorMode.Grayscale | ColorMode.Color, ColorMode.Grayscale | ColorMode.Color);
        }

        /// <summary>
        /// Handles FillHoles value changes.
        /// </summary>
        protected void FillHolesAction(object sender, ChangedEventArgs e)
        {
        }

        /// <summary>
        /// Updates FillHoles settings. Called when RawColor or ColorDetect changes.
        /// </summary>
        protected void UpdateFillHoles()
        {
            EnableControllerForColors(FillHoles, ColorMode.BW | ColorMode.Grayscale | ColorMode.Color, ColorMode.Grayscale | ColorMode.Color);
        }

        /// <summary>
        /// Handles GammaColor setting and enable/disable changes.
        /// </summary>
        protected void GammaColorAction(object sender, ChangedEventArgs e)
        {
            // GammaRaw mirrors the per-color gamma of the current raw color. For example, with
            // Color raw, GammaColor 20 makes GammaRaw 20.
            if (e.Changes.ValueChanged && RawColor.Value == ColorMode.Color)
            {
                GammaRaw.Value = GammaColor.Value;
            }
        }

        /// <summary>
        /// Handles GammaGray setting and enable/disable changes.
        /// </summary>
        protected void GammaGrayAction(object sender, ChangedEventArgs e)
        {
            if (e.Changes.ValueChanged && RawColor.Value == ColorMode.Grayscale)
            {
                GammaRaw.Value = GammaGray.Value;
                if (e.Changes.IsExternal(ChangeFlags.Value))
                {
                    AutoBrightness.Value = false;
                }
            }
            // External gamma edits clear AutoBrightness for Grayscale output, even when the raw
            // color does not match.
            if (e.Changes.IsExternal(ChangeFlags.Value))
            {
                GammaValueExternalChange();
            }
        }

        /// <summary>
        /// Handles GammaRaw setting and enable/disable changes.
        /// </summary>
        protected void GammaRawAction(object sender, ChangedEventArgs e)
        {
            if (e.Changes.ValueChanged)
            {
                switch (RawColor.Value)
                {
                    case ColorMode.Grayscale:
                        GammaGray.Value = GammaRaw.Value;
                        break;
                    case ColorMode.Color:
                        GammaColor.Value = GammaRaw.Value;
                        break;
                }
                if (e.Changes.IsExternal(ChangeFlags.Value))
                {
                    GammaValueExternalChange();
                }
            }
        }

        protected void GammaValueExternalChange()
        {
            if (ActualOutputColor.Value == ColorMode.Grayscale)
            {
                AutoBrightness.Value = false;
            }
        }

        protected void UpdateBrightnessContrastGamma()
        {
            EnableControllerForColors(BrightnessBW, ColorMode.BW, c_ColorOrGray);
            EnableControllerForColors(ContrastBW, ColorMode.BW, c_ColorOrGray);
            EnableControllerForColors(BrightnessGray, ColorMode.Grayscale, c_ColorOrGray);
            EnableControllerForColors(ContrastGray, ColorMode.Grayscale, c_ColorOrGray);
            EnableControllerForColors(GammaGray, ColorMode.BW | ColorMode.Grayscale, ColorMode.Grayscale);

            EnableControllerForColors(BrightnessColor, ColorMode.Color, ColorMode.Color);
            EnableControllerForColors(ContrastColor, ColorMode.Color, ColorMode.Color);
            EnableControllerForColors(ContrastColor, ColorMode.Color, ColorMode.Color);
            EnableControllerForColors(GammaColor, ColorMode.BW | ColorMode.Grayscale | ColorMode.Color, ColorMode.Color);

            EnableControllerForColors(BrightnessOutput, ColorMode.BW | ColorMode.Grayscale | ColorMode.Color, c_ColorOrGray);
            EnableControllerForColors(ContrastOutput, ColorMode.BW | ColorMode.Grayscale | ColorMode.Color, c_ColorOrGray);
            EnableControllerForColors(GammaRaw, ColorMode.BW | ColorMode.Grayscale | ColorMode.Color, c_ColorOrGray);
        }

        /// <summary>
        /// Updates the Enabled property and DisabledMessage of controller to show whether
        /// it is enabled in the current combination of RawColor and ActualOutputColor.
        /// </summary>
        protected void EnableControllerForColors(Controller controller, ColorMode outputColors, ColorMode rawColors)
        {
            // Both masks are ColorMode flag sets. The controller is enabled only when the current
            // raw color falls in rawColors and the actual output color falls in outputColors.
            bool inValidRawImageColor = (RawColor.Value & rawColors) != 0;
            bool inValidOutputColor = (ActualOutputColor.Value & outputColors) != 0;
            bool enabled = inValidRawImageColor && inValidOutputColor;
            controller.Enabled = enabled;
            if (!enabled)
            {
                // If the output color is valid, the raw color is the cause, so the message names
                // the raw colors joined with "or". Otherwise it names the output colors joined
                // with "and".
                controller.DisabledMessage = inValidOutputColor ?
                    string.Format(Resources.RawImageColorDisabledMessage, GetColorNames(rawColors, Resources.Or)) :
                    string.Format(Resources.AppliesOnlyToOutputColorDisabledMessage, GetColorNames(outputColors, Resources.And));
            }
        }

        /// <summary>
        /// Handles Halftone changes.
        /// </summary>
        protected void HalftoneAction(object sender, ChangedEventArgs e)
        {
            if (e.Changes.EnabledChanged ||
                e.Changes.ValueChanged)
            {
                UpdateHalftone();
            }
        }

        /// <summary>
        /// Handles HalftoneDensity value changes.
        /// </summary>
        protected void HalftoneDensityAction(object sender, ChangedEventArgs e)
        {

        }

        protected void UpdateHalftone()
        {
            EnableControllerForColors(Halftone, ColorMode.BW, c_ColorOrGray);
            
            HalftoneDensity.Enabled = Halftone.Enabled && Halftone.Value;

            if (!HalftoneDensity.Enabled)
            {
                HalftoneDensity.DisabledMessage = MustBeSelectedMessage(Halftone.Name);
            }
        }

        /// <summary>
        /// Handles IgnorePictures value changes.
        /// </summary>
        protected void IgnorePicturesAction(object sender, ChangedEventArgs e)
        {

        }

        /// <summary>
        /// Updates IgnorePictures settings.
        /// </summary>
        private void UpdateIgnorePictures()
        {
            EnableControllerForColors(IgnorePictures, ColorMode.BW, c_ColorOrGray);
            IgnorePictures.Enabled &= IntelligentCleanup.Enabled && IntelligentCleanup.Value;
            if (IntelligentCleanup.Enabled == false || IntelligentCleanup.Value == false)
            {
                IgnorePictures.DisabledMessage = MustBeSelectedMessage(IntelligentCleanup.Name);
            }
        }

        /// <summary>
        /// Handles InvertBrightness value changes.
        /// </summary>
        protected void InvertBrightnessAction(object sender, ChangedEventArgs e)
        {
        }

        /// <summary>
        /// Handles IntelligentCleanup value changes.
        /// </summary>
        /// 
        protected void IntelligentCleanupAction(object sender, ChangedEventArgs e)
        {
            if (e.Changes.EnabledChanged ||
                e.Changes.ValueChanged)
            {
                // Noise sensitivity, AnalyzeColor and IgnorePictures all depend on
                // IntelligentCleanup being enabled and checked.
                NoiseSensitivity.Enabled = IntelligentCleanup.Enabled && IntelligentCleanup.Value;
                if (NoiseSensitivity.Enabled == false)
                {
                    NoiseSensitivity.DisabledMessage = MustBeSelectedMessage(IntelligentCleanup.Name);
                }

                UpdateAnalyzeColor();
                UpdateIgnorePictures();
            }
        }

        /// <summary>
        /// Handles LineWeight value changes.
        /// </summary>
        protected void LineWeightAction(object sender, ChangedEventArgs e)
        {
        }

        /// <summary>
        /// Updates LineWeight settings. Called when ColorDetect or RawColor changes.
        /// </summary>
        private void UpdateLineWeight()
        {
            EnableControllerForColors(LineWeight, ColorMode.BW, c_AllColors);
        }
        /// <summary>
        /// Handles OutputColor value changes from the UI.
        /// </summary>
        protected void OutputColorAction(object sender, ChangedEventArgs e)
        {
            if (e.Changes.ValueChanged)
            {
                UpdateActualOutputColor();
            }
        }

        /// <summary>
        /// Updates what color modes can be output based on the raw color mode.
        /// </summary>
        protected void UpdateOutputColor()
        {
            // Scanning offers every color mode. Correcting and Interactive offer only the colors
            // the raw image can provide.
            if (SettingsMode == SettingsMode.Scanning)
            {
                OutputColor.EnabledValues = Utils.AllValues<ColorMode>();
            }
            if (SettingsMode == SettingsMode.Correcting || SettingsMode == SettingsMode.Interactive)
            {
                OutputColor.EnabledValues = Utils.GetAvailableColors(RawColor.Value);
                OutputColor.DefaultValueDisabledMessage = 
                    Resources.RawImageCannotProvideOutputColorDisabledMessage;
                if (SettingsMode == SettingsMode.Interactive)
                {
                    // VrsCmdLib.CapabilitiesFunctions.SetState() throws exception when HVRS + interactive. 
                    // generally, it doesn't allow changing the output color in interactive (notice, even with scan we should allow this, but there is
                    // a separate issue).
                    // It allows to change it, under (OutputColor != none), when !HVRS.
                    // We don't have a way to pass this to the application. So we prevent changing
                    // (in interactive mode only, of course).

                    if (UseHVRS.Value || (ApplicationMode.Value == ApplMode.Other)) 
                    {
                        // don't allow changes; write the current value as the only enabled value => the toolkit will prevent changes.
                        // NOTE: we can't call it UpdateActualOutputColor(), since this will try to set the new value and fail with exception inside VRS.
                        ActualOutputColor.EnabledValues = new List<ColorMode>(new ColorMode[] {ActualOutputColor.Value});
                    }
                    else
                    {
                        // allow modulo HVRS and LPAM.
                        ActualOutputColor.EnabledValues = OutputColor.EnabledValues;
                    }
                }
                ActualOutputColor.DefaultValueDisabledMessage =
                    Resources.RawImageCannotProvideOutputColorDisabledMessage;
            }
        }

        /// <summary>
        /// Handles MergeSides value changes from the UI.
        /// </summary>
        protected void MergeSidesAction(object sender, ChangedEventArgs e)
        {
            if (e.Changes.EnabledChanged || e.Changes.ValueChanged)
            {
                // MergeMaxSize is available only while merging is enabled and on.
                MergeMaxSize.Enabled = MergeSides.Enabled && MergeSides.Value;
            }
        }

        protected void MergeMaxSizeAction(object sender, ChangedEventArgs e)
        {

        }

        protected void NoiseSensitivityAction(object sender, ChangedEventArgs e)
        {

        }
        protected void PatchCodeReadingAction(object sender, ChangedEventArgs e)
        {
        }

        protected void PatchCodeSearchDirectionsAction(object sender, ChangedEventArgs e)
        {

        }

        protected void RotateAngleAction(object sender, ChangedEventArgs e)
        {
        }

        protected virtual void RotateFrontAction(object sender, ChangedEventArgs e)
        {
        }

        protected void RotateBackAction(object sender, ChangedEventArgs e)
        {
        }

        /// <summary>
        /// When this setting changes, it causes a whole series of related widgets to enable/disable and change values.
        /// </summary>
        protected void RawColorAction(object sender, ChangedEventArgs e)
        {
            if (e.Changes.ValueChanged)
            {
                // When RawColor is None or BW, GammaRaw is not resynced and only the output color
                // is recalculated. Any value outside the four handled cases throws.
                switch (RawColor.Value)
                {
                    case ColorMode.Grayscale:
                        m_GammaRaw.Value = m_GammaGray.Value;
                        break;
                    case ColorMode.Color:
                        m_GammaRaw.Value = m_GammaColor.Value;
                        break;
                        // The controller with value ColorMode.None is intended for when VRS or the driver does
                        // not provide an Image Color control, eg. PrintScan DSAVI:
                    default:
                        throw new UnexpectedValueException(this, RawColor.Value);
                    case ColorMode.None:
                    case ColorMode.BW:
                        break;
                }
                // A new raw color can lower ActualOutputColor, so the output color is derived
                // again.
                UpdateActualOutputColor();
            }
        }

        protected virtual void UpdateActualOutputColor()
        {
            // ActualOutputColor is the lower of OutputColor and RawColor by enum value, so the
            // output never asks for more color than the raw image has. For example, OutputColor
            // Color with RawColor Grayscale gives Grayscale. This assumes the ColorMode values
            // rise from BW through Grayscale to Color. When RawColor is None, OutputColor is used
            // as is.
            ActualOutputColor.Value = (RawColor.Value == ColorMode.None ||
                                       (int)OutputColor.Value <= (int)RawColor.Value) ?
                                      OutputColor.Value : RawColor.Value;
            ColorChanged();
        }

        #region Non-widget members

        /// <summary>
        /// Copies the per-color brightness and contrast into the Output pair for the current
        /// ActualOutputColor, then recomputes every color-dependent enable state. Any value outside
        /// BW, Grayscale and Color throws, so ActualOutputColor must never hold None or a
        /// combination of flags when this runs.
        /// </summary>
        protected virtual void ColorChanged()
        {
            switch (ActualOutputColor.Value)
            {
                case ColorMode.BW:
                    m_BrightnessOutput.Value = m_BrightnessBW.Value;
                    m_ContrastOutput.Value = m_ContrastBW.Value;
                    break;
                case ColorMode.Grayscale:
                    m_BrightnessOutput.Value = m_BrightnessGray.Value;
                    m_ContrastOutput.Value = m_ContrastGray.Value;
                    break;
                case ColorMode.Color:
                    m_BrightnessOutput.Value = m_BrightnessColor.Value;
                    m_ContrastOutput.Value = m_ContrastColor.Value;
                    break;
                default:
                    throw new UnexpectedValueException(this, ActualOutputColor.Value);
            }
            // These updates read ActualOutputColor and RawColor, so they must run after
            // ActualOutputColor has been set.
            UpdateAutoBrightness();
            UpdateAutoDeskew();
            // UpdateAutoContrast sets IntelligentCleanup.Enabled. AnalyzeColor and IgnorePictures
            // are refreshed only from IntelligentCleanupAction.
            UpdateAutoContrast();
            UpdateAutoCrop();
            UpdateBackgroundSmoothing();
            UpdateBrightnessContrastGamma();
            UpdateColorDetection();
            UpdateDespeckleSize();
            UpdateEdgeCleanup();
            UpdateEdgeFill();
            UpdateFillHoles();
            UpdateHalftone();
            UpdateLineWeight();
            // This runs last because in Interactive mode it pins ActualOutputColor.EnabledValues
            // to the value that was just computed.
            UpdateOutputColor();
        }
        #endregion


        /// <summary>
        /// Handles SnapToWhite value changes.
        /// </summary>
        protected void SnapToWhiteAction(object sender, ChangedEventArgs e)
        {
        }

        #region UseHVRS

        /// <summary>
        /// Handles UseHVRS value changes. Updates OutputColor and BackgroundSmoothing.
        /// </summary>
        protected void UseHVRSAction(object sender, ChangedEventArgs e)
        {
            if (e.Changes.ValueChanged)
            {
                UpdateOutputColor();
                UpdateBackgroundSmoothing();
                // don't update AnalyzeColor here - does not work right!
            }
        }

        #endregion

        #region Convenience methods

        protected string GetColorNames(ColorMode colorModes, string and_or)
        {
            List<ColorMode> colorList = GetColorList(colorModes);
            StringBuilder desc = new StringBuilder();

            // i runs one ahead of the item just appended. A comma follows each item except the
            // last two, and the and/or word goes before the last item. For example, three colors
            // give "BW, Grayscale or Color". A single color gets no separator.
            int i = 1;
            foreach (ColorMode mode in colorList)
            {
                desc.Append(GetColorName(mode));

                ++i;
                if (i < colorList.Count)
                {
                    desc.Append(", ");
                }
                else if (i == colorList.Count && colorList.Count > 1)
                {
                    desc.Append(" ");
                    desc.Append(and_or);
                    desc.Append(" ");
                }
            }
            return desc.ToString();
        }

        protected static string GetColorName(ColorMode color)
        {
            return ToolkitManager.GetEnumString(color);
        }

        protected static List<ColorMode> GetColorList(ColorMode colors)
        {
            List<ColorMode> list = new List<ColorMode>();

            // Flag combinations and a zero-valued member defined in ColorMode would also match
            // here. A zero member never matches because the AND with it is always 0.
            foreach (ColorMode mode in Enum.GetValues(typeof(ColorMode)))
            {
                if ((mode & colors) != 0)
                {
                    list.Add(mode);
                }
            }

            return list;
        }

        #endregion //Convenience Methods

        #region Convenience methods to set the settings state

        /// <summary>
        /// Set VrsCmdSettings state from Controller settings, so that updates can be sent to the Vrs DLL
        /// </summary>
        public void SetStateSetting(VrsCmdSettingInfo info, object value)
        {
            if (info != null)
            {
                VrsCmdSettings.SetSetting(info, value);
            }
        }

        #endregion Convenience methods to set the settings state

        /// <summary>
        /// The image-processing level of a licence tier the library reports; tiers without image
        /// processing give None.
        /// </summary>
        protected static LicenseLevel ToLicenseLevel(EclipseLicenseLevel level)
        {
            switch (level)
            {
                case EclipseLicenseLevel.VRSBasic: return LicenseLevel.Basic;
                case EclipseLicenseLevel.VRSDesktop: return LicenseLevel.Desktop;
                case EclipseLicenseLevel.VRSWorkgroup: return LicenseLevel.Workgroup;
                case EclipseLicenseLevel.VRSProduction: return LicenseLevel.Production;
                default: return LicenseLevel.None;
            }
        }

        /// <summary>
        /// Check that a VRS command's licensing requirements are satisfied by the driver settings.
        /// </summary>
        public bool ControllerLicensed(VrsCmdSettingInfo info)
        {
            if (info == null)
            {
                return true;
            }
            // A setting is licensed when the configured license level is at least the level the
            // command requires. A null info always counts as licensed.
            return m_LicenseLevel >= info.MinLicenseLevel;
        }

        /// <summary>
        /// Load a VrsCmdSettings object's state into the user interface.
        /// </summary>
        public void LoadVrsCmdSettings()
        {
            ForEachController(
                delegate(Controller controller)
                {
                    if (controller is IVrsSetting)
                    {
                        IVrsSetting vrs = (IVrsSetting)controller;
                        // Controllers with no SettingInfo, such as the Output and Raw mirrors, are
                        // not loaded.
                        if (vrs.SettingInfo != null)
                        {
                            vrs.LoadSetting(vrs.SettingInfo.GetValue(VrsCmdSettings));
                        }
                    }
                    return false;
                },
                false);
        }

        #region Static settings builders

        protected static VrsToggleSetting NewToggle(string settingName)
        {
            VrsCmdSettingInfo info = VrsCmdSettingInfo.Dictionary[settingName];
            // Each builder looks the name up in VrsCmdSettingInfo.Dictionary. A missing key throws
            // from the dictionary indexer during field initialization.
            VrsToggleSetting setting = new VrsToggleSetting(VrsCmdSettings.IntToBool((int)info.DefaultValue));
            setting.SettingInfo = info;
            return setting;
        }

        private static VrsRangeSetting NewRange(string settingName, Range range)
        {
            VrsCmdSettingInfo info = VrsCmdSettingInfo.Dictionary[settingName];
            // The VRS default is mapped from the driver's own range into the range shown in the
            // UI.
            int rangeValue = range.MapToRange((int)info.DefaultValue, info.SettingRange.Value);
            VrsRangeSetting setting = new VrsRangeSetting(rangeValue, range);
            setting.SettingInfo = info;
            return setting;
        }

        private static VrsColorModeSetting NewColorMode(string settingName)
        {
            VrsCmdSettingInfo info = VrsCmdSettingInfo.Dictionary[settingName];
            VrsColorModeSetting setting = new VrsColorModeSetting(VrsCmdSettings.IntToColorMode((int)info.DefaultValue),
                                                                  Utils.AllValues<ColorMode>());
            setting.SettingInfo = info;
            return setting;
        }

        private static VrsSmoothingColorSetting NewSmoothingColor(string settingName)
        {
            VrsCmdSettingInfo info = VrsCmdSettingInfo.Dictionary[settingName];
            VrsSmoothingColorSetting setting = new VrsSmoothingColorSetting((SmoothingColor)info.DefaultValue,
                Utils.AllValues<SmoothingColor>());
            setting.SettingInfo = info;
            return setting;
        }

        public static VrsSetting<TValue> NewSetting<TValue>(string settingName)
        {
            VrsCmdSettingInfo info = VrsCmdSettingInfo.Dictionary[settingName];
            VrsSetting<TValue> setting = new VrsSetting<TValue>((TValue)info.DefaultValue);
            setting.SettingInfo = info;
            return setting;
        }

        private static VrsEnumSetting<TEnum> NewEnum<TEnum>(string settingName)
        {
            VrsCmdSettingInfo info = VrsCmdSettingInfo.Dictionary[settingName];
            VrsEnumSetting<TEnum> setting = new VrsEnumSetting<TEnum>((TEnum)info.DefaultValue, Utils.AllValues<TEnum>());
            setting.SettingInfo = info;
            return setting;
        }

        public static VrsFlagsSetting<TFlagsEnum> NewFlags<TFlagsEnum>(string settingName)
        {
            VrsCmdSettingInfo info = VrsCmdSettingInfo.Dictionary[settingName];
            VrsFlagsSetting<TFlagsEnum> setting = new VrsFlagsSetting<TFlagsEnum>((TFlagsEnum)info.DefaultValue,
                Utils.AllValues<TFlagsEnum>());
            setting.SettingInfo = info;
            return setting;
        }

        private static VrsChecksumToggle NewBarcodeChecksum(string settingName)
        {
            VrsCmdSettingInfo info = VrsCmdSettingInfo.Dictionary[settingName];
            // The checksum toggle starts on only when the driver default equals 32.
            VrsChecksumToggle setting = new VrsChecksumToggle((int)info.DefaultValue == 32);
            setting.SettingInfo = info;
            return setting;
        }

        #endregion

        #region Helper methods

        protected static string MustBeSelectedMessage(string name)
        {
            return String.Format(Resources.NameMustBeSelectedDisabledMessage, name);
        }

        #endregion

        #endregion

        #endregion
    }
}
