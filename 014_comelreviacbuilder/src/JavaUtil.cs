/*
 * Converts between object arrays and java.util.ArrayList, in both directions keeping element order
 * by index and returning null for null input. It also reads a file's bytes into a string.
 */
namespace com.elrevia.cbuilder
{
	using System;
	using java.util;
	
	public class JavaUtil
	{
		private JavaUtil()
		{
		}
		
		public static ArrayList asList(System.Object[] array)
		{
			if (array == null)
				return null;
			ArrayList list = new ArrayList();
			for (int i = 0; i < array.Length; i++)
			{
				list.add(array[i]);
			}
			return list;
		}
		
		public static System.Object[] asArray(ArrayList list)
		{
			if (list == null)
				return null;
			// The array length is fixed from size() before copying, so an empty list gives an
			// empty array rather than null.
			System.Object[] array = new System.Object[list.size()];
			for (int i = 0; i < array.Length; i++)
			{
				array[i] = list.get(i);
			}
			return array;
		}
		
		public static System.String getFileContent(System.String filename)
		{
			java.io.InputStream ins = new java.io.FileInputStream(new java.io.File(filename));
			// The buffer is sized from what available() reports, and a single read call fills it
			// before the stream is closed.
			sbyte[] buffer = new sbyte[ins.available()];
			ins.read(buffer);
			ins.close();
			return com.ms.vjsharp.lang.StringImpl.createString(buffer);
		}
	}
}
