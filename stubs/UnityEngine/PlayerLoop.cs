// Stand-in for the Unity engine's player loop, for the host: frames that run Start, Update,
// coroutines and LateUpdate of every active behaviour, and unloading the scene. Not Unity.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class PlayerLoop
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public float wait;
        }

        static readonly List<Routine> routines = new List<Routine>();

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (GameObject go in GameObject.scene.ToArray())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (c is MonoBehaviour b && b.awoken)
                            behaviours.Add(b);
            foreach (MonoBehaviour b in behaviours)
                if (Live(b) && !b.started)
                {
                    b.started = true;
                    b.SendMessage("Start");
                }
            foreach (MonoBehaviour b in behaviours)
                if (Live(b))
                    b.SendMessage("Update");
            foreach (Routine r in routines.ToArray())
            {
                // As in Unity, a coroutine ends with its object's deactivation or destruction.
                if (!Live(r.owner))
                    routines.Remove(r);
                else if ((r.wait -= deltaTime) <= 0f)
                    Step(r);
            }
            foreach (MonoBehaviour b in behaviours)
                if (Live(b))
                    b.SendMessage("LateUpdate");
        }

        /// <summary>Plays frames of 1/30 s for the given time.</summary>
        public static void Run(float seconds)
        {
            for (int i = (int)System.Math.Round(seconds * 30f); i > 0; i--)
                Frame(1f / 30f);
        }

        /// <summary>Destroys every object of the scene, as loading a new scene does.</summary>
        public static void Unload()
        {
            foreach (GameObject go in GameObject.scene.ToArray())
                if (go && go.transform.parent == null)
                    Object.Destroy(go);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            Routine r = new Routine { owner = owner, steps = steps };
            routines.Add(r);
            Step(r);
        }

        static void Step(Routine r)
        {
            if (r.steps.MoveNext())
                r.wait = r.steps.Current is WaitForSeconds w ? w.seconds : 0f;
            else
                routines.Remove(r);
        }

        static bool Live(MonoBehaviour b) => b && b.gameObject.activeInHierarchy;
    }
}
