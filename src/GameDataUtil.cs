/*
 * Static helpers over the GameData singleton. They build a localized name from equipped parts, map
 * experience to a level, pick a random stage whose Id starts with "9", draw a weighted item from a
 * drop list, and convert between degrees and direction vectors. The static constructor creates the
 * drop-list dictionary and marks the stage cache as unbuilt, so the first RandomAEndlessStage call
 * scans the stage list once. Several helpers keep intermediate values in static fields, which each
 * call overwrites.
 */
using System;
using System.Collections.Generic;
using ZendaRa;
using UnityEngine;

/// <summary>
/// One entry of a drop list; chance is the slice of the unit range this entry covers when
/// RandomADropPack walks the list in order.
/// </summary>
[System.Serializable]
public class DropItem
{
    /// <summary>
    /// 道具ID
    /// </summary>
    public string id;

    /// <summary>
    /// 货币类型
    /// </summary>
    public GameCashType cashType;

    /// <summary>
    /// 货币数量
    /// </summary>
    public int currency;

    /// <summary>
    /// 概率
    /// </summary>
    public float chance;
}

public class GameDataUtil
{
    /// <summary>
    /// The dictionary is created before ToDropListDictionary runs, and endlessStageCount is set to
    /// -1 so RandomAEndlessStage knows its stage list has not been built yet.
    /// </summary>
    static GameDataUtil()
    {
        DropListDictionary = new Dictionary<string, List<DropItem>>(1);

        ToDropListDictionary();
        endlessStageCount = -1;
        endlessStageList = new List<string>(10);
    }

    public GameDataUtil()
    {
    }

    /// <summary>
    /// 获取狗的名字
    /// </summary>
    /// <param name="partEquipId"></param>
    /// <returns></returns>
    public static string GetDogName(string[] partEquipId)
    {
        // An empty part list skips every lookup and returns a fixed fallback string.
        if (partEquipId.Length == 0)
        {
            return "透明的";
        }

        // When no part supplies a post name, "259" stays as the key handed to LTLocalization.
        string preName = "259";
        string postName = "259";
        string PreEquipId = "-1";
        string PostEquipId = "-1";

        PreEquipId = partEquipId[0];
        PostEquipId = partEquipId[0];

        var PreList = new List<string>();
        var PostList = new List<string>();
        // A part whose preName or postName is "-1" offers no such name and is left out of that
        // list; an ID missing from partEquipDataDictionary makes the indexer throw.
        for (int i = 0; i < partEquipId.Length; i++)
        {
            if (!GameData.Instance.partEquipDataDictionary[partEquipId[i]].preName.Equals("-1"))
            {
                PreList.Add(partEquipId[i]);
            }
            if (!GameData.Instance.partEquipDataDictionary[partEquipId[i]].postName.Equals("-1"))
            {
                PostList.Add(partEquipId[i]);
            }
        }
        // Picks the part with the highest priority. The comparison is strict, so on a tie the
        // earlier part wins; for example, pre-name priorities 2, 5, 5 select the second part.
        int maxPriority;
        if (PreList.Count != 0)
        {
            preName = GameData.Instance.partEquipDataDictionary[PreList[0]].preName;
            PreEquipId = PreList[0];
            maxPriority = GameData.Instance.partEquipDataDictionary[PreList[0]].preNamePriority;
            for (int i = 1; i < PreList.Count; i++)
            {
                if (GameData.Instance.partEquipDataDictionary[PreList[i]].preNamePriority > maxPriority)
                {
                    preName = GameData.Instance.partEquipDataDictionary[PreList[i]].preName;
                    PreEquipId = PreList[i];
                    maxPriority = GameData.Instance.partEquipDataDictionary[PreList[i]].preNamePriority;
                }
            }
        }
        else
        {
            preName = "259";
            PreEquipId = "-1";
        }

        if (PostList.Count != 0)
        {
            postName = GameData.Instance.partEquipDataDictionary[PostList[0]].postName;
            PostEquipId = PostList[0];
            maxPriority = GameData.Instance.partEquipDataDictionary[PostList[0]].postNamePriority;
            for (int i = 1; i < PostList.Count; i++)
            {
                if (GameData.Instance.partEquipDataDictionary[PostList[i]].postNamePriority > maxPriority)
                {
                    postName = GameData.Instance.partEquipDataDictionary[PostList[i]].postName;
                    PostEquipId = PostList[i];
                    maxPriority = GameData.Instance.partEquipDataDictionary[PostList[i]].postNamePriority;
                }
            }
        }
        else
        {
            postName = "259";
            PostEquipId = "-1";
        }

        // When a pre part was chosen, its rever flag swaps the word order, except when the
        // language is CN. With no pre part, only the post name is returned. Example: pre "x", post
        // "y", rever set, non-CN gives the localized text of y, a space, then x.
        if (!(PreEquipId.Equals("-1")))
        {
            if (GameData.Instance.partEquipDataDictionary[PreEquipId].rever && LTLocalization.LanguageType != LanguageType.CN)
            {
                return LTLocalization.GetText(postName) + " " + LTLocalization.GetText(preName);
            }
            else
            {
                return LTLocalization.GetText(preName) + " " + LTLocalization.GetText(postName);
            }
        }
        else
        {
            return LTLocalization.GetText(postName);
        }
    }

