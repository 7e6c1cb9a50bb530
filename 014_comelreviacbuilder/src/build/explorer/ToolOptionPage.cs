/*
 * COM-visible option page contract: it exposes its host, its ToolOptionPageInfo, an interop window
 * and a preferred size, and offers initialize, saveSettings and highlighting of an OptParamInfo.
 * The Windows Forms control and icon accessors are hidden from COM.
 */
#pragma warning disable 109

namespace com.elrevia.cbuilder.build.explorer
{



using System.Runtime.InteropServices;
using com.elrevia.cbuilder.build.toolset;
using Elrevia.Studio.Interop;
using System;

[Guid("AF8CBB1B-A05B-4585-A6AF-73B291A8209D"), System.Runtime.InteropServices.ComVisibleAttribute(true)]
public interface ToolOptionPage
{
	ToolOptionsPageHost getHost();
	ToolOptionPageInfo getInfo();
	InteropWindow getInteropWindow();
	int preferredHeight();
	int preferredWidth();
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
	System.Windows.Forms.Control getPageComponent();

// INITIALIZATION/CLOSING
	void initialize();
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
	System.Drawing.Icon getIcon();
	void  saveSettings();
	void highlightInfo(OptParamInfo info);
} // ToolOptionPage
}
