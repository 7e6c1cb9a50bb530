/*
 * Describes an optionset file by its path and kind only, without reading the file. The name comes
 * from the file name, the description is always empty, and the setters ignore their input. load
 * turns it into the full shared CBuilderOptionset through the manager.
 */
namespace com.elrevia.cbuilder.node
{
	using System;
	using java.io;
	
	public class CBuilderOptionsetLight : IOptionset
	{
		private File url;
		private int kind;
		
		public CBuilderOptionsetLight(File url, int kind)
		{
			this.url = url;
			this.kind = kind;
		}
		
		public virtual File getUrl()
		{
			return url;
		}
		
		public virtual void  setProject(IProjectNode project)
		{
		}
		
		public virtual System.String getFilename()
		{
			// Returns an empty string rather than null when no url is set.
			return url != null?url.getAbsolutePath():"";
		}
		
		public virtual int getOptionsetKind()
		{
			return kind;
		}
		
		public virtual System.String getName()
		{
			return NodeUtil.getFileNameNoExt(url);
		}
		
		public virtual void  setName(System.String name)
		{
		}
		
		public virtual System.String getDescription()
		{
			return "";
		}
		
		public virtual void  setDescription(System.String description)
		{
		}
		
		public virtual IOptionset load()
		{
			// Each call goes through the path-keyed cache, so repeated loads of the same file
			// return the same object.
			return CBuilderOptionsetManager.getOptionset(getUrl());
		}
	}
	
}
