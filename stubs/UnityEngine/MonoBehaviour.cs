// Stand-in for UnityEngine.MonoBehaviour: the messages Awake, OnEnable, Start, Update, OnDisable and
// OnDestroy are called by name, and coroutines run on the frame loop.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        bool awoken;
        bool onEnableSent;
        internal bool startSent;

        internal void Activate()
        {
            if (!awoken)
            {
                awoken = true;
                Messages.Call(this, "Awake");
            }
            if (enabled && !onEnableSent && gameObject.activeInHierarchy && !destroyed)
            {
                onEnableSent = true;
                Messages.Call(this, "OnEnable");
            }
        }

        internal void Deactivate()
        {
            if (!onEnableSent) return;
            onEnableSent = false;
            // Coroutines stop with the object's deactivation, not with the component's.
            if (!gameObject.activeInHierarchy) Player.StopCoroutines(this);
            Messages.Call(this, "OnDisable");
        }

        internal void Kill()
        {
            Player.StopCoroutines(this);
            if (awoken) Messages.Call(this, "OnDestroy");
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be startSent because the game object '" + name + "' is inactive!");
                return null;
            }
            var co = new Coroutine(this, routine);
            if (co.Step()) Player.coroutines.Add(co);
            return co;
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null) routine.done = true;
        }

        public void StopAllCoroutines()
        {
            Player.StopCoroutines(this);
        }
    }
}
