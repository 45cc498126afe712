/*
 * Keeps its object across scene loads and forwards application pause, resume and quit to the
 * analytics SDK's session calls.
 */
using UnityEngine;

public class UmengManager : MonoBehaviour 
{
	void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}
	
	void OnApplicationPause(bool isPause)
	{
		if (isPause)
			Umeng.Analytics.onPause();
		else
			Umeng.Analytics.onResume();
	}
	
	void OnApplicationQuit()
	{
		Umeng.Analytics.onKillProcess();
	}
}
