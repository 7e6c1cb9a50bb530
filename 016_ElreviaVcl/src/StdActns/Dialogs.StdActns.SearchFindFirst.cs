/*
 * Same action as TSearchFind except that its constructor sets the inherited FFindFirst flag to
 * true.
 */
namespace Elrevia.Vcl.StdActns
{
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl;
    using Elrevia.Vcl.ActnList;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.Dialogs;
    using Elrevia.Vcl.Graphics;
    using Elrevia.Vcl.ImgList;
    using System.ComponentModel;
    
    ///<summary>Searches from the beginning of the text.</summary>
    public partial class TSearchFindFirst : TSearchFind {
        public TSearchFindFirst(System.ComponentModel.Component AOwner) : 
                base(AOwner) {
            // Assigned after base(AOwner) returns, so it overrides whatever the base constructor
            // left in the flag.
            FFindFirst=true;
        }
        
        static TSearchFindFirst() {
            // Makes the unit's class constructor run before first use.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor((typeof(Elrevia.Vcl.StdActns.Unit)).TypeHandle);
        }
    }
}
