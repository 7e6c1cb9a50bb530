#pragma warning disable 109

namespace com.elrevia.cbuilder
{




using System;
using com.elrevia.cbuilder.ui;
using System.Runtime.InteropServices;
using com.elrevia.cbuilder.build.config;
using com.elrevia.cbuilder.build.explorer;
using com.elrevia.cbuilder.node;

/// <summary>
/// This interface is presented by the Delphi IDE for use by
/// the toolset to communicate with Delphi.
/// </summary>
[Guid("5E26E6BE-43E2-4934-9EEF-D4A95AB7500E"), ComVisible(true)]
public interface DelphiInterop
{
	/// <summary>
	/// The host IDE implements this. Calls cross COM, so the signature and the GUID must stay
	/// stable.
	/// </summary>
	String  showDelphiOrderedListDialog(String  values, String  caption, String  description, bool isDirList, bool allowBrowsing, String  filter, String  baseDir);
	String  expandMacros(String  str);
	void  outputMessage(String  message);
	void  showHelp(String  helpContext);
	/// <summary>
	/// Lets the host know about a configuration newly created for a project node.
	/// </summary>
	void  buildConfigurationCreated(IBuildConfiguration newConfig, INode project);
}
}
