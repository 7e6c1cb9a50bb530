/*
 * Wraps a type taken from a template or its members and resolves it in the context of one
 * instantiation. The original type supplies the kind, rank, void, array and null checks, the
 * reference text, and the fallback canonical text. GetReferencedElement replaces a reference to a
 * template parameter with the argument bound at the nearest matching instantiation, found by
 * walking up from the start point. It also rebuilds parametrized types as ClassInstantiation
 * objects with wrapped arguments. Base types, generic arguments and member-access left sides are
 * wrapped again with the same start point, so resolution stays in one context. The
 * com.elrevia.tg.sci members cast and forward.
 */
using System;

using Elrevia.SCI;
using Elrevia.SCI.Ext;

namespace Elrevia.SCI.Impl.Common.Instantiations {

    internal class InstantiationType : ObjectImpl, SciType, SciReference, Elrevia.SCI.Ext.SourceReferenceEx, com.elrevia.tg.sci.SciType {
        /// <summary>
        /// SciReference.Owner reports this owner. Nested wraps pass this object as their owner but
        /// keep startPoint, which anchors the upward scan, and type, which is the unresolved
        /// original.
        /// </summary>
        private SciObject owner;
        private SciType type;
        private SciElement startPoint;

        private InstantiationType(SciObject owner_, SciElement sp, SciType type_) {
            owner = owner_;
            startPoint = sp;
            type = type_;
        }
        #region SciObject Members

        protected override SciObject CorrespondingObject {
            get {
                return type;
            }
        }

        #endregion

        #region SourceReferenceEx Members

        /// <summary>
        /// Always reports that an update is needed.
        /// </summary>
        bool Elrevia.SCI.Ext.SourceReferenceEx.UpdateNeeded {
            get {
                return true;
            }
        }

        /// <summary>
        /// For a parametrized type, each generic argument of the original is wrapped with this
        /// object as owner and the same start point. Every other kind returns null rather than an
        /// empty sequence.
        /// </summary>
        System.Collections.IEnumerable Elrevia.SCI.Ext.SourceReferenceEx.Parameters {
            get {
                if (((SciType)type).Kind==SciTypeKind.Parametrized) {
                    System.Collections.IEnumerable coiso=((SourceReferenceEx)type).Parameters;

                    return AlgUtil.Map( coiso, delegate( object o ) {
                                                   return Create( this, startPoint, (SciType) o );
                                               } );
                }

                return null;
            }
        }

        SciReference SourceReferenceEx.ReferenceName {
            get {
                return ((SourceReferenceEx) type).ReferenceName;
            }
        }

        /// <summary>
        /// The left side is wrapped in the same way; Create returns null when the original has no
        /// left side, and the cast lets null through.
        /// </summary>
        SciReference SourceReferenceEx.LeftSideOfMemeberAccess {
            get {
                return (SciReference) Create( this, startPoint, (SciType) ((Elrevia.SCI.Ext.SourceReferenceEx) type).LeftSideOfMemeberAccess );
            }
        }

        string Elrevia.SCI.Ext.SourceReferenceEx.ReferenceNamespaceAliaseQualifier {
            get {
                return ((SourceReferenceEx) type).ReferenceNamespaceAliaseQualifier;
            }
        }

        #endregion

