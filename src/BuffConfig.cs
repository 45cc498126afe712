/*
 * Serializable inspector record describing one buff for BuffTrigger: type, start delay, amount,
 * duration, tick interval and effect resource path.
 */
using ZendaRa;
using ZendaRa.StrategyGameKit;
using UnityEngine;

[System.Serializable]
public class BuffConfig
{
    public BuffType BuffType;
    [Header("开场多久触发(复活后会自动重新触发)")]
    public float Delay;
    [Header("作用量")]
    public float Value;
    [Header("持续时间")]
    public float Duration = float.MaxValue;
    [Header("单次作用间隔")]
    public float Interval = float.MaxValue;
    [Header("特效名")]
    public string EffectResourcePath = string.Empty;
}
