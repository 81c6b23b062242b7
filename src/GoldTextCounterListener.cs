/*
 * Shows a gold amount with comma grouping, filled from the user's current gold on enable and from
 * counter values after that.
 */
using UnityEngine;


public class GoldTextCounterListener : TextCounterListener
{
   
    public void OnEnable()
    {
        m_text.setText(NLib.NonMonoSingleton<User>.instance.userCurrency.gold.longComma());
    }

    public override void setCount(float count)
    {
        // The cast drops the fraction of the interpolated value, so 1234.9 shows as 1,234.
        m_text.setText(((long)count).longComma());
    }
}
