/*
 * Declares a 2-D affine transform, set by scale, translation or six entries and read back into a
 * caller array.
 */
namespace com.tormera.modules.nlayout.graph
{
	[com.ms.vjsharp.cor.JavaInterface]
	public interface AffineTransform
	{
		void setToScale(double xs, double ys);

		void setToTranslation(double shiftX, double shiftY);

		/// <summary>
		/// The arguments come column by column: m00 and m10, then m01 and m11, then the translation
		/// pair m02 and m12.
		/// </summary>
		void setTransform(double m00, double m10, double m01, double m11, double m02, double m12);

		void getMatrix(double[] matrix);

		[com.ms.vjsharp.cor.JavaInterface]
		[com.ms.vjsharp.cor.JavaFlags(1545)]
		public interface Creator
		{
			com.tormera.modules.nlayout.graph.AffineTransform createAffineTransform();
		}
	}
}
