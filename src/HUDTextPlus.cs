/*
 * Pooled floating text labels. CreateText pulls an instance from the resource pool. Init anchors
 * it to a transform or a fixed position and registers it with HUDTextManager. Play sets its text,
 * font, size and color from the shared config, restarts its tween and schedules Recycle after
 * lifeCycle seconds. Recycle unregisters the label and returns it to the pool. InitOnce must have
 * run first, because Init and Play use the UIRoot, config and tween references it caches.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using ZendaRa;

	
public class HUDTextPlus : PoolObject
{
	HUDTextConfig config;
	DOTweenAnimation dotweenAnimation;
	Text text;
	
	Transform followdeTransform;
	[HideInInspector]public int fontIndex;
	[HideInInspector]public int colorIndex;
	[HideInInspector]public int fontSize;
	[HideInInspector]public float lifeCycle;
	
	Transform UIRoot;
	Transform attachedUI;
	Canvas canvas;

	
	/// <summary>
	/// Caches the components and config and resets the style defaults; fontIndex and colorIndex
	/// index into config.fonts and config.color.
	/// </summary>
	public override void InitOnce ()
	{
		dotweenAnimation = GetComponentInChildren<DOTweenAnimation>();
		text = GetComponentInChildren<Text>();
		config = PreferenceSetting.Instance.HUDTextConfig;
		
		fontIndex = 0;
		colorIndex = 0;
		fontSize = config.initTextSize;
		lifeCycle = 3;
		
		UIRoot = GameObject.Find("UIRoot").transform;
		canvas = UIRoot.GetComponent<Canvas>();
	}
	
	void Init(Transform followdeTransform)
	{
		//获取负责绘制的UI
		if (attachedUI == null)
		{
			// The first child of UIRoot is the parent the label is moved under in Play.
			attachedUI = UIRoot.GetChild(0);
		}
		this.followdeTransform = followdeTransform;
		transform.position = followdeTransform.position;
		
		//加入管理器
		HUDTextManager.GetInstance().HUDTextPlusList.Add(this);
		
		LazyUpdate ();
	}

	void Init(Vector3 staticPosition)
	{
		//获取负责绘制的UI
		if (attachedUI == null)
		{
			attachedUI = UIRoot.GetChild(0);
		}
		this.followdeTransform = null;
		RectTransform rect = transform.GetComponent<RectTransform>();
		rect.position = staticPosition;
		
		//加入管理器
		HUDTextManager.GetInstance().HUDTextPlusList.Add(this);
		
		LazyUpdate ();
	}
	
	/// <summary>
	/// The style fields are stored before delegating, so later Play(text) calls on this instance
	/// reuse them until they are overwritten.
	/// </summary>
	public void Play (string text, int fontIndex, int colorIndex,  int fontSize = 20)
	{
		this.fontIndex = fontIndex;
		this.colorIndex = colorIndex;
		this.fontSize = fontSize;
		
		Play (text);
	}
	public void Play (string text, int fontIndex)
	{
		this.fontIndex = fontIndex;
		Play (text);
	}
	public void Play(string text)
	{
		transform.SetParent(attachedUI);
		transform.localScale = Vector3.one;
		
		this.text.text = text;
		this.text.font = config.fonts[fontIndex];
		this.text.fontSize = fontSize;
		this.text.color = config.color[colorIndex];
		
		dotweenAnimation.DORestart();
		
		Invoke ("Recycle", lifeCycle);
	}
	
	/// <summary>
	/// In overlay mode the target's world position is projected to screen pixels by the main
	/// camera; in any other canvas mode only x and y are copied and z is set to 0. Static texts
	/// keep the position set in Init.
	/// </summary>
	public void LazyUpdate()
	{
		if(canvas.renderMode == RenderMode.ScreenSpaceOverlay)
		{
			if (followdeTransform != null)
			{
				transform.position = Camera.main.WorldToScreenPoint(followdeTransform.position);
			}
		}
		else
		{
			if (followdeTransform != null)
			{
				transform.position = new Vector3 (followdeTransform.position.x, followdeTransform.position.y, 0);
			}
		}

	}
	
	void Recycle()
	{
		HUDTextManager.GetInstance().HUDTextPlusList.Remove(this);
		ResourceManager.Instance.ReturnObjectToPool(gameObject);
	
	}
	
	
	/// <summary>
	/// Shared scratch field; each CreateText call overwrites it and returns the new instance.
	/// </summary>
	static HUDTextPlus hudTextPlus;
	public  static HUDTextPlus CreateText (Transform followdeTransform)
	{
		GameObject clone = ResourceManager.Instance.GetObjectFromPool(
			PreferenceSetting.Instance.HUDTextConfig.prefabPath, 
			true, 2, typeof(HUDTextPlus));
		
		hudTextPlus = clone.GetComponent<HUDTextPlus>();
		hudTextPlus.Init (followdeTransform);
		return hudTextPlus;
		
	}
	
	public  static HUDTextPlus CreateText (Vector3 staticPosition)
	{
		GameObject clone = ResourceManager.Instance.GetObjectFromPool(
			PreferenceSetting.Instance.HUDTextConfig.prefabPath, 
			true, 2, typeof(HUDTextPlus));
		
		hudTextPlus = clone.GetComponent<HUDTextPlus>();
		hudTextPlus.Init (staticPosition);
		return hudTextPlus;
		
	}
}
