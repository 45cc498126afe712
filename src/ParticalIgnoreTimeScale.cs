/*
 * Advances a particle system by real elapsed time each frame, so it keeps playing while
 * Time.timeScale is zero or changed.
 */
using UnityEngine;
/// <summary>
/// 无视时间缩放的UI粒子
/// </summary>
public class ParticalIgnoreTimeScale : MonoBehaviour {

    double lastTime;
    ParticleSystem particle;
    float deltaTime;


    void Awake()
    {
        particle = GetComponent<ParticleSystem>();
    }

    void Start()
    {
        lastTime = Time.realtimeSinceStartup;
    }

    // Update is called once per frame
    void Update()
    {
        deltaTime = Time.realtimeSinceStartup - (float)lastTime;
        // With restart false the real-time step is added to the current state instead of
        // restarting it, and withChildren true steps child systems too.
        particle.Simulate(deltaTime, true, false);
        lastTime = Time.realtimeSinceStartup;
    }
}
