// Part of the stand-in for the Unity engine: GameObject, a named, tagged, layered holder of
// components that always has a Transform, with activation down the hierarchy, the component
// lookups, the finders by name and tag and messages sent by name.
using System;
using System.Collections.Generic;
namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal Transform m_Transform;
        internal bool m_ActiveSelf = true;
        internal bool m_IsAsset;    // a prefab: not in the scene, never active, gets no messages
        string m_Tag = "Untagged";
        int m_Layer;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name, params Type[] components) : this(name, false)
        {
            foreach (Type type in components) AddComponent(type);
        }
        internal GameObject(string name, bool asset)
        {
            m_Name = name ?? "";
            m_IsAsset = asset;
            m_Transform = new Transform();
            Attach(m_Transform);
            if (!asset) StandInPlayer.Register(this);
        }

        public Transform transform => m_Transform;
        public GameObject gameObject => this;
        /// <summary>
        /// This stub stores any int, unlike Unity, which rejects a layer outside the range 0 to 31
        /// with an error.
        /// </summary>
        public int layer { get => m_Layer; set => m_Layer = value; }
        public string tag { get => m_Tag; set => m_Tag = value ?? "Untagged"; }
        public bool isStatic { get; set; }
        public bool CompareTag(string tag) => m_Tag == tag;
        public bool activeSelf => m_ActiveSelf;
        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = m_Transform; t != null; t = t.m_Parent)
                    if (!t.m_GameObject.m_ActiveSelf || t.m_GameObject.m_IsAsset) return false;
                return true;
            }
        }
        // Active up the hierarchy, a prefab's own objects counting as active (for the lookups).
        bool ActiveChain
        {
            get
            {
                for (Transform t = m_Transform; t != null; t = t.m_Parent) if (!t.m_GameObject.m_ActiveSelf) return false;
                return true;
            }
        }
        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value) return;
            bool was = activeInHierarchy;
            m_ActiveSelf = value;
            StandInPlayer.ActivationChanged(this, was);
        }

        #region Components
        internal void Attach(Component c)
        {
            c.m_GameObject = this;
            m_Components.Add(c);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type componentType)
        {
            foreach (RequireComponent req in componentType.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (Type t in req.m_Types)
                    if (t != null && GetComponent(t) == null) AddComponent(t);
            Component c;
            if (componentType == typeof(RectTransform)) c = ToRectTransform();
            else
            {
                c = (Component)Activator.CreateInstance(componentType, true);
                Attach(c);
            }
            StandInPlayer.Added(c);
            return c;
        }

        // Unity swaps the Transform for a RectTransform when one is added.
        RectTransform ToRectTransform()
        {
            var old = m_Transform;
            if (old is RectTransform r) return r;
            var rect = new RectTransform();
            rect.CopyPoseFrom(old);
            rect.m_Parent = old.m_Parent;
            if (old.m_Parent != null) old.m_Parent.m_Children[old.m_Parent.m_Children.IndexOf(old)] = rect;
            rect.m_Children.AddRange(old.m_Children);
            foreach (Transform child in rect.m_Children) child.m_Parent = rect;
            rect.m_GameObject = this;
            m_Components[m_Components.IndexOf(old)] = rect;
            m_Transform = rect;
            old.m_Destroyed = true;
            return rect;
        }

        public T GetComponent<T>() { foreach (Component c in m_Components) if (c is T t) return t; return default; }
        public Component GetComponent(Type type) { foreach (Component c in m_Components) if (type.IsInstanceOfType(c)) return c; return null; }
        public T[] GetComponents<T>() { var list = new List<T>(); GetComponents(list); return list.ToArray(); }
        public void GetComponents<T>(List<T> results) { results.Clear(); foreach (Component c in m_Components) if (c is T t) results.Add(t); }

        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
        public T GetComponentInChildren<T>(bool includeInactive) { var all = GetComponentsInChildren<T>(includeInactive); return all.Length > 0 ? all[0] : default; }
        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive) { var list = new List<T>(); CollectInChildren(list, includeInactive); return list.ToArray(); }
        public void GetComponentsInChildren<T>(List<T> results) { results.Clear(); CollectInChildren(results, false); }
        void CollectInChildren<T>(List<T> results, bool includeInactive)
        {
            if (!includeInactive && !ActiveChain) return;
            foreach (Component c in m_Components) if (c is T t) results.Add(t);
            foreach (Transform child in m_Transform.m_Children) child.m_GameObject.CollectInChildren(results, includeInactive);
        }

        public T GetComponentInParent<T>() { var all = GetComponentsInParent<T>(); return all.Length > 0 ? all[0] : default; }
        public T[] GetComponentsInParent<T>() => GetComponentsInParent<T>(false);
        public T[] GetComponentsInParent<T>(bool includeInactive)
        {
            var list = new List<T>();
            for (Transform t = m_Transform; t != null; t = t.m_Parent)
                if (includeInactive || t.m_GameObject.ActiveChain)
                    foreach (Component c in t.m_GameObject.m_Components) if (c is T x) list.Add(x);
            return list.ToArray();
        }
        #endregion

        #region Messages
        public void SendMessage(string methodName, object value)
        {
            bool received = false;
            foreach (Component c in m_Components.ToArray())
                if (c is MonoBehaviour b && !b.m_Destroyed)
                    received |= StandInPlayer.CallByName(b, methodName, value);
            if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
        #endregion

        #region Finders
        public static GameObject Find(string name)
        {
            if (name == null) return null;
            bool rooted = name.StartsWith("/");
            string[] path = name.Trim('/').Split('/');
            foreach (GameObject go in StandInPlayer.s_GameObjects)
            {
                if (go.m_Destroyed || !go.activeInHierarchy || go.m_Name != path[path.Length - 1]) continue;
                Transform t = go.m_Transform;
                int i = path.Length - 2;
                for (; i >= 0; i--)
                {
                    t = t.m_Parent;
                    if (t == null || t.m_GameObject.m_Name != path[i]) break;
                }
                if (i < 0 && (!rooted || t.m_Parent == null)) return go;
            }
            return null;
        }
        public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
        public static GameObject FindGameObjectWithTag(string tag) { var all = FindGameObjectsWithTag(tag); return all.Length > 0 ? all[0] : null; }
        /// <summary>
        /// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws
        /// a UnityException.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            var list = new List<GameObject>();
            foreach (GameObject go in StandInPlayer.s_GameObjects) if (!go.m_Destroyed && go.m_Tag == tag && go.activeInHierarchy) list.Add(go);
            return list.ToArray();
        }
        #endregion
    }
}
