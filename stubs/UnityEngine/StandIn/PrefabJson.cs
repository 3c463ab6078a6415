// Stand-in of the engine's prefab assets: a prefab is a JSON file, read here into GameObjects outside the scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine.StandIn
{
    /// <summary>
    /// The prefab format: one JSON object per GameObject,
    /// <code>
    /// { "name": "Panel", "active": true,
    ///   "components": [ { "type": "RectTransform", "sizeDelta": [200, 50] },
    ///                   { "type": "UnityEngine.UI.Text", "text": "Hello", "fontSize": 20 },
    ///                   { "type": "MyPanel", "label": "Title", "items": ["List/A", "List/B"] } ],
    ///   "children": [ { "name": "Title", ... }, { "name": "List", "children": [ ... ] } ] }
    /// </code>
    /// "active" is true when left out; "components" and "children" may be left out. A component's "type"
    /// is a type name, full or short, found in the engine and in the assemblies that use it (those loaded
    /// from bytes too); "RectTransform" turns the object's Transform into one. Every other key sets the
    /// field (of any access, base classes included) or the settable property of that name. Values:
    /// numbers, true/false, strings, enum names; vectors, quaternions, rects and colors as arrays of
    /// numbers in their field order ([x, y, z], [r, g, b, a]); arrays and List&lt;T&gt; as JSON arrays. A
    /// field whose type is a UnityEngine.Object names its target by its path inside the prefab ("" for
    /// the root, "List/A" for child A of the root's child List): a GameObject field takes the object, a
    /// component field the component of that type on it; { "bundle": name, "asset": name } names an asset of a
    /// loaded asset bundle instead (see AssetBundle). The result is an asset outside the scene;
    /// Object.Instantiate makes live copies. Resources keeps such prefabs as files named
    /// &lt;path&gt;.prefab.json; Read takes its UTF-8 bytes from anywhere.
    /// </summary>
    public static class PrefabJson
    {
        public static GameObject Read(byte[] utf8)
        {
            JsonDocumentOptions options = new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip };
            using (JsonDocument doc = JsonDocument.Parse(TextAsset.Decode(utf8), options))
            {
                List<KeyValuePair<Component, JsonElement>> components = new List<KeyValuePair<Component, JsonElement>>();
                GameObject root = Build(doc.RootElement, null, components);
                Func<string, GameObject> find = path => path.Length == 0 ? root : root.transform.Find(path)?.gameObject;
                foreach (KeyValuePair<Component, JsonElement> pair in components)
                {
                    foreach (JsonProperty p in pair.Value.EnumerateObject())
                    {
                        if (p.Name != "type") SetMember(pair.Key, p.Name, p.Value, find);
                    }
                }
                return root;
            }
        }

        static GameObject Build(JsonElement e, Transform parent, List<KeyValuePair<Component, JsonElement>> components)
        {
            JsonElement v;
            GameObject go = new GameObject(e.TryGetProperty("name", out v) ? v.GetString() : "GameObject", false);
            go.m_activeSelf = !e.TryGetProperty("active", out v) || v.GetBoolean();
            if (parent != null)
            {
                go.transform.m_parent = parent;
                parent.m_children.Add(go.transform);
            }
            if (e.TryGetProperty("components", out v))
            {
                foreach (JsonElement c in v.EnumerateArray())
                {
                    string typeName = c.GetProperty("type").GetString();
                    Type type = Engine.FindType(typeName);
                    if (type == null) throw new InvalidDataException("Unknown component type " + typeName);
                    components.Add(new KeyValuePair<Component, JsonElement>(type == typeof(Transform) ? go.transform : go.AddComponent(type), c));
                }
            }
            if (e.TryGetProperty("children", out v))
            {
                foreach (JsonElement child in v.EnumerateArray()) Build(child, go.transform, components);
            }
            return go;
        }

        internal static void SetMember(object target, string name, JsonElement value, Func<string, GameObject> find)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, flags);
                if (f != null)
                {
                    f.SetValue(target, ReadValue(value, f.FieldType, find));
                    return;
                }
                PropertyInfo p = t.GetProperty(name, flags);
                if (p != null && p.CanWrite)
                {
                    p.SetValue(target, ReadValue(value, p.PropertyType, find));
                    return;
                }
            }
            throw new MissingMemberException(target.GetType().Name, name);
        }

        static object ReadValue(JsonElement v, Type type, Func<string, GameObject> find)
        {
            if (v.ValueKind == JsonValueKind.Null) return null;
            if (type == typeof(string)) return v.ValueKind == JsonValueKind.String ? v.GetString() : v.GetRawText();
            if (type.IsEnum) return v.ValueKind == JsonValueKind.String ? Enum.Parse(type, v.GetString()) : Enum.ToObject(type, v.GetInt64());
            if (type == typeof(bool)) return v.ValueKind == JsonValueKind.Number ? v.GetDouble() != 0 : v.GetBoolean();
            if (type.IsPrimitive) return Convert.ChangeType(v.GetDouble(), type, CultureInfo.InvariantCulture);
            if (typeof(Object).IsAssignableFrom(type))
            {
                if (v.ValueKind == JsonValueKind.Object) return AssetBundle.FindLoaded(v.GetProperty("bundle").GetString(), v.GetProperty("asset").GetString(), type);
                GameObject go = find(v.GetString());
                if (go == null) throw new InvalidDataException("No object at " + v.GetString());
                return type.IsAssignableFrom(typeof(GameObject)) ? go : go.GetComponent(type);
            }
            bool isList = type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>);
            if (type.IsArray || isList)
            {
                Type element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                IList list = type.IsArray ? Array.CreateInstance(element, v.GetArrayLength()) : (IList)Activator.CreateInstance(type);
                int i = 0;
                foreach (JsonElement item in v.EnumerateArray())
                {
                    object o = ReadValue(item, element, find);
                    if (isList) list.Add(o); else list[i++] = o;
                }
                return list;
            }
            if (type.IsValueType)
            {
                object boxed = Activator.CreateInstance(type);
                FieldInfo[] parts = type.GetFields(BindingFlags.Instance | BindingFlags.Public);
                int i = 0;
                foreach (JsonElement item in v.EnumerateArray())
                {
                    parts[i].SetValue(boxed, ReadValue(item, parts[i].FieldType, find));
                    i++;
                }
                return boxed;
            }
            throw new NotSupportedException("A " + type.Name + " cannot be read from JSON");
        }
    }
}
