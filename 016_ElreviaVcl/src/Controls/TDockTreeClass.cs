using System;
using System.Runtime.CompilerServices;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.SysConst;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Windows;


namespace Elrevia.Vcl.Controls
{
    /// <summary>
    /// Alias type for the dock tree class
    /// </summary>
    public class TDockTreeClass: Elrevia.Delphi.TAliasTypeBase
    {
        /// <summary>
        /// Returns the type this alias stands for
        /// </summary>
		public Type GetOriginalType()
		{
            // Code that resolves this alias receives the type returned here, so changing it
            // changes every use of TDockTreeClass.
            return typeof(Controls.TDockTree.fz);
		} 
    }
}
