/*
 * Single call that supplies a TCustomImageList.
 */
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design
{
	[Guid("FFC2FA21-BD3B-4BAA-96CF-4E6446FF4454")]
	public interface IImageListProvider
	{
		TCustomImageList GetImageList();
	}
}
