/* Stands in for the native licensing library filechck.dll that 097 (Garletor.Core.FileCheck)
 * binds at run time, and for the three Win32 entries 097 calls around it: kernel32's
 * LoadLibrary/GetProcAddress/FreeLibrary (done here with dlopen/dlsym/dlclose) and wintrust's
 * WinVerifyTrust. 097_GarletorCoreFileCheck.dll.config maps kernel32.dll and wintrust.dll to
 * this library, and the jobs hand it to 097 as the licensing library.
 *
 * It ALWAYS REFUSES: there is no licence, no activation, no computer or installation ID and no
 * seat here; every licensing export answers -1 (CheckCode.NoSuchLicense) and writes nothing.
 * There is no Authenticode trust provider here either: WinVerifyTrust answers
 * TRUST_E_NOSIGNATURE for every file, so 097's signature check never passes. */
#include <dlfcn.h>
#include <stdint.h>

#define REFUSED (-1)

/* kernel32 */
void *LoadLibrary(const char *name) { return dlopen(name, RTLD_NOW | RTLD_LOCAL); }
void *GetProcAddress(void *module, const char *name) { return module ? dlsym(module, name) : 0; }
void *FreeLibrary(void *module) { return (void *)(intptr_t)(dlclose(module) == 0); }

/* wintrust */
int32_t WinVerifyTrust(void *hwnd, void *action, void *data) { return (int32_t)0x800B0100; }

/* filechck.dll: node-locked and common exports */
int32_t CheckLicense(int64_t *value) { return REFUSED; }
int32_t ValidateDLL(int64_t *customer, int64_t *product, int64_t *value) { return REFUSED; }
int32_t AuditLicense(int64_t *value) { return REFUSED; }
int32_t CheckFlags(int64_t *module) { return REFUSED; }
int32_t DisplayInstallationID(char *id) { return REFUSED; }
int32_t DisplayVersion(void) { return REFUSED; }
int32_t GetComputerID(char *id) { return REFUSED; }
int32_t GetGeneralPurpose(int64_t *value) { return REFUSED; }
int32_t InternetActivate(const char *code, char *proxy, int32_t port) { return REFUSED; }
int32_t InstallLicense(const char *code) { return REFUSED; }
int32_t PutGeneralPurpose(int64_t *value, int64_t *random, int64_t *checksum) { return REFUSED; }
int32_t RemoveLicense(char *code) { return REFUSED; }
int32_t ReturnLicense(const char *code, char *proxy, int64_t port) { return REFUSED; }
int32_t ReturnVersion(void) { return REFUSED; }
int32_t SubtractUses(int64_t *uses, int64_t *count) { return REFUSED; }
int32_t ViewExpirationDate(int64_t *month, int64_t *day, int64_t *year) { return REFUSED; }
int32_t ViewUses(int64_t *uses) { return REFUSED; }
int32_t GetActivationMethod(void) { return REFUSED; }
int32_t UsesLicenseCertificate(void) { return 0; }
int32_t ExportLicense(const char *number, char *certificate) { return REFUSED; }
int32_t GetHostName(char *name) { return REFUSED; }
int32_t WaitForFinish(void) { return 0; }

/* filechck.dll: licence server exports */
int32_t AuthorizeLicenseSeat(const char *request, char *number, int32_t days) { return REFUSED; }
int32_t ExportLicenseSeat(const char *number) { return REFUSED; }
int32_t GetConcurrentUsers(void) { return 0; }
int32_t GetMaxNumberOfUsers(void) { return 0; }
int32_t GetMaxUserStatistic(int64_t *value) { return REFUSED; }
int32_t IsServerLocal(void) { return 0; }
int32_t LogUserOn(int64_t *random, int64_t *checksum) { return REFUSED; }
int32_t LogUserOff(int64_t *random, int64_t *checksum) { return REFUSED; }
int32_t ReturnLicenseSeat(void) { return REFUSED; }
int32_t DisplayRequestNumber(char *number) { return REFUSED; }
