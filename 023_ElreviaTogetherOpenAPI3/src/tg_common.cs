/// <summary>
/// These numbers are the category codes carried by events and commands, so existing values must not
/// be renumbered.
/// </summary>
public enum CMD_CATEGORY
{
	CMDCTG_Undefined      = 0,
	CMDCTG_All            = 1, 
	CMDCTG_Diagram        = 2, 
	CMDCTG_Synchronize    = 3, 
	CMDCTG_VsMenu         = 4, 
    CMDCTG_DeleteElement  = 5, 
    CMDCTG_ModelExplorer  = 6,
	CMDCTG_SourceControl  = 7,
	CMDCTG_UIService      = 8,
	CMDCTG_Files          = 9
};

/// <summary>
/// Commands could be 'soft-killed' by command parameters.
/// To make this easy following balues are used.
/// Temporary at compilation time plus at sdk code we got compile time error so we could not use
/// the values itself, they are predefined constants.
/// </summary>
public enum CMD_RESULT
{
	/// <summary>
	/// -1, 0 and 1 match TgBaseEvent er_Failed, er_Stop and er_Forward.
	/// </summary>
	Cmd_ProcessingFailed = -1,
	Cmd_StopCmdProcessing = 0,
	Cmd_ForwardCmd        = 1
};
