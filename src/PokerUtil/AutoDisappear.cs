/*
 * Hides its GameObject and switches itself off once fLife real-time seconds pass after Start.
 */
using UnityEngine;

namespace PokerUtil
{
    public class AutoDisappear : MonoBehaviour {
        public float fLife = 0;
        private float fTimer = 0;
        void Start(){
            fTimer = Time.realtimeSinceStartup;
        }
        void Update () {
            if (Time.realtimeSinceStartup > fTimer + fLife)
            {
                gameObject.SetActive(false);
                enabled = false;
            }
        }

        /// <summary>
        /// Restarts the countdown from now but leaves the component disabled, so Update only checks
        /// the timer again after it is re-enabled.
        /// </summary>
        public void Rest()
        {
            fTimer = Time.realtimeSinceStartup;
            enabled = false;
        }
    }
}
