/*
 * Reads the scene layout for the current game mode from the SceneInfomation component on the
 * single child of the object tagged BGRoot. It writes the aspect-adjusted positions into
 * FightSceneManager's PointConfig. Apply does the lookup and the writes; GetCurrentSceneInfomation
 * later returns the raw SceneConfig from the same stored component, so Apply must run first. Both
 * index the SceneConfig array by the integer value of DataInterface.Instance.CurrentGameMode. The
 * static fields are shared by all instances and keep their values between calls.
 */
using UnityEngine;
using ZendaRa;

public class SceneInfomation : MonoBehaviour
{
    /// <summary>
    /// One entry per game mode, ordered by the game mode's integer values; a mode past the end
    /// throws IndexOutOfRangeException.
    /// </summary>
    public SceneConfig[] SceneConfig;


    static CameraMove cameraMove;
    /// <summary>
    /// Only Apply sets this, once it reaches the child lookup; an earlier return leaves the value
    /// from any previous call.
    /// </summary>
    static SceneInfomation info;
    static GameObject BGRoot;
    static Transform BG;

    public static void Apply()
    {
        if (FightSceneManager.Instance == null)
        {
            Debugx.LogError("FightSceneManager.Instance == null");
            return;
        }
        // Returns without logging when the main camera has no CameraMove.
        cameraMove = Camera.main.GetComponent<CameraMove>();
        if (cameraMove == null)
        {
            return;
        }

        BGRoot = GameObject.FindWithTag("BGRoot");
        if (BGRoot == null)
        {
            Debugx.LogError("BGRoot == null");
            return;
        }
        // Exactly one child is required, because the layout is read from child 0 alone.
        if (BGRoot.transform.childCount != 1)
        {
            Debugx.LogError("BGRoot孩子数量不是1");
            return;
        }
        info = BGRoot.transform.GetChild(0).GetComponent<SceneInfomation>();
        if (info == null)
        {
            Debugx.LogWarning("SceneInfomation == null");
            return;
        }
        // Every lookup below reads the same array entry, so all settings come from one game mode.
        FightSceneManager.Instance.PointConfig.ConfigName = info.SceneConfig[(int)DataInterface.Instance.CurrentGameMode].ConfigName;
        // The blend is linear in aspect: it gives the _18x9 value at aspect 2 and the _16x9 value
        // at aspect 2 − 0.2222, about 16/9. For values 1 and 2 at aspect 1.8889, it gives (2 − 1)
        // / 0.2222 × (−0.1111) + 2, about 1.5. Wider screens extrapolate past the _18x9 value.
        FightSceneManager.Instance.PointConfig.TeammateBornPositionX = (info.SceneConfig[(int)DataInterface.Instance.CurrentGameMode].TeammateBornPositionX_18x9 - info.SceneConfig[(int)DataInterface.Instance.CurrentGameMode].TeammateBornPositionX_16x9) / 0.2222f * (Camera.main.aspect - 2) + info.SceneConfig[(int)DataInterface.Instance.CurrentGameMode].TeammateBornPositionX_18x9;
        FightSceneManager.Instance.PointConfig.EnemyBornPositionX = (info.SceneConfig[(int)DataInterface.Instance.CurrentGameMode].EnemyBornPositionX_18x9 - info.SceneConfig[(int)DataInterface.Instance.CurrentGameMode].EnemyBornPositionX_16x9) / 0.2222f * (Camera.main.aspect - 2) + info.SceneConfig[(int)DataInterface.Instance.CurrentGameMode].EnemyBornPositionX_18x9;
        FightSceneManager.Instance.PointConfig.MainPlayerPosition = (info.SceneConfig[(int)DataInterface.Instance.CurrentGameMode].MainPlayerPosition_18x9 - info.SceneConfig[(int)DataInterface.Instance.CurrentGameMode].MainPlayerPosition_16x9) / 0.2222f * (Camera.main.aspect - 2) + info.SceneConfig[(int)DataInterface.Instance.CurrentGameMode].MainPlayerPosition_18x9;
        FightSceneManager.Instance.PointConfig.MoveRangeX_Min = (info.SceneConfig[(int)DataInterface.Instance.CurrentGameMode].MoveRangeX_Min_18x9 - info.SceneConfig[(int)DataInterface.Instance.CurrentGameMode].MoveRangeX_Min_16x9) / 0.2222f * (Camera.main.aspect - 2) + info.SceneConfig[(int)DataInterface.Instance.CurrentGameMode].MoveRangeX_Min_18x9;
        FightSceneManager.Instance.PointConfig.MoveRangeX_Max = (info.SceneConfig[(int)DataInterface.Instance.CurrentGameMode].MoveRangeX_Max_18x9 - info.SceneConfig[(int)DataInterface.Instance.CurrentGameMode].MoveRangeX_Max_16x9) / 0.2222f * (Camera.main.aspect - 2) + info.SceneConfig[(int)DataInterface.Instance.CurrentGameMode].MoveRangeX_Max_18x9;
        // This uses the same blend, with the FlyRangeY_Max_16x9 field as the lower-aspect
        // endpoint.
        FightSceneManager.Instance.PointConfig.MoveRangeY_Max = (info.SceneConfig[(int)DataInterface.Instance.CurrentGameMode].MoveRangeY_Max_18x9 - info.SceneConfig[(int)DataInterface.Instance.CurrentGameMode].FlyRangeY_Max_16x9) / 0.2222f * (Camera.main.aspect - 2) + info.SceneConfig[(int)DataInterface.Instance.CurrentGameMode].MoveRangeY_Max_18x9;
        FightSceneManager.Instance.PointConfig.MoveRangeY_Min = (info.SceneConfig[(int)DataInterface.Instance.CurrentGameMode].MoveRangeY_Min_18x9 - info.SceneConfig[(int)DataInterface.Instance.CurrentGameMode].FlyRangeY_Min_16x9) / 0.2222f * (Camera.main.aspect - 2) + info.SceneConfig[(int)DataInterface.Instance.CurrentGameMode].MoveRangeY_Min_18x9;
        FightSceneManager.Instance.PointConfig.CharacterBornPositionY = (info.SceneConfig[(int)DataInterface.Instance.CurrentGameMode].CharacterBornPositionY_18x9 - info.SceneConfig[(int)DataInterface.Instance.CurrentGameMode].CharacterBornPositionY_16x9) / 0.2222f * (Camera.main.aspect - 2) + info.SceneConfig[(int)DataInterface.Instance.CurrentGameMode].CharacterBornPositionY_18x9;

        // The camera bounds use the same blend on each of x, y, width and height separately.
        Rect cameraRange = new Rect();
        cameraRange.x = (info.SceneConfig[(int)DataInterface.Instance.CurrentGameMode].cameraRange_18x9.x - info.SceneConfig[(int)DataInterface.Instance.CurrentGameMode].cameraRange_16x9.x) / 0.2222f * (Camera.main.aspect - 2) + info.SceneConfig[(int)DataInterface.Instance.CurrentGameMode].cameraRange_18x9.x;
        cameraRange.y = (info.SceneConfig[(int)DataInterface.Instance.CurrentGameMode].cameraRange_18x9.y - info.SceneConfig[(int)DataInterface.Instance.CurrentGameMode].cameraRange_16x9.y) / 0.2222f * (Camera.main.aspect - 2) + info.SceneConfig[(int)DataInterface.Instance.CurrentGameMode].cameraRange_18x9.y;
        cameraRange.width = (info.SceneConfig[(int)DataInterface.Instance.CurrentGameMode].cameraRange_18x9.width - info.SceneConfig[(int)DataInterface.Instance.CurrentGameMode].cameraRange_16x9.width) / 0.2222f * (Camera.main.aspect - 2) + info.SceneConfig[(int)DataInterface.Instance.CurrentGameMode].cameraRange_18x9.width;
        cameraRange.height = (info.SceneConfig[(int)DataInterface.Instance.CurrentGameMode].cameraRange_18x9.height - info.SceneConfig[(int)DataInterface.Instance.CurrentGameMode].cameraRange_16x9.height) / 0.2222f * (Camera.main.aspect - 2) + info.SceneConfig[(int)DataInterface.Instance.CurrentGameMode].cameraRange_18x9.height;
    }

    /// <summary>
    /// Logs an error and returns null if info is null, as before any Apply has found the component;
    /// otherwise returns the unblended config for the current mode.
    /// </summary>
    public static SceneConfig GetCurrentSceneInfomation()
    {
        if (info == null)
        {
            Debugx.LogError("SceneInfomation == null");
            return null;
        }
        return info.SceneConfig[(int)DataInterface.Instance.CurrentGameMode];
    }

}
