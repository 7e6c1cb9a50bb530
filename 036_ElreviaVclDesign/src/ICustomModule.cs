using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design
{
	[Guid("95DA4A2B-D800-4CBB-B0B8-85AB7D3CFADA")]
	public interface ICustomModule
	{
		TCustomModuleAttributes GetAttributes();
		
		// This is called to execute a verb
		void ExecuteVerb(int Index);
	
		// This is called to get verb
		string GetVerb(int Index);
	
		// This is called to determine verb count
		int GetVerbCount();
		
		/// <summary>
		/// [In] marshals AItem from caller to callee only.
		/// </summary>
		void PrepareItem(int Index, [In] IMenuItem AItem);
	
		void Saving();
	
		void ValidateComponent(Component Component);
	
		bool Nestable();
	}
}
