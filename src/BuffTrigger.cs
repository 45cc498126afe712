/*
 * Applies a list of buffs to a BaseCharacter found on this object, a parent or a child. Start
 * begins the search only when the list has entries. Once the character is found, AddBuff schedules
 * every entry on its own delay timer, with the character as both causer and target.
 */
using System.Collections;
using System.Collections.Generic;
using ZendaRa;
using ZendaRa.StrategyGameKit;
using UnityEngine;

public class BuffTrigger : MonoBehaviour
{
    public List<BuffConfig> BuffList;

    private BaseCharacter character;

    private void OnEnable()
    {
    }

    private void OnDisable()
    {
    }

    private void Start()
    {
        if (BuffList != null && BuffList.Count > 0)
        {
            // Started by name rather than by delegate.
            StartCoroutine("GetCharacter");
        }
    }

    IEnumerator GetCharacter()
    {
        character = GetComponent<BaseCharacter>();

        // Search order is this object, then its parents, then its children; the first hit wins.
        if (character == null)
        {
            character = GetComponentInParent<BaseCharacter>();

            if (character == null)
            {
                character = GetComponentInChildren<BaseCharacter>();
            }
        }

        // With no character found, the coroutine yields one frame and then ends, and no buff is
        // added.
        if (character == null)
        {
            yield return null;
        }
        else
        {
            AddBuff();

            StopCoroutine("GetCharacter");
        }
    }

    void AddBuff()
    {
        for (int i = 0; i < BuffList.Count; i++)
        {
            // The type, effect path and value are copied from the config onto default data. Delay
            // is consumed by the coroutine below.
            BuffData buffData = BuffSystem.Instance.CreateDefaultBuffData(BuffType.None);
            buffData.buffType = BuffList[i].BuffType;
            buffData.EffectName = BuffList[i].EffectResourcePath;
            buffData.value = BuffList[i].Value;

            StartCoroutine(AddBuffDelay(buffData, BuffList[i].Delay));
        }
    }

    IEnumerator AddBuffDelay(BuffData buffData, float delay)
    {
        yield return Yielders.GetWaitForSeconds(delay);

        // The same character is passed as both causer and goal.
        BuffSystem.Instance.AddBuff(new BuffInfo(buffData), character, character);
    }

    /// <summary>
    /// Runs the whole list again when the sender is the cached character. The sender is cast
    /// directly to BaseCharacter.
    /// </summary>
    void OnCharacterBorn(object sender, System.EventArgs e)
    {
        var bornCharacter = (BaseCharacter) sender;

        if (bornCharacter == character)
        {
            AddBuff();
        }
    }
}
