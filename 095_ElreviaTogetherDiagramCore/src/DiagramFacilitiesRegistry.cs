using System;
using Elrevia.Together.OpenAPI3.Diagram;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using System.Collections;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.DiagramBasics.NodeUpdaters;

namespace Elrevia.Together.DiagramCore
{
  /// <summary>
  /// Custom helper class - stores all registered diagram facilities.
  /// A lookup is in order element type exact match, diagram type exact match,
  /// element type * and diagram type *
  /// </summary>
  internal class DiagramFacilitiesRegistry : IDiagramFacilities
  {
    /// <summary>
    /// Keyed by diagram metaclass, with "*" as the catch-all entry. The first factory registered
    /// for a key is kept and later ones are ignored (see registerDiagramUpdater).
    /// </summary>
    private Hashtable bToServerDiagrams;      // String.diagramMC -> UpdaterFactory
    private Hashtable nodeUpdaters;           // String.elementMC -> (String.diagramMC -> UpdaterFactory)
    private Hashtable linkUpdaters;           // String.elementMC -> (String.diagramMC -> UpdaterFactory)
    private Hashtable viewmaps;               // String.elementMC -> (String.diagramMC -> IViewmap)
    private Hashtable toolFactories;          // String.diagramMC -> IToolFactory
    private Hashtable layoutFactories;        // String.diagramMC -> (String.DiagramViewType -> IDiagramLayoutFactory)
    private Hashtable configLoaders;          // String.diagramMC -> IConfigLoader
    private Hashtable inplaceEditors;         // String -> (Type -> IInplaceEditor)
    /// <summary>
    /// One updater per factory instance per diagram id. Element metaclasses that resolve to the
    /// same factory on the same diagram share one updater, and a diagram never gets another
    /// diagram's updater.
    /// </summary>
    private Hashtable factoryToUpdaterCache = new Hashtable();   // IUpdaterFactory -> (diagram id -> IUpdater)

    /// <summary>
    /// Constructor.
    /// </summary>
    internal DiagramFacilitiesRegistry()
    {
      nodeUpdaters = new Hashtable();
      linkUpdaters = new Hashtable();
      bToServerDiagrams = new Hashtable();
      viewmaps = new Hashtable();
      toolFactories = new Hashtable();
      layoutFactories = new Hashtable();
      configLoaders = new Hashtable();
      inplaceEditors = new Hashtable();
    }

    #region IDiagramFacilities interface

    /// <summary>
    /// Method of IDiagramFacilities interface.
    /// </summary>
    /// <param name="elementMetaclass">Element Metaclass.</param>
    /// <param name="diagramMetaclass">Diagram Metaclass.</param>
    /// <returns>The IViewmap instance for the supplied element
    /// and diagram metaclass.</returns>
    public IViewmap getViewmap(string elementMetaclass, string diagramMetaclass)
    {
      IViewmap vm = null;
      Hashtable ht = viewmaps[elementMetaclass] as Hashtable;
      if (ht != null)
      {
        // A null diagram metaclass is looked up directly as "*", so it only matches viewmaps
        // registered for any diagram.
        String diagMC = (diagramMetaclass == null) ? "*" : diagramMetaclass;
        vm = ht[diagMC] as IViewmap;
        // The "*" retry runs only for a named diagram metaclass; for null the "*" lookup has
        // already been done.
        if (vm == null && diagramMetaclass != null)
          vm = ht["*"] as IViewmap;
      }
      if (vm == null)
      {
        // Falls back to the parent metaclass and repeats the whole lookup there, so an exact
        // diagram match on the parent comes before nothing at all. For example, if B inherits A
        // and only A has an entry for diagram D, getViewmap(B, D) returns A's viewmap for D. The
        // recursion stops when a metaclass has no inherited metaclass.
        MetaInfo mi = Elrevia.Together.OpenAPI3.Model.Elements.ModelAccess.getInstance().getMetaInfo(elementMetaclass);
        if (mi != null && mi.InheritedMetaclass != null)
          vm = getViewmap(mi.InheritedMetaclass, diagramMetaclass);
      }
      return vm;
    }

