/*
 * A contract for the window that hosts a designed form. It shows, hides and positions the window
 * and reports its state, font, image and scroll positions. It also attaches or detaches a designer
 * and the root component.
 */
using System;
using System.ComponentModel;
using System.Runtime;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Design.DesignerTypes;

namespace Elrevia.Vcl.Design.DesignIntf
{
	public interface IHostForm
	{
		void BringToFront();
		void CheckPosChanged();
		void DeinitializeDesigner(System.ComponentModel.Component ARoot);
		bool GetCanPrint();

		/// <summary>
		/// [param: In] on the setter marks the assigned string as input-only for interop
		/// marshaling.
		/// </summary>
		[Browsable(false)]
		string Caption { get; [param: In] set; }

		/// <summary>
		/// TDesignerState is a flag set, so more than one state bit can be returned together.
		/// </summary>
		TDesignerState GetDesignerState();
		MarshalByRefObject GetFont();
		System.ComponentModel.Component GetForm();
		object GetFormImage();
		int GetScrollPos(bool Horiz);

		[Browsable(false)]
		bool Visible { get; }

		TShowState GetWindowState();
		void HideWindow();
		void SetDesigner([In] object ADesigner);
		void SetDesigning(bool DesignMode);
		void Show();
		void ShowWindow(TShowState AShowState);
		void SetFormDefaults(System.ComponentModel.Component ARoot, [In] string ARootName, int X, int Y, bool Scale);
		void Unmodify();
	}
}
