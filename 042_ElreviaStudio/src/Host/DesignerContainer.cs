using System;
using Elrevia.ITE;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Collections;

namespace Elrevia.Studio.Host
{
	// DesignerContainer creates a Designer/Site when Add is called.
	public class DesignerContainer : IDisposable
	{
		/// <summary>
		/// Both branches build the same case-insensitive table, so names differ only by case are
		/// always treated as equal.
		/// </summary>
		public DesignerContainer(IDesignerHost designerHost, bool caseSensative) 
		{
			m_designerHost = designerHost;

			if (caseSensative)			
				m_sitesList = CreateCaseInsensitiveHashtable();
			else
				m_sitesList = CreateCaseInsensitiveHashtable();

			m_designersList = new Hashtable();
			m_loadingDesigner = false;
			m_reloadingDesigner = false;
		}

		public void Dispose()
		{
			m_designerHost = null;
			m_sitesList = null;
			m_designersList = null;

			if(m_dcomps != null) 
			{
				m_dcomps.Dispose();
				m_dcomps = null;
			}
		}

		// implement Container methods.
		//
		public ComponentCollection Components {
			get {
				// Built lazily; Add and Remove update it only once it exists.
				if (m_dcomps == null) 
				{
					m_dcomps = new DesignerComponentCollection(m_designerHost, m_sitesList);
				}
				return m_dcomps;
			}
		}

		string CreateName(Type type)
		{
			INameCreationService nameSvc = (INameCreationService)m_designerHost.GetService(typeof(INameCreationService));
			return nameSvc.CreateName(m_designerHost.Container, type);
		}

		/// <summary>
		/// A site prepared by PrepareNewComponentSite supplies the name; otherwise the name
		/// creation service must be registered or this throws.
		/// </summary>
		public void Add(IComponent component)
		{
			string componentName;

			if (m_site != null)
				componentName = ((ISite)m_site).Name;
			else
				componentName = CreateName(component.GetType());

			Add(component, componentName);
		}

		// internal use only
		//
		private IExtenderProviderService ExtenderProviderService 
		{
			get 
			{
				IExtenderProviderService theService = (IExtenderProviderService)m_designerHost.GetService(typeof(IExtenderProviderService));
				return theService;
			}
		}
		/// <summary>
		/// The prepared site is consumed by the next Add, which clears it before siting the
		/// component.
		/// </summary>
		public void PrepareNewComponentSite(string name)
		{
			m_site = new ElreviaDesignSite(m_designerHost, name);
		}

		public void ReleaseNewComponentSite()
		{
			m_site = null;
		}

		public void Add(IComponent component, string name)
		{
			if (component == null) 
				return;

			// Blocks adding another instance whose type name matches the root class name, ignoring
			// case.
			if (m_rootComponent != null && String.Compare(component.GetType().FullName, m_rootComponentClassName, true) == 0) 
				//don't let them add the form to itself.
				throw new Exception(String.Format(GlobalResources.GetString("strCantAddComponentToItself"), component.GetType().FullName));

			ISite oldSite = component.Site;
			// A component already sited in this container is only renamed, and only when a
			// different name is given; no add events fire.
			if (oldSite != null && oldSite.Container == m_designerHost.Container) 
			{
				if (name != null && !name.Equals(oldSite.Name)) 
				{
					CheckName(name);
					oldSite.Name = name;
				}
				return;
			}

			// Remember the site locally, because this.oldSite could be affected by Remove.
			IElreviaSite localOldSite = m_site;   
			// Clear out the "pre-allocated" design site since Add may trigger new components to be added
			// while we install the site (ie., sub-components like menus, for example.
			//
			m_site = null;   
			// A null name falls back to the prepared site's name, so an unnamed Add still gets
			// checked.
			if (localOldSite != null && name == null)
				name = ((ISite)localOldSite).Name;

			if (name != null)
				CheckName(name);

			IElreviaComponentChangeService cs = (IElreviaComponentChangeService)m_designerHost.GetService(typeof(IElreviaComponentChangeService));

			// Adding is raised before the component leaves any old container, so listeners see it
			// still in its previous site.
			cs.FireComponentAdding(component);
			if (oldSite != null)
				oldSite.Container.Remove(component);

			// Create the site if none was prepared
			//
			if (localOldSite == null)
				localOldSite = new ElreviaDesignSite(m_designerHost, name);
	
			// The site is filled in before being stored under its name, and before component.Site
			// is set.
			localOldSite.SetComponent(component);
	
			if (component is IExtenderProvider && !TypeDescriptor.GetAttributes(component).Contains(InheritanceAttribute.InheritedReadOnly))		
				ExtenderProviderService.AddExtenderProvider((IExtenderProvider)component);

			// Keyed by the site's name; CheckName already rejected a duplicate, so no entry is
			// overwritten.
			m_sitesList[((ISite)localOldSite).Name] = localOldSite;
			
			component.Site = (ISite)localOldSite;

			// DesignerContainer's collection data structures not updated by
			// ComponentCollection.Add(), so we do that here.
			//
			if (m_dcomps != null)
				m_dcomps.Add((ISite)localOldSite);

			// If the designer fails, the component is taken out again unless designers are
			// loading, and the error is always rethrown.
			try {
				// Create designer 
				//
				AddComponent(component);
				cs.FireComponentAdded(component);
			}
			catch (Exception) {

				if (!m_loadingDesigner)
					Remove(component);
				throw;
			}
		}