    /// <summary>
    /// Method of <see cref="IDiagramFacilities"/> interface.
    /// Gets the configured diagram updater for the submited diagram service.
    /// </summary>
    /// <param name="diagram">A diagram service for which the diagram updater is wanted.</param>
    /// <returns>The found diagram updater or <c>null</c> if not found.</returns>
    public IDiagramUpdater getDiagramUpdater(IDiagramService diagram)
    {
      // try to get an updater factory for this metaclass
      // if there is no such updater, try to get a general updater
      string diagramMC = diagram.DiagramMetaclass;
      // The exact diagram metaclass is tried first, then the "*" factory registered for any
      // diagram.
      IUpdaterFactory factory = bToServerDiagrams[diagramMC] as IUpdaterFactory;
      if (factory == null) // General updater
        factory = bToServerDiagrams["*"] as IUpdaterFactory;
      // The diagram reference must be an Element, or the cast throws. Its unique-name id selects
      // the per-diagram cached updater, so repeated calls for one diagram return the same
      // instance.
      return getUpdaterFromFactory(factory, ((Element) diagram.DiagramReference).getUniqueName().getID()) as IDiagramUpdater;
    }

    /// <summary>
    /// Method of <see cref="IDiagramFacilities"/> interface.
    /// Gets the configured node updater for the submited diagram service.
    /// </summary>
    /// <param name="nodeMetaclass">A class meta name for which the node updater
    /// is wanted.</param>
    /// <param name="diagram">A diagram service for which the node updater is wanted.</param>
    /// <returns>The found node updater or <c>null</c> if not found.</returns>
    public INodeUpdater getNodeUpdater(string nodeMetaclass, IDiagramService diagram)
    {
      IUpdaterFactory factory = null;
      // Lookup order: exact element with exact diagram, exact element with "*", then "*" element
      // with exact diagram, then "*" element with "*".
      Hashtable updatersByDiagramType = nodeUpdaters[nodeMetaclass] as Hashtable;

      // Prepare diagram type
      string diagMetaclass = diagram.DiagramMetaclass;

      if (updatersByDiagramType != null)
      {
        factory = updatersByDiagramType[diagMetaclass] as IUpdaterFactory;
        if (factory == null) 
          factory = updatersByDiagramType["*"] as IUpdaterFactory;
      }

      // till now only exact match for element type, try to find if there is * element type  
      if (factory == null)
      {
        // Reached only when the element metaclass has no table or no match in it. The "*" element
        // table acts as the final fallback level.
        updatersByDiagramType =  nodeUpdaters["*"] as Hashtable;
        if (updatersByDiagramType != null)
        {
          factory = updatersByDiagramType[diagMetaclass] as IUpdaterFactory;
          if (factory == null) 
            factory = updatersByDiagramType["*"] as IUpdaterFactory;
        }
      }

      // A null factory gives null, and the null propagates to the caller as "not found".
      return getUpdaterFromFactory(factory, ((Element) diagram.DiagramReference).getUniqueName().getID()) as INodeUpdater;
    }

    /// <summary>
    /// Method of <see cref="IDiagramFacilities"/> interface.
    /// Gets the configured link updater for the submited diagram service.
    /// </summary>
    /// <param name="linkMetaclass">A class meta name for which the link updater
    /// is wanted.</param>
    /// <param name="diagram">A diagram service for which the link updater is wanted.</param>
    /// <returns>The found link updater or <c>null</c> if not found.</returns>
    public ILinkUpdater getLinkUpdater(string linkMetaclass, IDiagramService diagram)
    {
      IUpdaterFactory factory = null;
      // Same four-step order as getNodeUpdater, but over the link updater tables.
      Hashtable updatersByDiagramType = linkUpdaters[linkMetaclass] as Hashtable;

      // Diagram type
      string diagMetaclass = diagram.DiagramMetaclass;

      if (updatersByDiagramType != null)
      {
        factory = updatersByDiagramType[diagMetaclass] as IUpdaterFactory;
        if (factory == null)           
          factory = updatersByDiagramType["*"] as IUpdaterFactory;    
      }

      // till now only exact match for element type, try to find if there is * element type  
      if (factory == null)
      {
        updatersByDiagramType =  linkUpdaters["*"] as Hashtable;
        if (updatersByDiagramType != null)
        {
          factory = updatersByDiagramType[diagMetaclass] as IUpdaterFactory;
          if (factory == null) 
            factory = updatersByDiagramType["*"] as IUpdaterFactory;
        }
      }
      // Shares the per-factory cache with node and diagram updaters, so a factory registered for
      // both kinds hands out one updater per diagram.
      return getUpdaterFromFactory(factory, ((Element) diagram.DiagramReference).getUniqueName().getID()) as ILinkUpdater;
    }
  
