/*
 * Deactivates its GameObject once fLife real-time seconds pass after it was last enabled; OnEnable
 * restarts the timer, so each reactivation gets a full countdown.
 */
using UnityEngine;

namespace PokerUtil
{
    public class AutoHide : MonoBehaviour
    {
        public float fLife = 0;
        private float fTimer = 0;
        void Start()
        {
            fTimer = Time.realtimeSinceStartup;
        }

        void OnEnable()
        {
            Debug.Log("OnEnable");
            fTimer = Time.realtimeSinceStartup;
        }

        void Update()
        {
            if (Time.realtimeSinceStartup > fTimer + fLife)
            {
                if (this.gameObject.activeSelf)
                    this.gameObject.SetActive(false);
            }
        }
    }
}
