// Plain stand-in of the Unity engine's built-in components (UnityEngine): the animator plays nothing
// (a renderer), the audio source prints what it plays (a device), the rigidbody moves in the frame loop.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public readonly List<string> triggers = new List<string>(); // host side: each trigger set so far, once
        public readonly Dictionary<string, float> floats = new Dictionary<string, float>(); // host side

        public void SetTrigger(string name)
        {
            if (!triggers.Contains(name))
            {
                triggers.Add(name);
            }
        }

        public void SetFloat(string name, float value) => floats[name] = value;
    }

    // Mass 1, no gravity or drag: the frame loop adds the forces to the velocity and moves the body.
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        private Vector2 force;

        public void AddForce(Vector2 force) => this.force += force;

        internal void Step()
        {
            velocity += force * Time.deltaTime;
            force = Vector2.zero;
            transform.position += (Vector3)(velocity * Time.deltaTime);
        }
    }

    public class AudioClip : Object
    {
        // host side: a blank placeholder clip that has only its name
        public AudioClip(string name) => this.name = name;
    }

    public class AudioSource : Behaviour
    {
        public float pitch = 1;

        public void PlayOneShot(AudioClip clip) =>
            Console.WriteLine("sound " + clip.name + " pitch " + pitch.ToString("0.##"));
    }
}
