using System;
using System.Collections;

using Elrevia.Together.OpenAPI3.ModuleManager.ExtensionProvider;

namespace Elrevia.Together.OpenAPI3.ModuleManager.Basics
{
	/// <summary>
	/// IDiagramExtensionProvider implementation provides utility methods
	/// that allow the user to add new IRegistryItemDescriptors to this provider.
	/// </summary>
	/// <example>
	/// <code>
	/// public class MyDiagramExtensionProvider : DiagramExtensionProvider
	/// {
	///		public MyDiagramExtensionProvider() 
	/// 	: base(typeof(MyDiagramExtensionProvider).Module.Name)
	///		{
	///		}
	///	}
	/// </code>
	/// </example>
	public class DiagramExtensionProvider : ExtensionProvider, IDiagramExtensionProvider
	{
		#region private member variables

		/// <summary>
		/// List of viewmaps:<br/>
		/// maps diagram to the class of its items (<i>kind of export</i>)
		/// </summary>
		private IList viewmaps = new ArrayList();

		/// <summary>
		/// List of satellite viewmaps:<br/>
		/// maps diagram to the class of its items (<i>kind of export</i>) - for satellite window only
		/// </summary>
		private IList satelliteViewmaps = new ArrayList();

		/// <summary>
		/// List of decorators
		/// </summary>
		private IList decorators = new ArrayList();

		/// <summary>
		/// List of inplace editors
		/// </summary>
		private IList inplaceEditors = new ArrayList();

		/// <summary>
		/// List of tool factories
		/// </summary>
		private IList toolFactories = new ArrayList();

		/// <summary>
		/// List of layout factories
		/// </summary>
		private IList layoutFactories = new ArrayList();

		/// <summary>
		/// List of configurable option setters
		/// </summary>
		private IList configOptionSetters = new ArrayList();

		/// <summary>
		/// List of configurable option handlers
		/// </summary>
		private IList configOptionHandlers = new ArrayList();

		/// <summary>
		/// List of diagram handlers
		/// </summary>
		private IList diagramHandlers = new ArrayList();

		/// <summary>
		/// List of diagram view handlers
		/// </summary>
		private IList diagramViewHandlers = new ArrayList();

		/// <summary>
		/// List of post diagram updaters
		/// </summary>
		private IList postDiagramUpdaters = new ArrayList();

		/// <summary>
		/// List of diagram element filters
		/// </summary>
		private IList filters = new ArrayList();

		#endregion

		#region constructors

		/// <summary>
		/// Called by a subclass to initialize this diagram
		/// extension provider object with the given name.<br/>
		/// The Type property will return "Module.ExtType.Diagram".
		/// </summary>
		/// <param name="groupName">the extension group</param>
		/// <tocexclude/>
		public DiagramExtensionProvider(string groupName) 
			: base("Module.ExtType.Diagram", groupName)
		{
		}
		
		#endregion

		#region IDiagramExtensionProvider implementation

		/// <summary>
		/// Gets an array of registry item descriptors
		/// for the viewmaps defined for this diagram extension provider.
		/// May return null.
		/// </summary>
		/// <returns>an array with the registry item descriptors
		/// of the viewmaps</returns>
		public IRegistryItemDescriptor [] Viewmaps 
		{
			// Every descriptor getter in this class copies into a new array, so the result is
			// never null and is empty when nothing was registered. Callers may change the array
			// freely.
			get 
			{
				// The size comes from the current count, so items added later show up only on the
				// next read.
				IRegistryItemDescriptor [] result = 
					new IRegistryItemDescriptor [viewmaps.Count];
				viewmaps.CopyTo(result, 0);
				return result;
			}
		}

		/// <summary>
		/// Gets an array of registry item descriptors
		/// for the satellite viewmaps defined for this diagram 
		/// extension provider.
		/// May return null.
		/// </summary>
		/// <returns>an array with the registry item descriptors
		/// of the satellite viewmaps</returns>
		public IRegistryItemDescriptor [] SatelliteViewmaps
		{
			// This is a separate list from Viewmaps. Adding to one never affects the other.
			get 
			{
				IRegistryItemDescriptor [] result = 
					new IRegistryItemDescriptor [satelliteViewmaps.Count];
				satelliteViewmaps.CopyTo(result, 0);
				return result;
			}
		}

