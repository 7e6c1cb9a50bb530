/*
 * Turns source snippets into code-model objects. Each parsing New* method wraps the snippet in a
 * complete source text with the subclass's Wrap* method, parses it with CreateFile, and calls
 * CheckFile so parse errors become exceptions. It then takes the wanted object from the first
 * class in the result. Several New* members return null without parsing at all. The lowercase
 * methods expose the same operations through the com.elrevia.tg.sci interface: they cast the
 * results and rethrow SciGenericFactoryException as that interface's exception type.
 * PlatformFileImpl is a minimal in-memory file entity whose members mostly give fixed answers.
 */
using System;
using System.Collections;

namespace Elrevia.SCI.Impl.Common.Source
{
	/// <summary>
	/// Subclasses supply the parser (CreateFile), the Wrap* templates, CreatePlatformFile and
	/// Project. The extraction steps here rely on the templates placing the snippet where they look
	/// for it: as a class, as the first member, or as that member's body, initial value, type or
	/// first parameter.
	/// </summary>
	public abstract class AbstractGenericFactory : SciGenericFactory, com.elrevia.tg.sci.SciGenericFactory
	{
		protected const string DEFAULT_FILE_NAME = "FromGenericFactory";
		
		protected abstract SourceFile CreateFile(string text);

		/// <summary>
		/// Keeps only a name and a text in memory. Text can be read and written, but the name is
		/// fixed because the Name setter discards its value. Remove does nothing, Move always
		/// returns false, TimeStamp is 0, Project and Parent are null, and both FullName and Name
		/// return the constructor's name.
		/// </summary>
		protected class PlatformFileImpl : VFS.PlatformFile, VFS.PlatformEntity
		{
			private readonly string name;
			private string text; 
			
			public PlatformFileImpl(string name, string text)
			{
				this.name = name;
				this.text = text;
			}

			#region PlatformFile Members

			string VFS.PlatformFile.Text
			{
				get { return this.text; }
				set { this.text = value; }
			}

			void VFS.PlatformFile.Remove()
			{
			}

			bool VFS.PlatformFile.Move(string newPath)
			{
				return false;
			}

			long VFS.PlatformFile.TimeStamp
			{
				get { return 0; }
			}

			bool VFS.PlatformFile.IsSource
			{
				get { return true; }
			}

			#endregion

			#region PlatformEntity Members

			public VFS.PlatformProject Project
			{
				get { return null; }
			}

			#endregion

			#region PlatformEntity Members

			VFS.EntityKind VFS.PlatformEntity.Kind
			{
				get { return VFS.EntityKind.File; }
			}

			string VFS.PlatformEntity.FullName
			{
				get { return name; }
			}

			string VFS.PlatformEntity.Name
			{
				get { return name; }
				set { }
			}

			VFS.PlatformEntity VFS.PlatformEntity.Parent
			{
				get { return null; }
			}

			#endregion
		}

		protected abstract VFS.PlatformFile CreatePlatformFile(string name, string text);

		/// <summary>
		/// GetError reports whether the parsed file has an error, and where. The exception carries
		/// the file's Text next to the offset, so for the snippet methods the position must be read
		/// against the parsed wrapper text, not against the caller's original string.
		/// </summary>
		protected void CheckFile(SourceFile file)
		{
			int offset;
			string msg;
			if (file.GetError(out offset, out msg))
				throw new SciGenericFactoryException(file.Text, offset, msg);
		}

		/// <summary>
		/// Because this is an iterator, nothing runs until the result is enumerated. Class parts
		/// are turned into new SourceClass objects on each enumeration, and children that are
		/// neither classes nor class parts are skipped.
		/// </summary>
		protected virtual IEnumerable GetClasses(SourceFile file)
		{
			foreach (SourceObject obj in file.childs)
			{
				if (obj is SourceClassPart)
					yield return this.CreateClass((SourceClassPart) obj);
				else if (obj is SciClass)
					yield return (SciClass) obj;
			}
		}

