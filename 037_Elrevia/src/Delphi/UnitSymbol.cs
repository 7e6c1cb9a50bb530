using System.Diagnostics.CodeAnalysis;

namespace Elrevia.Delphi
{
}