        /// <summary>
        /// Resolves what the wrapped type refers to inside this instantiation. Each call computes
        /// the result anew, and the parametrized case builds a new ClassInstantiation every time.
        /// </summary>
        private SciElement GetReferencedElement() {
            switch ( type.Kind ) {
                // The original reference points to a template instantiation. Its template is taken
                // as a class and its arguments are re-wrapped, so any template parameters among
                // them are resolved from startPoint as well.
                case SciTypeKind.Parametrized:
                    SciElement temOrTemInst=((SciReference)type).ReferencedElement;

                    SciClass tem=(SciClass)((SciTemplateInstantiation)temOrTemInst).InstantiatedTemplate;

                    // The containing class is kept only when it is itself an instantiation or a
                    // child instantiation; otherwise the `as` yields null and the new
                    // instantiation has no parent instantiation.
                    SciElement parInst = tem.ContainingClass is SciTemplateInstantiation ? (SciTemplateInstantiation) tem.ContainingClass : (SciElement) (tem.ContainingClass as SciTemplateChildInstantiation);


                    System.Collections.ArrayList args = new System.Collections.ArrayList();
                    foreach ( SciTemplateSpecializedParameter arg in ((SciTemplateInstantiation) temOrTemInst).SpecializedParameters ) {
                        args.Add( Create( this, startPoint, (SciType) arg.Value ) );
                    }

                    ClassInstantiation clinst = new ClassInstantiation( parInst, (SciTemplate) tem, args );
                    return clinst;
                case SciTypeKind.Normal:
                    SciElement ret = ((SciReference) type).ReferencedElement;
                    // A reference to a template parameter is replaced by the argument bound where
                    // the scan finds the template that declares the parameter.
                    if (ret is SciTemplateNonSpecializedParameter) {
                        SciElement nonSpecParElem = ((SciTemplateNonSpecializedParameter) ret).Owner;
                        SciElement nonSpezOwner = InstantiationUtil.GetRealTemplate( nonSpecParElem );
                        
                        // At each level the real template of the scanned element is compared with
                        // the one that owns the parameter. For example, if parameter T belongs to
                        // class C and the scan reaches an instantiation of C whose argument T is
                        // X, the element referenced by X is returned. If the match is not an
                        // instantiation, or no argument has that name, the parameter itself is
                        // returned.
                        SciElement scanElement = startPoint;
                        while (scanElement!=null) {
                            if (InstantiationUtil.GetRealTemplate(scanElement) == nonSpezOwner) {
                                if (scanElement is SciTemplateInstantiation) {
                                    foreach (SciTemplateSpecializedParameter par in ((SciTemplateInstantiation) scanElement).SpecializedParameters) {
                                        if (par.Name.Equals(((SciTemplateNonSpecializedParameter) ret).Name)) {
                                            return ((SciReference) (SciType) par.Value).ReferencedElement;
                                        }
                                    }
                                }

                                return ret;
                            }

                            // Members and classes move to their containing class; any other
                            // element is treated as a parameter and moves to its owner. When a
                            // containing class is null the loop ends and the unresolved parameter
                            // is returned.
                            if (scanElement is SciMember) {
                                scanElement = ((SciMember) scanElement).ContainingClass;

                            }else
                                if (scanElement is SciClass) {
                                scanElement = ((SciClass) scanElement).ContainingClass;
                            } else {
                                scanElement = (SciElement) ((SciParameter) scanElement).Owner;
                            }

                        }

                        return ret;

                    }
                    return ret;
                // Arrays and pointers resolve to the referenced element of their wrapped base
                // type.
                case SciTypeKind.Array:
                case SciTypeKind.Pointer:
                    return ((SciReference) Create( this, startPoint, type.BaseType )).ReferencedElement;
            }

            // Primitive types and any other kind reference no element.
            return null;
        }


        /// <summary>
        /// The owner also serves as the start point, so it must be a SciElement. A null type gives
        /// null, which lets callers wrap optional types without checking.
        /// </summary>
        internal static SciType Create( SciObject owner, SciType type ) {
            if ( type==null ) {
                return null;
            }

            return new InstantiationType( owner, (SciElement) owner, type );
        }

        /// <summary>
        /// Keeps an explicit start point; nested wraps use this overload so they resolve from the
        /// same place as their parent.
        /// </summary>
        internal static SciType Create( SciObject owner, SciElement sp, SciType type ) {
            if ( type==null ) {
                return null;
            }

            return new InstantiationType( owner, sp, type );
        }

        #region SciType Members

        string SciType.CanonicalText => ((SciType)this).GetCanonicalText();
        /// <summary>
        /// Normal and parametrized types give the qualified name of the resolved element, falling
        /// back to the original text when nothing resolves. Arrays and pointers build on the
        /// resolved base type's text. Primitive types keep the original text, and any other kind
        /// gives null.
        /// </summary>
        string SciType.GetCanonicalText() {
            switch ( type.Kind ) {
                case SciTypeKind.Parametrized:
                case SciTypeKind.Normal:
                    SciElement el = GetReferencedElement();
                    if ( el==null ) {
                        return type.GetCanonicalText();
                    }
                    return el.QualifiedName;
                case SciTypeKind.Array:
                    // There are rank minus one commas between the brackets: rank 1 gives "T[]" and
                    // rank 2 gives "T[,]", where T is the resolved base text.
                    return Create( this, startPoint, type.BaseType ).GetCanonicalText() + "[" + new string( ',', type.ArrayRank-1 ) + "]";
                case SciTypeKind.Pointer:
                    return Create( this, startPoint, type.BaseType ).GetCanonicalText() + "*";
                case SciTypeKind.Primitive:
                    return type.GetCanonicalText();
            }

            return null;
        }

