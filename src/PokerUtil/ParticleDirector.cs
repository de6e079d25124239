/*
 * Plays a timed sequence of child effects: each entry in parts starts after its beginTimes delay
 * and stops emitting after its lifeTimes span, both measured in real time from Start. Start hides
 * every part and records the start time, then Update walks a per-part state of 0 (waiting), 1
 * (emitting) and 2 (done). Once destroyTime passes, ParticleFinish is raised and the whole object
 * is destroyed, whether or not every part has played.
 */
using System;
using UnityEngine;

namespace PokerUtil
{
    public  class ParticleDirector : MonoBehaviour {
        // Delegates

        public delegate void EventHandler(GameObject sender);

        // Fields
        public float[] beginTimes;
        /// <summary>
        /// Seconds after Start at which the whole effect ends, independent of the per-part times.
        /// </summary>
        public float destroyTime;
        public float[] lifeTimes;
        public GameObject[] parts;
        private Light pointLight;
        private float intensityMax;
        private float oneThirdTime;
        private int[] states;
        private float startTime;

        // Events
        public event EventHandler ParticleFinish;

        // Methods
        public void OnParticleFinish()
        {
            if (ParticleFinish != null)
            {
                ParticleFinish(base.gameObject);
            }
        }

        void Start()
        {
            oneThirdTime = destroyTime / 3f;
            pointLight = base.gameObject.GetComponent<Light>();
            if (null != pointLight)
            {
                intensityMax = pointLight.intensity;
            }
            // The three arrays must be non-null and of equal length; a mismatch is logged and only the
            // parts that have both times are played.
            if ((parts == null) || (beginTimes == null) || (lifeTimes == null) || (parts.Length != beginTimes.Length) || (beginTimes.Length != lifeTimes.Length))
            {
                Debug.LogError("ParticleDirector setup particle error.\n");
            }
            // Only the common length of the three arrays is played; a null array leaves no parts,
            // so Update only waits for destroyTime.
            states = new int[(parts == null || beginTimes == null || lifeTimes == null) ? 0 : Math.Min(parts.Length, Math.Min(beginTimes.Length, lifeTimes.Length))];
            for (int i = 0; i < states.Length; i++)
            {
                // A null slot is skipped here but still advances through its states in Update.
                if (parts[i] == null)
                    continue;
                parts[i].active = false;
                ParticleEmitter emitter = parts[i].GetComponent<ParticleEmitter>();
                if (null != emitter)
                {
                    emitter.emit = false;
                }
                states[i] = 0;
            }
            startTime = Time.realtimeSinceStartup;
        }

        void Update()
        {
            for (int i = 0; i < states.Length; i++)
            {
                // The else-if moves a part at most one state per frame, so even a zero lifeTime
                // stops it only on the next frame.
                if ((states[i] == 0) && (Time.realtimeSinceStartup > (startTime + beginTimes[i])))
                {
                    if (parts[i] != null)
                    {
                        parts[i].active = true;
                        ParticleEmitter emitter = parts[i].GetComponent<ParticleEmitter>();
                        if (null != emitter)
                        {
                            emitter.emit = true;
                        }
                    }
                    states[i] = 1;
                }
                else if ((states[i] == 1) && (Time.realtimeSinceStartup > ((startTime + beginTimes[i]) + lifeTimes[i])))
                {
                    // Only emission stops; the part's GameObject stays active.
                    if (parts[i] != null)
                    {
                        ParticleEmitter emitter = parts[i].GetComponent<ParticleEmitter>();
                        if (null != emitter)
                        {
                            emitter.emit = false;
                        }
                    }
                    states[i] = 2;
                }
            }
            if (Time.realtimeSinceStartup > (startTime + destroyTime))
            {
                OnParticleFinish();
                Destroy(gameObject);
            }
        }
    }
}
