// Stand-in for the EtcetraLanverix language plugin: the system's language, as a three-letter code
// ("spa", "por", ...), read from the current UI culture.
using System.Globalization;

public static class EtcetraLanverix
{
	public static string systemLanguage { get { return CultureInfo.CurrentUICulture.ThreeLetterISOLanguageName; } }
}
