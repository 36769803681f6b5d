using Microsoft.Win32;


namespace Rest
{
	public class Settings
	{

		/// <summary>
		/// Fixed to English regardless of the player.
		/// </summary>
		public string AppLanguage
		{
			get{ return "en";}
		}

		public int SellID
		{
			get{ return 0;}
		}

		
		
		public Settings()
		{
		}

	}
	
}
