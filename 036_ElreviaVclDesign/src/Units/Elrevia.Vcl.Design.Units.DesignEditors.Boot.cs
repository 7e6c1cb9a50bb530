/*
 * Holds the shared registry state for property, component and selection editors, mappers,
 * guidelines and group tracking, and sets it up once per type. The static constructor fills the
 * fallback table of per-type-kind editor factories, resets two lists, then registers Finalization
 * and installs the registration hooks. Each list stays null until its first registration creates
 * it, so every reader must handle null.
 */
using System;

using Elrevia.Delphi;

namespace Elrevia.Vcl.Design.Units
{
    public sealed partial class DesignEditors
    {
        static internal TList PropertyEditorEntries;
        static internal TList PropertyMappers;
        static internal System.Collections.Hashtable CandidateCache;
        static internal TList ComponentEditorEntries;
        static internal OwnedObjectList SelectionEditorEntries;
        static internal EntryBucketList GuidelinesByClass;
        static internal TList GroupChangeNotifiers;
        static internal TBits EditorGroupBits;
        static internal string[] TypeKindNames;

        /// <summary>
        /// Runs before any static member is used. The finalization handler is registered before the
        /// hooks are installed so that the hooks are cleared again at shutdown.
        /// </summary>
        static DesignEditors()
        {
            // Indexed by (int)TTypeKind when no registration matches a property. The order must
            // follow the TTypeKind values exactly. Kinds with a null slot have no default editor,
            // so a lookup for them yields null.
            TypeKindEditorClasses = new TBasePropertyEditor.BasePropertyEditorFactory[] {
                /*tkUnknown*/     null,
                /*tkInteger*/     TIntegerProperty.IntegerPropertyFactory.Instance,
                /*tkChar*/        TCharProperty.CharPropertyFactory.Instance,
                /*tkEnumeration*/ TEnumProperty.EnumPropertyFactory.Instance,
                /*tkFloat*/       TFloatProperty.FloatPropertyFactory.Instance,
                /*tkString*/      TStringProperty.StringPropertyFactory.Instance,
                /*tkSet*/         TSetProperty.SetPropertyFactory.Instance,
                /*tkClass*/       TClassProperty.ClassPropertyFactory.Instance,
                /*tkMethod*/      TMethodProperty.MethodPropertyFactory.Instance,
                /*tkWChar*/       TCharProperty.CharPropertyFactory.Instance,
                /*tkLString*/     TStringProperty.StringPropertyFactory.Instance,
                /*tkWString*/     TStringProperty.StringPropertyFactory.Instance,
                /*tkVariant*/     TVariantProperty.VariantPropertyFactory.Instance,
                /*tkArray*/       null,
                /*tkRecord*/      null,
                /*tkInterface*/   TInterfaceProperty.InterfacePropertyFactory.Instance,
                /*tkInt64*/       TInt64Property.Int64PropertyFactory.Instance,
                /*tkDynArray*/    null
            };

            // Both lists are created lazily by RegisterPropertyMapper and RegisterComponentEditor,
            // so they start out null.
            PropertyMappers = null;
            ComponentEditorEntries = null;
            // A name table indexed by position. Empty strings fill the positions that have no
            // name.
            TypeKindNames = new string[] { "Unassigned", "Null", "Smallint", "Integer", "Single", "Double", "Currency", "Date", "OleStr", "", "", "Boolean", "", "", "", "", "Shortint", "Byte", "Word", "LongWord", "Int64" };
            Elrevia.Delphi.Units.System.AddFinalization(new _FinalizeHandler(Finalization));
            RegisterEditorHooks();
        }
    }
}
