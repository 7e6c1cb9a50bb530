/*
 * Holds the registered refactoring plugins with their sort keys in one lazily created instance. It
 * also maps parameter type names to the assembly and dialog type that build their dialog. Plugins
 * come back sorted by key. Dialogs are built by reflection for the nearest registered type up the
 * parameters' class chain.
 */
using System;
using System.Collections;
using System.Reflection;
using com.elrevia.refactoring.api;
using com.elrevia.refactoring.service;
using com.elrevia.refactoring.service.ui ;
using Elrevia.Together.Refactoring.Platform.Diagnostic;

namespace Elrevia.Together.Refactoring.Platform
{
	public class PluginRegistrator
	{
		private class DialogInfo
		{
			private string dialogTypeName;
			private Assembly assembly;
			public DialogInfo(Assembly Assembly, string DialogTypeName)
			{
				this.assembly = Assembly;
				this.dialogTypeName = DialogTypeName;
			}

			public Assembly Assembly
			{
				get{return this.assembly;}
			}
			public string DialogTypeName
			{
				get{return this.dialogTypeName;}
			}
		}
		static PluginRegistrator _instance;
		ArrayList refactorings = new ArrayList();
		IDictionary refactoringOrder = new Hashtable();
		IDictionary mappingParamRefactoringDialog = new Hashtable();
		private PluginRegistrator()
		{
		}
		//singleton
		public static PluginRegistrator getInstance()
		{
			return _instance==null?_instance=new PluginRegistrator():_instance;
		}
		/// <summary>
		/// The same plugin registered twice is listed twice, and both entries take the newer key.
		/// </summary>
		public void Register(IRefactoring plugin,string order)
		{
			refactorings.Add(plugin);
			refactoringOrder[plugin] = order;
		}
		public void Register(Type refactoringParametersType, Assembly assembly, Type dialogType)
		{
			// Keyed by full type name, so registering the same parameter type again replaces the
			// earlier dialog.
			mappingParamRefactoringDialog[refactoringParametersType.FullName] = new DialogInfo(assembly,dialogType.FullName);
		}
		public RefactoringDialog createRefactoringDialog(RefactoringParameters parameters)
		{
			// Walks from the concrete type up to object, so a registration for a subclass wins
			// over one for its base. A failed creation is logged and the walk goes on upward.
			for (Type type = parameters.GetType(); type!=null; type=type.BaseType )
			{
				DialogInfo dlgInfo = (DialogInfo)mappingParamRefactoringDialog[type.FullName];
				if (dlgInfo!=null)
				{
					try
					{
						return (RefactoringDialog)dlgInfo.Assembly.CreateInstance(dlgInfo.DialogTypeName);
					}
					catch(Exception e)
					{
						Logger.getLogger().severe(new JavaThrowable(e));
					}
				}
			}				
			return null;
		}

		public IRefactoring[] getRegisteredPlugins()
		{
			IRefactoring[] registered =(IRefactoring[]) refactorings.ToArray(typeof(IRefactoring));
			string[] order = new string[registered.Length];
			for(int i=0;i<registered.Length;i++)
				order[i] = (string)refactoringOrder[registered[i]];
			// Sorts keys and plugins together by the default string comparison, so "10" comes
			// before "2".
			Array.Sort(order,registered,0,order.Length);
			return registered;
		}
	}
}
