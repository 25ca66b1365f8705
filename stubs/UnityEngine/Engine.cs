// Stand-in for the Unity engine's insides (UnityEngine, internal): the world of live objects, the
// life-cycle messages, the serializer's fill and Instantiate's deep copy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    /// <summary>Live (non-asset) objects and behaviours, deferred messages and destroys.</summary>
    internal static class World
    {
        private sealed class DestroyRequest
        {
            internal Object target;
            internal double due;
        }

        // While > 0, everything created is an asset (EngineLoop.BuildPrefab).
        internal static int assetDepth;
        // While > 0 (scene build, Instantiate), new behaviours wait for Awake/OnEnable until the end.
        private static int deferDepth;
        private static readonly List<Behaviour> pendingInit = new List<Behaviour>();
        private static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly List<Behaviour> behaviours = new List<Behaviour>();
        private static readonly List<DestroyRequest> destroyQueue = new List<DestroyRequest>();
        private static bool dirty;

        internal static void RegisterObject(GameObject go)
        {
            if (!go.isAsset)
            {
                objects.Add(go);
            }
        }

        internal static void ComponentAdded(Component c)
        {
            if (c.isAsset || !(c is Behaviour b))
            {
                return;
            }
            behaviours.Add(b);
            if (deferDepth > 0)
            {
                b.pendingInit = true;
                pendingInit.Add(b);
            }
            else
            {
                UpdateState(b);
            }
        }

        internal static void BeginDefer()
        {
            deferDepth++;
        }

        /// <summary>Ends a scene build or Instantiate: Awake and OnEnable for what it made.</summary>
        internal static void EndDefer()
        {
            deferDepth--;
            if (deferDepth > 0)
            {
                return;
            }
            while (pendingInit.Count > 0)
            {
                Behaviour[] list = pendingInit.ToArray();
                pendingInit.Clear();
                foreach (Behaviour b in list)
                {
                    b.pendingInit = false;
                }
                foreach (Behaviour b in list)
                {
                    UpdateState(b);
                }
            }
        }

        /// <summary>Brings a behaviour's messages in line with its object's state: Awake once when
        /// first active, OnEnable/OnDisable as it becomes running or not; an inactive object's
        /// coroutines stop.</summary>
        internal static void UpdateState(Behaviour b)
        {
            if (b.destroyed || b.pendingInit || b.isAsset || (object)b.owner == null)
            {
                return;
            }
            bool active = b.owner.activeInHierarchy;
            if (active && !b.awoken)
            {
                b.awoken = true;
                Messages.Send(b, "Awake");
                if (b.destroyed)
                {
                    return;
                }
                active = b.owner.activeInHierarchy;
            }
            bool running = active && b.enabledValue;
            if (running && !b.onEnableSent)
            {
                b.onEnableSent = true;
                Messages.Send(b, "OnEnable");
            }
            else if (!running && b.onEnableSent)
            {
                b.onEnableSent = false;
                Messages.Send(b, "OnDisable");
            }
            if (!b.owner.activeInHierarchy && b is MonoBehaviour m)
            {
                m.StopRoutinesInternal();
            }
        }

        internal static void RefreshHierarchy(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (c is Behaviour b)
                {
                    UpdateState(b);
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                RefreshHierarchy(child.owner);
            }
        }

        private static bool Ready(Behaviour b)
        {
            return !b.destroyed && !b.pendingInit && b.awoken && b.enabledValue && b.owner.activeInHierarchy;
        }

        private static void DoStart(Behaviour b)
        {
            b.started = true;
            MethodInfo start = Messages.FindMethod(b.GetType(), "Start", 0);
            if (start == null)
            {
                return;
            }
            object result;
            try
            {
                result = Messages.Call(b, start);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                return;
            }
            if (result is IEnumerator routine && b is MonoBehaviour m)
            {
                m.StartCoroutine(routine);
            }
        }

        internal static void StartPhase()
        {
            foreach (Behaviour b in behaviours.ToArray())
            {
                if (!b.started && Ready(b))
                {
                    DoStart(b);
                }
            }
        }

        /// <summary>FixedUpdate, Update or LateUpdate on every running behaviour; Start comes first
        /// for one that became ready during the frame.</summary>
        internal static void MessagePhase(string message)
        {
            foreach (Behaviour b in behaviours.ToArray())
            {
                if (!Ready(b))
                {
                    continue;
                }
                if (!b.started)
                {
                    if (message != "Update")
                    {
                        continue;
                    }
                    DoStart(b);
                    if (!Ready(b))
                    {
                        continue;
                    }
                }
                Messages.Send(b, message);
            }
        }

        internal static void CoroutinePhase(bool endOfFrame)
        {
            foreach (Behaviour b in behaviours.ToArray())
            {
                if (!(b is MonoBehaviour m) || m.coroutines.Count == 0 || m.destroyed || !m.owner.activeInHierarchy)
                {
                    continue;
                }
                foreach (Coroutine co in m.coroutines.ToArray())
                {
                    co.Tick(endOfFrame);
                    if (co.done)
                    {
                        m.coroutines.Remove(co);
                    }
                }
            }
        }

        internal static void InvokePhase()
        {
            foreach (Behaviour b in behaviours.ToArray())
            {
                if (!(b is MonoBehaviour m) || m.invokes.Count == 0 || m.destroyed)
                {
                    continue;
                }
                foreach (InvokeEntry entry in m.invokes.ToArray())
                {
                    if (entry.cancelled || Time.clock + 1e-5 < entry.due)
                    {
                        continue;
                    }
                    if (entry.repeatRate > 0f)
                    {
                        entry.due += entry.repeatRate;
                    }
                    else
                    {
                        entry.cancelled = true;
                        m.invokes.Remove(entry);
                    }
                    try
                    {
                        Messages.Call(m, entry.method);
                    }
                    catch (Exception e)
                    {
                        Debug.LogException(e);
                    }
                }
            }
        }

        internal static void SendToAll(string message)
        {
            foreach (Behaviour b in behaviours.ToArray())
            {
                if (!b.destroyed && b.awoken)
                {
                    Messages.Send(b, message);
                }
            }
        }

        internal static void SendAssetAwake(ScriptableObject so)
        {
            Messages.Send(so, "Awake");
            Messages.Send(so, "OnEnable");
        }

        internal static void ScheduleDestroy(Object target, float delay)
        {
            destroyQueue.Add(new DestroyRequest { target = target, due = Time.clock + Math.Max(0f, delay) });
        }

        /// <summary>End of frame: the destroys that are due (and those their OnDestroy asks for).</summary>
        internal static void ProcessDestroys()
        {
            for (int pass = 0; pass < 16; pass++)
            {
                List<DestroyRequest> due = destroyQueue.Where(r => r.due <= Time.clock + 1e-5).ToList();
                if (due.Count == 0)
                {
                    return;
                }
                destroyQueue.RemoveAll(r => due.Contains(r));
                foreach (DestroyRequest r in due)
                {
                    DestroyNow(r.target);
                }
            }
        }

        internal static void DestroyNow(Object target)
        {
            if ((object)target == null || target.destroyed)
            {
                return;
            }
            dirty = true;
            if (target is GameObject go)
            {
                DestroyGameObject(go);
            }
            else if (target is Transform t)
            {
                if ((object)t.owner == null)
                {
                    t.destroyed = true;
                }
                else
                {
                    Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
                }
            }
            else if (target is Component c)
            {
                DestroyComponent(c);
            }
            else
            {
                if (target is ScriptableObject)
                {
                    Messages.Send(target, "OnDisable");
                    Messages.Send(target, "OnDestroy");
                }
                target.destroyed = true;
            }
        }

        private static void Collect(GameObject go, List<GameObject> into)
        {
            into.Add(go);
            foreach (Transform child in go.transform.children.ToArray())
            {
                Collect(child.owner, into);
            }
        }

        private static void DestroyGameObject(GameObject go)
        {
            var all = new List<GameObject>();
            Collect(go, all);
            foreach (GameObject g in all)
            {
                foreach (Component c in g.components.ToArray())
                {
                    if (c is Behaviour b && b.onEnableSent && !b.destroyed)
                    {
                        b.onEnableSent = false;
                        Messages.Send(b, "OnDisable");
                    }
                }
            }
            foreach (GameObject g in all)
            {
                foreach (Component c in g.components.ToArray())
                {
                    if (c is Behaviour b && b.awoken && !b.destroyed)
                    {
                        Messages.Send(b, "OnDestroy");
                    }
                }
            }
            foreach (GameObject g in all)
            {
                foreach (Component c in g.components)
                {
                    if (c is MonoBehaviour m)
                    {
                        m.StopRoutinesInternal();
                        m.invokes.Clear();
                    }
                    c.destroyed = true;
                }
                g.destroyed = true;
            }
            Transform parent = go.transform.parentTransform;
            if ((object)parent != null)
            {
                parent.children.Remove(go.transform);
                go.transform.parentTransform = null;
            }
        }

        private static void DestroyComponent(Component c)
        {
            if (c is Behaviour b)
            {
                if (b.onEnableSent)
                {
                    b.onEnableSent = false;
                    Messages.Send(b, "OnDisable");
                }
                if (b.awoken)
                {
                    Messages.Send(b, "OnDestroy");
                }
                if (b is MonoBehaviour m)
                {
                    m.StopRoutinesInternal();
                    m.invokes.Clear();
                }
            }
            if ((object)c.owner != null)
            {
                c.owner.components.Remove(c);
            }
            c.destroyed = true;
        }

        /// <summary>A scene load: every live object but the DontDestroyOnLoad ones goes.</summary>
        internal static void UnloadScene()
        {
            foreach (GameObject root in LiveRoots().Where(g => !g.dontDestroyOnLoad).ToList())
            {
                DestroyNow(root);
            }
            Compact();
        }

        internal static void Compact()
        {
            if (!dirty)
            {
                return;
            }
            dirty = false;
            objects.RemoveAll(g => g.destroyed);
            behaviours.RemoveAll(b => b.destroyed);
            pendingInit.RemoveAll(b => b.destroyed);
            destroyQueue.RemoveAll(r => r.target.destroyed);
        }

        internal static IEnumerable<GameObject> LiveObjects()
        {
            return objects.Where(g => !g.destroyed).ToList();
        }

        internal static IEnumerable<GameObject> LiveRoots()
        {
            return objects.Where(g => !g.destroyed && (object)g.transform.parentTransform == null).ToList();
        }

        internal static IEnumerable<T> FindLive<T>() where T : Object
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (go.destroyed || !go.activeInHierarchy)
                {
                    continue;
                }
                if (go is T self)
                {
                    yield return self;
                }
                foreach (Component c in go.components.ToArray())
                {
                    if (c is T found && !c.destroyed)
                    {
                        yield return found;
                    }
                }
            }
        }
    }

    /// <summary>Messages found by reflection on the most derived type, private ones included.</summary>
    internal static class Messages
    {
        private static readonly Dictionary<(Type, string, int), MethodInfo> cache = new Dictionary<(Type, string, int), MethodInfo>();

        private static bool IsEngineBase(Type t)
        {
            return t == typeof(object) || t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour)
                || t == typeof(MonoBehaviour) || t == typeof(ScriptableObject);
        }

        internal static MethodInfo FindMethod(Type type, string name, int parameterCount)
        {
            var key = (type, name, parameterCount);
            if (cache.TryGetValue(key, out MethodInfo found))
            {
                return found;
            }
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = type; t != null && !IsEngineBase(t); t = t.BaseType)
            {
                found = t.GetMethods(flags).FirstOrDefault(m => m.Name == name && !m.IsGenericMethodDefinition
                    && m.GetParameters().Length == parameterCount);
                if (found != null)
                {
                    break;
                }
            }
            cache[key] = found;
            return found;
        }

        /// <summary>Calls the method; its exceptions come through unwrapped.</summary>
        internal static object Call(object target, MethodInfo method, params object[] args)
        {
            return method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args.Length == 0 ? null : args, null);
        }

        /// <summary>Sends a message without arguments; a throw is logged and the frame goes on.</summary>
        internal static object Send(object target, string name)
        {
            MethodInfo method = FindMethod(target.GetType(), name, 0);
            if (method == null)
            {
                return null;
            }
            try
            {
                return Call(target, method);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                return null;
            }
        }

        /// <summary>Sends a message that takes one argument (or none, as Unity allows).</summary>
        internal static void Send(object target, string name, object arg)
        {
            MethodInfo method = FindMethod(target.GetType(), name, 1);
            try
            {
                Type parameter = method != null ? method.GetParameters()[0].ParameterType : null;
                if (parameter != null && (arg == null ? !parameter.IsValueType : parameter.IsInstanceOfType(arg)))
                {
                    Call(target, method, arg);
                }
                else
                {
                    method = FindMethod(target.GetType(), name, 0);
                    if (method != null)
                    {
                        Call(target, method);
                    }
                }
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }
    }

    /// <summary>What Unity's serializer does at creation: null serialized collections and
    /// [Serializable] class fields get new empty instances.</summary>
    internal static class Serializer
    {
        /// <summary>
        /// Fill goes no deeper than 7 levels below the object it starts on, so nested
        /// [Serializable] objects past that depth keep null fields here. Unity's serializer has a
        /// nesting depth limit of 10, so it would still create objects at those levels.
        /// </summary>
        private const int MaxDepth = 7;
        private static readonly Dictionary<Type, FieldInfo[]> serializedFields = new Dictionary<Type, FieldInfo[]>();
        private static readonly Dictionary<Type, FieldInfo[]> copiedFields = new Dictionary<Type, FieldInfo[]>();

        internal static void Fill(object target)
        {
            Fill(target, 0);
        }

        private static void Fill(object target, int depth)
        {
            if (depth > MaxDepth)
            {
                return;
            }
            foreach (FieldInfo f in SerializedFields(target.GetType()))
            {
                object value = f.GetValue(target);
                if (value == null)
                {
                    object created = NewEmpty(f.FieldType);
                    if (created == null)
                    {
                        continue;
                    }
                    f.SetValue(target, created);
                    if (IsPlainSerializable(created.GetType()))
                    {
                        Fill(created, depth + 1);
                    }
                }
                else if (IsPlainSerializable(value.GetType()))
                {
                    Fill(value, depth + 1);
                }
            }
        }

        private static object NewEmpty(Type t)
        {
            if (t.IsArray && t.GetArrayRank() == 1)
            {
                return Array.CreateInstance(t.GetElementType(), 0);
            }
            if (IsList(t))
            {
                return Activator.CreateInstance(t);
            }
            if (IsPlainSerializable(t))
            {
                return Create(t);
            }
            return null;
        }

        internal static bool IsList(Type t)
        {
            return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);
        }

        /// <summary>A [Serializable] class of the game or a package (not an engine object, not .NET's own).</summary>
        internal static bool IsPlainSerializable(Type t)
        {
            return t.IsClass && !t.IsAbstract && !t.ContainsGenericParameters && t.IsDefined(typeof(SerializableAttribute), false)
                && !typeof(Object).IsAssignableFrom(t) && !typeof(Delegate).IsAssignableFrom(t)
                && t.Assembly != typeof(object).Assembly
                && !(t.Namespace != null && t.Namespace.StartsWith("System", StringComparison.Ordinal));
        }

        internal static object Create(Type t)
        {
            try
            {
                return Activator.CreateInstance(t, true);
            }
            catch (MissingMethodException)
            {
                return RuntimeHelpers.GetUninitializedObject(t);
            }
        }

        private static FieldInfo[] SerializedFields(Type type)
        {
            if (!serializedFields.TryGetValue(type, out FieldInfo[] fields))
            {
                fields = CopiedFields(type).Where(f => f.IsPublic || f.IsDefined(typeof(SerializeField), true)).ToArray();
                serializedFields[type] = fields;
            }
            return fields;
        }

        /// <summary>Every instance field down the type chain, private ones included, but not
        /// [NonSerialized], readonly or delegate/event fields.</summary>
        internal static FieldInfo[] CopiedFields(Type type)
        {
            if (!copiedFields.TryGetValue(type, out FieldInfo[] fields))
            {
                var list = new List<FieldInfo>();
                const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                for (Type t = type; t != null && t != typeof(object) && t != typeof(Object); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(flags))
                    {
                        if (f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsInitOnly || typeof(Delegate).IsAssignableFrom(f.FieldType))
                        {
                            continue;
                        }
                        list.Add(f);
                    }
                }
                fields = list.ToArray();
                copiedFields[type] = fields;
            }
            return fields;
        }
    }

    internal enum CloneMode
    {
        // At the original's world place (then parented keeping it).
        Original,
        // Under the parent with the original's local values.
        Local,
        // At the given world position and rotation.
        Placed
    }

    /// <summary>Instantiate: a deep copy of a hierarchy (or of an asset object).</summary>
    internal static class Cloner
    {
        private const int MaxDepth = 10;

        internal static Object Clone(Object original, Transform parent, CloneMode mode, Vector3 position, Quaternion rotation)
        {
            if (!original)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            if (!(original is GameObject) && !(original is Component))
            {
                var copy = (Object)Serializer.Create(original.GetType());
                map[original] = copy;
                CopyFields(original, copy, map, 0);
                copy.name = original.name + "(Clone)";
                if (copy is ScriptableObject so)
                {
                    so.isAsset = true;
                    Serializer.Fill(so);
                    World.SendAssetAwake(so);
                }
                return copy;
            }

            GameObject source = original as GameObject ?? ((Component)original).owner;
            GameObject root;
            World.BeginDefer();
            try
            {
                root = CreateShell(source, null, map);
                foreach (KeyValuePair<object, object> pair in map.ToArray())
                {
                    if (pair.Key is Component)
                    {
                        CopyFields(pair.Key, pair.Value, map, 0);
                    }
                }
                foreach (object clone in map.Values.ToArray())
                {
                    if (clone is Component c && !(c is Transform))
                    {
                        Serializer.Fill(c);
                    }
                }
                root.name = source.name + "(Clone)";
                Place(root.transform, source.transform, parent, mode, position, rotation);
            }
            finally
            {
                World.EndDefer();
            }
            return original is GameObject ? root : (Object)map[original];
        }

        private static void Place(Transform clone, Transform source, Transform parent, CloneMode mode, Vector3 position, Quaternion rotation)
        {
            if (!parent)
            {
                parent = null;
            }
            if (mode == CloneMode.Placed)
            {
                if ((object)parent != null)
                {
                    clone.SetParent(parent, false);
                }
                clone.position = position;
                clone.rotation = rotation;
                return;
            }
            if (mode == CloneMode.Local && (object)parent != null)
            {
                clone.SetParent(parent, false);
                return;
            }
            clone.localPositionValue = source.position;
            clone.localRotationValue = source.rotation;
            clone.localScaleValue = source.lossyScale;
            if ((object)parent != null)
            {
                clone.SetParent(parent, true);
            }
        }

        private static GameObject CreateShell(GameObject source, Transform parentClone, Dictionary<object, object> map)
        {
            var go = new GameObject(source.name, source.transform is RectTransform, source.activeSelf);
            go.tag = source.tag;
            map[source] = go;
            map[source.transform] = go.transform;
            if ((object)parentClone != null)
            {
                go.transform.parentTransform = parentClone;
                parentClone.children.Add(go.transform);
            }
            foreach (Component c in source.components.ToArray())
            {
                if (c is Transform)
                {
                    continue;
                }
                var copy = (Component)Serializer.Create(c.GetType());
                go.AttachComponent(copy);
                map[c] = copy;
                World.ComponentAdded(copy);
            }
            foreach (Transform child in source.transform.children.ToArray())
            {
                CreateShell(child.owner, go.transform, map);
            }
            return go;
        }

        private static void CopyFields(object source, object target, Dictionary<object, object> map, int depth)
        {
            foreach (FieldInfo f in Serializer.CopiedFields(source.GetType()))
            {
                object value = f.GetValue(source);
                if (TryCopy(value, f.FieldType, map, depth, out object copy))
                {
                    f.SetValue(target, copy);
                }
            }
        }

        /// <summary>The clone's value for a field; false leaves the clone's own (constructor) value.</summary>
        private static bool TryCopy(object value, Type declared, Dictionary<object, object> map, int depth, out object copy)
        {
            copy = value;
            Type t = value != null ? value.GetType() : declared;
            if (t.IsValueType || t == typeof(string))
            {
                return true;
            }
            if (typeof(Delegate).IsAssignableFrom(t))
            {
                return false;
            }
            if (typeof(Object).IsAssignableFrom(t))
            {
                // References into the cloned hierarchy point at the clones; others stay.
                if (value != null && map.TryGetValue(value, out object mapped))
                {
                    copy = mapped;
                }
                return true;
            }
            bool isArray = t.IsArray;
            bool isList = Serializer.IsList(t);
            bool isPlain = Serializer.IsPlainSerializable(t);
            if (!isArray && !isList && !isPlain)
            {
                return false;
            }
            if (value == null)
            {
                return true;
            }
            if (depth > MaxDepth)
            {
                return true;
            }
            if (map.TryGetValue(value, out object done))
            {
                copy = done;
                return true;
            }
            if (isArray)
            {
                var array = (Array)value;
                if (array.Rank != 1)
                {
                    // A multidimensional array gets a shallow copy here that holds the same
                    // elements. Unity's serializer does not serialize multidimensional arrays, so
                    // Unity's Instantiate does not carry them over to the clone.
                    copy = array.Clone();
                    return true;
                }
                Array newArray = Array.CreateInstance(t.GetElementType(), array.Length);
                map[value] = newArray;
                for (int i = 0; i < array.Length; i++)
                {
                    object element = array.GetValue(i);
                    // An array whose elements are arrays or lists is deep-copied element by
                    // element here, and the list branch does the same for lists of lists. Unity's
                    // serializer does not serialize such nested collections directly.
                    newArray.SetValue(TryCopy(element, t.GetElementType(), map, depth + 1, out object c) ? c : element, i);
                }
                copy = newArray;
                return true;
            }
            if (isList)
            {
                var list = (IList)value;
                var newList = (IList)Activator.CreateInstance(t);
                map[value] = newList;
                Type elementType = t.GetGenericArguments()[0];
                foreach (object element in list)
                {
                    newList.Add(TryCopy(element, elementType, map, depth + 1, out object c) ? c : element);
                }
                copy = newList;
                return true;
            }
            object plain = Serializer.Create(t);
            map[value] = plain;
            CopyFields(value, plain, map, depth + 1);
            copy = plain;
            return true;
        }
    }
}
