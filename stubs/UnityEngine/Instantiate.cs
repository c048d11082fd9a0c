// Part of the stand-in for the Unity engine: Instantiate. A GameObject hierarchy is copied with new
// components (field initializers run), whose serialized fields are copied as Unity does, every
// reference into the original hierarchy pointing at its copy; then the copy wakes up.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
namespace UnityEngine
{
    internal static class Cloner
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static Object Clone(Object original, Transform parent, bool worldSpace, Vector3? position, Quaternion? rotation)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject root = original as GameObject ?? (original as Component)?.m_GameObject;
            if (root == null)
            {
                Object asset = original.CloneAsset();
                asset.m_Name = original.m_Name + "(Clone)";
                return asset;
            }
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<KeyValuePair<Component, Component>>();
            GameObject copy = CopyHierarchy(root, map, pairs);
            copy.m_Name = root.m_Name + "(Clone)";
            copy.m_ActiveSelf = false;
            foreach (var pair in pairs) CopyFields(pair.Key, pair.Value, map, 0);

            Transform from = root.m_Transform, t = copy.m_Transform;
            if (position.HasValue)
            {
                if (parent != null) t.SetParent(parent, false);
                t.position = position.Value;
                t.rotation = rotation.Value;
            }
            else if (parent != null && !worldSpace) t.SetParent(parent, false);
            else
            {
                t.position = from.position;
                t.rotation = from.rotation;
                t.localScale = from.lossyScale;
                if (parent != null) t.SetParent(parent, true);
            }
            copy.m_ActiveSelf = root.m_ActiveSelf;
            StandInPlayer.ActivationChanged(copy, false);
            return (Object)map[original];
        }

        static GameObject CopyHierarchy(GameObject go, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            var copy = new GameObject(go.m_Name, false) { layer = go.layer, tag = go.tag, isStatic = go.isStatic, hideFlags = go.hideFlags };
            copy.m_ActiveSelf = go.m_ActiveSelf;
            if (go.m_Transform is RectTransform) copy.AddComponent(typeof(RectTransform));
            map[go] = copy;
            foreach (Component c in go.m_Components)
            {
                Component nc;
                if (c is Transform) nc = copy.m_Transform;
                else
                {
                    nc = (Component)Activator.CreateInstance(c.GetType(), true);
                    copy.Attach(nc);
                    StandInPlayer.Register(nc);
                }
                map[c] = nc;
                pairs.Add(new KeyValuePair<Component, Component>(c, nc));
            }
            foreach (Transform child in go.m_Transform.m_Children)
            {
                GameObject childCopy = CopyHierarchy(child.m_GameObject, map, pairs);
                childCopy.m_Transform.m_Parent = copy.m_Transform;
                copy.m_Transform.m_Children.Add(childCopy.m_Transform);
            }
            return copy;
        }

        // A copy of a plain asset (Material, Mesh, ScriptableObject...) through its fields.
        internal static Object CloneFields(Object original)
        {
            var copy = (Object)Activator.CreateInstance(original.GetType(), true);
            CopyFields(original, copy, new Dictionary<object, object>(ReferenceEqualityComparer.Instance), 0);
            return copy;
        }

        // Engine types copy all their fields but the [NonSerialized] ones; the game's types copy what
        // Unity serializes: public or [SerializeField] fields of serializable types.
        static void CopyFields(object from, object to, Dictionary<object, object> map, int depth)
        {
            for (Type t = from.GetType(); t != null && t != typeof(object); t = t.BaseType)
            {
                bool engine = IsEngine(t);
                foreach (FieldInfo f in t.GetFields(Fields))
                {
                    if (f.IsNotSerialized || f.IsLiteral) continue;
                    if (!engine && (f.IsInitOnly || !(f.IsPublic || f.IsDefined(typeof(SerializeField), false)) || !Serializable(f.FieldType))) continue;
                    f.SetValue(to, Copy(f.GetValue(from), map, depth));
                }
            }
        }

        static object Copy(object value, Dictionary<object, object> map, int depth)
        {
            // A null array, List or [Serializable]-class field of a game component stays null in
            // the copy here. Unity's serializer cannot store null for such fields, so after
            // Unity's Instantiate the array or list comes back empty and the class field comes
            // back as a new instance with default values.
            if (value == null) return null;
            if (value is Object o) return map.TryGetValue(o, out object mapped) ? mapped : o;
            Type type = value.GetType();
            if (type.IsPrimitive || type.IsEnum || value is string || depth > 8) return value;
            if (value is Array array && type.GetArrayRank() == 1)
            {
                Array copy = Array.CreateInstance(type.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(Copy(array.GetValue(i), map, depth + 1), i);
                return copy;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)value) list.Add(Copy(item, map, depth + 1));
                return list;
            }
            if (!type.IsDefined(typeof(SerializableAttribute), false) || type.Namespace?.StartsWith("System") == true) return value;
            if (type.IsValueType)
            {
                CopyFields(value, value, map, depth + 1);   // the boxed value is already a copy
                return value;
            }
            // The clone takes the value's runtime type, so a derived object held in a field
            // declared as its base class stays derived here. Unity's serializer, without
            // SerializeReference, stores a plain [Serializable] field by its declared type and
            // loses the derived part.
            object clone = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(type, true) : RuntimeHelpers.GetUninitializedObject(type);
            CopyFields(value, clone, map, depth + 1);
            return clone;
        }

        static bool IsEngine(Type t) => t.Namespace == "UnityEngine" || t.Namespace?.StartsWith("UnityEngine.") == true;

        static bool Serializable(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return t.GetArrayRank() == 1 && IsElement(t.GetElementType());
            if (t.IsGenericType) return t.GetGenericTypeDefinition() == typeof(List<>) && IsElement(t.GetGenericArguments()[0]);
            if (IsEngine(t)) return t.IsValueType || t.IsDefined(typeof(SerializableAttribute), false);
            return t.IsDefined(typeof(SerializableAttribute), false) && !t.IsAbstract && !typeof(Delegate).IsAssignableFrom(t)
                && t.Namespace?.StartsWith("System") != true;
        }
        static bool IsElement(Type t) => !t.IsArray && !(t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) && Serializable(t);
    }
}