		public void Remove(IComponent component)
		{
			if (component == null)
				return;

			ISite site = component.Site;

			// Only components whose site is in this container's table are removed; anything else
			// is ignored silently.
			if (!m_sitesList.ContainsValue(site))
				return;

			if (site == null || site.Container != m_designerHost.Container)
				return;

			if (!(site is ElreviaDesignSite))
				return;

			// Fire component removing. Hold on to the site since we are
			// going to need it later.
			//
			IElreviaComponentChangeService cs = (IElreviaComponentChangeService)m_designerHost.GetService(typeof(IElreviaComponentChangeService));

			cs.FireComponentRemoving(component);

			// Remove the extender provider, if one exists.
			//
			if (site.Component == m_rootComponent) 
			{
				m_rootComponent = null;
			}
			else if (component is IExtenderProvider) 
				ExtenderProviderService.RemoveExtenderProvider((IExtenderProvider)component);

			IDesigner theDesigner = (IDesigner)m_designersList[component];
			// During Unload the designers were already disposed in bulk, so disposing again is
			// skipped.
			if (theDesigner != null && !m_unloading)
				theDesigner.Dispose();

			// Remove designer and site collection entries
			//
			m_designersList.Remove(component);
			m_sitesList.Remove(site.Name);

			if (m_dcomps != null)
				m_dcomps.Remove(site);

			// Removed is raised after all tables are cleared, so listeners see the component
			// already gone.
			try {
				cs.FireComponentRemoved(component);
			}
			catch(Exception) //sometimes designers will throw when event is fired for a component it owns
			{				 //so catch and ignore, since we've already got rid of designer
			}

			// set the site to null
			component.Site = null;
		}

		public bool LoadingDesigner 
		{
			get 
			{
				return m_loadingDesigner;
			}
			set 
			{
				m_loadingDesigner = value;
			}
		}

		public bool ReloadingDesigner 
		{
			get 
			{
				return m_reloadingDesigner;
			}
			set 
			{
				m_reloadingDesigner = value;
			}
		}

		public IComponent RootComponent 
		{
			get 
			{
				return m_rootComponent;
			}
		}

		public string RootComponentClassName 
		{
			get 
			{
				return m_rootComponentClassName;
			}
			set 
			{
				m_rootComponentClassName = value;
			}
		}

		public Hashtable DesignerTable 
		{
			get 
			{
				return m_designersList;
			}
		}

		public Hashtable Sites 
		{
			get 
			{
				return m_sitesList;
			}
		}

