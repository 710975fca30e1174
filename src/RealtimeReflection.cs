/*
 * Each frame places the reflection probe at the main camera's position mirrored across y = 0 and
 * renders it again.
 */
using UnityEngine;

public class RealtimeReflection : MonoBehaviour {
    ReflectionProbe probe;

    void Awake()
    {
        probe = GetComponent<ReflectionProbe>();
    }

    void Update()
    {
        probe.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y * -1f, Camera.main.transform.position.z);
        probe.RenderProbe();
    }
}
