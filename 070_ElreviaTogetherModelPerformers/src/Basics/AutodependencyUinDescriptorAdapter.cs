/*
 * Describes an autodependency as a design-language "Dependency Link" entity whose uin is fixed
 * when the descriptor is built, so identity, hashing and printing all come from that one string.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Utils.UniqueName;
using static Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;

namespace Elrevia.Together.ModelPerformers.Basics
{
	/**
	 * Implementation of UniqueNameDescriptor supporting autodependecies caching.
	 */
	public class AutodependencyUinDescriptorAdapter : UniqueNameDescriptorAdapter
	{
		private string uin;

		internal AutodependencyUinDescriptorAdapter()
			: base("Dependency Link", getAutodependencyName())
		{
			uin = "autodependency#" + base.getUin();
		}

		public override String getUin()
		{
			return uin;
		}

		public override int GetHashCode()
		{
			return uin.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			// Equality rests on the uin hash codes, so two descriptors built with the same uin
			// compare equal.
			return (((obj is AutodependencyUinDescriptorAdapter) && (this.GetHashCode() == obj.GetHashCode())));
		}

		public override String getLanguage()
		{
			return "design";
		}

		private static string getAutodependencyName()
		{
			// Looks up the localized metaclass name for the design dependency link resource; the
			// constructor uses it as the descriptor's name.
			return ResManager.GetStringResource("MetaclassName", ("rc:design:" + "DependencyLink"));
		}

		public override String ToString()
		{
			return uin;
		} //toString

        public override string getElementKind()
        {
		return "entity";
        }


	} //AutodependencyUinDescriptorAdapter
}
