namespace com.elrevia.refactoring.plugins.changesign
{
    using RefactoringParameters = com.elrevia.refactoring.service.RefactoringParameters;
    using SciElement = com.elrevia.tg.sci.SciElement;
    using SciFunction = com.elrevia.tg.sci.SciFunction;
    using SciObject = com.elrevia.tg.sci.SciObject;
    using SciOperation = com.elrevia.tg.sci.SciOperation;
    using SciParameter = com.elrevia.tg.sci.SciParameter;
    using SciParameterList = com.elrevia.tg.sci.SciParameterList;
    using SciProject = com.elrevia.tg.sci.SciProject;
    using SciVariable = com.elrevia.tg.sci.SciVariable;
    using SciParameterEnumeration = com.elrevia.tg.sci.enums.SciParameterEnumeration;
    using SciTools = com.elrevia.refactoring.plugins.util.sci.SciTools;
    using com.ms.vjsharp.lang;
    using com.ms.vjsharp.cor;
    using com.elrevia.refactoring.plugins.util;
    using com.elrevia.refactoring.plugins.util.sci;
using System;
    /// <summary> Parameters for Change Signature refactoring.
    /// A class containing all the relevant info in the refactoring:
    /// - the parameters of the method
    /// - the operation to refactor
    /// It is an instance of RefactoringParameters so that it conforms to the
    /// actual API for the JBuilder Refactoring API, in case we need to implement
    /// a 'pluggable' UI outside the actual context menus.
    /// </summary>
    public class ChangeSignatureParameters:RefactoringParameters
    {
        /// <summary> The method being refactored
        /// 
        /// </summary>
        private SciOperation m_Operation;
        /// <summary> A set of all the original parameters - THIS is the START
        /// 
        /// </summary>
        private ParamInfoSet m_ParametersInfos;
        /// <summary>
        /// When true, the refactoring also changes overridden and overriding methods; it is set
        /// only through setRefactorAncestors and is not checked against m_canRefactorAncestors
        /// here.
        /// </summary>
        private bool m_RefactorAncestors;
        private bool m_canRefactorAncestors;

        /// <summary>
        /// Stays null until setWorker is called, and while it is null new parameters get an empty
        /// default value.
        /// </summary>
        private ChangeSignatureWorker m_worker;

        /// <summary> Constructs an instance, setting the underlying element.
        /// 
        /// </summary>
        /// <param name="operation">the method to change signature
        /// </param>
		public ChangeSignatureParameters(SciOperation operation)
        {
            m_canRefactorAncestors = false;
            m_Operation = operation;
            // The set has to exist before the loop below fills it, because each added ParamInfo
            // keeps a reference back to this instance.
            m_ParametersInfos = new ParamInfoSet(this);
            //ParamInfoSet is a wrapper around a list
            //it consists of ParamInfos and adds some utility functions.
            SciParameterList paramsList = ((SciFunction) operation).getParameterList();
            // A method with no parameter list leaves the set empty, so the refactoring can still
            // add parameters.
            if (paramsList != null)
            {
                // Old orders start at 0 in declaration order, and -1 is kept for added parameters,
                // so any value of 0 or more marks an original.
                int i = 0;
                SciParameterEnumeration paramsEnumeration = paramsList.parameters();
                while (paramsEnumeration.hasMoreElements())
                {
                    m_ParametersInfos.add(paramsEnumeration.nextSciParameter(), i++);
                }
            }
        }
		public override SciProject getProject()
        {
            return m_Operation.getProject();
        }
        
        /// <summary> Gets the method to be refactored
        /// 
        /// </summary>
        /// <returns> the method to be refactored
        /// </returns>
		public virtual SciOperation getOperation()
        {
            return m_Operation;
        }
        /// <summary> Gets the original parameters
        /// 
        /// </summary>
        /// <returns> the original parameters
        /// </returns>
		public virtual ParamInfoSet getParametersInfos()
        {
            return m_ParametersInfos;
        }
        /// <summary> Returns true if the method should propagate changes to any overriden or overriding methods.
        /// 
        /// </summary>
        /// <returns> whether to refactor ancestors or not
        /// </returns>
		public virtual bool getRefactorAncestors()
        {
            return m_RefactorAncestors;
        }
        /// <summary> Sets whether the method should propagate changes to any overriden or overriding methods.
        /// 
        /// </summary>
        /// <param name="refactorAncestors">true if refactoring should propagate the change or false otherwise
        /// </param>
		public virtual void  setRefactorAncestors(bool refactorAncestors)
        {
            m_RefactorAncestors = refactorAncestors;
        }
        
