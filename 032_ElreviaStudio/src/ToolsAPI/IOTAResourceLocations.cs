/*
 * COM-visible contract for a collection of resource entries, read through Count and GetItem and
 * extended by passing a string to Add.
 */
using System;
using System.Runtime.InteropServices;

namespace Elrevia.Studio.ToolsAPI
{
	[ComVisible(true)]
	[Guid("755D5B90-19E8-48DA-AD26-68A8B933982C")]
	public interface IOTAResourceLocations
	{
		void GetLocations();
		int Count { get; }
		IOTAResourceLoc GetItem(int index);
		void Add(string res);
	}
}
