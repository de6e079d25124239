/*
 * Treats every ParticleSystem and Animation under its GameObject, inactive children included, as
 * one effect. Awake collects them; setScale multiplies sizes and speeds; reset stops and clears
 * them; play starts them all. The arrays are filled only in Awake, so components added later are
 * not covered.
 */
using UnityEngine;
namespace Utilities
{
    public class ParticlePlayer : MonoBehaviour
    {
        public ParticleSystem[] m_pParticles = null;
        public Animation[] m_pAnimation = null;

        void Awake()
        {
            m_pParticles = this.gameObject.GetComponentsInChildren<ParticleSystem>(true);
            m_pAnimation = this.gameObject.GetComponentsInChildren<Animation>(true);
        }

        public void setScale(float fScale)
        {
            for (int i = 0; i < m_pParticles.Length; i++)
            {
                // Multiplies the current values, so two calls with 2 give four times the original
                // size, and a call with 0.5 afterwards brings it back to double.
                m_pParticles[i].startSize *= fScale;
                m_pParticles[i].startSpeed *= fScale;

                // A legacy ParticleEmitter on the same object is scaled too; objects without one
                // (the modern particle system alone) are skipped.
                if (m_pParticles[i].GetComponent<ParticleEmitter>() == null)
                    continue;
                m_pParticles[i].GetComponent<ParticleEmitter>().minSize *= fScale;
                m_pParticles[i].GetComponent<ParticleEmitter>().maxSize *= fScale;
                m_pParticles[i].GetComponent<ParticleEmitter>().minEnergy *= fScale;
                m_pParticles[i].GetComponent<ParticleEmitter>().maxEnergy *= fScale;
            }
        }

        public void reset()
        {
            for (int i = 0; i < m_pParticles.Length; i++)
            {
                m_pParticles[i].Stop();
                // Stop, then Clear, removes particles already alive, so a later play starts from
                // an empty system.
                m_pParticles[i].Clear();
                if (m_pParticles[i].GetComponent<ParticleEmitter>() != null)
                    m_pParticles[i].GetComponent<ParticleEmitter>().ClearParticles();
            }
            for (int i = 0; i < m_pAnimation.Length; i++)
            {
                m_pAnimation[i].Stop();
            }
        }

        public void play()
        {
            for (int i = 0; i < m_pParticles.Length; i++)
            {
                m_pParticles[i].Play();
            }
            for (int i = 0; i < m_pAnimation.Length; i++)
            {
                // Plays each Animation's default clip.
                m_pAnimation[i].Play();
            }
        }
    }
}
