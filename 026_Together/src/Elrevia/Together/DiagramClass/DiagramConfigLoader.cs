/*
 * Validates diagram configuration options through one shared loader. checkOption first gets the
 * base result. For two integer options and nine boolean ones, it passes that result to
 * setNodeIntegerOption or setNodeBoolOption, and their return value becomes the final code. Any
 * other option name keeps the base result.
 */
using Elrevia.Together.OpenAPI3.Config;
using Elrevia.Together.DiagramBasics;
using Elrevia.Together.OpenAPI3.Diagram;

namespace Elrevia.Together.DiagramClass
{
    public class DiagramConfigLoader : BaseConfigLoader
    {
        
    	public DiagramConfigLoader()
        {
        }
        
		// get the single instance
		public static IConfigLoader getInstance()
		{
			// Created lazily on the first call; later calls return the same object.
			if (_objInstance == null)
			{
			    _objInstance = new DiagramConfigLoader();
			}

			return _objInstance;
		}
	    
        // 检查配置选项是否正确。包括选项名和选项值的合法性
		protected override int checkOption(IConfigOption cfgOpt)
		{
			int iRes = base.checkOption(cfgOpt);
			
			// Names must match exactly, including case, so a name with different casing keeps the
			// base result.
			switch (cfgOpt.Name)
			{
				case "Diagram.DetailLevel" : 
					iRes = setNodeIntegerOption(iRes, cfgOpt);
					break;
				case "Diagram.MemberFormat" :	
					iRes = setNodeIntegerOption(iRes, cfgOpt);
					break;
				case "ViewManag.ShowAttributes" :	
					iRes = setNodeBoolOption(iRes, cfgOpt);
					break;
				case "ViewManag.ShowClasses" :
					iRes = setNodeBoolOption(iRes, cfgOpt);
					break;
				case "ViewManag.ShowInterfaces" :	
					iRes = setNodeBoolOption(iRes, cfgOpt);
					break;
				case "ViewManag.ShowMembers" :	
					iRes = setNodeBoolOption(iRes, cfgOpt);
					break;
				case "ViewManag.ShowNonPublicClasses" :		
					iRes = setNodeBoolOption(iRes, cfgOpt);
					break;
				case "ViewManag.ShowNonPublicMembers" :	
					iRes = setNodeBoolOption(iRes, cfgOpt);
					break;
				case "ViewManag.ShowOperations" :	
					iRes = setNodeBoolOption(iRes, cfgOpt);
					break;
				case "ViewManag.ShowPackages" :
					iRes = setNodeBoolOption(iRes, cfgOpt);
					break;
				case "ViewManag.ShowProperties" :	
					iRes = setNodeBoolOption(iRes, cfgOpt);
					break;			
			}
			
			return iRes;
		}
	    
		private static IConfigLoader _objInstance = null;
    }
}
