#pragma warning disable 109

namespace com.elrevia.cbuilder.build.config
{






using com.elrevia.cbuilder.node;
using java.io;
using java.util;
using System.Runtime.InteropServices;
using System;

/// <summary> A build configuration maintains the information for a "config" for
/// a node.
/// </summary>
[ComVisible(true)]
[Guid("7ED566DE-4FA0-44f8-8AA4-CFFBCC1C3548")]
public interface IBuildConfiguration
{
    /// <summary>
    /// COM-visible interface. Members are called through the interface GUID, so adding, removing or
    /// reordering methods changes the COM layout.
    /// </summary>
    IProjectNode getProject();
    int getID();
    void setID(int id);
    
	/// <summary>
	/// Returns a new configuration object. Compare copy, which fills an existing one.
	/// </summary>
	IBuildConfiguration duplicate();
	

	/// <summary> Returns the display name 
	/// </summary>
	System.String  getDisplayName();

	/// <summary> Sets the display name
	/// </summary>
	void setDisplayName(System.String  name);

	/// <summary> Gets the key 
	/// </summary>
	System.String  getKey();
    
    /// <summary>
    /// Keys must be unique within a configuration collection. See getUniqueKey.
    /// </summary>
    void setKey(String key);
    
	/// <summary>
	/// </summary>
	/// <param name="node">Node build directory is relative to</param>
	/// <param name="toolsetKey">The key of the build toolset</param>
	/// <param name="dir">Build directory in tilde form</param>
	void setBuildDir(IProjectNode node, String platformKey, String toolsetKey, String dir);
	
	/// <summary>
	/// Gets build directory in environment macro form like ~TargetPlatformNoDots~/~SomeMacro~/foo/bar where
	/// SomeMacro is an environment macro defined in xcborder.cfg
	/// 
	/// </summary>
	String  getBuildDirectory(IProjectNode node);
	
	/// <summary> 
	/// Returns the configuration type
	/// </summary>
	System.String  getConfigurationType();
    
	/// <summary>
	/// Sets the configuration type
	/// </summary>
	/// <param name="name">configuration type, "debug" or "release".</param>
	void setConfigurationType(String name);

	/// <returns> the buildconfiguration's settings (maybe null).
	/// </returns>
	System.String  getSettings();

	/// <param name="buildToolsetKey">The suffix or empty string if none.
	/// </param>
	/// <returns> settings
	/// </returns>
	System.String  getSettings(System.String  buildToolsetKey);
	
	/// <summary>
	/// The overload without a toolset key corresponds to an empty toolset suffix.
	/// </summary>
	void addSettings(String  settingsKey);
	
	void addSettings(String settingsKey, String buildToolsetKey);
	
	void removeSettings(String settingsKey, String buildToolsetKey);
	
	/// <summary>
	/// Gets the category, based upon configuration type
	/// </summary>
	System.String						getCategory();
    	
	/// <summary>
	/// gets Build Categories
	/// </summary>
	System.String  []					getCategories();
	
	/// <summary>
	/// Tells the config to read its properties
	/// </summary>
	void						readProperties();
	
	/// <summary>
	/// Tells the config to write it's properties
	/// </summary>
	void						writeProperties();
    
	/// <summary> Gets a key that is unique for a collectin of build configurations. The
	/// Key value will be the name as given in the input parameter. However, if 
	/// the name already exists in the collection of build configurations, a uique
	/// name will be returned based upon an algorithm.
	/// </summary>
	String						getUniqueKey(System.String  name);
    
	/// <summary>
	/// Copy values from source config
	/// </summary>
	/// <param name="source">Source config</param>
	void						copy(IBuildConfiguration source);

	// Interop needs to acces all properties of the config
	[System.Runtime.InteropServices.ComVisibleAttribute(false)]
	Map getMap();
    
	/// <summary>
	/// Hidden from COM because java.io.File cannot be marshalled to the host.
	/// </summary>
	[System.Runtime.InteropServices.ComVisibleAttribute(false)]
	File getBuildDir(IProjectNode node, String platformKey, String toolsetKey);
	
	/// <summary>
	/// Overload that does not take a platform or toolset key.
	/// </summary>
	[System.Runtime.InteropServices.ComVisibleAttribute(false)]
	File getBuildDir(IProjectNode node);
} // BuildConfiguration
}
