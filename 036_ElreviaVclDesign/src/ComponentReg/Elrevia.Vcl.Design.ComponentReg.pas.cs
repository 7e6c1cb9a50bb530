/*
 * Defines an exception type derived from System.Exception that offers the three usual
 * constructors. Its static constructor first forces Unit to initialize.
 */
#pragma warning disable 1591
namespace Elrevia.Vcl.Design.ComponentReg {
	using Elrevia.Delphi;
	using Elrevia.Vcl.StdCtrls;
	using Elrevia.Vcl.Menus;
	using Elrevia.Vcl.Forms;
	using Elrevia.Vcl.Controls;
	using Elrevia.Vcl.Classes;
	using System;
	using Elrevia.Vcl.Types;
	using Elrevia.Vcl.Messages;
	using Elrevia.Vcl.Dialogs;
	using Elrevia.Vcl.CommCtrl;
	using Elrevia.Studio.ToolsAPI;
	using Elrevia.Vcl.Graphics;
	using Elrevia.Vcl.Design.IStreams;

	/// <exclude />
	public partial class EInstalledPackageError : System.Exception {
		/// <summary>
		/// Runs the class constructor of Unit before this type is first used, so whatever Unit
		/// initializes is in place before any instance is built.
		/// </summary>
		static EInstalledPackageError() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }

		public EInstalledPackageError() : base() {
		}

		public EInstalledPackageError(string message) : base(message) {
					
		}
		
		public EInstalledPackageError(string message, System.Exception innerException) : base(message, innerException) {
					
		}
	}
}
#pragma warning restore 1591
