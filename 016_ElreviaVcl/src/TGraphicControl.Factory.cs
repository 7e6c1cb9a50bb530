/*
 * Supplies a factory that builds a TGraphicControl for a given owner, and keeps one shared factory
 * instance created when the class is first used.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Security.Permissions;
using Elrevia.Delphi;

using System.Security;

using System.Runtime.InteropServices;
using System.Drawing.Design;
using Graphics=System.Drawing.Graphics;

namespace Elrevia.Vcl
{
	public partial class TGraphicControl
	{
		[System.CLSCompliant(false)]
		[ComVisible(false)]
		public class GraphicControlFactory : TControl.ControlFactory
		{
			/// <summary>
			/// Runs once before the factory type is first used, and stores one factory in
			/// Instance2.
			/// </summary>
			static GraphicControlFactory()
			{
				Instance2 = new TGraphicControl.GraphicControlFactory();
			}

			public GraphicControlFactory() : base()
			{
				// Records the produced type and takes the parent class from the base factory.
				FInstanceTypeHandle = typeof(TGraphicControl).TypeHandle;

				FClassParent = TControl.ControlFactory.ParentClass;
			}

			public override object CreateInstance(System.ComponentModel.Component AOwner)
			{
				object result = new TGraphicControl(AOwner);
				return result;
			}
		}
	}
}
