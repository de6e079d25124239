using UnityEngine;

/// <summary>
/// 音频销毁类
/// </summary>
public class AutoDestroyAudio : MonoBehaviour
{
    float startTime;
    public AudioSource audio;
    public float playTime = 2;
    // Use this for initialization
    void Start()
    {
        startTime = Time.time;
    }

    // Update is called once per frame
    void Update()
    {
        // Time.time is scaled game time, so pausing through timeScale also delays the destruction.
        if (Time.time - startTime > playTime)
        {
            if (audio != null)
            {
                GameObject.Destroy(audio);
            }
            // Only this component and the given AudioSource are removed; the GameObject they sit
            // on stays.
            GameObject.Destroy(this);
        }
    }
}
