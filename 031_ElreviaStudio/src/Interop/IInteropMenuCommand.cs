using System;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.Interop
{
	// A second declaration of the interface that Elrevia.Studio.Interop.UIServiceAndInteropInterfaces.cs
	// declares with its COM identity; that one is built.
#if false
	public interface IInteropMenuCommand
	{
		bool Checked {get; set;}
		bool Enabled {get; set;}
		bool Visible {get; set;}
		IntPtr GetHbitmap();
		string Text {get; set;}
		void Invoke(); 
	}
#endif

	/// <summary>
	/// Defaults are unchecked, enabled, hidden, no bitmap and a no-op Invoke. All setters are
	/// ignored unless overridden.
	/// </summary>
	public abstract class AbstractInteropMenuCommand : IInteropMenuCommand
	{
		public virtual bool Checked 
		{
			get {return false;}
			set {}
		}
		public virtual bool Enabled 
		{
			get {return true;}
			set {}
		}
		public virtual bool Visible 
		{
			get {return false;}
			set {}
		}
		public virtual IntPtr GetHbitmap()
		{
			return IntPtr.Zero;
		}
		public virtual void Invoke()
		{}
		
		public abstract string Text {get; set;}		
	}
}
