/*
 * CurveData turns an AnimationCurve into values in one of two modes. CurveHelper indexes a
 * serialized list of these by CurveId when it wakes.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
[System.Serializable]
public class CurveData
{
    public string CurveId;
    public string Remarks;
    /// <summary>
    /// 曲线积分类型
    /// </summary>
    public CurveIntegralType CurveIntegralType;
    /// <summary>
    /// 曲线积分
    /// </summary>
    public float TotalIntegral;
    public int TotalBlocks;
    float total;
    bool hasInit = false;


    public float YmapToValue;
    [HideInInspector]
    [SerializeField]
    AnimationCurve curve = new AnimationCurve();
    public AnimationCurve Curve
    {
        get
        {
            return curve;
        }
        set
        {
            curve = value;
        }
    }
    public float GetValueAt(float pointerX)
    {
        // Zero mode just scales the curve's height by YmapToValue.
        if(CurveIntegralType == CurveIntegralType.Zero)
        {
            return Curve.Evaluate(pointerX) * YmapToValue;
        }
        else
        {
            // Other modes normalize by the sum of samples at i / TotalBlocks for i from 0 to
            // TotalBlocks − 1, computed once and cached. A flat curve at 1 with TotalBlocks 4 sums
            // to 4, so TotalIntegral 10 gives 2.5 per point, and the four samples add up to 10.
            // The Curve setter does not clear this cache, and TotalBlocks 0 leaves the sum at 0.
            if (!hasInit)
            {
                total = 0;
                for (int i = 0; i < TotalBlocks; i++)
                {
                    total += Curve.Evaluate(i * 1.0f / TotalBlocks);
                }
                hasInit = true;
            }
            return Curve.Evaluate(pointerX) / total * TotalIntegral;
        }
    }
}
public class CurveHelper : MonoBehaviour
{
    [SerializeField]
    List<CurveData> CurveData;

    public Dictionary<string, CurveData> CurveDictionary;
    private void Awake()
    {
        // ToDictionary throws if two entries share a CurveId or if an id is null.
        CurveDictionary = CurveData.ToDictionary(dd => dd.CurveId, dd => dd);
    }
}
