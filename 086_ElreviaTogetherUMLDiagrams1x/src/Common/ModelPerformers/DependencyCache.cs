/*
 * Holds one shared dependencies storage for the whole process, created the first time Instance is
 * read.
 */
using Elrevia.Together.InternalAPI.Util;

namespace Elrevia.Together.UMLDiagrams1x.Common.ModelPerformers {
 public class DependencyCache {
  private static IDependenciesStorage mStorageInstance=null;

	/// <summary>
	/// The private constructor leaves the static Instance as the only way in.
	/// </summary>
	private DependencyCache() {
	}

	public static IDependenciesStorage Instance {
		get {
			if (mStorageInstance==null) {
				mStorageInstance=new DependenciesStorage();
			}
			return mStorageInstance;
		}
	}
 }

}
