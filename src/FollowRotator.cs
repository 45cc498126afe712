/*
 * Turns a list of bones about their local Z axis toward computed angles. FaceTarget sets each
 * bone's target from the elevation of the target as seen from the given position.
 * ReturnInitRotation sets the targets back to each initRotation. Update eases the current angles
 * toward the targets every frame and applies them. Init must run before any of these, because it
 * allocates both arrays sized to RotateUnitList.
 */
using System.Collections.Generic;
using UnityEngine;
[System.Serializable]
public class RotateUnit
{
    public Transform unit;//要旋转的骨骼
    public float initRotation;//初始旋转角度
    /// <summary>
    /// 角度偏移量
    /// </summary>
    [Range(-1, 1), Header("角度偏移量补正,正数为实际旋转角度大于计算值,负数反之,默认为0")]
    public float blendFactor;
    /// <summary>
    /// 旋转速度
    /// </summary>
    [Range(0, 1)]
    public float lerpSpeed = 0.2f;
    /// <summary>
    /// 相同的输入角度，rotationRate越大旋转角越大
    /// </summary>
    [Range(0, 10), Header("旋转积极程度,相同的输入角度,rotationRate越大旋转角越大, 默认为1")]
    public float rotationRate = 1;
}
public class FollowRotator : MonoBehaviour
{
    /// <summary>
    /// 需要骨骼变形的自己的骨骼
    /// </summary>
    public List<RotateUnit> RotateUnitList;
    private Vector3 vector;
    private float angle;
    private float deltaTheta;
    private float theta;
    /// <summary>
    /// 骨骼需要旋转的目标角度
    /// </summary>
    [HideInInspector]
    public float[] targetRotation;
    /// <summary>
    /// 骨骼需要旋转的实际角度
    /// </summary>
    [HideInInspector]
    public float[] lerpRotation;
    public void Init()
    {
        targetRotation = new float[RotateUnitList.Count];
        lerpRotation = new float[RotateUnitList.Count];
        for (int i = 0; i < RotateUnitList.Count; i++)
        {
            lerpRotation[i] = RotateUnitList[i].initRotation;
        }
        ReturnInitRotation();
    }
    /// <summary>
    /// 面向目标点
    /// </summary>
    /// <param name="transformPosition">自身位置</param>
    /// <param name="targetPosition">目标位置</param>
    /// <returns></returns>
    public float FaceTarget(Vector3 transformPosition, Vector3 targetPosition)
    {
        for (int i = 0; i < RotateUnitList.Count; i++)
        {
            // Taking the absolute X and zeroing Z means only the rise over horizontal distance
            // counts, and the vector is the same for every bone. Example: a delta of (-3,4,7)
            // becomes (3,4,0), giving an angle of atan(4/3) ≈ 53.13. A blendFactor of 0.5 adds (90
            // - 53.13) × 0.5 ≈ 18.43, and a rotationRate of 1 gives θ ≈ 71.57 before initRotation
            // is added.
            vector = (targetPosition - transformPosition).Abs(Axis.X).ResetZ();
            angle = Vector3.Angle(new Vector3(vector.x, 0, vector.z), vector);
            if (vector.y < 0)
                angle = -angle;
            deltaTheta = (90 - angle) * RotateUnitList[i].blendFactor;
            theta = angle * RotateUnitList[i].rotationRate + deltaTheta;
            targetRotation[i] = theta + RotateUnitList[i].initRotation;
        }
        return 0f;
    }
    public void ReturnInitRotation()
    {
        for (int i = 0; i < RotateUnitList.Count; i++)
        {
            targetRotation[i] = RotateUnitList[i].initRotation;
        }
    }
    void Update()
    {
        for (int i = 0; i < RotateUnitList.Count; i++)
        {
            // Moves a fixed fraction of the gap each frame: with lerpSpeed 0.2 the remaining gap
            // shrinks to 80% per frame, so the easing speed depends on frame rate. Only Z is set;
            // X and Y are zeroed.
            lerpRotation[i] = Mathf.Lerp(lerpRotation[i], targetRotation[i], RotateUnitList[i].lerpSpeed);
            RotateUnitList[i].unit.localRotation = Quaternion.Euler(new Vector3(0, 0, lerpRotation[i]));
        }
    }
}
