/*
 * Destroys its GameObject in the first frame after more than fLife seconds of real time have
 * passed since Start, whatever Time.timeScale is.
 */
using UnityEngine;

namespace PokerUtil
{
    public class AutoDestroy : MonoBehaviour {
        public float fLife = 0;
        private float fTimer = 0;
        void Start(){
            fTimer = Time.realtimeSinceStartup;
        }
        void Update () {
            if (Time.realtimeSinceStartup > fTimer + fLife)
            {
                Destroy(this.gameObject);
            }
        }
    }
}
