/*
 * Sets the per-character TimeScale across both CharacterLoader team lists to pause, change or
 * restore the world's speed. ChangeWorldSpeed leaves the characters passed to it unchanged,
 * checking player-team exceptions only against the player list and enemy ones only against the
 * opponent list. PauseWorld with characters is ChangeWorldSpeed with 0.
 */
using UnityEngine;
using ZendaRa.StrategyGameKit;
/// <summary>
/// 时间控制器
/// </summary>
public class TimeController : MonoBehaviour
{

    /// <summary>
    /// 暂停世界（不包括指定的单位）
    /// </summary>
    public void PauseWorld(params BaseCharacter[] character)
    {
        // For example, PauseWorld(hero) with hero on the player team sets every other character to
        // 0 and leaves hero's scale as it was.
        ChangeWorldSpeed(0f, character);
    }


    /// <summary>
    /// 暂停世界
    /// </summary>
    public void PauseWorld()
    {
        // A call with no arguments binds to this overload, not the params one, and pauses every
        // character in both lists.
        for (int i = 0; i < CharacterLoader.Instance.PlayerTeamList.Count; ++i)
        {
            CharacterLoader.Instance.PlayerTeamList[i].TimeScale = 0;
        }
        for (int i = 0; i < CharacterLoader.Instance.OpponentTeamList.Count; ++i)
        {
            CharacterLoader.Instance.OpponentTeamList[i].TimeScale = 0;
        }
    }

    /// <summary>
    /// 改变世界的速度（为指定单位除外）
    /// </summary>
    /// <param name="newTimeScale">New time scale.</param>
    /// <param name="character">Character.</param>
    public void ChangeWorldSpeed(float newTimeScale, params BaseCharacter[] character)
    {
        // For example, ChangeWorldSpeed(0.5f, hero) gives all opponents and all players except
        // hero 0.5.
        for (int i = 0; i < CharacterLoader.Instance.PlayerTeamList.Count; ++i)
        {
            bool isExcluded = false;
            for (int j = 0; j < character.Length; ++j)
            {
                // Enemy characters are skipped here because only the player list is being checked.
                if (character[j].TeamType == TeamType.Enemy)
                {
                    continue;
                }
                if (CharacterLoader.Instance.PlayerTeamList[i] == character[j])
                {
                    isExcluded = true;
                    break;
                }
            }
            if (!isExcluded)
            {
                CharacterLoader.Instance.PlayerTeamList[i].TimeScale = newTimeScale;
            }
        }
        for (int i = 0; i < CharacterLoader.Instance.OpponentTeamList.Count; ++i)
        {
            bool isExcluded = false;
            for (int j = 0; j < character.Length; ++j)
            {
                // Player characters are skipped here because only the opponent list is being
                // checked.
                if (character[j].TeamType == TeamType.Player)
                {
                    continue;
                }
                if (CharacterLoader.Instance.OpponentTeamList[i] == character[j])
                {
                    isExcluded = true;
                    break;
                }
            }
            if (!isExcluded)
            {
                CharacterLoader.Instance.OpponentTeamList[i].TimeScale = newTimeScale;
            }
        }
    }

    /// <summary>
    /// 恢复到正常状态
    /// </summary>
    /// <param name="character">Character.</param>
    public void ReturnNormal(params BaseCharacter[] character)
    {
        // The arguments are not read: every character in both lists is set to 1, including those
        // excluded earlier.
        for (int i = 0; i < CharacterLoader.Instance.PlayerTeamList.Count; ++i)
        {
            CharacterLoader.Instance.PlayerTeamList[i].TimeScale = 1;
        }
        for (int i = 0; i < CharacterLoader.Instance.OpponentTeamList.Count; ++i)
        {
            CharacterLoader.Instance.OpponentTeamList[i].TimeScale = 1;
        }
    }
}
