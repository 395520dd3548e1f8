// Stand-in for the part that the Unity player itself plays, written for this project: it puts
// prefabs at their Resources paths, runs the frames and clears the scene between scenes.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Host
    {
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static int frame;

        /// <summary>
        /// A new prefab, out of the scene, that Resources.Load gives at that path; its name is the
        /// path's last part.
        /// </summary>
        public static GameObject Prefab(string path)
        {
            var prefab = new GameObject(path.Substring(path.LastIndexOf('/') + 1)) { isAsset = true };
            Resources.assets[path] = prefab;
            return prefab;
        }

        /// <summary>
        /// One frame: Start on the components not yet started, then Update on each active, enabled
        /// MonoBehaviour, then the coroutines that are due.
        /// </summary>
        public static void Step(float deltaTime)
        {
            frame++;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            List<MonoBehaviour> behaviours = GameObject.all.Where(g => g.inScene).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour b in behaviours.Where(b => !b.started)) {
                if (b.alive && b.enabled && b.gameObject.activeInHierarchy) {
                    b.started = true;
                    b.Call("Start");
                }
            }
            foreach (MonoBehaviour b in behaviours) {
                if (b.started && b.alive && b.enabled && b.gameObject.activeInHierarchy) {
                    b.Call("Update");
                }
            }
            foreach (Coroutine c in coroutines.ToList()) {
                if (!c.owner.alive || !c.owner.gameObject.activeInHierarchy) {
                    coroutines.Remove(c);
                } else if (frame >= c.resumeFrame && Time.time >= c.resumeAt) {
                    Advance(c);
                }
            }
        }

        /// <summary>
        /// Runs the routine to its next yield: null resumes next frame, WaitForSeconds after that
        /// much game time.
        /// </summary>
        internal static void Advance(Coroutine c)
        {
            coroutines.Remove(c);
            if (c.routine.MoveNext()) {
                c.resumeFrame = frame + 1;
                c.resumeAt = Time.time + (c.routine.Current is WaitForSeconds w ? w.seconds : 0);
                coroutines.Add(c);
            }
        }

        /// <summary>
        /// Destroys every object of the scene before the next one is built; prefabs and saved
        /// settings stay, and the random numbers start again from their seed.
        /// </summary>
        public static void Clear()
        {
            foreach (GameObject g in GameObject.all.Where(g => g.inScene && g.transform.parent == null).ToList()) {
                Object.Destroy(g);
            }
            coroutines.Clear();
            Random.generator = new System.Random(1);
        }
    }
}
