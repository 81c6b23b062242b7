/// <summary>
/// Holds the reward package id that the package toast window reads on initialize.
/// </summary>
public class UIPackageToastWindowCreateData : UIToastWindowCreateData
{
    public int rewardPackageId;
}
