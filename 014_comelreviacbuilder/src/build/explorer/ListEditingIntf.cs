/*
 * Contract for editing a string list. It reports whether the list holds directories or files and
 * whether it is limited to one entry, and exposes the full, editable and inherited lists, short
 * and long descriptions, and a merge flag.
 */
#pragma warning disable 109

namespace com.elrevia.cbuilder.build.explorer
{



public interface ListEditingIntf
{
	bool isDirectoryList();
	bool isFileList();
	bool isLimitedToOne();

	System.String [] getList();
	void setList(System.String [] list);

	System.String [] getEditableList();
	void setEditableList(System.String [] list);

	System.String [] getInheritedList();

	System.String getDescription();
	System.String getLongDescription();

	bool getMergeState();
	void setMergeState(bool value);
} // ListEditingIntf
}
