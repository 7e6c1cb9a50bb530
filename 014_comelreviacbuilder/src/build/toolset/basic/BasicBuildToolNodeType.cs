/*
 * Stores a key and a set of platform outputs for one build tool node type, indexed by each
 * output's platform so there is at most one output per platform. Outputs are added one at a time
 * or replaced wholesale from an array, and getPlatformOutput copies them into a new array on each
 * call.
 */
using System;

using com.elrevia.cbuilder.build.toolset;
namespace com.elrevia.cbuilder.build.toolset.basic
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/cbuilder/build/toolset/BuildToolNodeType;")]
	public class BasicBuildToolNodeType : BuildToolNodeType
	{
		private string key;
		/// <summary>
		/// Created on the first add or set, and null until then. It maps each output's
		/// getPlatform() value to that output.
		/// </summary>
		private java.util.Map platformOutput;
		
		public BasicBuildToolNodeType(string key)
		{
			this.key = key;
		}
		
		public virtual string getKey()
		{
			return key;
		}
		
		public virtual void  setKey(string key)
		{
			this.key = key;
		}
		
		public virtual BuildToolNodeTypePlatformOutput[] getPlatformOutput()
		{
			// When there are no outputs this returns the shared zero-length array rather than
			// null. Otherwise the array order follows HashMap key iteration, not the order the
			// outputs were added.
			if (platformOutput == null || platformOutput.size() <= 0)
			{
				return EMPTY_OUT;
			}
			else
			{
				java.util.List tmp = new java.util.ArrayList();
				java.util.Iterator tmp2 = platformOutput.keySet().iterator();
				while (tmp2.hasNext())
				{
					tmp.add(platformOutput.get(tmp2.next()));
				}
				return (BuildToolNodeTypePlatformOutput[]) tmp.toArray(new BuildToolNodeTypePlatformOutput[tmp.size()]);
			}
		}
		
		public virtual void  addPlatformOutput(BuildToolNodeTypePlatformOutput platformOutput)
		{
			if (platformOutput != null)
			{
				if (this.platformOutput == null)
				{
					this.platformOutput = new java.util.HashMap();
				}
				// Outputs are keyed by platform, so adding A and then B for the same platform
				// leaves only B.
				this.platformOutput.put(platformOutput.getPlatform(), platformOutput);
			}
		}
		
		public virtual void  removePlatformOutput(BuildToolNodeTypePlatformOutput platformOutput)
		{
			if (platformOutput != null && this.platformOutput != null && this.platformOutput.size() > 0)
			{
				// Removal goes by the argument's platform, so whatever output is stored for that
				// platform is dropped, even if it is a different object.
				this.platformOutput.remove(platformOutput.getPlatform());
			}
		}
		
		public virtual void  setPlatformOutput(BuildToolNodeTypePlatformOutput[] platformOutput)
		{
			if (platformOutput != null)
			{
				if (this.platformOutput == null)
				{
					this.platformOutput = new java.util.HashMap();
				}
				// The map is cleared first so the array replaces all of the contents. Null
				// elements are skipped by addPlatformOutput, and a null array leaves the current
				// contents as they are.
				this.platformOutput.clear();
				for (int i = 0; i < platformOutput.Length; i++)
					addPlatformOutput(platformOutput[i]);
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227076)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		new public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
		private static readonly BuildToolNodeTypePlatformOutput[] EMPTY_OUT = new BuildToolNodeTypePlatformOutput[0];
	}
}
