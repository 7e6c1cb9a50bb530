/*
 * Models a compiled type alias as a TypeDef element whose original type is a DcuType built once
 * and returned by both interfaces.
 */
using com.elrevia.tg.sci;
using Elrevia.Studio.Delphi.STAPI;
namespace Elrevia.SCI.Impl.Delphi.DCU
{
    class DcuTypedef : DcuElement,SciTypeDef, com.elrevia.tg.sci.SciTypedef
    {
        DcuType original;


        internal DcuTypedef(DcuFile file, DcuObject owner, IDelphiSymbol sym, string name, IDelphiSymType type)
            : base(file, owner, sym, name)
        {
            kind = SciElementKind.TypeDef;
            // Passing sym as the declaration symbol makes the original type's text empty when it
            // only repeats the alias's own signature.
            this.original = new DcuType(file, this, type, sym);
        }
        #region SciTypeDef Members

        SciType SciTypeDef.OriginalType
        {
            get { return original; }
        }

        #endregion

        #region JSci

        public com.elrevia.tg.sci.SciType getOriginalType()
        {
            return (com.elrevia.tg.sci.SciType)((SciTypeDef)this).OriginalType;
        }
        #endregion
    }
}
