/*
 * Alias type built on TAliasTypeBase whose GetOriginalType reports THeaderSection.nr as the type
 * it stands for.
 */
using System;
using Elrevia.Delphi;

namespace Elrevia.Vcl.ComCtrls {
    public class THeaderSectionClass : TAliasTypeBase {
        #region Constructors
        public THeaderSectionClass() : base() {
        }
        #endregion
        #region Methods
        public Type GetOriginalType() {
            return typeof(THeaderSection.nr);
        }
        #endregion
    }
}
