/*
 * Base for user data parts: initialize sets the flag behind isInitialized, while setData and
 * saveData do nothing unless overridden.
 */
using UnityEngine;
using NLib;

public class UserBase
{
	bool										m_isInitialized = false								;
	protected bool								isInitialized	{ get { return m_isInitialized; } }

	public virtual void initialize()
	{
		m_isInitialized = true												;
	}
	public virtual void setData( SerializeData data )
	{
	}
	public virtual void saveData()
	{
	}
}
