/*
 * Looks up localized text in the String table by id, with overloads for format arguments and
 * eString, plus a rich-text color wrapper.
 */
using UnityEngine;
using NLib;

public class StringHelper
{
    const string GoldRichText = "<color=#FFE1AE>{0}</color>";

    public static string get( int stringid )
    {
        StringRow stringRow = NonMonoSingleton<GameTableManager>.instance.getRow<StringRow> ( ( int )eTable.String , stringid );
        // A missing row falls back to the id itself, so id 1005 with no row returns "1005".
        if ( stringRow == null ) return stringid.ToString ();
        return stringRow.text;
    }

    public static string get( int stringid, params object[] args )
    {
        string pattern = get ( stringid );
        // When the row is missing, the fallback digits contain no placeholders, so args are
        // ignored.
        return string.Format ( pattern , args );
    }

    public static string get( eString stringid )
    {
        return get ( ( int )stringid );
    }

    public static string get( eString stringid, params object[] args )
    {
        return get ( ( int )stringid , args );
    }

    public static string getGoldRichText( string text )
    {
        return string.Format ( GoldRichText , text );        
    }
}
