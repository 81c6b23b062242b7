/*
 * Records which coupon strings have been used, in a set held by this component; useCoupon adds a
 * code once and ignores repeats, and isUsed checks membership.
 */
using UnityEngine;
using NLib;
using System;
using System.Collections.Generic;

public class UserCoupon : MonoBehaviour
{
    HashSet<string> m_useCoupons = new HashSet<string>();
    
    public void initialize ()
    {
    }

    public bool isUsed( string coupon )
    {
        return m_useCoupons.Contains(coupon);
    }

    public void useCoupon( string coupon )
    {
        if(m_useCoupons.Contains(coupon)) return;

        m_useCoupons.Add( coupon );

        saveData();
    }
    
    public void setData( SerializeData data )
    {
    }

    public void saveData()
    {

    }
}