        bool SciType.CanSetText(string text) {
            return false;
        }

        void SciType.SetText(string text) {
            throw new Exception("The method or operation is not implemented.");
        }

        bool SciType.isVoid() {
            return type.isVoid();
        }

        bool SciType.isArray() {
            return type.isArray();
        }

        bool SciType.isNull() {
            return type.isNull();
        }

        /// <summary>
        /// The base type is wrapped with the same start point; Create yields null when the original
        /// has no base type.
        /// </summary>
        SciType SciType.BaseType {
            get {
                return Create( this, startPoint, type.BaseType );
            }
        }

        SciTypeKind SciType.Kind {
            get {
                return type.Kind;
            }
        }

        int SciType.ArrayRank {
            get {
                return type.ArrayRank;
            }
        }

        #endregion

        #region SciReference Members

        SciElement SciReference.ReferencedElement {
            get {
                return GetReferencedElement();
            }
            set {
                throw new Exception("The method or operation is not implemented.");
            }
        }

        bool SciReference.CanSetReferencedElement(SciElement element) {
            return false;
        }

        /// <summary>
        /// Returns the original reference text, not a resolved name.
        /// </summary>
        string SciReference.ReferenceText {
            get {
                return ((SciReference) type).ReferenceText;
            }
            set {
                throw new Exception("The method or operation is not implemented.");
            }
        }

        bool SciReference.CanSetReferenceText(string text) {
            return false;
        }

        SciObject SciReference.Owner {
            get {
                return owner;
            }
        }
        #endregion

        private SciType AsSciType { get { return this; } }
        private SciReference AsSciReference { get { return this; } }

        string com.elrevia.tg.sci.SciType.getCanonicalText() {
            return AsSciType.GetCanonicalText();
        }

        void com.elrevia.tg.sci.SciType.setText(string text) {
            AsSciType.SetText(text);
        }

        bool com.elrevia.tg.sci.SciType.canSetText(string text) {
            return AsSciType.CanSetText(text);
        }

        bool com.elrevia.tg.sci.SciType.isVoid() {
            return AsSciType.isVoid();
        }

        bool com.elrevia.tg.sci.SciType.isArray() {
            return AsSciType.isArray();
        }

        bool com.elrevia.tg.sci.SciType.isNull() {
            return AsSciType.isNull();
        }

        int com.elrevia.tg.sci.SciType.getTypeKind() {
            return (int) AsSciType.Kind;
        }

        int com.elrevia.tg.sci.SciType.getArrayRank() {
            return AsSciType.ArrayRank;
        }

        com.elrevia.tg.sci.SciType com.elrevia.tg.sci.SciType.getBaseType() {
            return (com.elrevia.tg.sci.SciType) AsSciType.BaseType;
        }

        com.elrevia.tg.sci.SciElement com.elrevia.tg.sci.SciReference.getReferencedElement() {
            return (com.elrevia.tg.sci.SciElement) AsSciReference.ReferencedElement;
        }

        void com.elrevia.tg.sci.SciReference.setReferencedElement(com.elrevia.tg.sci.SciElement element) {
            AsSciReference.ReferencedElement = (SciElement) element;
        }

        bool com.elrevia.tg.sci.SciReference.canSetReferencedElement(com.elrevia.tg.sci.SciElement element) {
            return AsSciReference.CanSetReferencedElement((SciElement) element);
        }

        string com.elrevia.tg.sci.SciReference.getReferenceText() {
            return AsSciReference.ReferenceText;
        }

        void com.elrevia.tg.sci.SciReference.setReferenceText(string text) {
            AsSciReference.ReferenceText = text;
        }

        bool com.elrevia.tg.sci.SciReference.canSetReferenceText(string text) {
            return AsSciReference.CanSetReferenceText(text);
        }

        com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciReference.getOwner() {
            return (com.elrevia.tg.sci.SciObject) AsSciReference.Owner;
        }

        /// <summary>
        /// Both qualifier checks always report false and do not consult the original type.
        /// </summary>
        public bool isConst()
        {
            return false;
        }

        public bool isVolatile()
        {
            return false;
        }
    }
}