		/// <summary>
		/// Order matters: other designers, then other components, then the root designer, then the
		/// root component.
		/// </summary>
		public void Unload()
		{
			// Unload the designers and their components.

			IDesigner rootDesigner = m_rootDesigner;
			IComponent rootComponent = m_rootComponent;

			m_rootDesigner = null;
			m_rootComponent = null;
			m_rootComponentClassName = null;

			// We can't iterate over the hashtable collections, since Dispose() and
			// Designer.Dispose() might cause removal of components or disposal. Instead,
			// we must copy the table entry collection.
			//

			ElreviaDesignSite[] sites = new ElreviaDesignSite[m_sitesList.Values.Count];
			// Copies the values first because disposing and Remove both change the tables while we
			// loop.
			m_sitesList.Values.CopyTo(sites, 0);

			IDesigner[] designers = new IDesigner[m_designersList.Values.Count];
			m_designersList.Values.CopyTo(designers, 0);

			// Setting LoadingDesigner also makes CheckName skip the name service and Add skip its
			// cleanup on failure.
			m_loadingDesigner = true;
			m_unloading = true;

			// The whole unload runs in one transaction that is committed in finally, even if a
			// step throws.
			DesignerTransaction transaction = m_designerHost.CreateTransaction(
				GlobalResources.GetString("strUnloadingDesigner"));

			// Dispose the designers. We cannot change the Site without
			// disposing the component, so this will not result in random
			// orphans.
			//
			try 
			{
				for (int i = 0; i < designers.Length; ++i) 
				{
					// We defer disposing of the root designer to last.
					//
					if (designers[i] != rootDesigner) 
					{
						try 
						{
							designers[i].Dispose();
						}
						catch{}
					}
				}

				for (int i = 0; i < sites.Length; ++i) 
				{
					ISite site = sites[i];
					IComponent c = site.Component;
					if (c != null && c != rootComponent) 
					{
						try 
						{
							c.Dispose();
						}
						catch(Exception) {}

						// It is possible first chance exceptions will occur because
						// a dependent designer will try to get the designer. Because
						// the site is also removed we cannot implicitly dispose the
						// designer when we dispose the component. Go the extra step
						// and now call Remove.
						if (c.Site != null) 
							Remove(c);
					}
				}

				if (rootDesigner != null) 
				{
					// We don't remove the root designer first, because if this happens to
					// be the designer our host is hanging off of it could cause our service
					// hash table to be cleared out from under us while we're still using it.
					// That being the case, we must wait till now to unhook it.
					//
					try 
					{
						rootDesigner.Dispose();
					}
					catch (Exception){}
				}

				if (rootComponent != null) 
				{
					try 
					{
						rootComponent.Dispose();
					}
					catch (Exception){}

					// It is possible first chance exceptions will occur because
					// a dependent designer will try to get the designer. Because
					// the site is also removed we cannot implicitly dispose the
					// designer when we dispose the component. Go the extra step
					// and now call Remove.
					if (rootComponent.Site != null) 
					{
						try 
						{
							Remove(rootComponent);
						}
						catch{}
					}
				}

				// Cleared at the end to drop any site or designer that Remove left behind.
				m_sitesList.Clear();
				if (m_dcomps != null)
					m_dcomps.Clear();
     
				// Drop any orphaned designers.
				m_designersList.Clear();
			}
			finally 
			{
				m_loadingDesigner = false;
				m_unloading = false;
				transaction.Commit();
			}
		}

		public bool IgnoreNameValidation 
		{
			get { return m_ignoreNameValidation; }
			set { m_ignoreNameValidation = value; }
		}

		/// <summary>
		/// Empty or taken names always throw; the name service is consulted only when not loading
		/// and validation is not turned off.
		/// </summary>
		public void CheckName(string name)
		{
			if (name == null || name.Length == 0) 
			{
				throw new Exception(GlobalResources.GetString("strComponentsNeedName"));
			}
			else if (Components[name] != null) 
			{
				throw new Exception(String.Format(GlobalResources.GetString("strCompNameExists"), name));
			}
			else if (!LoadingDesigner && !m_ignoreNameValidation) 
			{
				// The service is fetched once and cached; if the host has none, validation is
				// skipped.
				if (m_nameSvc == null) 
					m_nameSvc = (INameCreationService)m_designerHost.GetService(typeof(INameCreationService));

				if (m_nameSvc != null) 
					m_nameSvc.ValidateName(name);
			}
		}

