// Stand-in for Unity written for this project, not Unity's code: objects, components, transforms.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// A component is taken off its object immediately here; Unity delays destruction until the
        /// end of the current frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            GameObject go = obj as GameObject;
            if (go != null)
            {
                go.transform.SetParent(null, true);
                Host.Remove(go);
            }
            else if (obj is Component)
            {
                ((Component)obj).gameObject.components.Remove((Component)obj);
            }
        }

        // Copies the object and its children into the scene; components are copied field by field,
        // and references inside the copied hierarchy point at the copies.
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Unlike Unity, every instance field is copied, private and non-serialized ones
            // included, and the cast below throws for anything but a GameObject, where Unity also
            // clones from a component.
            Dictionary<object, object> map = new Dictionary<object, object>();
            GameObject copy = Copy((GameObject)original, map);
            foreach (KeyValuePair<object, object> pair in map)
            {
                if (!(pair.Key is Component) || pair.Key is Transform) continue;
                for (Type t = pair.Key.GetType(); t != typeof(Component); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = f.GetValue(pair.Key);
                        f.SetValue(pair.Value, value != null && map.ContainsKey(value) ? map[value] : value);
                    }
                }
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        static GameObject Copy(GameObject original, Dictionary<object, object> map)
        {
            // Every object in the copied hierarchy gets the (Clone) suffix; Unity adds it only to
            // the root.
            GameObject copy = new GameObject(original.name + "(Clone)");
            copy.tag = original.tag;
            copy.activeSelf = original.activeSelf;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            copy.transform.localScale = original.transform.localScale;
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (Component c in original.components)
            {
                if (c is Transform) continue;
                Component cc = (Component)Activator.CreateInstance(c.GetType());
                cc.gameObject = copy;
                copy.components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in original.transform.children.ToArray())
            {
                Copy(child.gameObject, map).transform.SetParent(copy.transform, false);
            }
            return copy;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf = true;
        public Transform transform;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.scene.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Only sets the flag; Unity also runs OnEnable or OnDisable on the object's scripts.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; }
        public bool CompareTag(string t) { return tag == t; }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in components) if (c is T) return (T)c;
            return null;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        // Calls the named method, whatever its access, on every MonoBehaviour of the object.
        public void SendMessage(string methodName, object value)
        {
            foreach (Component c in components.ToArray())
            {
                if (c is MonoBehaviour) Host.Call(c, methodName, value);
            }
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject go in Host.scene) if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }

        public static GameObject FindWithTag(string tag)
        {
            // A tag never defined gives null here; Unity throws a UnityException for an undefined
            // tag.
            foreach (GameObject go in Host.scene) if (go.tag == tag && go.activeInHierarchy) return go;
            return null;
        }

        public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Host.scene.FindAll(go => go.tag == tag && go.activeInHierarchy).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public bool CompareTag(string t) { return gameObject.tag == t; }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time)
        {
            Host.invokes.Add(new Host.Pending { time = Time.time + time, target = this, method = methodName });
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        Quaternion local = Quaternion.identity;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();

        public Quaternion localRotation
        {
            get { return local; }
            set { local = value.Normalized(); }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value, true); }
        }

        public Vector3 position
        {
            // The child's offset is scaled by the parent's localScale alone; Unity scales it by
            // the parent's lossy scale, which includes every ancestor's.
            get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * Vector3.Scale(parentTransform.localScale, localPosition); }
            set { localPosition = parentTransform == null ? value : Vector3.Scale(parentTransform.localScale.Inverse(), parentTransform.rotation.Inverse() * (value - parentTransform.position)); }
        }

        public Quaternion rotation
        {
            get { return parentTransform == null ? local : parentTransform.rotation * local; }
            set { localRotation = parentTransform == null ? value : parentTransform.rotation.Inverse() * value.Normalized(); }
        }

        public Vector3 up { get { return rotation * new Vector3(0f, 1f, 0f); } }
        public Vector3 forward { get { return rotation * new Vector3(0f, 0f, 1f); } }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 p = position;
            Quaternion r = rotation;
            if (parentTransform != null) parentTransform.children.Remove(this);
            parentTransform = newParent;
            if (newParent != null) newParent.children.Add(this);
            if (worldPositionStays)
            {
                position = p;
                rotation = r;
            }
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            localRotation = local * Quaternion.Euler(xAngle, yAngle, zAngle);
        }

        public void Translate(float x, float y, float z)
        {
            position = position + rotation * new Vector3(x, y, z);
        }

        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            float yaw = (float)Math.Atan2(d.x, d.z) * 180f / (float)Math.PI;
            float pitch = -(float)Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * 180f / (float)Math.PI;
            rotation = Quaternion.Euler(pitch, yaw, 0f);
        }
    }
}
