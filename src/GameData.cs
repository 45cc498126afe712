/*
 * When Init is called, loads twelve data tables into paired list and dictionary fields and
 * publishes the component through the static Instance so other components can reach the tables.
 * Each GenerateData call fills one pair through out parameters. The list keeps file order, and the
 * dictionary is keyed by each row's Id or ID. GoldChecker, for one, reads nothing until Instance
 * is non-null.
 */
using System.Collections.Generic;
using ZendaRa;
using UnityEngine;


public class GameData : MonoBehaviour
{

    /// <summary>
    /// Null until Init runs; Init assigns it before any table loads.
    /// </summary>
    public static GameData Instance;

    public List<AIData> aIDataList;
    public Dictionary<string, AIData> aIDataDictionary;
    public List<BuffData> buffDataList;
    public Dictionary<string, BuffData> buffDataDictionary;
    public List<ExpRecharge> expRechargeList;
    public Dictionary<string, ExpRecharge> expRechargeDictionary;
    public List<IapProduct> iapProductList;
    public Dictionary<string, IapProduct> iapProductDictionary;
    public List<Profile> profileList;
    public Dictionary<string, Profile> profileDictionary;
    public List<RechargeData> rechargeDataList;
    public Dictionary<string, RechargeData> rechargeDataDictionary;
    public List<GlobalData> globalDataList;
    public Dictionary<string, GlobalData> globalDataDictionary;
    public List<StageData> stageDataList;
    public Dictionary<string, StageData> stageDataDictionary;
    public List<MonsterData> monsterDataList;
    public Dictionary<string, MonsterData> monsterDataDictionary;
    public List<AttackData> attackDataList;
    public Dictionary<string, AttackData> attackDataDictionary;
    public List<LevelData> levelDataList;
    public Dictionary<string,LevelData> levelDataDictionary;
    public List<PartEquipData> partEquipDataList;
    public Dictionary<string, PartEquipData> partEquipDataDictionary;
    public void Init()
    {
        // Instance is set first, so if a table load throws, Instance is already non-null while the
        // pairs after it stay null.
        Instance = this;
        // Tables load in this fixed order, each one completely before the next starts.
        AIDataManager.GenerateData(out aIDataList, out aIDataDictionary);
        BuffDataManager.GenerateData(out buffDataList, out buffDataDictionary);
        ExpRechargeManager.GenerateData(out expRechargeList, out expRechargeDictionary);
        IapProductManager.GenerateData(out iapProductList, out iapProductDictionary);
        ProfileManager.GenerateData(out profileList, out profileDictionary);
        RechargeDataManager.GenerateData(out rechargeDataList, out rechargeDataDictionary);
        GlobalDataManager.GenerateData(out globalDataList, out globalDataDictionary);
        StageDataManager.GenerateData(out stageDataList, out stageDataDictionary);
        MonsterDataManager.GenerateData(out monsterDataList, out monsterDataDictionary);
        AttackDataManager.GenerateData(out attackDataList, out attackDataDictionary);
        LevelDataManager.GenerateData(out levelDataList, out levelDataDictionary);
        PartEquipDataManager.GenerateData(out partEquipDataList, out partEquipDataDictionary);
    }
}
