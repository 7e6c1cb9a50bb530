/*
 * Collects several hundred build settings for the COMMON task as public read-write properties,
 * each backed by a private field whose initializer supplies the value a reader sees when nothing
 * has assigned it. Data moves one way: a caller assigns properties by name, and each setter stores
 * the value unchecked, so a later reader gets exactly what was last assigned. No property reads or
 * updates another, so related values such as the version number parts and the full file version
 * string stay independent of each other. The overrides at the end name the tool and its inputs
 * from the static TaskName and from inherited members, and read none of the option properties.
 */
using Elrevia.Build.Tasks.Common;
using Microsoft.Build.Framework;
using Microsoft.Build.Utilities;
using System;

namespace Elrevia.Build.Tasks.Shared
{
    // Task parameter class
    public class COMMON : CommandLineTask
    {
        /// <summary>
        /// TaskName is a public static field, not a constant or readonly, so any code can replace
        /// it at run time, and the new value is shared by every instance. ToolName returns it on
        /// each call, and DisplayName falls back to it when the platform lookup has no entry, so
        /// both report a replaced value from then on. With the initializer as written, ToolName
        /// yields "commonoptions".
        /// </summary>
        public static string TaskName = "commonoptions";
        /// <summary>
        /// MetadataLocation is also a mutable static string shared by all instances. It holds a
        /// bare file name with no directory part, so the directory it is resolved against has to
        /// come from the code that reads it.
        /// </summary>
        public static string MetadataLocation = "commonoptions.xml";