		/// <summary>
		/// Returns the first child that is a class or class part, or null when the file has
		/// neither. SciClass is tested first so that an object that already is a class is returned
		/// as it is.
		/// </summary>
		protected virtual SciClass GetClass(SciFile file)
		{
			SciClass res = null;
			foreach (SciObject obj in file.Objects)
			{
				if (obj is SciClass)
				{
					res = obj as SciClass;
					break;
				}
				if (obj is SciClassPart)
				{
					res = this.CreateClass((SourceClassPart) obj); // force the creation of SourceClasses (we must not return a SciClassPart, since later on we need to call AddMemberDefinitions on it
					break;
				}
			}
			return res;
		}
		
		protected SciClass CreateClass(SourceClassPart sciClassPart)
		{
			return CreateClass(this.Project, sciClassPart);
		}

		/// <summary>
		/// Generic class parts get their parameter count in the name. For example, a part named
		/// "List" with one generic parameter becomes "List&lt;1&gt;", while a non-generic part
		/// keeps "List". The class is created through the project's element factory, and the part
		/// is then attached as its declaration.
		/// </summary>
		public static SciClass CreateClass(SourceProject proj, SourceClassPart sciClassPart)
		{
			string name = sciClassPart.GetName();
			if (sciClassPart.genericParameters.Count > 0)
				name = name  + "<" + sciClassPart.genericParameters.Count + ">";
			SourceClass theClass = proj.Helper.IElementFactory.CreateClass(name, null, proj);
			theClass.AddClassDeclaration(sciClassPart);
			return theClass;
		}
		
		/// <summary>
		/// Gives the first member, or null if the class has none. The callers rely on the wrapper
		/// putting the snippet's member first.
		/// </summary>
		protected SciMember GetMember(SciClass sciClass)
		{
			SciMember res = null;
			foreach (SciMember member in sciClass.Members)
			{
				res = member;
				break;
			}
			return res;
		}
			
		/// <summary>
		/// Gives the first parameter of the method, or null if it takes none.
		/// </summary>
		protected SciParameter GetParameter(SciMethod sciMethod)
		{
			SciParameter res = null;
			foreach (SciParameter par in sciMethod.ParameterList.Parameters)
			{
				res = par;
				break;
			}
			return res;
		}
		
		private SciType GetSciType(SciField sciField)
		{
			return sciField.Type;
		}
		
		/// <summary>
		/// This member and the other New* members whose body is only return null do no parsing, so
		/// their lowercase wrappers also return null.
		/// </summary>
		SciAccessor SciGenericFactory.NewAccessor(string text)
		{
			return null;
		}

		SciAttributeSection SciGenericFactory.NewAttributeSection(string text)
		{
			return null;
		}

		/// <summary>
		/// Only the first class is returned, even if the text declares several. The result is null
		/// when the parse yields no class.
		/// </summary>
		SciClass SciGenericFactory.NewClass(string text)
		{
			string wrappedText = WrapClass(text);
			SourceFile file = CreateFile(wrappedText);
			CheckFile(file);
			SciClass res = GetClass(file);
			return res;
		
		}

		/// <summary>
		/// CheckFile runs here, before the lazy GetClasses, so parse errors are thrown when this is
		/// called, not later during enumeration.
		/// </summary>
		IEnumerable SciGenericFactory.NewClasses(string text)
		{
			string wrappedText = WrapClass(text);
			SourceFile file = CreateFile(wrappedText);
			CheckFile(file);
			IEnumerable res;
			res = GetClasses(file);
			return res;
		}

		Elrevia.SCI.SciClrAttribute SciGenericFactory.NewClrAttribute(string text)
		{
			return null;
		}

