namespace Elrevia.Vcl
{
    using System.Security;
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl;
}
