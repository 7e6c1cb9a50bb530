/*
 * Supplies the editor for each PROPERTY_EDITOR kind and keeps it in a static cache, so every later
 * request for that kind gets the same instance. GetEditor checks the cache first, and on a miss
 * picks a builder in its switch. Most kinds get a string combo filled with resource strings or
 * model constants; the rest get dialog-based editors for colours, text areas and class references.
 * Because instances are shared, an editor must take what it needs from the arguments of each
 * Execute call rather than keep per-edit state. Resource strings are read only when an editor is
 * first built.
 */
using System;
using System.Windows.Forms;
using System.Collections.Specialized;

using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.OpenAPI3.Properties;

using Elrevia.Together.Core.UI.PropertyEditors.StringComboEditor;
using Elrevia.Together.Core.UI.PropertyEditors.TxtAreaEditor;

namespace Elrevia.Together.Core.UI.PropertyEditors {

  public class PropEditorsFactory {

    /// <summary>
    /// Maps each PROPERTY_EDITOR value to its built editor. GetEditor fills it lazily, and nothing
    /// in this class ever removes an entry.
    /// </summary>
    private static System.Collections.Hashtable editorsHash;
    /// <summary>
    /// Creates the empty cache before the first GetEditor call can use it.
    /// </summary>
    static PropEditorsFactory() {
      editorsHash = new System.Collections.Hashtable();
    }
        
    /// <summary>
    /// Returns the cached editor for the kind, or builds, caches and returns a new one. Example:
    /// the first request for LINK_CARDINALITY misses, builds a combo of four cardinality strings
    /// and stores it; the second request returns that same object without touching the resources.
    /// </summary>
    public static IPropertyEditor GetEditor(PROPERTY_EDITOR enEditor) {
      // The as cast gives null both for a missing key and for an entry that is not an
      // IPropertyEditor, and either case falls through to building.
      IPropertyEditor editor = editorsHash[enEditor] as IPropertyEditor;
      if (editor == null) {
        // Each builder returns a new object every time, so the caching in this method is what
        // makes instances shared.
        switch(enEditor) {
          
          // Classes and interfaces share one stereotype list, but each key is cached on its own.
          // The two kinds therefore get separate editor instances holding equal lists.
          case PROPERTY_EDITOR.CLASS_STEREOTYPE:
          case PROPERTY_EDITOR.INTERFACE_STEREOTYPE: {
            editor = GetClassStereotypeEditor();
            break;
          }
          
          case PROPERTY_EDITOR.LINK_STEREOTYPE: {
            editor = GetLinkStereotypeEditor();
            break;
          }
          
          // Diagrams and packages share one list, again with a separate cached instance for each
          // key.
          case PROPERTY_EDITOR.DIAGRAM_STEREOTYPE:
          case PROPERTY_EDITOR.PACKAGE_STEREOTYPE: {
            editor = GetDiagramAndPackageStereotypeEditor();
            break;
          }
          
          case PROPERTY_EDITOR.LINK_CARDINALITY: {
            editor = GetLinkCardinalityEditor();
            break;
          }
          
          case PROPERTY_EDITOR.LINK_TYPE: {
            editor = GetLinkTypeEditor();
            break;
          }
          
          case PROPERTY_EDITOR.LINK_DIRECTED: {
            editor = GetLinkDirectedEditor();
            break;
          }
          
          case PROPERTY_EDITOR.ATTRIBUTE_STEREOTYPE: {
            editor = GetAttributeStereotypeEditor();
            break;
          }
          
          case PROPERTY_EDITOR.OPERATION_STEREOTYPE: {
            editor = GetOperationStereotypeEditor();
            break;
          }
          
          case PROPERTY_EDITOR.OBJECT_STEREOTYPE: {
            editor = GetObjectStereotypeEditor();
            break;
          }
          
          case PROPERTY_EDITOR.OBJECT_PERSISTENCE: {
            editor = GetObjectPersistenceEditor();
            break;
          }
          
          case PROPERTY_EDITOR.ACTOR_STEREOTYPE: {
            editor = GetActorStereotypeEditor();
            break;  
          }
          
          case PROPERTY_EDITOR.USECASE_STEREOTYPE: {
            editor = GetUseCaseStereotypeEditor();
            break;
          }
          
          case PROPERTY_EDITOR.COMPONENT_STEREOTYPE: {
            editor = GetComponentStereotypeEditor();
            break;
          }
          
          // The colour editor is cached like the combos, so one ColorEditor serves every colour
          // property routed here.
          case PROPERTY_EDITOR.DESIGN_COLOREDITOR: {
            editor = GetDesignColorEditor();
            break;
          }
          
          // The class-reference editors open model choosers. Since they are cached, one instance
          // serves every element whose property uses that kind.
          case PROPERTY_EDITOR.INSTANTIATES_EDITOR: {
            editor = GetInstantiatesEditor();
            break;
          }

          case PROPERTY_EDITOR.CLASS_EXTENDS_EDITOR: {
            editor = GetClassExtendsEditor();
            break;
          }

          case PROPERTY_EDITOR.CLASS_IMPLEMENTS_EDITOR: {
            editor = GetClassImplementsEditor();
            break;
          }

          case PROPERTY_EDITOR.INTERFACE_EXTENDS_EDITOR: {
            editor = GetInterfaceExtendsEditor();
            break;
            }

          // A kind with no case here leaves editor null.
          case PROPERTY_EDITOR.TEXTAREA_EDITOR: {
            editor = GetTextAreaEditor();
            break;
          }
        }

        // Null is not cached, so an unsupported kind runs through the switch again on every
        // request and keeps returning null.
        if (editor != null) {
          editorsHash[enEditor] = editor;
        }
      }

      // May be null for an unsupported kind; this method throws nothing of its own in that case.
      return editor;
    }