		/// <summary>
		/// The wrapper must make the block the body of the class's first member. The result is null
		/// when there is no class or when that member is not a method.
		/// </summary>
		SciCodeBlock SciGenericFactory.NewCodeBlock(string text)
		{
			string wrappedText = WrapCodeBlock(text);
			SourceFile file = CreateFile(wrappedText);
			CheckFile(file);
			SciClass sciClass = GetClass(file);
			
			if (sciClass == null)
				return null;
			SciMethod sciMethod = GetMember(sciClass) as SciMethod;
			if (sciMethod == null)
				return null;
			SciCodeBlock res = sciMethod.Body;
			return res;
		}

		SciComment SciGenericFactory.NewComment(string text)
		{
			return null;
		}

		SciExpression SciGenericFactory.NewExpression(string text)
		{
			return this.createExpression(text);
		}

		/// <summary>
		/// Blank or whitespace-only text returns null without parsing. Otherwise the wrapper must
		/// produce a class whose first member is a field initialised with the expression; the hard
		/// cast requires that member to be a field.
		/// </summary>
		protected virtual SciExpression createExpression(string text) 
		{
			if (text.Trim().Length == 0)
				return null;
			string wrappedText = WrapExpression(text);
			SourceFile file = CreateFile(wrappedText);
			CheckFile(file);
			SciClass sciClass = GetClass(file);
			if (sciClass == null)
				return null;
			SciField sciField = (SciField) GetMember(sciClass);
			SciExpression res = sciField.InitialValue;
			return res;
		}
		
		abstract protected string WrapClass(string text);

		abstract protected string WrapCodeBlock(string text);

		abstract protected string WrapExpression(string text);		

		/// <summary>
		/// Parses the text as it is, with no wrapping, and throws on parse errors.
		/// </summary>
		SciFile SciGenericFactory.NewFile(string text)
		{
			SourceFile res = CreateFile(text);
			CheckFile(res);
			return res;
		}

		/// <summary>
		/// Same parse as NewFile but skips CheckFile, so the file is returned even when it holds
		/// errors.
		/// </summary>
		SciFile SciGenericFactory.NewFileIgnoreError(string text)
		{
			SourceFile res = CreateFile(text);
			return res;
		}

		SciInitializer SciGenericFactory.NewInitializer(string text)
		{
			return null;
		}

		/// <summary>
		/// WrapMembers receives the context class so it can build a surrounding class; only the
		/// first parsed member is returned.
		/// </summary>
		SciMember SciGenericFactory.NewMember(string text, SciClass context)
		{
			string wrappedText = WrapMembers(text, context);
			SourceFile file = CreateFile(wrappedText);
			CheckFile(file);
			SciClass sciClass = GetClass(file);
			if (sciClass == null)
				return null;
			SciMember res = GetMember(sciClass);
			return res;
		}

		SciMemberDefinition SciGenericFactory.NewMemberDefinition(string text)
		{
			return null;
		}

		/// <summary>
		/// Returns every member of the first parsed class, or null when there is no class.
		/// </summary>
		IEnumerable SciGenericFactory.NewMembers(string text, SciClass context)
		{
			string wrappedText = WrapMembers(text, context);
			SourceFile file = CreateFile(wrappedText);
			CheckFile(file);
			SciClass sciClass = GetClass(file);
			if (sciClass == null)
				return null;
			IEnumerable res = sciClass.Members;
			return res;
		}

		abstract protected string WrapMembers(string text, SciClass context);

		/// <summary>
		/// The first member must be a method, because of the hard cast; the result is its first
		/// parameter, or null if it has none.
		/// </summary>
		SciParameter SciGenericFactory.NewParameter(string text)
		{
			string wrappedText = WrapParameter(text);
			SourceFile file = CreateFile(wrappedText);
			CheckFile(file);
			SciClass sciClass = GetClass(file);
			if (sciClass == null)
				return null;
			SciMethod sciMethod = (SciMethod) GetMember(sciClass);
			SciParameter res = GetParameter(sciMethod);
			return res;
		}

		abstract protected string WrapParameter(string text);

		SciStatement SciGenericFactory.NewStatement(string text)
		{
			return null;
		}

