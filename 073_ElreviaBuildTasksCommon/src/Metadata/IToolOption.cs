/*
 * Describes one tool option for COM clients, with display texts, default value, platforms, group
 * name and an argument description.
 */
using System;
using System.Runtime.InteropServices;

namespace Elrevia.Build.Tasks.Common.Metadata
{
	[ComVisible(true)]
	[Guid("A3446DE3-5B98-46e5-88E8-FE5F3753D3E8")]
	public interface IToolOption
	{
		string Name();
		string Description();
		string LongDescription();
		string EnabledText();
		string DisabledText();
		bool ArgumentRequired();
		bool ExcludeFromDefaultSave();
		bool LocalPreventMerge();
		string DefaultValue();
		string[] Platforms();
		IOptionArgument Argument();
		IToolOption Parent();
		/// <summary>
		/// Child options are read by count and index rather than returned as an array, and Parent
		/// links back up the same tree.
		/// </summary>
		int ChildCount();
        IToolOption GetChild(int index);
        string GroupName();
        bool Hidden();
	}
}
