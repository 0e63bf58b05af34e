using System.Collections;

// Stand-in for Unity's MonoBehaviour and Coroutine. There is no frame loop: StartCoroutine runs the
// coroutine to its end at once, stepping into each IEnumerator it yields; a yielded Coroutine has
// already ended, and any other yielded value (a wait) passes at once.
namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Run(routine);
            return new Coroutine();
        }

        private static void Run(IEnumerator routine)
        {
            while (routine.MoveNext())
            {
                var inner = routine.Current as IEnumerator;
                if (inner != null)
                    Run(inner);
            }
        }
    }

    public sealed class Coroutine
    {
    }
}