		/// <summary>
		/// Gets an array of registry item descriptors
		/// for the decorators defined for this diagram entity
		/// extension provider.
		/// May return null.
		/// </summary>
		/// <returns>an array with the registry item descriptors
		/// of the diagram entity decorators</returns>
		public IRegistryItemDescriptor [] Decorators
		{
			// This returns a fresh copy of the decorator descriptors, empty when none were added.
			get 
			{
				IRegistryItemDescriptor [] result = 
					new IRegistryItemDescriptor [decorators.Count];
				decorators.CopyTo(result, 0);
				return result;
			}
		}

		/// <summary>
		/// Gets an array of registry item descriptors
		/// for the inplace editors defined for this diagram entity
		/// extension provider.
		/// May return null.
		/// </summary>
		/// <returns>an array with the registry item descriptors
		/// of the inplace editors</returns>
		public IRegistryItemDescriptor [] InplaceEditors
		{
			// This returns a fresh copy of the inplace editor descriptors, empty when none were
			// added.
			get 
			{
				IRegistryItemDescriptor [] result = 
					new IRegistryItemDescriptor [inplaceEditors.Count];
				inplaceEditors.CopyTo(result, 0);
				return result;
			}
		}

		/// <summary>
		/// Gets an array of registry item descriptors
		/// for the tool factories defined for this diagram entity
		/// extension provider.
		/// May return null.
		/// </summary>
		/// <returns>an array with the registry item descriptors
		/// of the diagram entitytool factories</returns>
		public IRegistryItemDescriptor [] ToolFactories
		{
			// This returns a fresh copy of the tool factory descriptors, empty when none were
			// added.
			get 
			{
				IRegistryItemDescriptor [] result = 
					new IRegistryItemDescriptor [toolFactories.Count];
				toolFactories.CopyTo(result, 0);
				return result;
			}
		}

		/// <summary>
		/// Gets an array of registry item descriptors
		/// for the layout factories defined for this diagram entity
		/// extension provider.
		/// May return null.
		/// </summary>
		/// <returns>an array with the registry item descriptors
		/// of the layout factories</returns>
		public IRegistryItemDescriptor [] LayoutFactories
		{
			// This returns a fresh copy of the layout factory descriptors, empty when none were
			// added.
			get 
			{
				IRegistryItemDescriptor [] result = 
					new IRegistryItemDescriptor [layoutFactories.Count];
				layoutFactories.CopyTo(result, 0);
				return result;
			}
		}

		/// <summary>
		/// Gets an array of registry item descriptors
		/// for the configurable option setters
		/// defined for this diagram extension provider.
		/// May return null.
		/// </summary>
		/// <returns>an array with the registry item descriptors
		/// of the configurable option setters</returns>
		public IRegistryItemDescriptor [] ConfigOptionSetters
		{
			// This returns a fresh copy of the config option setter descriptors, empty when none
			// were added.
			get 
			{
				IRegistryItemDescriptor [] result = 
					new IRegistryItemDescriptor [configOptionSetters.Count];
				configOptionSetters.CopyTo(result, 0);
				return result;
			}
		}

		/// <summary>
		/// Gets an array of registry item descriptors
		/// for the configurable option handlers
		/// defined for this diagram extension provider.
		/// May return null.
		/// </summary>
		/// <returns>an array with the registry item descriptors
		/// of the configurable option handlers</returns>
		public IRegistryItemDescriptor [] ConfigOptionHandlers
		{
			// This returns a fresh copy of the config option handler descriptors, empty when none
			// were added.
			get 
			{
				IRegistryItemDescriptor [] result = 
					new IRegistryItemDescriptor [configOptionHandlers.Count];
				configOptionHandlers.CopyTo(result, 0);
				return result;
			}
		}

		/// <summary>
		/// Gets an array of registry item descriptors
		/// for the diagram handlers
		/// defined by this diagram extension provider.
		/// May return null.
		/// </summary>
		/// <returns>an array with the registry item descriptors
		/// of the diagram handlers</returns>
		public IRegistryItemDescriptor [] DiagramHandlers
		{
			// This returns a fresh copy of the diagram handler descriptors, empty when none were
			// added.
			get 
			{
				IRegistryItemDescriptor [] result = 
					new IRegistryItemDescriptor [diagramHandlers.Count];
				diagramHandlers.CopyTo(result, 0);
				return result;
			}
		}

