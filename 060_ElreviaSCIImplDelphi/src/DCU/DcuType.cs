/*
 * Wraps one compiled Delphi type so it can be queried as a read-only SciType and as a reference to
 * the element it names. Kind, the array checks and the rank come from a type form computed once by
 * the file's helper. The base type is derived from the concrete SymType's own form and cached as a
 * child DcuType owned by this one. Reference text comes from the helper's type string, and the
 * referenced element is found through the base type or by looking that text up in the project and
 * then through SearchInMSCorLib.
 */
using System;

using com.elrevia.tg.sci;
using Elrevia.SCI.Impl.Delphi.resolver;
using Elrevia.Studio.Delphi.STAPI;
namespace Elrevia.SCI.Impl.Delphi.DCU
{
    /// <summary>
    /// Read-only view of one compiled type, offered both through SciType/SciReference and through
    /// their com.elrevia.tg.sci twins. Every setter and Set call does nothing and every CanSet
    /// call returns false.
    /// </summary>
    class DcuType : DcuObject, SciType, SciReference, com.elrevia.tg.sci.SciType, com.elrevia.tg.sci.SciReference
    {
        /// <summary>
        /// Classification from file.helper, used by Kind, ArrayRank, isArray and isVoid; BaseType
        /// reads type.Form instead.
        /// </summary>
        DelphiTypeForm form;
        Elrevia.Delphi.SymType type;
        IDelphiSymbol declaration_symbol;
        /// <summary>
        /// Result of the first BaseType read; base_type_cashed records that it is set, so a null
        /// result is cached too.
        /// </summary>
        DcuType cashed_base;
        bool base_type_cashed;
        
        internal SciExpression ExpressionFromType
        {
            //delphi didn't support this
            get { return null;}            
        }

        /// <summary>
        /// The symbol is handed on to every base-type child, and ReferenceText uses it to blank
        /// text that equals the declaration's signature.
        /// </summary>
        internal DcuType(DcuFile file, DcuObject owner, IDelphiSymType type, IDelphiSymbol declaration_symbol)
            : base(file, owner)
        {
            // Cast to the concrete SymType because BaseType needs its Form and the pointer, set
            // and array subclasses.
            this.type = (Elrevia.Delphi.SymType)type;
            this.form = file.helper.GetTypeForm(type);
            this.declaration_symbol = declaration_symbol;
        }        
        #region SciType Members

        /// <summary>
        /// Pointers give their pointee, sets their element type or the helper's integer type when
        /// the set carries none, and arrays their element type only when the array type's name
        /// starts with '$'; every other form has no base. A missing type returns null without being
        /// cached.
        /// </summary>
        SciType SciType.BaseType
        {
            get
            {
                if (base_type_cashed)
                    return cashed_base;
                Elrevia.Delphi.SymType baseType = null;
                if (type == null)
                    return null;

                switch (type.Form)
                {
                    case Elrevia.Delphi.TypeForm.TF_POINTER:
                        Elrevia.Delphi.PointerType pt = (Elrevia.Delphi.PointerType)type;
                        baseType = pt.BaseType;
                        break;
                    case Elrevia.Delphi.TypeForm.TF_SET:
                        Elrevia.Delphi.SetType st = (Elrevia.Delphi.SetType)type;
                        if (st.BaseType == null)
                            baseType = (Elrevia.Delphi.SymType)file.helper.GetInteger();
                        else
                            baseType = st.BaseType;
                        break;
                    case Elrevia.Delphi.TypeForm.TF_ARRAY:
                        Elrevia.Delphi.ArrayType at = (Elrevia.Delphi.ArrayType)type;
                        if (at.Name.StartsWith("$"))
                            baseType = at.ElementType;
                        break;
                }
                // The child is owned by this instance and keeps the same declaration symbol, so it
                // also blanks text equal to that declaration's signature.
                if (baseType != null)
                    cashed_base = new DcuType(file, this, baseType, declaration_symbol);
                base_type_cashed = true;
                return cashed_base;
            }
        }

        /// <summary>
        /// Void, reference and array forms give those kinds; sets, long and wide strings and the
        /// forms not listed, records and classes included, are Normal types.
        /// </summary>
        SciTypeKind SciType.Kind
        {
            get 
            {
                switch (form)
                {
                    case DelphiTypeForm.tfVoid:
                        return SciTypeKind.Void;

                    case DelphiTypeForm.tfReference:
                        return SciTypeKind.Pointer;

                    case DelphiTypeForm.tfArray:
                        return SciTypeKind.Array;

                    case DelphiTypeForm.tfSet:
                        return SciTypeKind.Normal;

                    case DelphiTypeForm.tfLString:
                    case DelphiTypeForm.tfWString:
                        return SciTypeKind.Normal;

                }
                return SciTypeKind.Normal; 
            }
        }

       

        /// <summary>
        /// Not cached: each read recomputes the reference text and resolves the element again.
        /// </summary>
        string SciType.CanonicalText => ((SciType)this).GetCanonicalText();
        string SciType.GetCanonicalText()
        {
            return DelphiLanguage.TransformQN2Canonical(this.AsSciReference.ReferenceText, AsSciReference.ReferencedElement);
        }

        /// <summary>
        /// Dimensions are not inspected: any array form reports rank 1.
        /// </summary>
        int SciType.ArrayRank
        {
            get
            {
                if (form == DelphiTypeForm.tfArray)
                    return 1;
                return 0;
            }
        }