    /// <summary>
    /// Method of <see cref="IDiagramFacilities"/> interface.
    /// Gets the configured tool factory for the submited diagram metaclass.
    /// </summary>
    /// <param name="diagramMetaclass">A diagram metaclass for which the tool factory
    /// is wanted.</param>
    /// <returns>The found tool factory or <c>null</c> if not found.</returns>
    public IToolFactory getToolFactory(string diagramMetaclass)
    {
      // Exact diagram metaclass first, then the "*" factory. Returns null if neither is
      // registered.
      IToolFactory f = toolFactories[diagramMetaclass] as IToolFactory;
      if (f == null)
        f = toolFactories["*"] as IToolFactory;
      return f;
    }

    /// <summary>
    /// Method of <see cref="IDiagramFacilities"/> interface.
    /// Gets the configured layout factory for the submited meta name.
    /// </summary>
    /// <param name="diagramMetaclass">A class meta name for which the layout factory
    /// is wanted.</param>
    /// <param name="diagramViewtype">Definition of diagram view (presenter) type that can be used for creation of layout
    /// strategy suitable for specific application as Web, Pocket PC etc.</param>
    /// <returns>The found layout factory or <c>null</c> if not found.</returns>
    public IDiagramLayoutFactory getLayoutFactory(String diagramMetaclass, String diagramViewtype)
    {
      IDiagramLayoutFactory f = null;
      // The outer key is the diagram metaclass and the inner key is the view type, each with a "*"
      // fallback. The specific diagram is tried before the "*" diagram table.
      Hashtable hash = layoutFactories[diagramMetaclass] as Hashtable;
      if (hash != null)
      {
        // A null, empty or all-blank view type skips the exact lookup and goes straight to the "*"
        // view type.
        if (diagramViewtype != null && diagramViewtype.Trim().Length > 0)
          f = hash[diagramViewtype] as IDiagramLayoutFactory;
        if (f == null)
          f = hash["*"] as IDiagramLayoutFactory;
      }
      if (f == null)
      {
        // Reached only when the diagram metaclass has no table or no usable entry in it.
        Hashtable ht = layoutFactories["*"] as Hashtable;
        if (ht != null)
        {
          if (diagramViewtype != null)
            f = ht[diagramViewtype] as IDiagramLayoutFactory;
          if (f == null)
            f = ht["*"] as IDiagramLayoutFactory;
        }
      }
      return f;
    }

    /// <summary>
    /// Method of <see cref="IDiagramFacilities"/> interface.
    /// Gets the configured config loader for the submited diagram metaclass.
    /// </summary>
    /// <param name="diagramMetaclass">A diagram metaclass for which the config loader
    /// is wanted.</param> 
    /// <returns>The found config loader or <c>null</c> if not found.</returns>
    public IConfigLoader getConfigLoader(string diagramMetaclass)
    {
      // Exact diagram metaclass first, then the "*" loader.
      IConfigLoader l = configLoaders[diagramMetaclass] as IConfigLoader;
      if (l == null)
        l = configLoaders["*"] as IConfigLoader;
      return l;
    }

    /// <summary>
    /// Method of IDiagramFacilities interface.
    /// </summary>
    /// <param name="type">Type string.</param>
    /// <returns>The inplace editor.</returns>
    public IInplaceEditor getInplaceEditor(string type)
    {
      // There is no "*" fallback here; an unregistered type yields null.
      IInplaceEditor e = inplaceEditors[type] as IInplaceEditor;
      return e;
    }

    #endregion IDiagramFacilities interface

    #region IDiagramFacilities extended methods

    /// <summary>
    /// Registration of diagram updaters associated with diagram metaclass.
    /// </summary>
    /// <param name="descr">Description - when metaclass is specified only diagrams of that MetaClass are associated,
    /// when metaclass is null then this updater is used for any diagram.</param>
    /// <param name="updater">updater and in associated element IDiagramService.getUpdater  method.</param>
    public void registerDiagramUpdater(DiagramFacilityDescription descr, IUpdaterFactory updater)
    {
      String diagramMC = (descr.TheMetaclass == null) ? "*" : descr.TheMetaclass;
      // The first registration for a metaclass wins. A later call with the same key is silently
      // ignored, so registration order decides which factory is used.
      if (!bToServerDiagrams.ContainsKey(diagramMC))
        bToServerDiagrams[diagramMC] = updater;
    }
   