        /// <summary>
        /// Backing fields follow one pattern: each public property X stores into X_Field and reads
        /// it back. A field with no initializer starts at its type default, so an unset string
        /// option reads null and an unset flag reads false. A caller that never assigns Defines,
        /// for instance, reads null rather than an empty string, so code consuming these values has
        /// to tell null apart from "".
        /// </summary>
        private string Defines_Field;
        private string IncludePath_Field;
        private string FinalOutputDir_Field;
        private string IntermediateOutputDir_Field;
        /// <summary>
        /// ShowGeneralMessages_Field and the other flags without an initializer start false, so an
        /// option that is never assigned reads as switched off. Only fields written with "= true"
        /// start switched on, and searching this list for that initializer finds every flag whose
        /// unset value is on.
        /// </summary>
        private bool ShowGeneralMessages_Field;
        private bool IndexFiles_Field;
        private string PackageImports_Field;
        private string AllPackageLibs_Field;
        private string PackageLibs_Field;
        /// <summary>
        /// DesignOnlyPackage and RuntimeOnlyPackage are two separate flags. Neither setter clears
        /// the other, so both can be true at once; any rule that treats them as exclusive has to
        /// live in whatever reads them.
        /// </summary>
        private bool DesignOnlyPackage_Field;
        private bool RuntimeOnlyPackage_Field;
        private bool GenPackage_Field;
        /// <summary>
        /// GenDll and GenPackage are likewise stored independently, and nothing in this class ties
        /// either of them to UsePackages or to the package library lists declared just above.
        /// </summary>
        private bool GenDll_Field;
        private bool UsePackages_Field;
        private bool HasTypeLib_Field;
        private bool AutoGenImportAssembly_Field;
        private bool AutoRegisterTLB_Field;
        private bool ImageDebugInfo_Field;
        /// <summary>
        /// DebugSourcePath_Field is distinct from Debugger_DebugSourcePath_Field further down.
        /// Setting one leaves the other unchanged, so a consumer that wants a single source path
        /// must choose or merge the two itself.
        /// </summary>
        private string DebugSourcePath_Field;
        private string OutputExt_Field;
        private string OutputName_Field;
        /// <summary>
        /// DllPrefixDefined is a flag kept apart from the DllPrefix string. Assigning a prefix does
        /// not set the flag, and clearing the flag leaves the stored prefix in place, so a reader
        /// should consult both when deciding whether a prefix applies.
        /// </summary>
        private bool DllPrefixDefined_Field;
        private string DllPrefix_Field;
        private string DllVersion_Field;
        private string DllSuffix_Field;
        private bool Multithreaded_Field;
        private bool DynamicRTL_Field;
        private bool UsingDelphiRTL_Field;
        private bool LinkCodeGuard_Field;
        private bool RunBCCOutOfProcess_Field;
        /// <summary>
        /// SubProcessesNumber is kept as a string with the default "1", not as an integer. No
        /// parsing or range check happens here, so values such as "0", "-3" or "many" are stored as
        /// given, and any conversion or rejection is up to the consumer.
        /// </summary>
        private string SubProcessesNumber_Field = "1";
        private bool VerInfo_IncludeVerInfo_Field;
        private string VerInfo_MajorVer_Field = "1";
        private string VerInfo_MinorVer_Field = "0";
        private string VerInfo_Release_Field = "0";
        private string VerInfo_Build_Field = "0";
        /// <summary>
        /// The five version attribute flags (Debug, PreRelease, Special, Private, DLL) start false
        /// and are independent; setting VerInfo_DLL, for example, does not touch GenDll or any
        /// other output setting.
        /// </summary>
        private bool VerInfo_Debug_Field;
        private bool VerInfo_PreRelease_Field;
        private bool VerInfo_Special_Field;
        private bool VerInfo_Private_Field;
        private bool VerInfo_DLL_Field;
        /// <summary>
        /// Locale and code page both default to the string "0", which is not empty, so a consumer
        /// that tests for null or "" sees them as present even when no caller assigned them.
        /// </summary>
        private string VerInfo_Locale_Field = "0";
        private string VerInfo_CodePage_Field = "0";
        /// <summary>
        /// The version text fields default to an empty string rather than null, unlike most other
        /// string fields here, so reading one before assignment gives "" and a null check alone
        /// cannot show whether it was set. Assigning null through the property still stores null,
        /// because no setter substitutes the initializer's value.
        /// </summary>
        private string VerInfo_CompanyName_Field = "";
        private string VerInfo_FileDescription_Field = "";
        private string VerInfo_FileVersion_Field = "1.0.0.0";
        private string VerInfo_InternalName_Field = "";
        private string VerInfo_LegalCopyright_Field = "";
        private string VerInfo_LegalTrademarks_Field = "";
        private string VerInfo_OriginalFilename_Field = "";
        private string VerInfo_ProductName_Field = "";
        private string VerInfo_ProductVersion_Field = "1.0.0.0";
        private string VerInfo_Comments_Field = "";
        private string VerInfo_ProgramID_Field = "";
        private string VerInfo_Keys_Field = "";
        /// <summary>
        /// AutoGenVersion and AutoIncVersion are plain flags. Nothing in this class increments
        /// VerInfo_Build or rewrites the version strings when they are true; they only record the
        /// choice for a reader.
        /// </summary>
        private bool VerInfo_AutoGenVersion_Field;
        private bool VerInfo_AutoIncVersion_Field;
        /// <summary>
        /// VerInfo_BundleId and VerInfo_UIDeviceFamily are declared bool here, so they hold only
        /// true or false, not an identifier or a family name.
        /// </summary>
        private bool VerInfo_BundleId_Field;
        private bool VerInfo_UIDeviceFamily_Field;
        /// <summary>
        /// Icon_MainIcon, Icns_MainIcns and Manifest_File default to "" and are stored as given;
        /// this class never checks that a path exists, is absolute, or points to a file of a
        /// matching kind.
        /// </summary>
        private string Icon_MainIcon_Field = "";
        private string Icns_MainIcns_Field = "";
        private string Manifest_File_Field = "";
        /// <summary>
        /// AppEnableRuntimeThemes is the one App flag that starts true. A caller must assign false
        /// explicitly to turn it off, whereas AppEnableHighDPI, AppEnableAdministrator and
        /// AppExecutionLevelUIAccess read false unless set.
        /// </summary>
        private bool AppEnableRuntimeThemes_Field = true;
        private bool AppEnableHighDPI_Field;
        /// <summary>
        /// AppDPIAwarenessMode defaults to "" while AppEnableHighDPI defaults to false; the two are
        /// independent, so a mode string can be present with the flag off, or the reverse.
        /// </summary>
        private string AppDPIAwarenessMode_Field = "";
        private bool AppEnableAdministrator_Field;
        /// <summary>
        /// AppExecutionLevel starts as "asInvoker" and is a free string, not an enum, so any text
        /// is accepted. AppEnableAdministrator is a separate flag; setting it true does not change
        /// this string, so a reader can see the flag on while the level still reads "asInvoker".
        /// </summary>
        private string AppExecutionLevel_Field = "asInvoker";
        private bool AppExecutionLevelUIAccess_Field;
        /// <summary>
        /// Custom_Styles starts as "" and holds one string; any list inside it is kept exactly as
        /// written, since nothing here splits or parses it.
        /// </summary>
        private string Custom_Styles_Field = "";
        /// <summary>
        /// The debugger strings have no initializer and so start null, unlike the VerInfo text
        /// fields that start "". Local and remote values are separate fields (RunParams and
        /// RemoteRunParams, CWD and RemoteCWD, Launcher and RemoteLauncher), and
        /// Debugger_RemoteDebug does not choose between them here; both members of each pair are
        /// simply stored.
        /// </summary>
        private string Debugger_RunParams_Field;
        private string Debugger_RemoteRunParams_Field;
        private string Debugger_HostApplication_Field;
        private string Debugger_RemotePath_Field;
        private string Debugger_RemoteHost_Field;
        private string Debugger_EnvVars_Field;
        private string Debugger_SymTabs_Field;
        private string Debugger_Launcher_Field;
        private string Debugger_RemoteLauncher_Field;
        private bool Debugger_IncludeSystemVars_Field;
        private bool Debugger_UseLauncher_Field;
        private bool Debugger_UseRemoteLauncher_Field;
        private string Debugger_CWD_Field;
        private string Debugger_RemoteCWD_Field;
        private bool Debugger_RemoteDebug_Field;
        private string Debugger_DebugSourcePath_Field;
        /// <summary>
        /// Debugger_LoadAllSymbols starts true while Debugger_LoadUnspecifiedSymbols starts false.
        /// They are independent flags, so a caller turning off the first does not turn on the
        /// second.
        /// </summary>
        private bool Debugger_LoadAllSymbols_Field = true;
        private bool Debugger_LoadUnspecifiedSymbols_Field;
        private string Debugger_SymbolSourcePath_Field;
        /// <summary>
        /// The three build event command strings start null. Each has its own CancelOnError flag
        /// that starts true, so a caller who assigns an event command but never its flag gets true
        /// for that flag.
        /// </summary>
        private string PreBuildEvent_Field;
        private bool PreBuildEventCancelOnError_Field = true;
        private string PreLinkEvent_Field;
        private bool PreLinkEventCancelOnError_Field = true;
        private string PostBuildEvent_Field;
        /// <summary>
        /// PostBuildEventExecuteWhen starts as "Always" and is a free string with no check against
        /// a fixed set; the pre-build and pre-link events have no matching field.
        /// </summary>
        private string PostBuildEventExecuteWhen_Field = "Always";
        private bool PostBuildEventCancelOnError_Field = true;
        /// <summary>
        /// From here the settings come in PF_ and ENV_PF_ pairs with the same type and default,
        /// each in its own field. Setting one never changes its twin: assigning false to
        /// PF_AutoMobileProvisionDebug leaves ENV_PF_AutoMobileProvisionDebug at true, so whatever
        /// reads them sees both values and picks between them itself.
        /// </summary>
        private bool PF_AutoMobileProvisionDebug_Field = true;
        private bool ENV_PF_AutoMobileProvisionDebug_Field = true;
        private bool PF_AutoCertificateDebug_Field = true;
        private bool ENV_PF_AutoCertificateDebug_Field = true;
        /// <summary>
        /// The Debug group's string settings have no initializer and so read null until assigned;
        /// the provision name and the provision path are separate fields and nothing derives one
        /// from the other.
        /// </summary>
        private string PF_MobileProvisionDebug_Field;
        private string ENV_PF_MobileProvisionDebug_Field;
        private string PF_MobileProvisionPathDebug_Field;
        private string ENV_PF_MobileProvisionPathDebug_Field;
        private string PF_EntitlementExtraKeyValuesDebug_Field;
        private string ENV_PF_EntitlementExtraKeyValuesDebug_Field;
        private string PF_KeyChainAccessDebug_Field;
        private string ENV_PF_KeyChainAccessDebug_Field;
        private string PF_AppIdentifierDebug_Field;
        private string ENV_PF_AppIdentifierDebug_Field;
        private string PF_CFBundleIdentifierDebug_Field;
        private string ENV_PF_CFBundleIdentifierDebug_Field;
        private string PF_DevDebug_Field;
        private string ENV_PF_DevDebug_Field;
        private string PF_DevTeamIdDebug_Field;
        private string ENV_PF_DevTeamIdDebug_Field;
        /// <summary>
        /// The AdHoc group repeats the Debug group's shape: both Auto flags and their ENV_ twins
        /// start true, and the string settings start null.
        /// </summary>
        private bool PF_AutoMobileProvisionAdHoc_Field = true;
        private bool ENV_PF_AutoMobileProvisionAdHoc_Field = true;
        private bool PF_AutoCertificateAdHoc_Field = true;
        private bool ENV_PF_AutoCertificateAdHoc_Field = true;
        /// <summary>
        /// ENV_PF_InstallAppOnDeviceAdHoc starts true and has no PF_ counterpart in this class, so
        /// it is the only place this value is held here.
        /// </summary>
        private bool ENV_PF_InstallAppOnDeviceAdHoc_Field = true;
        private string PF_AdHoc_Field;
        private string ENV_PF_AdHoc_Field;
        private string PF_CFBundleIdentifierAdHoc_Field;
        private string ENV_PF_CFBundleIdentifierAdHoc_Field;
        /// <summary>
        /// EntitlementExtraKeyValuesAdhoc and KeyChainAccessAdhoc spell "Adhoc" with a lowercase h,
        /// unlike their AdHoc neighbours. The spelling is part of the public property name, so
        /// renaming either to match would change the name callers set.
        /// </summary>
        private string PF_EntitlementExtraKeyValuesAdhoc_Field;
        private string ENV_PF_EntitlementExtraKeyValuesAdhoc_Field;
        private string PF_MobileProvisionAdHoc_Field;
        private string ENV_PF_MobileProvisionAdHoc_Field;
        private string PF_DevAdHoc_Field;
        private string ENV_PF_DevAdHoc_Field;
        private string PF_DevTeamIdAdHoc_Field;
        private string ENV_PF_DevTeamIdAdHoc_Field;
        private string PF_AppIdentifierAdHoc_Field;
        private string ENV_PF_AppIdentifierAdHoc_Field;
        private string PF_MobileProvisionPathAdHoc_Field;
        private string ENV_PF_MobileProvisionPathAdHoc_Field;
        private string PF_KeyChainAccessAdhoc_Field;
        private string ENV_PF_KeyChainAccessAdhoc_Field;
        /// <summary>
        /// The AppStore group has the same Auto flag pattern starting true, with its string
        /// settings starting null.
        /// </summary>
        private bool PF_AutoMobileProvisionAppStore_Field = true;
        private bool ENV_PF_AutoMobileProvisionAppStore_Field = true;
        private bool PF_AutoCertificateAppStore_Field = true;
        private bool ENV_PF_AutoCertificateAppStore_Field = true;
        private string PF_CFBundleIdentifierAppStore_Field;
        private string ENV_PF_CFBundleIdentifierAppStore_Field;
        private string PF_MobileProvisionAppStore_Field;
        private string ENV_PF_MobileProvisionAppStore_Field;
        /// <summary>
        /// ENV_PF_AppStore_Field is declared before PF_AppStore_Field, the reverse of the usual
        /// order; declaration order has no effect, and each value still lives in its own field.
        /// </summary>
        private string ENV_PF_AppStore_Field;
        private string PF_AppStore_Field;
        private string PF_DevAppStore_Field;
        private string ENV_PF_DevAppStore_Field;
        private string PF_DevTeamIdAppStore_Field;
        private string ENV_PF_DevTeamIdAppStore_Field;
        private string PF_AppIdentifierAppStore_Field;
        private string ENV_PF_AppIdentifierAppStore_Field;
        private string PF_MobileProvisionPathAppStore_Field;
        private string ENV_PF_MobileProvisionPathAppStore_Field;
        private string PF_EntitlementExtraKeyValuesAppStore_Field;
        private string ENV_PF_EntitlementExtraKeyValuesAppStore_Field;
        private string PF_KeyChainAccessAppStore_Field;
        private string ENV_PF_KeyChainAccessAppStore_Field;
        /// <summary>
        /// The signing and notarization settings from here to AliasKeyPass are not split by build
        /// group: each has a single PF_ field and, in most cases, one ENV_PF_ twin, which every
        /// group shares.
        /// </summary>
        private string PF_MacDevelopmentCert_Field;
        private string ENV_PF_MacDevelopmentCert_Field;
        private string PF_SandBox_Field;
        private string ENV_PF_SandBox_Field;
        private string PF_DevSandBox_Field;
        private string ENV_PF_DevSandBox_Field;
        private string PF_AppleID_Field;
        private string ENV_PF_AppleID_Field;
        private string PF_AppSpecificPassword_Field;
        private string ENV_PF_AppSpecificPassword_Field;
        private string PF_TeamID_Field;
        private string ENV_PF_TeamID_Field;
        private string PF_DeveloperIDCert_Field;
        private string ENV_PF_DeveloperIDCert_Field;
        private string PF_AdditionalNotarizeOptions_Field;
        private string ENV_PF_AdditionalNotarizeOptions_Field;
        /// <summary>
        /// PF_StapleTicket and ENV_PF_StapleTicket start false, unlike the Auto flags above, which
        /// start true.
        /// </summary>
        private bool PF_StapleTicket_Field;
        private bool ENV_PF_StapleTicket_Field;
        /// <summary>
        /// The key store settings start null and are stored as given; PF_KeyStore and
        /// ENV_PF_KeyStore are separate values with no precedence decided in this class.
        /// </summary>
        private string PF_KeyStore_Field;
        private string ENV_PF_KeyStore_Field;
        private string PF_KeyStorePass_Field;
        private string ENV_PF_KeyStorePass_Field;
        private string PF_KeyStoreSubject_Field;
        private string ENV_PF_KeyStoreSubject_Field;
        /// <summary>
        /// The UWP time stamp and distribution type settings each have an ENV_PF_ twin, both
        /// starting null.
        /// </summary>
        private string PF_UWPTimeStampURL_Field;
        private string ENV_PF_UWPTimeStampURL_Field;
        private string PF_UWPDistributionType_Field;
        private string ENV_PF_UWPDistributionType_Field;
        /// <summary>
        /// PF_UWPPackageName through PF_UWPPublisherDisplayName have no ENV_PF_ twin, so each of
        /// these settings has a single value in this class.
        /// </summary>
        private string PF_UWPPackageName_Field;
        private string PF_UWPPackageDisplayName_Field;
        private string PF_UWPPublisher_Field;
        private string PF_UWPPublisherDisplayName_Field;
        /// <summary>
        /// The alias key settings follow the twin pattern and start null.
        /// </summary>
        private string PF_AliasKey_Field;
        private string ENV_PF_AliasKey_Field;
        private string PF_AliasKeyPass_Field;
        private string ENV_PF_AliasKeyPass_Field;
        /// <summary>
        /// Every AUP_ field has no initializer, so all start false. Each flag is stored on its own,
        /// and declaration order has no effect; adding another one takes both a field here and a
        /// matching pass-through property below.
        /// </summary>
        private bool AUP_ACCEPT_HANDOVER_Field;
        private bool AUP_ACCESS_BACKGROUND_LOCATION_Field;
        private bool AUP_ACCESS_COARSE_LOCATION_Field;
        private bool AUP_ACCESS_FINE_LOCATION_Field;
        private bool AUP_ACCESS_MEDIA_LOCATION_Field;
        private bool AUP_ACCESS_MOCK_LOCATION_Field;
        private bool AUP_ACTIVITY_RECOGNITION_Field;
        private bool AUP_ADD_VOICEMAIL_Field;
        private bool AUP_ANSWER_PHONE_CALLS_Field;
        private bool AUP_AUTHENTICATE_ACCOUNTS_Field;
        private bool AUP_BLUETOOTH_ADVERTISE_Field;
        private bool AUP_BLUETOOTH_CONNECT_Field;
        private bool AUP_BLUETOOTH_SCAN_Field;
        private bool AUP_BODY_SENSORS_Field;
        private bool AUP_CALL_PHONE_Field;
        private bool AUP_CAMERA_Field;
        private bool AUP_GET_ACCOUNTS_Field;
        private bool AUP_MANAGE_ACCOUNTS_Field;
        private bool AUP_PROCESS_OUTGOING_CALLS_Field;
        private bool AUP_READ_CALENDAR_Field;
        private bool AUP_READ_CALL_LOG_Field;
        private bool AUP_READ_CONTACTS_Field;
        private bool AUP_READ_EXTERNAL_STORAGE_Field;
        private bool AUP_READ_HISTORY_BOOKMARKS_Field;
        private bool AUP_READ_PHONE_NUMBERS_Field;
        private bool AUP_READ_PHONE_STATE_Field;
        private bool AUP_READ_PROFILE_Field;
        private bool AUP_READ_SMS_Field;
        private bool AUP_READ_SOCIAL_STREAM_Field;
        private bool AUP_READ_USER_DICTIONARY_Field;
        private bool AUP_RECEIVE_MMS_Field;
        private bool AUP_RECEIVE_SMS_Field;
        private bool AUP_RECEIVE_WAP_PUSH_Field;
        private bool AUP_RECORD_AUDIO_Field;
        private bool AUP_SEND_SMS_Field;
        private bool AUP_SUBSCRIBED_FEEDS_WRITE_Field;
        private bool AUP_UNINSTALL_SHORTCUT_Field;
        private bool AUP_USE_CREDENTIALS_Field;
        private bool AUP_USE_SIP_Field;
        private bool AUP_UWB_RANGING_Field;
        private bool AUP_WRITE_CALENDAR_Field;
        private bool AUP_WRITE_CALL_LOG_Field;
        private bool AUP_WRITE_CONTACTS_Field;
        private bool AUP_WRITE_EXTERNAL_STORAGE_Field;
        private bool AUP_WRITE_HISTORY_BOOKMARKS_Field;
        private bool AUP_WRITE_PROFILE_Field;
        private bool AUP_WRITE_SMS_Field;
        private bool AUP_WRITE_SOCIAL_STREAM_Field;
        private bool AUP_BIND_ACCESSIBILITY_SERVICE_Field;
        private bool AUP_BIND_AUTOFILL_SERVICE_Field;
        private bool AUP_BIND_CARRIER_MESSAGING_SERVICE_Field;
        private bool AUP_BIND_CARRIER_SERVICES_Field;
        private bool AUP_BIND_CHOOSER_TARGET_SERVICE_Field;
        private bool AUP_BIND_CONDITION_PROVIDER_SERVICE_Field;
        private bool AUP_BIND_DEVICE_ADMIN_Field;
        private bool AUP_BIND_DREAM_SERVICE_Field;
        private bool AUP_BIND_INCALL_SERVICE_Field;
        private bool AUP_BIND_INPUT_METHOD_Field;
        private bool AUP_BIND_MIDI_DEVICE_SERVICE_Field;
        private bool AUP_BIND_NFC_SERVICE_Field;
        private bool AUP_BIND_NOTIFICATION_LISTENER_SERVICE_Field;
        private bool AUP_BIND_PRINT_SERVICE_Field;
        private bool AUP_BIND_QUICK_SETTINGS_TILE_Field;
        private bool AUP_BIND_REMOTEVIEWS_Field;
        private bool AUP_BIND_SCREENING_SERVICE_Field;
        private bool AUP_BIND_TELECOM_CONNECTION_SERVICE_Field;
        private bool AUP_BIND_TEXT_SERVICE_Field;
        private bool AUP_BIND_TV_INPUT_Field;
        private bool AUP_BIND_VISUAL_VOICEMAIL_SERVICE_Field;
        private bool AUP_BIND_VOICE_INTERACTION_Field;
        private bool AUP_BIND_VPN_SERVICE_Field;
        private bool AUP_BIND_VR_LISTENER_SERVICE_Field;
        private bool AUP_BIND_WALLPAPER_Field;
        private bool AUP_CLEAR_APP_CACHE_Field;
        private bool AUP_MANAGE_DOCUMENTS_Field;
        private bool AUP_MANAGE_EXTERNAL_STORAGE_Field;
        private bool AUP_MANAGE_MEDIA_Field;
        private bool AUP_MANAGE_ONGOING_CALLS_Field;
        private bool AUP_READ_VOICEMAIL_Field;
        private bool AUP_REQUEST_INSTALL_PACKAGES_Field;
        private bool AUP_SYSTEM_ALERT_WINDOW_Field;
        private bool AUP_USE_ICC_AUTH_WITH_DEVICE_IDENTIFIER_Field;
        private bool AUP_WRITE_SETTINGS_Field;
        private bool AUP_WRITE_VOICEMAIL_Field;
        private bool AUP_ACCESS_BLOBS_ACROSS_USERS_Field;
        private bool AUP_ACCESS_LOCATION_EXTRA_COMMANDS_Field;
        private bool AUP_ACCESS_NETWORK_STATE_Field;
        private bool AUP_ACCESS_NOTIFICATION_POLICY_Field;
        private bool AUP_ACCESS_WIFI_STATE_Field;
        private bool AUP_BATTERY_STATS_Field;
        private bool AUP_BLUETOOTH_Field;
        private bool AUP_BLUETOOTH_ADMIN_Field;
        private bool AUP_BROADCAST_STICKY_Field;
        private bool AUP_CALL_COMPANION_APP_Field;
        private bool AUP_CHANGE_CONFIGURATION_Field;
        private bool AUP_CHANGE_NETWORK_STATE_Field;
        private bool AUP_CHANGE_WIFI_MULTICAST_STATE_Field;
        private bool AUP_CHANGE_WIFI_STATE_Field;
        private bool AUP_DISABLE_KEYGUARD_Field;
        private bool AUP_EXPAND_STATUS_BAR_Field;
        private bool AUP_FLASHLIGHT_Field;
        private bool AUP_FOREGROUND_SERVICE_Field;
        private bool AUP_GET_PACKAGE_SIZE_Field;
        private bool AUP_GET_TASKS_Field;
        private bool AUP_GLOBAL_SEARCH_Field;
        private bool AUP_HIDE_OVERLAY_WINDOWS_Field;
        private bool AUP_HIGH_SAMPLING_RATE_SENSORS_Field;
        private bool AUP_INSTALL_SHORTCUT_Field;
        private bool AUP_INSTANT_APP_FOREGROUND_SERVICE_Field;
        private bool AUP_INTERACT_ACROSS_PROFILES_Field;
        private bool AUP_INTERNET_Field;
        private bool AUP_KILL_BACKGROUND_PROCESSES_Field;
        private bool AUP_MANAGE_OWN_CALLS_Field;
        private bool AUP_MODIFY_AUDIO_SETTINGS_Field;
        private bool AUP_NFC_Field;
        private bool AUP_NFC_PREFERRED_PAYMENT_INFO_Field;
        private bool AUP_NFC_TRANSACTION_EVENT_Field;
        private bool AUP_PACKAGE_USAGE_STATS_Field;
        private bool AUP_QUERY_ALL_PACKAGES_Field;
        private bool AUP_READ_PRECISE_PHONE_STATE_Field;
        private bool AUP_READ_SYNC_SETTINGS_Field;
        private bool AUP_READ_SYNC_STATS_Field;
        private bool AUP_RECEIVE_BOOT_COMPLETED_Field;
        private bool AUP_REORDER_TASKS_Field;
        private bool AUP_REQUEST_COMPANION_PROFILE_WATCH_Field;
        private bool AUP_REQUEST_COMPANION_RUN_IN_BACKGROUND_Field;
        private bool AUP_REQUEST_COMPANION_START_FOREGROUND_SERVICES_FROM_BACKGROUND_Field;
        private bool AUP_REQUEST_COMPANION_USE_DATA_IN_BACKGROUND_Field;
        private bool AUP_REQUEST_DELETE_PACKAGES_Field;
        private bool AUP_REQUEST_IGNORE_BATTERY_OPTIMIZATIONS_Field;
        private bool AUP_REQUEST_OBSERVE_COMPANION_DEVICE_PRESENCE_Field;
        private bool AUP_REQUEST_PASSWORD_COMPLEXITY_Field;
        private bool AUP_SCHEDULE_EXACT_ALARM_Field;
        private bool AUP_SET_ALARM_Field;
        private bool AUP_SET_WALLPAPER_Field;
        private bool AUP_SET_WALLPAPER_HINTS_Field;
        private bool AUP_SUBSCRIBED_FEEDS_READ_Field;
        private bool AUP_TRANSMIT_IR_Field;
        private bool AUP_UPDATE_PACKAGES_WITHOUT_USER_ACTION_Field;
        private bool AUP_USE_BIOMETRIC_Field;
        private bool AUP_USE_FINGERPRINT_Field;
        private bool AUP_USE_FULL_SCREEN_INTENT_Field;
        private bool AUP_COM_VENDING_BILLING_Field;
        private bool AUP_VIBRATE_Field;
        private bool AUP_WAKE_LOCK_Field;
        private bool AUP_WRITE_SYNC_SETTINGS_Field;
        private bool AUP_WRITE_USER_DICTIONARY_Field;
        /// <summary>
        /// The EL_ flags start false except EL_AllowUnsignedExecutableMemory. ReadOnly and
        /// ReadWrite variants of the same resource are separate flags, and neither setter clears
        /// the other, so both can be true at once.
        /// </summary>
        private bool EL_ReadOnlyMovies_Field;
        private bool EL_ReadWriteMovies_Field;
        private bool EL_ReadOnlyMusic_Field;
        private bool EL_ReadWriteMusic_Field;
        private bool EL_ReadOnlyPictures_Field;
        private bool EL_ReadWritePictures_Field;
        private bool EL_CaptureCamera_Field;
        private bool EL_RecordingMicrophone_Field;
        private bool EL_USBDevices_Field;
        private bool EL_BluetoothDevices_Field;
        private bool EL_ReadWriteDownloads_Field;
        private bool EL_ReadOnlyFileDialog_Field;
        private bool EL_ReadWriteFileDialog_Field;
        private bool EL_ChildProcessInheritance_Field;
        private bool EL_OutgoingNetwork_Field;
        private bool EL_IncomingNetwork_Field;
        private bool EL_ReadWriteAddressBook_Field;
        private bool EL_ReadWriteCalendars_Field;
        private bool EL_Location_Field;
        private bool EL_Printing_Field;
        private bool EL_AllowJit_Field;
        /// <summary>
        /// This is the only EL_ field initialized to true, so it reads as on unless a caller
        /// assigns false.
        /// </summary>
        private bool EL_AllowUnsignedExecutableMemory_Field = true;
        private bool EL_AllowDYLDEnvironmentVariables_Field;
        private bool EL_DisableLibraryValidation_Field;
        private bool EL_DisableExecutablePageProtection_Field;
        private bool EL_DebuggingTool_Field;
        private bool EL_AudioInput_Field;
        private bool EL_PhotosLibrary_Field;
        private bool EL_AppleEvents_Field;
        private bool EL_ApsEnvironment_Field;
        private bool EL_AdMob_Field;
        private bool EL_BiometricAuth_Field;
        private bool EL_InAppPurchase_Field;
        private bool EL_Maps_Field;
        private bool EL_SecureFileSharing_Field;
        /// <summary>
        /// IOSTransportSecFeat starts true, while IOSAssociatedDomains starts null and holds all
        /// its content in one string that this class does not split.
        /// </summary>
        private bool IOSTransportSecFeat_Field = true;
        private string IOSAssociatedDomains_Field;
        /// <summary>
        /// The iPhone image settings start "" and hold whatever path text is assigned; the number
        /// in each name is part of the name only, since this class loads no image and checks no
        /// size.
        /// </summary>
        private string iPhone_AppIcon120_Field = "";
        private string iPhone_AppIcon180_Field = "";
        private string iPhone_Launch2x_Field = "";
        private string iPhone_LaunchDark2x_Field = "";
        private string iPhone_Launch3x_Field = "";
        private string iPhone_LaunchDark3x_Field = "";
        private string iPhone_Spotlight80_Field = "";
        private string iPhone_Spotlight120_Field = "";
        private string iPhone_Setting58_Field = "";
        private string iPhone_Setting87_Field = "";
        private string iPhone_Notification40_Field = "";
        private string iPhone_Notification60_Field = "";
        private string iOS_AppStore1024_Field = "";
        /// <summary>
        /// The two background colour strings start non-empty and are stored verbatim; no format or
        /// case check runs, so lowercase hex or a shorter string is kept exactly as given.
        /// </summary>
        private string iOS_BackgroundColor_Field = "FFFFFFFF";
        private string iOS_DarkBackgroundColor_Field = "FF000000";
        private string iPad_AppIcon152_Field = "";
        private string iPad_AppIcon167_Field = "";
        private string iPad_Launch2x_Field = "";
        private string iPad_LaunchDark2x_Field = "";
        private string iPad_SpotLight80_Field = "";
        private string iPad_Setting58_Field = "";
        private string iPad_Notification40_Field = "";
        /// <summary>
        /// BT_BuildType is a free string that starts null and is kept as assigned.
        /// </summary>
        private string BT_BuildType_Field;
        /// <summary>
        /// The Android launcher icon paths start "" and are not checked; each size is a separate
        /// setting with no fallback to another size.
        /// </summary>
        private string Android_LauncherIcon36_Field = "";
        private string Android_LauncherIcon48_Field = "";
        private string Android_LauncherIcon72_Field = "";
        private string Android_LauncherIcon96_Field = "";
        private string Android_LauncherIcon144_Field = "";
        private string Android_LauncherIcon192_Field = "";
        /// <summary>
        /// IncludeAndroid_Splash starts true while the splash image paths start "", so the flag can
        /// be on with no images set; nothing here links the flag to the paths.
        /// </summary>
        private bool IncludeAndroid_Splash_Field = true;
        private string Android_SplashImage426_Field = "";
        private string Android_SplashImage470_Field = "";
        private string Android_SplashImage640_Field = "";
        private string Android_SplashImage960_Field = "";
        /// <summary>
        /// Splash tile mode and gravity start null, unlike the image paths next to them, which
        /// start "".
        /// </summary>
        private string Android_SplashTileMode_Field;
        private string Android_SplashGravity_Field;
        private string Android_NotificationIcon24_Field = "";
        private string Android_NotificationIcon36_Field = "";
        private string Android_NotificationIcon48_Field = "";
        private string Android_NotificationIcon72_Field = "";
        private string Android_NotificationIcon96_Field = "";
        /// <summary>
        /// IncludeAndroid_NotificationAccentColor starts true while Android_NotificationAccentColor
        /// starts null, so an unset colour combined with the flag on is the default state.
        /// </summary>
        private bool IncludeAndroid_NotificationAccentColor_Field = true;
        private string Android_NotificationAccentColor_Field;
        /// <summary>
        /// The Android identifier strings start null and are stored as given, with no format check.
        /// </summary>
        private string Android_ApiKey_Field;
        private string Android_AppId_Field;
        private string Android_ProjectId_Field;
        private string Android_GcmDefaultSenderId_Field;
        private string Android_GcmDefaultNotificationChannelId_Field;
        /// <summary>
        /// The UWP logo paths start "", one field per language prefix and size, with no fallback
        /// between them.
        /// </summary>
        private string UWP_CppLogo44_Field = "";
        private string UWP_CppLogo150_Field = "";
        private string UWP_DelphiLogo44_Field = "";
        private string UWP_DelphiLogo150_Field = "";
        /// <summary>
        /// SanitizedProjectName starts "" and is stored exactly as assigned; this class applies no
        /// transformation to it.
        /// </summary>
        private string SanitizedProjectName_Field = "";
        /// <summary>
        /// The four orientation flags all start false; nothing requires at least one to be on, so
        /// all four false and all four true are both accepted.
        /// </summary>
        private bool OrientationPortrait_Field;
        private bool OrientationPortraitUpsideDown_Field;
        private bool OrientationLandscapeLeft_Field;
        private bool OrientationLandscapeRight_Field;