		private static Hashtable CreateCaseInsensitiveHashtable() 
		{
			Hashtable t = new Hashtable(new CaseInsensitiveHashCodeProvider(System.Globalization.CultureInfo.InvariantCulture), new CaseInsensitiveComparer(System.Globalization.CultureInfo.InvariantCulture));
			return t;
		}

		/// <summary>
		/// The first component added becomes root and must get an IRootDesigner; later ones take a
		/// plain designer, which may be null.
		/// </summary>
		private void AddComponent(IComponent component)
		{
			IDesigner d = null;

			if (m_rootComponent == null) 
			{
				m_rootComponent = component;
				m_rootDesigner = (IRootDesigner)TypeDescriptor.CreateDesigner(component, typeof(IRootDesigner));

				if (m_rootDesigner == null) 
				{
					// Cleared so a failed root does not block the next component from becoming
					// root.
					m_rootComponent = null;
					throw new Exception(String.Format(GlobalResources.GetString("strNoTopLevelDesigner"), component.GetType().FullName));
				}

				// Check view technology. We currently only support Presentational
				// and don't handle things like custom tools.
				ViewTechnology[] viewTechnologies = m_rootDesigner.SupportedTechnologies;
				bool presentational = false;

				// Passthrough and WindowsForms both count as supported; any other technology alone
				// makes the root rejected.
				foreach (ViewTechnology viewTech in viewTechnologies) 
				{
					if (viewTech == ViewTechnology.Passthrough) 
					{
						presentational = true;
						break;
					}
					else if (viewTech == ViewTechnology.WindowsForms) 
					{
						presentational = true;
						break;
					}
				}

				if (!presentational) 
					throw new Exception(String.Format(GlobalResources.GetString("strDesignerNotSupported"), component.GetType().FullName));

				d = m_rootDesigner;

				// Defaults to the root's site name, used later to refuse adding the root type to
				// itself.
				if (m_rootComponentClassName == null)
					m_rootComponentClassName = component.Site.Name;
			}
			else 
			{
				d = TypeDescriptor.CreateDesigner(component, typeof(IDesigner));
			}

			if (d != null) 
			{
				// Stored before Initialize because Initialize fires add and change events that may
				// look it up; removed again if it throws.
				m_designersList[component] = d;
				try
				{
					// IDesigner.Initialize will cause add and change events to
					// be fired.
					//
					d.Initialize(component);
				}
				catch{ m_designersList.Remove(component); if (d == m_rootDesigner) m_rootDesigner = null; throw;}

				// Add the designer as an extender provider
				//
				if (d is IExtenderProvider && !TypeDescriptor.GetAttributes(d).Contains(InheritanceAttribute.InheritedReadOnly))
					ExtenderProviderService.AddExtenderProvider((IExtenderProvider)d);
				
				// Only the root designer is handed to the document window; this cast assumes the
				// host is a ElreviaDesignerHost.
				if (d == m_rootDesigner) 
				{
					ElreviaDesignerHost host = (ElreviaDesignerHost)m_designerHost;
					IElreviaDocumentWindow document = host.DocumentWindow;
					if (document != null) document.SetDesigner(m_rootDesigner);
				}
			}
		}

		private INameCreationService m_nameSvc;
		private IDesignerHost m_designerHost;	// the designer host
		private Hashtable m_designersList;			// list of designers created during load.
		private Hashtable m_sitesList;				// list of sites created during load.
		private IRootDesigner m_rootDesigner;	// our designer list root.
		private IComponent m_rootComponent;		// our root component.
		private string m_rootComponentClassName;	// our base component.
		private IElreviaSite m_site;			// pre-allocated to allow overrides of component site
		private DesignerComponentCollection m_dcomps;	// used for the Component collection property of container.
		bool m_loadingDesigner;					// set while designers are loading or unloading
		bool m_reloadingDesigner;					// set when a serializer is processing changes from an xfm file, not .pas.
		bool m_ignoreNameValidation;				// only used when serializer is loading completion values from XFM.
		bool m_unloading;						// set while unloading; suppresses designer disposal in Remove
	}
}
