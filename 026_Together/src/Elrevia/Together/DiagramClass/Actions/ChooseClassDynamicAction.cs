/*
 * Builds a dynamic menu of the classes and interfaces an object node may instantiate, with one
 * ChooseMenuAction per candidate. Actions first takes candidates from the direct children of the
 * Package or Project that owns the node's nearest ELEMENT ancestor. It then takes candidates from
 * the entities referenced by the current diagram, and CheckCriteria filters each one. The two
 * passes share m_aryAppendedEntities: each call clears it, the package pass fills it, and the
 * diagram pass checks it to skip duplicates. Applying this item does nothing; the generated
 * actions set "Instantiates".
 */
using System;
using System.Collections;
using System.Reflection;
using Elrevia.Together.Core.Util;
using Elrevia.Together.DiagramBasics;
using Elrevia.Together.DiagramBasics.Actions;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.DiagramClass.Util;
using Container = Elrevia.Together.OpenAPI3.Model.Elements.Container;

namespace Elrevia.Together.DiagramClass.Actions
{
	public class ChooseClassDynamicAction : BaseDiagramAction, IDynamicAction
	{
		/// <summary>
		/// Counter for the IDs and menu priorities of generated actions. It is never reset, so it
		/// keeps growing across calls and gives each generated action a distinct ID for the life of
		/// this instance.
		/// </summary>
		private int _iActionIndex = 0;
		private int _iMaxMenuACtions = 20;
		/// <summary>
		/// Entities already offered by the package pass of the current Actions call.
		/// </summary>
		private ArrayList m_aryAppendedEntities = new ArrayList();

	 	public ChooseClassDynamicAction(ActionInitializer objInitializer, Assembly objAssembly, string sMenuGroupName) : base(objInitializer, objAssembly, sMenuGroupName, null)
		{
		}

		protected override bool DoCanApply(IActionContext objContext)
		{
			bool bRes = false;

			if (DoIsApplicable(objContext))
			{
				Element objSubject = objContext.Subject;

				if (objSubject != null && !Boolean.TrueString.Equals(objSubject.getPropertyValue("ReadOnly")))
				{
				    bRes = true;
				}
			}


			return bRes;
		}

		protected override bool DoApply(IActionContext objContext)
		{
			// Applying the parent item never changes the model; the ChooseMenuAction items
			// returned by Actions make the change.
			return false;
		}
		
        public IAction[] Actions(IActionContext objContext)
        {
            ArrayList aryRes = new ArrayList();
			Element objSubject = GetRealSubject(objContext);
			if (objSubject != null)
			{
				Entity pkg = FindPackage(objSubject);
				if (pkg != null)
				{
	                string sFullName = objSubject.getPropertyValue("Instantiates");
					// Cleared before the package pass, so duplicates are judged only against this
					// call's candidates.
					m_aryAppendedEntities.Clear();
	             	// The order is package classes, package interfaces, then diagram classes and
	             	// diagram interfaces; this order decides which entries survive the truncation
	             	// below.
	             	aryRes.AddRange(FindElementToChoose(pkg, sFullName, "Class", objContext));
					aryRes.AddRange(FindElementToChoose(pkg, sFullName, "Interface", objContext));

					ReferenceCollection objDiagram = objContext.Diagram;
					if (objDiagram != null)
					{
	                	aryRes.AddRange(FindElementToChoose(objDiagram, sFullName, "Class", objContext));
	                	aryRes.AddRange(FindElementToChoose(objDiagram, sFullName, "Interface", objContext));
					}
				}
			}

            // too many lines in actions' menu
            int iActionLen = (_iMaxMenuACtions > aryRes.Count) ? aryRes.Count : _iMaxMenuACtions;
            // Keeps only the first _iMaxMenuACtions candidates. With 25 found, iActionLen is 20
            // and the last 5 are dropped, even though actions were already built for them and they
            // used up counter values.
            IAction[] arr = new IAction[iActionLen];
            aryRes.CopyTo(0, arr, 0, iActionLen);
            return arr;
        }
        
        private IAction CreateMenuAction(Entity objClass, IActionContext objContext, bool bDispFlag)
        {
			IAction objRes = null;

			ActionInitializer objInitializer = new ActionInitializer();
	   		// With the counter at 3, the ID becomes "$diagram.class.choose_class_dynamic3". The
	   		// same value sets MenuPriority before the increment, so earlier candidates get lower
	   		// priority values.
	   		objInitializer.Id = "$diagram.class.choose_class_dynamic" + _iActionIndex; 
			objInitializer.Kind = ActionKind.ACTION_KIND_BUTTON;
            objInitializer.UIDescriptor[ActionUIResource.ACTIONRESOURCE_TEXT] = GetActionText(objContext, objClass);
			objInitializer.UIDescriptor[ActionUIResource.ACTIONRESOURCE_SMALLICONID] = GetClassTBName(objClass, bDispFlag);
			objInitializer.UseAreas.Add(ActionUseArea.ACTION_USE_AREA_MENU);
			objInitializer.UseAreas.Add(ActionUseArea.ACTION_USE_AREA_TOOLBAR);
			objInitializer.MenuPriority = _iActionIndex++;
			// Registers the generated action for the "Object" diagram kind.
			objInitializer.Diagrams.Add("Object");
				
			objRes = new ChooseMenuAction(objInitializer, Assembly.GetExecutingAssembly(), "$diagram.class.object_choose_class_dynamic", objClass);
			
            return objRes;
        }
        
