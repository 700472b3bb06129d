using System.Globalization;
using System.Resources;

namespace DalvaLio
{
    /// <summary>
    /// Texts of the program's strings table, Strings.resx, for the current UI culture.
    /// </summary>
    public static class Localization
    {
        static ResourceManager _strings = new ResourceManager("DalvaLio.Strings", typeof(Localization).Assembly);

        /// <summary>
        /// A key that the table does not hold is returned as it is.
        /// </summary>
        public static string GetLocalizationString(string key)
        {
            return _strings.GetString(key, CultureInfo.CurrentUICulture) ?? key;
        }
    }
}
