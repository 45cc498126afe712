/*
 * Serializable per-mode scene layout edited in the Unity Inspector. Most settings come as a _16x9
 * and _18x9 pair, which SceneInfomation.Apply blends by the camera's aspect ratio.
 */
using System;
using UnityEngine;


[Serializable]
public class SceneConfig
{
    [Header("配置备注")]
    public string ConfigName;

    [Header("友军出生点X")]
    public float TeammateBornPositionX_16x9;
    public float TeammateBornPositionX_18x9;

    [Header("敌军出生点X")]
    public float EnemyBornPositionX_16x9;
    public float EnemyBornPositionX_18x9;

    [Header("主角位置")]
    public Vector3 MainPlayerPosition_16x9;
    public Vector3 MainPlayerPosition_18x9;

    [Header("移动范围 X最小值")]
    public float MoveRangeX_Min_16x9;
    public float MoveRangeX_Min_18x9;

    [Header("移动范围 X最大值")]
    public float MoveRangeX_Max_16x9;
    public float MoveRangeX_Max_18x9;

    [Header("移动范围 Y最大值")]
    public float FlyRangeY_Max_16x9;
    public float MoveRangeY_Max_18x9;

    [Header("移动范围 Y最小值")]
    public float FlyRangeY_Min_16x9;
    public float MoveRangeY_Min_18x9;

    [Header("NPC出生点Y")]
    public float CharacterBornPositionY_16x9;
    public float CharacterBornPositionY_18x9;

    [Header("摄像机移动插值速度")]
    public float speedLerp = 0.2f;
    [Header("人物活动限制区域 (0~1)")]
    public float limitArea_XminPercent = 0.2f;
    public float limitArea_XmaxPercent = 0.4f;
    public float limitArea_YminPercent;
    public float limitArea_YmaxPercent = 1;

    [Header("摄像机移动限制区域")]
    public Rect cameraRange_16x9 = new Rect(0, -1, 3, 2);
    public Rect cameraRange_18x9 = new Rect(0, -1, 3, 2);

    [Header("摄像机初始位置")]
    public Vector3 cameraInitPosition_16x9;
    public Vector3 cameraInitPosition_18x9;

}
