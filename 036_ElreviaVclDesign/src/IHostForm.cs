/*
 * Form window that hosts a design root. It shows, hides and positions the window; exposes caption,
 * font, image, scroll positions and window state; attaches a designer and design mode; and applies
 * form defaults. SetFormDefaults takes the root, name, X, Y and a Scale flag, and the Caption
 * setter marshals its value in only.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Vcl.Design
{
	[Guid("24E50CA3-CD64-42B6-B639-600209E723D7")]
	public interface IHostForm
	{
		void BringToFront();
		void CheckPosChanged();
		void DeinitializeDesigner(Component ARoot);
		bool GetCanPrint();
	
		[Browsable(false)]
		string Caption
		{
			get;
			[param: In]
			set;
		}
		
		TDesignerState GetDesignerState();
		MarshalByRefObject GetFont();
		Component GetForm();
		object GetFormImage();
		int GetScrollPos(bool Horiz);
		
		[Browsable(false)]
		bool Visible
		{
			get;
		}

		TShowState GetWindowState();
		void HideWindow();
		bool IsMenuKey(TWMKey Message);
		void SetDesigner([In] [IInterface] object ADesigner);
		void SetDesigning(bool DesignMode);
		void Show();
		void ShowWindow(TShowState AShowState);
		void SetFormDefaults(Component ARoot, [In] string ARootName, int X, int Y, bool Scale);
		void Unmodify();
	}
}