        /// <summary> Returns true if the method can propagate changes to any overriden or overriding methods.
        /// 
        /// </summary>
        /// <returns> whether ancestors can be refactored or not
        /// </returns>
		public virtual bool canRefactorAncestors()
        {
            return m_canRefactorAncestors;
        }
        /// <summary> Sets whether the method can propagate changes to any overriden or overriding methods.
        /// 
        /// </summary>
        /// <param name="canRefactorAncestors">true if refactoring can propagate the change or false otherwise
        /// </param>
        [JavaFlags(0)]
		public virtual void  setCanRefactorAncestors(bool canRefactorAncestors)
        {
            m_canRefactorAncestors = canRefactorAncestors;
        }


        /// <summary> Returns the presentable signature of the operation.
        /// 
        /// </summary>
        /// <returns> the presentable signature of the operation
        /// </returns>
		public virtual System.String getPresentableOldSignature()
        {
            return SciTools.getPresentableSignature(m_Operation);
        }
        
        private System.String getDefaultConstantOfType(System.String type)
        {
            // An empty string is the fallback, so the default value of a new parameter is never
            // null just because no worker exists yet.
            return m_worker != null?m_worker.getDefaultConstantOfType(type):"";
        }


        [JavaFlags(4)]
        public virtual ChangeSignatureWorker getWorker()
        {
            return m_worker;
        }


        [JavaFlags(0)]
        public virtual void  setWorker(ChangeSignatureWorker worker)
        {
            m_worker = worker;
        }
        
        
        /// <summary> One of the parameters for a method operation.
        /// 
        /// </summary>
        /// <stereotype> wrapper </stereotype>
        /// <stereotype> wrapper </stereotype>
		[InnerAttribute]
        [JavaFlags(1057)]
        public abstract class ParamInfo
        {
            [JavaFlags(4)]
            public String name;
            /// <summary>
            /// Position in the original signature, or -1 for a parameter added during the
            /// refactoring; ParamInfoSet relies on this to tell old from new.
            /// </summary>
            private int m_oldOrder;
            [JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ChangeSignatureParameters __jbe_this;
            /// <summary> Gets the parameter type of the method
            /// 
            /// </summary>
            /// <returns> the parameter type of the method
            /// </returns>
            public abstract System.String getType();
            /// <summary> Sets the parameter type of the method
            /// 
            /// </summary>
            /// <param name="newType">the parameter type of the method
            /// </param>
            public abstract void setType(System.String newType);
            
            [JavaFlags(1024)]
            public abstract bool isNameChanged();
            
            /// <summary> Returns the default value of the parameter if it is a new one.
            /// 
            /// </summary>
            /// <returns> the value
            /// </returns>
            public abstract System.String getDefaultValue();

            /// <summary> Sets the default value of the parameter if it is a new one.
            /// 
            /// </summary>
            /// <param name="value">the value
            /// </param>
            public abstract void setDefaultValue(String value);
            
            [JavaFlags(1024)]
            public abstract SciParameter getParameter();

            public abstract bool isUsed();
            [JavaFlags(1024)]
            public abstract void setUsed(bool used);
            [JavaFlags(1024)]
            public abstract System.String getCanonicalModifiers();
            
            public ParamInfo(ChangeSignatureParameters __jbe_this, String name, int oldOrder)
            {
                this.__jbe_this = __jbe_this;
                // Touching the outer instance when it is null makes construction fail at once
                // instead of failing later on first use.
                if (__jbe_this is null)
                {
                    ObjectImpl.getClass(__jbe_this);
                }
				this.name = name;
                m_oldOrder = oldOrder;
            }
            
            /// <summary> Gets the name of the method parameter
            /// 
            /// </summary>
            /// <returns> the parameter's name
            /// </returns>
			public virtual System.String getName()
            {
                return name;
            }
            /// <summary> Sets the name of the method parameter
            /// 
            /// </summary>
            /// <param name="name">the parameter's name
            /// </param>
			public virtual void  setName(System.String name)
            {
                this.name = name;
            }

            /// <summary> Gets the order of the parameter before this refactoring begins
            /// 
            /// </summary>
            /// <returns> the old order
            /// </returns>
			public virtual int getOldOrder()
            {
                return m_oldOrder;
            }
            
            
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(4227077)]
            public virtual System.Object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            [JavaFlags(4227073)]
            public override System.String ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }
        
