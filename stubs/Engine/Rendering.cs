// Stand-in for the game engine's camera, sprites, animation, particles and UI assets. Nothing is
// drawn: a sprite counts as visible when its position is inside the main camera's view, and the
// animator only keeps what was set on it so that it can be read back.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c);

        float HalfWidth => orthographicSize * Screen.width / Screen.height;

        /// <summary>
        /// This always maps as an unrotated orthographic camera, taking its aspect from the fixed
        /// Screen size; Unity uses the camera's own projection, rotation and aspect.
        /// </summary>
        public Vector3 WorldToViewportPoint(Vector3 position) =>
            new Vector3((position.x - transform.position.x) / (2f * HalfWidth) + 0.5f,
                        (position.y - transform.position.y) / (2f * orthographicSize) + 0.5f,
                        position.z - transform.position.z);

        public Vector3 ScreenToWorldPoint(Vector3 position) =>
            new Vector3(transform.position.x + (position.x / Screen.width - 0.5f) * 2f * HalfWidth,
                        transform.position.y + (position.y / Screen.height - 0.5f) * 2f * orthographicSize,
                        transform.position.z + position.z);
    }

    public class SpriteRenderer : Behaviour
    {
        internal bool wasVisible;
        public Color color = Color.white;

        public bool isVisible
        {
            get
            {
                var cam = Camera.main;
                if (!cam || !isActiveAndEnabled) return false;
                var p = cam.WorldToViewportPoint(transform.position);
                return p.x >= 0f && p.x <= 1f && p.y >= 0f && p.y <= 1f;
            }
        }

        internal override void Cloned() { base.Cloned(); wasVisible = false; }
    }

    public class RuntimeAnimatorController : Object { }
    public class AnimationClip : Object { }
    public class Font : Object { }
    public class Canvas : Behaviour { }

    public class Animator : Behaviour
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        public RuntimeAnimatorController runtimeAnimatorController;

        /// <summary>
        /// A trigger stays set here until it is overwritten; Unity clears it when a transition
        /// consumes it.
        /// </summary>
        public void SetTrigger(string name) => parameters[name] = true;
        public void SetBool(string name, bool value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.TryGetValue(name, out var v) && v is bool b && b;
        public void SetFloat(string name, float value) => parameters[name] = value;

        internal override void Cloned() { base.Cloned(); parameters = new Dictionary<string, object>(parameters); }
    }

    public class ParticleSystem : Component
    {
        float startTime;
        bool emitting = true;
        public bool playOnAwake = true;
        public float duration = 5f;

        public float time => Mathf.Repeat(Time.time - startTime, duration);
        public EmissionModule emission => new EmissionModule(this);

        internal override void Activated() => startTime = Time.time;

        public struct EmissionModule
        {
            readonly ParticleSystem system;
            internal EmissionModule(ParticleSystem system) { this.system = system; }
            public bool enabled { get => system.emitting; set => system.emitting = value; }
        }
    }
}
