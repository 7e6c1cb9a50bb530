/*
 * Holds one guide for the designer: its index, its kind, the item it belongs to and its rectangle
 * in designer coordinates. The constructor wraps the item with the designer and converts the guide
 * rectangle out of the parent's local space. After that, read-only properties expose the stored
 * values. The other members pass Delphi-style object operations on to TObjectHelper, and the
 * static constructor makes sure the Designer unit is set up first.
 */
namespace Elrevia.Vcl.Design {
    using System;
    using System.Runtime.CompilerServices;
    
    internal partial class GuideHint {
        internal int GuideIndex;
        internal TGuideType GuideKind;
        internal IItemWrapper ItemWrapper;
        internal IItemGuidelines ItemGuidelines;
        /// <summary>
        /// In designer-surface coordinates when the item has a parent; otherwise it is the
        /// rectangle exactly as passed in.
        /// </summary>
        internal TRect GuideBounds;
        
        public GuideHint([System.Runtime.InteropServices.InAttribute()] IItemEx AItem, [System.Runtime.InteropServices.InAttribute()] IItemGuidelines AItemGuidelines, TDesigner ADesigner, int AGuide, TGuideType AGuideType, [System.Runtime.InteropServices.InAttribute()] TRect AGuideRect) {
            // The wrapper is created before Owner is read, because the parent is taken from the
            // wrapper's Item.
            this.ItemWrapper = new DesignItemWrapper(AItem, ADesigner);
            this.ItemGuidelines = AItemGuidelines;
            this.GuideKind = AGuideType;
            // AGuideRect is treated as local to this parent, not to the item itself.
            IItem Owner = this.ItemWrapper.Item.Parent;
            if ((Owner != null)) {
                // Each corner is mapped on its own from local to global to designer space, and the
                // rectangle is rebuilt from the two points. For example, with the parent at global
                // (100,50) and a one-to-one designer mapping, a guide (10,0)-(10,200) becomes
                // (110,50)-(110,250).
                this.GuideBounds = Elrevia.Vcl.Units.Types.Rect(ADesigner.DesignSurface.GlobalToDesigner(Owner.LocalToGlobal(AGuideRect.TopLeft)), ADesigner.DesignSurface.GlobalToDesigner(Owner.LocalToGlobal(AGuideRect.BottomRight)));
            }
            else {
                // With no parent there is nothing to map through, so the rectangle is kept with no
                // conversion.
                this.GuideBounds = AGuideRect;
            }
            this.GuideIndex = AGuide;
        }
        
        /// <summary>
        /// Browsable(false) keeps these properties out of the property browser.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public int Guide {
            get {
                return this.GuideIndex;
            }
        }
        
        [System.ComponentModel.BrowsableAttribute(false)]
        public TGuideType GuideType {
            get {
                return this.GuideKind;
            }
        }
        
        [System.ComponentModel.BrowsableAttribute(false)]
        public TRect GuideRect {
            get {
                return this.GuideBounds;
            }
        }
        
        [System.ComponentModel.BrowsableAttribute(false)]
        public IItemWrapper Item {
            get {
                return this.ItemWrapper;
            }
        }
        
        /// <summary>
        /// Release goes through TObjectHelper rather than any logic in this class.
        /// </summary>
        public void Free() {
            Elrevia.Delphi.TObjectHelper.Free(this);
        }
        
        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
        public Elrevia.Delphi.ClassReference ClassType() {
            return Elrevia.Delphi.TObjectHelper.ClassType(this);
        }
        
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static System.String ClassName(GuideHint.ClassReference Self) {
            return Elrevia.Delphi.TObjectHelper.ClassName(Self);
        }
        
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static System.Boolean ClassNameIs(GuideHint.ClassReference Self, [System.Runtime.InteropServices.InAttribute()] System.String Name) {
            return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
        }
        
        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static Elrevia.Delphi.ClassReference ClassParent(GuideHint.ClassReference Self) {
            return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
        }
        
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static System.Type ClassInfo(GuideHint.ClassReference Self) {
            return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
        }
        
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static System.Boolean InheritsFrom(GuideHint.ClassReference Self, Elrevia.Delphi.ClassReference AClass) {
            return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
        }
        
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static System.Reflection.MemberInfo MethodAddress(GuideHint.ClassReference Self, [System.Runtime.InteropServices.InAttribute()] System.String AName) {
            return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
        }
        
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static System.String MethodName(GuideHint.ClassReference Self, System.Reflection.MemberInfo ACode) {
            return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
        }
        
        public System.Object FieldAddress([System.Runtime.InteropServices.InAttribute()] System.String AName) {
            return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
        }
        
        public void Dispatch(ref System.Object Message) {
            Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }
        
        /// <summary>
        /// Runs the Designer unit's class constructor before GuideHint is first used, so that
        /// unit's static state is ready beforehand.
        /// </summary>
        static GuideHint() {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.Designer).TypeHandle);
        }
    }
}
