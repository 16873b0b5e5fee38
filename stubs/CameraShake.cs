// Replacement for the EZCameraShake asset: a shaker on the camera that moves it by an offset which
// grows over the fade-in time and dies away over the fade-out time, then leaves it where it rested.
using System.Collections.Generic;
using UnityEngine;

namespace EZCameraShake
{
    public class CameraShaker : MonoBehaviour
    {
        public static CameraShaker Instance;

        /// <summary>How far one unit of magnitude moves the camera.</summary>
        public float PositionInfluence = 0.15f;

        readonly List<float[]> shakes = new List<float[]>();
        Vector3 rest;

        void Awake()
        {
            Instance = this;
            rest = transform.localPosition;
        }

        public void ShakeOnce(float magnitude, float roughness, float fadeInTime, float fadeOutTime) =>
            shakes.Add(new[] { magnitude, roughness, fadeInTime, fadeOutTime, 0 });

        void Update()
        {
            Vector3 offset = Vector3.zero;
            foreach (float[] s in shakes)
            {
                float t = s[4] += Time.deltaTime;
                float fade = t < s[2] ? t / s[2] : s[3] > 0 ? 1 - (t - s[2]) / s[3] : 0;
                float amount = s[0] * Mathf.Clamp01(fade) * PositionInfluence;
                offset += new Vector3(Mathf.Sin(t * s[1] * 7), Mathf.Sin(t * s[1] * 11 + 1), Mathf.Sin(t * s[1] * 13 + 2)) * amount;
            }
            shakes.RemoveAll(s => s[4] >= s[2] + s[3]);
            transform.localPosition = rest + offset;
        }
    }
}
