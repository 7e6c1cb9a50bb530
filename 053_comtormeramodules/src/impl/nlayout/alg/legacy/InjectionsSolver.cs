namespace com.tormera.modules.impl.nlayout.alg.legacy
{
	/// <summary>
	/// Places the link ends of one vertex side: ends are ordered by their barycenters and spread
	/// evenly over the side less the outermost space at both ends. An end with a wanted offset or
	/// an attractor keeps it when it fits, and every end stays within its bounds.
	/// </summary>
	public sealed class InjectionsSolver
	{
		private Optioner myOptioner;
		private int mySize;
		private int myMaxOutermostSpace;
		private java.util.ArrayList myInjections = new java.util.ArrayList();

		public InjectionsSolver(Optioner optioner)
		{
			myOptioner = optioner;
		}

		public void setSize(int size)
		{
			mySize = size;
		}

		public void setMaxOutermostSpace(int space)
		{
			myMaxOutermostSpace = space;
		}

		public void resetInjections()
		{
			myInjections.clear();
		}

		public void addInjection(Injection injection)
		{
			myInjections.add(injection);
		}

		public int getInjectionCount()
		{
			return myInjections.size();
		}

		public Injection getInjection(int i)
		{
			return (Injection) myInjections.get(i);
		}

		public void solve()
		{
			int n = myInjections.size();
			Injection[] ordered = new Injection[n];
			for (int i = 0; i < n; i++)
				ordered[i] = (Injection) myInjections.get(i);
			System.Array.Sort(ordered, (a, b) => a.bary1 != b.bary1 ? a.bary1.CompareTo(b.bary1) : a.bary2.CompareTo(b.bary2));
			int outer = System.Math.Min(myMaxOutermostSpace, mySize / 2);
			int usable = mySize - 2 * outer;
			for (int i = 0; i < n; i++)
			{
				Injection inj = ordered[i];
				int offset = outer + (int) ((long) usable * (i + 1) / (n + 1)) + (inj.rightIconSpace - inj.leftIconSpace) / 2;
				if (inj.attractorFlag)
					offset = inj.attractorOffset;
				else if (inj.bestOffset != -1)
					offset = inj.bestOffset;
				offset = System.Math.Max(offset, System.Math.Max(inj.minBound, 0));
				offset = System.Math.Min(offset, System.Math.Min(inj.maxBound, mySize));
				inj.offset = offset;
			}
		}
	}
}
