using System;
using System.Collections.Generic;
using Galtarix.Eclipse.Toolkit.Pages;

namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>
    /// Serializable for transport. The Sheet itself is excluded and only plain page data crosses
    /// over.
    /// </summary>
    [Serializable]
    public class VrsRequest
    {
        /// <summary>
        /// Shared by all requests and never serialized. It counts correcting-mode pages, so every
        /// tenth page is checked differently.
        /// </summary>
        [NonSerialized]
        static long m_RequestCount;
        [NonSerialized]
        public Sheet Sheet;      // .NET CLR object (can't be transported to COM object)
        [Serializable]
        public struct PageInfo
        {
            public string InputImageFilename;
            public string OutputImageFilename;
            public string ClassifierImageFilename;
            public string HVRSScanResult;
            public string EclipseLicenseValidator;
            public EclipseLicenseLevel EclipseLicenseLevel;
            public Page.AutoProfileState AutoProfileState;
            public string ClassifierClassName;
            public int ClassifierConfidenceThreshold;
            /// <summary>
            /// A null page gives empty names, Demo license level and the default auto-profile
            /// state.
            /// </summary>
            public PageInfo(Page page)
            {
                if (page != null)
                {
                    InputImageFilename = page.MasterImage.Pathname;
                    OutputImageFilename = page.OutputImage.Pathname;
                    ClassifierImageFilename = page.ClassifierImage.Pathname;
                    HVRSScanResult = page.VrsCmdSettings.HvrsResults;
                    EclipseLicenseValidator = page.MasterImage.LicenseValidator;
                    AutoProfileState = page.AutoProfileStateOf;
                    ClassifierClassName = page.ClassifierClassName;
                    ClassifierConfidenceThreshold = page.VrsCmdSettings.AutoProfileConfidenceThreshold.GetValueOrDefault();

                    // Limit the EclipseLicenseLevel of a service application with the usage level of authorization
                    // This validation is skipped if SettingsMode is Processing, because the License level limit is already checked in the
                    // correcting request. This also allows us to limit usage to 10:1.

                    if (page.VrsCmdSettings.SettingsMode == SettingsMode.Correcting)
                    {
                        // The page's level is kept only if the license level allows it; otherwise
                        // it drops to Demo. Counts 0, 10, 20, and so on use GetLicenseLevel(true);
                        // all other counts use GetLicenseLevel(false).
                        EclipseLicenseLevel = (EclipseLicenseLevel)(((m_RequestCount++ % 10 == 0) ?
                            (ToolkitManager.GetLicenseLevel(true) >= page.EclipseLicenseLevel ? page.EclipseLicenseLevel : EclipseLicenseLevel.Demo)
                            : (ToolkitManager.GetLicenseLevel(false) >= page.EclipseLicenseLevel ? page.EclipseLicenseLevel : EclipseLicenseLevel.Demo)));
                    }
                    else
                    {
                        // In processing mode the level set by the correcting request is passed on
                        // unchanged.
                        EclipseLicenseLevel = page.EclipseLicenseLevel;
                    }

                }
                else
                {
                    InputImageFilename = null;
                    OutputImageFilename = null;
                    ClassifierImageFilename = null;
                    HVRSScanResult = null;
                    EclipseLicenseValidator = null;
                    EclipseLicenseLevel = EclipseLicenseLevel.Demo;
                    AutoProfileState = Page.AutoProfileState.Default;
                    ClassifierClassName = null;
                    ClassifierConfidenceThreshold = 0;
                }
            }
        }

        public PageInfo FrontInfo;
        public PageInfo BackInfo;
        public string ProfilePath;

        public string VrsCmdString;

        public ulong SheetSerialNumber;

        public DSO _DSO;
        public VrsRequest()
        {
        }
        public VrsRequest(Sheet sheet, string profilePath)
        {
            Sheet = sheet;
            _DSO = sheet._DSO;
            SheetSerialNumber = sheet.SerialNumber;
            // Command settings come from the front page, or from the back page when there is no
            // front.
            Page page = sheet.Front != null ? sheet.Front : sheet.Back;
            // Hack around backside portrait rotation until I can find a better way of solving the problem.
            // The problem is that Rotate Front applies to both sides, Rotate Back needs to be Landscape on flipped-over scanners
            // The "hack" had been to zero the command.RotateFront, but multiple people requested "Rotation" deskewing.
            // So we'll copy Rotate Back setting into command.RotateF
            int? savedFrontRotation = null;
            if (sheet.Front == null)
            {
                // For a back-only sheet, RotateBack is swapped into RotateFront only while the
                // command string is built.
                savedFrontRotation = page.VrsCmdSettings.RotateFront;
                page.VrsCmdSettings.RotateFront = page.VrsCmdSettings.RotateBack;
            }

            if (page.VrsCmdSettings.ColorDetect != 0 && page.VrsCmdSettings.RawColor == 1)
            {
                // This change to the page settings stays after the request is built; it is not
                // undone.
                page.VrsCmdSettings.ColorMode = 1;
            }

            // The command string is built while the swap is in place; everything after this works
            // on restored settings.
            VrsCmdString = page.VrsCmdSettings.ToVrsCmdString();

            if (savedFrontRotation != null)
            {
                page.VrsCmdSettings.RotateFront = savedFrontRotation;
            }

            //We changed back to sending the path - if we are on a terminal server
            //then there is nothing we can do, the toolkit service will run in a
            //different session than the app using Eclipse that sets this path
            ProfilePath = profilePath;

            // A missing side gives a default PageInfo, with Demo license level and null filenames.
            FrontInfo = new PageInfo(sheet.Front);
            BackInfo = new PageInfo(sheet.Back);
        }
    }
}
