/*
 * From Start, schedules destruction of destroyParticle, or of its own GameObject when that is
 * unset, after delayTime. It also schedules a call of the registered callbacks after notifyTime. A
 * time of zero or less skips that step.
 */
using UnityEngine;
namespace Utilities
{
    public class ParticleDestroyer : MonoBehaviour
    {
        public delegate void DoEvent();

        public GameObject destroyParticle;
        public float delayTime = -1.0f;
        public float notifyTime = -1.0f;
        protected DoEvent m_doEvent = null;

        private void Start()
        {
            if(delayTime > 0.0f)
            {
                // Invoke looks the method up by its string name, so that name must match the
                // method below.
                this.Invoke("destroy", delayTime);
            }

            if (notifyTime > 0.0f)
            {
                this.Invoke("notifyEvent", notifyTime);
            }
        }

        public void registEvent(DoEvent evt)
        {
            // Delegates combine, so each registration adds one more callback; registering the same
            // one twice calls it twice.
            this.m_doEvent += evt;
        }

        private void notifyEvent()
        {
            if (m_doEvent != null)
            {
                m_doEvent();
            }
        }

        private void destroy()
        {
            if (destroyParticle != null)
            {
                Destroy(destroyParticle);
            }
            else
            {
                Destroy(this.gameObject);
            }
        }
    }
}