        // Task parameters
            
        public string Defines
        {
            // Defines, like every property down to OrientationLandscapeRight, is a plain
            // pass-through: get returns the backing field, and set stores the value with no
            // validation, trimming, event or side effect. Assigning the same property twice keeps
            // only the last value, and assigning null stores null even where the field started as
            // "".
            get { return Defines_Field; }
            set { Defines_Field = value; }
        }
            
        /// <summary>
        /// IncludePath holds the whole path list as one string; separators inside it are kept as
        /// written, since this class neither splits nor deduplicates entries.
        /// </summary>
        public string IncludePath
        {
            get { return IncludePath_Field; }
            set { IncludePath_Field = value; }
        }
            
        /// <summary>
        /// FinalOutputDir and IntermediateOutputDir are stored as given, with no normalization, so
        /// "out" and "out\" stay different strings and neither directory is created or checked
        /// here.
        /// </summary>
        public string FinalOutputDir
        {
            get { return FinalOutputDir_Field; }
            set { FinalOutputDir_Field = value; }
        }
            
        public string IntermediateOutputDir
        {
            get { return IntermediateOutputDir_Field; }
            set { IntermediateOutputDir_Field = value; }
        }
            
        /// <summary>
        /// Boolean here is the same type as bool, so these flags accept only true or false.
        /// </summary>
        public Boolean ShowGeneralMessages
        {
            get { return ShowGeneralMessages_Field; }
            set { ShowGeneralMessages_Field = value; }
        }
            
        public Boolean IndexFiles
        {
            get { return IndexFiles_Field; }
            set { IndexFiles_Field = value; }
        }
            
        /// <summary>
        /// PackageImports, AllPackageLibs and PackageLibs are three separate strings; none is
        /// computed from the others, so changing one leaves the rest as they were.
        /// </summary>
        public String PackageImports
        {
            get { return PackageImports_Field; }
            set { PackageImports_Field = value; }
        }
            
        public String AllPackageLibs
        {
            get { return AllPackageLibs_Field; }
            set { AllPackageLibs_Field = value; }
        }
            
        public String PackageLibs
        {
            get { return PackageLibs_Field; }
            set { PackageLibs_Field = value; }
        }
            
        /// <summary>
        /// DesignOnlyPackage and RuntimeOnlyPackage are read and written independently; see their
        /// backing fields for how both can be true.
        /// </summary>
        public Boolean DesignOnlyPackage
        {
            get { return DesignOnlyPackage_Field; }
            set { DesignOnlyPackage_Field = value; }
        }
            
        public Boolean RuntimeOnlyPackage
        {
            get { return RuntimeOnlyPackage_Field; }
            set { RuntimeOnlyPackage_Field = value; }
        }
            
        /// <summary>
        /// GenPackage is set on its own; setting it does not change GenDll or UsePackages.
        /// </summary>
        public Boolean GenPackage
        {
            get { return GenPackage_Field; }
            set { GenPackage_Field = value; }
        }
            
        public Boolean GenDll
        {
            get { return GenDll_Field; }
            set { GenDll_Field = value; }
        }
            
        /// <summary>
        /// UsePackages does not read PackageLibs, so the flag can be on with no libraries listed,
        /// or off with a list present.
        /// </summary>
        public Boolean UsePackages
        {
            get { return UsePackages_Field; }
            set { UsePackages_Field = value; }
        }
            
        public Boolean HasTypeLib
        {
            get { return HasTypeLib_Field; }
            set { HasTypeLib_Field = value; }
        }
            
        /// <summary>
        /// AutoGenImportAssembly, AutoRegisterTLB and HasTypeLib are independent flags; none of
        /// their setters consults the others.
        /// </summary>
        public Boolean AutoGenImportAssembly
        {
            get { return AutoGenImportAssembly_Field; }
            set { AutoGenImportAssembly_Field = value; }
        }
            
        public Boolean AutoRegisterTLB
        {
            get { return AutoRegisterTLB_Field; }
            set { AutoRegisterTLB_Field = value; }
        }
            
        public Boolean ImageDebugInfo
        {
            get { return ImageDebugInfo_Field; }
            set { ImageDebugInfo_Field = value; }
        }
            
        /// <summary>
        /// DebugSourcePath is a different setting from Debugger_DebugSourcePath; each property
        /// reaches only its own field.
        /// </summary>
        public String DebugSourcePath
        {
            get { return DebugSourcePath_Field; }
            set { DebugSourcePath_Field = value; }
        }
            
        /// <summary>
        /// OutputExt and OutputName are never joined here. With OutputName "app", an OutputExt of
        /// ".exe" or of "exe" is stored unchanged, so whether the extension includes a dot is
        /// settled only by what callers assign and what readers expect.
        /// </summary>
        public String OutputExt
        {
            get { return OutputExt_Field; }
            set { OutputExt_Field = value; }
        }
            
        public String OutputName
        {
            get { return OutputName_Field; }
            set { OutputName_Field = value; }
        }
            
        /// <summary>
        /// DllPrefixDefined is read apart from DllPrefix; see the backing fields for how the two
        /// can disagree.
        /// </summary>
        public Boolean DllPrefixDefined
        {
            get { return DllPrefixDefined_Field; }
            set { DllPrefixDefined_Field = value; }
        }
            
        /// <summary>
        /// DllPrefix, DllVersion and DllSuffix are three separate strings; no file name is composed
        /// from them in this class.
        /// </summary>
        public String DllPrefix
        {
            get { return DllPrefix_Field; }
            set { DllPrefix_Field = value; }
        }
            
        public String DllVersion
        {
            get { return DllVersion_Field; }
            set { DllVersion_Field = value; }
        }
            
        public String DllSuffix
        {
            get { return DllSuffix_Field; }
            set { DllSuffix_Field = value; }
        }
            
        /// <summary>
        /// Multithreaded, DynamicRTL, UsingDelphiRTL and LinkCodeGuard are stored independently,
        /// with no combination of them rejected here.
        /// </summary>
        public Boolean Multithreaded
        {
            get { return Multithreaded_Field; }
            set { Multithreaded_Field = value; }
        }
            
        public Boolean DynamicRTL
        {
            get { return DynamicRTL_Field; }
            set { DynamicRTL_Field = value; }
        }
            
        public Boolean UsingDelphiRTL
        {
            get { return UsingDelphiRTL_Field; }
            set { UsingDelphiRTL_Field = value; }
        }
            
        public Boolean LinkCodeGuard
        {
            get { return LinkCodeGuard_Field; }
            set { LinkCodeGuard_Field = value; }
        }
            
        /// <summary>
        /// RunBCCOutOfProcess and SubProcessesNumber are separate, so the number keeps its value,
        /// "1" by default, even while the flag is false.
        /// </summary>
        public Boolean RunBCCOutOfProcess
        {
            get { return RunBCCOutOfProcess_Field; }
            set { RunBCCOutOfProcess_Field = value; }
        }
            
        /// <summary>
        /// SubProcessesNumber returns the stored string, not a parsed number; a reader that needs
        /// an integer must parse it and deal with text that does not convert.
        /// </summary>
        public String SubProcessesNumber
        {
            get { return SubProcessesNumber_Field; }
            set { SubProcessesNumber_Field = value; }
        }
            
        /// <summary>
        /// VerInfo_IncludeVerInfo starts false, and the VerInfo values below keep their defaults
        /// whether it is on or off, since no setter reads it.
        /// </summary>
        public Boolean VerInfo_IncludeVerInfo
        {
            get { return VerInfo_IncludeVerInfo_Field; }
            set { VerInfo_IncludeVerInfo_Field = value; }
        }
            
        /// <summary>
        /// The version part properties pass strings through unchanged; see the backing fields for
        /// why they do not update the full version strings.
        /// </summary>
        public String VerInfo_MajorVer
        {
            get { return VerInfo_MajorVer_Field; }
            set { VerInfo_MajorVer_Field = value; }
        }
            
        public String VerInfo_MinorVer
        {
            get { return VerInfo_MinorVer_Field; }
            set { VerInfo_MinorVer_Field = value; }
        }
            
        public String VerInfo_Release
        {
            get { return VerInfo_Release_Field; }
            set { VerInfo_Release_Field = value; }
        }
            
        public String VerInfo_Build
        {
            get { return VerInfo_Build_Field; }
            set { VerInfo_Build_Field = value; }
        }
            
        /// <summary>
        /// Each version attribute flag is set on its own, and none of these setters touches the
        /// others.
        /// </summary>
        public Boolean VerInfo_Debug
        {
            get { return VerInfo_Debug_Field; }
            set { VerInfo_Debug_Field = value; }
        }
            
        public Boolean VerInfo_PreRelease
        {
            get { return VerInfo_PreRelease_Field; }
            set { VerInfo_PreRelease_Field = value; }
        }
            
        public Boolean VerInfo_Special
        {
            get { return VerInfo_Special_Field; }
            set { VerInfo_Special_Field = value; }
        }
            
        public Boolean VerInfo_Private
        {
            get { return VerInfo_Private_Field; }
            set { VerInfo_Private_Field = value; }
        }
            
        public Boolean VerInfo_DLL
        {
            get { return VerInfo_DLL_Field; }
            set { VerInfo_DLL_Field = value; }
        }
            
        /// <summary>
        /// VerInfo_Locale and VerInfo_CodePage return the string "0" until assigned, so an
        /// unassigned value is not empty.
        /// </summary>
        public String VerInfo_Locale
        {
            get { return VerInfo_Locale_Field; }
            set { VerInfo_Locale_Field = value; }
        }
            
        public String VerInfo_CodePage
        {
            get { return VerInfo_CodePage_Field; }
            set { VerInfo_CodePage_Field = value; }
        }
            
        /// <summary>
        /// The version text properties return "" until assigned, unless null has been assigned
        /// explicitly.
        /// </summary>
        public String VerInfo_CompanyName
        {
            get { return VerInfo_CompanyName_Field; }
            set { VerInfo_CompanyName_Field = value; }
        }
            
        public String VerInfo_FileDescription
        {
            get { return VerInfo_FileDescription_Field; }
            set { VerInfo_FileDescription_Field = value; }
        }
            
        /// <summary>
        /// VerInfo_FileVersion returns exactly the stored text; it is not rebuilt from the four
        /// version parts.
        /// </summary>
        public String VerInfo_FileVersion
        {
            get { return VerInfo_FileVersion_Field; }
            set { VerInfo_FileVersion_Field = value; }
        }
            
        public String VerInfo_InternalName
        {
            get { return VerInfo_InternalName_Field; }
            set { VerInfo_InternalName_Field = value; }
        }
            
        public String VerInfo_LegalCopyright
        {
            get { return VerInfo_LegalCopyright_Field; }
            set { VerInfo_LegalCopyright_Field = value; }
        }
            
        public String VerInfo_LegalTrademarks
        {
            get { return VerInfo_LegalTrademarks_Field; }
            set { VerInfo_LegalTrademarks_Field = value; }
        }
            
        public String VerInfo_OriginalFilename
        {
            get { return VerInfo_OriginalFilename_Field; }
            set { VerInfo_OriginalFilename_Field = value; }
        }
            
        public String VerInfo_ProductName
        {
            get { return VerInfo_ProductName_Field; }
            set { VerInfo_ProductName_Field = value; }
        }
            
        public String VerInfo_ProductVersion
        {
            get { return VerInfo_ProductVersion_Field; }
            set { VerInfo_ProductVersion_Field = value; }
        }
            
        public String VerInfo_Comments
        {
            get { return VerInfo_Comments_Field; }
            set { VerInfo_Comments_Field = value; }
        }
            
        /// <summary>
        /// VerInfo_ProgramID and VerInfo_Keys each return one string; any key and value list in
        /// VerInfo_Keys is not parsed here.
        /// </summary>
        public String VerInfo_ProgramID
        {
            get { return VerInfo_ProgramID_Field; }
            set { VerInfo_ProgramID_Field = value; }
        }
            
        public String VerInfo_Keys
        {
            get { return VerInfo_Keys_Field; }
            set { VerInfo_Keys_Field = value; }
        }
            
        /// <summary>
        /// VerInfo_AutoGenVersion and VerInfo_AutoIncVersion record a choice only; reading them
        /// changes no version value.
        /// </summary>
        public Boolean VerInfo_AutoGenVersion
        {
            get { return VerInfo_AutoGenVersion_Field; }
            set { VerInfo_AutoGenVersion_Field = value; }
        }
            
        public Boolean VerInfo_AutoIncVersion
        {
            get { return VerInfo_AutoIncVersion_Field; }
            set { VerInfo_AutoIncVersion_Field = value; }
        }
            
        /// <summary>
        /// VerInfo_BundleId is typed Boolean, so despite its name it carries only true or false.
        /// </summary>
        public Boolean VerInfo_BundleId
        {
            get { return VerInfo_BundleId_Field; }
            set { VerInfo_BundleId_Field = value; }
        }
            
        public Boolean VerInfo_UIDeviceFamily
        {
            get { return VerInfo_UIDeviceFamily_Field; }
            set { VerInfo_UIDeviceFamily_Field = value; }
        }
            
