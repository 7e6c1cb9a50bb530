/*
 * Keeps a table of property categories for the form designer, keyed by name, and keeps it in step
 * with assemblies the IDE unloads. FindCategory creates a PropertyNameFilter the first time a name
 * is asked for and registers it with the interop design environment. Later calls return that same
 * filter. The constructor hooks the IDE's assembly-unloaded notification, either at once or, when
 * the IDE services do not exist yet, once they are created. When an assembly unloads, matchers
 * that refer to its types are pruned from every category, and Dispose unhooks the notification and
 * frees the table.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Reflection;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Vcl;
using Elrevia.Vcl.Design.Interop;
using Elrevia.Vcl.Design;
using Elrevia.Vcl.Design.VCLDesignerInvoker;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Units;
using Elrevia.Vcl.Design.Units;
using Elrevia.Studio.Interop;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Design.TypInfo;
using System.Windows.Forms;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Design.DesignMenus;
using Elrevia.Vcl.Design.DesignIntf;

namespace Elrevia.Vcl.Design
{
	internal partial class CategoryRegistry : System.IDisposable
		{
		/// <summary>
		/// Maps each category name to its PropertyNameFilter; entries are added only by
		/// FindCategory, and the unload handler reads and prunes them.
		/// </summary>
		private System.Collections.Hashtable Categories;
		/// <summary>
		/// Set by the first Dispose so that later calls skip the unhook and the free.
		/// </summary>
		protected internal bool Disposed_;
		protected void OnServicesCreated(System.Object Sender, System.EventArgs Args) {
			IOTAAssemblyUnloadedService AssemblyUnloadedService;
			// Unsubscribes before doing anything else, so this deferred hookup runs once even if
			// the creation event is raised again.
			ElreviaIDE.ServicesCreated -= new System.EventHandler(OnServicesCreated);
			AssemblyUnloadedService = ((IOTAAssemblyUnloadedService)(ElreviaIDE.GetService(typeof(IOTAAssemblyUnloadedService))));
			AssemblyUnloadedService.AssemblyUnloaded += new Elrevia.Studio.ToolsAPI.AssemblyUnloadedEventHandler(OnAssemblyUnloaded);
		}

		/// <summary>
		/// Walks each category from its last entry down to index 0, so removing an entry never
		/// shifts one that has not been visited yet. A PropertyMatcher is removed when its
		/// component class or its property type comes from the unloaded assembly. Because
		/// &amp;&amp; binds tighter than ||, either match is enough. Entries of other kinds are
		/// left in place.
		/// </summary>
		protected void OnAssemblyUnloaded(System.Object Sender, AssemblyUnloadedEventArgs Args)
		{
			try
			{
				System.Collections.IDictionaryEnumerator Enumerator = Categories.GetEnumerator();
				while (Enumerator.MoveNext())
				{
					PropertyNameFilter Category = (PropertyNameFilter)Enumerator.Value;
					int i = Category.Count() - 1;
					// Skips empty categories: with Count 0, i starts at -1, and the do-while would
					// otherwise run once with index -1.
					if (i >= 0)
					{
						do
						{
							if (Category[i] is PropertyMatcher)
							{
								PropertyMatcher PropertyDesc = (PropertyMatcher)(Category[i]);
								if (PropertyDesc.ComponentClass != null && Object.Equals(TObjectHelper.ClassInfo(PropertyDesc.ComponentClass).Assembly, Args.Assembly) || PropertyDesc.PropertyType != null && Object.Equals(PropertyDesc.PropertyType.Assembly, Args.Assembly))
								{
									Category.Remove(PropertyDesc);
									PropertyDesc = null;
								}
							}
							i--;
						}
						while (!(i == -1));
					}
				}
			}
			catch (Exception E)
			{
				// Debug.Assert is compiled only into debug builds, so the message is shown there.
				// In release builds the exception is swallowed and pruning ends at the entry that
				// threw.
				Debug.Assert(false, E.Message);
			}
		}

		/// <summary>
		/// Subscribes to assembly unloads directly when the IDE services already exist, and
		/// otherwise defers the subscription to OnServicesCreated.
		/// </summary>
		public CategoryRegistry()
			{
				IOTAAssemblyUnloadedService AssemblyUnloadedService;
				if (ElreviaIDE.Services != null)
				{
					AssemblyUnloadedService = ((IOTAAssemblyUnloadedService)(ElreviaIDE.GetService(typeof(IOTAAssemblyUnloadedService))));
					AssemblyUnloadedService.AssemblyUnloaded += new Elrevia.Studio.ToolsAPI.AssemblyUnloadedEventHandler(OnAssemblyUnloaded);
				}
				else
				{
					ElreviaIDE.ServicesCreated += new System.EventHandler(OnServicesCreated);
				}
				
				Categories = new System.Collections.Hashtable();
			}


		/// <summary>
		/// The Disposed_ guard makes a second call do nothing.
		/// </summary>
		public virtual void Dispose()
			{	
				if (!Disposed_)
				{
					IOTAAssemblyUnloadedService AssemblyUnloadedService;
					AssemblyUnloadedService = ((IOTAAssemblyUnloadedService)(ElreviaIDE.GetService(typeof(IOTAAssemblyUnloadedService))));
					AssemblyUnloadedService.AssemblyUnloaded -= new Elrevia.Studio.ToolsAPI.AssemblyUnloadedEventHandler(OnAssemblyUnloaded);
					
					TObjectHelper.Free(Categories);

					Disposed_ = true;
				}
			}


		/// <summary>
		/// Returns the cached filter for the name. On a miss it creates, stores and registers a new
		/// one, with an empty property name, only when an interop design environment is present.
		/// Without one it returns null and caches nothing, so a later call retries. Keys use string
		/// equality, so names that differ only in case give separate categories. The lookup before
		/// Add keeps Add from meeting a duplicate key.
		/// </summary>
		public PropertyNameFilter FindCategory([In] string ACategoryName)
			{
				PropertyNameFilter Result;
				IInteropDesignEnvironment DesignEnvironment;
				// Hashtable's indexer gives null for an absent key rather than throwing, which is
				// what the null test below relies on.
				Result = (PropertyNameFilter)Categories[ACategoryName];
				if (Result == null) {
					DesignEnvironment = Elrevia.Vcl.Design.Units.Interop.ToInteropDesignEnvironment(Elrevia.Vcl.Design.Units.Interop.DesignEnvironment);
					if (DesignEnvironment != null) {
						Result = new PropertyNameFilter(ACategoryName);
						Categories.Add(ACategoryName, Result);
						DesignEnvironment.RegisterPropertyInCategory(ACategoryName, "", Result);
					}
				}
				return Result;
			}


		public int Count()
			{
				int Result;
				Result = Categories.Count;
				return Result;
			}


		public void Free()
			{
				TObjectHelper.Free(this);
			}


		[return: TAliasTypeAttribute(typeof(ClassReference))]
		public ClassReference ClassType()
			{
				return TObjectHelper.ClassType(this);
			}


		[TMethodAttribute(4)]
		public static string ClassName(DesignerSessionFactory Self)
			{
				return TObjectHelper.ClassName(Self);
			}


		[TMethodAttribute(4)]
		public static bool ClassNameIs(DesignerSessionFactory Self,[In] string Name)
			{
				return TObjectHelper.ClassNameIs(Self,Name);
			}


		[TMethodAttribute(4)]
		[return: TAliasTypeAttribute(typeof(ClassReference))]
		public static ClassReference ClassParent(DesignerSessionFactory Self)
			{
				return TObjectHelper.ClassParent(Self);
			}


		[TMethodAttribute(4)]
		public static System.Type ClassInfo(DesignerSessionFactory Self)
			{
				return TObjectHelper.ClassInfo(Self);
			}


		[TMethodAttribute(4)]
		public static bool InheritsFrom(DesignerSessionFactory Self, ClassReference AClass)
			{
				return TObjectHelper.InheritsFrom(Self,AClass);
			}


		[TMethodAttribute(4)]
		public static System.Reflection.MemberInfo MethodAddress(DesignerSessionFactory Self, [In] string AName)
			{
				return TObjectHelper.MethodAddress(Self,AName);
			}


		[TMethodAttribute(4)]
		public static string MethodName(DesignerSessionFactory Self, System.Reflection.MemberInfo ACode)
			{
				return TObjectHelper.MethodName(Self,ACode);
			}


		public System.Object FieldAddress([In] string AName)
			{
				return TObjectHelper.FieldAddress(this,AName);
			}


		public void Dispatch(ref System.Object Message)
			{
				TObjectHelper.Dispatch(this,ref Message);
			}

		/// <summary>
		/// Forces the Interop unit's static constructor to run before any member of this type is
		/// used.
		/// </summary>
		static CategoryRegistry()
			{
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.Interop).TypeHandle);
			}

	}
}
