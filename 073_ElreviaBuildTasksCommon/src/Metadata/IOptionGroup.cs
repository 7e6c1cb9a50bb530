/*
 * Models a tree of option groups: each group lists its child groups and options, links back to its
 * parent, and carries display and platform details.
 */
using System;
using System.Runtime.InteropServices;

namespace Elrevia.Build.Tasks.Common.Metadata
{
	[ComVisible(true)]
	[Guid("f14b1aed-061a-4b9b-a1fa-8ec1fa2ca6af")]
	public interface IOptionGroup
	{
		string Name();
		string Description();
		int PageIndex();
		string[] Platforms();
		bool Hidden();
        string HelpKeyword();
		IOptionGroup[] Groups();
		IToolOption[] Options();
		IOptionGroup Parent();
	}
}
