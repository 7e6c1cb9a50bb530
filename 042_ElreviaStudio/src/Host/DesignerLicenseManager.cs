/*
 * Tracks component types on a designer surface that carry LicenseProviderAttribute and writes
 * their assembly-qualified names into the project's license provider. The first Flush seeds the
 * set from names already recorded in the project, resolved through the designer host. Later
 * Flushes add newly seen licensed types and rewrite the provider's whole list only when something
 * new appeared. The hashtable maps each Type to itself, so each type is listed once.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Reflection;

using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.Host
{
	public class DesignerLicenseManager : IDisposable
	{
		IOTAProject project;
		/// <summary>
		/// Created lazily in Flush; Dispose clears it and sets it to null, and a later Flush starts
		/// a fresh empty table.
		/// </summary>
		Hashtable licenses;
		bool initialized;

		public DesignerLicenseManager(IOTAProject project)
		{
			this.initialized = false;
			this.project = project;
		}

		#region IDisposable Members

		public void Dispose()
		{
			this.project = null;
			if (licenses != null)
				licenses.Clear();

			licenses = null;
		}

		#endregion

		~DesignerLicenseManager()
		{
			Dispose();
		}

		private bool AddLicensedComponent(Type t)
		{
			// Returns true only for a licensed type not yet recorded; a repeat or unlicensed type
			// returns false.
			if (!licenses.ContainsKey(t) && IsLicensed(t))
			{
				licenses[t] = t;
				return true;
			}

			return false;
		}

		public void Flush(IDesignerHost host)
		{
			bool fFlushLicenses = false;
			
			if (licenses == null)
				licenses = new Hashtable();

			if (!initialized)
			{
				// Types seeded here do not set the flush flag, so a project whose recorded list
				// already matches the surface is not rewritten.
				InitializeFromProject(host);
				initialized = true;
			}
			
			ComponentCollection components = host.Container.Components;
			foreach (System.ComponentModel.IComponent component in components)
			{
				Type t = component.GetType();

				// The call comes before the || so it runs for every component, even after the flag
				// is already true.
				fFlushLicenses = AddLicensedComponent(t) || fFlushLicenses;
			}

			if (fFlushLicenses)
			{
				GenerateLicenseFile(host);
			}
		}

		private void GenerateLicenseFile(IDesignerHost host)
		{
			if (this.project == null || licenses == null || licenses.Count <= 0)
				return;
			IOTADotNetProject dotNetProj =  
				(IOTADotNetProject)((IOTAServiceProvider)project).GetService(typeof(IOTADotNetProject));

			IOTAProjectLicenseProvider licProvider = dotNetProj.LicenseProvider;
			// The provider is cleared and refilled from the full set. With 2 seeded types and 1
			// new one, all 3 names are written.
			licProvider.Clear();

			foreach (System.Collections.DictionaryEntry license in licenses)
			{
				Type licType = (Type)license.Value;
				licProvider.AddLicensedControl(licType.AssemblyQualifiedName);
			}
		}

		private void InitializeFromProject(IDesignerHost host)
		{
			if (this.project == null)
				return;
			IOTADotNetProject dotNetProj =  
				(IOTADotNetProject)((IOTAServiceProvider)project).GetService(typeof(IOTADotNetProject));

			IOTAProjectLicenseProvider licProvider = dotNetProj.LicenseProvider;
			if (licProvider != null)
			{
				for (int i = 0;i < licProvider.LicensedControlCount;i++)
				{
					string licControlName = licProvider[i];
					// Names the host cannot resolve are not added to the set, so they drop out of
					// the provider when the list is next rewritten.
					Type t = host.GetType(licControlName);
					if (t != null)
					{
						AddLicensedComponent(t);
					}
				}
			}
		}

		private bool IsLicensed(Type t)
		{
			if (t != null)
			{
				// Passing true means an attribute declared on a base class also counts.
				object[] attrs = t.GetCustomAttributes(typeof(LicenseProviderAttribute), true);
				return attrs != null && attrs.Length > 0;
			}
				
			return false;
		}
	}
}
