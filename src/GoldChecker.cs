/*
 * Each frame, if profile "0" gold has grown since the last frame and passes GoldMax, it stores the
 * new GoldMax and submits the gold as a score.
 */
using UnityEngine;

public class GoldChecker : MonoBehaviour
{
    /// <summary>
    /// Starts at 0, so the first checked frame counts all existing gold as gained.
    /// </summary>
    int pre;
    int target;
    int gold;
    int getGold;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

    void Update()
    {
        if(GameData.Instance == null)
        {
            return;
        }

        gold = GameData.Instance.profileDictionary["0"].Gold;
        getGold = gold - pre;
        if( getGold > 0 && gold > GameData.Instance.profileDictionary["0"].GoldMax )
        {
            GameData.Instance.profileDictionary["0"].GoldMax = gold;
            ZendaRa.PluginManager.Instance.SubmitScore( gold );
        }
        pre = gold;
    }

}
