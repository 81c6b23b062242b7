/*
 * An extension for UI Text that, when the app language is Japanese, swaps the two known Korean
 * font faces for matching Japanese fonts before setting the text.
 */
using UnityEngine;
using UnityEngine.UI;

public static class TextExtension
{
    public static void setText(this Text _text, string text)
    {
        if (GameSettings.instance.app.language == eLanguage.Jp)
        {  
            // Font names are matched exactly. Any other font is left as it is, and if FontManager
            // returns null for the Japanese font, the current font is kept.
            if (_text.font.name == "NotoSansCJKkr-Regular")
            {
                Font jpRegular = NLib.NonMonoSingleton<FontManager>.instance.getFont("Font/SpoqaHanSansJP-Regular");
                if (jpRegular != null)
                {
                    _text.font = jpRegular;
                }
            }
            else if (_text.font.name == "NotoSansCJKkr-Thin")
            {
                Font jpThin = NLib.NonMonoSingleton<FontManager>.instance.getFont("Font/SpoqaHanSansJP-Thin");
                if (jpThin != null)
                {
                    _text.font = jpThin;
                }
            }
        }
        
        // The text is assigned in every case, after any font swap.
        _text.text = text;
    }
}
