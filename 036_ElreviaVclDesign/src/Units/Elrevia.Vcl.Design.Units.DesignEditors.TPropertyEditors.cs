/*
 * Nests a private holder type inside DesignEditors that declares one field for each editor,
 * property-editor, module, guidelines and callback type that the registry deals with. The type
 * declares only private fields, with no constructor and no methods, so nothing in it sets or reads
 * them.
 */
namespace Elrevia.Vcl.Design.Units
{
    public sealed partial class DesignEditors
    {
        /// <summary>
        /// Each field has the reference type its name shows, and instProp has two array
        /// counterparts, firstInstProps and secondInstProps.
        /// </summary>
        private sealed class EditorSlots
        {
            private TInstProp instProp;
            private TInstProp[] firstInstProps;
            private TInstProp[] secondInstProps;
            private TPropertyEditor propertyEditor;
            private TOrdinalProperty ordinalProperty;
            private TIntegerProperty integerProperty;
            private TCharProperty charProperty;
            private TEnumProperty enumProperty;
            private TBoolProperty boolProperty;
            private TInt64Property int64Property;
            private TFloatProperty floatProperty;
            private TStringProperty stringProperty;
            private TNestedProperty nestedProperty;
            private TSetElementProperty setElementProperty;
            private TSetProperty setProperty;
            private TClassProperty classProperty;
            private TMethodProperty methodProperty;
            private TComponentProperty componentProperty;
            private TInterfaceProperty interfaceProperty;
            private TComponentNameProperty componentNameProperty;
            private TDateProperty dateProperty;
            private TTimeProperty timeProperty;
            private TDateTimeProperty dateTimeProperty;
            private TVariantProperty variantProperty;
            private TComponentEditor componentEditor;
            private TDefaultEditor defaultEditor;
            private TSelectionEditor selectionEditor;
            private TEditActionSelectionEditor editActionSelectionEditor;
            private TCustomModule customModule;
            private TGetTopLevelComponentFunc getTopLevelComponentFunc;
            private TGroupChangeProc groupChangeProc;
            private IDesignGroupChange designGroupChange;
            private TComponentGuidelines componentGuidelines;
        }
    }
}