        // 查找小于等于当前上下文的package
        private Entity FindPackage(Element objCurr)
        {
        	Entity objRes = null;
			// Same lookup as BaseObjectCreateAction.FindElementCanCreate: it climbs to the nearest
			// ELEMENT-typed node and returns that node's parent only when the parent is a Package
			// or Project. Otherwise it returns null, and Actions then returns an empty array.
			while (objCurr != null && objCurr.getElementType() != Element.ElementType.ELEMENT)
			{
				objCurr = objCurr.getParent();
			}

			if (objCurr != null)
			{
				Entity objPackage = objCurr.getParent();
				if (objPackage != null)
				{
					string sType = objPackage.getUniqueName().getMetaclass();
					if ("Package".Equals(sType) || "Project".Equals(sType))
					{
						objRes = objPackage;
					}


				}
			}

			return objRes;

        }
        
        // 根据选择的元素类型查找元素
        private ArrayList FindElementToChoose(Entity objEntity, string sFullName, string sType, IActionContext objContext)
        {
        	ArrayList aryRes = new ArrayList();
        	// Scans only direct children, not nested packages; the cast requires the package or
        	// project entity to be a Container.
        	EntityEnumeration enumEntities = ((Container) objEntity).childEntities();
        	while (enumEntities.hasMoreElements())
        	{
        		Entity childEntity = enumEntities.next();
        		if (CheckCriteria(childEntity, sFullName, sType, (Entity) GetRealSubject(objContext)))
        		{
        			aryRes.Add(CreateMenuAction(childEntity, objContext, false));
        			
        			// Recorded so the diagram pass skips entities already listed from the package.
        			m_aryAppendedEntities.Add(childEntity);
        		}
        	}
        	
        	return aryRes;
        	
        }
        private ArrayList FindElementToChoose(ReferenceCollection refCollect, string sFullName, string sType, IActionContext objContext)
        {
			ArrayList aryRes = new ArrayList();
			
			ReferenceEnumeration enumRefs = refCollect.references();
			while (enumRefs.hasMoreElements())
			{
				// Diagram references are resolved to their model entities before filtering; the
				// items made here get bDispFlag true.
				Entity childEntity = enumRefs.next().getEntity();
        		if (CheckCriteria(childEntity, sFullName, sType, (Entity) GetRealSubject(objContext)))
        		{
        			if (!m_aryAppendedEntities.Contains(childEntity))
						aryRes.Add(CreateMenuAction(childEntity, objContext, true));
        		}
			}
        	
        	return aryRes;
        }
        
        /// <summary>
        /// 检查元素是否符合查找的条件
        /// </summary>
        private bool CheckCriteria(Element objElement, string sFullName, string sType, Entity objFilter)
        {
        	// An element passes only when all of these hold: its metaclass equals sType; it is not
        	// the class already named by "Instantiates" (a null name excludes nothing); the
        	// subject accepts an "Instantiates" value; and ActionUtils.CanInstantiate allows it. A
        	// null objFilter rejects every element.
        	bool bRes = false;
        	string sMeta = objElement.getUniqueName().getMetaclass();
       		if (sType != null && sType.Equals(sMeta))
       		{
       			if (sFullName == null || !sFullName.Equals(FQNameUtils.GetElementFQN(objElement)))
       			{
       				// 直接通过设置更新图的instantiate属性来进行校验
       				if (objFilter != null && objFilter.canSetPropertyValue("Instantiates", sFullName))
       				{
						bRes = ActionUtils.CanInstantiate(objFilter, objElement);
       				}
       			}
       		}
        	
        	return bRes;
        }
        private string GetActionText(IActionContext objContext, Entity objEntity)
        {
        	// Shows the fully qualified name by default. When the entity and the diagram have
        	// parents with the same ID, it shows the shorter "$name" instead.
        	string sName = FQNameUtils.GetElementFQN(objEntity);
			ReferenceCollection objDiagram = objContext.Diagram;
			if (objEntity != null && objDiagram != null)
			{
				Entity objEntityParent = objEntity.getParent();
				Entity objDiagramPackage = objDiagram.getParent();
				if (objDiagramPackage != null && objEntityParent != null && objDiagramPackage.getUniqueName().getID() == objEntityParent.getUniqueName().getID())
				{
					sName = objEntity.getPropertyValue("$name");
				}
			}
        	
        	return sName;
        	
        }
        private string GetClassTBName(Entity objEntity, bool bDispFlag)
        {
        	string sRes = "";
        	// The Class metaclass gets the class icon; anything else gets the interface icon, and
        	// CheckCriteria lets only Interface through as the other type.
        	string sMeta = objEntity.getUniqueName().getMetaclass();
        	if (bDispFlag)
        	{
        		if ("Class".Equals(sMeta))
        		{
        			sRes = "tb_class16";
        		}
        		else
        		{
        			sRes = "tb_interface16";
        		}
        		
        	}
        	else
        	{
        		if ("Class".Equals(sMeta))
        		{
        			sRes = "tb_class16";
        		}
        		else
        		{
        			sRes = "tb_interface16";
        		}        		
        	}        	
        	
			return sRes;
        }
        
  	}
}
