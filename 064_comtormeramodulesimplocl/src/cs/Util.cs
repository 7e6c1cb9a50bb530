/*
 * Holds the separator and token constants used to build OCL text, and turns model names into OCL's
 * double-colon qualified form.
 */
using System;
using java.lang;
namespace com.tormera.modules.impl.ocl.cs{public class Util{public const string DEFAULT_PACKAGE="<default>";public const string ORIGINAL_PACKAGE_SEPARATOR=".";public const string TYPE_SEPARATOR=":";public const string PACKAGE_SEPARATOR="::";public const string PARAMETER_SEPARATOR=",";public const string TOKEN_SEPARATOR=" ";public const string CONTEXT_TOKEN="context";public const string INV_PREFIX="inv: ";public const System.Char LINE_SEPARATOR_CHAR='\n';public static string LINE_SEPARATOR=LINE_SEPARATOR_CHAR.ToString();public static string convertToOCL(string modelFQName){
	// A null name gives an empty string. Otherwise spaces become underscores and dots become "::",
	// so "my pkg.Cls" becomes "my_pkg::Cls".
	string tmp;
	if(modelFQName!=null){
		tmp=com.ms.vjsharp.lang.StringImpl.replace(modelFQName,' ','_');
	}else{
		tmp="";
	}
	return tmp.Replace(".","::");
}
public static string getOCLNameFQName(Elrevia.Together.OpenAPI3.Model.Elements.Entity entity){
	if((object)entity==null){
		return "";
	}
	java.lang.StringBuffer fqName=null;
	// Walks up through the parents, putting each trimmed $name in front with "::", until it
	// reaches an element that ModelBridgeUtil.isClass accepts or runs out of parents.
	for(;(object)entity!=null&&!com.tormera.modules.impl.ocl.gdmBridge.ModelBridgeUtil.isClass(((Elrevia.Together.OpenAPI3.Model.Elements.Element)entity).getUniqueName().getMetaclass());entity=((Elrevia.Together.OpenAPI3.Model.Elements.Element)entity).getParent()){
		string tmp;
		tmp=com.ms.vjsharp.lang.StringImpl.trim(((Elrevia.Together.OpenAPI3.Model.Elements.PropertyMap)entity).getPropertyValue("$name"));
		if((object)fqName==null){
			fqName=new java.lang.StringBuffer(tmp);
		}else{
			fqName.insert(0,"::");
			fqName.insert(0,tmp);
		}
	}
	// When a class ancestor was found, its converted $qualified_name is put in front. An attribute
	// "count" in class "pkg.Order" gives "pkg::Order::count", and a class passed in directly
	// returns only its converted name.
	if((object)entity!=null){
		string tmp;
		tmp=((Elrevia.Together.OpenAPI3.Model.Elements.PropertyMap)entity).getPropertyValue("$qualified_name");
		if(tmp!=null){
			tmp=convertToOCL(com.ms.vjsharp.lang.StringImpl.trim(tmp));
			if((object)fqName==null){
				return tmp;
			}
			fqName.insert(0,"::");
			fqName.insert(0,tmp);
		}
	}
	if((object)fqName==null){
		return "";
	}
	// Spaces inside the collected name segments are replaced here, because the qualified name part
	// was already converted by convertToOCL.
	for(int i=0;i<fqName.length();i++){
		if(fqName.charAt(i)==' '){
			fqName.setCharAt(i,'_');
		}
	}
	return fqName.ToString();
}
public Util(){
}
[com.ms.vjsharp.cor.JavaFlags(4227077)]
[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
public virtual new System.Object MemberwiseClone()
{
com.ms.vjsharp.lang.ObjectImpl.clone((object)this);
return base.MemberwiseClone();
}
[com.ms.vjsharp.cor.JavaFlags(4227073)]
public override string ToString()
{
return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
}
}}
