    namespace Elrevia.Vcl.Controls
{
    using System;
    using Elrevia.Delphi;
    
  
    public partial class TWinControlActionLinkClass : TAliasTypeBase
    {
      public TWinControlActionLinkClass() : base() {}
      /// <summary>
      /// Returns the original type associated to this alias type.
      /// </summary>
      public Type GetOriginalType()
      {
        // Maps this alias to the class reference type of TWinControlActionLink.
        return typeof(Elrevia.Vcl.Controls.TWinControlActionLink.jr);
      }
    }
}
