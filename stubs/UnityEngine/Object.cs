// Stand-in for the Unity engine: its objects, components and behaviours, with the members that the
// scripts in src/ call. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // The first component of that type on an active object.
        public static Object FindObjectOfType(Type type)
        {
            return Engine.objects.Where(o => o.activeSelf).SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);
        }

        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject)
                Engine.objects.Remove(gameObject);
        }

        // A copy of a GameObject, named "<name>(Clone)", at that place; its other components are not
        // copied, as the scenes' prefabs have none.
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = (GameObject)original;
            GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            copy.SetActive(source.activeSelf);
            copy.transform.position = position;
            return copy;
        }
    }

    public sealed class GameObject : Object
    {
        public readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        public GameObject gameObject { get { return this; } }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this, name = name };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        // Find and the tag searches see active objects only.
        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(o => o.activeSelf && o.name == name);
        }

        public static GameObject FindWithTag(string tag)
        {
            return Engine.objects.FirstOrDefault(o => o.activeSelf && o.tag == tag);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return FindWithTag(tag);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        // Runs the coroutine up to its first yield now; the engine's frames run the rest.
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine(routine);
            Engine.coroutines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine((IEnumerator)Engine.Method(this, methodName).Invoke(this, null));
        }

        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add((this, methodName, Engine.time + time));
        }

        public bool IsInvoking(string methodName)
        {
            return Engine.invokes.Any(invoke => invoke.behaviour == this && invoke.method == methodName);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        // The rotation as angles about x, y and z, each kept in 0 to 360.
        public Vector3 eulerAngles;
        public Transform parent { get; private set; }

        public void Rotate(Vector3 angles)
        {
            eulerAngles = new Vector3(Wrap(eulerAngles.x + angles.x), Wrap(eulerAngles.y + angles.y), Wrap(eulerAngles.z + angles.z));
        }

        public void Rotate(float x, float y, float z)
        {
            Rotate(new Vector3(x, y, z));
        }

        // Turns to face the target: heading about y, pitch about x.
        public void LookAt(Transform target)
        {
            float x = target.position.x - position.x, y = target.position.y - position.y, z = target.position.z - position.z;
            double degrees = 180 / Math.PI;
            eulerAngles = new Vector3(Wrap((float)(-Math.Atan2(y, Math.Sqrt(x * x + z * z)) * degrees)), Wrap((float)(Math.Atan2(x, z) * degrees)), 0);
        }

        public void SetParent(Transform parent)
        {
            this.parent = parent;
        }

        static float Wrap(float angle)
        {
            return (angle % 360 + 360) % 360;
        }
    }
}