        /// <summary>
        /// Icon_MainIcon returns the stored path text; existence is not checked.
        /// </summary>
        public String Icon_MainIcon
        {
            get { return Icon_MainIcon_Field; }
            set { Icon_MainIcon_Field = value; }
        }
            
        public String Icns_MainIcns
        {
            get { return Icns_MainIcns_Field; }
            set { Icns_MainIcns_Field = value; }
        }
            
        public String Manifest_File
        {
            get { return Manifest_File_Field; }
            set { Manifest_File_Field = value; }
        }
            
        /// <summary>
        /// AppEnableRuntimeThemes returns true until a caller assigns false.
        /// </summary>
        public Boolean AppEnableRuntimeThemes
        {
            get { return AppEnableRuntimeThemes_Field; }
            set { AppEnableRuntimeThemes_Field = value; }
        }
            
        public Boolean AppEnableHighDPI
        {
            get { return AppEnableHighDPI_Field; }
            set { AppEnableHighDPI_Field = value; }
        }
            
        /// <summary>
        /// AppDPIAwarenessMode is independent of AppEnableHighDPI above.
        /// </summary>
        public String AppDPIAwarenessMode
        {
            get { return AppDPIAwarenessMode_Field; }
            set { AppDPIAwarenessMode_Field = value; }
        }
            
        public Boolean AppEnableAdministrator
        {
            get { return AppEnableAdministrator_Field; }
            set { AppEnableAdministrator_Field = value; }
        }
            
        /// <summary>
        /// AppExecutionLevel returns "asInvoker" until assigned; the string is not tied to
        /// AppEnableAdministrator.
        /// </summary>
        public String AppExecutionLevel
        {
            get { return AppExecutionLevel_Field; }
            set { AppExecutionLevel_Field = value; }
        }
            
        public Boolean AppExecutionLevelUIAccess
        {
            get { return AppExecutionLevelUIAccess_Field; }
            set { AppExecutionLevelUIAccess_Field = value; }
        }
            
        /// <summary>
        /// Custom_Styles returns "" until assigned.
        /// </summary>
        public String Custom_Styles
        {
            get { return Custom_Styles_Field; }
            set { Custom_Styles_Field = value; }
        }
            
        // Debugger (Win32, Win64, Win64x, MacOS, iOS, Android)
        public String Debugger_RunParams
        {
            get { return Debugger_RunParams_Field; }
            set { Debugger_RunParams_Field = value; }
        }
            
        /// <summary>
        /// The remote debugger settings are separate from their local counterparts, and
        /// Debugger_RemoteDebug does not switch which one a getter returns.
        /// </summary>
        public String Debugger_RemoteRunParams
        {
            get { return Debugger_RemoteRunParams_Field; }
            set { Debugger_RemoteRunParams_Field = value; }
        }
            
        public String Debugger_HostApplication
        {
            get { return Debugger_HostApplication_Field; }
            set { Debugger_HostApplication_Field = value; }
        }
            
        public String Debugger_RemotePath
        {
            get { return Debugger_RemotePath_Field; }
            set { Debugger_RemotePath_Field = value; }
        }
            
        public String Debugger_RemoteHost
        {
            get { return Debugger_RemoteHost_Field; }
            set { Debugger_RemoteHost_Field = value; }
        }
            
        public String Debugger_EnvVars
        {
            get { return Debugger_EnvVars_Field; }
            set { Debugger_EnvVars_Field = value; }
        }
            
        public String Debugger_SymTabs
        {
            get { return Debugger_SymTabs_Field; }
            set { Debugger_SymTabs_Field = value; }
        }
            
        /// <summary>
        /// Debugger_Launcher holds the launcher text while Debugger_UseLauncher holds the on and
        /// off choice; setting the text does not set the flag.
        /// </summary>
        public String Debugger_Launcher
        {
            get { return Debugger_Launcher_Field; }
            set { Debugger_Launcher_Field = value; }
        }
            
        public String Debugger_RemoteLauncher
        {
            get { return Debugger_RemoteLauncher_Field; }
            set { Debugger_RemoteLauncher_Field = value; }
        }
            
        /// <summary>
        /// Debugger_IncludeSystemVars is stored apart from Debugger_EnvVars, so the variable text
        /// stays as assigned whichever way the flag is set.
        /// </summary>
        public Boolean Debugger_IncludeSystemVars
        {
            get { return Debugger_IncludeSystemVars_Field; }
            set { Debugger_IncludeSystemVars_Field = value; }
        }
            
        public Boolean Debugger_UseLauncher
        {
            get { return Debugger_UseLauncher_Field; }
            set { Debugger_UseLauncher_Field = value; }
        }
            
        public Boolean Debugger_UseRemoteLauncher
        {
            get { return Debugger_UseRemoteLauncher_Field; }
            set { Debugger_UseRemoteLauncher_Field = value; }
        }
            
        /// <summary>
        /// Debugger_CWD and Debugger_RemoteCWD start null; a null working directory is returned as
        /// null, not replaced with a default.
        /// </summary>
        public String Debugger_CWD
        {
            get { return Debugger_CWD_Field; }
            set { Debugger_CWD_Field = value; }
        }
            
        public String Debugger_RemoteCWD
        {
            get { return Debugger_RemoteCWD_Field; }
            set { Debugger_RemoteCWD_Field = value; }
        }
            
        public Boolean Debugger_RemoteDebug
        {
            get { return Debugger_RemoteDebug_Field; }
            set { Debugger_RemoteDebug_Field = value; }
        }
            
        public String Debugger_DebugSourcePath
        {
            get { return Debugger_DebugSourcePath_Field; }
            set { Debugger_DebugSourcePath_Field = value; }
        }
            
        /// <summary>
        /// Debugger_LoadAllSymbols returns true until assigned false; it does not read
        /// Debugger_LoadUnspecifiedSymbols.
        /// </summary>
        public Boolean Debugger_LoadAllSymbols
        {
            get { return Debugger_LoadAllSymbols_Field; }
            set { Debugger_LoadAllSymbols_Field = value; }
        }
            
        public Boolean Debugger_LoadUnspecifiedSymbols
        {
            get { return Debugger_LoadUnspecifiedSymbols_Field; }
            set { Debugger_LoadUnspecifiedSymbols_Field = value; }
        }
            
        public String Debugger_SymbolSourcePath
        {
            get { return Debugger_SymbolSourcePath_Field; }
            set { Debugger_SymbolSourcePath_Field = value; }
        }
            
        /// <summary>
        /// PreBuildEvent holds the whole command text as one string, including any line breaks
        /// inside it.
        /// </summary>
        public String PreBuildEvent
        {
            get { return PreBuildEvent_Field; }
            set { PreBuildEvent_Field = value; }
        }
            
        /// <summary>
        /// PreBuildEventCancelOnError returns true until assigned, even if PreBuildEvent is still
        /// null.
        /// </summary>
        public Boolean PreBuildEventCancelOnError
        {
            get { return PreBuildEventCancelOnError_Field; }
            set { PreBuildEventCancelOnError_Field = value; }
        }
            
        public String PreLinkEvent
        {
            get { return PreLinkEvent_Field; }
            set { PreLinkEvent_Field = value; }
        }
            
        public Boolean PreLinkEventCancelOnError
        {
            get { return PreLinkEventCancelOnError_Field; }
            set { PreLinkEventCancelOnError_Field = value; }
        }
            
        public String PostBuildEvent
        {
            get { return PostBuildEvent_Field; }
            set { PostBuildEvent_Field = value; }
        }
            
        /// <summary>
        /// PostBuildEventExecuteWhen returns "Always" until assigned, and any other text is
        /// accepted unchanged.
        /// </summary>
        public String PostBuildEventExecuteWhen
        {
            get { return PostBuildEventExecuteWhen_Field; }
            set { PostBuildEventExecuteWhen_Field = value; }
        }
            
        public Boolean PostBuildEventCancelOnError
        {
            get { return PostBuildEventCancelOnError_Field; }
            set { PostBuildEventCancelOnError_Field = value; }
        }

        // Property groups from Elrevia.Build.Tasks.Pascal.Targets
        // Debug

        public Boolean PF_AutoMobileProvisionDebug
        {
            get { return PF_AutoMobileProvisionDebug_Field; }
            set { PF_AutoMobileProvisionDebug_Field = value; }
        }
        
        /// <summary>
        /// Each ENV_PF_ property reads and writes only its own field, never the matching PF_ field,
        /// so the two can differ freely.
        /// </summary>
        public Boolean ENV_PF_AutoMobileProvisionDebug
        {
            get { return ENV_PF_AutoMobileProvisionDebug_Field; }
            set { ENV_PF_AutoMobileProvisionDebug_Field = value; }
        }
        
        public Boolean PF_AutoCertificateDebug
        {
            get { return PF_AutoCertificateDebug_Field; }
            set { PF_AutoCertificateDebug_Field = value; }
        }
        
        public Boolean ENV_PF_AutoCertificateDebug
        {
            get { return ENV_PF_AutoCertificateDebug_Field; }
            set { ENV_PF_AutoCertificateDebug_Field = value; }
        }
        
        /// <summary>
        /// PF_MobileProvisionDebug and PF_MobileProvisionPathDebug are separate settings; setting
        /// one does not fill in the other.
        /// </summary>
        public String PF_MobileProvisionDebug
        {
            get { return PF_MobileProvisionDebug_Field; }
            set { PF_MobileProvisionDebug_Field = value; }
        }
        
        public String ENV_PF_MobileProvisionDebug
        {
            get { return ENV_PF_MobileProvisionDebug_Field; }
            set { ENV_PF_MobileProvisionDebug_Field = value; }
        }
        
        public String PF_MobileProvisionPathDebug
        {
            get { return PF_MobileProvisionPathDebug_Field; }
            set { PF_MobileProvisionPathDebug_Field = value; }
        }
        
        public String ENV_PF_MobileProvisionPathDebug
        {
            get { return ENV_PF_MobileProvisionPathDebug_Field; }
            set { ENV_PF_MobileProvisionPathDebug_Field = value; }
        }
        
        /// <summary>
        /// The entitlement extra key values come as one string per group; splitting them into pairs
        /// happens outside this class.
        /// </summary>
        public String PF_EntitlementExtraKeyValuesDebug
        {
            get { return PF_EntitlementExtraKeyValuesDebug_Field; }
            set { PF_EntitlementExtraKeyValuesDebug_Field = value; }
        }
        
        public String ENV_PF_EntitlementExtraKeyValuesDebug
        {
            get { return ENV_PF_EntitlementExtraKeyValuesDebug_Field; }
            set { ENV_PF_EntitlementExtraKeyValuesDebug_Field = value; }
        }
        
        public String PF_KeyChainAccessDebug
        {
            get { return PF_KeyChainAccessDebug_Field; }
            set { PF_KeyChainAccessDebug_Field = value; }
        }
        
        public String ENV_PF_KeyChainAccessDebug
        {
            get { return ENV_PF_KeyChainAccessDebug_Field; }
            set { ENV_PF_KeyChainAccessDebug_Field = value; }
        }
        
        public String PF_AppIdentifierDebug
        {
            get { return PF_AppIdentifierDebug_Field; }
            set { PF_AppIdentifierDebug_Field = value; }
        }
        
        public String ENV_PF_AppIdentifierDebug
        {
            get { return ENV_PF_AppIdentifierDebug_Field; }
            set { ENV_PF_AppIdentifierDebug_Field = value; }
        }
        
        public String PF_CFBundleIdentifierDebug
        {
            get { return PF_CFBundleIdentifierDebug_Field; }
            set { PF_CFBundleIdentifierDebug_Field = value; }
        }
        
        public String ENV_PF_CFBundleIdentifierDebug
        {
            get { return ENV_PF_CFBundleIdentifierDebug_Field; }
            set { ENV_PF_CFBundleIdentifierDebug_Field = value; }
        }
        
        public String PF_DevDebug
        {
            get { return PF_DevDebug_Field; }
            set { PF_DevDebug_Field = value; }
        }
        
        public String ENV_PF_DevDebug
        {
            get { return ENV_PF_DevDebug_Field; }
            set { ENV_PF_DevDebug_Field = value; }
        }
        
        public String PF_DevTeamIdDebug
        {
            get { return PF_DevTeamIdDebug_Field; }
            set { PF_DevTeamIdDebug_Field = value; }
        }
        
        public String ENV_PF_DevTeamIdDebug
        {
            get { return ENV_PF_DevTeamIdDebug_Field; }
            set { ENV_PF_DevTeamIdDebug_Field = value; }
        }

        // AdHoc

        public Boolean PF_AutoMobileProvisionAdHoc
        {
            get { return PF_AutoMobileProvisionAdHoc_Field; }
            set { PF_AutoMobileProvisionAdHoc_Field = value; }
        }
        
        public Boolean ENV_PF_AutoMobileProvisionAdHoc
        {
            get { return ENV_PF_AutoMobileProvisionAdHoc_Field; }
            set { ENV_PF_AutoMobileProvisionAdHoc_Field = value; }
        }
        
        public Boolean PF_AutoCertificateAdHoc
        {
            get { return PF_AutoCertificateAdHoc_Field; }
            set { PF_AutoCertificateAdHoc_Field = value; }
        }
        
        public Boolean ENV_PF_AutoCertificateAdHoc
        {
            get { return ENV_PF_AutoCertificateAdHoc_Field; }
            set { ENV_PF_AutoCertificateAdHoc_Field = value; }
        }

        /// <summary>
        /// ENV_PF_InstallAppOnDeviceAdHoc returns true until assigned and has no PF_ property to
        /// pair with.
        /// </summary>
        public Boolean ENV_PF_InstallAppOnDeviceAdHoc
        {
            get { return ENV_PF_InstallAppOnDeviceAdHoc_Field; }
            set { ENV_PF_InstallAppOnDeviceAdHoc_Field = value; }
        }
        
        public String PF_AdHoc
        {
            get { return PF_AdHoc_Field; }
            set { PF_AdHoc_Field = value; }
        }
        
        public String ENV_PF_AdHoc
        {
            get { return ENV_PF_AdHoc_Field; }
            set { ENV_PF_AdHoc_Field = value; }
        }
        
        public String PF_CFBundleIdentifierAdHoc
        {
            get { return PF_CFBundleIdentifierAdHoc_Field; }
            set { PF_CFBundleIdentifierAdHoc_Field = value; }
        }
        
        public String ENV_PF_CFBundleIdentifierAdHoc
        {
            get { return ENV_PF_CFBundleIdentifierAdHoc_Field; }
            set { ENV_PF_CFBundleIdentifierAdHoc_Field = value; }
        }
        
        /// <summary>
        /// This property name uses "Adhoc", not "AdHoc"; its twin below spells it the same way.
        /// </summary>
        public String PF_EntitlementExtraKeyValuesAdhoc
        {
            get { return PF_EntitlementExtraKeyValuesAdhoc_Field; }
            set { PF_EntitlementExtraKeyValuesAdhoc_Field = value; }
        }
        
        public String ENV_PF_EntitlementExtraKeyValuesAdhoc
        {
            get { return ENV_PF_EntitlementExtraKeyValuesAdhoc_Field; }
            set { ENV_PF_EntitlementExtraKeyValuesAdhoc_Field = value; }
        }
        
        public String PF_MobileProvisionAdHoc
        {
            get { return PF_MobileProvisionAdHoc_Field; }
            set { PF_MobileProvisionAdHoc_Field = value; }
        }
        
        public String ENV_PF_MobileProvisionAdHoc
        {
            get { return ENV_PF_MobileProvisionAdHoc_Field; }
            set { ENV_PF_MobileProvisionAdHoc_Field = value; }
        }
        
        public String PF_DevAdHoc
        {
            get { return PF_DevAdHoc_Field; }
            set { PF_DevAdHoc_Field = value; }
        }
        
        public String ENV_PF_DevAdHoc
        {
            get { return ENV_PF_DevAdHoc_Field; }
            set { ENV_PF_DevAdHoc_Field = value; }
        }
        
        public String PF_DevTeamIdAdHoc
        {
            get { return PF_DevTeamIdAdHoc_Field; }
            set { PF_DevTeamIdAdHoc_Field = value; }
        }
        
        public String ENV_PF_DevTeamIdAdHoc
        {
            get { return ENV_PF_DevTeamIdAdHoc_Field; }
            set { ENV_PF_DevTeamIdAdHoc_Field = value; }
        }
        
        public String PF_AppIdentifierAdHoc
        {
            get { return PF_AppIdentifierAdHoc_Field; }
            set { PF_AppIdentifierAdHoc_Field = value; }
        }
        
