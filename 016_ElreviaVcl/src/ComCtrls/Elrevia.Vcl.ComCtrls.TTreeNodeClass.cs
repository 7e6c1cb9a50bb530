/*
 * Alias type built on TAliasTypeBase whose GetOriginalType reports TTreeNode.nv as the type it
 * stands for.
 */
using System;
using Elrevia.Delphi;

namespace Elrevia.Vcl.ComCtrls {
    public class TTreeNodeClass : TAliasTypeBase {
        #region Constructors
        public TTreeNodeClass() : base() {
        }
        #endregion
        #region Methods
        public Type GetOriginalType() {
            return typeof(TTreeNode.nv);
        }
        #endregion
    }
}