    /// <summary>
    /// Registration of node updaters associated with diagram metaclass.
    /// </summary>
    /// <param name="descr">Description.</param>
    /// <param name="updater">updater and in associated element IDiagramService.getUpdater  method.</param>
    public void registerNodeUpdater(DiagramFacilityDescription descr, IUpdaterFactory updater)
    {
      // A null element metaclass registers under "*", the last-resort element level in
      // getNodeUpdater.
      String elementMC = (descr.TheMetaclass == null) ? "*" : descr.TheMetaclass;
      Hashtable upds = getHashtable(nodeUpdaters, elementMC);
      String[] diagramMCs = descr.DiagramMetaclasses;
      // Diagram metaclasses follow registerInHashtable rules: null means "*", and existing keys
      // are kept.
      registerInHashtable(upds, diagramMCs, updater);
    }

    /// <summary>
    /// Registration of link updaters associated with diagram metaclass.
    /// </summary>
    /// <param name="descr">Description - when metaclass is specified only diagrams of that MetaClass are associated,
    /// when metaclass is null then this updater is used for any diagram.</param>
    /// <param name="updater">updater and in associated element IDiagramService.getUpdater  method.</param>
    public void registerLinkUpdater(DiagramFacilityDescription descr, IUpdaterFactory updater)
    {
      // A null element metaclass registers under "*", the last-resort element level in
      // getLinkUpdater.
      String elementMC = (descr.TheMetaclass == null) ? "*" : descr.TheMetaclass;
      Hashtable upds = getHashtable(linkUpdaters, elementMC);
      String[] diagramMCs = descr.DiagramMetaclasses;
      registerInHashtable(upds, diagramMCs, updater);
    }

    /// <summary>
    /// Registration of viewmap associated with diagram metaclass.
    /// </summary>
    /// <param name="descr">Description - when metaclass is specified only diagrams of that MetaClass are associated,
    /// when metaclass is null then this viewmap is used for any diagram.</param>
    /// <param name="viewmap">IViewmap instance.</param>
    public void registerViewmap(DiagramFacilityDescription descr, IViewmap viewmap)
    {
      // Viewmaps without an element metaclass are not stored. getViewmap instead falls back
      // through inherited metaclasses, not through a "*" element entry.
      if (descr.TheMetaclass == null)
        return;

      Hashtable hash = getHashtable(viewmaps, descr.TheMetaclass);
      String[] diagramMCs = descr.DiagramMetaclasses;
      registerInHashtable(hash, diagramMCs, viewmap);
    }

    /// <summary>
    /// Registration of diagram config loader associated with diagram metaclass.
    /// </summary>
    /// <param name="descr">Description - when metaclass is specified only diagrams of that MetaClass are associated,
    /// when metaclass is null then this loader is used for any diagram.</param>
    /// <param name="loader">IConfigLoader instance.</param>
    public void registerConfigLoader(DiagramFacilityDescription descr, IConfigLoader loader)
    {
      // A null list registers the loader for any diagram. An empty array registers nothing.
      String[] diagramMCs = descr.DiagramMetaclasses;
      if (diagramMCs == null)
      {
        // The ContainsKey guard keeps Add from throwing on a duplicate and keeps the first loader.
        if (!configLoaders.ContainsKey("*"))
          configLoaders.Add("*", loader);
        return;
      }
      String diagramMC;
      for (int f = 0; f < diagramMCs.Length; f++)
      {
        // A null entry inside the list also means "*".
        diagramMC = (diagramMCs[f] == null) ? "*" : diagramMCs[f];
        if (!configLoaders.ContainsKey(diagramMC))
          configLoaders.Add(diagramMC, loader);
      }    
    }

