/*
 * COM-visible sink with two methods that each take a single message string, one for errors and one
 * for warnings.
 */
#pragma warning disable 109

namespace com.elrevia.cbuilder.build.explorer
{



using System.Resources;
using System.Runtime.InteropServices;

/// <date>  01/06/2003 21:23:52
/// </date>
[ComVisible(true)]
[Guid("3018A646-EEBB-417d-BDFC-0EBA628D36CE")]
public interface IErrorHandler
{
	void  error(System.String  message);
	void  warning(System.String  message);
} // IErrorHandler
}
