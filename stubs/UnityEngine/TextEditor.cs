// Engine stand-in: Unity's TextEditor, the editing state (text, cursor, selection) of a text field.
using System;

namespace UnityEngine
{
	public class TextEditor
	{
		private string m_Text = string.Empty;

		public string text { get { return m_Text; } set { m_Text = value ?? string.Empty; ClampIndices(); } }

		/// <summary>Where the cursor is; the selection runs between it and selectIndex.</summary>
		public int cursorIndex { get; set; }
		public int selectIndex { get; set; }

		public bool hasSelection { get { return cursorIndex != selectIndex; } }

		public string SelectedText
		{
			get { return hasSelection ? m_Text.Substring(Math.Min(cursorIndex, selectIndex), Math.Abs(cursorIndex - selectIndex)) : string.Empty; }
		}

		private void ClampIndices()
		{
			cursorIndex = Mathf.Clamp(cursorIndex, 0, m_Text.Length);
			selectIndex = Mathf.Clamp(selectIndex, 0, m_Text.Length);
		}

		public void SelectAll() { selectIndex = 0; cursorIndex = m_Text.Length; }
		public void MoveTextEnd() { cursorIndex = selectIndex = m_Text.Length; }
		public void MoveRight() { cursorIndex = selectIndex = hasSelection ? Math.Max(cursorIndex, selectIndex) : Math.Min(cursorIndex + 1, m_Text.Length); }

		/// <summary>Puts the string in place of the selection (or at the cursor) and moves the cursor after it.</summary>
		public void ReplaceSelection(string replace)
		{
			int start = Math.Min(cursorIndex, selectIndex);
			m_Text = m_Text.Remove(start, Math.Abs(cursorIndex - selectIndex)).Insert(start, replace);
			cursorIndex = selectIndex = start + replace.Length;
		}

		public bool DeleteSelection()
		{
			if (!hasSelection) return false;
			ReplaceSelection(string.Empty);
			return true;
		}

		/// <summary>Removes the selection, or else the character before the cursor.</summary>
		public bool Backspace()
		{
			if (DeleteSelection()) return true;
			if (cursorIndex == 0) return false;
			m_Text = m_Text.Remove(cursorIndex - 1, 1);
			cursorIndex = selectIndex = cursorIndex - 1;
			return true;
		}

		/// <summary>Removes the selection, or else the character after the cursor.</summary>
		public bool Delete()
		{
			if (DeleteSelection()) return true;
			if (cursorIndex >= m_Text.Length) return false;
			m_Text = m_Text.Remove(cursorIndex, 1);
			return true;
		}
	}
}
