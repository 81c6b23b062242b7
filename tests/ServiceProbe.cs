using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class ServiceProbe : GameTest
{
    readonly ITestOutputHelper m_out;
    public ServiceProbe(ITestOutputHelper o) { m_out = o; }

    [Fact]
    public void probe()
    {
        startToPlay();
        GameUIManager.instance.openBoxMenuWindow(new UIBoxMenuWindowCreateData());
        Host.wait(0.5f);
        for (int i = 0; i < 10 && Host.find("AdsContent/AdsUpgrade") == null; ++i)
        {
            Host.click("UIUpgradeLayoutGroupItem(Clone)/Upgrade");
            m_out.WriteLine("GOLD " + User.instance.userCurrency.gold + " rod " + User.instance.userRod.level + " price " + User.instance.userRod.upgradePrice);
        }
        m_out.WriteLine(Host.screen());
        m_out.WriteLine(string.Join("\n", Host.log));
    }
}
