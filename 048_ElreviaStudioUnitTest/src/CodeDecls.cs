/*
 * Turns a CodeDom type declaration into a small model of what can be tested. A ClassDecl holds its
 * name, namespace and MethodDecls. A MethodDecl holds its return type, overload number and
 * MethodParams, and each MethodParam reads straight from its CodeDom parameter. The Enabled flags
 * start true and are the switches the generator checks. The three collection classes are typed
 * wrappers over CollectionBase that add, index and count items.
 */
using System;
using System.CodeDom;
using System.Collections;
using System.Text;

namespace Elrevia.Studio.UnitTest
{
    /// <summary>
    /// A namespace a unit imports, as its CodeDom holds it.
    /// </summary>
    public class NamespaceImport : INamespaceImport
    {
        private string mName;

        public NamespaceImport(CodeNamespaceImport import)
        {
            mName = import.Namespace;
        }

        public string Name
        {
            get { return mName; }
        }
    }

    /// <summary>
    /// A class or interface of the unit under test with its public methods, each of which can be
    /// switched off before the tests are generated.
    /// </summary>
    public class ClassDecl : IClassDecl
    {
        private string mName;
        private string mNamespace;
        private bool mEnabled = true;
        /// <summary>
        /// Filled once by the constructor, in the order the members appear in the declaration.
        /// </summary>
        private MethodDeclCollection mMethods = new MethodDeclCollection();

        public ClassDecl(CodeTypeDeclaration typeDecl, string classNamespace)
        {
            mName = typeDecl.Name;
            mNamespace = classNamespace;
            // Maps each method name to the overload index it was last given.
            Hashtable overloads = new Hashtable();
            foreach (CodeTypeMember member in typeDecl.Members)
            {
                CodeMemberMethod method = member as CodeMemberMethod;
                // Constructors and the static entry point are not methods to test.
                if (method == null || method is CodeConstructor || method is CodeTypeConstructor || method is CodeEntryPointMethod)
                    continue;
                // In an interface every method counts. In a class, only methods whose access bits
                // equal Public count, so protected, internal and private methods are left out.
                if (!typeDecl.IsInterface && (method.Attributes & MemberAttributes.AccessMask) != MemberAttributes.Public)
                    continue;
                // The first method of a name gets 0 and later ones count up: three methods named
                // Add get 0, 1 and 2.
                int overload = overloads.Contains(method.Name) ? (int)overloads[method.Name] + 1 : 0;
                overloads[method.Name] = overload;
                // Methods are only added, never removed; a method is switched off through its
                // Enabled flag.
                mMethods.Add(new MethodDecl(method, overload));
            }
        }

        public string Name
        {
            get { return mName; }
        }

        public bool Enabled
        {
            get { return mEnabled; }
            set { mEnabled = value; }
        }

        public string ClassNamespace
        {
            get { return mNamespace; }
        }

        public IMethodDeclCollection Methods
        {
            get { return mMethods; }
        }
    }

    public class MethodDecl : IMethodDecl
    {
        private string mName;
        private string mReturnType;
        private int mOverloadIndex;
        private bool mEnabled = true;
        private MethodParamCollection mParameters = new MethodParamCollection();

        public MethodDecl(CodeMemberMethod method, int overloadIndex)
        {
            mName = method.Name;
            // BaseType holds only the type's base name, without array rank or generic arguments.
            mReturnType = method.ReturnType.BaseType;
            mOverloadIndex = overloadIndex;
            foreach (CodeParameterDeclarationExpression parameter in method.Parameters)
                mParameters.Add(new MethodParam(parameter));
        }

        public string Name
        {
            get { return mName; }
        }

        public bool Enabled
        {
            get { return mEnabled; }
            set { mEnabled = value; }
        }

        public IMethodParamCollection Parameters
        {
            get { return mParameters; }
        }

        /// <summary>
        /// The return type's name; System.Void for a procedure.
        /// </summary>
        public string ReturnType
        {
            get { return mReturnType; }
        }

        /// <summary>
        /// 0 for the first method of a name, 1 for the second overload, and so on.
        /// </summary>
        public int OverloadIndex
        {
            get { return mOverloadIndex; }
        }

        public string Signature
        {
            get
            {
                // A method Add with parameters a of type T1 and b of type T2, returning R, gives
                // "Add(T1 a, T2 b): R"; a method with no parameters gives "Add(): R".
                StringBuilder signature = new StringBuilder(mName + "(");
                for (int i = 0; i < mParameters.Count; i++)
                    signature.Append((i > 0 ? ", " : "") + mParameters[i].TypeName + " " + mParameters[i].Name);
                return signature.Append("): " + mReturnType).ToString();
            }
        }
    }

    public class MethodParam : IMethodParam
    {
        /// <summary>
        /// Keeps the CodeDom parameter itself and reads its name, type and direction from it on
        /// every access.
        /// </summary>
        private CodeParameterDeclarationExpression mParameter;

        public MethodParam(CodeParameterDeclarationExpression parameter)
        {
            mParameter = parameter;
        }

        public string Name
        {
            get { return mParameter.Name; }
        }

        public string TypeName
        {
            // Like MethodDecl.ReturnType, this is only the base name of the parameter's type.
            get { return mParameter.Type.BaseType; }
        }

        /// <summary>
        /// A System.CodeDom.FieldDirection value: In, Out or Ref.
        /// </summary>
        public int Direction
        {
            // The enum is exposed as an int; UnitTestGenerator casts it back to FieldDirection.
            get { return (int)mParameter.Direction; }
        }
    }

    /// <summary>
    /// Adds and reads are typed; removing, clearing and enumerating come from CollectionBase.
    /// </summary>
    public class ClassDeclCollection : CollectionBase, IClassDeclCollection
    {
        public void Add(IClassDecl classDecl)
        {
            List.Add(classDecl);
        }

        public IClassDecl this[int index]
        {
            get { return (IClassDecl) List[index]; }
        }

        /// <summary>
        /// Implemented explicitly; CollectionBase.Count gives the same number.
        /// </summary>
        int IClassDeclCollection.Count
        {
            get { return List.Count; }
        }
    }

    /// <summary>
    /// Holds a class's methods in declaration order, with the same pattern as ClassDeclCollection.
    /// </summary>
    public class MethodDeclCollection : CollectionBase, IMethodDeclCollection
    {
        public void Add(IMethodDecl methodDecl)
        {
            List.Add(methodDecl);
        }

        public IMethodDecl this[int index]
        {
            get { return (IMethodDecl) List[index]; }
        }

        int IMethodDeclCollection.Count
        {
            get { return List.Count; }
        }
    }

    /// <summary>
    /// Holds a method's parameters in CodeDom order, with the same pattern as ClassDeclCollection.
    /// </summary>
    public class MethodParamCollection : CollectionBase, IMethodParamCollection
    {
        public void Add(IMethodParam methodParam)
        {
            List.Add(methodParam);
        }

        public IMethodParam this[int index]
        {
            get { return (IMethodParam) List[index]; }
        }

        int IMethodParamCollection.Count
        {
            get { return List.Count; }
        }
    }
}
