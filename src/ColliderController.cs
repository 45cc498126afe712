/*
 * Gathers every Collider and Rigidbody under this object's parent and lets a character switch them
 * as a group: enabled state, trigger mode, layer, and forces applied to a body chosen by name.
 * Init must run first; it fills both arrays and name-keyed dictionaries, and throws if no
 * Rigidbody is found. The timed TriggerAllCollider overload applies a trigger state at once and
 * starts a coroutine that applies the opposite state after the delay.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ZendaRa;
using ZendaRa.StrategyGameKit;
using UnityEngine;

public class ColliderController : MonoBehaviour
{
    BaseCharacter character;

    //所有的碰撞体素材
    [SerializeField]
    Collider[] colliderBoxArray;

    Dictionary<string, Collider> colliderBoxDictionary;

    //角色受到推力
    [SerializeField]
    Rigidbody[] rigidBodyArray;

    Dictionary<string, Rigidbody> rigidBodyDictionary;

    public Dictionary<string, Collider> ColliderBoxDictionary
    {
        get
        {
            return colliderBoxDictionary;
        }
    }

    Rigidbody[] rigidbodys;

    public bool ColliderEnabled
    {
        get
        {
            // Reads only the first collider, which matches the rest as long as changes go through
            // this setter; an empty array throws here.
            return colliderBoxArray[0].enabled;
        }
        set
        {
            for (int i = 0; i < colliderBoxArray.Length; i++)
            {
                colliderBoxArray[i].enabled = value;
            }
        }
    }

    public Rigidbody[] RigidBodyArray
    {
        get
        {
            return rigidBodyArray;
        }
    }

    public Dictionary<string, Rigidbody> RigidBodyDictionary
    {
        get 
        { 
            return rigidBodyDictionary; 
        }
    }


    public void Init(BaseCharacter character = null)
    {
        this.character = character;

        // Searching from the parent includes this object's siblings and their children; components
        // on inactive objects are skipped by default.
        colliderBoxArray = transform.parent.GetComponentsInChildren<Collider>();
        rigidBodyArray = transform.parent.GetComponentsInChildren<Rigidbody>();

        if (RigidBodyArray.Length == 0)
            throw new UnityEngine.UnassignedReferenceException("ColliderController没有找到刚体");

        // ToDictionary throws if two colliders share a GameObject name, which includes two
        // colliders on the same object, so names under the parent must be unique.
        colliderBoxDictionary = colliderBoxArray.ToList().ToDictionary(dd => dd.name, dd => dd);
        rigidBodyDictionary = rigidBodyArray.ToList().ToDictionary(dd => dd.name, dd => dd);
    }

    public void Reset()
    {
        ColliderEnabled = true;
    }

    public bool IsTrigger
    {
        get
        {
            return colliderBoxArray[0].isTrigger;
        }
        set
        {
            for (int i = 0; i < colliderBoxArray.Length; i++)
            {
                colliderBoxArray[i].isTrigger = value;
            }
        }
    }

    public int GetCurrentLayer()
    {
        if (colliderBoxArray.Length == 0)
            return -1;
        return colliderBoxArray[0].gameObject.layer;
    }

    public void SetAllLayerMask(int layerMask)
    {
        for (int i = 0; i < colliderBoxArray.Length; i++)
        {
            colliderBoxArray[i].gameObject.layer = layerMask;
        }
    }

    public void TriggerAllCollider(bool isTrigger, string except)
    {
        for (int i = 0; i < colliderBoxArray.Length; i++)
        {
            // Colliders tagged with except keep whatever trigger setting they already had.
            if (!colliderBoxArray[i].CompareTag(except))
                colliderBoxArray[i].isTrigger = isTrigger;
        }
    }

    public void TriggerAllCollider(bool isTrigger)
    {
        for (int i = 0; i < colliderBoxArray.Length; i++)
        {
            colliderBoxArray[i].isTrigger = isTrigger;
        }
    }

    public void TriggerAllCollider(bool isTrigger, float recoverTime, string except)
    {
        // A zero delay does nothing at all, not even the immediate switch.
        if (recoverTime == 0) return;
        // An empty except picks the overload that ignores tags; a null except throws on this call.
        if (except.Equals(string.Empty))
            TriggerAllCollider(isTrigger);
        else
            TriggerAllCollider(isTrigger, except);
        // After the delay the opposite state is applied the same way, with the same exception tag.
        StartCoroutine(RecoverTrigger(recoverTime, !isTrigger, except));
    }

    public void AddForce(string rootTag, Vector3 force)
    {
        try
        {
            // An unknown name raises KeyNotFoundException, which is caught and logged with the
            // name, so the force is skipped instead of stopping the caller.
            rigidBodyDictionary[rootTag].AddForce(force);
        }
        catch (System.Exception e)
        {
            Debugx.Log(rootTag + " " + e.Message);
        }
    }

    public void AddTorque(string rootTag, Vector3 torque)
    {
        // Unlike AddForce, an unknown name here throws to the caller.
        rigidBodyDictionary[rootTag].AddTorque(torque);
    }

    IEnumerator RecoverTrigger(float time, bool isTrigger, string except)
    {
        yield return Yielders.GetWaitForSeconds(time);
        if (except.Equals(string.Empty))
            TriggerAllCollider(isTrigger);
        else
            TriggerAllCollider(isTrigger, except);
    }
}
