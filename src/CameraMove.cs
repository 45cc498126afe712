using System;

/// <summary>
/// A camera behaviour that CameraManager runs on its own object; it names its Type so the manager can pick it.
/// </summary>
public interface CameraMove
{
    Type Type { get; }

    void Init();

    void DoUpdate();

    void DoLateUpdate();
}
