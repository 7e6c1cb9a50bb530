/*
 * Keeps property categories in a Hashtable keyed by name, and creates and registers a category
 * with the design environment the first time it is looked up. At construction it subscribes to the
 * IDE's assembly-unloaded event, either at once or, if services don't exist yet, once they are
 * created. When an assembly unloads, it removes from every category each component filter whose
 * class or property type comes from that assembly.
 */
namespace Elrevia.Vcl.Design.Interop {
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Reflection;
	using System.Runtime.CompilerServices;
	using Elrevia.Delphi;
	using Elrevia.Delphi.System;
	using Elrevia.Vcl.SysUtils;
	using Elrevia.Vcl.TypInfo;
	using Elrevia.Vcl.Classes;
	using Elrevia.Vcl.Graphics;
	using Elrevia.Vcl.Controls;
	using Elrevia.Vcl.Dialogs;
	using Elrevia.Vcl.Forms;
	using Elrevia.Vcl.Contnrs;
	using Elrevia.Studio.Interop;
	using Elrevia.Studio.ToolsAPI;
	using Elrevia.Vcl.Design.DesignIntf;
	
	internal class TPropertyCategoryList: /*Elrevia.Delphi.System.TObject*/ System.IDisposable {
		
		/// <summary>
		/// Unsubscribes itself first, so this hookup runs only once even though ServicesCreated may
		/// fire again.
		/// </summary>
		protected void OnServicesCreated(object Sender, EventArgs Args) {
			ElreviaIDE.ServicesCreated -= this.OnServicesCreated;
			((IOTAAssemblyUnloadedService) ElreviaIDE.GetService(typeof(IOTAAssemblyUnloadedService))).AssemblyUnloaded += this.OnAssemblyUnloaded;
		}
		
		/// <summary>
		/// Each filter list is walked from the last index down to 0, so Remove does not shift
		/// filters that have not been visited yet. For example, a count of 3 visits indexes 2, 1
		/// and 0.
		/// </summary>
		protected void OnAssemblyUnloaded(object Sender, AssemblyUnloadedEventArgs Args) {
			TComponentPropertyFilter LFilter;
			foreach (TPropertyCategory Category in this.FCategories.Values) {
				int tmpLcv0 = Category.Count() - 1;
				if (tmpLcv0 >= 0) {
					do {
						if (Category[tmpLcv0] is TComponentPropertyFilter) {
							LFilter = (TComponentPropertyFilter) Category[tmpLcv0];
							// A filter is dropped if either its component class or its property
							// type was loaded from the unloaded assembly. A null class or type
							// does not count as a match.
							if (((LFilter.ComponentClass != null) && Object.Equals(TObjectHelper.ClassInfo(LFilter.ComponentClass).Assembly, Args.Assembly)) || ((LFilter.PropertyType != null) && Object.Equals(LFilter.PropertyType.Assembly, Args.Assembly))) {
								Category.Remove(LFilter);
								LFilter = null;
							}
						}
						tmpLcv0 -= 1;
					} while (tmpLcv0 != -1);
				}
			}
		}
		
		public TPropertyCategoryList() {
			// Services may not exist yet when the list is built, so subscribing is deferred to
			// OnServicesCreated in that case.
			if (ElreviaIDE.Services != null) ((IOTAAssemblyUnloadedService) ElreviaIDE.GetService(typeof(IOTAAssemblyUnloadedService))).AssemblyUnloaded += this.OnAssemblyUnloaded; else ElreviaIDE.ServicesCreated += this.OnServicesCreated;
			this.FCategories = new Hashtable();
		}
		
		/// <summary>
		/// Detaches from the unload event before freeing the table, so no later unload reaches
		/// freed categories.
		/// </summary>
		public virtual void Dispose() {
			if (!this.Disposed_) {
				((IOTAAssemblyUnloadedService) ElreviaIDE.GetService(typeof(IOTAAssemblyUnloadedService))).AssemblyUnloaded -= this.OnAssemblyUnloaded;
				TObjectHelper.Free(this.FCategories);
				this.Disposed_ = true;
			}
		}
		
		/// <summary>
		/// The Hashtable indexer returns null for a missing key, and its default comparer is
		/// case-sensitive, so "Layout" and "layout" become separate categories. A new category is
		/// created only when an interop environment exists; otherwise the result is null and
		/// nothing is cached.
		/// </summary>
		public TPropertyCategory FindCategory([System.Runtime.InteropServices.In] string ACategoryName) {
			TPropertyCategory result = default;
			result = (TPropertyCategory) this.FCategories[ACategoryName];
			if (result == null) {
				IInteropDesignEnvironment LEnv = Unit.InteropEnvironment();
				if (LEnv != null) {
					result = new TPropertyCategory(ACategoryName);
					this.FCategories.Add(ACategoryName, result);
					// The category is registered with an empty property name and passes itself as
					// the filter that the environment calls for each property.
					LEnv.RegisterPropertyInCategory(ACategoryName, new string((char) 0, 0), result);
				}
			}
			return result;
		}
		
		public int Count() {
			int result = default;
			result = this.FCategories.Count;
			return result;
		}
		
		public void Free() {
			TObjectHelper.Free(this);
		}
		
		[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.TClass))]
		public Elrevia.Delphi.ClassReference ClassType() {
			return TObjectHelper.ClassType(this);
		}
		
		public static string ClassName(Elrevia.Delphi.ClassReference Self) {
			return TObjectHelper.ClassName(Self);
		}
		
		public static bool ClassNameIs(Elrevia.Delphi.ClassReference Self, [System.Runtime.InteropServices.In] string Name) {
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.TClass))]
		public static Elrevia.Delphi.ClassReference ClassParent(Elrevia.Delphi.ClassReference Self) {
			return TObjectHelper.ClassParent(Self);
		}
		
		public static Type ClassInfo(Elrevia.Delphi.ClassReference Self) {
			return TObjectHelper.ClassInfo(Self);
		}
		
		public static bool InheritsFrom(Elrevia.Delphi.ClassReference Self, Elrevia.Delphi.ClassReference AClass) {
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		public static MemberInfo MethodAddress(Elrevia.Delphi.ClassReference Self, [System.Runtime.InteropServices.In] string AName) {
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		public static string MethodName(Elrevia.Delphi.ClassReference Self, MemberInfo ACode) {
			return TObjectHelper.MethodName(Self, ACode);
		}
		
		public object FieldAddress([System.Runtime.InteropServices.In] string AName) {
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message) {
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		/// <summary>
		/// Maps each category name to its TPropertyCategory.
		/// </summary>
		private Hashtable FCategories;
		
		protected internal bool Disposed_;
		
		static TPropertyCategoryList() {
			RuntimeHelpers.RunClassConstructor(typeof (Unit).TypeHandle);
		}
	}
}
