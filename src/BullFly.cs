using UnityEngine;

/// <summary>
/// Scrolls the object left at 220 units per second and removes it once it passes the left bound.
/// </summary>
public class BullFly : MonoBehaviour
{
    int speed = -220;   // 速度
    int right = 650;    // 右边界
    int left = -650;    // 左边界

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // 未超出左边界，向左移动
        if (this.gameObject.transform.localPosition.x > left)
        {

            // 减
            Vector3 pos = this.gameObject.transform.localPosition;

            pos.x += speed * Time.deltaTime;

            this.gameObject.transform.localPosition = pos;
        }
        // 已移出左边界
        else
        {
            // Destroys the object at once, so nothing runs on it after this frame.
            DestroyImmediate(this.gameObject);
        }
    }
}
