/*
 * Exposes CBuilderOptionsetManager operations to COM through an auto-dual class interface. String
 * paths are converted to java.io.File on the way in, and File results are returned as absolute
 * path strings. The class holds no state, and each method calls the matching static manager method
 * directly.
 */
namespace com.elrevia.cbuilder.node
{
	using System;
	using java.io;
	using com.elrevia.cbuilder;
	using com.elrevia.cbuilder.node.io.xml;
	
	/// <summary>
	/// The fixed GUID identifies this class to COM clients, and AutoDual gives them both
	/// early-bound and late-bound access to its public methods.
	/// </summary>
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual), System.Runtime.InteropServices.Guid("517FE3A8-8B44-4239-A3D6-25B95AD37E5D"), System.Runtime.InteropServices.ComVisible(true)]
	public class CBuilderOptionsetManagerImpl
	{
		public virtual System.String getOptionsetUrl(System.String name, System.String location)
		{
			// Here location is a directory path, not a keyword like the manager's "Project" or
			// "CBuilder" overload; the ".optionset" suffix is added if missing.
			return CBuilderOptionsetManager.getOptionsetUrl(name, new File(location)).getAbsolutePath();
		}
		
		public virtual System.String getOptionsetUrlFromPersistenceName(System.String name, IRootNode rootNode)
		{
			return CBuilderOptionsetManager.getOptionsetUrlFromPersistenceName(name, rootNode).getAbsolutePath();
		}
		
		public virtual void  addOptionsetToNode(IRootNode node, IOptionset optionset)
		{
			CBuilderOptionsetManager.addOptionsetToNode(node, optionset);
		}
		
		public virtual bool addOptionsetToNode(IRootNode node, System.String optionsetUrl)
		{
			// The string is taken as a file path; the result is false only when no optionset
			// object could be obtained for it.
			return CBuilderOptionsetManager.addOptionsetToNode(node, new File(optionsetUrl));
		}
		
		public virtual bool removeOptionsetFromNode(IRootNode node, CBuilderOptionset optionset)
		{
			return CBuilderOptionsetManager.removeOptionsetFromNode(node, optionset.getUrl());
		}
		
		/// <summary>
		/// Matching uses the persistence name derived from this path, so the path must lie in the
		/// same location kind under which the entry was stored.
		/// </summary>
		public virtual bool removeOptionsetFromNode(IRootNode node, System.String optionsetUrl)
		{
			return CBuilderOptionsetManager.removeOptionsetFromNode(node, new File(optionsetUrl));
		}
		
		public virtual CBuilderOptionset[] getOptionsetsOfNode(INode node)
		{
			// Optionsets that fail to load are silently left out because no list for bad urls is
			// passed.
			return CBuilderOptionsetManager.getNodeOptionsets(node, null);
		}
		
		public virtual bool moveOptionset(INode node, int index, bool moveUp)
		{
			// Returns false when the move is not possible: fewer than two entries, a negative
			// index, or a move past either end.
			return CBuilderOptionsetManager.moveOptionset(node, index, moveUp);
		}
		
		public virtual CBuilderOptionset getOptionset(System.String url)
		{
			return CBuilderOptionsetManager.getOptionset(new File(url));
		}
		
		public virtual System.String getCBuilderOptionsetLocation()
		{
			return CBuilderOptionsetManager.getCBuilderOptionsetLocation().getAbsolutePath();
		}
		
		public virtual System.String getUserOptionsetLocation()
		{
			return CBuilderOptionsetManager.getUserOptionsetLocation().getAbsolutePath();
		}
		
		public virtual int getOptionsetKind(System.String optionsetUrl)
		{
			// Returns 1, 2 or 4 according to the file's parent directory.
			return CBuilderOptionsetManager.getOptionsetKind(new File(optionsetUrl));
		}
		
		public virtual System.String getKindName(int kind)
		{
			return CBuilderOptionsetManager.getKindName(kind);
		}
	}
}
