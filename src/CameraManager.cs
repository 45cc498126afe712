/*
 * Picks one CameraMove component on this GameObject as the active one and forwards Unity's Update
 * and LateUpdate to it unless paused. Awake collects and initializes every CameraMove on the
 * object, so SetMainCameraMove only works after Awake has run.
 */
using System;
using UnityEngine;

public sealed class CameraManager : MonoBehaviour
{

    CameraMove[] cameraMove;
    CameraMove activeCameraMove;

    public string activeCameraMoveTypeName;
    public static CameraManager Instance;

    [SerializeField]
    bool pause;

    void Awake()
    {
        Instance=this;
        cameraMove=GetComponents<CameraMove>();

        for( int i=0;i<cameraMove.Length;i++)
        {
            cameraMove[i].Init();
        }
    }


	void Update () {
        if (pause) return;

        // Nothing is driven until SetMainCameraMove has found a matching component.
        if (activeCameraMove == null) return;
        activeCameraMove.DoUpdate();        
	}

    void LateUpdate()
    {
        if (pause) return;

        if (activeCameraMove == null) return;
        activeCameraMove.DoLateUpdate();        
    }

    public void SetMainCameraMove(Type type)
    {
        for (int i = 0; i < cameraMove.Length; i++)
        {
            // Only the exact runtime type matches, so a subclass of the requested type is ignored;
            // if several components share the type, the last one found wins.
            if (cameraMove[i].GetType().Equals(type))
            {
                activeCameraMove = cameraMove[i];
                activeCameraMoveTypeName = activeCameraMove.Type.Name;
            }
        }
    }

    public void PauseUpdate()
    {
        pause=true;
    }

    public void UnPauseUpdate()
    {
        pause=false;
    }

}
