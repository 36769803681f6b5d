/*
 * Integer text field that keeps value within min to max inclusive, and reverts the text to its
 * previous contents when an edit does not parse or falls outside that range.
 */
using UnityEngine;

namespace iGUI
{
	class NumberFieldInt
	{

		public string strValue = string.Empty;
		private string originalStrValue = string.Empty;
		public int value = 0;
		public int max;
		public int min;
		private GUIStyle style;

		public NumberFieldInt( GUIStyle style, int min, int max)
		{
			this.min = min;
			this.max = max;
			this.style = style;
		}
		
		private static bool TryParse(string s, out int result)
		{
			try{
				result = int.Parse(s);
				return true;
			}catch{}
			result = -1;
			return false;
		}
		
		public void draw(Rect rect)
		{
			originalStrValue = strValue;
			strValue = GUI.TextField(rect, strValue,style);	
			int val = 0;
			if(strValue == string.Empty){
				// Empty text stays empty on screen until blurred rewrites it as "0".
				value = 0;
			}else if(TryParse(strValue, out val)){
				if(val>=min && val<=max){
					value = val;
					// Normalises the text, e.g. a typed "007" becomes "7".
					strValue = value.ToString();
				}else{
					strValue = originalStrValue;
				}
			}else{
				strValue = originalStrValue;
			}
		}
		
		public void setValue(int val){
			strValue = val.ToString();
			value = val;
		}
		
		public void blurred()
		{
			setValue(value);
		}
	}
}
