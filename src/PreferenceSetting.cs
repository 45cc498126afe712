/*
 * Serializable settings groups for HUD text, gizmo labels and toast prefab paths, gathered in a
 * PreferenceSetting asset that publishes itself as the static Instance.
 */
using System;
using UnityEngine;
using ZendaRa;

[Serializable]
public class HUDTextConfig
{
    [Header("预设体路径")]
    public string prefabPath;
    [Header("初始字号")]
    public int initTextSize;
    [Header("备选字体")]
    public Font[] fonts;
    [Header("备选颜色")]
    public Color[] color;

}

[Serializable]
public class GizmoConfig
{
    [Header("开启矩形Gizmo注释")]
    public bool rectGizmoRemarks;
    [Header("开启圆形Gizmo注释")]
    public bool circleGizmoRemarks;
    [Header("开启射线Gizmo注释")]
    public bool rayGizmoRemarks;
}

[Serializable]
public class ToastConfig
{
    [Header("Toast路径")]
    public string[] toastPrefabPath;
}
public class PreferenceSetting : XJScriptableObject
{
    public static PreferenceSetting Instance;

    [Header("UGUI HUDText")]
    public HUDTextConfig HUDTextConfig;

    [Header("Gizmo")]
    public GizmoConfig GizmoConfig;

    [Header("Toast")]
    public ToastConfig ToastConfig;

    private PreferenceSetting()
    {
    }
    /// <summary>
    /// Instance stays null until Init runs, and a later Init on another asset replaces it.
    /// </summary>
    public override void Init()
    {
        base.Init();
        Instance = this;

    }
}