        public String ENV_PF_AppIdentifierAdHoc
        {
            get { return ENV_PF_AppIdentifierAdHoc_Field; }
            set { ENV_PF_AppIdentifierAdHoc_Field = value; }
        }
        
        public String PF_MobileProvisionPathAdHoc
        {
            get { return PF_MobileProvisionPathAdHoc_Field; }
            set { PF_MobileProvisionPathAdHoc_Field = value; }
        }
        
        public String ENV_PF_MobileProvisionPathAdHoc
        {
            get { return ENV_PF_MobileProvisionPathAdHoc_Field; }
            set { ENV_PF_MobileProvisionPathAdHoc_Field = value; }
        }
        
        /// <summary>
        /// PF_KeyChainAccessAdhoc keeps the lowercase "hoc" spelling, matching its ENV_PF_ twin.
        /// </summary>
        public String PF_KeyChainAccessAdhoc
        {
            get { return PF_KeyChainAccessAdhoc_Field; }
            set { PF_KeyChainAccessAdhoc_Field = value; }
        }
        
        public String ENV_PF_KeyChainAccessAdhoc
        {
            get { return ENV_PF_KeyChainAccessAdhoc_Field; }
            set { ENV_PF_KeyChainAccessAdhoc_Field = value; }
        }

        // AppStore

        public Boolean PF_AutoMobileProvisionAppStore
        {
            get { return PF_AutoMobileProvisionAppStore_Field; }
            set { PF_AutoMobileProvisionAppStore_Field = value; }
        }
        
        public Boolean ENV_PF_AutoMobileProvisionAppStore
        {
            get { return ENV_PF_AutoMobileProvisionAppStore_Field; }
            set { ENV_PF_AutoMobileProvisionAppStore_Field = value; }
        }
        
        public Boolean PF_AutoCertificateAppStore
        {
            get { return PF_AutoCertificateAppStore_Field; }
            set { PF_AutoCertificateAppStore_Field = value; }
        }
        
        public Boolean ENV_PF_AutoCertificateAppStore
        {
            get { return ENV_PF_AutoCertificateAppStore_Field; }
            set { ENV_PF_AutoCertificateAppStore_Field = value; }
        }
        
        public String PF_CFBundleIdentifierAppStore
        {
            get { return PF_CFBundleIdentifierAppStore_Field; }
            set { PF_CFBundleIdentifierAppStore_Field = value; }
        }
        
        public String ENV_PF_CFBundleIdentifierAppStore
        {
            get { return ENV_PF_CFBundleIdentifierAppStore_Field; }
            set { ENV_PF_CFBundleIdentifierAppStore_Field = value; }
        }

        /// <summary>
        /// PF_MobileProvisionAppStore and its twin start null, like the other AppStore strings.
        /// </summary>
        public String PF_MobileProvisionAppStore
        {
            get { return PF_MobileProvisionAppStore_Field; }
            set { PF_MobileProvisionAppStore_Field = value; }
        }
        
        public String ENV_PF_MobileProvisionAppStore
        {
            get { return ENV_PF_MobileProvisionAppStore_Field; }
            set { ENV_PF_MobileProvisionAppStore_Field = value; }
        }
        
        /// <summary>
        /// ENV_PF_AppStore comes before PF_AppStore here; the order of properties does not affect
        /// how either is set or read.
        /// </summary>
        public String ENV_PF_AppStore
        {
            get { return ENV_PF_AppStore_Field; }
            set { ENV_PF_AppStore_Field = value; }
        }
        
        public String PF_AppStore
        {
            get { return PF_AppStore_Field; }
            set { PF_AppStore_Field = value; }
        }
        
        public String PF_DevAppStore
        {
            get { return PF_DevAppStore_Field; }
            set { PF_DevAppStore_Field = value; }
        }
        
        public String ENV_PF_DevAppStore
        {
            get { return ENV_PF_DevAppStore_Field; }
            set { ENV_PF_DevAppStore_Field = value; }
        }
        
        public String PF_DevTeamIdAppStore
        {
            get { return PF_DevTeamIdAppStore_Field; }
            set { PF_DevTeamIdAppStore_Field = value; }
        }
        
        public String ENV_PF_DevTeamIdAppStore
        {
            get { return ENV_PF_DevTeamIdAppStore_Field; }
            set { ENV_PF_DevTeamIdAppStore_Field = value; }
        }
        
        public String PF_AppIdentifierAppStore
        {
            get { return PF_AppIdentifierAppStore_Field; }
            set { PF_AppIdentifierAppStore_Field = value; }
        }
        
        public String ENV_PF_AppIdentifierAppStore
        {
            get { return ENV_PF_AppIdentifierAppStore_Field; }
            set { ENV_PF_AppIdentifierAppStore_Field = value; }
        }
        
        public String PF_MobileProvisionPathAppStore
        {
            get { return PF_MobileProvisionPathAppStore_Field; }
            set { PF_MobileProvisionPathAppStore_Field = value; }
        }
        
        public String ENV_PF_MobileProvisionPathAppStore
        {
            get { return ENV_PF_MobileProvisionPathAppStore_Field; }
            set { ENV_PF_MobileProvisionPathAppStore_Field = value; }
        }
        
        public String PF_EntitlementExtraKeyValuesAppStore
        {
            get { return PF_EntitlementExtraKeyValuesAppStore_Field; }
            set { PF_EntitlementExtraKeyValuesAppStore_Field = value; }
        }
        
        public String ENV_PF_EntitlementExtraKeyValuesAppStore
        {
            get { return ENV_PF_EntitlementExtraKeyValuesAppStore_Field; }
            set { ENV_PF_EntitlementExtraKeyValuesAppStore_Field = value; }
        }
        
        public String PF_KeyChainAccessAppStore
        {
            get { return PF_KeyChainAccessAppStore_Field; }
            set { PF_KeyChainAccessAppStore_Field = value; }
        }
        
        public String ENV_PF_KeyChainAccessAppStore
        {
            get { return ENV_PF_KeyChainAccessAppStore_Field; }
            set { ENV_PF_KeyChainAccessAppStore_Field = value; }
        }

        /// <summary>
        /// The Mac certificate setting has one value for all build groups, unlike the per-group
        /// settings above.
        /// </summary>
        public String PF_MacDevelopmentCert
        {
            get { return PF_MacDevelopmentCert_Field; }
            set { PF_MacDevelopmentCert_Field = value; }
        }
        
        public String ENV_PF_MacDevelopmentCert
        {
            get { return ENV_PF_MacDevelopmentCert_Field; }
            set { ENV_PF_MacDevelopmentCert_Field = value; }
        }
        
        public String PF_SandBox
        {
            get { return PF_SandBox_Field; }
            set { PF_SandBox_Field = value; }
        }
        
        public String ENV_PF_SandBox
        {
            get { return ENV_PF_SandBox_Field; }
            set { ENV_PF_SandBox_Field = value; }
        }
        
        public String PF_DevSandBox
        {
            get { return PF_DevSandBox_Field; }
            set { PF_DevSandBox_Field = value; }
        }
        
        public String ENV_PF_DevSandBox
        {
            get { return ENV_PF_DevSandBox_Field; }
            set { ENV_PF_DevSandBox_Field = value; }
        }
        
        public String PF_AppleID
        {
            get { return PF_AppleID_Field; }
            set { PF_AppleID_Field = value; }
        }
        
        public String ENV_PF_AppleID
        {
            get { return ENV_PF_AppleID_Field; }
            set { ENV_PF_AppleID_Field = value; }
        }
        
        public String PF_AppSpecificPassword
        {
            get { return PF_AppSpecificPassword_Field; }
            set { PF_AppSpecificPassword_Field = value; }
        }
        
        public String ENV_PF_AppSpecificPassword
        {
            get { return ENV_PF_AppSpecificPassword_Field; }
            set { ENV_PF_AppSpecificPassword_Field = value; }
        }
        
        public String PF_TeamID
        {
            get { return PF_TeamID_Field; }
            set { PF_TeamID_Field = value; }
        }
        
        public String ENV_PF_TeamID
        {
            get { return ENV_PF_TeamID_Field; }
            set { ENV_PF_TeamID_Field = value; }
        }
        
        public String PF_DeveloperIDCert
        {
            get { return PF_DeveloperIDCert_Field; }
            set { PF_DeveloperIDCert_Field = value; }
        }
        
        public String ENV_PF_DeveloperIDCert
        {
            get { return ENV_PF_DeveloperIDCert_Field; }
            set { ENV_PF_DeveloperIDCert_Field = value; }
        }
        
        public String PF_AdditionalNotarizeOptions
        {
            get { return PF_AdditionalNotarizeOptions_Field; }
            set { PF_AdditionalNotarizeOptions_Field = value; }
        }
        
        public String ENV_PF_AdditionalNotarizeOptions
        {
            get { return ENV_PF_AdditionalNotarizeOptions_Field; }
            set { ENV_PF_AdditionalNotarizeOptions_Field = value; }
        }
        
        /// <summary>
        /// PF_StapleTicket returns false until assigned, and ENV_PF_StapleTicket is independent of
        /// it.
        /// </summary>
        public Boolean PF_StapleTicket
        {
            get { return PF_StapleTicket_Field; }
            set { PF_StapleTicket_Field = value; }
        }
        
        public Boolean ENV_PF_StapleTicket
        {
            get { return ENV_PF_StapleTicket_Field; }
            set { ENV_PF_StapleTicket_Field = value; }
        }
        
        /// <summary>
        /// PF_KeyStore, PF_KeyStorePass and PF_KeyStoreSubject are separate strings, and no
        /// consistency between them is checked here.
        /// </summary>
        public String PF_KeyStore
        {
            get { return PF_KeyStore_Field; }
            set { PF_KeyStore_Field = value; }
        }
        
        public String ENV_PF_KeyStore
        {
            get { return ENV_PF_KeyStore_Field; }
            set { ENV_PF_KeyStore_Field = value; }
        }
        
        public String PF_KeyStorePass
        {
            get { return PF_KeyStorePass_Field; }
            set { PF_KeyStorePass_Field = value; }
        }
        
        public String ENV_PF_KeyStorePass
        {
            get { return ENV_PF_KeyStorePass_Field; }
            set { ENV_PF_KeyStorePass_Field = value; }
        }
        
        public String PF_KeyStoreSubject
        {
            get { return PF_KeyStoreSubject_Field; }
            set { PF_KeyStoreSubject_Field = value; }
        }
        
        public String ENV_PF_KeyStoreSubject
        {
            get { return ENV_PF_KeyStoreSubject_Field; }
            set { ENV_PF_KeyStoreSubject_Field = value; }
        }
        
        public String PF_UWPTimeStampURL
        {
            get { return PF_UWPTimeStampURL_Field; }
            set { PF_UWPTimeStampURL_Field = value; }
        }
        
        public String ENV_PF_UWPTimeStampURL
        {
            get { return ENV_PF_UWPTimeStampURL_Field; }
            set { ENV_PF_UWPTimeStampURL_Field = value; }
        }
        
        public String PF_UWPDistributionType
        {
            get { return PF_UWPDistributionType_Field; }
            set { PF_UWPDistributionType_Field = value; }
        }
        
        public String ENV_PF_UWPDistributionType
        {
            get { return ENV_PF_UWPDistributionType_Field; }
            set { ENV_PF_UWPDistributionType_Field = value; }
        }
        
        /// <summary>
        /// PF_UWPPackageName and the three publisher properties after it have no ENV_PF_ twin.
        /// </summary>
        public String PF_UWPPackageName
        {
            get { return PF_UWPPackageName_Field; }
            set { PF_UWPPackageName_Field = value; }
        }
        
        public String PF_UWPPackageDisplayName
        {
            get { return PF_UWPPackageDisplayName_Field; }
            set { PF_UWPPackageDisplayName_Field = value; }
        }
        
        public String PF_UWPPublisher
        {
            get { return PF_UWPPublisher_Field; }
            set { PF_UWPPublisher_Field = value; }
        }
        
        public String PF_UWPPublisherDisplayName
        {
            get { return PF_UWPPublisherDisplayName_Field; }
            set { PF_UWPPublisherDisplayName_Field = value; }
        }
        
        /// <summary>
        /// PF_AliasKey and PF_AliasKeyPass each pair with an ENV_PF_ twin, and all four start null.
        /// </summary>
        public String PF_AliasKey
        {
            get { return PF_AliasKey_Field; }
            set { PF_AliasKey_Field = value; }
        }
        
        public String ENV_PF_AliasKey
        {
            get { return ENV_PF_AliasKey_Field; }
            set { ENV_PF_AliasKey_Field = value; }
        }
        
        public String PF_AliasKeyPass
        {
            get { return PF_AliasKeyPass_Field; }
            set { PF_AliasKeyPass_Field = value; }
        }
        
        public String ENV_PF_AliasKeyPass
        {
            get { return ENV_PF_AliasKeyPass_Field; }
            set { ENV_PF_AliasKeyPass_Field = value; }
        }

        // Android permissions

        public Boolean AUP_ACCEPT_HANDOVER
        {
            get { return AUP_ACCEPT_HANDOVER_Field; }
            set { AUP_ACCEPT_HANDOVER_Field = value; }
        }
        
        /// <summary>
        /// Each AUP_ property maps to exactly the field with "_Field" appended, so searching for a
        /// property name finds its storage. All of them return false until assigned.
        /// </summary>
        public Boolean AUP_ACCESS_BACKGROUND_LOCATION
        {
            get { return AUP_ACCESS_BACKGROUND_LOCATION_Field; }
            set { AUP_ACCESS_BACKGROUND_LOCATION_Field = value; }
        }
        
        public Boolean AUP_ACCESS_COARSE_LOCATION
        {
            get { return AUP_ACCESS_COARSE_LOCATION_Field; }
            set { AUP_ACCESS_COARSE_LOCATION_Field = value; }
        }
        
        public Boolean AUP_ACCESS_FINE_LOCATION
        {
            get { return AUP_ACCESS_FINE_LOCATION_Field; }
            set { AUP_ACCESS_FINE_LOCATION_Field = value; }
        }
        
        public Boolean AUP_ACCESS_MEDIA_LOCATION
        {
            get { return AUP_ACCESS_MEDIA_LOCATION_Field; }
            set { AUP_ACCESS_MEDIA_LOCATION_Field = value; }
        }
        
        public Boolean AUP_ACCESS_MOCK_LOCATION
        {
            get { return AUP_ACCESS_MOCK_LOCATION_Field; }
            set { AUP_ACCESS_MOCK_LOCATION_Field = value; }
        }
        
        public Boolean AUP_ACTIVITY_RECOGNITION
        {
            get { return AUP_ACTIVITY_RECOGNITION_Field; }
            set { AUP_ACTIVITY_RECOGNITION_Field = value; }
        }
        
        public Boolean AUP_ADD_VOICEMAIL
        {
            get { return AUP_ADD_VOICEMAIL_Field; }
            set { AUP_ADD_VOICEMAIL_Field = value; }
        }
        
        public Boolean AUP_ANSWER_PHONE_CALLS
        {
            get { return AUP_ANSWER_PHONE_CALLS_Field; }
            set { AUP_ANSWER_PHONE_CALLS_Field = value; }
        }
        
        public Boolean AUP_AUTHENTICATE_ACCOUNTS
        {
            get { return AUP_AUTHENTICATE_ACCOUNTS_Field; }
            set { AUP_AUTHENTICATE_ACCOUNTS_Field = value; }
        }
        
        public Boolean AUP_BLUETOOTH_ADVERTISE
        {
            get { return AUP_BLUETOOTH_ADVERTISE_Field; }
            set { AUP_BLUETOOTH_ADVERTISE_Field = value; }
        }
        
        public Boolean AUP_BLUETOOTH_CONNECT
        {
            get { return AUP_BLUETOOTH_CONNECT_Field; }
            set { AUP_BLUETOOTH_CONNECT_Field = value; }
        }
        
        public Boolean AUP_BLUETOOTH_SCAN
        {
            get { return AUP_BLUETOOTH_SCAN_Field; }
            set { AUP_BLUETOOTH_SCAN_Field = value; }
        }
        
        public Boolean AUP_BODY_SENSORS
        {
            get { return AUP_BODY_SENSORS_Field; }
            set { AUP_BODY_SENSORS_Field = value; }
        }
        
        public Boolean AUP_CALL_PHONE
        {
            get { return AUP_CALL_PHONE_Field; }
            set { AUP_CALL_PHONE_Field = value; }
        }
        