		SciStatement SciGenericFactory.NewStatement(string text, SciScope context)
		{
			return null;
		}

		/// <summary>
		/// The first member must be a field; its declared type is what the snippet describes.
		/// </summary>
		SciType SciGenericFactory.NewType(string text)
		{
			string wrappedText = WrapType(text);
			SourceFile file = CreateFile(wrappedText);
			CheckFile(file);
			SciClass sciClass = GetClass(file);
			if (sciClass == null)
				return null;
			SciField sciField = (SciField) GetMember(sciClass);
			SciType res = GetSciType(sciField);
			return res;
		}

		abstract protected string WrapType(string text);

		protected abstract SourceProject Project { get; }

		/// <summary>
		/// Lets the wrappers below reach the explicit SciGenericFactory implementations of this
		/// class.
		/// </summary>
		private SciGenericFactory AsSciGenericFactory => this;

	   /////////////////////////////////////////////////////////////////////////
	   //
	   // JSci wrappers
	   //
	   /////////////////////////////////////////////////////////////////////////

	   com.elrevia.tg.sci.SciFile com.elrevia.tg.sci.SciGenericFactory.newFile(string text)
	   {
		  // Every wrapper follows this pattern: call the matching SciGenericFactory member, cast
		  // the result to the com.elrevia.tg.sci type, and translate the exception while keeping
		  // its source text, offset and message. A null result passes through the cast unchanged.
		  try {
			 return (com.elrevia.tg.sci.SciFile) this.AsSciGenericFactory.NewFile(text);
		  }
		  catch (SciGenericFactoryException ex) {
			 throw new com.elrevia.tg.sci.SciGenericFactoryException(ex.SourceText, ex.Offset, ex.Message);
		  }
	   }

	   com.elrevia.tg.sci.SciClass com.elrevia.tg.sci.SciGenericFactory.newClass(string text)
	   {
		  try {
			 return (com.elrevia.tg.sci.SciClass) this.AsSciGenericFactory.NewClass(text);
		  }
		  catch (SciGenericFactoryException ex) {
			 throw new com.elrevia.tg.sci.SciGenericFactoryException(ex.SourceText, ex.Offset, ex.Message);
		  }
	   }

	   com.elrevia.tg.sci.enums.SciClassEnumeration com.elrevia.tg.sci.SciGenericFactory.newClasses(string text)
	   {
		  try {
			 // The enumerable from NewClasses is lazy, so class creation happens inside the
			 // adapter as it is enumerated.
			 return new Elrevia.SCI.Impl.JSciEnum.SciClassEnumerationAdapter(this.AsSciGenericFactory.NewClasses(text));
		  }
		  catch (SciGenericFactoryException ex) {
			 throw new com.elrevia.tg.sci.SciGenericFactoryException(ex.SourceText, ex.Offset, ex.Message);
		  }
	   }
	   
	   com.elrevia.tg.sci.SciMember com.elrevia.tg.sci.SciGenericFactory.newMember(string text, com.elrevia.tg.sci.SciClass context)
	   {
		  try {
			 // The context must also implement SciClass, since it is cast back before being passed
			 // on.
			 return (com.elrevia.tg.sci.SciMember) this.AsSciGenericFactory.NewMember(text, (SciClass) context);
		  }
		  catch (SciGenericFactoryException ex) {
			 throw new com.elrevia.tg.sci.SciGenericFactoryException(ex.SourceText, ex.Offset, ex.Message);
		  }
	   }

	   com.elrevia.tg.sci.SciParameter com.elrevia.tg.sci.SciGenericFactory.newParameter(string text)
	   {
		  try {
			 return (com.elrevia.tg.sci.SciParameter) this.AsSciGenericFactory.NewParameter(text);
		  }
		  catch (SciGenericFactoryException ex) {
			 throw new com.elrevia.tg.sci.SciGenericFactoryException(ex.SourceText, ex.Offset, ex.Message);
		  }
	   }