		/// <summary>
		/// Gets an array of registry item descriptors
		/// for the diagram view handlers
		/// defined by this diagram extension provider.
		/// May return null.
		/// </summary>
		/// <returns>an array with the registry item descriptors
		/// of the diagram view handlers</returns>
		public IRegistryItemDescriptor [] DiagramViewHandlers
		{
			// This returns a fresh copy of the diagram view handler descriptors, empty when none
			// were added.
			get 
			{
				IRegistryItemDescriptor [] result = 
					new IRegistryItemDescriptor [diagramViewHandlers.Count];
				diagramViewHandlers.CopyTo(result, 0);
				return result;
			}
		}

		/// <summary>
		/// Gets an array of registry item descriptors
		/// for the post updaters
		/// defined by this diagram extension provider.
		/// May return null.
		/// </summary>
		/// <returns>an array with the registry item descriptors
		/// of the post updaters</returns>
		public IRegistryItemDescriptor [] PostDiagramUpdaters
		{
			// This returns a fresh copy of the post diagram updater descriptors, empty when none
			// were added.
			get 
			{
				IRegistryItemDescriptor [] result = 
					new IRegistryItemDescriptor [postDiagramUpdaters.Count];
				postDiagramUpdaters.CopyTo(result, 0);
				return result;
			}
		}

		/// <summary>
		/// Gets an array of registry item descriptors
		/// for the diagram element filters
		/// defined by this diagram extension provider.
		/// </summary>
		public IRegistryItemDescriptor [] Filters
		{
			// This returns a fresh copy of the filter descriptors, empty when none were added.
			get
			{
				IRegistryItemDescriptor [] result = 
					new IRegistryItemDescriptor [filters.Count];
				filters.CopyTo(result, 0);
				return result;
			}
		}
		#endregion IDiagramExtensionProvider implementation

		#region helper methods

		/// <summary>
		/// Adds a viewmap to the diagram extension provider.
		/// </summary>
		/// <param name="descr">
		/// registry item descriptor that contains the viewmap and
		/// additional data needed for its registration at the
		/// diagram registry, in the viewmap registry and in descriptions registry;
		/// Format: { viewmap, viewmapCategory, viewmapType, diagramCategory, [diagramType], [descriptionAdapter] }
		/// where
		/// <ul>
		/// <li>viewmap implements IViewmap interface</li>
		/// <li>viewmapCategory - String value, reference to RegistryCategories</li>
		/// <li>viewmapType - String value, reference to RegistryTypes</li>
		/// <li>diagramCategory - String value that identifies a type of diagram in ModelMaker (for example, IDiagramModel.TYPE_JAVA_CLASS_STRUCTURE_DIAGRAM)</li>
		/// <li>diagramType - [optional] String value that defines the type of the diagram in the context of the diagram's category.</li>
		/// <li>descriptionAdapter - [optional] Object of the type IDescriptionAdapter that should describe entities of viewmap.</li>
		/// </ul>
		/// </param>
		/// <example>
		/// Add a viewmap:
		/// <code>
		///	addViewmap(
		///		new MyNodeViewmap(),
		///		JavaClassStructureDiagramRegistryCategories.NODE_VIEWMAP,
		///		JavaClassStructureDiagramRegistryCategories.MAIN_VIEWMAP,
		///		IDiagramModel.TYPE_JAVA_CLASS_STRUCTURE_DIAGRAM
		///	);
		/// </code>
		/// </example>
		/// <example>
		/// Add a viewmap using description adapter:
		/// <code>
		///	addViewmap(
		///		new MyNodeViewmap(),
		///		JavaClassStructureDiagramRegistryCategories.NODE_VIEWMAP,
		///		JavaClassStructureDiagramRegistryCategories.MAIN_VIEWMAP,
		///		IDiagramModel.TYPE_JAVA_CLASS_STRUCTURE_DIAGRAM,
		///		new MyNodeDescriptionAdapter()
		///	);
		/// </code>
		/// </example>
		public void addViewmap(params object [] descr)
		{
			// A null array is ignored, and happens only when a caller passes null explicitly.
			// Calling with no arguments gives an empty array, which is still stored as a
			// descriptor with no item.
			if (descr != null) {
				// The params array is handed straight to the descriptor, so the descriptor reads
				// its registry item from the last element. In the documented call, the last
				// argument is the diagram category, not the viewmap object.
				viewmaps.Add(new RegistryItemDescriptor(descr));
			}
		}

