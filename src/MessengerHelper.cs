/*
 * Keeps its object alive across scene loads and, when the flag is set, calls Messenger.Cleanup
 * after each new scene is loaded.
 */
using UnityEngine;

/// <summary>
/// 消息通知辅助脚本
/// </summary>
public sealed class MessengerHelper : MonoBehaviour
{
	
	// 加载场景后清除全部// default: false
	public bool cleanUpOnLoadedScene;
	
	private void Awake()
	{
		DontDestroyOnLoad( gameObject );
	}
	
	public void OnLevelWasLoaded( int unused )
	{
		if( cleanUpOnLoadedScene )
		{
			Messenger.Cleanup();
		}
	}
}
