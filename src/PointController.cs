/*
 * Keeps named attachment Transforms under a child called Point of this object's parent and hands
 * them out by name. Init finds or creates that root and records its direct children by name. It
 * also subscribes to the character's face-direction switch, after which each IgnoreScalePoint has
 * its local scale passed through OverturnAxis on the X axis on every switch. GetPoint can create
 * missing points on demand.
 */
using System.Collections.Generic;
using UnityEngine;

using ZendaRa.StrategyGameKit;

public class PointController : MonoBehaviour
{
    public Transform[] IgnoreRotationPoint;//每次Update位置都需要还原的Point
    public Transform[] IgnoreScalePoint;//Update不会改变转向时scale需要还原的Point
    private Transform pointsRoot;
    //根据Transform名称储存它
    private Dictionary<string, Transform> pointDictionary;

    public void Init(BaseCharacter character)
    {
        //得到pointsRoot
        pointsRoot = transform.parent.Find("Point");
        // When no Point child exists, the new root goes under character.transform at its local
        // origin, so character must not be null.
        if (pointsRoot == null)
        {
            GameObject root = new GameObject("Point");
            root.transform.SetParent(character.transform);
            root.transform.localPosition = Vector3.zero;
            pointsRoot = root.transform;
        }

        //遍历它的子物体，实例化字典
        pointDictionary = new Dictionary<string, Transform>(5);
        // Only direct children are recorded; two children with the same name make Add throw
        // ArgumentException.
        for (int i = 0; i < pointsRoot.childCount; i++)
        {
            pointDictionary.Add(pointsRoot.GetChild(i).name, pointsRoot.GetChild(i));
        }
        // Each Init call adds another handler, so calling Init twice runs OnSwitchDirection twice
        // per switch.
        character.SwitchFaceDireciton += OnSwitchDirection;
    }

    private void OnSwitchDirection(object sender)
    {
        for (int i = 0; i < IgnoreScalePoint.Length; i++)
        {
            IgnoreScalePoint[i].localScale = IgnoreScalePoint[i].localScale.OverturnAxis(Axis.X);
        }
    }

    public void Reset()
    {

    }

    /// <summary>
    /// 获取挂载点
    /// </summary>
    /// <param name="pointName"></param>
    /// <returns></returns>
    public Transform GetPoint(string pointName, bool autoCreateIfNotExist = true)
    {
        // A known name returns the stored Transform. An unknown name with autoCreateIfNotExist
        // false returns null and creates nothing.
        if (pointDictionary.ContainsKey(pointName))
        {
            return pointDictionary[pointName];
        }
        else
        {
            if (autoCreateIfNotExist)
            {
                // Created points are stored in the dictionary, so a later call with the same name
                // finds the same object.
                GameObject root = new GameObject(pointName);
                root.transform.SetParent(pointsRoot);
                root.transform.localPosition = Vector3.zero;
                pointDictionary.Add(pointName, root.transform);
                return root.transform;
            }
            else
            {
                return null;
            }

        }
    }


}
