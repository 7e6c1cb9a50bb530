/*
 * A COM-visible palette manager that adds component templates from a stream and a bitmap handle,
 * and receives notice of components registered and unregistered by class and unit.
 */
using System;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Design.Interop
{
	[Guid("54BB51B4-7661-4E4A-B4C8-05E65B4F6BD3")]
	[ComVisible(true)]
	public interface IInteropComponentPaletteManager
	{
		/// <summary>
		/// params on AUnitDependencies lets callers pass unit names as separate trailing arguments.
		/// </summary>
		object AddComponentTemplate(
			[In] string APage, 

			[In] string AName,

			[In]
			UCOMIStream AStream, 
			
			IntPtr ABitmap, 
			
			[In] params string[] AUnitDependencies);

		void ComponentRegistered(
			[In] string APage, 
			
			[In] string AName,

			[In] string AClassName,

			[In] string AUnitName,

			[In] string APackageName);

		void ComponentUnregistered(
			[In] string AClassName,

			[In] string AUnitName);
	}
}
