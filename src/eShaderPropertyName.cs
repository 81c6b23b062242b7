/// <summary>
/// Shader property names kept as constants, so material lookups share one spelling and a mistyped
/// name fails to compile.
/// </summary>
public class eShaderPropertyName
{
    public const string Color = "_Color";
    public const string Color1 = "_Color1";
    public const string Color2 = "_Color2";
    public const string Power = "_Power";
    public const string WaterColorGradientStart = "_WaterColorGradientStart";
    public const string WaterColorGradientEnd = "_WaterColorGradientEnd";
}
