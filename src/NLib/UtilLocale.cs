/*
 * Maps the device language to a two-letter code: Unity's SystemLanguage is looked up in a fixed
 * table first, and any language missing from it falls back to the .NET current UI culture.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace NLib
{
    public static class UtilLocale
    {
        /// <summary>
        /// Both Chinese variants map to the same "zh", so the result cannot tell simplified from
        /// traditional.
        /// </summary>
        static readonly Dictionary<SystemLanguage, string> s_codes = new Dictionary<SystemLanguage, string>()
        {
            { SystemLanguage.Korean, "ko" }, { SystemLanguage.English, "en" }, { SystemLanguage.Japanese, "ja" },
            { SystemLanguage.ChineseSimplified, "zh" }, { SystemLanguage.ChineseTraditional, "zh" },
            { SystemLanguage.Vietnamese, "vi" }, { SystemLanguage.Thai, "th" }, { SystemLanguage.Russian, "ru" },
            { SystemLanguage.Indonesian, "id" }, { SystemLanguage.Dutch, "nl" }, { SystemLanguage.Italian, "it" },
            { SystemLanguage.Portuguese, "pt" }, { SystemLanguage.Turkish, "tr" }, { SystemLanguage.Arabic, "ar" },
            { SystemLanguage.German, "de" }, { SystemLanguage.Spanish, "es" }, { SystemLanguage.French, "fr" },
        };

        /// <summary>
        /// Two-letter ISO 639-1 code of the device language. Languages Unity does not name (Hindi,
        /// Malay...) come from the device locale.
        /// </summary>
        public static string GetLanguageCode()
        {
            string code;

            if (s_codes.TryGetValue(Application.systemLanguage, out code))
            {
                return code;
            }

            // Also reached for SystemLanguage.Unknown; under the invariant culture this gives
            // "iv", which is not a real language code.
            return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
        }
    }
}