		/// <summary>
		/// Adds a viewmap to the diagram extension provider that can be used
		/// in the satellite diagram window.
		/// </summary>
		/// <example>
		/// <code>
		///	addSatelliteViewmap(
		///		new MySatelliteNodeViewmap(),
		///		JavaClassStructureDiagramRegistryCategories.NODE_VIEWMAP,
		///		JavaClassStructureDiagramRegistryCategories.MAIN_VIEWMAP,
		///		IDiagramModel.TYPE_JAVA_CLASS_STRUCTURE_DIAGRAM
		///	);
		/// </code>
		/// </example>
		/// <param name="descr">
		/// registry item descriptor that contains the viewmap and
		/// additional data needed for its registration at the
		/// diagram registry, in the viewmap registry and in descriptions registry;
		/// Format: { viewmap, viewmapCategory, viewmapType, diagramCategory, [diagramType], [descriptionAdapter] }
		/// where
		/// <ul>
		/// <li>viewmap implements IViewmap interface</li>
		/// <li>viewmapCategory - String value, reference to RegistryCategories</li>
		/// <li>viewmapType - String value, reference to RegistryTypes</li>
		/// <li>diagramCategory - String value that identifies a type of diagram in ModelMaker (for example, IDiagramModel.TYPE_JAVA_CLASS_STRUCTURE_DIAGRAM)</li>
		/// <li>diagramType - [optional] String value that defines the type of the diagram in the context of the diagram's category.</li>
		/// <li>descriptionAdapter - [optional] Object of the type IDescriptionAdapter that should describe entities of viewmap.</li>
		/// </ul>
		/// </param>
		public void addSatelliteViewmap(params object [] descr)
		{
			// This follows the same null rule as addViewmap, but the descriptor goes only into the
			// satellite list.
			if (descr != null) {
				satelliteViewmaps.Add(new RegistryItemDescriptor(descr));
			}
		}

		/// <summary>
		/// Adds a decorator to the diagram extension provider.
		/// </summary>
		/// <example>
		/// <code>
		///	addDecorator(
		///		new MyNodeDecorator(),
		///		JavaClassStructureDiagramRegistryCategories.NODE_VIEWMAP,
		///		JavaClassStructureDiagramRegistryCategories.MAIN_VIEWMAP,
		///		JavaClassStructureDiagramRegistryCategories.DECORATOR,
		///		IDiagramModel.TYPE_JAVA_CLASS_STRUCTURE_DIAGRAM
		///	);
		/// </code>
		/// </example>
		/// <param name="descr">
		/// registry item descriptor that contains the decorator and
		/// additional data needed for its registration at the
		/// viewmap registry;
		/// Format: { decorator, viewmapCategory, viewmapType, decoratorType, diagramCategory, [diagramType] }
		/// where
		/// <ul>
		/// <li>decorator implements IDecorator interface</li>
		/// <li>viewmapCategory - String value, reference to RegistryCategories</li>
		/// <li>viewmapType - String value, reference to RegistryTypes</li>
		/// <li>decoratorType - String value, reference to RegistryTypes</li>
		/// <li>diagramCategory - String value that identifies a type of diagram in ModelMaker (for example, IDiagramModel.TYPE_JAVA_CLASS_STRUCTURE_DIAGRAM).</li>
		/// <li>diagramType - [optional] String value that defines the type of the diagram in the context of the diagram's category.</li>
		/// </ul>
		/// </param>
		public void addDecorator(params object [] descr)
		{
			// A null array is skipped. Any other array, even an empty one, adds one descriptor.
			if (descr != null) {
				decorators.Add(new RegistryItemDescriptor(descr));
			}
		}