    /// <summary>
    /// Builds the class and interface stereotype combo from 30 strings, added in the order shown.
    /// Every one is fetched through CallerResourceProvider.
    /// </summary>
    private static IPropertyEditor GetClassStereotypeEditor() {
      StringCollection collStereotypes = new StringCollection();

      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Class.IDL"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Class.abstractfactory"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Class.actor"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Class.boundary"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Class.container"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Class.control"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Class.description"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Class.entity"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Class.enumeration"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Class.exception"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Class.factory"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Class.implementationClass"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Class.interface"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Class.metaclass"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Class.mi-detail"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Class.moment-interval"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Class.party"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Class.place"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Class.plug-in-point"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Class.powertype"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Class.process"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Class.role"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Class.stereotype"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Class.struct"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Class.thing"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Class.thread"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Class.type"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Class.union"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Class.utility"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Class.visitor"));

      return createStrComboEditor(collStereotypes);
    }

    /// <summary>
    /// Builds the link stereotype combo from 19 entries.
    /// </summary>
    private static IPropertyEditor GetLinkStereotypeEditor() {
      StringCollection collStereotypes = new StringCollection();

      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Link.access"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Link.becomes"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Link.bind"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Link.call"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Link.compilation"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Link.derive"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Link.friend"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Link.import"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Link.include"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Link.information"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Link.instanceOf"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Link.instantiate"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Link.powertype"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Link.refine"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Link.run-time"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Link.send"));
      // This one entry comes from the core resource provider under its own key, while the rest of
      // the list uses the caller provider.
      collStereotypes.Add(ResourcesAccess.ResManager.CoreResourceProvider().GetString("Link.Stereotype.supports"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Link.trace"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Link.use"));

      // for this editor it is required to editable
      return createStrComboEditor(collStereotypes);
    }

    /// <summary>
    /// Nine stereotypes shared by diagrams and packages.
    /// </summary>
    private static IPropertyEditor GetDiagramAndPackageStereotypeEditor() {
      StringCollection collStereotypes = new StringCollection();

      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Diagram.dataManagement"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Diagram.facade"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Diagram.framework"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Diagram.humanInteraction"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Diagram.problemDomain"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Diagram.stub"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Diagram.subsystem"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Diagram.system"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Diagram.systemInteraction"));

      return createStrComboEditor(collStereotypes);
    }

    /// <summary>
    /// Four cardinality strings for link ends, added in the order listed.
    /// </summary>
    private static IPropertyEditor GetLinkCardinalityEditor() {
      StringCollection collCardinality = new StringCollection();

      collCardinality.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Cardinality.ZO"));
      collCardinality.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Cardinality.O"));
      collCardinality.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Cardinality.ZM"));
      collCardinality.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Cardinality.OM"));

      return createStrComboEditor(collCardinality);
    }

    /// <summary>
    /// The attribute combo holds a single entry.
    /// </summary>
    private static IPropertyEditor GetAttributeStereotypeEditor() {
      StringCollection collStereotypes = new StringCollection();

      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Attribute.external"));

      return createStrComboEditor(collStereotypes);
    }

    /// <summary>
    /// Four operation stereotypes, all read from caller resources.
    /// </summary>
    private static IPropertyEditor GetOperationStereotypeEditor() {
      StringCollection collStereotypes = new StringCollection();

      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Operation.constructor"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Operation.external"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Operation.query"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Operation.update"));

      return createStrComboEditor(collStereotypes);
    }

    /// <summary>
    /// The first six entries are PropertiesValue constants added as they are, without a resource
    /// lookup, so they read the same in every language. Only the last entry is a resource string.
    /// </summary>
    private static IPropertyEditor GetObjectStereotypeEditor() {
      StringCollection collStereotypes = new StringCollection();

      collStereotypes.Add(PropertiesValue.ObjectStereotype.ACTOR);
      collStereotypes.Add(PropertiesValue.ObjectStereotype.BOUNDARY);
      collStereotypes.Add(PropertiesValue.ObjectStereotype.CONTROL);
      collStereotypes.Add(PropertiesValue.ObjectStereotype.ENTITY);
      collStereotypes.Add(PropertiesValue.ObjectStereotype.WORKER);
      collStereotypes.Add(PropertiesValue.ObjectStereotype.CASEWORKER);
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Object.Database"));

      return createStrComboEditor(collStereotypes);
    }

    /// <summary>
    /// Three persistence values, read from resources.
    /// </summary>
    private static IPropertyEditor GetObjectPersistenceEditor() {
      StringCollection collStereotypes = new StringCollection();

      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Object.Persistence.transient"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Object.Persistence.static"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Object.Persistence.persistent"));

      return createStrComboEditor(collStereotypes);
    }

    /// <summary>
    /// Four actor stereotypes.
    /// </summary>
    private static IPropertyEditor GetActorStereotypeEditor() {
      StringCollection collStereotypes = new StringCollection();

      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Actor.caseWorker"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Actor.internalWorker"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Actor.manager"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Actor.worker"));

      return createStrComboEditor(collStereotypes);    
    }

    /// <summary>
    /// 18 use case stereotypes, each read through CallerResourceProvider.
    /// </summary>
    private static IPropertyEditor GetUseCaseStereotypeEditor() {
      StringCollection collStereotypes = new StringCollection();

      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.UseCase.idl-Interface"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.UseCase.abstractfactory"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.UseCase.actor"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.UseCase.description"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.UseCase.factory"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.UseCase.implementationClass"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.UseCase.metaclass"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.UseCase.mi-detail"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.UseCase.moment-interval"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.UseCase.party"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.UseCase.place"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.UseCase.plug-in point"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.UseCase.role"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.UseCase.thing"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.UseCase.thread"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.UseCase.type"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.UseCase.utility"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.UseCase.visitor"));

      return createStrComboEditor(collStereotypes);
    }

    /// <summary>
    /// Eight component stereotypes.
    /// </summary>
    private static IPropertyEditor GetComponentStereotypeEditor() {
      StringCollection collStereotypes = new StringCollection();

      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Component.application"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Component.document"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Component.executable"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Component.file"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Component.library"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Component.page"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Component.table"));
      collStereotypes.Add(ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropEditorsFactory.Component.testComponent"));

      return createStrComboEditor(collStereotypes);
    }

    /// <summary>
    /// The three link types come from PropertiesValue constants, so a value picked from the list is
    /// exactly one of those strings. Unlike the stereotype lists, this builder passes true as a
    /// second constructor argument instead of going through createStrComboEditor.
    /// </summary>
    private static IPropertyEditor GetLinkTypeEditor() {
      StringCollection colValues = new StringCollection();

      colValues.Add(PropertiesValue.LinkType.ASSOCIATION);
      colValues.Add(PropertiesValue.LinkType.AGGREGATION);
      colValues.Add(PropertiesValue.LinkType.COMPOSITION);

      // for this editor it is not required to editable
      return new StrComboEditor(colValues, true);
    }

    /// <summary>
    /// Same shape as the link type editor, using the three link direction constants.
    /// </summary>
    private static IPropertyEditor GetLinkDirectedEditor() {
      StringCollection colValues = new StringCollection();

      colValues.Add(PropertiesValue.LinkDirected.AUTOMATIC);
      colValues.Add(PropertiesValue.LinkDirected.DIRECTED);
      colValues.Add(PropertiesValue.LinkDirected.UNDIRECTED);

      // for this editor it is not required to editable
      return new StrComboEditor(colValues, true);
    }

    /// <summary>
    /// The common path for the stereotype, cardinality and persistence lists. It uses the
    /// one-argument StrComboEditor constructor, so all of those combos are built the same way.
    /// </summary>
    private static IPropertyEditor createStrComboEditor(StringCollection coll) {
      return new StrComboEditor(coll);   
    }

    /// <summary>
    /// Dialog-based editors have no list to build. Each is constructed directly, and GetEditor
    /// caches it like the combos.
    /// </summary>
    private static IPropertyEditor GetDesignColorEditor() {
      return new ColorEditor();
    }

    private static IPropertyEditor GetTextAreaEditor() {
      return new TextAreaEditor();
    }

    private static IPropertyEditor GetInstantiatesEditor() {
      return new InstantiatesEditor();
    }

    private static IPropertyEditor GetClassExtendsEditor() {
      return new ClassExtendsEditor();
    }

    private static IPropertyEditor GetClassImplementsEditor() {
      // Uses ClassImplementsEditor's default title and help topic.
      return new ClassImplementsEditor();
    }

    /// <summary>
    /// Differs from the class implements editor only in its dialog title and help topic.
    /// </summary>
    private static IPropertyEditor GetInterfaceExtendsEditor() {
      return new InterfaceExtendsEditor();
    }
  }
}
