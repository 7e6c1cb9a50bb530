using VCL = Elrevia.Vcl;
using System.Runtime.CompilerServices;

namespace Elrevia.Vcl
{
namespace ComCtrls
{
}	/* namespace ComCtrls */
}	/* namespace Elrevia.Vcl */