		/// <summary>
		/// Adds an inplace editor to the diagram extension provider.
		/// </summary>
		/// <example>
		/// <code>
		///	addInplaceEditor(
		///		new MyNodeInplaceEditor(),
		///		JavaClassStructureDiagramRegistryCategories.NODE_VIEWMAP,
		///		JavaClassStructureDiagramRegistryCategories.MAIN_VIEWMAP,
		///		JavaClassStructureDiagramRegistryCategories.INPLACE_EDITOR,
		///		IDiagramModel.TYPE_JAVA_CLASS_STRUCTURE_DIAGRAM
		///	);
		/// </code>
		/// </example>
		/// <param name="descr">
		/// registry item descriptor that contains the inplace editor and
		/// additional data needed for its registration at the
		/// viewmap registry;
		/// Format: { inplaceEditor, viewmapCategory, viewmapType, inplaceEditorType, diagramCategory, [diagramType] }
		/// where:
		///	<ul>
		///	<li>inplaceEditor - implements IInplaceEditor interface</li>
		///	<li>viewmapCategory - <i>String</i> value<i>, reference to RegistryCategories</i></li>
		///	<li>viewmapType - <i>String</i> value<i>, reference to RegistryTypes</i></li>
		///	<li>inplaceEditorType - String value, reference to RegistryTypes</li>
		///	<li>diagramCategory - String value that identifies a type of diagram in ModelMaker (for example, IDiagramModel.TYPE_JAVA_CLASS_STRUCTURE_DIAGRAM).</li>
		///	<li>diagramType - [optional] String value that defines the type of the diagram in the context of the diagram's category.</li>
		///	</ul>
		/// </param>
		public void addInplaceEditor(params object [] descr)
		{
			// A null array is skipped. Any other array, even an empty one, adds one descriptor.
			if (descr != null) {
				inplaceEditors.Add(new RegistryItemDescriptor(descr));
			}
		}

		/// <summary>
		/// Adds a configurable option setter to the diagram extension provider.
		/// </summary>
		/// <param name="descr">
		/// registry item descriptor that contains the configurable option setter and
		/// additional data needed for its registration at the
		/// config options registry;
		/// Format: { configOptionSetter, configOptionSetterType, configOptionType, [diagramCategory], [diagramType] }
		/// where:
		///	<ul>
		///	<li>configOptionSetter - implements IConfigOptionSetter interface</li>
		///	<li>configOptionSetterType - String value, reference to RegistryTypes </li>
		///	<li>configOptionType - String value, reference to RegistryTypes </li>
		///	<li>diagramCategory/diagramType - [optional] if not empty the configOptionSetter will be configured for the given diagram type.</li>
		///	</ul>
		/// </param>
		public void addConfigOptionSetter(params object [] descr)
		{
			// A null array is skipped. The optional trailing diagram category and type change
			// which element the descriptor treats as its item.
			if (descr != null) {
				configOptionSetters.Add(new RegistryItemDescriptor(descr));
			}
		}

		/// <summary>
		/// Adds a configurable option handler to the diagram extension provider.
		/// Format: { configOptionHandler }
		/// </summary>
		/// <param name="descr">
		/// registry item descriptor that contains the configurable option handler;
		/// "configOptionHandler" implements IConfigOptionHandler interface.
		/// </param>
		public void addConfigOptionHandler(params object [] descr)
		{
			// A null array is skipped. With a single element, that element is both the
			// descriptor's item and its only entry.
			if (descr != null) {
				configOptionHandlers.Add(new RegistryItemDescriptor(descr));
			}
		}

		/// <summary>
		/// Adds a diagram handler to the diagram extension provider.
		/// Format: { diagramHandler }
		/// </summary>
		/// <param name="descr">
		/// registry item descriptor that contains the diagram handler;
		/// "diagramHandler" implements IDiagramHandler interface.
		/// </param>
		public void addDiagramHandler(params object [] descr)
		{
			// A null array is skipped. A single-element call stores that element as the registry
			// item.
			if (descr != null) {
				diagramHandlers.Add(new RegistryItemDescriptor(descr));
			}
		}

		/// <summary>
		/// Adds a diagram view handler to the diagram extension provider.
		/// Format: { diagramViewHandler }
		/// </summary>
		/// <param name="descr">
		/// registry item descriptor that contains the diagram view handler;
		/// "diagramViewHandler" implements IDiagramViewHandler interface.
		/// </param>
		public void addDiagramViewHandler(params object [] descr)
		{
			// A null array is skipped. A single-element call stores that element as the registry
			// item.
			if (descr != null) {
				diagramViewHandlers.Add(new RegistryItemDescriptor(descr));
			}
		}

		/// <summary>
		/// Adds a post diagram updater to the diagram extension provider.
		/// Format: { postDiagramUpdater }
		/// </summary>
		/// <param name="descr">
		/// registry item descriptor that contains the post diagram updater;
		/// "postDiagramUpdater" implements IPostDiagramUpdater interface.
		/// </param>
		public void addPostDiagramUpdater(params object [] descr)
		{
			// A null array is skipped. A single-element call stores that element as the registry
			// item.
			if (descr != null) {
				postDiagramUpdaters.Add(new RegistryItemDescriptor(descr));
			}
		}

