/*
 * Adds to IDesigner60 a lookup of a root ancestor component by class name.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design
{
	[Guid("2F704CE2-7614-4AAF-B177-357D00D9634B")]
	public interface IDesigner70 : IDesigner60
	{
		Component FindRootAncestor([In] string AClassName);
	}
}
