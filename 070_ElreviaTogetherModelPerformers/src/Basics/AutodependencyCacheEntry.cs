/*
 * Immutable record of one autodependency: its uin, the origin element it is indexed under in
 * AutodependencyCache, and its source and destination elements.
 */
using System;

namespace Elrevia.Together.ModelPerformers.Basics
{

	public class AutodependencyCacheEntry
	{
		public readonly SCI.SciElement Source;
		public readonly SCI.SciElement Destination;
		public readonly SCI.SciElement Origin;
		public readonly string Uin;

		public AutodependencyCacheEntry(String uin, SCI.SciElement origin, SCI.SciElement source, SCI.SciElement destination) 
		{
			Uin = uin;
			Origin = origin;
			Source = source;
			Destination = destination;
		}
	}
}
