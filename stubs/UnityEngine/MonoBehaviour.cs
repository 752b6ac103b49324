// Stand-in for Unity's Behaviour and MonoBehaviour: enabled, Invoke and coroutines, run by the Engine loop.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Behaviour : Component
    {
        internal bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (this is MonoBehaviour mb && mb.awoken && gameObject.activeInHierarchy)
                    Engine.Send(mb, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    /// <summary>
    /// Unity's WaitForSeconds derives from YieldInstruction; this class derives from nothing, and
    /// Step recognises it only by its type.
    /// </summary>
    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class HideInInspector : System.Attribute { }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal readonly List<Routine> routines = new List<Routine>();
        internal readonly List<Call> calls = new List<Call>();

        internal class Routine { public IEnumerator body; public string name; public int frame; public double time; public bool done; }
        internal class Call { public string method; public double due; public float rate; }

        public void Invoke(string methodName, float time)
        {
            calls.Add(new Call { method = methodName, due = Engine.now + time, rate = -1f });
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            calls.Add(new Call { method = methodName, due = Engine.now + time, rate = repeatRate });
        }

        public void CancelInvoke() { calls.Clear(); }

        /// <summary>
        /// Both StartCoroutine overloads return nothing here, unlike Unity, which returns a
        /// Coroutine that can be passed to StopCoroutine.
        /// </summary>
        public void StartCoroutine(string methodName)
        {
            var body = Engine.Method(GetType(), methodName)?.Invoke(this, null) as IEnumerator;
            if (body != null) Run(new Routine { body = body, name = methodName });
            else Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
        }

        public void StartCoroutine(IEnumerator routine) { Run(new Routine { body = routine }); }

        public void StopCoroutine(string methodName)
        {
            foreach (var r in routines.Where(r => r.name == methodName)) r.done = true;
            routines.RemoveAll(r => r.done);
        }

        public void StopAllCoroutines()
        {
            foreach (var r in routines) r.done = true;
            routines.Clear();
        }

        void Run(Routine r)
        {
            routines.Add(r);
            Step(r);
        }

        /// <summary>Runs the routine up to its next yield and says when it resumes.</summary>
        internal void Step(Routine r)
        {
            try
            {
                if (!r.body.MoveNext()) r.done = true;
            }
            catch (System.Exception e)
            {
                r.done = true;
                Engine.LogException(this, "coroutine", e);
            }
            if (r.done) { routines.Remove(r); return; }
            r.frame = Engine.frameCount + 1;
            r.time = r.body.Current is WaitForSeconds w && w.seconds > 0 ? Engine.now + w.seconds : 0;
        }
    }
}
