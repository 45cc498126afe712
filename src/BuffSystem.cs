/*
 * Attaches, stacks and removes buff components on characters, choosing the component type by
 * turning the buff type enum's name into a System.Type through reflection. AddBuff adds and
 * initializes a new component, or calls the overlay handler of one that already exists, and then
 * spawns a particle effect when the buff data asks for it. The removal methods look up the type by
 * name in the same way and act only when exactly one such component is found.
 */
using System.Collections.Generic;
using UnityEngine;
using ZendaRa;
using ZendaRa.StrategyGameKit;

public class BuffSystem
{
    private static BuffSystem instance;
    /// <summary>
    /// Holds the effect renderers from the latest AddBuff call that spawned an effect, and is
    /// overwritten each time.
    /// </summary>
    private Renderer[] renderer;

    private BuffSystem()
    {
    }

    /// <summary>
    /// Created on first access; later reads return the same object.
    /// </summary>
    public static BuffSystem Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new BuffSystem();
            }

            return instance;
        }
    }

    public void AddBuff()
    {
    }

    public Buff AddBuff(BuffInfo buffInfo, BaseCharacter causer, BaseCharacter sufferer)
    {
        if (sufferer == null)
        {
            Debugx.Log(causer.gameObject.name + "的" + buffInfo.BuffData.buffType.ToString() + "Buff的施放目标没有找到");
            return null;
        }

        Buff buffBase = null;
        // The buff class must be named exactly as the enum value and be found by Type.GetType from
        // that bare name.
        System.Type Type = System.Type.GetType(buffInfo.BuffData.buffType.ToString());
        if (Type == null)
        {
            Debugx.LogWarning("没有找到此名称Buff文件,确保Buff脚本名和枚举名一致 -- " + buffInfo.BuffData.buffType.ToString());
            return null;
        }

        // Only one component per type is kept: a repeated buff stacks through OnOverlayAdd, and
        // the new buffInfo and causer are not passed to it.
        if (sufferer.gameObject.GetComponent(Type) == null)
        {
            buffBase = sufferer.gameObject.AddComponent(Type) as Buff;
            buffBase.Init(buffInfo, causer, sufferer);
        }
        else
        {
            buffBase = sufferer.gameObject.GetComponent(Type) as Buff;
            buffBase.OnOverlayAdd();
        }

        //创建特效
        if (buffInfo.BuffData.trigger)
        {
            int triggerDir = 1;
            // Direction is 1 when the sufferer is right of the causer and -1 otherwise, equal x
            // included; causer must be non-null here.
            if (sufferer.transform.position.x>causer.transform.position.x)
            {
                triggerDir = 1;
            }
            else
            {
                triggerDir = -1;
            }
            GameObject effect = ParticleManager.Instance.PlayEffectWithRotation(buffInfo.BuffData.EffectName, sufferer.PointController.GetPoint("BuffPoint").position, sufferer.transform.rotation, sufferer.transform, triggerDir);
            renderer = effect.GetComponentsInChildren<Renderer>();
            for (int i = 0; i < renderer.Length; i++)
            {
                renderer[i].sortingLayerName = "Character_Up";
            }
            // Shifts the spawned effect by EffectOffset in x and y, keeping its z.
            effect.transform.position = new Vector3(effect.transform.position.x + buffInfo.BuffData.EffectOffset.x, effect.transform.position.y + buffInfo.BuffData.EffectOffset.y, effect.transform.position.z);
        }

        return buffBase;
    }

    public void ForceRemoveBuff(BuffType buffType, BaseCharacter sufferer)
    {
        if (sufferer == null)
        {
            Debugx.Log("目标不存在 -- " + buffType.ToString());
            return;
        }

        System.Type Type = System.Type.GetType(buffType.ToString());
        Component[] temp = sufferer.gameObject.GetComponents(Type);
        
        // Removal goes ahead only on exactly one match; zero or several matches just log and
        // return.
        if (temp.Length > 1)
        {
            Debugx.Log("在" + sufferer.gameObject.name + "身上找到了多个类型为" + buffType.ToString() + "的Buff");
            return;
        }
        if (temp.Length == 0)
        {
            Debugx.Log("在" + sufferer.gameObject.name + "身上没有找到类型为" + buffType.ToString() + "的Buff");
            return;
        }

        Buff b = temp[0] as Buff;
        // OnRemove runs before the buff leaves BuffList and is destroyed.
        b.OnRemove();
        sufferer.BuffList.Remove(b);
        b.DestroySelf();
    }

    public void RemoveOneOverlay(BuffType buffType, BaseCharacter sufferer)
    {
        if (sufferer == null)
        {
            Debugx.Log("目标不存在 -- " + buffType.ToString());
            return;
        }

        System.Type Type = System.Type.GetType(buffType.ToString());
        Component[] temp = sufferer.gameObject.GetComponents(Type);

        if (temp.Length > 1)
        {
            Debugx.Log("在" + sufferer.gameObject.name + "身上找到了多个类型为" + buffType.ToString() + "的Buff");
            return;
        }
        if (temp.Length == 0)
        {
            Debugx.Log("在" + sufferer.gameObject.name + "身上没有找到类型为" + buffType.ToString() + "的Buff");
            return;
        }

        Buff b = temp[0] as Buff;
        // Leaves BuffList and the component itself untouched; any stack change is up to the buff's
        // handler.
        b.OnOverlayRemove();
    }

    public void ForceRemoveAllBuff(BaseCharacter character)
    {
        // Covers buffs on child objects too, calls no OnRemove, then empties BuffList.
        Buff[] temp = character.GetComponentsInChildren<Buff>();
        for (int i = 0; i < temp.Length; i++)
        {
            temp[i].DestroySelf();
        }
        character.BuffList.Clear();
    }

    public BuffData CreateDefaultBuffData(BuffType buffType)
    {
        // Sets only Id, type, value and effect name; other fields keep their defaults.
        BuffData data = new BuffData();
        data.Id = "DefaultBuffData";
        data.buffType = buffType;
        data.value = 0.0f;
        data.EffectName = "-1";
        return data;
    }
}
