/*
 * Boots the home scene. Start creates the framework if none exists and waits for its load
 * callback, then waits for GameData. After that it clears the resource pool, posts
 * RESOURCES_LOAD_OVER, starts the home music, initialises the UI manager and pushes the main menu
 * context. Instance points at this component only while it is enabled.
 */
using System.Collections;
using UnityEngine;
using ZendaRa;

public class HomeSceneManager : MonoBehaviour {
    public static HomeSceneManager Instance;

    bool frameWorkHasInit;

    void OnEnable() {
        Instance = this;
    }

    void OnDisable() {
        Instance = null;
    }

    private IEnumerator Start() {
        if ( ZendaRaFramework.Instance == null ) {
            // The load callback sets frameWorkHasInit for a success and for a network timeout.
            ZendaRaFramework.Create( "Prefab/FrameWork" ).loadEvent = LoadEventSuccess;
            yield return new WaitUntil( () => { return frameWorkHasInit; } );
        } else {
            frameWorkHasInit = true;
        }

        if ( GameData.Instance == null ) {
            yield return new WaitUntil( () => { return GameData.Instance != null; } );
            frameWorkHasInit = true;
        }

        // Reached only once the framework flag is set and GameData exists.
        ResourceManager.Instance.ClearPool();

        Singleton<XJEventManager>.Instance.PostNotification( "RESOURCES_LOAD_OVER", this, System.EventArgs.Empty );
        AudioManager.Instance.PlayMusic( "homebg" );
        Singleton<UIManager>.Instance.Init();
        Singleton<ContextManager>.Instance.Push( new HomeSceneMainMenuContext() );
    }

    /// <summary>
    /// Any event type other than SUCCESS or NETWORK_TIMEOUT leaves the flag false, so Start keeps
    /// waiting.
    /// </summary>
    private void LoadEventSuccess( LoadEvenetType type ) {
        if ( type == LoadEvenetType.SUCCESS ) {
            frameWorkHasInit = true;
        } else if ( type == LoadEvenetType.NETWORK_TIMEOUT ) {
            frameWorkHasInit = true;
        }
    }
}
