/*
 * Fills the diagram extension registry for one group with the basic diagram behaviours: in-place
 * editors, decorators, tool factories, configuration option setters and handlers, shortcut filters
 * and a diagram view handler. Every registration goes through a base add method with an object
 * array whose string entries are keys and whose final entry is the object being registered. All
 * the wiring happens once, in the constructor, and the class keeps no state of its own. An option
 * key can have a setter and, in a separate list, a handler; many keys share one singleton instance
 * while others get a fresh object per key.
 */
namespace Elrevia.Together.Diagram.Basics.Diagram {
    using Elrevia.Together.Diagram.Basics.Diagram.Tools;
    using Elrevia.Together.Diagram.Basics.Diagram.Util;
    using Elrevia.Together.Diagram.Basics.Diagram.Viewmap.Decorator;
    using Elrevia.Together.DrawingSurface.InplaceEditor;

    using Elrevia.Together.OpenAPI3.Diagram;
    using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
    
    internal class BasicDiagramExtensionProvider :DiagramExtensionProvider
    {

        /// <summary>
        /// The group string goes to the base constructor first, so every add call below is made on
        /// a base already set up for that group.
        /// </summary>
        public BasicDiagramExtensionProvider(string group) : base(group)
        {
            // TOOLKIT
            base.addInplaceEditor( new object[] { "TextField", new TextFieldInplaceEditor() });
            // The key strings are the only link between a name and its editor here, so a typo in a
            // key registers the editor under a different name.
            base.addInplaceEditor( new object[] { "TextArea", new TextAreaInplaceEditor() });

            // DECORATORS
            base.addDecorator( new object[] { "ShortcutIcon", new ShortcutDecorator() });
            base.addDecorator(new object[] { "LockedIcon", new LockedDecorator() });

            // TOOLS FACTORIES
            base.addToolFactory(new object[] { "Handle_Event", new DefaultEventHandlerToolFactory() });
            // Each tool factory key gets its own new factory object, so no two keys share a
            // factory instance even when the class is the same.
            base.addToolFactory( new object[] { "Resize_Element", new DefaultResizeToolFactory( ) } );
            base.addToolFactory( new object[] { "Move_Node", new DefaultMoveNodeToolFactory( ) } );
            base.addToolFactory( new object[] { "Move_Link", new DefaultMoveLinkToolFactory( ) } );
            base.addToolFactory( new object[] { "Create_Node", new DefaultCreateNodeToolFactory( ) } );
            base.addToolFactory( new object[] { "Create_Link", new DefaultCreateLinkToolFactory( ) } );
            base.addToolFactory( new object[] { "Select_Area", new DefaultSelectAreaToolFactory( ) } );
            // Source and destination rerouting use the same factory class with separate instances;
            // only the key differs between the two registrations.
            base.addToolFactory( new object[] { "Route_Link_Source", new DefaultRouteLinkToolFactory( ) } );
            base.addToolFactory( new object[] { "Route_Link_Dest", new DefaultRouteLinkToolFactory( ) } );
            base.addToolFactory( new object[] { "Drag_And_Drop", new DefaultDndToolFactory( ) } );
            base.addToolFactory( new object[] { "Invoke_Inplace", new DefaultInvokeInplaceToolFactory( ) } );
            base.addToolFactory( new object[] { "Invoke_Inplace", new DefaultInvokeInplaceToolFactory( ) } );
            // This Invoke_Inplace registration puts an extra category string between the key and
            // the factory, binding a different factory for the diagram category, while the entries
            // above carry no category.
            base.addToolFactory( new object[] { "Invoke_Inplace", "Category_Diagram", 
                                                new OnDiagramShapeInvokeInplaceToolFactory( ) } );

            // PR_INTEGRATION
            base.addConfigOptionSetter( new object[] { "Diagram.DiagramBackgroundColor", new DiagramBackgroundColorSetter( ) } );
            // The appearance keys from the background colour through the 3D look each use a
            // dedicated setter, and none of them gets a handler in this constructor.
            base.addConfigOptionSetter( new object[] { "Diagram.UseDefaultBackground", new UseDefaultDiagramBackgroundColorSetter( ) } );
            base.addConfigOptionSetter( new object[] { "Diagram.GridColor", new GridColorSetter( ) } );
            base.addConfigOptionSetter( new object[] { "Diagram.GridStyle", new GridStyleSetter( ) } );
            base.addConfigOptionSetter( new object[] { "Diagram.GridWidth", new GridWidthSetter( ) } );
            base.addConfigOptionSetter( new object[] { "Diagram.GridHeight", new GridHeightSetter( ) } );
            base.addConfigOptionSetter( new object[] { "Diagram.ShowGrid", new ShowGridSetter( ) } );
            // Unlike its neighbours, this key uses the shared boolean setter singleton rather than
            // a dedicated class.
            base.addConfigOptionSetter( new object[] { "Diagram.ShowInheritanceLinksRectilinear", BooleanOptionSetter.Instance } );
            base.addConfigOptionSetter( new object[] { "Diagram.SnapToGrid", new SnapToGridSetter( ) } );
            base.addConfigOptionSetter( new object[] { "Diagram.ShowPageBorders", new ShowPageBorderSetter( ) } );
            base.addConfigOptionSetter( new object[] { "Diagram.DefaultFont", new DefaultFontSetter( ) } );
            base.addConfigOptionSetter( new object[] { "Diagram.CompartmentAsLine", new CompartmentAsLineSetter( ) } );
            base.addConfigOptionSetter( new object[] { "Diagram.3DLook", new Look3DSetter( ) } );
            // These detail and sort keys use shared Instance singletons, so one setter object
            // serves every key it is registered under and cannot hold per-key state.
            base.addConfigOptionSetter( new object[] { "Diagram.DetailLevel", IntegerOptionSetter.Instance } );            
			base.addConfigOptionSetter( new object[] { "Diagram.MemberFormat", IntegerOptionSetter.Instance } );
			base.addConfigOptionSetter( new object[] { "Diagram.AlphabeticallySort", BooleanOptionSetter.Instance } );			
			base.addConfigOptionSetter( new object[] { "Diagram.SortByVisibility", BooleanOptionSetter.Instance } );			
			base.addConfigOptionSetter( new object[] { "Diagram.ManualSort", BooleanOptionSetter.Instance } );
            // Each of the five keys just given a setter also gets the shared refresh handler here;
            // setters and handlers are separate lists, so a key needs one entry in each to be both
            // stored and acted on.
            base.addConfigOptionHandler( new object[] { "Diagram.DetailLevel", RefreshDiagramHandler.Instance } );
            base.addConfigOptionHandler( new object[] { "Diagram.MemberFormat", RefreshDiagramHandler.Instance } );
            base.addConfigOptionHandler( new object[] { "Diagram.AlphabeticallySort", RefreshDiagramHandler.Instance } );
            base.addConfigOptionHandler( new object[] { "Diagram.SortByVisibility", RefreshDiagramHandler.Instance } );
            base.addConfigOptionHandler( new object[] { "Diagram.ManualSort", RefreshDiagramHandler.Instance } );
            base.addConfigOptionSetter( new object[] { "Diagram.LinksLabelsWrapWidth", IntegerOptionSetter.Instance } );
            base.addConfigOptionHandler( new object[] { "Diagram.LinksLabelsWrapWidth", RefreshDiagramHandler.Instance } );
            base.addConfigOptionSetter( new object[] { "Diagram.NodesLabelsWrap", BooleanOptionSetter.Instance } );
            base.addConfigOptionHandler( new object[] { "Diagram.NodesLabelsWrap", RefreshDiagramHandler.Instance } );
            base.addConfigOptionSetter( new object[] { "Diagram.LinksLabelsWrap", BooleanOptionSetter.Instance } );
            base.addConfigOptionHandler( new object[] { "Diagram.LinksLabelsWrap", RefreshDiagramHandler.Instance } );

            // The colour modelling handlers are registered before their setters, and the handler
            // block and the setter block below cover the same eight keys.
            base.addConfigOptionHandler( new object[] { "CM.Description", RefreshDiagramHandler.Instance } );
            base.addConfigOptionHandler( new object[] { "CM.MIDetail", RefreshDiagramHandler.Instance } );
            base.addConfigOptionHandler( new object[] { "CM.MomentInterval", RefreshDiagramHandler.Instance } );
            base.addConfigOptionHandler( new object[] { "CM.Party", RefreshDiagramHandler.Instance } );
            base.addConfigOptionHandler( new object[] { "CM.Place", RefreshDiagramHandler.Instance } );
            base.addConfigOptionHandler( new object[] { "CM.Role", RefreshDiagramHandler.Instance } );
            base.addConfigOptionHandler( new object[] { "CM.Thing", RefreshDiagramHandler.Instance } );
            base.addConfigOptionHandler( new object[] { "ColorModellingOn", RefreshDiagramHandler.Instance } );

            // Each colour key gets its own ColorSetter instance, unlike the shared singletons used
            // elsewhere, while ColorModellingOn uses the shared boolean setter.
            base.addConfigOptionSetter( new object[] { "CM.Description", new ColorSetter( ) } );
            base.addConfigOptionSetter( new object[] { "CM.MIDetail", new ColorSetter( ) } );
            base.addConfigOptionSetter( new object[] { "CM.MomentInterval", new ColorSetter( ) } );
            base.addConfigOptionSetter( new object[] { "CM.Party", new ColorSetter( ) } );
            base.addConfigOptionSetter( new object[] { "CM.Place", new ColorSetter( ) } );
            base.addConfigOptionSetter( new object[] { "CM.Role", new ColorSetter( ) } );
            base.addConfigOptionSetter( new object[] { "CM.Thing", new ColorSetter( ) } );
            base.addConfigOptionSetter( new object[] { "ColorModellingOn", BooleanOptionSetter.Instance } );

            // This key gets a setter but no handler here, unlike the two FQN keys registered
            // further down.
            base.addConfigOptionSetter( new object[] { "UML.ShowReferencedClassNames", BooleanOptionSetter.Instance } );

            // Print keys get setters only, and none has a handler in this constructor. Each is
            // bound to a shared singleton for strings, floats, booleans, fonts or integers, so one
            // singleton serves every print key of its kind.
            base.addConfigOptionSetter( new object[] { "Print.Header", StringOptionSetter.Instance } );
            base.addConfigOptionSetter( new object[] { "Print.Footer", StringOptionSetter.Instance } );
            base.addConfigOptionSetter( new object[] { "Print.Zoom", FloatOptionSetter.Instance } );
            base.addConfigOptionSetter( new object[] { "Print.CustomHeight", FloatOptionSetter.Instance } );
            base.addConfigOptionSetter( new object[] { "Print.CustomWidth", FloatOptionSetter.Instance } );
            base.addConfigOptionSetter( new object[] { "Print.MarginBottom", FloatOptionSetter.Instance } );
            base.addConfigOptionSetter( new object[] { "Print.MarginLeft", FloatOptionSetter.Instance } );
            base.addConfigOptionSetter( new object[] { "Print.MarginTop", FloatOptionSetter.Instance } );
            base.addConfigOptionSetter( new object[] { "Print.MarginRight", FloatOptionSetter.Instance } );
            base.addConfigOptionSetter( new object[] { "Print.FitToPage", BooleanOptionSetter.Instance } );
            base.addConfigOptionSetter( new object[] { "Print.PrintBorder", BooleanOptionSetter.Instance } );
            base.addConfigOptionSetter( new object[] { "Print.PrintPageNumbers", BooleanOptionSetter.Instance } );
            base.addConfigOptionSetter( new object[] { "Print.EmptyPages", BooleanOptionSetter.Instance } );
            base.addConfigOptionSetter( new object[] { "Print.PrintHeader", BooleanOptionSetter.Instance } );
            base.addConfigOptionSetter( new object[] { "Print.Shadows", BooleanOptionSetter.Instance } );
            base.addConfigOptionSetter( new object[] { "Print.CompartmentAsLine", BooleanOptionSetter.Instance } );
            base.addConfigOptionSetter( new object[] { "Print.PrintFooter", BooleanOptionSetter.Instance } );
            base.addConfigOptionSetter( new object[] { "Print.Font", FontOptionSetter.Instance  } );
            base.addConfigOptionSetter( new object[] { "Print.Orientation", IntegerOptionSetter.Instance } );
            base.addConfigOptionSetter( new object[] { "Print.PaperSize", IntegerOptionSetter.Instance } );
            base.addConfigOptionSetter( new object[] { "Print.PageNumbersAlign", IntegerOptionSetter.Instance } );
            base.addConfigOptionSetter( new object[] { "Print.HeaderAlign", IntegerOptionSetter.Instance } );
            base.addConfigOptionSetter( new object[] { "Print.FooterAlign", IntegerOptionSetter.Instance } );

            //SET FILTERS
            ShortcutFilter FILTER = new ShortcutFilter( "ViewManag.ShowShortcuts" );

            // One filter, built for the shortcut option key, is shared by the node and diagram
            // categories below. The same key gets a view setter here and a visibility handler
            // further down.
            base.addConfigOptionSetter( new object[] { "ViewManag.ShowShortcuts" , ViewOptionSetter.Instance } );
            base.addFilter( new object[] { "Category_Node", FILTER } );
            base.addFilter( new object[] { "Category_Diagram", FILTER } );
            
            // SET HANDLERS  
            base.addConfigOptionHandler( new object[] { "ViewManag.ShowShortcuts", VisibilityHandler.Instance } );
            // The same DiagramViewOptionsHandler instance is registered here as the diagram view
            // handler and again at the end as the zoom factor handler; the zoom key gets no setter
            // in this constructor.
            base.addDiagramViewHandler( new object[] { DiagramViewOptionsHandler.Instance } );            
            base.addConfigOptionSetter( new object[] { "UML.ShowReferencedClassesWithFQN", BooleanOptionSetter.Instance } );
            // Each FQN display key gets a boolean setter and the shared refresh handler, the same
            // pairing used for the sort options.
            base.addConfigOptionHandler( new object[] { "UML.ShowReferencedClassesWithFQN", RefreshDiagramHandler.Instance } );
            base.addConfigOptionSetter( new object[] { "UML.ShowImportedClassesWithFQN", BooleanOptionSetter.Instance } );
            base.addConfigOptionHandler( new object[] { "UML.ShowImportedClassesWithFQN", RefreshDiagramHandler.Instance } );
            base.addConfigOptionHandler( new object[] { "DiagramView.ZoomFactor", DiagramViewOptionsHandler.Instance } );
        }
    }
}
