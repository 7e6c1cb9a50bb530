/*
 * Keeps global registries that map component classes or interface sets to sprig classes and root
 * sprig factories for the designer's object tree view, together with shared image index constants
 * and caption resource keys. Registering lazily creates each list. A lookup returns the registered
 * match only when it inherits from a required minimum class. EnsureInitialized reads image offsets
 * from an IDE service and installs one design notifier. The static constructor hooks
 * FreeEditorGroups into group change notifications so both registries drop a group's entries, and
 * Finalization frees the lists and removes both hooks.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Studio.Interop;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using System;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace Elrevia.Vcl.Design.Units
{
    using Attribute = System.Attribute;

    using Elrevia.Vcl.Units;

    public sealed class TreeIntf
    {
        public static bool GShowClassNameInTreeView = false;

        // Image / State index offsets
        public static int GImageOffset = -1;
        public static int GStateImageOffset = -1;
        public static int GToolButtonImageOffset = -1;

        // Shared images
        public const byte CFakeSprigImage = 0;
        public const byte CFakeCollectionSprigImage = 1;
        public const byte CPersistentSprigImage = 2;
        public const byte CCollectionSprigImage = 3;
        public const byte CComponentSprigImage = 4;
        public const byte CDataModuleSprigImage = 5;
        public const byte CControlSprigImage = 6;
        public const byte CUIControlSprigImage = 7;
        public const byte CUIContainerSprigImage = 8;
        public const byte CFormSprigImage = 9;
        /// <summary>
        /// Equals the number of shared images above, 0 through 9.
        /// </summary>
        public const byte CGhostedOffset = 10;

        // State images
        public const byte CNoStateImage = 0;
        public const byte CCheckOutStateImage = 1;

        // Abstract element names    
        public const string CCollectionName = "<Collection.%s>";

        /// <summary>
        /// Index 0 yields the UI control image and index 1 yields the UI container image.
        /// </summary>
        public static readonly int[] CUIControlImageIndex = { TreeIntf.CUIControlSprigImage, TreeIntf.CUIContainerSprigImage };

        public static TCopySprigGlyphFunc CopySprigGlyphFunc = null;

        /// <summary>
        /// Both registries stay null until their first registration, so every lookup and group
        /// release checks for null first.
        /// </summary>
        internal static TSprigTypeList sprigTypes = null;
        internal static TSprigTypeList rootSprigTypes = null;
        [TResourceKeyStringAttribute]
        public const string sAddCaption = "Elrevia.Vcl.Design.TreeIntf:sAddCaption";
        [TResourceKeyStringAttribute]
        public const string SUnnamedItemCaption = "Elrevia.Vcl.Design.TreeIntf:SUnnamedItemCaption";
        /// <summary>
        /// Set once by EnsureInitialized and unregistered by Finalization.
        /// </summary>
        internal static IDesignNotification designNotifier;
        /// <summary>
        /// The single shared root sprig list; RootSprigList creates it on demand and Finalization
        /// frees it.
        /// </summary>
        internal static TRootSprigList rootSprigs = null;

        [TResourceKeyStringAttribute]
        public const string sAdd = "Elrevia.Vcl.Design.TreeIntf:sAdd";
        [TResourceKeyStringAttribute]
        public const string sDelete = "Elrevia.Vcl.Design.TreeIntf:sDelete";
        [TResourceKeyStringAttribute]
        public const string sUp = "Elrevia.Vcl.Design.TreeIntf:sUp";
        [TResourceKeyStringAttribute]
        public const string sDown = "Elrevia.Vcl.Design.TreeIntf:sDown";
        [TResourceKeyStringAttribute]
        public const string sHintAdd = "Elrevia.Vcl.Design.TreeIntf:sHintAdd";
        [TResourceKeyStringAttribute]
        public const string sHintDelete = "Elrevia.Vcl.Design.TreeIntf:sHintDelete";
        [TResourceKeyStringAttribute]
        public const string sHintMoveUp = "Elrevia.Vcl.Design.TreeIntf:sHintMoveUp";
        [TResourceKeyStringAttribute]
        public const string sHintMoveDown = "Elrevia.Vcl.Design.TreeIntf:sHintMoveDown";

        /// <summary>
        /// Hooks FreeEditorGroups into group change notifications when the class is first used;
        /// Finalization removes the same hook.
        /// </summary>
        static TreeIntf()
        {
            RegisterGroupNotification();
        }

        internal static void EnsureInitialized()
        {
            IInteropObjectTreeViewImageOffsets offsets;

            // One-time initialization to get tree view image offsets
            if (GImageOffset < 0)
            {
                offsets = ElreviaIDE.GetService(typeof(IInteropObjectTreeViewImageOffsets)) as IInteropObjectTreeViewImageOffsets;
                // When the service is missing, GImageOffset stays below zero, so the next call
                // tries again; the three offsets are only ever set together.
                if (offsets != null)
                {
                    GImageOffset = offsets.ImageOffset;
                    GStateImageOffset = offsets.StateImageOffset;
                    GToolButtonImageOffset = offsets.ToolButtonImageOffset;
                }
            }
            // One-time initialize tree view notification
            if (designNotifier == null)
            {
                designNotifier = new DesignNotifier();
                // The notifier is kept in designNotifier so that Finalization can unregister that
                // same instance.
                DesignIntf.RegisterDesignNotification(designNotifier);
            }
        }

        public static void RegisterSprigType([In()] [TAliasTypeAttribute(typeof(ClassReference))] ClassReference AClass, TSprig.SprigClass ASprigClass)
        {
            // Sprig registration makes sure the offsets and the design notifier are set up first;
            // the root sprig registrations below do not do this.
            EnsureInitialized();
            if (sprigTypes == null)
            {
                sprigTypes = new TSprigTypeList();
            }
            sprigTypes.Add(AClass, ASprigClass);
        }

        public static void RegisterSprigType([In()] RuntimeTypeHandle[] AInterfaces, TSprig.SprigClass ASprigClass)
        {
            EnsureInitialized();
            if (sprigTypes == null)
            {
                sprigTypes = new TSprigTypeList();
            }
            sprigTypes.Add(AInterfaces, ASprigClass);
        }

        public static TSprig.SprigClass FindBestSprigClass([TAliasTypeAttribute(typeof(ClassReference))] ClassReference AClass)
        {
            TSprig.SprigClass sprigClass;
            // Passes the base sprig class as the minimum, so the result is the registry's match as
            // long as it inherits from that base.
            sprigClass = FindBestSprigClass(AClass, TSprig.SprigClass.Instance);
            return sprigClass;
        }

        public static TSprig.SprigClass FindBestSprigClass([TAliasTypeAttribute(typeof(ClassReference))] ClassReference AClass, TSprig.SprigClass AMinimumSprigClass)
        {
            TSprig.SprigClass sprigClass;
            sprigClass = null;
            if (sprigTypes != null)
            {
                sprigClass = sprigTypes.Match(AClass);
                // A match that does not inherit from AMinimumSprigClass is discarded, so the
                // caller gets null instead of a less specific class; null is also returned when
                // nothing has been registered yet.
                if ((sprigClass != null) && !TInformant.InheritsFrom(sprigClass, AMinimumSprigClass))
                {
                    sprigClass = null;
                }
            }
            return sprigClass;
        }

        public static void RegisterRootSprigType([In()] [TAliasTypeAttribute(typeof(ClassReference))] ClassReference AClass, TRootSprig.RootSprigFactory ASprigClass)
        {
            if (rootSprigTypes == null)
            {
                rootSprigTypes = new TSprigTypeList();
            }
            rootSprigTypes.Add(AClass, ASprigClass);
        }

        public static void RegisterRootSprigType([In()] RuntimeTypeHandle[] AInterfaces, TRootSprig.RootSprigFactory ASprigClass)
        {
            if (rootSprigTypes == null)
            {
                rootSprigTypes = new TSprigTypeList();
            }
            rootSprigTypes.Add(AInterfaces, ASprigClass);
        }

        public static TRootSprig.RootSprigFactory FindBestRootSprigClass([TAliasTypeAttribute(typeof(ClassReference))] ClassReference AClass)
        {
            TRootSprig.RootSprigFactory sprigClass;
            sprigClass = FindBestRootSprigClass(AClass, TRootSprig.RootSprigFactory.Instance);
            return sprigClass;
        }

        public static TRootSprig.RootSprigFactory FindBestRootSprigClass([TAliasTypeAttribute(typeof(ClassReference))] ClassReference AClass, TRootSprig.RootSprigFactory AMinimumSprigClass)
        {
            TRootSprig.RootSprigFactory sprigClass;
            sprigClass = null;
            if (rootSprigTypes != null)
            {
                // The match is cast with as, so an entry that is not a root sprig factory yields
                // null, the same result as no match.
                sprigClass = rootSprigTypes.Match(AClass) as TRootSprig.RootSprigFactory;
                if ((sprigClass != null) && !TInformant.InheritsFrom(sprigClass, AMinimumSprigClass))
                {
                    sprigClass = null;
                }
            }
            return sprigClass;
        }

        /// <summary>
        /// Runs on a group change with the group number and removes that group's entries from both
        /// registries, skipping any registry not yet created.
        /// </summary>
        internal static void FreeEditorGroups(int group)
        {
            if (rootSprigTypes != null)
            {
                rootSprigTypes.FreeEditorGroup(group);
            }
            if (sprigTypes != null)
            {
                sprigTypes.FreeEditorGroup(group);
            }
        }

        /// <summary>
        /// Orders sprigs by the positions of their items by returning the difference of the
        /// ItemIndex values; for indices 2 and 5 the result is -3, so the first sprig sorts
        /// earlier. If either sprig has no Item, the pair compares equal.
        /// </summary>
        internal static int CompareSprigItems(Object item1, Object item2)
        {
            int result;
            if (((item1 as TSprig).Item != null) && ((item2 as TSprig).Item != null))
            {
                result = (item1 as TSprig).ItemIndex() - (item2 as TSprig).ItemIndex();
            }
            else
            {
                result = 0;
            }
            return result;
        }

        public static TRootSprigList RootSprigList()
        {
            if (rootSprigs == null)
            {
                // Created on the first call; later calls return the same instance until
                // Finalization frees it.
                rootSprigs = new TRootSprigList();
            }
            TRootSprigList result = rootSprigs;
            return result;
        }

        public static void Finalization()
        {
            {
                // Each list passes through an object local because FreeAndNil takes an object by
                // ref; the nulled local is written back so the field itself ends up null.
                Object TObjectmpl1 = rootSprigs;
                SysUtils.FreeAndNil(ref TObjectmpl1);
                rootSprigs = TObjectmpl1 as TRootSprigList;
                Object TObjectmpl2 = sprigTypes;
                SysUtils.FreeAndNil(ref TObjectmpl2);
                sprigTypes = TObjectmpl2 as TSprigTypeList;
                Object TObjectmpl3 = rootSprigTypes;
                SysUtils.FreeAndNil(ref TObjectmpl3);
                rootSprigTypes = TObjectmpl3 as TSprigTypeList;
            }
            // The hooks are removed with a new delegate over the same method and with the same
            // notifier instance that were registered.
            DesignEditors.UnnotifyGroupChange(new TGroupChangeProc(FreeEditorGroups));
            DesignIntf.UnregisterDesignNotification(designNotifier);
        }
        public static void RegisterGroupNotification()
        {
            DesignEditors.NotifyGroupChange(new TGroupChangeProc(FreeEditorGroups));
        }
    }
}
