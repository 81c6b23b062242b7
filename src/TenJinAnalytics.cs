/*
 * Calls connectTenJin when the component starts and whenever the application resumes from pause.
 */
using UnityEngine;

public class TenJinAnalytics : MonoBehaviour 
{
	void Start()
	{
		connectTenJin();
	}

	void OnApplicationPause(bool pause)
	{
		if(pause == false)
			connectTenJin();
	}

	void connectTenJin()
	{
	}
}