        public Boolean AUP_CAMERA
        {
            get { return AUP_CAMERA_Field; }
            set { AUP_CAMERA_Field = value; }
        }
        
        public Boolean AUP_GET_ACCOUNTS
        {
            get { return AUP_GET_ACCOUNTS_Field; }
            set { AUP_GET_ACCOUNTS_Field = value; }
        }
        
        public Boolean AUP_MANAGE_ACCOUNTS
        {
            get { return AUP_MANAGE_ACCOUNTS_Field; }
            set { AUP_MANAGE_ACCOUNTS_Field = value; }
        }
        
        public Boolean AUP_PROCESS_OUTGOING_CALLS
        {
            get { return AUP_PROCESS_OUTGOING_CALLS_Field; }
            set { AUP_PROCESS_OUTGOING_CALLS_Field = value; }
        }
        
        public Boolean AUP_READ_CALENDAR
        {
            get { return AUP_READ_CALENDAR_Field; }
            set { AUP_READ_CALENDAR_Field = value; }
        }
        
        public Boolean AUP_READ_CALL_LOG
        {
            get { return AUP_READ_CALL_LOG_Field; }
            set { AUP_READ_CALL_LOG_Field = value; }
        }
        
        public Boolean AUP_READ_CONTACTS
        {
            get { return AUP_READ_CONTACTS_Field; }
            set { AUP_READ_CONTACTS_Field = value; }
        }
        
        public Boolean AUP_READ_EXTERNAL_STORAGE
        {
            get { return AUP_READ_EXTERNAL_STORAGE_Field; }
            set { AUP_READ_EXTERNAL_STORAGE_Field = value; }
        }
        
        public Boolean AUP_READ_HISTORY_BOOKMARKS
        {
            get { return AUP_READ_HISTORY_BOOKMARKS_Field; }
            set { AUP_READ_HISTORY_BOOKMARKS_Field = value; }
        }
        
        public Boolean AUP_READ_PHONE_NUMBERS
        {
            get { return AUP_READ_PHONE_NUMBERS_Field; }
            set { AUP_READ_PHONE_NUMBERS_Field = value; }
        }
        
        public Boolean AUP_READ_PHONE_STATE
        {
            get { return AUP_READ_PHONE_STATE_Field; }
            set { AUP_READ_PHONE_STATE_Field = value; }
        }
        
        public Boolean AUP_READ_PROFILE
        {
            get { return AUP_READ_PROFILE_Field; }
            set { AUP_READ_PROFILE_Field = value; }
        }
        
        public Boolean AUP_READ_SMS
        {
            get { return AUP_READ_SMS_Field; }
            set { AUP_READ_SMS_Field = value; }
        }
        
        public Boolean AUP_READ_SOCIAL_STREAM
        {
            get { return AUP_READ_SOCIAL_STREAM_Field; }
            set { AUP_READ_SOCIAL_STREAM_Field = value; }
        }
        
        public Boolean AUP_READ_USER_DICTIONARY
        {
            get { return AUP_READ_USER_DICTIONARY_Field; }
            set { AUP_READ_USER_DICTIONARY_Field = value; }
        }
        
        public Boolean AUP_RECEIVE_MMS
        {
            get { return AUP_RECEIVE_MMS_Field; }
            set { AUP_RECEIVE_MMS_Field = value; }
        }
        
        public Boolean AUP_RECEIVE_SMS
        {
            get { return AUP_RECEIVE_SMS_Field; }
            set { AUP_RECEIVE_SMS_Field = value; }
        }
        
        public Boolean AUP_RECEIVE_WAP_PUSH
        {
            get { return AUP_RECEIVE_WAP_PUSH_Field; }
            set { AUP_RECEIVE_WAP_PUSH_Field = value; }
        }
        
        public Boolean AUP_RECORD_AUDIO
        {
            get { return AUP_RECORD_AUDIO_Field; }
            set { AUP_RECORD_AUDIO_Field = value; }
        }
        
        public Boolean AUP_SEND_SMS
        {
            get { return AUP_SEND_SMS_Field; }
            set { AUP_SEND_SMS_Field = value; }
        }
        
        public Boolean AUP_SUBSCRIBED_FEEDS_WRITE
        {
            get { return AUP_SUBSCRIBED_FEEDS_WRITE_Field; }
            set { AUP_SUBSCRIBED_FEEDS_WRITE_Field = value; }
        }
        
        public Boolean AUP_UNINSTALL_SHORTCUT
        {
            get { return AUP_UNINSTALL_SHORTCUT_Field; }
            set { AUP_UNINSTALL_SHORTCUT_Field = value; }
        }
        
        public Boolean AUP_USE_CREDENTIALS
        {
            get { return AUP_USE_CREDENTIALS_Field; }
            set { AUP_USE_CREDENTIALS_Field = value; }
        }
        
        public Boolean AUP_USE_SIP
        {
            get { return AUP_USE_SIP_Field; }
            set { AUP_USE_SIP_Field = value; }
        }
        
        public Boolean AUP_UWB_RANGING
        {
            get { return AUP_UWB_RANGING_Field; }
            set { AUP_UWB_RANGING_Field = value; }
        }
        
        public Boolean AUP_WRITE_CALENDAR
        {
            get { return AUP_WRITE_CALENDAR_Field; }
            set { AUP_WRITE_CALENDAR_Field = value; }
        }
        
        public Boolean AUP_WRITE_CALL_LOG
        {
            get { return AUP_WRITE_CALL_LOG_Field; }
            set { AUP_WRITE_CALL_LOG_Field = value; }
        }
        
        public Boolean AUP_WRITE_CONTACTS
        {
            get { return AUP_WRITE_CONTACTS_Field; }
            set { AUP_WRITE_CONTACTS_Field = value; }
        }
        
        public Boolean AUP_WRITE_EXTERNAL_STORAGE
        {
            get { return AUP_WRITE_EXTERNAL_STORAGE_Field; }
            set { AUP_WRITE_EXTERNAL_STORAGE_Field = value; }
        }
        
        public Boolean AUP_WRITE_HISTORY_BOOKMARKS
        {
            get { return AUP_WRITE_HISTORY_BOOKMARKS_Field; }
            set { AUP_WRITE_HISTORY_BOOKMARKS_Field = value; }
        }
        
        public Boolean AUP_WRITE_PROFILE
        {
            get { return AUP_WRITE_PROFILE_Field; }
            set { AUP_WRITE_PROFILE_Field = value; }
        }
        
        public Boolean AUP_WRITE_SMS
        {
            get { return AUP_WRITE_SMS_Field; }
            set { AUP_WRITE_SMS_Field = value; }
        }
        
        public Boolean AUP_WRITE_SOCIAL_STREAM
        {
            get { return AUP_WRITE_SOCIAL_STREAM_Field; }
            set { AUP_WRITE_SOCIAL_STREAM_Field = value; }
        }
        
        public Boolean AUP_BIND_ACCESSIBILITY_SERVICE
        {
            get { return AUP_BIND_ACCESSIBILITY_SERVICE_Field; }
            set { AUP_BIND_ACCESSIBILITY_SERVICE_Field = value; }
        }
        
        public Boolean AUP_BIND_AUTOFILL_SERVICE
        {
            get { return AUP_BIND_AUTOFILL_SERVICE_Field; }
            set { AUP_BIND_AUTOFILL_SERVICE_Field = value; }
        }
        
        public Boolean AUP_BIND_CARRIER_MESSAGING_SERVICE
        {
            get { return AUP_BIND_CARRIER_MESSAGING_SERVICE_Field; }
            set { AUP_BIND_CARRIER_MESSAGING_SERVICE_Field = value; }
        }
        
        public Boolean AUP_BIND_CARRIER_SERVICES
        {
            get { return AUP_BIND_CARRIER_SERVICES_Field; }
            set { AUP_BIND_CARRIER_SERVICES_Field = value; }
        }
        
        public Boolean AUP_BIND_CHOOSER_TARGET_SERVICE
        {
            get { return AUP_BIND_CHOOSER_TARGET_SERVICE_Field; }
            set { AUP_BIND_CHOOSER_TARGET_SERVICE_Field = value; }
        }
        
        public Boolean AUP_BIND_CONDITION_PROVIDER_SERVICE
        {
            get { return AUP_BIND_CONDITION_PROVIDER_SERVICE_Field; }
            set { AUP_BIND_CONDITION_PROVIDER_SERVICE_Field = value; }
        }
        
        public Boolean AUP_BIND_DEVICE_ADMIN
        {
            get { return AUP_BIND_DEVICE_ADMIN_Field; }
            set { AUP_BIND_DEVICE_ADMIN_Field = value; }
        }
        
        public Boolean AUP_BIND_DREAM_SERVICE
        {
            get { return AUP_BIND_DREAM_SERVICE_Field; }
            set { AUP_BIND_DREAM_SERVICE_Field = value; }
        }
        
        public Boolean AUP_BIND_INCALL_SERVICE
        {
            get { return AUP_BIND_INCALL_SERVICE_Field; }
            set { AUP_BIND_INCALL_SERVICE_Field = value; }
        }
        
        public Boolean AUP_BIND_INPUT_METHOD
        {
            get { return AUP_BIND_INPUT_METHOD_Field; }
            set { AUP_BIND_INPUT_METHOD_Field = value; }
        }
        
        public Boolean AUP_BIND_MIDI_DEVICE_SERVICE
        {
            get { return AUP_BIND_MIDI_DEVICE_SERVICE_Field; }
            set { AUP_BIND_MIDI_DEVICE_SERVICE_Field = value; }
        }
        
        public Boolean AUP_BIND_NFC_SERVICE
        {
            get { return AUP_BIND_NFC_SERVICE_Field; }
            set { AUP_BIND_NFC_SERVICE_Field = value; }
        }
        
        public Boolean AUP_BIND_NOTIFICATION_LISTENER_SERVICE
        {
            get { return AUP_BIND_NOTIFICATION_LISTENER_SERVICE_Field; }
            set { AUP_BIND_NOTIFICATION_LISTENER_SERVICE_Field = value; }
        }
        
        public Boolean AUP_BIND_PRINT_SERVICE
        {
            get { return AUP_BIND_PRINT_SERVICE_Field; }
            set { AUP_BIND_PRINT_SERVICE_Field = value; }
        }
        
        public Boolean AUP_BIND_QUICK_SETTINGS_TILE
        {
            get { return AUP_BIND_QUICK_SETTINGS_TILE_Field; }
            set { AUP_BIND_QUICK_SETTINGS_TILE_Field = value; }
        }
        
        public Boolean AUP_BIND_REMOTEVIEWS
        {
            get { return AUP_BIND_REMOTEVIEWS_Field; }
            set { AUP_BIND_REMOTEVIEWS_Field = value; }
        }
        
        public Boolean AUP_BIND_SCREENING_SERVICE
        {
            get { return AUP_BIND_SCREENING_SERVICE_Field; }
            set { AUP_BIND_SCREENING_SERVICE_Field = value; }
        }
        
        public Boolean AUP_BIND_TELECOM_CONNECTION_SERVICE
        {
            get { return AUP_BIND_TELECOM_CONNECTION_SERVICE_Field; }
            set { AUP_BIND_TELECOM_CONNECTION_SERVICE_Field = value; }
        }
        
        public Boolean AUP_BIND_TEXT_SERVICE
        {
            get { return AUP_BIND_TEXT_SERVICE_Field; }
            set { AUP_BIND_TEXT_SERVICE_Field = value; }
        }
        
        public Boolean AUP_BIND_TV_INPUT
        {
            get { return AUP_BIND_TV_INPUT_Field; }
            set { AUP_BIND_TV_INPUT_Field = value; }
        }
        
        public Boolean AUP_BIND_VISUAL_VOICEMAIL_SERVICE
        {
            get { return AUP_BIND_VISUAL_VOICEMAIL_SERVICE_Field; }
            set { AUP_BIND_VISUAL_VOICEMAIL_SERVICE_Field = value; }
        }
        
        public Boolean AUP_BIND_VOICE_INTERACTION
        {
            get { return AUP_BIND_VOICE_INTERACTION_Field; }
            set { AUP_BIND_VOICE_INTERACTION_Field = value; }
        }
        
        public Boolean AUP_BIND_VPN_SERVICE
        {
            get { return AUP_BIND_VPN_SERVICE_Field; }
            set { AUP_BIND_VPN_SERVICE_Field = value; }
        }
        
        public Boolean AUP_BIND_VR_LISTENER_SERVICE
        {
            get { return AUP_BIND_VR_LISTENER_SERVICE_Field; }
            set { AUP_BIND_VR_LISTENER_SERVICE_Field = value; }
        }
        
        public Boolean AUP_BIND_WALLPAPER
        {
            get { return AUP_BIND_WALLPAPER_Field; }
            set { AUP_BIND_WALLPAPER_Field = value; }
        }
        
        public Boolean AUP_CLEAR_APP_CACHE
        {
            get { return AUP_CLEAR_APP_CACHE_Field; }
            set { AUP_CLEAR_APP_CACHE_Field = value; }
        }
        
        public Boolean AUP_MANAGE_DOCUMENTS
        {
            get { return AUP_MANAGE_DOCUMENTS_Field; }
            set { AUP_MANAGE_DOCUMENTS_Field = value; }
        }
        
        public Boolean AUP_MANAGE_EXTERNAL_STORAGE
        {
            get { return AUP_MANAGE_EXTERNAL_STORAGE_Field; }
            set { AUP_MANAGE_EXTERNAL_STORAGE_Field = value; }
        }
        
        public Boolean AUP_MANAGE_MEDIA
        {
            get { return AUP_MANAGE_MEDIA_Field; }
            set { AUP_MANAGE_MEDIA_Field = value; }
        }
        
        public Boolean AUP_MANAGE_ONGOING_CALLS
        {
            get { return AUP_MANAGE_ONGOING_CALLS_Field; }
            set { AUP_MANAGE_ONGOING_CALLS_Field = value; }
        }
        
        public Boolean AUP_READ_VOICEMAIL
        {
            get { return AUP_READ_VOICEMAIL_Field; }
            set { AUP_READ_VOICEMAIL_Field = value; }
        }
        
        public Boolean AUP_REQUEST_INSTALL_PACKAGES
        {
            get { return AUP_REQUEST_INSTALL_PACKAGES_Field; }
            set { AUP_REQUEST_INSTALL_PACKAGES_Field = value; }
        }
        
        public Boolean AUP_SYSTEM_ALERT_WINDOW
        {
            get { return AUP_SYSTEM_ALERT_WINDOW_Field; }
            set { AUP_SYSTEM_ALERT_WINDOW_Field = value; }
        }
        
        /// <summary>
        /// Long names such as this one follow the same pattern; the property name is the public
        /// name callers use.
        /// </summary>
        public Boolean AUP_USE_ICC_AUTH_WITH_DEVICE_IDENTIFIER
        {
            get { return AUP_USE_ICC_AUTH_WITH_DEVICE_IDENTIFIER_Field; }
            set { AUP_USE_ICC_AUTH_WITH_DEVICE_IDENTIFIER_Field = value; }
        }
        
        public Boolean AUP_WRITE_SETTINGS
        {
            get { return AUP_WRITE_SETTINGS_Field; }
            set { AUP_WRITE_SETTINGS_Field = value; }
        }
        
        public Boolean AUP_WRITE_VOICEMAIL
        {
            get { return AUP_WRITE_VOICEMAIL_Field; }
            set { AUP_WRITE_VOICEMAIL_Field = value; }
        }
        
        public Boolean AUP_ACCESS_BLOBS_ACROSS_USERS
        {
            get { return AUP_ACCESS_BLOBS_ACROSS_USERS_Field; }
            set { AUP_ACCESS_BLOBS_ACROSS_USERS_Field = value; }
        }
        
        public Boolean AUP_ACCESS_LOCATION_EXTRA_COMMANDS
        {
            get { return AUP_ACCESS_LOCATION_EXTRA_COMMANDS_Field; }
            set { AUP_ACCESS_LOCATION_EXTRA_COMMANDS_Field = value; }
        }
        
        public Boolean AUP_ACCESS_NETWORK_STATE
        {
            get { return AUP_ACCESS_NETWORK_STATE_Field; }
            set { AUP_ACCESS_NETWORK_STATE_Field = value; }
        }
        
        public Boolean AUP_ACCESS_NOTIFICATION_POLICY
        {
            get { return AUP_ACCESS_NOTIFICATION_POLICY_Field; }
            set { AUP_ACCESS_NOTIFICATION_POLICY_Field = value; }
        }
        
