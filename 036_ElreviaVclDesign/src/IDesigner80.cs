/*
 * Adds IEventInfo-based overloads of CreateMethod and GetMethods, and selection by IDesignObject,
 * beside the versions in IDesigner60.
 */
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design
{
	[Guid("BCE34322-B22A-4494-BEA5-5B2B9754DE36")]
	public interface IDesigner80 : IDesigner70
	{
		TMethod CreateMethod([In] string Name, [In] IEventInfo AEventInfo);
		void GetMethods([In] IEventInfo AEventInfo, TGetStrProc Proc);
		void SelectComponent([In] IDesignObject ADesignObject);
	}
}
