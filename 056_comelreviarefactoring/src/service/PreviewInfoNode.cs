using com.ms.vjsharp.cor;
namespace com.elrevia.refactoring.service {
	/// <summary> Represents a node in a preview tree. Refactoring tree is a conceptual
	/// element providing feedback about refactoring. Node may have (or not) a text
	/// or reference to the source file. Moreover, a reference’s access to the text
	/// area is provided in the case that the reference is known precisely.
	/// 
	/// </summary>
	/// <since>    ART 0.9
	/// </since>
	[JavaInterface]
	public interface PreviewInfoNode
	{
		/// <summary> Returns text of the element. Returns null for the node without text.
		/// Should never return null for NodeKind != ROOT, FILE.
		/// For NodeKind == FILE should return file name.
		/// 
		/// </summary>
		System.String getText();

		/// <summary> Returns number of child elements.</summary>
		int getChildCount();

		/// <summary> gets specific child.</summary>
		PreviewInfoNode getChild(int index);

		/// <summary> Returns kind for the node element.</summary>
		PreviewInfoNode.NodeKind getKind();

		/// <summary> Returns open informaition for given preview node. Open information
		/// can be used to highlight node text of open source text in the source views.
		/// 
		/// </summary>
		/// <returns>  an <code>OpenInfo</code> object or null if no open information</returns>
		PreviewInfoNode.OpenInfo getOpenInfo(bool after);
		
		/// <summary> Simple (EnumPattern based) class representing node kind.</summary>
		[JavaFlags(41)]
		public class NodeKind
		{
			/// <summary>
			/// Kinds are compared by reference; ToString returns this id, which is meant for
			/// display.
			/// </summary>
			private System.String id;
			
			[JavaFlags(4)]
			public NodeKind(System.String id)
			{
				this.id = id;
			}
			public override System.String ToString()
			{
				return id;
			}
			
			public static readonly NodeKind ROOT = new NodeKind("Preview Tree Root");
			
			/// <summary> Node kind representing file.<br>
			/// For file preview node should return non null file via
			/// getOpenInfo(false)
			/// @since ART 0.9
			/// </summary>
			public static readonly NodeKind FILE = new NodeKind("File");
			
			/// <summary> Node kind representing textual description.</summary>
			public static readonly NodeKind TEXT = new NodeKind("Text");
			
			/// <summary> Node kind representing textual warning.</summary>
			public static readonly NodeKind WARNING = new NodeKind("Warning");
			
			/// <summary> Node kind representing textual info.</summary>
			public static readonly NodeKind INFO = new NodeKind("Info");
			
			/// <summary> Node kind representing textural error.</summary>
			public static readonly NodeKind ERROR = new NodeKind("Error");
			
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
		}
		
		/// <summary> Holds information about location to open in the source view.
		/// 
		/// </summary>
		/// <since>      ART 0.9
		/// </since>
		/// <seealso cref="PreviewInfoNode.getOpenInfo">
		/// </seealso>
		[JavaInterface]
		[JavaFlags(1545)]
		public interface OpenInfo
		{
			/// <summary> Returns file to be opened in source view.</summary>
			com.elrevia.tg.sci.SciFile getFile();

			/// <summary> Returns range to be highlighted in the source view.
			/// If start is equal to end then caret should be placed at the start
			/// position.
			/// </summary>
			/// <returns>  start offset of highlighted range in the source file
			/// </returns>
			int getStart();

			/// <summary> The end can be different from start offset.
			/// It means an range selection (from start to end).
			/// </summary>
			/// <returns>  end offset of the highlighted range in the source file
			/// </returns>
			int getEnd();
		}
	}
}