        public Boolean AUP_ACCESS_WIFI_STATE
        {
            get { return AUP_ACCESS_WIFI_STATE_Field; }
            set { AUP_ACCESS_WIFI_STATE_Field = value; }
        }
        
        public Boolean AUP_BATTERY_STATS
        {
            get { return AUP_BATTERY_STATS_Field; }
            set { AUP_BATTERY_STATS_Field = value; }
        }
        
        public Boolean AUP_BLUETOOTH
        {
            get { return AUP_BLUETOOTH_Field; }
            set { AUP_BLUETOOTH_Field = value; }
        }
        
        public Boolean AUP_BLUETOOTH_ADMIN
        {
            get { return AUP_BLUETOOTH_ADMIN_Field; }
            set { AUP_BLUETOOTH_ADMIN_Field = value; }
        }
        
        public Boolean AUP_BROADCAST_STICKY
        {
            get { return AUP_BROADCAST_STICKY_Field; }
            set { AUP_BROADCAST_STICKY_Field = value; }
        }
        
        public Boolean AUP_CALL_COMPANION_APP
        {
            get { return AUP_CALL_COMPANION_APP_Field; }
            set { AUP_CALL_COMPANION_APP_Field = value; }
        }
        
        public Boolean AUP_CHANGE_CONFIGURATION
        {
            get { return AUP_CHANGE_CONFIGURATION_Field; }
            set { AUP_CHANGE_CONFIGURATION_Field = value; }
        }
        
        public Boolean AUP_CHANGE_NETWORK_STATE
        {
            get { return AUP_CHANGE_NETWORK_STATE_Field; }
            set { AUP_CHANGE_NETWORK_STATE_Field = value; }
        }
        
        public Boolean AUP_CHANGE_WIFI_MULTICAST_STATE
        {
            get { return AUP_CHANGE_WIFI_MULTICAST_STATE_Field; }
            set { AUP_CHANGE_WIFI_MULTICAST_STATE_Field = value; }
        }
        
        public Boolean AUP_CHANGE_WIFI_STATE
        {
            get { return AUP_CHANGE_WIFI_STATE_Field; }
            set { AUP_CHANGE_WIFI_STATE_Field = value; }
        }
        
        public Boolean AUP_DISABLE_KEYGUARD
        {
            get { return AUP_DISABLE_KEYGUARD_Field; }
            set { AUP_DISABLE_KEYGUARD_Field = value; }
        }
        
        public Boolean AUP_EXPAND_STATUS_BAR
        {
            get { return AUP_EXPAND_STATUS_BAR_Field; }
            set { AUP_EXPAND_STATUS_BAR_Field = value; }
        }

        public Boolean AUP_FLASHLIGHT
        {
            get { return AUP_FLASHLIGHT_Field; }
            set { AUP_FLASHLIGHT_Field = value; }
        }

        public Boolean AUP_FOREGROUND_SERVICE
        {
            get { return AUP_FOREGROUND_SERVICE_Field; }
            set { AUP_FOREGROUND_SERVICE_Field = value; }
        }

        public Boolean AUP_GET_PACKAGE_SIZE
        {
            get { return AUP_GET_PACKAGE_SIZE_Field; }
            set { AUP_GET_PACKAGE_SIZE_Field = value; }
        }

        public Boolean AUP_GET_TASKS
        {
            get { return AUP_GET_TASKS_Field; }
            set { AUP_GET_TASKS_Field = value; }
        }
        
        public Boolean AUP_GLOBAL_SEARCH
        {
            get { return AUP_GLOBAL_SEARCH_Field; }
            set { AUP_GLOBAL_SEARCH_Field = value; }
        }
        
        public Boolean AUP_HIDE_OVERLAY_WINDOWS
        {
            get { return AUP_HIDE_OVERLAY_WINDOWS_Field; }
            set { AUP_HIDE_OVERLAY_WINDOWS_Field = value; }
        }
        
        public Boolean AUP_HIGH_SAMPLING_RATE_SENSORS
        {
            get { return AUP_HIGH_SAMPLING_RATE_SENSORS_Field; }
            set { AUP_HIGH_SAMPLING_RATE_SENSORS_Field = value; }
        }
        
        public Boolean AUP_INSTALL_SHORTCUT
        {
            get { return AUP_INSTALL_SHORTCUT_Field; }
            set { AUP_INSTALL_SHORTCUT_Field = value; }
        }
        
        public Boolean AUP_INSTANT_APP_FOREGROUND_SERVICE
        {
            get { return AUP_INSTANT_APP_FOREGROUND_SERVICE_Field; }
            set { AUP_INSTANT_APP_FOREGROUND_SERVICE_Field = value; }
        }
        
        public Boolean AUP_INTERACT_ACROSS_PROFILES
        {
            get { return AUP_INTERACT_ACROSS_PROFILES_Field; }
            set { AUP_INTERACT_ACROSS_PROFILES_Field = value; }
        }
        
        public Boolean AUP_INTERNET
        {
            get { return AUP_INTERNET_Field; }
            set { AUP_INTERNET_Field = value; }
        }
        
        public Boolean AUP_KILL_BACKGROUND_PROCESSES
        {
            get { return AUP_KILL_BACKGROUND_PROCESSES_Field; }
            set { AUP_KILL_BACKGROUND_PROCESSES_Field = value; }
        }
        
        public Boolean AUP_MANAGE_OWN_CALLS
        {
            get { return AUP_MANAGE_OWN_CALLS_Field; }
            set { AUP_MANAGE_OWN_CALLS_Field = value; }
        }
        
        public Boolean AUP_MODIFY_AUDIO_SETTINGS
        {
            get { return AUP_MODIFY_AUDIO_SETTINGS_Field; }
            set { AUP_MODIFY_AUDIO_SETTINGS_Field = value; }
        }
        
        public Boolean AUP_NFC
        {
            get { return AUP_NFC_Field; }
            set { AUP_NFC_Field = value; }
        }
        
        public Boolean AUP_NFC_PREFERRED_PAYMENT_INFO
        {
            get { return AUP_NFC_PREFERRED_PAYMENT_INFO_Field; }
            set { AUP_NFC_PREFERRED_PAYMENT_INFO_Field = value; }
        }
        
        public Boolean AUP_NFC_TRANSACTION_EVENT
        {
            get { return AUP_NFC_TRANSACTION_EVENT_Field; }
            set { AUP_NFC_TRANSACTION_EVENT_Field = value; }
        }
        
        public Boolean AUP_PACKAGE_USAGE_STATS
        {
            get { return AUP_PACKAGE_USAGE_STATS_Field; }
            set { AUP_PACKAGE_USAGE_STATS_Field = value; }
        }
        
        public Boolean AUP_QUERY_ALL_PACKAGES
        {
            get { return AUP_QUERY_ALL_PACKAGES_Field; }
            set { AUP_QUERY_ALL_PACKAGES_Field = value; }
        }
        
        public Boolean AUP_READ_PRECISE_PHONE_STATE
        {
            get { return AUP_READ_PRECISE_PHONE_STATE_Field; }
            set { AUP_READ_PRECISE_PHONE_STATE_Field = value; }
        }
        
        public Boolean AUP_READ_SYNC_SETTINGS
        {
            get { return AUP_READ_SYNC_SETTINGS_Field; }
            set { AUP_READ_SYNC_SETTINGS_Field = value; }
        }
        
        public Boolean AUP_READ_SYNC_STATS
        {
            get { return AUP_READ_SYNC_STATS_Field; }
            set { AUP_READ_SYNC_STATS_Field = value; }
        }
        
        public Boolean AUP_RECEIVE_BOOT_COMPLETED
        {
            get { return AUP_RECEIVE_BOOT_COMPLETED_Field; }
            set { AUP_RECEIVE_BOOT_COMPLETED_Field = value; }
        }
        
        public Boolean AUP_REORDER_TASKS
        {
            get { return AUP_REORDER_TASKS_Field; }
            set { AUP_REORDER_TASKS_Field = value; }
        }
        
        public Boolean AUP_REQUEST_COMPANION_PROFILE_WATCH
        {
            get { return AUP_REQUEST_COMPANION_PROFILE_WATCH_Field; }
            set { AUP_REQUEST_COMPANION_PROFILE_WATCH_Field = value; }
        }
        
        public Boolean AUP_REQUEST_COMPANION_RUN_IN_BACKGROUND
        {
            get { return AUP_REQUEST_COMPANION_RUN_IN_BACKGROUND_Field; }
            set { AUP_REQUEST_COMPANION_RUN_IN_BACKGROUND_Field = value; }
        }
        
        public Boolean AUP_REQUEST_COMPANION_START_FOREGROUND_SERVICES_FROM_BACKGROUND
        {
            get { return AUP_REQUEST_COMPANION_START_FOREGROUND_SERVICES_FROM_BACKGROUND_Field; }
            set { AUP_REQUEST_COMPANION_START_FOREGROUND_SERVICES_FROM_BACKGROUND_Field = value; }
        }
        
        public Boolean AUP_REQUEST_COMPANION_USE_DATA_IN_BACKGROUND
        {
            get { return AUP_REQUEST_COMPANION_USE_DATA_IN_BACKGROUND_Field; }
            set { AUP_REQUEST_COMPANION_USE_DATA_IN_BACKGROUND_Field = value; }
        }
        
        public Boolean AUP_REQUEST_DELETE_PACKAGES
        {
            get { return AUP_REQUEST_DELETE_PACKAGES_Field; }
            set { AUP_REQUEST_DELETE_PACKAGES_Field = value; }
        }
        
        public Boolean AUP_REQUEST_IGNORE_BATTERY_OPTIMIZATIONS
        {
            get { return AUP_REQUEST_IGNORE_BATTERY_OPTIMIZATIONS_Field; }
            set { AUP_REQUEST_IGNORE_BATTERY_OPTIMIZATIONS_Field = value; }
        }
        
        public Boolean AUP_REQUEST_OBSERVE_COMPANION_DEVICE_PRESENCE
        {
            get { return AUP_REQUEST_OBSERVE_COMPANION_DEVICE_PRESENCE_Field; }
            set { AUP_REQUEST_OBSERVE_COMPANION_DEVICE_PRESENCE_Field = value; }
        }
        
        public Boolean AUP_REQUEST_PASSWORD_COMPLEXITY
        {
            get { return AUP_REQUEST_PASSWORD_COMPLEXITY_Field; }
            set { AUP_REQUEST_PASSWORD_COMPLEXITY_Field = value; }
        }
        
        public Boolean AUP_SCHEDULE_EXACT_ALARM
        {
            get { return AUP_SCHEDULE_EXACT_ALARM_Field; }
            set { AUP_SCHEDULE_EXACT_ALARM_Field = value; }
        }
        
        public Boolean AUP_SET_ALARM
        {
            get { return AUP_SET_ALARM_Field; }
            set { AUP_SET_ALARM_Field = value; }
        }
        
        public Boolean AUP_SET_WALLPAPER
        {
            get { return AUP_SET_WALLPAPER_Field; }
            set { AUP_SET_WALLPAPER_Field = value; }
        }
        
        public Boolean AUP_SET_WALLPAPER_HINTS
        {
            get { return AUP_SET_WALLPAPER_HINTS_Field; }
            set { AUP_SET_WALLPAPER_HINTS_Field = value; }
        }
        
        public Boolean AUP_SUBSCRIBED_FEEDS_READ
        {
            get { return AUP_SUBSCRIBED_FEEDS_READ_Field; }
            set { AUP_SUBSCRIBED_FEEDS_READ_Field = value; }
        }
        
        public Boolean AUP_TRANSMIT_IR
        {
            get { return AUP_TRANSMIT_IR_Field; }
            set { AUP_TRANSMIT_IR_Field = value; }
        }
        
        public Boolean AUP_UPDATE_PACKAGES_WITHOUT_USER_ACTION
        {
            get { return AUP_UPDATE_PACKAGES_WITHOUT_USER_ACTION_Field; }
            set { AUP_UPDATE_PACKAGES_WITHOUT_USER_ACTION_Field = value; }
        }
        
        public Boolean AUP_USE_BIOMETRIC
        {
            get { return AUP_USE_BIOMETRIC_Field; }
            set { AUP_USE_BIOMETRIC_Field = value; }
        }
        
        public Boolean AUP_USE_FINGERPRINT
        {
            get { return AUP_USE_FINGERPRINT_Field; }
            set { AUP_USE_FINGERPRINT_Field = value; }
        }
        
        public Boolean AUP_USE_FULL_SCREEN_INTENT
        {
            get { return AUP_USE_FULL_SCREEN_INTENT_Field; }
            set { AUP_USE_FULL_SCREEN_INTENT_Field = value; }
        }
        
        /// <summary>
        /// AUP_COM_VENDING_BILLING is an ordinary flag like the rest of this group, starting false.
        /// </summary>
        public Boolean AUP_COM_VENDING_BILLING
        {
            get { return AUP_COM_VENDING_BILLING_Field; }
            set { AUP_COM_VENDING_BILLING_Field = value; }
        }
        
        public Boolean AUP_VIBRATE
        {
            get { return AUP_VIBRATE_Field; }
            set { AUP_VIBRATE_Field = value; }
        }
        
        public Boolean AUP_WAKE_LOCK
        {
            get { return AUP_WAKE_LOCK_Field; }
            set { AUP_WAKE_LOCK_Field = value; }
        }
        
        public Boolean AUP_WRITE_SYNC_SETTINGS
        {
            get { return AUP_WRITE_SYNC_SETTINGS_Field; }
            set { AUP_WRITE_SYNC_SETTINGS_Field = value; }
        }
        
        public Boolean AUP_WRITE_USER_DICTIONARY
        {
            get { return AUP_WRITE_USER_DICTIONARY_Field; }
            set { AUP_WRITE_USER_DICTIONARY_Field = value; }
        }

        // macOS entitlements

        public Boolean EL_ReadOnlyMovies
        {
            get { return EL_ReadOnlyMovies_Field; }
            set { EL_ReadOnlyMovies_Field = value; }
        }
        
        /// <summary>
        /// Read and read-write entitlements are separate properties; turning one on does not turn
        /// the other on or off.
        /// </summary>
        public Boolean EL_ReadWriteMovies
        {
            get { return EL_ReadWriteMovies_Field; }
            set { EL_ReadWriteMovies_Field = value; }
        }
        
        public Boolean EL_ReadOnlyMusic
        {
            get { return EL_ReadOnlyMusic_Field; }
            set { EL_ReadOnlyMusic_Field = value; }
        }
        
        public Boolean EL_ReadWriteMusic
        {
            get { return EL_ReadWriteMusic_Field; }
            set { EL_ReadWriteMusic_Field = value; }
        }
        
        public Boolean EL_ReadOnlyPictures
        {
            get { return EL_ReadOnlyPictures_Field; }
            set { EL_ReadOnlyPictures_Field = value; }
        }
        
        public Boolean EL_ReadWritePictures
        {
            get { return EL_ReadWritePictures_Field; }
            set { EL_ReadWritePictures_Field = value; }
        }
        
        public Boolean EL_CaptureCamera
        {
            get { return EL_CaptureCamera_Field; }
            set { EL_CaptureCamera_Field = value; }
        }
        
        public Boolean EL_RecordingMicrophone
        {
            get { return EL_RecordingMicrophone_Field; }
            set { EL_RecordingMicrophone_Field = value; }
        }
        
        public Boolean EL_USBDevices
        {
            get { return EL_USBDevices_Field; }
            set { EL_USBDevices_Field = value; }
        }
        
        public Boolean EL_BluetoothDevices
        {
            get { return EL_BluetoothDevices_Field; }
            set { EL_BluetoothDevices_Field = value; }
        }
        
        public Boolean EL_ReadWriteDownloads
        {
            get { return EL_ReadWriteDownloads_Field; }
            set { EL_ReadWriteDownloads_Field = value; }
        }
        
        public Boolean EL_ReadOnlyFileDialog
        {
            get { return EL_ReadOnlyFileDialog_Field; }
            set { EL_ReadOnlyFileDialog_Field = value; }
        }
        
        public Boolean EL_ReadWriteFileDialog
        {
            get { return EL_ReadWriteFileDialog_Field; }
            set { EL_ReadWriteFileDialog_Field = value; }
        }
        
        public Boolean EL_ChildProcessInheritance
        {
            get { return EL_ChildProcessInheritance_Field; }
            set { EL_ChildProcessInheritance_Field = value; }
        }
        
        public Boolean EL_OutgoingNetwork
        {
            get { return EL_OutgoingNetwork_Field; }
            set { EL_OutgoingNetwork_Field = value; }
        }
        
