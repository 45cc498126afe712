/*
 * Holds the singleton that keeps both teams' characters in lists that only subclasses can set, and
 * answers nearest-opponent queries; stage setup, reset and spawning are virtual hooks that do
 * nothing or return null here. Awake publishes the instance and OnDestroy clears it.
 * OnCharacterGenerate re-broadcasts a spawned character to CharacterGenerateEvent subscribers.
 */
using UnityEngine;
using System.Collections.Generic;
using ZendaRa;


namespace ZendaRa.StrategyGameKit
{
    public class CharacterLoader : MonoBehaviour
    {

        public static CharacterLoader Instance;

        public virtual List<BaseCharacter> OpponentTeamList { get; protected set; }
        public virtual List<BaseCharacter> PlayerTeamList { get; protected set; }

        protected int totalCount;

        /// <summary>
        /// Sorting-order ranges set in the inspector, with defaults of 1000..4000 for ground and
        /// 1500..3500 for sky.
        /// </summary>
        [Header("地面最外层角色层级")]
        public int GroundSortingOrderMax = 4000;
        [Header("地面最内层角色层级")]
        public int GroundSortingOrderMin = 1000;
        [Header("天空最外层角色层级")]
        public int SkySortingOrderMax = 3500;
        [Header("天空最内层角色层级")]
        public int SkySortingOrderMin = 1500;

        protected HashSet<string> actors;

        /// <summary>
        /// 每一波敌人生成之后都会广播一次这个事件
        /// 咱们可以在游戏启动的时候，订阅一次，就不用频繁的GetNearsetCharacter了
        /// </summary>
        public event EventHandlerEx CharacterGenerateEvent;

        public void OnCharacterGenerate(BaseCharacter character)
        {
            if (CharacterGenerateEvent != null)
                CharacterGenerateEvent(character);
        }

        protected int Endlless_MaxLevel;
        //无尽模式重复次数
        protected int EndlessRepeatTimes;

        protected Dictionary<string, MonsterData> monsterDataDictionary;

        public virtual void Awake()
        {
            Instance = this;
        }
        public virtual void OnEnable()
        {
        }
        public virtual void OnDisable()
        {
        }
        public virtual void OnDestroy()
        {
            Instance = null;
        }

        protected string stageId;
        public virtual void Init(string stageId)
        {
        }

        public virtual void Reset(string stageId)
        {
            
            
        }

        /// <summary>
        /// Scratch fields reused across calls instead of locals; after a query returns they still
        /// hold its result.
        /// </summary>
        BaseCharacter nearsetCharacter;
        float nearestCharacterDistance;
        float nearestCharacterDistance_cache;

        /// <summary>
        /// Linear scan for the smallest straight-line distance; the comparison is strict, so the
        /// first of equally near characters wins. A Player searches OpponentTeamList and an Enemy
        /// searches PlayerTeamList, while any other team or an empty list gets null. For example,
        /// distances 5, 3, 3 return the second entry.
        /// </summary>
        public BaseCharacter GetNearestOpponent(BaseCharacter character)
        {
            if (character.TeamType == TeamType.Player)
            {
                // Both lists must be assigned before this is called, because a null list throws
                // here instead of returning null.
                if (OpponentTeamList.Count == 0) return null;
                nearsetCharacter = OpponentTeamList[0];
                nearestCharacterDistance = (OpponentTeamList[0].transform.position - character.transform.position).magnitude;


                for (int n = 1; n < OpponentTeamList.Count; n++)
                {
                    nearestCharacterDistance_cache = (OpponentTeamList[n].transform.position - character.transform.position).magnitude;
                    if (nearestCharacterDistance_cache < nearestCharacterDistance)
                    {
                        nearestCharacterDistance = nearestCharacterDistance_cache;
                        nearsetCharacter = OpponentTeamList[n];
                    }
                }

                return nearsetCharacter;
            }
            else if (character.TeamType == TeamType.Enemy)
            {
                if (PlayerTeamList.Count == 0) return null;
                nearsetCharacter = PlayerTeamList[0];
                nearestCharacterDistance = (PlayerTeamList[0].transform.position - character.transform.position).magnitude;

                for (int n = 1; n < PlayerTeamList.Count; n++)
                {
                    nearestCharacterDistance_cache = (PlayerTeamList[n].transform.position - character.transform.position).magnitude;
                    if (nearestCharacterDistance_cache < nearestCharacterDistance)
                    {
                        nearestCharacterDistance = nearestCharacterDistance_cache;
                        nearsetCharacter = PlayerTeamList[n];
                    }
                }
                return nearsetCharacter;
            }
            return null;
        }

        /// <summary>
        /// Returns null in this class, so callers must handle null unless a subclass overrides it.
        /// </summary>
        public virtual BaseCharacter GenerateOneUnit(CharacterData characterData, TeamType teamType,BornConfig bornConfig=null)
        {
            return null;
        }

    }
}
