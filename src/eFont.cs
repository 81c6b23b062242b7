/// <summary>
/// String constants naming font resource paths, two at the resource root and two under a Font
/// folder.
/// </summary>
public class eFont
{
	public const string SpoqaHanSansKR_R = "NotoSansCJKkr-Regular";
	public const string SpoqaHanSansKR_T = "NotoSansCJKkr-Thin";
	public const string SpoqaHanSansJP_R = "Font/SpoqaHanSansJP-Regular";
	public const string SpoqaHanSansJP_T = "Font/SpoqaHanSansJP-Thin";
}
