/*
 * Maps the device language to the game's eLanguage value by checking Unity's system language
 * first, then a locale code, with English as the fallback.
 */
using UnityEngine;
using NLib;
using UnityEngine.Profiling;

public class LanguageHelper
{
    public static eLanguage getDeviceLanguage()
    {
        // Each listed SystemLanguage maps to one eLanguage value and the first match returns, so
        // the locale lookup below runs only for languages not listed here.
        if ( Application.systemLanguage == SystemLanguage.Korean )
            return eLanguage.Kr;
        else if ( Application.systemLanguage == SystemLanguage.English )
            return eLanguage.En;
        else if ( Application.systemLanguage == SystemLanguage.Japanese )
            return eLanguage.Jp;
        else if ( Application.systemLanguage == SystemLanguage.ChineseSimplified )
            return eLanguage.Cn;
        else if ( Application.systemLanguage == SystemLanguage.ChineseTraditional )
            return eLanguage.Tw;
        else if ( Application.systemLanguage == SystemLanguage.Vietnamese )
            return eLanguage.Vn;
        else if ( Application.systemLanguage == SystemLanguage.Thai )
            return eLanguage.Th;
        else if ( Application.systemLanguage == SystemLanguage.Russian )
            return eLanguage.Ru;
        else if ( Application.systemLanguage == SystemLanguage.Indonesian )
            return eLanguage.Id;
        else if ( Application.systemLanguage == SystemLanguage.Dutch )
            return eLanguage.Ni;
        else if ( Application.systemLanguage == SystemLanguage.Italian )
            return eLanguage.It;
        else if ( Application.systemLanguage == SystemLanguage.Portuguese )
            return eLanguage.Pt;
        else if ( Application.systemLanguage == SystemLanguage.Turkish )
            return eLanguage.Tr;
        else if ( Application.systemLanguage == SystemLanguage.Arabic )
            return eLanguage.Ar;
        else if ( Application.systemLanguage == SystemLanguage.German )
            return eLanguage.De;
        else if ( Application.systemLanguage == SystemLanguage.Spanish )
            return eLanguage.Es;
        else if ( Application.systemLanguage == SystemLanguage.French )
            return eLanguage.Fr;


        // Languages not matched above fall through to a locale code that must equal "hi" or "ms"
        // exactly; for example, SystemLanguage.Unknown with code "hi" yields Hi, while any other
        // code, such as "hi-IN", yields En.
        string deviceLanguageCode = UtilLocale.GetLanguageCode ();
        if ( deviceLanguageCode == "hi" )
            return eLanguage.Hi;
        else if ( deviceLanguageCode == "ms" )
            return eLanguage.My;
        else     
            return eLanguage.En;

    }
}
