/// <summary>
/// Name of a size grade (eSizeType) for messages.
/// </summary>
public class eStringGrade
{
    public static string get(int sizeGrade)
    {
        return ((eSizeType)sizeGrade).ToString();
    }
}
