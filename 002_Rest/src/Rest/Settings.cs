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

		/// <summary>
		/// The game's Synergy sell id, the one SynergyEmulation reports.
		/// </summary>
		public int SellID
		{
			get{ return 869371;}
		}

		
		
		public Settings()
		{
		}

	}
	
}
