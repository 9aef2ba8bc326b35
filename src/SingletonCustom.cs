/*
 * Gives each subclass T one static instance, found lazily by FindObjectOfType. On enable, a copy
 * that isn't the cached instance destroys its own GameObject. Disable or destroy clears the cache,
 * so it is looked up again.
 */
using UnityEngine;

/// <summary>
/// Singleton関数
/// </summary>
public class SingletonCustom<T> : MonoBehaviour where T : MonoBehaviour
{
	static T instance;

	public static T Instance
	{
		get
		{
			// Unityの場合、nullもあり得る
			if( instance == null ) 
			{
				// Logs an error and returns null when no object of type T exists in the scene.
				instance = ( T )FindObjectOfType( typeof( T ) );
				if( instance == null )
				{
					Debug.LogError( typeof( T ) + "is nothing" );
				}
			}

			return instance;
		}
	}

	protected bool CheckInstance()
	{
		if( this == Instance ) 
		{
			return true;
		}
		
		Destroy( gameObject );
		
		return false;
	}

	public void OnEnable()
	{
		CheckInstance();
	}

	public void OnDisable()
	{
		instance = null;
	}

	public void OnDestroy()
	{
		instance = null;
	}
}