		/// <summary>
		/// Adds a diagram element filter to the diagram extension provider.
		/// Format: { diagramElementFilter }
		/// </summary>
		/// <param name="descr">
		/// registry item descriptor that contains the diagram element filter;
		/// "diagramElementFilter" implements IDiagramElementFilter interface.
		/// </param>
		public void addFilter(params object [] descr)
		{
			// A null array is skipped. A single-element call stores that element as the registry
			// item.
			if (descr != null) {
				filters.Add(new RegistryItemDescriptor(descr));
			}
		}

		/// <summary>
		/// Adds a tool factory to the diagram extension provider.
		/// </summary>
		/// <example>
		/// <code>
		///	addToolFactory(
		///		new MyNodeToolFactory(),
		///		JavaClassStructureDiagramRegistryCategories.NODE_VIEWMAP,
		///		JavaClassStructureDiagramRegistryCategories.MAIN_VIEWMAP,
		///		JavaClassStructureDiagramRegistryCategories.TOOL_FACTORY,
		///		JavaClassStructureDiagramRegistryCategories.NODE_CREATION_PALETTE,
		///		JavaClassStructureDiagramRegistryCategories.TOOL_PALETTE,
		///		IDiagramModel.TYPE_JAVA_CLASS_STRUCTURE_DIAGRAM
		///	);
		/// </code>
		/// </example>
		/// <param name="descr">
		/// registry item descriptor that contains the tool factory and
		/// additional data needed for its registration at the
		/// viewmap registry and at the registry of tool factories;
		/// Format: { toolFactory, viewmapCategory, viewmapType, toolFactoryType, toolFactoryContainerType, toolPaletteType, diagramCategory, [diagramType] }
		/// where:
		///	toolFactory - implements IToolFactory interface;
		///	viewmapCategory and viewmapType - String values, reference to RegistryCategories and RegistryTypes;
		///	toolFactoryType, toolFactoryContainer and toolPaletteType - String values, reference to RegistryTypes;
		///	diagramCategory and diagramType - [optional] reference to RegistryCategories, defines the type of diagram (for example, IDiagramModel.TYPE_JAVA_CLASS_STRUCTURE_DIAGRAM).		
		/// </param>
		public void addToolFactory(params object [] descr)
		{
			// A null array is skipped. With eight arguments, getDescriptor reaches indices 0 to 6
			// and the last one is the registry item.
			if (descr != null) {
				toolFactories.Add(new RegistryItemDescriptor(descr));
			}
		}

		/// <summary>
		/// Adds a layout factory to the diagram extension provider.
		/// </summary>
		/// <example>
		/// <code>
		///	addLayoutFactory(
		///		new MyNodeLayoutFactory(),
		///		JavaClassStructureDiagramRegistryCategories.NODE_VIEWMAP,
		///		JavaClassStructureDiagramRegistryCategories.MAIN_VIEWMAP,
		///		JavaClassStructureDiagramRegistryCategories.LAYOUT_FACTORY,
		///		IDiagramModel.TYPE_JAVA_CLASS_STRUCTURE_DIAGRAM
		///	);
		/// </code>
		/// </example>
		/// <param name="descr">
		/// registry item descriptor that contains the layout factory and
		/// additional data needed for its registration at the
		/// viewmap registry and at the registry of layout factories;
		/// Format: { layoutFactory, viewmapCategory, viewmapType, layoutFactoryType, diagramCategory, [diagramType] }
		/// where:
		///	<ul>
		///	<li><i>layoutFactory</i> - implements ILayoutFactory interface</li>
		///	<li><i>viewmapCategory</i> and <i>viewmapType</i> - String values, reference to RegistryCategories and RegistryTypes</li>
		///	<li><i>layoutFactoryType</i> - String values, reference to RegistryTypes</li>
		///	<li><i>diagramCategory</i> and <i>diagramType</i> - [optional] reference to RegistryCategories, defines the type of diagram (for example, IDiagramModel.TYPE_JAVA_CLASS_STRUCTURE_DIAGRAM).</li>
		///	</ul>
		/// </param>
		public void addLayoutFactory(params object [] descr)
		{
			// A null array is skipped. Any other array adds one descriptor in call order.
			if (descr != null) {
				layoutFactories.Add(new RegistryItemDescriptor(descr));
			}
		}
		#endregion
	}
}
