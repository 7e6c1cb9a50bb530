/*
 * Top-level COM description of a tool: its options, listed or fetched by name, its option groups,
 * input parameters, platforms and file extensions.
 */
using System;
using System.Runtime.InteropServices;

namespace Elrevia.Build.Tasks.Common.Metadata
{
	[ComVisible(true)]
	[Guid("BF38DEFE-8E74-47e2-AC15-0D0F128F71E3")]
	public interface IToolMetadata
	{
		string Name();
		IToolOption[] GetOptions();
		IToolOption GetOption(string name);
		IOptionGroup[] GetGroups();
		string[] Platforms();
		string Description();
		string PropertyPrefix();
		string[] FileExtensions();
		IToolParameter[] Inputs();
		int PageIndex();
	}
}
