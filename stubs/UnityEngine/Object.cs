// Stand-in for the Unity engine: objects, components, the hierarchy and its transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string nombre;

        public virtual string name { get { return nombre; } set { nombre = value; } }

        public static void Destroy(Object obj)
        {
            // Anything other than a GameObject is ignored in this stub, while Unity also destroys
            // components and assets.
            if (obj is GameObject go) Engine.Destroy(go);
        }

        // Clones the hierarchy with its components and field values; references inside the original point at the clone's own parts.
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            GameObject raiz = original is Component oc ? oc.gameObject : original as GameObject;
            var mapa = new Dictionary<object, object>();
            // The clone's scripts get Awake only at the next Engine.Frame, unlike Unity, which
            // calls Awake on an active clone before Instantiate returns.
            GameObject copia = Copiar_Jerarquia(raiz, mapa);
            copia.name = raiz.name + "(Clone)";
            copia.transform.SetParent(parent, false);
            foreach (var par in mapa.ToList())
            {
                if (par.Key is Component origen && !(origen is Transform)) Copiar_Campos(origen, (Component)par.Value, mapa);
            }
            return (T)mapa[original];
        }

        static GameObject Copiar_Jerarquia(GameObject original, Dictionary<object, object> mapa)
        {
            Transform t = original.transform;
            var copia = new GameObject(original.name, t is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
            copia.activeSelf = original.activeSelf;
            copia.transform.localPosition = t.localPosition;
            copia.transform.localRotation = t.localRotation;
            if (t is RectTransform r)
            {
                var rc = (RectTransform)copia.transform;
                rc.sizeDelta = r.sizeDelta;
                rc.pivot = r.pivot;
            }
            mapa[original] = copia;
            mapa[t] = copia.transform;
            foreach (Component c in original.components)
            {
                if (c is Transform) continue;
                var nuevo = (Component)Activator.CreateInstance(c.GetType());
                nuevo.gameObject = copia;
                copia.components.Add(nuevo);
                mapa[c] = nuevo;
            }
            foreach (Transform hijo in t.hijos)
            {
                Copiar_Jerarquia(hijo.gameObject, mapa).transform.SetParent(copia.transform, false);
            }
            return copia;
        }

        static void Copiar_Campos(object origen, object destino, Dictionary<object, object> mapa)
        {
            for (Type t = origen.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
            {
                // Copies every instance field, private or not, declared below MonoBehaviour,
                // Behaviour or Component; Unity's Instantiate copies only serialized fields, so
                // the others keep what their field initializers give.
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    f.SetValue(destino, Copiar_Valor(f.GetValue(origen), mapa));
                }
            }
            if (origen is Behaviour b) ((Behaviour)destino).enabled = b.enabled;
        }

        static object Copiar_Valor(object valor, Dictionary<object, object> mapa)
        {
            if (valor == null || valor is string || valor.GetType().IsValueType) return valor;
            if (valor is Object obj) return mapa.TryGetValue(obj, out object propio) ? propio : obj;
            if (valor is Array arr)
            {
                var nuevo = Array.CreateInstance(arr.GetType().GetElementType(), arr.Length);
                for (int i = 0; i < arr.Length; i++) nuevo.SetValue(Copiar_Valor(arr.GetValue(i), mapa), i);
                return nuevo;
            }
            if (valor is IList lista)
            {
                var nueva = (IList)Activator.CreateInstance(valor.GetType());
                foreach (object x in lista) nueva.Add(Copiar_Valor(x, mapa));
                return nueva;
            }
            if (valor.GetType().IsDefined(typeof(SerializableAttribute), false))
            {
                object nuevo = Activator.CreateInstance(valor.GetType());
                Copiar_Campos(valor, nuevo, mapa);
                return nuevo;
            }
            return valor;
        }

        // What Unity's serializer leaves in a script's fields: no null list, array or [Serializable] class.
        internal static void Serializar_Campos(object obj)
        {
            // Fills public fields only; Unity's serializer also fills private fields marked
            // [SerializeField].
            foreach (FieldInfo f in obj.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                Type t = f.FieldType;
                if (f.GetValue(obj) != null || typeof(Object).IsAssignableFrom(t) || t == typeof(string)) continue;
                if (t.IsArray) f.SetValue(obj, Array.CreateInstance(t.GetElementType(), 0));
                else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(obj, Activator.CreateInstance(t));
                else if (t.IsClass && t.IsDefined(typeof(SerializableAttribute), false))
                {
                    object nuevo = Activator.CreateInstance(t);
                    Serializar_Campos(nuevo);
                    f.SetValue(obj, nuevo);
                }
            }
        }

        public static T[] FindObjectsOfType<T>(bool includeInactive) where T : Object
        {
            var todos = Engine.objetos.Where(g => !g.Es_Asset && (includeInactive || g.activeInHierarchy));
            if (typeof(T) == typeof(GameObject)) return todos.Cast<T>().ToArray();
            return todos.SelectMany(g => g.components).OfType<T>().ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool asset, destruido;
        bool activo = true;

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            Transform t = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            t.gameObject = this;
            this.components.Add(t);
            transform = t;
            foreach (Type c in components)
            {
                if (c != typeof(RectTransform)) AddComponent(c);
            }
            Engine.objetos.Add(this);
        }

        public Transform transform { get; }

        public bool activeSelf { get { return activo; } internal set { activo = value; } }

        public bool activeInHierarchy
        {
            get { return activo && !destruido && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        internal bool Es_Asset
        {
            get { return transform.parent == null ? asset : transform.parent.gameObject.Es_Asset; }
        }

        public void SetActive(bool value)
        {
            activo = value;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            foreach (RequireComponent r in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
            }
            // Awake runs at the next Engine.Frame, not during AddComponent as Unity does for a
            // component added to an active object.
            var c = (Component)Activator.CreateInstance(componentType);
            c.gameObject = this;
            Serializar_Campos(c);
            components.Add(c);
            return c;
        }

        public Component GetComponent(Type type)
        {
            return components.FirstOrDefault(type.IsInstanceOfType);
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public static GameObject Find(string name)
        {
            // Matches the whole name only; Unity's GameObject.Find also takes a '/' path through
            // the hierarchy.
            return Engine.objetos.FirstOrDefault(g => g.name == name && !g.Es_Asset && g.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            if (!gameObject.activeInHierarchy) return default(T);
            T propio = GetComponent<T>();
            if (propio != null) return propio;
            foreach (Transform hijo in transform.hijos)
            {
                T encontrado = hijo.GetComponentInChildren<T>();
                if (encontrado != null) return encontrado;
            }
            return default(T);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool despierto, iniciado;
        internal Action awake, start, update, lateUpdate;
        internal Action<Collider> onTriggerEnter, onTriggerExit;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Engine.Iniciar_Corrutina(this, routine);
        }

        internal void Enlazar_Mensajes()
        {
            awake = Mensaje<Action>("Awake");
            start = Mensaje<Action>("Start");
            update = Mensaje<Action>("Update");
            lateUpdate = Mensaje<Action>("LateUpdate");
            onTriggerEnter = Mensaje<Action<Collider>>("OnTriggerEnter");
            onTriggerExit = Mensaje<Action<Collider>>("OnTriggerExit");
            despierto = true;
        }

        D Mensaje<D>(string nombre) where D : Delegate
        {
            Type[] parametros = typeof(D).IsGenericType ? typeof(D).GetGenericArguments() : Type.EmptyTypes;
            for (Type t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(nombre, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, parametros, null);
                if (m != null) return (D)m.CreateDelegate(typeof(D), this);
            }
            return null;
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> hijos = new List<Transform>();
        Transform padre;

        public Vector3 localPosition { get; set; }

        public Quaternion localRotation { get; set; } = Quaternion.identity;

        public Transform parent
        {
            get { return padre; }
            set { SetParent(value, true); }
        }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 pos = position;
            Quaternion rot = rotation;
            padre?.hijos.Remove(this);
            padre = p;
            padre?.hijos.Add(this);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
            }
        }

        public Vector3 position
        {
            get { return padre == null ? localPosition : padre.position + padre.rotation * localPosition; }
            set { localPosition = padre == null ? value : padre.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return padre == null ? localRotation : padre.rotation * localRotation; }
            set { localRotation = padre == null ? value : Quaternion.Inverse(padre.rotation) * value; }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } }

        public int childCount { get { return hijos.Count; } }

        public Transform GetChild(int index)
        {
            return hijos[index];
        }

        public Transform Find(string n)
        {
            Transform actual = this;
            foreach (string parte in n.Split('/'))
            {
                actual = actual?.hijos.FirstOrDefault(h => h.name == parte);
            }
            return actual;
        }

        public void Rotate(Vector3 eulers)
        {
            localRotation = localRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
        }

        public void Translate(Vector3 translation)
        {
            position = position + rotation * translation;
        }

        public void LookAt(Transform target)
        {
            rotation = Quaternion.LookRotation(target.position - position);
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            return Quaternion.Inverse(rotation) * (p - position);
        }
    }

    public sealed class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }

        public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);

        public Vector2 anchoredPosition
        {
            get { return localPosition; }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }
    }
}
