/*
 * Gives a MonoBehaviour type T one shared instance: the first Awake claims it, otherwise instance
 * finds an existing T or builds a new GameObject with T and calls Init; quitting clears it.
 */
using UnityEngine;

public abstract class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
{
	private static T m_Instance;
	public static T instance
	{
		get
		{
			if (m_Instance == null)
			{
				m_Instance = FindObjectOfType(typeof(T)) as T;
				if (m_Instance == null)
				{
					m_Instance = new GameObject("Singleton of " + typeof(T).ToString(), typeof(T)).GetComponent<T>();
					m_Instance.Init();
				}
			}
			return m_Instance;
		}
	}
	// Awake is called when the script instance is being loaded.
	void Awake()
	{
		if (m_Instance == null)
		{
			m_Instance = this as T;
		}
	}
	public virtual void Init() { }
	void OnApplicationQuit()
	{
		m_Instance = null;
	}
}