        /// <summary> A new parameter added to the method being refactored.
        /// 
        /// </summary>
        [InnerAttribute]
        [JavaFlags(33)]
        public class NewParamInfo:ParamInfo
        {
            private String m_type;
            private String m_defaultValue;

            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private ChangeSignatureParameters __jbe_this;
            /// <summary> Constructs an instance with the given name and class type
            /// 
            /// </summary>
            /// <param name="name">name for the parameter
            /// </param>
            /// <param name="type">the type of the parameter
            /// </param>
            public NewParamInfo(ChangeSignatureParameters __jbe_this, System.String name, System.String type):base(__jbe_this, name, - 1)
            {
                this.__jbe_this = __jbe_this;
                if (__jbe_this is null)
                {
                    ObjectImpl.getClass(__jbe_this);
                }
                this.m_type = type;
                // The default value is taken from the worker at construction time, so a worker set
                // afterwards does not change the value of parameters already created.
                m_defaultValue = __jbe_this.getDefaultConstantOfType(type);
            }
            
            [JavaFlags(0)]
            public override bool isNameChanged()
            {
                return false;
            }
            
            [JavaFlags(0)]
            public override SciParameter getParameter()
            {
                return null;
            }
            
            public override System.String getType()
            {
                return m_type;
            }
            
            /// <summary> Sets the type for the parameter
            /// 
            /// </summary>
            /// <param name="type">the fully qualified class name of the type
            /// </param>
			public override void  setType(System.String type)
            {
                
                // Despite its name, this flag is true when the user has typed a value other than
                // the type's default constant. Example: type "int" with default "0" gives false,
                // so a change of type resets the default; if the user had entered "42" the flag is
                // true and "42" is kept.
                bool oldDefaultValueIsDefault = m_defaultValue != null && m_defaultValue.Length != 0 && !ObjectImpl.equals(m_defaultValue, __jbe_this.getDefaultConstantOfType(m_type));
                
                this.m_type = type;
                
                // Only a value that still equals the old type's default is replaced, so text the
                // user entered survives a change of type.
                if (!oldDefaultValueIsDefault)
                {
                    m_defaultValue = __jbe_this.getDefaultConstantOfType(type);
                }
            }

            [JavaFlags(0)]
            public override System.String getCanonicalModifiers()
            {
                return "";
            }

			public override System.String getDefaultValue()
            {
                return m_defaultValue;
            }
            
            public override void  setDefaultValue(String defaultValue)
            {
                m_defaultValue = defaultValue;
            }
            
