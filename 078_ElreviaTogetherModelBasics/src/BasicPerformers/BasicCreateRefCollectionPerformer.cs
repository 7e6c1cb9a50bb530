/*
 * Implements a performer that checks whether a diagram can be created under a parent entity, and
 * then creates it. DoPerform sends the check action to DoCanCreate and the create action to
 * DoCreate. Both read the parent, the child meta info and an optional template from
 * PerformerInput. DoCreate repeats the check, asks the diagram storage for a new diagram and keeps
 * a descriptor for it in a field, which PerformCreate returns as output. DoAfterPerform then saves
 * the new diagram and copies the template's name-value properties onto the created entity.
 */
using System;
using System.Collections;
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.DesignModel.DSModel.TgSupport;
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils.Filing;
using Elrevia.Together.OpenAPI3.Utils;
namespace Elrevia.Together.ModelBasics.BasicPerformers
{
	/// <summary> Standard performer that creates diagrams
	/// </summary>
	public class BasicCreateRefCollectionPerformer : BasicPerformer
	{
		/// <summary>
		/// Holds the descriptor of the diagram made by the latest DoCreate. PerformCreate clears it
		/// first, so the output stays null when nothing was created.
		/// </summary>
		private UniqueNameDescriptor m_objUNDescriptor = null;
		public BasicCreateRefCollectionPerformer() : base()
		{
		}//BasicCreateRefCollectionPerformer
		protected override void
				DoPerform(int nAction)
		{
			// Action codes other than the check and create codes fall through and leave the output
			// untouched.
			switch (nAction)
			{
			case PerformerInput.CAN_PERFORM:
				PerformCanCreate();//Performe_canPerform
				break;
			case PerformerInput.DO_PERFORM:
				PerformCreate();//Performe_doPerform
				break;
			}//switch
		}//DoPerform
		protected void
				SetDescriptor(UniqueNameDescriptor objUNDescriptor)
		{
			// A null descriptor is ignored, so any earlier value is kept.
			if (objUNDescriptor != null)
			{
				m_objUNDescriptor = objUNDescriptor;
			}
		}//setDescriptor
		protected Entity
				GetParent()
		{
			return (PerformerInput.getData
							(PerformerInput.PARENT_ARGUMENT) as Entity);
		}//getParent
		protected ReferenceCollection
				GetTemplate()
		{
			return (PerformerInput.getData
							(PerformerInput.TEMPLATE_ARGUMENT) as ReferenceCollection);
		}//getTemplate
		protected MetaInfo
				GetChildMetaInfo()
		{
			return (PerformerInput.getData
							(PerformerInput.CHILD_META_INFO_ARGUMENT) as MetaInfo);
		}//getChildMetaInfo
		protected MetaInfo GetMetaInfo()
		{
			return (PerformerInput.getData
							(PerformerInput.META_INFO_ARGUMENT) as MetaInfo);
		}//getMetaInfo
		/// <summary>
		/// Returns true only for diagram-category meta info whose name is a valid file name and
		/// whose diagram file can be created in the parent's model folder. The name comes from the
		/// template or is generated.
		/// </summary>
		protected virtual bool
				DoCanCreate(Entity objParent, MetaInfo childInfo)
		{
			//объект является некорректным
			if (childInfo == null)
			{
				return false;
			}
			if (!("Category_Diagram".Equals(childInfo.TheMetaCategory)))
			{
				return false; //в данном случае должен быть только диаграммы
			}
			String sName = null;
			ReferenceCollection template = GetTemplate();
			if (template != null)
			{
				Hashtable hProperties = (template.
						getObjectPropertyValue(ElementProperties.PROPERTY_NAME) as Hashtable);
				if (hProperties != null)
				{
					String sValue = hProperties[ElementProperties.NAME_PROPERTY_NAME] as String;
					if (sValue != null)
					{
						sName = sValue;
					}
				}
			}
			// Without a template name, the metaclass itself is the base for the generated name.
			// DoCreate instead passes null, which makes the localized metaclass name the base.
			if (sName == null)
			{
				//определить имя - одно для всех диаграмм -
				//его можно не отображать
				sName = GenerateDiagramName
					(objParent, childInfo.TheMetaclass, childInfo.TheMetaclass);
			}
			bool bValid = false;
			if (DSUtils.validateFilename(sName))
			{
				//если имя корректно
				String sTestModelPath = TgSupportData.getInstance().ProjectPathToModelPath
					(GetProjectPackagePath(objParent));
				// The test path is the model path, the package separator, the name and the
				// extension for the diagram's metaclass.
				bValid = DSUtils.checkCanCreateNewFile
					(sTestModelPath + TgSupportData.PackageSeparator
					 + sName + DSUtils.GetDiagramFileExtension(childInfo.TheMetaclass));
			}//if
			return bValid;
		}//doCanCreate
		/// <summary>
		/// Repeats DoCanCreate and returns with no descriptor when it fails. Otherwise it takes the
		/// name from the template or generates one, and creates the diagram under the parent's ID.
		/// </summary>
		protected virtual void DoCreate(Entity objParent, MetaInfo childInfo)
		{
			//проверка имени файла
			if (!DoCanCreate(objParent, childInfo))
			{
				return; //выйти - что-то неправильно сформировано
			}//if
			DesignUniqueNameDescriptorAdapter objUNDAdapterOut = null;
			String sName = null;
			ReferenceCollection template = GetTemplate();
			if (template != null)
			{
				Hashtable hProperties = (template.
						getObjectPropertyValue(ElementProperties.PROPERTY_NAME) as Hashtable);
				if (hProperties != null)
				{
					String sValue = hProperties[ElementProperties.NAME_PROPERTY_NAME] as String;
					if (sValue != null)
					{
						sName = sValue;
					}
				}
			}
			if (sName == null)
			{
				//determe name
				sName = GenerateDiagramName(objParent, childInfo.TheMetaclass, null);
			}
			//попытка создать диаграмму
			IDSDiagramStorage objDST = DSDiagramStorageAccess.getInstance();
			IDSDiagram objDiagram = objDST.CreateDiagram(objParent.getUniqueName().getID()
					, sName, childInfo.TheMetaclass);
			// A null result from the storage leaves the descriptor unset, so PerformCreate outputs
			// null.
			if (objDiagram != null)
			{
				objUNDAdapterOut = new DesignUniqueNameDescriptorAdapter
						(objDiagram, childInfo.TheMetaclass);
				// For package diagrams, the parent's ID is attached to the descriptor as
				// additional data.
				if (DesignEngineConstants.DIAGRAM_PACKAGE.Equals(childInfo.TheMetaclass))
				{
					//для диаграмм пакетов
					objUNDAdapterOut.setAdditionalData(objParent.getUniqueName().getID());
				}//if
				SetDescriptor(objUNDAdapterOut);
			}//if
		}//doCreate
		protected override void
				DoAfterPerform(UniqueName objUniqueName, int nId)
		{
			base.DoAfterPerform(objUniqueName, nId);
			if (objUniqueName != null)
			{
				//проверка - можно ли было создать ?
				IDSDiagramStorage objStorage = DSDiagramStorageAccess.getInstance();
				// The diagram is looked up in the model cache by the uid derived from the new
				// name's UIN.
				IDSDiagram objDiagram = (IDSDiagram)objStorage.DSModelCache.
					FindByUid(DSUtils.getUid(objUniqueName.getUin()));
				if (objDiagram != null)
				{
					//let's save it 
					try
					{
						// If saving throws, the diagram is deleted and the same exception is
						// rethrown to the caller.
						objStorage.SaveDiagram(objDiagram);
					}
					catch (Exception)
					{
						objDiagram.Delete();
						throw;
					}//try
				}//if

				ReferenceCollection template = GetTemplate();
				if (template != null)
				{
					Hashtable hProperties = (template.
							getObjectPropertyValue(ElementProperties.PROPERTY_NAME) as Hashtable);
					Entity newEntity = ModelAccess.getInstance().findElement
						(objUniqueName) as Entity;
					if ((hProperties != null) && (newEntity != null))
					{
						// Each template property with a string value and a non-blank key is copied
						// onto the new entity. For example, a key made only of spaces, or a
						// non-string value, is skipped.
						IDictionaryEnumerator en = hProperties.GetEnumerator();
						while (en.MoveNext())
						{
							String sName = en.Key as String;
							String sValue = en.Value as String;
							if (sName != null && sValue != null && (sName.Trim().Length > 0))
							{
								newEntity.setPropertyValue(sName, sValue);
							}
						}//while
					}//if
				}//if
			}//if
		}//doAfterPerform
		/// <summary>
		/// Package diagrams take the parent's name property unchanged. Other types append a counter
		/// starting at 1 to the base name: a base "Diagram" tries "Diagram1", then "Diagram2" while
		/// the tested path exists and cannot be created. The loop also stops as soon as a path
		/// fails validation.
		/// </summary>
		protected virtual String
				GenerateDiagramName(Entity objParent
						, String sShapetype, String diagramName)
		{
			/*если метакласс - package diagram , то возвращать имя поля */
			if (sShapetype.Equals(DesignEngineConstants.DIAGRAM_PACKAGE))
			{
				return (objParent.getPropertyValue(ElementProperties.NAME_PROPERTY_NAME));
			}//if
			else
			{
				String sGenName = (diagramName == null) ? GetLocalizedMetaclassName
						(sShapetype) : diagramName;
				int cnt = 1;//номер
				String sNew, sTestPath, path, sTestModelPath;
				sTestModelPath = TgSupportData.getInstance().ProjectPathToModelPath
					(GetProjectPackagePath(objParent));
				do
				{
					sNew = sGenName + Convert.ToString(cnt++);
					path = sNew;
					sTestPath = sTestModelPath + TgSupportData.PackageSeparator + path
							+ DSUtils.GetDiagramFileExtension(sShapetype);
				}
				while (DSUtils.validatePathname(sTestPath) &&
						(!DSUtils.checkCanCreateNewFile(sTestPath) && System.IO.File.Exists(sTestPath)));
				// Only the bare name is returned; the folder and extension were used for the test
				// alone.
				return (path);
			}//else
		}//generateDiagramName
		private void PerformCanCreate()
		{
			PerformerOutput.AsObject = DoCanCreate(GetParent(),
				GetChildMetaInfo());
		}//doTest

		private void PerformCreate()
		{
			m_objUNDescriptor = null;
			DoCreate(GetParent(), GetChildMetaInfo());
			PerformerOutput.AsObject = m_objUNDescriptor;
		}//doAction
		 /**
			* Returns the viewtype
			*
			* @return the viewtype
			*/
		protected String getViewType()
		{
			// Reads the view type from the template's property table. The result is null when
			// there is no template, no table or no string value.
			String viewType = null;
			ReferenceCollection template = GetTemplate();
			if (template != null)
			{
				Hashtable propertiesHash = (template.
					getObjectPropertyValue(ElementProperties.PROPERTY_NAME) as Hashtable);
				if (propertiesHash != null)
					viewType = propertiesHash[ElementProperties.PROPPERTY_VIEW_TYPE] as String;
			}
			return viewType;
		}//getViewType
	}//BasicCreateRefCollectionPerformer
}//namespace Elrevia.Together.ModelBasics.BasicPerformers
