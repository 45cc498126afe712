/*
 * Gathers the Collider2D and Rigidbody2D components under this object's parent so a character's
 * physics parts can be switched together or reached by GameObject name. Init must run first,
 * because it fills the arrays and the name-keyed dictionaries that the other members read. The
 * enabled and isTrigger setters loop over all boxes, but their getters read only the first one.
 * The timed TriggerAllCollider overload applies a state now, and a coroutine applies the opposite
 * state after a delay.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using ZendaRa;
using ZendaRa.StrategyGameKit;

public class ColliderController2D : MonoBehaviour
{
    private BaseCharacter character;
    [SerializeField] private Collider2D[] colliderBoxArray;//角色的碰撞体盒子父物体数组
    private Dictionary<string, Collider2D> colliderBoxDictionary;//角色以名称为key的碰撞盒字典
    public Dictionary<string, Collider2D> ColliderBoxDictionary => colliderBoxDictionary;
    public bool ColliderEnabled
    {
        get => colliderBoxArray[0].enabled;//原本我为了简化代码技巧，取消各个碰撞体盒子组件enable的按键判断，这里住的是如果角色ColliderEnabled为初始状态结果点击碰撞体盒子中的一些碰撞体就会报错
        set
        {
            if (colliderBoxArray == null)
            {
                return;
            }
            for (int i = 0; i < colliderBoxArray.Length; i++)
            {
                colliderBoxArray[i].enabled = value;
            }
        }
    }
    /// <summary>
    /// 角色的刚体数组
    /// </summary>
    [SerializeField] private Rigidbody2D[] rigidBodyArray;
    public Rigidbody2D[] RigidBodyArray => rigidBodyArray;
    //角色刚体数组
    private Rigidbody2D[] rigidbodys;

    /// <summary>
    /// 角色刚体数组的字典
    /// </summary>
    private Dictionary<string, Rigidbody2D> rigidBodyDictionary;
    public Dictionary<string, Rigidbody2D> RigidBodyDictionary => rigidBodyDictionary;

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init(BaseCharacter character = null)
    {
        this.character = character;
        // GetComponentsInChildren on the parent covers the parent itself and all its descendants,
        // including this object and its siblings; inactive objects are left out by default.
        colliderBoxArray = transform.parent.GetComponentsInChildren<Collider2D>();
        rigidBodyArray = transform.parent.GetComponentsInChildren<Rigidbody2D>();
        // Init throws here when no rigidbody is found, before the dictionaries are built. After
        // this check, both dictionaries are keyed by GameObject name, so two colliders or two
        // rigidbodies with the same name make ToDictionary throw ArgumentException.
        if (RigidBodyArray.Length == 0)
        {
            throw new UnassignedReferenceException("ColliderController没有找到刚体");
        }
        //根据碰撞体名称储存碰撞盒
        colliderBoxDictionary = colliderBoxArray.ToList().ToDictionary(dd => dd.name, dd => dd);
        //根据刚体名称储存刚体引用
        rigidBodyDictionary = rigidBodyArray.ToList().ToDictionary(dd => dd.name, dd => dd);
    }

    /// <summary>
    /// 复原角色碰撞器
    /// </summary>
    public void Reset()
    {
        // Turns every box on. Unity also calls a method named Reset in the editor when the
        // component is added or reset from its menu.
        ColliderEnabled = true;
    }

    public bool IsTrigger
    {
        // Reads only the first box and throws IndexOutOfRangeException when the array is empty;
        // the setter writes every box.
        get => colliderBoxArray[0].isTrigger;
        set { for (int i = 0; i < colliderBoxArray.Length; i++) { colliderBoxArray[i].isTrigger = value; } }
    }

    /// <summary>
    /// 获取角色当前Layer
    /// </summary>
    public int GetCurrentLayer()
    {
        // With no boxes it logs and returns -1 instead of a layer; otherwise the first box's layer
        // stands for all of them.
        if (colliderBoxArray.Length == 0)
        {
            Debugx.LogError("没盒");
            return -1;
        }
        return colliderBoxArray[0].gameObject.layer;
    }

    /// <summary>
    /// 统一设置角色碰撞器所在层级
    /// </summary>
    /// <param name="layer">Layer.</param>
    public void SetAllLayerMask(int layerMask)
    {
        for (int i = 0; i < colliderBoxArray.Length; i++)
        {
            // The value is stored as a layer index, because GameObject.layer takes an index from 0
            // to 31 rather than a bit mask.
            colliderBoxArray[i].gameObject.layer = layerMask;
        }
    }

    /// <summary>
    /// 统一设置角色制定tag的碰撞器所在层级
    /// </summary>
    /// <param name="tag">Tag.</param>
    /// <param name="layer">Layer.</param>
    public void SetLayerMask(string name, int layerMask)
    {
        // name must be a collider GameObject name recorded by Init; an unknown name throws
        // KeyNotFoundException.
        colliderBoxDictionary[name].gameObject.layer = layerMask;
    }

    /// <summary>
    ///  角色碰撞盒全部变为Tigger状态,除了非贝传入tag
    /// </summary>
    /// <param name="isTrigger">If set to <c>true</c> is trigger.</param>
    /// <param name="except"></param>
    public void TriggerAllCollider(bool isTrigger, string except)
    {
        for (int i = 0; i < colliderBoxArray.Length; i++)
        {
            // Boxes whose tag equals except keep their current isTrigger state.
            if (!colliderBoxArray[i].CompareTag(except))
            {
                colliderBoxArray[i].isTrigger = isTrigger;
            }
        }
    }


    /// <summary>
    /// 角色碰撞盒全部变为Tigger状态
    /// </summary>
    /// <param name="isTrigger">If set to <c>true</c> is trigger.</param>not
    public void TriggerAllCollider(bool isTrigger)
    {
        for (int i = 0; i < colliderBoxArray.Length; i++)
        {
            colliderBoxArray[i].isTrigger = isTrigger;
        }
    }

    /// <summary>
    /// 在一定时间内修改角色碰撞盒，过段时间恢复
    /// </summary>
    /// <param name="isTrigger">If set to <c>true</c> is trigger.</param>
    /// <param name="recoverTime">过段时间重置回去的时间<c>true</c> recoverTime.</param>
    /// <param name="except">过段时间重置回去时要过滤的tag<c>true</c> Tag.</param>
    public void TriggerAllCollider(bool isTrigger, float recoverTime, string except)
    {
        // A recoverTime of exactly 0 returns before any box changes. except must not be null,
        // because Equals is called on it. An empty except switches every box, while any other tag
        // leaves boxes with that tag alone.
        if (recoverTime == 0) { return; }
        if (except.Equals(string.Empty))
        {
            TriggerAllCollider(isTrigger);
        }
        else
        {
            TriggerAllCollider(isTrigger, except);
        }
        // Restores the opposite state after recoverTime seconds, choosing the overload the same
        // way. If this object is disabled first, the coroutine stops and the boxes stay switched.
        StartCoroutine(RecoverTrigger(recoverTime, !isTrigger, except));
    }

    public void AddForce(string rootTag, Vector3 force)
    {
        try
        {
            // rootTag is looked up as a rigidbody GameObject name. A missing name, or any other
            // exception, is caught and logged with the name instead of reaching the caller.
            rigidBodyDictionary[rootTag].AddForce(force);
        }
        catch (System.Exception e)
        {
            Debugx.Log(rootTag + " " + e.Message);
        }
    }

    public void AddTorque(string rootTag, float torque)
    {
        // Unlike AddForce, an unknown name here throws KeyNotFoundException to the caller.
        rigidBodyDictionary[rootTag].AddTorque(torque);
    }

    private IEnumerator RecoverTrigger(float time, bool isTrigger, string except)
    {
        yield return Yielders.GetWaitForSeconds(time);
        // Applies the state passed in, which the caller set to the opposite of the one it applied;
        // a tag-filtered call skips the same boxes again.
        if (except.Equals(string.Empty))
        {
            TriggerAllCollider(isTrigger);
        }
        else
        {
            TriggerAllCollider(isTrigger, except);
        }
    }
}
