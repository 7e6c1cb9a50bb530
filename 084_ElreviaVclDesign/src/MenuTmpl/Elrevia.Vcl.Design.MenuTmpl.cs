/*
 * Registers the two template classes for streaming and loads a template manager from a .dmt file
 * named after the designer's executable. The static constructor forces the dependent units first
 * and then registers the classes, so ReadComponent can later resolve them by name. A load stores
 * its path in the shared TemplateFilePath field, switches the active class group for the duration
 * of the read, and empties the manager if reading fails.
 */
#pragma warning disable 108, 114
namespace Elrevia.Vcl.Design.MenuTmpl
{
	using System;
	using System.Runtime.CompilerServices;
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.Menus;
    using Elrevia.Vcl.ActnList;
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.Graphics;
    using Elrevia.Vcl.Forms;
    using Elrevia.Vcl.SysUtils;
    using Elrevia.Vcl.Design.DesignIntf;
    using Elrevia.Vcl.Design.ComponentDesigner;
    using Elrevia.Vcl.Design.DesignEditors;
    using Elrevia.Vcl.Design.VCLEditors;

    public class Unit
	{
		/// <summary>
		/// Each load sets this before opening the file, so it holds the last attempted path even
		/// when the open throws; it starts out empty.
		/// </summary>
		internal static string TemplateFilePath = "";
		
		static Unit()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Menus.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DesignIntf.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Variants.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Clipbrd.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.MnuConst.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ActnList.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.ComponentDesigner.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DesignEditors.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.VCLEditors.Unit).TypeHandle);
			// Runs after every dependency above, so the class registry it writes to is ready.
			RegisterTemplateClasses();
		}
		
		internal static string GetTemplateFilePath()
		{
			// Appends .dmt to the path and base name of the active designer's executable; for a
			// base name ending in Tool, the result ends in Tool.dmt.
			return Elrevia.Vcl.Design.ComponentDesigner.Unit.ActiveDesigner().Environment.GetPathAndBaseExeName() + ".dmt";
		}
		
		internal static void ClearTemplateComponents(ref TemplateManagerRef managerRef)
		{
			// Removes index 0 repeatedly until the count is zero; the loop ends only because each
			// RemoveComponent call lowers ComponentCount.
			while (Elrevia.Vcl.Classes.TComponentHelper.get_ComponentCount(managerRef.Manager) != 0)
				managerRef.Manager.RemoveComponent(Elrevia.Vcl.Classes.TComponentHelper.get_Components(managerRef.Manager, 0));
		}
		
		public static void LoadMenuTemplateManagerFromDisk(TMenuTemplateManager Manager)
		{
		    TemplateManagerRef managerRef = default(TemplateManagerRef);
		    managerRef.Manager = Manager;
		    Elrevia.Vcl.Classes.TFileStream LStream;
		    // Keeps the previously active class group, which the outer finally restores on every
		    // exit path, including a failed open.
		    Elrevia.Delphi.ClassReference LClassGroup = Elrevia.Vcl.Classes.Unit.ActivateClassGroup(Elrevia.Vcl.Controls.TControl.gb.clb);
		    try
		    {
		        try
		        {
		            TemplateFilePath = GetTemplateFilePath();
		            LStream = new Elrevia.Vcl.Classes.TFileStream(TemplateFilePath, 0);
		            try
		            {
		                // Fills the passed-in manager from the stream rather than creating a new
		                // component.
		                LStream.ReadComponent(managerRef.Manager);
		            }
		            finally
		            {
		                LStream.Free();
		            }
		        }
		        catch (Elrevia.Vcl.SysUtils.EAbort)
		        {
		            // Before rethrowing, the manager is emptied so that a partly read file leaves
		            // no half-loaded templates; the EAbort handler and the general handler do the
		            // same.
		            ClearTemplateComponents(ref managerRef);
		            throw;
		        }
		        catch (System.Exception)
		        {
		            ClearTemplateComponents(ref managerRef);
		            throw;
		        }
		    }
		    finally
		    {
		        Elrevia.Vcl.Classes.Unit.ActivateClassGroup(LClassGroup);
		    }
		}
		
		public static void RegisterTemplateClasses()
		{
		    Elrevia.Delphi.ClassReference[] __temp1 = new Elrevia.Delphi.ClassReference[2];
		    __temp1[0] = TMenuTemplate.MenuTemplateClass.InstanceClass;
		    __temp1[1] = TMenuTemplateManager.MetaClass.classInstance;
		    Elrevia.Vcl.Classes.Unit.RegisterClasses(__temp1);
		}
	}
}
