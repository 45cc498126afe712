/*
 * Lazily adds one manager component to the UIRoot object and, every frame, calls LazyUpdate on
 * each registered HUDTextPlus so that texts which follow a target keep tracking it.
 */
using UnityEngine;
using System.Collections.Generic;


public class HUDTextManager: MonoBehaviour
{	
	private  static HUDTextManager Instance;
	public List<HUDTextPlus> HUDTextPlusList;
	
	[SerializeField]
	[Header("正在被管理的HUDText总数")]
	int count;
	
	HUDTextManager(){}
	
	public static HUDTextManager GetInstance()
	{
		if(Instance == null)
		{
			Instance = GameObject.Find("UIRoot").AddComponent<HUDTextManager>();
		}
		return Instance;
	}

	void Awake () 
	{
		// Awake runs inside AddComponent on an active object, so the list exists before
		// GetInstance returns.
		HUDTextPlusList = new List<HUDTextPlus>(100);
	}	

	
	void Update () 
	{
		count = HUDTextPlusList.Count;
		
		for( int i = 0; i < count; i++) HUDTextPlusList[i].LazyUpdate();
	}
	
}
