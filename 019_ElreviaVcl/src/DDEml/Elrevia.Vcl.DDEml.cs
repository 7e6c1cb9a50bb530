/*
 * Declares the DDE callback delegate, with handles and conversation values passed as integers.
 */
using System.Runtime.CompilerServices;
using Elrevia.Vcl;
using Elrevia.Vcl.Windows;
namespace Elrevia.Vcl.DDEml
{
public delegate int PFNCALLBACK(uint CallType, uint Fmt, int Conv, int hsz1, int hsz2, int Data, uint Data1, uint Data2);

} // Elrevia.Vcl.DDEml
