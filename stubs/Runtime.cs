// Plain stand-in of the Unity engine's runtime services (UnityEngine): coroutines, time, input, log,
// random numbers and gizmos, with only the members that the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    // Runs like Unity's: the first step inside StartCoroutine, then one step a frame after the
    // updates; a yielded IEnumerator runs to its end first; it stops with its object.
    public sealed class Coroutine
    {
        private readonly GameObject owner;
        private readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        private double resume;

        internal Coroutine(GameObject owner, IEnumerator routine)
        {
            this.owner = owner;
            stack.Push(routine);
            if (Step())
            {
                Host.coroutines.Add(this);
            }
        }

        internal bool Step()
        {
            if (owner == null || !owner.activeInHierarchy)
            {
                return false;
            }
            if (Host.time < resume - 1e-6)
            {
                return true;
            }
            while (stack.Count > 0)
            {
                var top = stack.Peek();
                if (!top.MoveNext())
                {
                    stack.Pop();
                }
                else if (top.Current is IEnumerator nested)
                {
                    stack.Push(nested);
                }
                else
                {
                    // null waits for the next frame.
                    resume = Host.time + (top.Current is WaitForSeconds wait ? wait.seconds : Time.deltaTime / 2);
                    return true;
                }
            }
            return false;
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Time
    {
        public static float deltaTime => 0.02f;
    }

    public static class Input
    {
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>(); // host side: the axes held

        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var value) ? value : 0;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        public static float Range(float minInclusive, float maxInclusive) =>
            minInclusive + (float)random.NextDouble() * (maxInclusive - minInclusive);
    }

    // Draws nothing: a renderer.
    public static class Gizmos
    {
        public static Color color;

        public static void DrawSphere(Vector3 center, float radius)
        {
        }
    }
}