    /// <summary>
    /// 将怪物数据转换成角色数据
    /// </summary>
    /// <param name="monsterData"></param>
    /// <returns></returns>
    public static CharacterData MonsterData2CharacterData(MonsterData monsterData)
    {
        // Only monsterData is set; every other CharacterData member keeps its initializer or
        // default.
        return new CharacterData() { monsterData = monsterData };
    }

    /// <summary>
    /// 通过经验获取等级
    /// </summary>
    /// <param name="Exp"></param>
    public static int GetLvByExp(int Exp)
    {
        // Negative experience returns -1. Otherwise the loop needs levelDataList sorted by
        // ascending Exp. It finds the first threshold above Exp and returns the Lv of the entry
        // before it, looked up by that entry's ID. Example: thresholds 0, 100, 250 and Exp 120
        // stop at index 2 and return entry 1's Lv. Exp at or above every threshold returns the
        // last entry's Lv.
        if (Exp < 0)
        {
            return -1;
        }
        for (int i = 0; i < GameData.Instance.levelDataList.Count; i++)
        {
            if (Exp < GameData.Instance.levelDataList[i].Exp)
            {
                return GameData.Instance.levelDataDictionary[GameData.Instance.levelDataList[i - 1].ID].Lv;
            }
        }
        return GameData.Instance.levelDataList[GameData.Instance.levelDataList.Count - 1].Lv;
    }

    /// <summary>
    /// Count of cached endless stage IDs; -1 means the cache has not been filled yet.
    /// </summary>
    static int endlessStageCount;

    static List<string> endlessStageList;

    /// <summary>
    /// 随机获取一个无关
    /// </summary>
    public static string RandomAEndlessStage()
    {
        // Built once, on the first call: every stage whose Id starts with "9" is cached in
        // stageDataList order.
        if (endlessStageCount == -1)
        {
            endlessStageCount = 0;
            for (int i = 0; i < GameData.Instance.stageDataList.Count; i++)
            {
                if (GameData.Instance.stageDataList[i].Id.Substring(0, 1).Equals("9"))
                {
                    endlessStageList.Add(GameData.Instance.stageDataList[i].Id);
                    endlessStageCount++;
                }
            }
        }
        // The body returns on its first pass, so this acts as an if. Random.Range with int bounds
        // excludes the upper bound, so indexes 0 to count-1 can be drawn. When no stage matched,
        // the method throws instead.
        while (endlessStageCount != 0)
        {
            return endlessStageList[UnityEngine.Random.Range(0, endlessStageCount)];
        }
        throw new Exception("没有无尽副本关");
    }

    static Dictionary<string, List<DropItem>> DropListDictionary;

    static void ToDropListDictionary()
    {
    }

    static List<DropItem> dropList;

    static DropItem dropItem;

    public static DropItem RandomADropPack(string dropPackId)
    {
        // A missing dropPackId makes the dictionary indexer throw KeyNotFoundException.
        dropList = DropListDictionary[dropPackId];
        // Draws r in [0, 1] and subtracts each chance until r falls below one. Example: chances
        // 0.2 and 0.5 with r = 0.6: 0.6 is not below 0.2, leaving 0.4, and 0.4 < 0.5 picks the
        // second item. If r never falls below a chance, as when the chances sum to less than r,
        // null is returned.
        chanceRemain = UnityEngine.Random.Range(0, 1f);
        for (int i = 0; i < dropList.Count; i++)
        {
            if (chanceRemain < dropList[i].chance)
            {

                return dropList[i];
            }
            chanceRemain -= dropList[i].chance;
        }
        return null;
    }

    static float chanceRemain;

    static string id5;

    /// <summary>
    /// Converts degrees to radians and returns (cos, sin), so 0 points along +x and 90 along +y;
    /// for example, 90 gives about (0, 1).
    /// </summary>
    public static Vector2 DegreeToDirection(float degree)
    {
        sin = Mathf.Sin(degree * Mathf.PI / 180);
        cos = Mathf.Cos(degree * Mathf.PI / 180);
        return new Vector2(cos, sin);
    }

    static Vector3 vector;
    static float angle;
    static float deltaTheta;
    static float theta;
    static float yy;
    static float g;
    static float w;
    static float h;
    static float velocityX;
    static float velocityY;

    static Vector2 velocity;

    /// <summary>
    /// Hold DegreeToDirection's intermediate values between its two steps.
    /// </summary>
    static float sin;
    static float cos;

    /// <summary>
    /// Returns the angle of the x/z direction in degrees, 0 along +z and positive toward +x,
    /// matching atan2(x, z) for unit vectors; y is ignored. Asin and Acos need the x/z part to be
    /// unit length. Examples: (1,0,0) gives 90, (0,0,-1) gives 180, (-1,0,0) gives -90.
    /// </summary>
    public static float DirectionToDegree(Vector3 direction)
    {
        if (direction.x > 0)
        {
            if (direction.z >= 0)
            {
                return Mathf.Asin(direction.x) * 180 / Mathf.PI;
            }
            else
            {
                return 180 - Mathf.Asin(direction.x) * 180 / Mathf.PI;
            }
        }
        else if (direction.x < 0)
        {
            if (direction.z >= 0)
            {
                return -Mathf.Acos(direction.z) * 180 / Mathf.PI;
            }
            else
            {
                return -90 - Mathf.Asin(-direction.z) * 180 / Mathf.PI;
            }
        }
        else
        {
            if (direction.z >= 0)
            {
                return 0;
            }
            else
            {
                return 180;
            }
        }
    }
}
