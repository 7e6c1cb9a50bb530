/*
 * COM-visible interface whose only member is commitSettings, the same no-argument method that
 * SettingsManager also declares.
 */
#pragma warning disable 109

namespace com.elrevia.cbuilder.build.explorer
{
using com.elrevia.cbuilder.build.explorer;
using com.elrevia.cbuilder.build.toolset;

using com.elrevia.cbuilder.node;
using com.elrevia.cbuilder.build.config;
using System.Resources;

using System;
using System.Runtime.InteropServices;

[Guid("02DBB7A9-E654-4ebc-915C-41C17D0B5B55"), System.Runtime.InteropServices.ComVisibleAttribute(true)]
public interface LiveSettingsManager
{
	void  commitSettings();
}
}
