namespace Elrevia.SCI {
  /// <summary>
  /// Textual code item factory.
  /// </summary>
  public interface SciGenericFactory {
  
  /// <summary>
  /// Creates a new SciFile instance. The parameter defines the source text of the file. 
  /// Null returned in case of error. 
  /// </summary>
  /// <exception cref="SciGenericFactoryException">Some error in the file text.</exception> 
  SciFile      NewFile(string text);

  /// <summary>
  /// Creates Class. Null returned in case of error.
  /// </summary>
  /// <exception cref="SciGenericFactoryException">Some error in the file text.</exception> 
  SciClass NewClass (string text);

  /// <summary>
  /// Creates a set of Classes. This is needed if a vb declaration is multible (x1, y1)
  /// Null returned in case of error.
  /// </summary>
  /// <exception cref="SciGenericFactoryException">Some error in the file text.</exception> 
  System.Collections.IEnumerable  NewClasses (string text);

  /// <summary>
  /// Creates a new SciMember instance. The parameter defines the source text of a class. 
  /// The second parameter defines maybe the containing class or null. The parameter may also
  /// be a list of members. We maybe should have a special API for this case? 
  /// </summary>
  /// <exception cref="SciGenericFactoryException">Some error in the file text.</exception> 
  SciMember NewMember (string text, SciClass context);

  /// <summary>
  /// Unlike the other methods here, no null-on-error or exception behaviour is documented for this
  /// one, so callers should handle both a null result and SciGenericFactoryException. Where the
  /// exception is thrown, SourceText and Offset give the text and the position it reports.
  /// </summary>
  SciParameter NewParameter(string text);

  /// <summary>
  /// Creates a new SciCodeBlock instance. The parameter defines the source text of a code block. 
  /// If the parameter is a method header (as an example) the code block is empty. 
  /// </summary>
  /// <exception cref="SciGenericFactoryException">Some error in the file text.</exception> 
  SciCodeBlock NewCodeBlock (string text);

  /// <summary>
  /// Creates a new SciStatement instance. The parameter defines the source text of a code statement. 
  /// The statment may be also a list of statements. We maybe should have a special API for this case? 
  /// </summary>
  /// <exception cref="SciGenericFactoryException">Some error in the file text.</exception> 
  SciStatement NewStatement (string text);

  /// <summary>
  /// Creates a new Expression instance. The parameter defines the source text of the expression. 
  /// </summary>
  /// <exception cref="SciGenericFactoryException">Some error in the file text.</exception> 
  SciExpression NewExpression (string text);

  /// <summary>
  /// Creates a new MemberDefinition instance. The parameter defines the source text of the member defintion. 
  /// </summary>
  /// <exception cref="SciGenericFactoryException">Some error in the file text.</exception> 
  SciMemberDefinition NewMemberDefinition (string text);

  /// <summary>
  /// Creates a set of new Member instances. The parameter defines the source text of a class. 
  /// The second parameter defines the context class.
  /// </summary>
  /// <exception cref="SciGenericFactoryException">Some error in the file text.</exception> 
  System.Collections.IEnumerable NewMembers (string text, SciClass context);

  /// <summary>
  /// Creates a new SciComment instance. The parameter defines the source text of a comment. 
  /// The parameter not be a comment (), then it returns null.
  /// </summary>
  /// <exception cref="SciGenericFactoryException">Some error in the file text.</exception> 
  SciComment NewComment (string text);

  /// <summary>
  /// Creates a new Initialize instance. The parameter defines the source text of a initializer. 
  /// </summary>
  /// <exception cref="SciGenericFactoryException">Some error in the file text.</exception> 
  SciInitializer NewInitializer (string text);

  /// <summary>
  /// Creates a new SciFile instance (like NewFile), but it also 
  /// return a file, when it contains an error. 
  /// </summary>
  /// <exception cref="SciGenericFactoryException">Some error in the file text.</exception> 
  SciFile NewFileIgnoreError (string text);
  
  /// <summary>
  /// Creates a new SciStatement instance. 
  /// The parameter defines the source text of a code statement. 
  /// The Scope is used as a context of the parameter. When a variable declaration is 
  /// paresed the declared variables are added to this scope. 
  /// The statement may be also a list of statements. We maybe should have a special API for this case? 
  /// </summary>
  /// <exception cref="SciGenericFactoryException">Some error in the file text.</exception> 
  SciStatement NewStatement (string text, SciScope context);
  
  /// <summary>
  /// Creates a new SciAttributeSection instance. 
  /// The parameter defines the source text of an attribute section in the typical form
  /// [attribute list,...] or [target: attribute list, ...]
  /// </summary>
  /// <exception cref="SciGenericFactoryException">Some error in the file text.</exception> 
  SciAttributeSection NewAttributeSection (string text);

 /// <summary>
  /// Creates a new SciClrAttribute instance. 
  /// The parameter defines the source text of an attribute.
  /// </summary>
  /// <exception cref="SciGenericFactoryException">Some error in the file text.</exception> 
  SciClrAttribute NewClrAttribute (string text);
 
   /// <summary>
  /// Creates a new SciAccessor instance. 
  /// The parameter defines the source text of an property sccessor like get or set method definition.
  /// </summary>
  /// <exception cref="SciGenericFactoryException">Some error in the file text.</exception> 
  SciAccessor NewAccessor (string text);

  }
}