        bool SciType.isNull()
        {
            return false;
        }

        bool SciType.isArray()
        {
            return form == DelphiTypeForm.tfArray;
        }

        bool SciType.isVoid()
        {
            return form == DelphiTypeForm.tfVoid;
        }

        void SciType.SetText(string text)
        {
        }

        bool SciType.CanSetText(string text)
        {
            return false;
        }

        #endregion
        #region SciReference Members

        SciObject SciReference.Owner
        {
            get { return owner; }
        }

        /// <summary>
        /// E.g. for a pointer the answer is whatever the pointee type resolves to, so resolution
        /// follows base types down until one has none and is then looked up by its own text.
        /// </summary>
        SciElement SciReference.ReferencedElement
        {
            get
            {
                if (AsSciType.BaseType!=null)
                    return ((SciReference)AsSciType.BaseType).ReferencedElement;

                string s = AsSciReference.ReferenceText;
                // Empty text, including text blanked against the declaration, means no element.
                if (s.Length == 0)
                    return null;
                // The project is searched first and SearchInMSCorLib only when that fails; a miss
                // in both gives null.
                SciElement elem = file.project.Find(s);
                if (elem != null)
                    return elem;
                elem = file.project.SearchInMSCorLib(s);
                if (elem != null)
                    return elem;
                return null;
            }
            set
            {
            }
        }

        bool SciReference.CanSetReferencedElement(SciElement element)
        {
            return false;
        }

        string SciReference.ReferenceText
        {
            get
            {
                // Recomputed from the helper on every read; a null string from it also ends up as
                // empty text.
                string name = file.helper.GetTypeString(type);

                /*something like symbol declaration*/
                if (declaration_symbol != null)
                {
                    string symbol_string = file.helper.GetSymbolSignature(declaration_symbol);
                    // When the type string equals the declaration's signature, ignoring case,
                    // nothing is reported.
                    if (String.Compare(name, symbol_string, true) == 0)
                        name = null;
                }


                if (name == null)
                    return String.Empty;
                return name;

            }
            set
            {
            }
        }

        /// <summary>
        /// Only the com.elrevia.tg.sci twin has const and volatile checks, and both always return
        /// false.
        /// </summary>
        bool com.elrevia.tg.sci.SciType.isConst()
        {
            return false;
        }

        bool com.elrevia.tg.sci.SciType.isVolatile()
        {
            return false;
        }

        bool SciReference.CanSetReferenceText(string text)
        {
            return false;
        }

        #endregion
       
        #region attributes
        private SciType AsSciType
        {
            get { return this; }
        }
        
        #endregion

        #region JSci
        string com.elrevia.tg.sci.SciType.getCanonicalText()
        {
            return AsSciType.GetCanonicalText();
        }

        void com.elrevia.tg.sci.SciType.setText(string text)
        {
            AsSciType.SetText(text);
        }

        bool com.elrevia.tg.sci.SciType.canSetText(string text)
        {
            return AsSciType.CanSetText(text);
        }

        bool com.elrevia.tg.sci.SciType.isVoid()
        {
            return AsSciType.isVoid();
        }

        bool com.elrevia.tg.sci.SciType.isArray()
        {
            return AsSciType.isArray();
        }

        bool com.elrevia.tg.sci.SciType.isNull()
        {
            return AsSciType.isNull();
        }

        com.elrevia.tg.sci.SciType com.elrevia.tg.sci.SciType.getBaseType()
        {
            return (com.elrevia.tg.sci.SciType)AsSciType.BaseType;
        }

        int com.elrevia.tg.sci.SciType.getTypeKind()
        {
            // Returns the numeric value of the SciTypeKind chosen by Kind.
            return (int)AsSciType.Kind;
        }

        int com.elrevia.tg.sci.SciType.getArrayRank()
        {
            return AsSciType.ArrayRank;
        }

        /// <summary>
        /// Typed self-reference that reaches the explicitly implemented unqualified SciReference
        /// members.
        /// </summary>
        private SciReference AsSciReference
        {
            get { return this; }
        }

        com.elrevia.tg.sci.SciElement   com.elrevia.tg.sci.SciReference.getReferencedElement()
        {
            return (com.elrevia.tg.sci.SciElement)AsSciReference.ReferencedElement;
        }

        void   com.elrevia.tg.sci.SciReference.setReferencedElement(com.elrevia.tg.sci.SciElement element)
        {
            AsSciReference.ReferencedElement = (SciElement)element;
        }

        bool   com.elrevia.tg.sci.SciReference.canSetReferencedElement(com.elrevia.tg.sci.SciElement element)
        {
            return AsSciReference.CanSetReferencedElement((SciElement)element);
        }

        string   com.elrevia.tg.sci.SciReference.getReferenceText()
        {
            return AsSciReference.ReferenceText;
        }

        void   com.elrevia.tg.sci.SciReference.setReferenceText(string text)
        {
            AsSciReference.ReferenceText = text;
        }

        bool   com.elrevia.tg.sci.SciReference.canSetReferenceText(string text)
        {
            return AsSciReference.CanSetReferenceText(text);
        }

        com.elrevia.tg.sci.SciObject    com.elrevia.tg.sci.SciReference.getOwner()
        {
            return (com.elrevia.tg.sci.SciObject)AsSciReference.Owner;
        }
        #endregion

    }
}
