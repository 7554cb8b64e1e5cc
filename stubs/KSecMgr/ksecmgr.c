/* Stand-in for the security manager library (KSecMgr.dll) that the scanning library imports;
 * the licence dongle and its manager are not available here. It finds no licence: every
 * feature is refused and the licence found is none (0). For the scanning feature the tier
 * required is Desktop, the lowest any scanner asks for. No scanner is current, so its name is
 * empty. Built by build.sh as libKSecMgr.so. */
#include <stdint.h>

#define FEATURE_ECLIPSE 0x00100000
#define TIER_DESKTOP 0x00200000

typedef struct {
    int32_t size, featureID, featurePermitted, licenseStatus, licenseCode, licenseState, licenseRequired;
} LicenseInfo;

static int32_t required(int32_t feature)
{
    return feature == FEATURE_ECLIPSE ? TIER_DESKTOP : feature;
}

/* request starts with its size, then the feature id */
int32_t SecurityManager_GetLicenseInfo(const int32_t *request, LicenseInfo *info)
{
    info->featureID = request[1];
    info->featurePermitted = 0;
    info->licenseStatus = 0;
    info->licenseCode = 0;
    info->licenseState = 0;
    info->licenseRequired = required(request[1]);
    return 0;
}

int32_t SecurityManager_GetCurrentStateEx(int32_t feature, int32_t *permitted, int32_t *state, int32_t *found,
                                          int32_t *licenseRequired, int32_t *globalBag, char *make, char *model)
{
    *permitted = 0;
    *state = 0;
    *found = 0;
    *licenseRequired = required(feature);
    *globalBag = 0;
    if (make) make[0] = 0;
    if (model) model[0] = 0;
    return 0;
}

/* returns non-zero on success */
int32_t SecurityManager_GetCurrentScannerName(int32_t feature, char *name, int32_t *size)
{
    if (name && *size > 0) name[0] = 0;
    return 1;
}
