/*
 * Holds PlayerPrefs key names as static strings. ResetAll deletes every PlayerPrefs entry and then
 * calls Init, whose body, like ShowAllValues and the constructor, is empty.
 */
using UnityEngine;
using UnityEngine.Networking;
using LitJson;
using ZendaRa;

public class KeyCenter
{
    public static void ResetAll()
    {
        PlayerPrefs.DeleteAll();
        Init();
    }
    /***********游戏相关设置*************/
   
    public static string FightCandidateConfigKey="FightCandidateConfigKey";
    public static string FIRST_PURCHASE_IS_OVER = "FIRST_PURCHASE_IS_OVER";

    public static string FIRST_ENTER_GAME = "FIRST_ENTER_GAME";
    public KeyCenter()
    {  
    }

  

    public static void Init()
    {
       
    }
    public static void ShowAllValues()
    {

    }


}
