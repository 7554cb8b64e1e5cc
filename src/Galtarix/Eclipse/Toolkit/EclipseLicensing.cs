/*
 * Works out the Eclipse license level the toolkit runs at, and whether a scanner may be used, by
 * querying the native security manager in KSecMgr.dll through P/Invoke. Level lookups check three
 * sources in order: a product-identity license read from KAdminServices, then the Galtarix Desktop
 * case, whose level comes from a KPM setting, then the security manager's Eclipse feature. All
 * shared state is static and guarded by m_Lock: the cached special-license result, the scanner
 * name, and the license-detected flag. A C# lock can be re-entered by the same thread, so these
 * methods can call each other while holding it. m_ScannerName starts empty and only
 * GetReservedScannerLicenseLevel sets it, so license requests carry an empty scanner name until
 * that method has run.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Galtarix.KAS;

namespace Galtarix.Eclipse.Toolkit
{
    public static class EclipseLicensing
    {
        private const string ExpressPartNumber = "VP-PEXP-RESS";
        private const string ExpressSerialNumber = "EXPRESS";
        private const string VRSServerPartNumber = "VP-PVRS-SRVR";
        private const string VRSServerSerialNumber = "SERVER";

        private const EclipseLicenseLevel HighestLevel = EclipseLicenseLevel.Import;

#pragma warning disable CA1028 // Enum Storage should be Int32
        /// <summary>
        /// Values the security manager reports for the Eclipse feature. SecurityMgrToEclipseLevel
        /// maps each single value to an EclipseLicenseLevel and throws for anything else, including
        /// a combination of bits.
        /// </summary>
        public enum SecurityManagerEclipseLicenseLevels
        {
            eSecFeatureEclipseNone         = 0,
            eSecFeatureEclipseDesktop      = 0x00200000,
            eSecFeatureEclipseWorkgroup    = 0x00400000,
            eSecFeatureEclipseProdLV       = 0x00800000,
            eSecFeatureEclipseProdMV       = 0x01000000,
            eSecFeatureEclipseProdHV       = 0x02000000,
            eSecFeatureEclipseProdSHV      = 0x04000000,
            eSecFeatureEclipseDisk         = 0x20000000 
        }

        /// <summary>
        /// VRS scan feature values. GetSecurityManagerLicense matches the three scan tiers, and
        /// SecurityMgrToVRSLevel maps the subset listed in its switch.
        /// </summary>
        private enum SecurityManagerVRSLicenseLevels
        {
            eSecFeatureUnknown             = 0x0000,
            eSecFeatureScanStandard        = 0x0001,
            eSecFeatureScanDesktop         = 0x0002, // Desktop
            eSecFeatureScanWorkgroup       = 0x0004, // Workgroup
            eSecFeatureScanProduction      = 0x0008, // Production
            eSecFeatureBasicIP             = 0x0010,
            eSecFeatureBarcode             = 0x0020,
            eSecFeatureAdvBarcode          = 0x0040,
            eSecFeatureAIPE                = 0x0080,
            eSecFeatureVRS                 = 0x0100,
            eSecFeatureVRSDisk             = 0x0200,
            eSecFeatureKLIP                = 0x0400,
            eSecFeatureVRSPlus             = 0x0800,
        };

        /// <summary>
        /// Feature ID sent to the security manager for every Eclipse query in this class.
        /// </summary>
        public const int eSecFeatureEclipse   = 0x00100000;
        /// <summary>
        /// Same value as SecurityManagerVRSLicenseLevels.eSecFeatureVRSDisk, kept as an int so it
        /// can be passed as a feature ID and compared directly with dwLicenseFound.
        /// </summary>
        private const int eSecFeatureVRSDisk  = 0x00000200;

        /// <summary>
        /// The matching char arrays in SecurityMgrLicenseRequest are one element longer (81 and
        /// 161), which leaves room for the terminating '\0' written after the scanner name.
        /// </summary>
        public const int SEC_MAX_OEM_CODE             = 80;
        public const int SEC_MAX_PRODUCT_NAME         = 80;
        public const int SEC_MAX_PRODUCT_VERSION      = 80;
        public const int SEC_MAX_SCANNER_NAME         = 160;
        /// <summary>
        /// Set in SpecialRequestFlags whenever a caller passes bForceDongleRead as true.
        /// </summary>
        public const int SEC_LIC_REQ_FORCE_DONGLE_RD  = 0x00000001;

        /// <summary>
        /// Request block passed by reference to SecurityManager_GetLicenseInfo. Field order, 4-byte
        /// packing and the array lengths fix the native layout, so editing any of them changes what
        /// the native side reads. The size field is filled from Marshal.SizeOf before each call.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        private struct SecurityMgrLicenseRequest
        {
            public Int32    size;
            public Int32    featureID;
            public Int32    attributeStoreHandle;
            public Int32    copyProtectionKPMHandle;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 81)]
            public char[]   szProductName;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 81)]
            public char[]   szProductVersion;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 81)]
            public char[]   szOEMCode;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 161)]
            public char[]   szScannerName;
            public Int32    IPfeatureID;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 161)]
            public char[]   szScannerMake;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 161)]
            public char[]   szScannerModel;
            public Int32    SpecialRequestFlags;
        };

        /// <summary>
        /// Reply block, packed to 1 byte. featurePermitted uses the default struct marshalling for
        /// bool, which is a 4-byte Win32 BOOL.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct SecurityMgrLicenseInfo
        {
            public Int32    size;
            public Int32    featureID;
            public bool     featurePermitted;
            public Int32    licenseStatus;
            public Int32    licenseCode;
            public Int32    licenseState;
            public Int32    licenseRequired;
        };

        /// <summary>
        /// Callers treat a return of 0 as success. Every caller except GetSecurityManagerLicense
        /// turns any other status into a ToolkitException.
        /// </summary>
        [DllImport("KSecMgr.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "SecurityManager_GetCurrentStateEx")]
        [DefaultDllImportSearchPaths(DllImportSearchPath.AssemblyDirectory)]
        public static extern Int32 SecurityManager_GetCurrentStateEx(
            Int32                 eFeatureID,
            out bool              bPermitted,
            out Int32             dwState,
            out Int32             dwLicenseFound,
            out Int32             dwLicenseRequired,
            out Int32             hGlobalBag,
            StringBuilder         szScannerMake,
            StringBuilder         szScannerModel
        );

        [DllImport("KSecMgr.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "SecurityManager_GetLicenseInfo")]
        [DefaultDllImportSearchPaths(DllImportSearchPath.AssemblyDirectory)]
        private static extern Int32 SecurityManager_GetLicenseInfo(
            ref SecurityMgrLicenseRequest licenseRequest, 
            ref SecurityMgrLicenseInfo licenseInfo
        );

        /// <summary>
        /// Unlike the other two imports, the caller treats a return of 0 as failure.
        /// nScannerNameBufSize carries the capacity of the StringBuilder in.
        /// </summary>
        [DllImport("KSecMgr.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "SecurityManager_GetCurrentScannerName")]
        [DefaultDllImportSearchPaths(DllImportSearchPath.AssemblyDirectory)]
        public static extern Int32 SecurityManager_GetCurrentScannerName(
            Int32 eFeatureID,
            StringBuilder szScannerName,
            ref Int32 nScannerNameBufSize
        );

        private static object m_Lock = new object();
        /// <summary>
        /// Set once any GetEclipseLicenseInfo reply maps above Demo, and never cleared.
        /// GetScannerLicense reads it to decide whether to prompt.
        /// </summary>
        private static bool m_LicenseDetected = false;
        private static String m_ScannerName = "";

        /// <summary>
        /// Passes true, so every read re-checks the special license and forces a dongle read
        /// through the security manager.
        /// </summary>
        public static EclipseLicenseLevel GetLicense
        {
            get
            {
                return AcquireLicense(m_ScannerName, true);
            }
        }

        /// <summary>
        /// Cache for SpecialLicenseActive. It is marked checked only when KAdminServices reports a
        /// Production level.
        /// </summary>
        private static bool m_CheckedSpecialLicense = false;
        private static bool m_SpecialLicenseFound = false;

        /// <summary>
        /// Forces a fresh product-identity check on every read.
        /// </summary>
        public static bool HaveBackdoorLicense {
            get
            {
                return SpecialLicenseActive(true);
            }
        }

        // Gets Eclipse license for specified scanner, with special checking for FolderScan and Special license
        public static bool GetScannerLicense(String scannerName, out EclipseLicenseLevel scannerLevel)
        {
            lock (m_Lock) {

				// Refreshes m_ScannerName and sets scannerLevel to the level the current scanner
				// requires. The out value is set even when the method returns early below.
				scannerLevel = GetReservedScannerLicenseLevel();

				// A special license or Galtarix Desktop allows any scanner without comparing
				// levels.
				if (SpecialLicenseActive(true))
					return true;

				if (ToolkitManager.UsingGaltarixDesktop)
					return true;

                // Queries with m_ScannerName, just refreshed above. The scannerName parameter is
                // used only in the prompt text.
                EclipseLicenseLevel agreementLevel = AcquireLicense(m_ScannerName, true);
                // The comparison uses the enum's underlying values, so it depends on
                // EclipseLicenseLevel being declared in ascending order.
                if (agreementLevel >= scannerLevel)
                    return true;


                // FolderScan never prompts; an insufficient level simply fails.
                if (ToolkitManager.UsingFolderScan)
                    return false;

                // If no license above Demo has been seen in this process and the current level is
                // Demo or lower, the method fails without showing the retry prompt.
                if (!m_LicenseDetected && (agreementLevel <= EclipseLicenseLevel.Demo))
                    return false;

                // Each Retry forces a new dongle read. m_Lock stays held while the dialog is open,
                // so other threads entering this class wait until the user answers.
                while (agreementLevel < scannerLevel)
                {
                    DialogResult dr = ToolkitMessageBox.Show(String.Format(Resources.LicenseInsufficientForScannerError, scannerName, scannerLevel),
                                                         Resources.LicenseInsufficientForScannerCaption, MessageBoxButtons.RetryCancel);
                    if (dr == DialogResult.Cancel)
                        return false;
                    agreementLevel = AcquireLicense(m_ScannerName, true);
                }

                return true;
			}
		}


#pragma warning restore CA1028 // Enum Storage should be Int32

        /// <summary>
        /// Asks the security manager for the Eclipse feature license of scannerName and maps the
        /// reply's licenseCode to an EclipseLicenseLevel.
        /// </summary>
        private static EclipseLicenseLevel GetEclipseLicenseInfo(string scannerName, bool bForceDongleRead)
        {
            lock (m_Lock)
            {
                SecurityMgrLicenseRequest request = new SecurityMgrLicenseRequest();
                SecurityMgrLicenseInfo info = new SecurityMgrLicenseInfo();

                request.size = Marshal.SizeOf(request);
                request.featureID = eSecFeatureEclipse;
                request.attributeStoreHandle = 0;

                // A fresh zeroed buffer. The name is copied into it char by char and followed by
                // '\0'.
                request.szScannerName = new char[161];
                request.szScannerName.Initialize();

                request.SpecialRequestFlags = (bForceDongleRead == true ? SEC_LIC_REQ_FORCE_DONGLE_RD : 0);

                info.size = Marshal.SizeOf(info);

                int i = 0;
                foreach (char c in scannerName)
                {
                    request.szScannerName[i++] = c;
                }
                request.szScannerName[i] = '\0';

                int retStatus = SecurityManager_GetLicenseInfo(ref request, ref info);
                // A non-zero status is reported as a ToolkitException carrying that status.
                if (retStatus != 0)
                    throw new ToolkitException(null, Resources.SecurityManager_GetLicenseInfoException, retStatus);

                // A code that is not exactly one SecurityManagerEclipseLicenseLevels value makes
                // SecurityMgrToEclipseLevel throw UnexpectedValueException.
                var licenselevel = SecurityMgrToEclipseLevel((SecurityManagerEclipseLicenseLevels)info.licenseCode);

                // Sticky flag. A later Demo reply does not clear it.
                if (licenselevel > EclipseLicenseLevel.Demo)
                    m_LicenseDetected = true;

                return licenselevel;
            }
        }

        public static bool LicenseCheckDuringScanning(EclipseLicenseLevel currentScannerLevel, out EclipseLicenseLevel scannerLevel)
        {
            lock (m_Lock)
            {
                // Demo is taken to mean no scanner level has been resolved yet, so the required
                // level is fetched again, which also refreshes m_ScannerName.
                scannerLevel = (currentScannerLevel == EclipseLicenseLevel.Demo) ? GetReservedScannerLicenseLevel() : currentScannerLevel;

                if (ToolkitManager.UsingGaltarixDesktop)
                    return true;

                // Goes straight to a forced security manager read. Unlike AcquireLicense, it does
                // not consult the special license.
                EclipseLicenseLevel agreementLevel = GetEclipseLicenseInfo(m_ScannerName, true);
                return (agreementLevel >= scannerLevel);
            }
        }

        /// <summary>
        /// Resolves the current level in priority order. A special license yields Import, Galtarix
        /// Desktop yields the KPM setting, and otherwise the security manager is asked.
        /// </summary>
        private static EclipseLicenseLevel AcquireLicense( string scannerName, bool bForceDongleRead)
        {
            lock( m_Lock)
            {
                if (SpecialLicenseActive(bForceDongleRead))
                    return EclipseLicenseLevel.Import;

                if (ToolkitManager.UsingGaltarixDesktop)
                    return GetVrsLicenseLevel();

                return GetEclipseLicenseInfo(scannerName, bForceDongleRead);
            }
        }

        /// <summary>
        /// True when a special license is active or the security manager permits the VRS disk
        /// feature.
        /// </summary>
        internal static bool IsFileImportLicensed(bool bForceDongleRead)
        {
            lock (m_Lock)
            {
                return SpecialLicenseActive(bForceDongleRead) || CheckVRSLicense(m_ScannerName, eSecFeatureVRSDisk, bForceDongleRead);
            }
        }

        /// <summary>
        /// Sends the same request as GetEclipseLicenseInfo, but for any featureID. It returns only
        /// featurePermitted and leaves m_LicenseDetected alone.
        /// </summary>
        private static bool CheckVRSLicense(String scannerName, Int32 featureID, bool bForceDongleRead)
        {
            lock (m_Lock)
            {
                SecurityMgrLicenseRequest request = new SecurityMgrLicenseRequest();
                SecurityMgrLicenseInfo info = new SecurityMgrLicenseInfo();

                request.size = Marshal.SizeOf(request);
                request.featureID = featureID;
                request.attributeStoreHandle = 0;

                request.szScannerName = new char[161];
                request.szScannerName.Initialize();

                request.SpecialRequestFlags = (bForceDongleRead == true ? SEC_LIC_REQ_FORCE_DONGLE_RD : 0);

                info.size = Marshal.SizeOf(info);

                int i = 0;
                foreach (char c in scannerName)
                {
                    request.szScannerName[i++] = c;
                }
                request.szScannerName[i] = '\0';

                int retStatus = SecurityManager_GetLicenseInfo(ref request, ref info);
                if (retStatus != 0)
                    throw new ToolkitException(null, Resources.SecurityManager_GetLicenseInfoException, retStatus);

                // A permitted feature gives true regardless of licenseCode.
                return info.featurePermitted;
            }
        }

        public static EclipseLicenseLevel GetLicenseLevel()
        {
            // Non-forced lookup. It uses the cached special-license result and the security
            // manager's current state instead of a dongle read.
            return GetLicenseLevel(false);
        }

        /// <summary>
        /// Maps the scan-standard feature's current state to a VRS tier, and takes no lock. A
        /// failure status, a feature that is not permitted, or any dwLicenseFound other than the
        /// three tiers returns Unknown instead of throwing. For example, status 0, permitted, and
        /// found 0x0004 gives VRSWorkgroup.
        /// </summary>
        public static EclipseLicenseLevel GetSecurityManagerLicense()
        {
            Int32 dwState;
            Int32 dwLicenseFound;
            Int32 dwLicenseRequired;
            Int32 hBagGlobal;
            bool bPermitted;

            const Int32 eSecFeatureScanStandard = (int)SecurityManagerVRSLicenseLevels.eSecFeatureScanStandard;

            StringBuilder szScannerMake  = new StringBuilder(SEC_MAX_SCANNER_NAME);
            StringBuilder szScannerModel = new StringBuilder(SEC_MAX_SCANNER_NAME);

            Int32 retStatus = SecurityManager_GetCurrentStateEx(eSecFeatureScanStandard, out bPermitted,
                out dwState, out dwLicenseFound, out dwLicenseRequired, out hBagGlobal,
                szScannerMake, szScannerModel);

			if (retStatus == 0 && bPermitted == true)
            {
                switch (dwLicenseFound)
                {
                    case (int)SecurityManagerVRSLicenseLevels.eSecFeatureScanDesktop:
                        return EclipseLicenseLevel.VRSDesktop;
                    case (int)SecurityManagerVRSLicenseLevels.eSecFeatureScanWorkgroup:
                        return EclipseLicenseLevel.VRSWorkgroup;
                    case (int)SecurityManagerVRSLicenseLevels.eSecFeatureScanProduction:
                        return EclipseLicenseLevel.VRSProduction;
                }
            }

            return EclipseLicenseLevel.Unknown;
        }

        /// <summary>
        /// With bForceCheck the call goes through AcquireLicense and a dongle read. Without it, the
        /// call reads the security manager's current state for the Eclipse feature.
        /// </summary>
        public static EclipseLicenseLevel GetLicenseLevel(bool bForceCheck)
        {
            lock (m_Lock)
            {
                if (SpecialLicenseActive(bForceCheck))
                    return EclipseLicenseLevel.Import;

                if (ToolkitManager.UsingGaltarixDesktop)
                {
                    return GetVrsLicenseLevel();
                }

                if (bForceCheck)
                    return AcquireLicense(m_ScannerName, true);

                Int32 eFeatureID = eSecFeatureEclipse;
                bool bPermitted;
                Int32 dwState;
                Int32 dwLicenseFound;
                Int32 dwLicenseRequired;
                Int32 hBagGlobal;

                StringBuilder szScannerMake = new StringBuilder(256);
                StringBuilder szScannerModel = new StringBuilder(256);

                Int32 retStatus = SecurityManager_GetCurrentStateEx(eFeatureID, out bPermitted,
                    out dwState, out dwLicenseFound, out dwLicenseRequired, out hBagGlobal,
                    szScannerMake, szScannerModel);

                if (retStatus != 0)
                    throw new ToolkitException(null, Resources.SecurityManager_GetCurrentStateExException, retStatus);

                // Maps dwLicenseFound, the license present. GetReservedScannerLicenseLevel maps
                // dwLicenseRequired instead.
                EclipseLicenseLevel licenselevel = SecurityMgrToEclipseLevel((SecurityManagerEclipseLicenseLevels)dwLicenseFound);

                // SHV is promoted when the VRS disk feature is also licensed. For example, found
                // 0x04000000 maps to SHV and becomes Import if GetLicenseLevelFileImport reports
                // Import.
                if (licenselevel == EclipseLicenseLevel.SHV && GetLicenseLevelFileImport(bForceCheck) == EclipseLicenseLevel.Import)
                {
                    return EclipseLicenseLevel.Import;
                }

                return licenselevel;
            }
        }

        /// <summary>
        /// Reads the stored integer and casts it straight to EclipseLicenseLevel, so its numbering
        /// must match that enum.
        /// </summary>
        private static EclipseLicenseLevel GetVrsLicenseLevel()
        {
            int nVrsLicense = 0;
            KPM.GetSimpleSetting(KPM.SourceKPM, (int)KPM.EKPMSimpleSettings.Scan_VrsLicense, ref nVrsLicense, "VrsLicense");
            return (EclipseLicenseLevel)nVrsLicense;
        }

        /// <summary>
        /// Returns Import for a special license, or when the VRS disk feature is permitted and
        /// found with exactly that flag. Otherwise it returns Demo.
        /// </summary>
        private static EclipseLicenseLevel GetLicenseLevelFileImport(bool bForceCheck)
        {
            lock (m_Lock)
            {
               if (SpecialLicenseActive(bForceCheck))
                    return EclipseLicenseLevel.Import;

                Int32 eFeatureID = eSecFeatureVRSDisk;
                bool bPermitted;
                Int32 dwState;
                Int32 dwLicenseFound;
                Int32 dwLicenseRequired;
                Int32 hBagGlobal;

                StringBuilder szScannerMake = new StringBuilder(256);
                StringBuilder szScannerModel = new StringBuilder(256);

                Int32 retStatus = SecurityManager_GetCurrentStateEx(eFeatureID, out bPermitted, out dwState,
                    out dwLicenseFound, out dwLicenseRequired, out hBagGlobal, szScannerMake, szScannerModel);

                if (retStatus != 0)
                    throw new ToolkitException(null, Resources.SecurityManager_GetCurrentStateExException, retStatus);

                return bPermitted && (dwLicenseFound == eSecFeatureVRSDisk) ? EclipseLicenseLevel.Import : EclipseLicenseLevel.Demo;
            }
        }

        /// <summary>
        /// Returns the level the current scanner requires, taken from dwLicenseRequired rather than
        /// the license found. As a side effect it stores the security manager's current scanner
        /// name in m_ScannerName, which later license requests pass in. FolderScan is fixed at
        /// Desktop, and the two VRS-hosted modes use the KPM setting without touching
        /// m_ScannerName.
        /// </summary>
        public static EclipseLicenseLevel GetReservedScannerLicenseLevel()
        {
            lock (m_Lock)
            {
                if (ToolkitManager.UsingFolderScan)
                    return EclipseLicenseLevel.Desktop;

                if (ToolkitManager.UsingGaltarixDesktop || ToolkitManager.UsingVrsEclipseApp)
                    return GetVrsLicenseLevel();

                Int32 eFeatureID = eSecFeatureEclipse;
                bool bPermitted;
                Int32 dwState;
                Int32 dwLicenseFound;
                Int32 dwLicenseRequired;
                Int32 hBagGlobal;

                StringBuilder szScannerModel = new StringBuilder(256);
                StringBuilder szScannerMake = new StringBuilder(256);
                Int32 retStatus = SecurityManager_GetCurrentStateEx(eFeatureID,
                                    out bPermitted, out dwState,
                                    out dwLicenseFound, out dwLicenseRequired,
                                    out hBagGlobal,
                                    szScannerModel, szScannerMake);
                if (retStatus != 0)
                    throw new ToolkitException(null, Resources.SecurityManager_GetCurrentStateExException, retStatus);

                StringBuilder szScannerName = new StringBuilder(SEC_MAX_SCANNER_NAME);
                Int32 nScannerNameBufSize = SEC_MAX_SCANNER_NAME;

                Int32 okName = SecurityManager_GetCurrentScannerName(eFeatureID,
                                                szScannerName, ref nScannerNameBufSize);

                // For this call 0 is failure, the opposite of the other imports.
                if (okName == 0)
                    throw new ToolkitException(null, Resources.SecurityManager_GetCurrentScannerNameException);

                m_ScannerName = szScannerName.ToString();

                return SecurityMgrToEclipseLevel((EclipseLicensing.SecurityManagerEclipseLicenseLevels)dwLicenseRequired);
            }
        }

        /// <summary>
        /// With forceCheck false and a cached result, the cached value is returned without locking
        /// or calling KAdminServices. Otherwise the product identity is read again.
        /// </summary>
        private static bool SpecialLicenseActive(bool forceCheck)
        {
            if (m_CheckedSpecialLicense && !forceCheck)
                return m_SpecialLicenseFound;

            lock (m_Lock)
            {
                // Only a Production level is examined and cached. Any other level returns false
                // without marking the check done, so later calls query KAdminServices again.
                if (KAdminServices.GetLicenseLevel() == KAdminServices.KASLicenseLevel.Production)
                {
                    string partNumber = String.Empty;
                    string serial     = String.Empty;
                    string custCode   = String.Empty;
                    KAdminServices.GetProductIdent(out partNumber, out serial, out custCode);

                    // Active when the part number exactly equals either part-number constant, the
                    // serial begins with either serial constant, and a customer code is present.
                    m_SpecialLicenseFound = 
                        (partNumber.Equals(ExpressPartNumber) || partNumber.Equals(VRSServerPartNumber)) && 
                        (serial.StartsWith(ExpressSerialNumber) || serial.StartsWith(VRSServerSerialNumber))
                        && !String.IsNullOrEmpty(custCode);

                    m_CheckedSpecialLicense = true;

                    return m_SpecialLicenseFound;
                }
                return false;
            }
        }

		/// <summary>
		/// One-to-one mapping in which None becomes Demo and the disk value becomes Import.
		/// Anything else throws.
		/// </summary>
		public static EclipseLicenseLevel SecurityMgrToEclipseLevel(SecurityManagerEclipseLicenseLevels level)
		{
			switch (level)
			{
				case SecurityManagerEclipseLicenseLevels.eSecFeatureEclipseNone:
					return EclipseLicenseLevel.Demo;

				case SecurityManagerEclipseLicenseLevels.eSecFeatureEclipseDesktop:
					return EclipseLicenseLevel.Desktop;

				case SecurityManagerEclipseLicenseLevels.eSecFeatureEclipseWorkgroup:
					return EclipseLicenseLevel.Workgroup;

				case SecurityManagerEclipseLicenseLevels.eSecFeatureEclipseProdLV:
					return EclipseLicenseLevel.LV;

				case SecurityManagerEclipseLicenseLevels.eSecFeatureEclipseProdMV:
					return EclipseLicenseLevel.MV;

                case SecurityManagerEclipseLicenseLevels.eSecFeatureEclipseProdHV:
					return EclipseLicenseLevel.HV;

                case SecurityManagerEclipseLicenseLevels.eSecFeatureEclipseProdSHV:
					return EclipseLicenseLevel.SHV;

                case SecurityManagerEclipseLicenseLevels.eSecFeatureEclipseDisk:
                    return EclipseLicenseLevel.Import;

                default:
					throw new UnexpectedValueException(null, level);
			}
		}

        /// <summary>
        /// Same pattern for the VRS scan values. Unknown becomes VRSDemo, and values not listed
        /// throw.
        /// </summary>
        private static EclipseLicenseLevel SecurityMgrToVRSLevel(SecurityManagerVRSLicenseLevels level)
        {
            switch (level)
            {
                case SecurityManagerVRSLicenseLevels.eSecFeatureUnknown:
                    return EclipseLicenseLevel.VRSDemo;

                case SecurityManagerVRSLicenseLevels.eSecFeatureScanStandard:
                    return EclipseLicenseLevel.VRSBasic;

                case SecurityManagerVRSLicenseLevels.eSecFeatureScanDesktop:
                    return EclipseLicenseLevel.VRSDesktop;

                case SecurityManagerVRSLicenseLevels.eSecFeatureScanWorkgroup:
                    return EclipseLicenseLevel.VRSWorkgroup;

                case SecurityManagerVRSLicenseLevels.eSecFeatureScanProduction:
                    return EclipseLicenseLevel.VRSProduction;

                case SecurityManagerVRSLicenseLevels.eSecFeatureVRSDisk:
                    return EclipseLicenseLevel.VRSImport;

                default:
                    throw new UnexpectedValueException(null, level);
            }
        }
    }
}