        public Boolean EL_IncomingNetwork
        {
            get { return EL_IncomingNetwork_Field; }
            set { EL_IncomingNetwork_Field = value; }
        }
        
        public Boolean EL_ReadWriteAddressBook
        {
            get { return EL_ReadWriteAddressBook_Field; }
            set { EL_ReadWriteAddressBook_Field = value; }
        }
        
        public Boolean EL_ReadWriteCalendars
        {
            get { return EL_ReadWriteCalendars_Field; }
            set { EL_ReadWriteCalendars_Field = value; }
        }
        
        public Boolean EL_Location
        {
            get { return EL_Location_Field; }
            set { EL_Location_Field = value; }
        }
        
        public Boolean EL_Printing
        {
            get { return EL_Printing_Field; }
            set { EL_Printing_Field = value; }
        }
        
        public Boolean EL_AllowJit
        {
            get { return EL_AllowJit_Field; }
            set { EL_AllowJit_Field = value; }
        }
        
        /// <summary>
        /// EL_AllowUnsignedExecutableMemory returns true until a caller assigns false.
        /// </summary>
        public Boolean EL_AllowUnsignedExecutableMemory
        {
            get { return EL_AllowUnsignedExecutableMemory_Field; }
            set { EL_AllowUnsignedExecutableMemory_Field = value; }
        }
        
        public Boolean EL_AllowDYLDEnvironmentVariables
        {
            get { return EL_AllowDYLDEnvironmentVariables_Field; }
            set { EL_AllowDYLDEnvironmentVariables_Field = value; }
        }
        
        public Boolean EL_DisableLibraryValidation
        {
            get { return EL_DisableLibraryValidation_Field; }
            set { EL_DisableLibraryValidation_Field = value; }
        }
        
        public Boolean EL_DisableExecutablePageProtection
        {
            get { return EL_DisableExecutablePageProtection_Field; }
            set { EL_DisableExecutablePageProtection_Field = value; }
        }
        
        public Boolean EL_DebuggingTool
        {
            get { return EL_DebuggingTool_Field; }
            set { EL_DebuggingTool_Field = value; }
        }
        
        public Boolean EL_AudioInput
        {
            get { return EL_AudioInput_Field; }
            set { EL_AudioInput_Field = value; }
        }
        
        public Boolean EL_PhotosLibrary
        {
            get { return EL_PhotosLibrary_Field; }
            set { EL_PhotosLibrary_Field = value; }
        }
        
        public Boolean EL_AppleEvents
        {
            get { return EL_AppleEvents_Field; }
            set { EL_AppleEvents_Field = value; }
        }
        
        public Boolean EL_ApsEnvironment
        {
            get { return EL_ApsEnvironment_Field; }
            set { EL_ApsEnvironment_Field = value; }
        }
        
        public Boolean EL_AdMob
        {
            get { return EL_AdMob_Field; }
            set { EL_AdMob_Field = value; }
        }
        
        public Boolean EL_BiometricAuth
        {
            get { return EL_BiometricAuth_Field; }
            set { EL_BiometricAuth_Field = value; }
        }
        
        public Boolean EL_InAppPurchase
        {
            get { return EL_InAppPurchase_Field; }
            set { EL_InAppPurchase_Field = value; }
        }
        
        public Boolean EL_Maps
        {
            get { return EL_Maps_Field; }
            set { EL_Maps_Field = value; }
        }
        
        public Boolean EL_SecureFileSharing
        {
            get { return EL_SecureFileSharing_Field; }
            set { EL_SecureFileSharing_Field = value; }
        }

        /// <summary>
        /// IOSTransportSecFeat returns true until assigned false.
        /// </summary>
        public Boolean IOSTransportSecFeat
        {
            get { return IOSTransportSecFeat_Field; }
            set { IOSTransportSecFeat_Field = value; }
        }
        
        /// <summary>
        /// IOSAssociatedDomains returns one string, null until assigned, with any list inside it
        /// left as written.
        /// </summary>
        public String IOSAssociatedDomains
        {
            get { return IOSAssociatedDomains_Field; }
            set { IOSAssociatedDomains_Field = value; }
        }

        // iOS graphics (iPhone)

        public String iPhone_AppIcon120
        {
            get { return iPhone_AppIcon120_Field; }
            set { iPhone_AppIcon120_Field = value; }
        }
        
        /// <summary>
        /// The iPhone image properties return "" until assigned and hold path text only.
        /// </summary>
        public String iPhone_AppIcon180
        {
            get { return iPhone_AppIcon180_Field; }
            set { iPhone_AppIcon180_Field = value; }
        }
        
        public String iPhone_Launch2x
        {
            get { return iPhone_Launch2x_Field; }
            set { iPhone_Launch2x_Field = value; }
        }
        
        public String iPhone_LaunchDark2x
        {
            get { return iPhone_LaunchDark2x_Field; }
            set { iPhone_LaunchDark2x_Field = value; }
        }
        
        public String iPhone_Launch3x
        {
            get { return iPhone_Launch3x_Field; }
            set { iPhone_Launch3x_Field = value; }
        }
        
        public String iPhone_LaunchDark3x
        {
            get { return iPhone_LaunchDark3x_Field; }
            set { iPhone_LaunchDark3x_Field = value; }
        }
        
        public String iPhone_Spotlight80
        {
            get { return iPhone_Spotlight80_Field; }
            set { iPhone_Spotlight80_Field = value; }
        }
        
        public String iPhone_Spotlight120
        {
            get { return iPhone_Spotlight120_Field; }
            set { iPhone_Spotlight120_Field = value; }
        }
        
        public String iPhone_Setting58
        {
            get { return iPhone_Setting58_Field; }
            set { iPhone_Setting58_Field = value; }
        }
        
        public String iPhone_Setting87
        {
            get { return iPhone_Setting87_Field; }
            set { iPhone_Setting87_Field = value; }
        }
        
        public String iPhone_Notification40
        {
            get { return iPhone_Notification40_Field; }
            set { iPhone_Notification40_Field = value; }
        }
        
        public String iPhone_Notification60
        {
            get { return iPhone_Notification60_Field; }
            set { iPhone_Notification60_Field = value; }
        }
        
        public String iOS_AppStore1024
        {
            get { return iOS_AppStore1024_Field; }
            set { iOS_AppStore1024_Field = value; }
        }
        
        /// <summary>
        /// The background colour properties return their non-empty defaults until assigned, with no
        /// format check on new values.
        /// </summary>
        public String iOS_BackgroundColor
        {
            get { return iOS_BackgroundColor_Field; }
            set { iOS_BackgroundColor_Field = value; }
        }
        
        public String iOS_DarkBackgroundColor
        {
            get { return iOS_DarkBackgroundColor_Field; }
            set { iOS_DarkBackgroundColor_Field = value; }
        }

        // iOS graphics (iPad)

        public String iPad_AppIcon152
        {
            get { return iPad_AppIcon152_Field; }
            set { iPad_AppIcon152_Field = value; }
        }
        
        public String iPad_AppIcon167
        {
            get { return iPad_AppIcon167_Field; }
            set { iPad_AppIcon167_Field = value; }
        }
        
        public String iPad_Launch2x
        {
            get { return iPad_Launch2x_Field; }
            set { iPad_Launch2x_Field = value; }
        }
        
        public String iPad_LaunchDark2x
        {
            get { return iPad_LaunchDark2x_Field; }
            set { iPad_LaunchDark2x_Field = value; }
        }
        
        /// <summary>
        /// iPad_SpotLight80 uses a capital L, unlike iPhone_Spotlight80; the spelling is part of
        /// the public name.
        /// </summary>
        public String iPad_SpotLight80
        {
            get { return iPad_SpotLight80_Field; }
            set { iPad_SpotLight80_Field = value; }
        }
        
        public String iPad_Setting58
        {
            get { return iPad_Setting58_Field; }
            set { iPad_Setting58_Field = value; }
        }
        
        public String iPad_Notification40
        {
            get { return iPad_Notification40_Field; }
            set { iPad_Notification40_Field = value; }
        }

        // Android graphics

        public String BT_BuildType
        {
            // BT_BuildType returns null until assigned.
            get { return BT_BuildType_Field; }
            set { BT_BuildType_Field = value; }
        }
        
        /// <summary>
        /// Each Android launcher icon size is its own property; an empty one is not filled from
        /// another size here.
        /// </summary>
        public String Android_LauncherIcon36
        {
            get { return Android_LauncherIcon36_Field; }
            set { Android_LauncherIcon36_Field = value; }
        }
        
        public String Android_LauncherIcon48
        {
            get { return Android_LauncherIcon48_Field; }
            set { Android_LauncherIcon48_Field = value; }
        }
        
        public String Android_LauncherIcon72
        {
            get { return Android_LauncherIcon72_Field; }
            set { Android_LauncherIcon72_Field = value; }
        }
        
        public String Android_LauncherIcon96
        {
            get { return Android_LauncherIcon96_Field; }
            set { Android_LauncherIcon96_Field = value; }
        }
        
        public String Android_LauncherIcon144
        {
            get { return Android_LauncherIcon144_Field; }
            set { Android_LauncherIcon144_Field = value; }
        }
        
        public String Android_LauncherIcon192
        {
            get { return Android_LauncherIcon192_Field; }
            set { Android_LauncherIcon192_Field = value; }
        }
        
        /// <summary>
        /// IncludeAndroid_Splash returns true until assigned false, regardless of whether any
        /// splash image path is set.
        /// </summary>
        public Boolean IncludeAndroid_Splash
        {
            get { return IncludeAndroid_Splash_Field; }
            set { IncludeAndroid_Splash_Field = value; }
        }
        
        public String Android_SplashImage426
        {
            get { return Android_SplashImage426_Field; }
            set { Android_SplashImage426_Field = value; }
        }
        
        public String Android_SplashImage470
        {
            get { return Android_SplashImage470_Field; }
            set { Android_SplashImage470_Field = value; }
        }
        
        public String Android_SplashImage640
        {
            get { return Android_SplashImage640_Field; }
            set { Android_SplashImage640_Field = value; }
        }
        
        public String Android_SplashImage960
        {
            get { return Android_SplashImage960_Field; }
            set { Android_SplashImage960_Field = value; }
        }
        
        /// <summary>
        /// Splash tile mode and gravity return null until assigned, unlike the splash image paths.
        /// </summary>
        public String Android_SplashTileMode
        {
            get { return Android_SplashTileMode_Field; }
            set { Android_SplashTileMode_Field = value; }
        }
        
        public String Android_SplashGravity
        {
            get { return Android_SplashGravity_Field; }
            set { Android_SplashGravity_Field = value; }
        }
        
        public String Android_NotificationIcon24
        {
            get { return Android_NotificationIcon24_Field; }
            set { Android_NotificationIcon24_Field = value; }
        }
        
        public String Android_NotificationIcon36
        {
            get { return Android_NotificationIcon36_Field; }
            set { Android_NotificationIcon36_Field = value; }
        }
        
        public String Android_NotificationIcon48
        {
            get { return Android_NotificationIcon48_Field; }
            set { Android_NotificationIcon48_Field = value; }
        }
        
        public String Android_NotificationIcon72
        {
            get { return Android_NotificationIcon72_Field; }
            set { Android_NotificationIcon72_Field = value; }
        }
        
        public String Android_NotificationIcon96
        {
            get { return Android_NotificationIcon96_Field; }
            set { Android_NotificationIcon96_Field = value; }
        }
        
        /// <summary>
        /// IncludeAndroid_NotificationAccentColor returns true until assigned, even while
        /// Android_NotificationAccentColor is still null.
        /// </summary>
        public Boolean IncludeAndroid_NotificationAccentColor
        {
            get { return IncludeAndroid_NotificationAccentColor_Field; }
            set { IncludeAndroid_NotificationAccentColor_Field = value; }
        }
        
        public String Android_NotificationAccentColor
        {
            get { return Android_NotificationAccentColor_Field; }
            set { Android_NotificationAccentColor_Field = value; }
        }
        
        /// <summary>
        /// The Android identifier properties return null until assigned and accept any text.
        /// </summary>
        public String Android_ApiKey
        {
            get { return Android_ApiKey_Field; }
            set { Android_ApiKey_Field = value; }
        }
        
        public String Android_AppId
        {
            get { return Android_AppId_Field; }
            set { Android_AppId_Field = value; }
        }
        
        public String Android_ProjectId
        {
            get { return Android_ProjectId_Field; }
            set { Android_ProjectId_Field = value; }
        }
        
        public String Android_GcmDefaultSenderId
        {
            get { return Android_GcmDefaultSenderId_Field; }
            set { Android_GcmDefaultSenderId_Field = value; }
        }
        
        public String Android_GcmDefaultNotificationChannelId
        {
            get { return Android_GcmDefaultNotificationChannelId_Field; }
            set { Android_GcmDefaultNotificationChannelId_Field = value; }
        }

        // Universal Windows Platform logos

        public String UWP_CppLogo44
        {
            get { return UWP_CppLogo44_Field; }
            set { UWP_CppLogo44_Field = value; }
        }
        
        /// <summary>
        /// The UWP logo properties return "" until assigned and keep a separate value for each
        /// prefix and size.
        /// </summary>
        public String UWP_CppLogo150
        {
            get { return UWP_CppLogo150_Field; }
            set { UWP_CppLogo150_Field = value; }
        }
        
        public String UWP_DelphiLogo44
        {
            get { return UWP_DelphiLogo44_Field; }
            set { UWP_DelphiLogo44_Field = value; }
        }
        
        public String UWP_DelphiLogo150
        {
            get { return UWP_DelphiLogo150_Field; }
            set { UWP_DelphiLogo150_Field = value; }
        }
        
        /// <summary>
        /// SanitizedProjectName returns whatever was assigned, with no sanitizing applied in this
        /// class.
        /// </summary>
        public String SanitizedProjectName
        {
            get { return SanitizedProjectName_Field; }
            set { SanitizedProjectName_Field = value; }
        }
            
        public Boolean OrientationPortrait
        {
            get { return OrientationPortrait_Field; }
            set { OrientationPortrait_Field = value; }
        }
            
        /// <summary>
        /// The orientation properties are independent; nothing requires any particular combination
        /// of them.
        /// </summary>
        public Boolean OrientationPortraitUpsideDown
        {
            get { return OrientationPortraitUpsideDown_Field; }
            set { OrientationPortraitUpsideDown_Field = value; }
        }
            
        public Boolean OrientationLandscapeLeft
        {
            get { return OrientationLandscapeLeft_Field; }
            set { OrientationLandscapeLeft_Field = value; }
        }
            
        public Boolean OrientationLandscapeRight
        {
            get { return OrientationLandscapeRight_Field; }
            set { OrientationLandscapeRight_Field = value; }
        }
        // Common

        protected override string ToolName
        {
            // ToolName reads TaskName at each call, so replacing the static field changes the name
            // every instance reports.
            get { return TaskName; }
        }

        /// <summary>
        /// DisplayName picks a platform-specific label when one exists and otherwise falls back to
        /// TaskName.
        /// </summary>
        protected override string DisplayName
        {
            get
            {
                // The ContainsKey test guards the indexer on the next line, so a platformEnum with
                // no entry in platformDisplayMap falls through to the fallback instead of reaching
                // the lookup.
                if (platformDisplayMap.ContainsKey(platformEnum))
                {
                    // When the map has an entry for platformEnum, its value is returned as is,
                    // even if that value is empty.
                    return platformDisplayMap[platformEnum];
                }
                
                // With no entry for the current platform, the name matches ToolName:
                // "commonoptions" unless TaskName has been replaced.
                return TaskName;
            }
        }
        
        /// <summary>
        /// The tool path comes from the inherited ExePath with environment variables expanded; no
        /// file existence check is made here.
        /// </summary>
        protected override string GenerateFullPathToTool()
        {
            // Environment.ExpandEnvironmentVariables replaces each %NAME% with that variable's
            // value and leaves unknown names as written: with TOOLS set to C:\tools,
            // "%TOOLS%\bin\tool.exe" becomes "C:\tools\bin\tool.exe", while "%MISSING%\tool.exe"
            // stays unchanged. A null ExePath makes this call throw ArgumentNullException.
            return Environment.ExpandEnvironmentVariables(ExePath);
        }

        /// <summary>
        /// The task's inputs are taken from the inherited inputProperties.
        /// </summary>
        protected override ITaskItem[] GetInputs()
        {
            // The value is returned as held; nothing here builds, filters or checks it, so an
            // empty or null inputProperties reaches the caller unchanged.
            return inputProperties;
        }
    }
}
