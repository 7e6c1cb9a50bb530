/*
 * StringWriter over the caller's StringBuilder whose Encoding reports UTF-8 instead of
 * StringWriter's default UTF-16.
 */
namespace Elrevia.Together.DesignModel.DSModel.Impl.virtualfile {
	using System.IO;
	using System.Text;

	public class Utf8Writer : StringWriter {
		public Utf8Writer(StringBuilder buffer)
			: base(buffer) {
		}

		public override Encoding Encoding {
			get {
				return Encoding.UTF8;
			}
		}
	}
}