			public override bool isUsed()
            {
                return false;
            }
            [JavaFlags(0)]
			public override void  setUsed(bool used)
            {
            }
        }
        
        
        /// <summary> One of the original parameters for the method being refactored.
        /// 
        /// </summary>
        /// <stereotype> wrapper </stereotype>
        [JavaFlags(33)]
		[InnerAttribute]
        public class OldParamInfo:ParamInfo
        {
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private ChangeSignatureParameters __jbe_this;
            /// <summary> The wrapped parameter
            /// 
            /// </summary>
			private SciParameter m_Parameter;
            private bool used;
            /// <summary> Constructs an instance from the given SciElement representation of the ParameterDeclaration
            /// and its old order
            /// 
            /// </summary>
            /// <param name="parameter">the element representing the parameter
            /// </param>
            /// <param name="oldOrder">the old order of the parameter
            /// 
            /// </param>
            public OldParamInfo(ChangeSignatureParameters __jbe_this, SciParameter parameter, int oldOrder):base(__jbe_this, ((SciElement) parameter).getName(), oldOrder)
            {
                this.__jbe_this = __jbe_this;
                if (__jbe_this is null)
                {
                    ObjectImpl.getClass(__jbe_this);
                }
                used = false;
                m_Parameter = parameter;
            }
            [JavaFlags(0)]
			public override bool isNameChanged()
            {
                // Compares the current name with the name declared in the source, so a rename and
                // then a rename back counts as unchanged.
                return m_Parameter != null && !ObjectImpl.equals(getName(), ((SciElement) m_Parameter).getName()); 
            }
            
            [JavaFlags(0)]
			public override SciParameter getParameter()
            {
                return m_Parameter;
            }

            /// <summary> Gets the parameter type
            /// 
            /// </summary>
            /// <returns> the parameter type
            /// </returns>
			public override System.String getType()
            {
                // The type text comes from the language helper for the parameter's language, so it
                // is always read from the source and cannot be edited here.
                return ChangeSignatureLanguageHelperAccess.getHelper(m_Parameter).getCanonicalType(((SciVariable) m_Parameter).getType());
            }
            public override System.String getDefaultValue()
            {
                return "";//should not be used !!!
            }

            public override void  setType(System.String type)
            { //should not be used
            }
            [JavaFlags(0)]
			public override System.String getCanonicalModifiers()
            {
                return TextUtils.getParameterModifierCanonicalText(m_Parameter);
            }

            public override void  setDefaultValue(String defaultValue)
            {
                //should not be used ...
            }
            public override bool isUsed()
            {
                return used;
            }
            [JavaFlags(0)]
			public override void  setUsed(bool used)
            {
                this.used = used;
            }
        }
        
        
        /// <summary> A set of all the original parameters
        /// 
        /// </summary>
        /// <stereotype> wrapper </stereotype>
        [InnerAttribute]
        [JavaFlags(33)]
        public class ParamInfoSet
        {
            private bool m_isOldParameterDeleted = false;
            private java.util.List m_Infos;
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private ChangeSignatureParameters __jbe_this;
            /// <summary> Returns the number of information sets
            /// 
            /// </summary>
            /// <returns> the set's size
            /// </returns>
			public virtual int size()
            {
                return m_Infos.size();
            }
            /// <summary> Returns the informations for the corresponding parameter
            /// 
            /// </summary>
            /// <param name="index">the index of the parameter
            /// </param>
            /// <returns> the corresponding ParamInfo
            /// </returns>
			public virtual ChangeSignatureParameters.ParamInfo @get(int index)
            {
                // An index past the end returns null instead of throwing, and delete relies on
                // this to ignore such indexes; a negative index still reaches the list.
                return index >= m_Infos.size()?null:(ChangeSignatureParameters.ParamInfo)m_Infos.get(index);
            }
            /// <summary> Adds a new parameter
            /// 
            /// </summary>
            /// <returns> the associated signature wrapper
            /// </returns>
			public virtual ChangeSignatureParameters.ParamInfo add()
            {
                // The name must be chosen before the new parameter is added, or the search would
                // see the name it is about to use.
                String paramName = newParamName();
                // New parameters always start as the language's integer type, and the type can be
                // changed later through setType.
                ChangeSignatureParameters.ParamInfo p = new ChangeSignatureParameters.NewParamInfo(__jbe_this, paramName, LanguageHelperAccess.getLanguageHelper(__jbe_this.m_Operation).getIntegerType());
                m_Infos.add(p);
                return p;
            }
            /// <summary> Adds an old parameter
            /// 
            /// </summary>
            /// <param name="parameter">the parameter's element
            /// </param>
            /// <param name="oldOrder">the old order in the parameters's list
            /// 
            /// </param>
            /// <returns> the associated signature wrapper
            /// </returns>
            [JavaFlags(0)]
			public virtual ChangeSignatureParameters.ParamInfo add(SciParameter parameter, int oldOrder)
            {
                ChangeSignatureParameters.ParamInfo p = new ChangeSignatureParameters.OldParamInfo(__jbe_this, parameter, oldOrder);
                m_Infos.add(p);
                return p;
            }
            
            
            private String newParamName()
            {
                // Tries "param1", "param2" and so on, and returns the first name not in use.
                // Example: with param1 and param3 taken, the result is param2. The loop always
                // ends, because the set is finite.
                int index = 1;
                while (true)
                {
                    String name = "param" + (index++);
                    bool thereIsAlreadyParamWithTheSameName = false; 
                    for (int i = 0; i<size(); i++)
                    {
                        ChangeSignatureParameters.ParamInfo p = @get(i);
                        if (ObjectImpl.equals(p.getName(), name))
                        {
                            thereIsAlreadyParamWithTheSameName = true; break;
                        }
                    }
                    if (!thereIsAlreadyParamWithTheSameName)
                    {
                        return name;
                    }
                }
            }
            
