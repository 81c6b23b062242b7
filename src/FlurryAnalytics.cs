/*
 * Starts the Flurry analytics SDK when the component starts, with crash reporting and verbose
 * logging on, using the key in FLURRY_API_KEY.
 */
using UnityEngine;

public class FlurryAnalytics : MonoBehaviour
{
    string FLURRY_API_KEY = "YOUR_FLURRY_API_KEY";

    private void Start()
    {
        new FlurrySDK.Flurry.Builder ()
                    .WithCrashReporting ( true )
                    .WithLogEnabled ( true )
                    .WithLogLevel ( FlurrySDK.Flurry.LogLevel.VERBOSE )
                    .Build ( FLURRY_API_KEY );
    }
}
