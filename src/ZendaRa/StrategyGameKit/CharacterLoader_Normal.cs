/*
 * Spawns the fighters for a stage. Init or Reset puts one opening enemy in OpponentContainer_Pre
 * and one teammate entry in TeammateContainer, then runs CallTeammate and CallOpponent, which
 * place each unit through GenerateOneUnit at short random intervals. GenerateOneUnit instantiates
 * the player or enemy prefab from Resources, places it, adds it to its team list, numbers it and
 * announces it. In Endless mode CallOpponent loops: it spawns the loop list twice, picks a random
 * endless stage, raises the round and starts itself again until the fight ends. Init starts
 * spawning only in Normal mode; Reset always does.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace ZendaRa.StrategyGameKit
{
    public class CharacterLoader_Normal : CharacterLoader
    {

        /// <summary>
        /// 玩家角色
        /// </summary>
        protected BaseCharacter mainPlayer;
        /// <summary>
        /// 当前波次
        /// </summary>
        public int CurrentWaveIndex = 0;
        /// <summary>
        /// 出生间隔的最小值
        /// </summary>
        protected float bornGap_Min = 0.1f;
        /// <summary>
        /// 出生间隔的最大值
        /// </summary>
        protected float bornGap_Max = 0.2f;
        /// <summary>
        /// 敌人容器
        /// </summary>
        public virtual List<CharacterUnit> OpponentContainer_Pre { get; protected set; }

        /// <summary>
        /// Spawned in Endless cycles of CallOpponent, each unit followed by its own nextGap delay.
        /// Nothing here fills it, and while it is empty each cycle waits one frame.
        /// </summary>
        public virtual List<CharacterUnit> OpponentContainer_Loop { get; protected set; }

        /// <summary>
        /// 伙伴容器
        /// </summary>
        public virtual List<string> TeammateContainer { get; protected set; }

        /// <summary>
        /// 当前无尽轮次
        /// </summary>
        public virtual int Endless_Round { get; set; }


        /// <summary>
        /// 通关召唤时的出生点
        /// </summary>
        BornConfig bc;
        /// <summary>
        /// 通关召唤时的角色数据
        /// </summary>

        CharacterData cd;
        /// <summary>
        /// The team lists are replaced and the counters zeroed. The containers are created once
        /// with capacity 10 and then kept. The opening enemy uses the current stage's MonsterID at
        /// (4, -2.9, 0).
        /// </summary>
        public override void Init(string stageId)
        {
            this.stageId = stageId;
            PlayerTeamList = new List<BaseCharacter>();
            OpponentTeamList = new List<BaseCharacter>();
            totalCount = 0;
            CurrentWaveIndex = 0;
            monsterDataDictionary = GameData.Instance.monsterDataDictionary;
            //初始化开场敌军
            if (OpponentContainer_Pre == null)
            {
                OpponentContainer_Pre = new List<CharacterUnit>(10);
            }
            if (OpponentContainer_Loop == null)
            {
                OpponentContainer_Loop = new List<CharacterUnit>(10);
            }
            OpponentContainer_Pre.Add(new CharacterUnit(GameData.Instance.stageDataDictionary[DataInterface.Instance.CurrentStageId].MonsterID, 0, new BornConfig(new Vector3(4f,-2.9f,0))));

            // Only Normal mode starts spawning here; other modes only get the lists set up.
            if (DataInterface.Instance.CurrentGameMode == GameMode.Normal)
            {

                //初始化我方角色 
                TeammateContainer = new List<string>() { "fuck" };

                //召唤我方角色
                StartCoroutine(CallTeammate());
                //召唤敌人
                StartCoroutine(CallOpponent());
            }


        }

        /// <summary>
        /// Destroy on both dogs is deferred to the end of the frame. The opening list is cleared,
        /// so it again holds exactly one enemy. totalCount is not reset, so InstanceId keeps
        /// counting across resets.
        /// </summary>
        public override void Reset(string stageId)
        {
            this.stageId = stageId;
            //销毁2个狗
            GameObject.Destroy(DataInterface.Instance.PlayerDog.gameObject);
            GameObject.Destroy(DataInterface.Instance.EnemyDog.gameObject);
            //清除list
            PlayerTeamList.Clear();
            OpponentTeamList.Clear();
            if (TeammateContainer != null)
            {
                TeammateContainer.Clear();
            }
            //初始化开场敌军
            OpponentContainer_Pre.Clear();
            OpponentContainer_Pre.Add(new CharacterUnit(GameData.Instance.stageDataDictionary[DataInterface.Instance.CurrentStageId].MonsterID, 0, new BornConfig(new Vector3(4f, -2.9f, 0))));
            //初始化我方角色 
            TeammateContainer = new List<string>() { "fuck" };

            //召唤我方角色
            StartCoroutine(CallTeammate());
            //召唤敌人
            StartCoroutine(CallOpponent());
        }
        

        /// <summary>
        /// Creates a new prefab instance on every call. It uses bornConfig's position when one is
        /// given, else the default spawn point for its side. It adds the unit to its team list
        /// before Init and OnBorn run, and returns it.
        /// </summary>
        public override BaseCharacter GenerateOneUnit(CharacterData characterData, TeamType teamType, BornConfig bornConfig = null)
        {

            //产生角色预设体
            GameObject GOTemp;
            if (teamType == TeamType.Player)
            {
                GOTemp = GameObject.Instantiate(Resources.Load("Prefab/Character/PlayerDog") as GameObject);
            }
            else
            {
                GOTemp = GameObject.Instantiate(Resources.Load("Prefab/Character/EnemyDog") as GameObject);
            }

            GOTemp.SetActive(true);
            BaseCharacter character = GOTemp.GetComponent<BaseCharacter>();

            if (teamType == TeamType.Player)
            {
                if (bornConfig != null)
                //应用出生配置
                {
                    GOTemp.transform.position = bornConfig.BornPosition;
                }
                else
                //无出生配置出生在默认点
                {
                    // The default spawn takes x from PointConfig and y from Random.Range over the
                    // move range, both ends included. With a Min of -3 and a Max of -1, y lands
                    // anywhere in -3..-1, and z is 0.
                    GOTemp.transform.position = new Vector3(FightSceneManager.Instance.PointConfig.TeammateBornPositionX,
                        Random.Range(FightSceneManager.Instance.PointConfig.MoveRangeY_Min, FightSceneManager.Instance.PointConfig.MoveRangeY_Max));
                }
                GOTemp.layer = Layer.Player;
            }
            else
            {
                if (bornConfig != null)
                //应用出生配置
                {
                    GOTemp.transform.position = bornConfig.BornPosition;
                }
                else
                //无出生配置出生在默认点
                {
                    GOTemp.transform.position = new Vector3(FightSceneManager.Instance.PointConfig.EnemyBornPositionX,
                        Random.Range(FightSceneManager.Instance.PointConfig.MoveRangeY_Min, FightSceneManager.Instance.PointConfig.MoveRangeY_Max));
                }
                GOTemp.layer = Layer.Enemy;
            }
            // Recorded after either branch, so it always equals the actual spawn position.
            character.BornPosition = GOTemp.transform.position;


            if (teamType == TeamType.Player)
            {
                PlayerTeamList.Add(character);
            }
            if (teamType == TeamType.Enemy)
            {
                OpponentTeamList.Add(character);
            }



            //初始化角色
            character.Init(teamType, characterData);
            // Pre-increment starts the ids at 1 after Init zeroes totalCount.
            character.InstanceId = ++totalCount;
            character.OnBorn();
            //事件管理器监听角色出生
            OnCharacterGenerate(character);
            return character;
        }

        /// <summary>
        /// Only waits characterData.BornGap seconds; it spawns nothing.
        /// </summary>
        public IEnumerator GenerateUnits(CharacterData characterData, TeamType teamType)
        {
            yield return Yielders.GetWaitForSeconds(characterData.BornGap);
        }
        /// <summary>
        /// Every entry other than "-1" spawns one player with a default CharacterData at (-4, -2.9,
        /// 0), then waits 0.1 to 0.2 s.
        /// </summary>
        protected IEnumerator CallTeammate()
        {
            //通关召唤友军（现在只有1个）
            for (int i = 0; i < TeammateContainer.Count; i++)
            {
                if (!TeammateContainer[i].Equals("-1"))
                {

                    bc = new BornConfig(new Vector3(-4f, -2.9f, 0));
                    GenerateOneUnit(new CharacterData(), TeamType.Player, bc);
                    yield return Yielders.GetWaitForSeconds(Random.Range(bornGap_Min, bornGap_Max));
                }

            }
        }

        /// <summary>
        /// In Normal mode each opening entry is converted from monster data. An Id missing from
        /// monsterDataDictionary throws and ends the coroutine.
        /// </summary>
        public IEnumerator CallOpponent()
        {
            if (DataInterface.Instance.CurrentGameMode== GameMode.Normal)
            {
                for (int i = 0; i < OpponentContainer_Pre.Count; i++)
                {
                    cd = GameDataUtil.MonsterData2CharacterData(monsterDataDictionary[OpponentContainer_Pre[i].Id]);
                    bc = OpponentContainer_Pre[i].bornConfig;
                    GenerateOneUnit(cd, TeamType.Enemy, bc);
                    yield return Yielders.GetWaitForSeconds(Random.Range(bornGap_Min, bornGap_Max));
                }
            }

           
            if (DataInterface.Instance.CurrentGameMode == GameMode.Endless)
            {
                //召唤已选敌方角色 召唤2次
                if (OpponentContainer_Loop.Count > 0)
                {
                    // EndlessRepeatTimes counts passes over the loop list. InstallEnemy resets it
                    // to 0, so each cycle makes two passes.
                    while (EndlessRepeatTimes < 2)
                    {
                        for (int i = 0; i < OpponentContainer_Loop.Count; i++)
                        {
                            cd = GameDataUtil.MonsterData2CharacterData(monsterDataDictionary[OpponentContainer_Loop[i].Id]);
                            GenerateOneUnit(cd, TeamType.Enemy, null);
                            yield return Yielders.GetWaitForSeconds(OpponentContainer_Loop[i].nextGap);
                        }
                        ++EndlessRepeatTimes;
                    }
                }
                else
                {
                    // With nothing to spawn, a frame passes before the next cycle, so the restart
                    // below does not run again at once.
                    yield return null;
                }


                //随机敌人数据
                InstallEnemy();
                StopCoroutine(CallOpponent());
                //如果游戏没结束
                if (!FightSceneManager.Instance.GameEnd)
                {
                    // A fresh run is started from inside this one, so endless spawning repeats
                    // until FightSceneManager reports GameEnd.
                    StartCoroutine(CallOpponent());

                }

            }
        }


        /// <summary>
        /// 布置敌人
        /// </summary>
        private void InstallEnemy()
        {
            //重置召唤次数
            EndlessRepeatTimes = 0;
            // The round stops rising at Endlless_MaxLevel. With a maximum of 10, round 10 stays
            // 10.
            if (Endless_Round < Endlless_MaxLevel)
            {
                Endless_Round++;
            }
            // Each endless cycle replaces the shared CurrentStageId with a randomly chosen endless
            // stage.
            DataInterface.Instance.CurrentStageId = GameDataUtil.RandomAEndlessStage();

        }
    }
}