            /// <summary> Moves the parameter at the given index 1 position up. If the index corresponds to the
            /// first parameter, nothing happens.
            /// 
            /// </summary>
            /// <param name="index">the index of the parameter to be moved up
            /// </param>
			public virtual void  moveUp(int index)
            {
                // Index 0 and indexes out of range are ignored, so swap is only reached with two
                // valid positions.
                if (index > 0 && index < m_Infos.size())
                {
                    swap(index, index - 1);
                }
            }
            
            /// <summary> Moves the parameter at the given index 1 position down. If the index corresponds to the
            /// last parameter, nothing happens.
            /// 
            /// </summary>
            /// <param name="index">the index of the parameter to be moved down
            /// </param>
			public virtual void  moveDown(int index)
            {
                // The upper bound is size-1 so that index+1 stays inside the list; with an empty
                // list no index passes.
                if (index >= 0 && index < m_Infos.size() - 1)
                {
                    swap(index, index + 1);
                }
            }
            /// <summary> Swaps two parameters
            /// 
            /// </summary>
            /// <param name="i">the first one
            /// </param>
            /// <param name="j">the second one
            /// </param>
			private void  swap(int i, int j)
            {
                System.Object tmp = m_Infos.get(i);
                m_Infos.set(i, m_Infos.get(j));
                m_Infos.set(j, tmp);
            }

            /// <summary> Deletes a parameter.
            /// 
            /// </summary>
            /// <param name="index">the index of the parameter to be deleted.
            /// 
            /// </param>
            public virtual void  delete(int index)
            {
                ChangeSignatureParameters.ParamInfo p = @get(index);
                if (p != null)
                {
                    // Deleting an original parameter is recorded for good, even if an equal
                    // parameter is added again afterwards.
                    if (p.getOldOrder() >= 0)
                    {
                        m_isOldParameterDeleted = true;
                        }
                    // Removing by position shifts later entries down, so callers must read indexes
                    // again after a delete.
                    m_Infos.remove(index);

                    }
                return;
            }

            [JavaFlags(0)]
			public virtual bool isOldParameterDeleted()
            {
                return m_isOldParameterDeleted;
            }

            [JavaFlags(0)]
			public virtual bool isNewParameterInserted()
            {
                for (int i = 0; i<m_Infos.size(); i++)
                {
                    // Only the -1 marker set by NewParamInfo counts as inserted; reordering the
                    // originals does not.
                    if (@get(i).getOldOrder() == - 1)
                    {
                        return true;
                    }
                }
                return false;
            }

            public ParamInfoSet(ChangeSignatureParameters __jbe_this)
            {
                this.__jbe_this = __jbe_this;
                if (__jbe_this is null)
                {
                    ObjectImpl.getClass(__jbe_this);
                }
                m_Infos = new java.util.ArrayList();
            }
            
            
            
            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual System.Object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            [JavaFlags(4227073)]
            public override System.String ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }
    }
}
