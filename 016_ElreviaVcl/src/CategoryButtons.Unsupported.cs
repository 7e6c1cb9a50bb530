using Elrevia.Vcl;
using Elrevia.Delphi;


namespace Elrevia.Vcl
{
}
