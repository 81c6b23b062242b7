/*
 * Create data that tells an upgrade item which eUpgradeType it represents.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIUpgradeLayoutGroupItemCreateData : UILayoutGroupItemCreateData
{
    public UIUpgradeLayoutGroupItem.eUpgradeType type;
}
