using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.Themes
{
    public partial class TThemeServices
    {
        /// <summary>The window element; its root (the whole window) is part 0, state 0.</summary>
        public TThemedElementDetails GetElementDetails(TThemedWindow Detail)
        {
            TThemedElementDetails Result = new TThemedElementDetails();
            Result.Element = TThemedElement.teWindow;
            return Result;
        }
    }
}