	   com.elrevia.tg.sci.SciCodeBlock com.elrevia.tg.sci.SciGenericFactory.newCodeBlock(string text)
	   {
		  try {
			 return (com.elrevia.tg.sci.SciCodeBlock) this.AsSciGenericFactory.NewCodeBlock(text);
		  }
		  catch (SciGenericFactoryException ex) {
			 throw new com.elrevia.tg.sci.SciGenericFactoryException(ex.SourceText, ex.Offset, ex.Message);
		  }
	   }

	   com.elrevia.tg.sci.SciStatement com.elrevia.tg.sci.SciGenericFactory.newStatement(string text)
	   {
		  try {
			 return (com.elrevia.tg.sci.SciStatement) this.AsSciGenericFactory.NewStatement(text);
		  }
		  catch (SciGenericFactoryException ex) {
			 throw new com.elrevia.tg.sci.SciGenericFactoryException(ex.SourceText, ex.Offset, ex.Message);
		  }
	   }

	   com.elrevia.tg.sci.SciExpression com.elrevia.tg.sci.SciGenericFactory.newExpression(string text)
	   {
		  try {
			 return (com.elrevia.tg.sci.SciExpression) this.AsSciGenericFactory.NewExpression(text);
		  }
		  catch (SciGenericFactoryException ex) {
			 throw new com.elrevia.tg.sci.SciGenericFactoryException(ex.SourceText, ex.Offset, ex.Message);
		  }
	   }

	   com.elrevia.tg.sci.SciMemberDefinition com.elrevia.tg.sci.SciGenericFactory.newMemberDefinition(string text)
	   {
		  try {
			 return (com.elrevia.tg.sci.SciMemberDefinition) this.AsSciGenericFactory.NewMemberDefinition(text);
		  }
		  catch (SciGenericFactoryException ex) {
			 throw new com.elrevia.tg.sci.SciGenericFactoryException(ex.SourceText, ex.Offset, ex.Message);
		  }
	   }

	   com.elrevia.tg.sci.enums.SciMemberEnumeration com.elrevia.tg.sci.SciGenericFactory.newMembers(string text, com.elrevia.tg.sci.SciClass context)
	   {
		  try {
			 return new Elrevia.SCI.Impl.JSciEnum.SciMemberEnumerationAdapter(this.AsSciGenericFactory.NewMembers(text, (SciClass) context));
		  }
		  catch (SciGenericFactoryException ex) {
			 throw new com.elrevia.tg.sci.SciGenericFactoryException(ex.SourceText, ex.Offset, ex.Message);
		  }
	   }

	   com.elrevia.tg.sci.SciComment com.elrevia.tg.sci.SciGenericFactory.newComment(string text)
	   {
		  try {
			 return (com.elrevia.tg.sci.SciComment) this.AsSciGenericFactory.NewComment(text);
		  }
		  catch (SciGenericFactoryException ex) {
			 throw new com.elrevia.tg.sci.SciGenericFactoryException(ex.SourceText, ex.Offset, ex.Message);
		  }
	   }

	   com.elrevia.tg.sci.SciInitializer com.elrevia.tg.sci.SciGenericFactory.newInitializer(string text)
	   {
		  try {
			 return (com.elrevia.tg.sci.SciInitializer) this.AsSciGenericFactory.NewInitializer(text);
		  }
		  catch (SciGenericFactoryException ex) {
			 throw new com.elrevia.tg.sci.SciGenericFactoryException(ex.SourceText, ex.Offset, ex.Message);
		  }
	   }

	   com.elrevia.tg.sci.SciType com.elrevia.tg.sci.SciGenericFactory.newType(string text)
	   {
		  try {
			 return (com.elrevia.tg.sci.SciType) this.AsSciGenericFactory.NewType(text);
		  }
		  catch (SciGenericFactoryException ex) {
			 throw new com.elrevia.tg.sci.SciGenericFactoryException(ex.SourceText, ex.Offset, ex.Message);
		  }
	   }
	}
}
