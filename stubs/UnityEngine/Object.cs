// Stand-in for the Unity engine, not Unity itself: objects, components and the scene hierarchy.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        static bool Alive(Object o)
        {
            return !ReferenceEquals(o, null) && !o.destroyed;
        }

        public static implicit operator bool(Object o)
        {
            return Alive(o);
        }

        public static bool operator ==(Object a, Object b)
        {
            if (!Alive(a) || !Alive(b))
            {
                return Alive(a) == Alive(b);
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        internal Object Copy()
        {
            return (Object)MemberwiseClone();
        }

        /// <summary>
        /// Makes an active copy named "NAME(Clone)" at the scene's root; references and listeners
        /// that point into the original point into the copy.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            var map = new Dictionary<Object, Object>();
            // The original is cast to GameObject, so passing a component throws here. Unity
            // instead copies the component's GameObject and returns the copied component.
            GameObject copy = CopyTree((GameObject)(Object)original, null, map);
            foreach (Object made in map.Values)
            {
                if (made is Component)
                {
                    Remap(made, map);
                }
            }
            copy.name = original.name + "(Clone)";
            PlayerLoop.roots.Add(copy);
            PlayerLoop.Refresh(copy);
            return (T)(Object)copy;
        }

        static GameObject CopyTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            var go = (GameObject)original.Copy();
            map[original] = go;
            go.components = new List<Component>();
            foreach (Component c in original.components)
            {
                var made = (Component)c.Copy();
                map[c] = made;
                made.gameObject = go;
                go.components.Add(made);
                var mb = made as MonoBehaviour;
                if (mb != null)
                {
                    mb.awoken = mb.enabledNow = mb.started = false;
                    mb.routines = new List<Coroutine>();
                    PlayerLoop.behaviours.Add(mb);
                }
            }
            go.transform = (Transform)map[original.transform];
            go.transform.children = new List<Transform>();
            go.transform.parentTransform = parent;
            foreach (Transform child in original.transform.children)
            {
                go.transform.children.Add(CopyTree(child.gameObject, go.transform, map).transform);
            }
            return go;
        }

        static void Remap(Object made, Dictionary<Object, Object> map)
        {
            for (Type t = made.GetType(); t != typeof(Object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(made);
                    if (value is Object && map.ContainsKey((Object)value))
                    {
                        f.SetValue(made, map[(Object)value]);
                    }
                    else if (value is Array)
                    {
                        var array = (Array)((Array)value).Clone();
                        for (int i = 0; i < array.Length; i++)
                        {
                            var element = array.GetValue(i) as Object;
                            if (!ReferenceEquals(element, null) && map.ContainsKey(element))
                            {
                                array.SetValue(map[element], i);
                            }
                        }
                        f.SetValue(made, array);
                    }
                    else if (value is UnityEventBase)
                    {
                        f.SetValue(made, ((UnityEventBase)value).Remap(target => target is Object && map.ContainsKey((Object)target) ? map[(Object)target] : target));
                    }
                }
            }
        }

        /// <summary>
        /// Null-safe; the object goes at the end of the frame, and OnDestroy runs then.
        /// </summary>
        public static void Destroy(Object obj)
        {
            // Only a GameObject is queued; a component or sprite passed in is ignored, unlike
            // Unity, which also destroys components and assets.
            var go = obj as GameObject;
            if (go)
            {
                PlayerLoop.toDestroy.Add(go);
            }
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool active = true;
        internal List<Component> components = new List<Component>();
        public Transform transform;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            PlayerLoop.roots.Add(this);
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null ? PlayerLoop.roots.Contains(this) : transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            active = value;
            PlayerLoop.Refresh(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            c.gameObject = this;
            components.Add(c);
            var mb = c as MonoBehaviour;
            if (mb != null)
            {
                PlayerLoop.behaviours.Add(mb);
                PlayerLoop.Sync(mb);
            }
            return c;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in components)
            {
                if (c is T)
                {
                    return (T)c;
                }
            }
            return null;
        }

        /// <summary>
        /// Active objects only, in hierarchy order; null when none has that name.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in PlayerLoop.ActiveObjects())
            {
                // Compares whole names only, so a path like "Farm Screen/Menue Panel" finds
                // nothing here, unlike Unity, where "/" walks the hierarchy.
                if (go.name == name)
                {
                    return go;
                }
            }
            return null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // A tag that is not defined gives an empty array here, unlike Unity, which throws.
            var found = new List<GameObject>();
            foreach (GameObject go in PlayerLoop.ActiveObjects())
            {
                if (go.tag == tag)
                {
                    found.Add(go);
                }
            }
            return found.ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        internal Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value, true); }
        }

        public void SetParent(Transform parent)
        {
            SetParent(parent, true);
        }

        /// <summary>
        /// worldPositionStays is ignored and localPosition is kept either way. Unity instead, when
        /// it is true, adjusts the local position to hold the world position.
        /// </summary>
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (parentTransform != null)
            {
                parentTransform.children.Remove(this);
            }
            PlayerLoop.roots.Remove(gameObject);
            parentTransform = parent;
            if (parent != null)
            {
                parent.children.Add(this);
            }
            else
            {
                PlayerLoop.roots.Add(gameObject);
            }
            PlayerLoop.Refresh(gameObject);
        }
    }

    public class Sprite : Object
    {
        /// <summary>
        /// A blank placeholder that only has a name.
        /// </summary>
        public Sprite(string name)
        {
            this.name = name;
        }
    }
}
