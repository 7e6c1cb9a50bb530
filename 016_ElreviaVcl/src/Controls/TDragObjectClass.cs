    namespace Elrevia.Vcl.Controls
{
    using System;
    using Elrevia.Delphi;
    
  
    public partial class TDragObjectClass : TAliasTypeBase
    {
      public TDragObjectClass() : base() {}
      /// <summary>
      /// Returns the original type associated to this alias type.
      /// </summary>
      public Type GetOriginalType()
      {
        // Maps this alias to the class reference type of TDragObject.
        return typeof(Elrevia.Vcl.Controls.TDragObject.gw);
      }
    }
}
