// Stand-in of the Unity engine (not the engine): objects, components and the clone that Instantiate makes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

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

        // Unity's null rule: a destroyed object equals null and is false.
        public static bool operator ==(Object a, Object b)
        {
            return Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return Alive(o);
        }

        public static void Destroy(Object obj)
        {
            // Only a GameObject can be destroyed here: a component passed in fails the cast,
            // whereas Unity's Destroy also removes a single component.
            Engine.doomed.Add((GameObject)obj);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return (T)(Object)Clone((GameObject)(Object)original, parent);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject go = Clone((GameObject)(Object)original, null);
            go.transform.position = position;
            return (T)(Object)go;
        }

        static GameObject Clone(GameObject original, Transform parent)
        {
            var map = new Dictionary<Object, Object>();
            GameObject go = Copy(original, parent, map);
            go.name += "(Clone)";
            // The clone is always active, unlike Unity, where a clone of an inactive original
            // stays inactive.
            go.activeSelf = true;
            foreach (var pair in map)
            {
                for (Type t = pair.Key.GetType(); t != typeof(GameObject) && t != typeof(MonoBehaviour) && t != typeof(Component) && t != typeof(Transform); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if ((f.IsPublic || f.IsDefined(typeof(SerializeField)) || t.Assembly == typeof(Object).Assembly) && !f.IsNotSerialized)
                        {
                            f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), map));
                        }
                    }
                }
            }
            return go;
        }

        static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(original.name);
            go.tag = original.tag;
            go.layer = original.layer;
            go.activeSelf = original.activeSelf;
            go.transform.SetParent(parent);
            go.transform.localPosition = original.transform.localPosition;
            go.transform.localScale = original.transform.localScale;
            map[original] = go;
            map[original.transform] = go.transform;
            foreach (Component c in original.components)
            {
                if (c is Transform) continue;
                var copy = (Component)Activator.CreateInstance(c.GetType());
                copy.gameObject = go;
                go.components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in original.transform.children.ToArray())
            {
                Copy(child.gameObject, go.transform, map);
            }
            return go;
        }

        // References into the prefab point into the clone; arrays are copied, as Unity's serializer does.
        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o && map.TryGetValue(o, out Object mapped)) return mapped;
            if (value is Array a)
            {
                var b = (Array)a.Clone();
                for (int i = 0; i < a.Length; i++) b.SetValue(Remap(a.GetValue(i), map), i);
                return b;
            }
            // Lists are returned as they are, so a clone shares them with its original, unlike
            // Unity's serializer, which copies serialized lists.
            return value;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf = true;
        public Transform transform;
        internal List<Component> components = new List<Component>();

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public bool active
        {
            get { return activeInHierarchy; }
            set { SetActive(value); }
        }

        public void SetActive(bool value)
        {
            // Only the flag changes; unlike Unity, no OnEnable or OnDisable is sent.
            activeSelf = value;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T t) return t;
            }
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            return components.FindAll(c => c is T).ConvertAll(c => (T)(object)c).ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            // Inactive objects are searched too, unlike Unity's default, which returns components
            // only from active objects.
            T found = GetComponent<T>();
            foreach (Transform child in transform.children)
            {
                if (found != null) break;
                found = child.gameObject.GetComponentInChildren<T>();
            }
            return found;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            if (c is Transform t)
            {
                // A RectTransform takes the place of the plain one, in its parent and for its children.
                Transform parent = transform.parent;
                components.Remove(transform);
                transform.SetParent(null);
                t.SetParent(parent);
                t.localPosition = transform.localPosition;
                t.children = transform.children;
                foreach (Transform child in t.children) child.parent = t;
                transform = t;
            }
            components.Add(c);
            return c;
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.objects.Find(o => o.tag == tag && o.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public string tag
        {
            get { return gameObject.tag; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return gameObject.GetComponentInChildren<T>();
        }
    }

    public class Transform : Component
    {
        public Transform parent;
        public List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Vector3 position
        {
            // Positions add up without parent rotation or scale, unlike Unity.
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public Vector3 right
        {
            // This is always the world x axis, with no rotation applied, unlike Unity.
            get { return new Vector3(1, 0, 0); }
        }

        public void SetParent(Transform p)
        {
            if (parent != null) parent.children.Remove(this);
            parent = p;
            if (p != null) p.children.Add(this);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }

    /// <summary>Marks an object that the player's show lists as drawn on screen.</summary>
    public class SpriteRenderer : Component
    {
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;
        public bool enabled = true;

        public void Invoke(string methodName, float time)
        {
            Engine.timers.Add((Time.time + time, this, methodName));
        }

        public bool IsInvoking(string methodName)
        {
            return Engine.timers.Exists(t => t.target == this && t.message == methodName);
        }

        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext()) Engine.coroutines.Add((this, routine));
        }
    }
}