    /// <summary>
    /// Registration of diagram tool factory associated with diagram metaclass.
    /// </summary>
    /// <param name="descr">Description - when metaclass is specified only diagrams of that MetaClass are associated,
    /// when metaclass is null then this tool factory is used for any diagram.</param>
    /// <param name="toolFactory">IToolFactory instance.</param>
    public void registerToolFactory(DiagramFacilityDescription descr, IToolFactory toolFactory)
    {
      // A null list registers the factory for any diagram. An empty array registers nothing.
      String[] diagramMCs = descr.DiagramMetaclasses;
      if (diagramMCs == null)
      {
        if (!toolFactories.ContainsKey("*"))
          toolFactories.Add("*", toolFactory);
        return;
      }
      String diagramMC;
      for (int f = 0; f < diagramMCs.Length; f++)
      {
        // A null entry means "*"; an already registered key keeps its first factory.
        diagramMC = (diagramMCs[f] == null) ? "*" : diagramMCs[f];
        if (!toolFactories.ContainsKey(diagramMC))
          toolFactories.Add(diagramMC, toolFactory);
      }  
    }

    /// <summary>
    /// Registration of diagram layout associated with diagram metaclass.
    /// </summary>
    /// <param name="descr">Description - when metaclass is specified only for diagrams of that MetaClass and specified view type are associated,
    /// when metaclass is null then this layout factory is used for any diagram of specified type. If DiagramViewType are null then this factory 
    /// will be used for any view type.</param>
    /// <param name="layoutFactory">IDiagramLayoutFactory instance.</param>
    public void registerLayoutFactory(DiagramFacilityDescription descr, IDiagramLayoutFactory layoutFactory)
    {
      // The outer key is the diagram metaclass, taken from TheMetaclass. The inner keys are the
      // view types, and a null list means "*".
      String elementMC = (descr.TheMetaclass == null) ? "*" : descr.TheMetaclass;
      Hashtable hash = getHashtable(layoutFactories, elementMC);
      String[] diagramViewTypes = descr.DiagramViewTypes;
      registerInHashtable(hash, diagramViewTypes, layoutFactory);
    }

    /// <summary>
    /// Registers an inplace editor for the specified type.
    /// </summary>
    /// <param name="type">Type string.</param>
    /// <param name="editor">The editor.</param>
    public void registerInplaceEditor(String type, IInplaceEditor editor)
    {
      // Unlike the other registrations, the last editor registered for a type replaces any earlier
      // one.
      inplaceEditors[type] = editor;
    }

    #endregion IDiagramFacilities extended methods

    #region Private methods

    /// <summary>
    /// Shared insert rule for the nested tables: names become keys, null stands for "*", and the
    /// first item registered under a key wins.
    /// </summary>
    private void registerInHashtable(Hashtable hashtable, string[] itemNames, object item)
    {
      // A null name list means "*". An empty array adds nothing, so the item is unreachable
      // through this table.
      if (itemNames == null)
      {
        if (!hashtable.ContainsKey("*"))
        {
          hashtable.Add("*", item);
          return;
        }
      }
      else
      {
        string updName;
        for (int f = 0; f < itemNames.Length; f++)
        {
          // A null entry inside the list maps to "*" as well.
          updName = (itemNames[f] == null) ? "*" : itemNames[f];
          if (!hashtable.ContainsKey(updName))
            hashtable.Add(updName, item);
        }
      }
    }

    /// <summary>
    /// Returns the inner table for the key, creating and storing an empty one on first use. Lookup
    /// methods read with the indexer instead, so they never create tables.
    /// </summary>
    private Hashtable getHashtable(Hashtable mainHashtable, object key)
    {
      Hashtable hash = mainHashtable[key] as Hashtable;
      if (hash == null)
      {
        hash = new Hashtable();
        mainHashtable.Add(key, hash);
      }
      return hash;
    }

    /// <summary>
    /// Gets the updater from for the specified factory for single diagram.
    /// </summary>
    /// <param name="factory">The factory.</param>
    /// <param name="diagramId">Id of diagram that uses this updater.</param>
    /// <returns>The updater.</returns>
    private IElementUpdater getUpdaterFromFactory(IUpdaterFactory factory, int diagramId)
    {
      // No factory means nothing was registered at any fallback level.
      if (factory == null)
        return null;

      // The factory instance itself is the cache key, so two equal-looking factory objects get
      // separate caches.
      Hashtable te = getHashtable(factoryToUpdaterCache, factory);
      IElementUpdater updater = te[diagramId] as IElementUpdater;
      if (updater == null)
      {
        // Created lazily, once per factory and diagram id. Later calls return the stored instance.
        updater = factory.createUpdater();
        te.Add(diagramId, updater);
      }
      return updater;
    }

    #endregion Private methods
  }
}
