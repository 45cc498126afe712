using UnityEngine;
using ZendaRa;
/// <summary>
/// A static field that keeps its value across scene loads until it is reassigned.
/// </summary>
public class Globe
{
    /// <summary>
    /// 将要前往的场景名字，加载场景使用
    /// </summary>
    public static string nextSceneName;
}
