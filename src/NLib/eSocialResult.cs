/*
 * Outcomes handed to social and cloud-save callbacks; UIOptionWindow treats InternetReachable as
 * having no network.
 */
namespace NLib
{
    public enum eSocialResult
    {
        Success,
        Fail,
        InternetReachable,
        NoCloudData,
    }
}
