using System.Collections.Generic;
using System.Globalization;

// French is the one table; other text comes back as it is. Line breaks stay a literal backslash-n.
public static class Translator
{
    private static readonly Dictionary<string, string> FRENCH = new Dictionary<string, string>
    {
        { "{0} dots", "{0} points" },
        { "${0} per dot", "${0} par point" },
        { "${0} per minute", "${0} par minute" },
        { "While you were offline, you earned {0}!", "Pendant votre absence, vous avez gagné {0} !" },
        { "Pop {0} dots to level up", "Éclatez {0} points pour monter de niveau" },
        { "Bought", "Acheté" },
        { "ON", "Oui" },
        { "OFF", "Non" },
        { "Tap the board\\nto start a chain reaction", "Touchez le plateau\\npour lancer une réaction en chaîne" },
    };

    public static string Translate (string text)
    {
        string translation;
        if (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "fr" && FRENCH.TryGetValue(text, out translation)) return translation;
        return text;
    }
}
