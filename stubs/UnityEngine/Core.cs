// Stand-in for the Unity engine's core (UnityEngine): objects, components, life cycle, coroutines,
// transforms, time, logging and the frame loop the host drives.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>Marks a non-public field as serialized (copied by Instantiate, filled when null).
    /// Allowed anywhere, as the game also puts it on properties (where it does nothing).</summary>
    public sealed class SerializeField : Attribute
    {
    }

    /// <summary>The player loop the host drives: one fixed step a frame, no real time.</summary>
    public static class EngineLoop
    {
        /// <summary>Seconds of game time one frame advances.</summary>
        public static float FixedStep = 0.02f;
        /// <summary>Raised each frame after coroutines and before LateUpdate (DOTween runs here).</summary>
        public static event Action TweenUpdate;

        private static readonly ConcurrentQueue<Action> posted = new ConcurrentQueue<Action>();
        private static bool stepping;

        /// <summary>Runs the action on the main thread at the start of the next frame (thread-safe).</summary>
        public static void Post(Action action)
        {
            if (action != null)
            {
                posted.Enqueue(action);
            }
        }

        /// <summary>One frame: posted actions, Start, Update, coroutines, tweens, LateUpdate, end of frame.</summary>
        public static void Step()
        {
            if (stepping)
            {
                throw new InvalidOperationException("EngineLoop.Step called from inside a frame.");
            }
            stepping = true;
            try
            {
                // Game time moves forward by exactly EngineLoop.FixedStep every frame, however
                // much real time has passed; Unity measures each frame's real duration instead.
                Time.Advance();
                RunPosted();
                World.StartPhase();
                // FixedUpdate runs exactly once per frame, just before Update. Unity runs it zero
                // or more times per frame, depending on how much time has built up against its
                // fixed timestep.
                World.MessagePhase("FixedUpdate");
                Physics.MoveBodies();
                World.MessagePhase("Update");
                World.CoroutinePhase(false);
                World.InvokePhase();
                try
                {
                    RaiseTweens();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
                World.MessagePhase("LateUpdate");
                World.CoroutinePhase(true);
                World.ProcessDestroys();
                SceneManager.ProcessPendingLoad();
                // What the new scene's Awake destroyed goes before its Start, as in Unity.
                World.ProcessDestroys();
                World.Compact();
                Input.EndFrame();
            }
            finally
            {
                stepping = false;
            }
        }

        /// <summary>
        /// Builds an asset (a prefab): everything created inside build is marked as an asset, gets no
        /// messages, survives scene loads and is not found by the Find functions.
        /// </summary>
        public static GameObject BuildPrefab(Func<GameObject> build)
        {
            World.assetDepth++;
            try
            {
                return build();
            }
            finally
            {
                World.assetDepth--;
            }
        }

        /// <summary>Every live (non-asset) GameObject, active or not, in creation order, for the host.</summary>
        public static GameObject[] LiveObjects()
        {
            return World.LiveObjects().ToArray();
        }

        internal static void RaiseTweens()
        {
            TweenUpdate?.Invoke();
        }

        private static void RunPosted()
        {
            // Only what was queued before this frame; actions posted now run next frame.
            int count = posted.Count;
            for (int i = 0; i < count && posted.TryDequeue(out Action action); i++)
            {
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }
    }

    public class Object
    {
        private static int nextId;

        [NonSerialized] internal string objectName = "";
        [NonSerialized] internal readonly int instanceId;
        [NonSerialized] internal bool destroyed;
        [NonSerialized] internal bool isAsset;

        public Object()
        {
            instanceId = ++nextId;
            isAsset = World.assetDepth > 0;
        }

        public string name
        {
            get { return GetObjectName(); }
            set { SetObjectName(value); }
        }

        internal virtual string GetObjectName()
        {
            return objectName;
        }

        internal virtual void SetObjectName(string value)
        {
            objectName = value;
        }

        // Unity null: a destroyed object equals null and is false.
        public static implicit operator bool(Object o)
        {
            return (object)o != null && !o.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            if ((object)a == null && (object)b == null)
            {
                return true;
            }
            if ((object)b == null)
            {
                return a.destroyed;
            }
            if ((object)a == null)
            {
                return b.destroyed;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object o)
        {
            if (o == null)
            {
                return destroyed;
            }
            Object other = o as Object;
            return (object)other != null && this == other;
        }

        public override int GetHashCode()
        {
            return instanceId;
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Cloner.Clone(original, null, CloneMode.Original, Vector3.zero, Quaternion.identity);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return (T)Cloner.Clone(original, parent, CloneMode.Local, Vector3.zero, Quaternion.identity);
        }

        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            CloneMode mode = worldPositionStays ? CloneMode.Original : CloneMode.Local;
            return (T)Cloner.Clone(original, parent, mode, Vector3.zero, Quaternion.identity);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            return (T)Cloner.Clone(original, parent, CloneMode.Placed, position, rotation);
        }

        /// <summary>Destroys at the end of the frame, or after t seconds of game time.</summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            if (!obj)
            {
                return;
            }
            World.ScheduleDestroy(obj, t);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject;
            if ((object)go == null && target is Component c)
            {
                go = c.gameObject;
            }
            if (go)
            {
                // This marks the root of whatever hierarchy the object belongs to, so a child
                // object keeps its whole tree. Unity applies DontDestroyOnLoad only to root
                // objects (or components on them) and warns for any other.
                go.transform.root.gameObject.dontDestroyOnLoad = true;
            }
        }

        /// <summary>The first live, active object of the type (components or GameObjects; no assets).</summary>
        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (T found in World.FindLive<T>())
            {
                return found;
            }
            return null;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return World.FindLive<T>().ToArray();
        }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject owner;

        internal override string GetObjectName()
        {
            return (object)owner != null ? owner.name : objectName;
        }

        internal override void SetObjectName(string value)
        {
            if ((object)owner != null)
            {
                owner.name = value;
            }
            else
            {
                objectName = value;
            }
        }

        public GameObject gameObject
        {
            get { return owner; }
        }

        public Transform transform
        {
            get { return (object)owner != null ? owner.transform : null; }
        }

        public bool CompareTag(string tag)
        {
            return owner.CompareTag(tag);
        }

        public T GetComponent<T>()
        {
            return owner.GetComponent<T>();
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            return owner.GetComponentInChildren<T>(includeInactive);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return owner.GetComponentsInChildren<T>(includeInactive);
        }

        public T GetComponentInParent<T>()
        {
            return owner.GetComponentInParent<T>();
        }
    }

    public class Behaviour : Component
    {
        // Serialized: a clone keeps its original's enabled state.
        internal bool enabledValue = true;
        // Life-cycle state of this instance.
        [NonSerialized] internal bool pendingInit;
        [NonSerialized] internal bool awoken;
        [NonSerialized] internal bool onEnableSent;
        [NonSerialized] internal bool started;

        public bool enabled
        {
            get
            {
                return enabledValue;
            }
            set
            {
                if (enabledValue == value)
                {
                    return;
                }
                enabledValue = value;
                if (!destroyed && (object)owner != null)
                {
                    World.UpdateState(this);
                }
            }
        }

        public bool isActiveAndEnabled
        {
            get { return enabledValue && !destroyed && (object)owner != null && owner.activeInHierarchy; }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal List<Coroutine> coroutines = new List<Coroutine>();
        [NonSerialized] internal List<InvokeEntry> invokes = new List<InvokeEntry>();

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return StartRoutine(routine, null);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            var method = Messages.FindMethod(GetType(), methodName, 0);
            if (method == null || !typeof(IEnumerator).IsAssignableFrom(method.ReturnType))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            IEnumerator routine;
            try
            {
                routine = (IEnumerator)Messages.Call(this, method);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                return null;
            }
            return StartRoutine(routine, methodName);
        }

        private Coroutine StartRoutine(IEnumerator routine, string methodName)
        {
            if (routine == null)
            {
                Debug.LogError("StartCoroutine: routine is null");
                return null;
            }
            if (destroyed || isAsset || (object)owner == null || !owner.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            var co = new Coroutine(this, routine, methodName);
            coroutines.Add(co);
            co.Advance();
            if (co.done)
            {
                coroutines.Remove(co);
            }
            return co;
        }

        public void StopCoroutine(IEnumerator routine)
        {
            foreach (var co in coroutines.ToArray())
            {
                if (ReferenceEquals(co.routine, routine))
                {
                    co.Stop();
                }
            }
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null && ReferenceEquals(routine.owner, this))
            {
                routine.Stop();
            }
        }

        public void StopCoroutine(string methodName)
        {
            foreach (var co in coroutines.ToArray())
            {
                if (co.methodName != null && co.methodName == methodName)
                {
                    co.Stop();
                }
            }
        }

        public void StopAllCoroutines()
        {
            foreach (var co in coroutines.ToArray())
            {
                co.Stop();
            }
        }

        public void Invoke(string methodName, float time)
        {
            AddInvoke(methodName, time, -1f);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            AddInvoke(methodName, time, repeatRate);
        }

        private void AddInvoke(string methodName, float time, float repeatRate)
        {
            var method = Messages.FindMethod(GetType(), methodName, 0);
            if (method == null)
            {
                Debug.LogError("Trying to Invoke method: " + GetType().Name + "." + methodName + " couldn't be called.");
                return;
            }
            invokes.Add(new InvokeEntry
            {
                methodName = methodName,
                method = method,
                due = Time.clock + time,
                repeatRate = repeatRate
            });
        }

        public void CancelInvoke(string methodName)
        {
            foreach (var entry in invokes)
            {
                if (entry.methodName == methodName)
                {
                    entry.cancelled = true;
                }
            }
            invokes.RemoveAll(e => e.cancelled);
        }

        internal void StopRoutinesInternal()
        {
            foreach (var co in coroutines.ToArray())
            {
                co.Stop();
            }
            coroutines.Clear();
        }
    }

    internal sealed class InvokeEntry
    {
        internal string methodName;
        internal System.Reflection.MethodInfo method;
        internal double due;
        internal float repeatRate;
        internal bool cancelled;
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            return (T)CreateInstance(typeof(T));
        }

        public static ScriptableObject CreateInstance(Type type)
        {
            var so = (ScriptableObject)Activator.CreateInstance(type, true);
            so.isAsset = true;
            Serializer.Fill(so);
            so.name = "";
            World.SendAssetAwake(so);
            return so;
        }
    }

    public class YieldInstruction
    {
        /// <summary>Polled by the coroutine loop each frame; the coroutine resumes once it is false.</summary>
        public virtual bool keepWaiting
        {
            // Unity's YieldInstruction has no keepWaiting; that property belongs to
            // CustomYieldInstruction. Here the base class returns false, so yielding a bare
            // instruction just resumes the coroutine on the next frame.
            get { return false; }
        }
    }

    /// <summary>A running coroutine; yielding it waits until it has finished.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        private enum Wait
        {
            Frame,
            Seconds,
            EndOfFrame,
            Instruction
        }

        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        internal readonly string methodName;
        internal bool done;
        private readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        private Wait wait;
        private int resumeFrame;
        private double resumeTime;
        private YieldInstruction instruction;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            this.owner = owner;
            this.routine = routine;
            this.methodName = methodName;
            stack.Push(routine);
        }

        public override bool keepWaiting
        {
            get { return !done; }
        }

        internal void Stop()
        {
            done = true;
            owner.coroutines.Remove(this);
        }

        /// <summary>Resumes if what it waits for is over (endOfFrame: the WaitForEndOfFrame pass).</summary>
        internal void Tick(bool endOfFrame)
        {
            if (done)
            {
                return;
            }
            switch (wait)
            {
                case Wait.EndOfFrame:
                    if (!endOfFrame)
                    {
                        return;
                    }
                    break;
                case Wait.Frame:
                    if (endOfFrame || Time.frameCount < resumeFrame)
                    {
                        return;
                    }
                    break;
                case Wait.Seconds:
                    if (endOfFrame || Time.frameCount < resumeFrame || Time.clock + 1e-5 < resumeTime)
                    {
                        return;
                    }
                    break;
                case Wait.Instruction:
                    if (endOfFrame || Time.frameCount < resumeFrame || instruction.keepWaiting)
                    {
                        return;
                    }
                    break;
            }
            Advance();
        }

        /// <summary>Runs the routine to its next wait.</summary>
        internal void Advance()
        {
            while (!done)
            {
                if (stack.Count == 0)
                {
                    done = true;
                    return;
                }
                IEnumerator top = stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    done = true;
                    return;
                }
                if (done)
                {
                    // Stopped from inside its own step.
                    return;
                }
                if (!moved)
                {
                    stack.Pop();
                    continue;
                }
                object current = top.Current;
                resumeFrame = Time.frameCount + 1;
                instruction = null;
                if (current == null)
                {
                    wait = Wait.Frame;
                    return;
                }
                if (current is WaitForSeconds seconds)
                {
                    wait = Wait.Seconds;
                    resumeTime = Time.clock + seconds.seconds;
                    return;
                }
                if (current is WaitForEndOfFrame)
                {
                    wait = Wait.EndOfFrame;
                    return;
                }
                if (current is YieldInstruction yi)
                {
                    wait = Wait.Instruction;
                    instruction = yi;
                    return;
                }
                if (current is IEnumerator nested)
                {
                    // A nested routine runs to completion before this one goes on.
                    stack.Push(nested);
                    continue;
                }
                wait = Wait.Frame;
                return;
            }
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> components = new List<Component>();
        [NonSerialized] internal bool activeSelfValue = true;
        [NonSerialized] internal bool dontDestroyOnLoad;

        public GameObject(string name)
            : this(name, Type.EmptyTypes)
        {
        }

        public GameObject(string name, params Type[] components)
        {
            components = components ?? Type.EmptyTypes;
            bool rect = components.Any(t => t != null && typeof(RectTransform).IsAssignableFrom(t));
            Init(name, rect);
            foreach (Type type in components)
            {
                if (type != null && !typeof(Transform).IsAssignableFrom(type))
                {
                    AddComponent(type);
                }
            }
        }

        // Used by Instantiate: the bare object with the original's kind of transform.
        internal GameObject(string name, bool rect, bool active)
        {
            activeSelfValue = active;
            Init(name, rect);
        }

        private void Init(string name, bool rect)
        {
            this.name = name;
            Transform t = rect ? new RectTransform() : new Transform();
            t.owner = this;
            t.isAsset = isAsset;
            components.Add(t);
            World.RegisterObject(this);
        }

        public Transform transform
        {
            get { return (Transform)components[0]; }
        }

        public bool activeSelf
        {
            get { return activeSelfValue; }
        }

        public bool activeInHierarchy
        {
            get
            {
                if (destroyed)
                {
                    return false;
                }
                for (Transform t = transform; (object)t != null; t = t.parentTransform)
                {
                    if (!t.owner.activeSelfValue)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Any string is accepted as a tag and CompareTag is a plain string comparison. Unity
        /// throws when a tag that is not defined in the project's tag list is assigned.
        /// </summary>
        public string tag { get; set; } = "Untagged";

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        public void SetActive(bool value)
        {
            if (activeSelfValue == value)
            {
                return;
            }
            bool before = activeInHierarchy;
            activeSelfValue = value;
            if (before != activeInHierarchy)
            {
                World.RefreshHierarchy(this);
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract)
            {
                Debug.LogError("AddComponent: " + type + " is not a component type that can be added.");
                return null;
            }
            if (typeof(Transform).IsAssignableFrom(type))
            {
                if (type == typeof(RectTransform) && !(transform is RectTransform))
                {
                    SwapToRectTransform();
                }
                return transform;
            }
            // [RequireComponent] types come first, as in Unity.
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(req.m_Type0) == null)
                {
                    AddComponent(req.m_Type0);
                }
            }
            var c = (Component)Activator.CreateInstance(type, true);
            AttachComponent(c);
            Serializer.Fill(c);
            World.ComponentAdded(c);
            return c;
        }

        internal void AttachComponent(Component c)
        {
            c.owner = this;
            c.isAsset = isAsset;
            components.Add(c);
        }

        private void SwapToRectTransform()
        {
            Transform old = transform;
            var rt = new RectTransform();
            rt.owner = this;
            rt.isAsset = isAsset;
            rt.localPositionValue = old.localPositionValue;
            rt.localRotationValue = old.localRotationValue;
            rt.localScaleValue = old.localScaleValue;
            rt.parentTransform = old.parentTransform;
            if ((object)old.parentTransform != null)
            {
                int index = old.parentTransform.children.IndexOf(old);
                old.parentTransform.children[index] = rt;
            }
            rt.children.AddRange(old.children);
            foreach (Transform child in rt.children)
            {
                child.parentTransform = rt;
            }
            old.children.Clear();
            old.parentTransform = null;
            old.destroyed = true;
            components[0] = rt;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
            {
                if (type.IsInstanceOfType(c))
                {
                    return c;
                }
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            foreach (T found in ComponentsInChildren<T>(includeInactive))
            {
                return found;
            }
            return default(T);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return ComponentsInChildren<T>(includeInactive).ToArray();
        }

        private IEnumerable<T> ComponentsInChildren<T>(bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy)
            {
                yield break;
            }
            foreach (Component c in components.ToArray())
            {
                if (c is T found)
                {
                    yield return found;
                }
            }
            foreach (Transform child in transform.children.ToArray())
            {
                foreach (T found in child.owner.ComponentsInChildren<T>(includeInactive))
                {
                    yield return found;
                }
            }
        }

        public T GetComponentInParent<T>()
        {
            return GetComponentInParent<T>(false);
        }

        public T GetComponentInParent<T>(bool includeInactive)
        {
            for (Transform t = transform; (object)t != null; t = t.parentTransform)
            {
                if (!includeInactive && !t.owner.activeInHierarchy)
                {
                    continue;
                }
                T found = t.owner.GetComponent<T>();
                if (found != null)
                {
                    return found;
                }
            }
            return default(T);
        }
    }

    public class Transform : Component, IEnumerable
    {
        [NonSerialized] internal Transform parentTransform;
        [NonSerialized] internal List<Transform> children = new List<Transform>();
        internal Vector3 localPositionValue = Vector3.zero;
        internal Quaternion localRotationValue = Quaternion.identity;
        internal Vector3 localScaleValue = Vector3.one;

        public Vector3 position
        {
            get
            {
                return (object)parentTransform != null ? parentTransform.TransformPoint(localPositionValue) : localPositionValue;
            }
            set
            {
                localPositionValue = (object)parentTransform != null ? parentTransform.InverseTransformPoint(value) : value;
            }
        }

        public Vector3 localPosition
        {
            get { return localPositionValue; }
            set { localPositionValue = value; }
        }

        public Quaternion rotation
        {
            get
            {
                return (object)parentTransform != null ? parentTransform.rotation * localRotationValue : localRotationValue;
            }
            set
            {
                Quaternion q = Quaternion.Normalize(value);
                localRotationValue = (object)parentTransform != null ? Quaternion.Inverse(parentTransform.rotation) * q : q;
            }
        }

        public Quaternion localRotation
        {
            get { return localRotationValue; }
            set { localRotationValue = Quaternion.Normalize(value); }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public Vector3 localScale
        {
            get { return localScaleValue; }
            set { localScaleValue = value; }
        }

        public Vector3 lossyScale
        {
            get
            {
                return (object)parentTransform != null ? Vector3.Scale(parentTransform.lossyScale, localScaleValue) : localScaleValue;
            }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value, true); }
        }

        public Transform root
        {
            get
            {
                Transform t = this;
                while ((object)t.parentTransform != null)
                {
                    t = t.parentTransform;
                }
                return t;
            }
        }

        public Transform GetChild(int index)
        {
            if (index < 0 || index >= children.Count)
            {
                throw new IndexOutOfRangeException("Transform child out of bounds");
            }
            return children[index];
        }

        /// <summary>A direct child by name (inactive ones too), or a "a/b" path of children.</summary>
        public Transform Find(string name)
        {
            Transform current = this;
            foreach (string part in name.Split('/'))
            {
                if (part.Length == 0)
                {
                    continue;
                }
                Transform next = null;
                foreach (Transform child in current.children)
                {
                    if (child.name == part)
                    {
                        next = child;
                        break;
                    }
                }
                if ((object)next == null)
                {
                    return null;
                }
                current = next;
            }
            return current;
        }

        public bool IsChildOf(Transform parent)
        {
            for (Transform t = this; (object)t != null; t = t.parentTransform)
            {
                if (ReferenceEquals(t, parent))
                {
                    return true;
                }
            }
            return false;
        }

        public void SetParent(Transform parent)
        {
            SetParent(parent, true);
        }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (!parent)
            {
                parent = null;
            }
            if (ReferenceEquals(parent, parentTransform))
            {
                return;
            }
            if ((object)parent != null && parent.IsChildOf(this))
            {
                Debug.LogError("SetParent: cannot make '" + name + "' a child of its own descendant '" + parent.name + "'.");
                return;
            }
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            Vector3 worldScale = lossyScale;
            bool wasActive = gameObject.activeInHierarchy;
            bool wasKept = root.gameObject.dontDestroyOnLoad;

            if ((object)parentTransform != null)
            {
                parentTransform.children.Remove(this);
            }
            parentTransform = parent;
            if ((object)parent != null)
            {
                parent.children.Add(this);
            }
            else if (wasKept)
            {
                // Unparented from a kept hierarchy: stays in the kept set.
                gameObject.dontDestroyOnLoad = true;
            }

            if (worldPositionStays)
            {
                rotation = worldRotation;
                position = worldPosition;
                if ((object)parent != null)
                {
                    Vector3 p = parent.lossyScale;
                    localScaleValue = new Vector3(SafeDiv(worldScale.x, p.x), SafeDiv(worldScale.y, p.y), SafeDiv(worldScale.z, p.z));
                }
                else
                {
                    localScaleValue = worldScale;
                }
            }
            if (wasActive != gameObject.activeInHierarchy)
            {
                World.RefreshHierarchy(gameObject);
            }
        }

        private static float SafeDiv(float a, float b)
        {
            return Math.Abs(b) < 1e-12f ? 0f : a / b;
        }

        public Vector3 TransformPoint(Vector3 point)
        {
            Vector3 local = localPositionValue + localRotationValue * Vector3.Scale(localScaleValue, point);
            return (object)parentTransform != null ? parentTransform.TransformPoint(local) : local;
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 p = (object)parentTransform != null ? parentTransform.InverseTransformPoint(point) : point;
            Vector3 v = Quaternion.Inverse(localRotationValue) * (p - localPositionValue);
            return new Vector3(SafeDiv(v.x, localScaleValue.x), SafeDiv(v.y, localScaleValue.y), SafeDiv(v.z, localScaleValue.z));
        }

        public void LookAt(Transform target)
        {
            if (target)
            {
                LookAt(target.position, Vector3.up);
            }
        }

        public void LookAt(Vector3 worldPosition)
        {
            LookAt(worldPosition, Vector3.up);
        }

        public void LookAt(Vector3 worldPosition, Vector3 worldUp)
        {
            Vector3 direction = worldPosition - position;
            if (direction.sqrMagnitude > 1e-12f)
            {
                rotation = Quaternion.LookRotation(direction, worldUp);
            }
        }

        /// <summary>Moves in the object's own axes.</summary>
        public void Translate(Vector3 translation)
        {
            position += rotation * translation;
        }

        public void Translate(float x, float y, float z)
        {
            Translate(new Vector3(x, y, z));
        }

        public IEnumerator GetEnumerator()
        {
            // A copy, so children may be destroyed or moved while enumerating.
            return children.ToArray().GetEnumerator();
        }
    }

    /// <summary>UI layout: plain values, no layout pass. anchoredPosition is the local x/y.</summary>
    public sealed class RectTransform : Transform
    {
        /// <summary>
        /// This is a stored value only. Unlike Unity, nothing here derives it from anchors or
        /// offsets, and setting it changes no other rect value.
        /// </summary>
        public Vector2 sizeDelta { get; set; }

        public Vector2 anchoredPosition
        {
            get
            {
                return new Vector2(localPositionValue.x, localPositionValue.y);
            }
            set
            {
                localPositionValue = new Vector3(value.x, value.y, localPositionValue.z);
            }
        }

        /// <summary>
        /// offsetMin and offsetMax are independent stored values in this stub. In Unity, setting
        /// them also changes sizeDelta and anchoredPosition.
        /// </summary>
        public Vector2 offsetMin { get; set; }
        public Vector2 offsetMax { get; set; }
    }

    public static class Time
    {
        // The game clock in double precision; Time.time is its float view.
        internal static double clock;
        private static int frames;

        public static float time
        {
            get { return (float)clock; }
        }

        public static float deltaTime
        {
            // This always returns the fixed step, with no time scale and no link to real frame
            // time. Unity's deltaTime is the measured, scaled duration of the last frame.
            get { return EngineLoop.FixedStep; }
        }

        // Real time, as in Unity (SetFrameRate paces the frames by it).
        private static readonly System.Diagnostics.Stopwatch realClock = System.Diagnostics.Stopwatch.StartNew();

        public static float realtimeSinceStartup
        {
            // The stopwatch starts when the Time class is first initialized, not when the
            // application starts as in Unity, so early readings can be smaller than Unity's would
            // be.
            get { return (float)realClock.Elapsed.TotalSeconds; }
        }

        public static int frameCount
        {
            get { return frames; }
        }

        internal static void Advance()
        {
            frames++;
            clock += EngineLoop.FixedStep;
        }
    }

    public static class Debug
    {
        /// <summary>Where log lines go (the host prints them; tests may read them).</summary>
        public static event Action<string> Logged;

        public static void Log(object message)
        {
            Write(Text(message));
        }

        public static void LogWarning(object message)
        {
            Write("WARNING: " + Text(message));
        }

        public static void LogError(object message)
        {
            Write("ERROR: " + Text(message));
        }

        public static void LogFormat(string format, params object[] args)
        {
            Log(string.Format(format, args));
        }

        /// <summary>Logs an error with the exception's type, message and first stack lines.</summary>
        public static void LogException(Exception exception)
        {
            while (exception is System.Reflection.TargetInvocationException && exception.InnerException != null)
            {
                exception = exception.InnerException;
            }
            string text = exception.GetType().Name + ": " + exception.Message;
            if (exception.StackTrace != null)
            {
                // The game's frames, without the reflection plumbing that called the message.
                var lines = exception.StackTrace.Split('\n').Select(l => l.TrimEnd())
                    .Where(l => l.Length > 0 && !l.Contains("System.Reflection.") && !l.Contains("InvokeStub_")
                        && !l.Contains("UnityEngine.Messages."))
                    .Take(3);
                text += "\n" + string.Join("\n", lines);
            }
            LogError(text);
        }

        private static string Text(object message)
        {
            return message == null ? "Null" : message.ToString();
        }

        private static void Write(string line)
        {
            // Log lines go only to the Logged handlers, or to standard output when no handler is
            // attached. Unity's log types survive here only as the WARNING: and ERROR: text
            // prefixes.
            Action<string> handler = Logged;
            if (handler != null)
            {
                handler(line);
            }
            else
            {
                Console.Out.WriteLine(line);
            }
        }
    }
}
