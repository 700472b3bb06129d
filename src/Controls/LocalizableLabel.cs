using System.Windows.Controls;

namespace DalvaLio.Controls
{
	/// <summary>
	/// Description for LocalizableLabel.
	/// </summary>
	public class LocalizableLabel : Label 
	{
		/// <summary>
		/// Write-only: the key is translated once when set, and Content holds the translated text,
		/// not the key.
		/// </summary>
		public string LocString { set { this.Content = Localization.GetLocalizationString(value); } }
	}
}
