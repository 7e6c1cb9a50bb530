/*
 * Declares the contract for the form that hosts a designed root, plus small single-purpose
 * interfaces around it: hint-message checks, image lists, access to an instance, interface editing
 * and an internal component container with its parent.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl.Design;
using Elrevia.Studio.ToolsAPI;
using System.Windows.Forms;
using System.Drawing;

namespace Elrevia.Vcl.Design
{
	[TUnitName("Elrevia.Vcl.Design.VCLSurface")]
	[Guid("05D59C3E-4A94-4088-913E-090CE63FA24E")]
	public interface IHintMessage
	{
		/// <summary>
		/// The message is passed by ref, so besides the bool answer the implementation may change
		/// the caller's tagMSG.
		/// </summary>
		bool IsHintMsg(ref tagMSG Msg);
	}

	[TUnitName("Elrevia.Vcl.Design.DesignIntf")]
	[Guid("24E50CA3-CD64-42B6-B639-600209E723D7")]
	public interface IHostForm
	{
		/// <summary>
		/// Caption can be read and set, and its setter's value is marked In. Visible is read-only
		/// here.
		/// </summary>
		[Browsable(false)]
		string Caption { get; [param: In] set; }
		[Browsable(false)]
		bool Visible { get; }
		void BringToFront();

		void CheckPosChanged();
		void DeinitializeDesigner(System.ComponentModel.Component ARoot);
		bool GetCanPrint();
		TDesignerState GetDesignerState();
		System.MarshalByRefObject GetFont();
		System.ComponentModel.Component GetForm();
		object GetFormImage();
		int GetScrollPos(bool Horiz);
		TShowState GetWindowState();
		void HideWindow();
		bool IsMenuKey(TWMKey Message);
		/// <summary>
		/// The designer arrives as a plain object marked IInterface, so there is no compile-time
		/// check of its type.
		/// </summary>
		void SetDesigner([In] [IInterface] object ADesigner);
		void SetDesigning(bool DesignMode);
		void Show();
		void ShowWindow(TShowState AShowState);
		void SetFormDefaults(System.ComponentModel.Component ARoot, [In] string ARootName, 
			int X, int Y, bool Scale);
		void Unmodify();
	}

	[TUnitName("Elrevia.Vcl.Design.VCLSurface")]
	[Guid("FFC2FA21-BD3B-4BAA-96CF-4E6446FF4454")]
	public interface IImageListProvider
	{
		TCustomImageList GetImageList();
	}

	[TUnitName("Elrevia.Vcl.Design.DesignIntf")]
	[Guid("F9D448F2-50BC-11D1-9FB5-0020AF3D82DA")]
	public interface IImplementation
	{
		object GetInstance();
	}

	[Guid("7ED7BF28-E349-11D3-AB4A-00C04FB17A72")]
	[TUnitName("Elrevia.Vcl.Design.ComponentDesigner")]
	public interface IInterfaceDesigner
	{
		bool HasInterface();
		bool InterfaceMemberExists([In] string Name);
		void AddToInterface(int InvKind, [In] string Name, ushort VT, [In] string TypeInfo);
	}

	[Guid("6D499D46-3074-4404-904D-28E7034B5499")]
    [TUnitName("Elrevia.Vcl.Design.ComponentDesigner")]
    [ComVisible(false)]
    public interface IInternalComponentContainer
    {
        [Browsable(false)]
        TCanvas Canvas {get;}

        [Browsable(false)]
        TColor Color {get;}

        [Browsable(false)]
        TBrush Brush {get;}
    }
    
    [TUnitName("Elrevia.Vcl.Design.ComponentDesigner")]
    [Guid("58315D64-EC35-4F06-9D0C-F2FB74D26AB6")]
    [ComVisible(false)]
    public interface IInternalComponentContainerParent
    {
        void FocusContainer();
    }
}
