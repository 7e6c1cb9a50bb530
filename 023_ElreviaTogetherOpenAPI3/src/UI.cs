/// <summary>
/// UI Service command numbers
/// </summary>
public enum UISERVICE_COMMANDS
{
	/// <summary>
	/// Command numbers start at 0; the event enums below start at 1.
	/// </summary>
	ShowErrorMessageBox = 0,
	OpenURLInInternalBrowser = 1,
	ShowHelpTopic = 2
}

/// <summary>
/// Module Events
/// </summary>
public enum MODULE_EVENTS
{
	MODULE_ModuleLoaded  = 1,
	MODULE_ModulesLoaded  = 2,
	MODULE_ModuleUnload = 3
}

/// <summary>
/// Source Control commands
/// </summary>
public enum SOURCECONTROL_COMMANDS
{
	CheckOutFile = 0,
	QueryEditFiles = 1,
	QuerySaveFile = 2
}

/// <summary>
/// Project item events
/// </summary>
public enum PROJECTITEM_EVENTS
{
	PROJECTITEM_ItemAdded = 1,
	PROJECTITEM_ItemRemoved = 2,
	PROJECTITEM_ItemRenamed = 3
}

/// <summary>
/// Files Monitoring commands
/// </summary>
public enum FILES_COMMANDS
{
	EnableMonitoring = 0,
	DisableMonitoring = 1
}

/// <summary>
/// VS Menu Solution Together Commands
/// </summary>
public enum VSMENU_COMMANDS
{
	/// <summary>
	/// Numbers are fixed command codes, so existing values must not be renumbered.
	/// </summary>
	RunPatternOrganizerDlg = 1,
	RunPatternRegistryDlg = 2,
	RunUPIDGenerator = 3,
	RunCreateTempletWizard = 4,
	RunModelSupportDlg = 5,
	RunLicenseManager = 6,
	RunLicenseWizard = 7
}

/// <summary>
/// ModelExplorer Window Service commands
/// </summary>
public enum MODELEXPLORER_COMMANDS
{
	Show = 1,
	ShowNoActivate = 2
}

/// <summary>
/// Model Synch with design model folders
/// </summary>
public enum SYNCHRONIZE_COMMANDS
{
	SyncDesignMdlFolders = 1
}
