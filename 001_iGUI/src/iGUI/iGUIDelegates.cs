/*
 * Delegate shapes for editor and platform hooks covering selection, variable renaming, smart
 * objects, focus, paths, build-target and editor checks, context menus, undo and cursors.
 */
namespace iGUI
{
	public delegate void AddToSelection(UnityEngine.GameObject obj);
	/// <summary>
	/// Takes a code file name and the old and new variable names, and returns a bool.
	/// </summary>
	public delegate bool ChangeVariableName(string codeFileName, string oldName, string newName);
	public delegate void ConvertToSmartObject(iGUIElement targetElement);
	public delegate void Focus();
	public delegate string GetCodeFilePath();
	public delegate string GetiGUIFolder();
	public delegate bool IsBuildTargetTouch();
	public delegate bool IsEditorAvailable();
	public delegate void OpenContext(UnityEngine.Rect rect,iGUIElement elem);
	public delegate void RegisterUndo(iGUIElement[] elems, string description);
	public delegate void SetActiveGameObject(UnityEngine.GameObject obj);
	public delegate void SetCursor(iGUIMouseCursor cursor);
}
