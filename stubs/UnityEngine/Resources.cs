// Stand-in for Unity's Resources: reads Assets/Resources/<path> in the output folder. A prefab is a
// JSON file named after its object: components by type name with their serialized fields, children by
// name with a local position. An icon is any other file there, loaded as a Sprite of its name.
using System;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly string root = Path.Combine(AppContext.BaseDirectory, "Assets", "Resources");
        private static readonly JsonSerializerOptions fields = new JsonSerializerOptions { IncludeFields = true };

        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            var folder = Path.Combine(root, path);
            // In this stub any type but GameObject gives an empty array, where Unity returns the
            // folder's assets of that type.
            if (systemTypeInstance != typeof(GameObject) || !Directory.Exists(folder)) return new Object[0];
            return Directory.GetFiles(folder, "*.json").OrderBy(f => f, StringComparer.Ordinal).Select(LoadPrefab).ToArray();
        }

        public static T Load<T>(string path) where T : Object
        {
            var folder = Path.Combine(root, Path.GetDirectoryName(path));
            var name = Path.GetFileName(path);
            bool found = Directory.Exists(folder) && Directory.EnumerateFiles(folder, name + ".*").Any();
            return found && typeof(T) == typeof(Sprite) ? (T)(Object)new Sprite { name = name } : null;
        }

        /// <summary>
        /// This does nothing in this stub, while Unity's unloads assets no longer referenced and
        /// returns an AsyncOperation.
        /// </summary>
        public static void UnloadUnusedAssets()
        {
        }

        private static Object LoadPrefab(string file)
        {
            using var document = JsonDocument.Parse(File.ReadAllText(file));
            return Build(Path.GetFileNameWithoutExtension(file), document.RootElement, null);
        }

        private static GameObject Build(string name, JsonElement node, Transform parent)
        {
            var obj = new GameObject(name, true);
            obj.transform.SetParent(parent, false);
            if (node.TryGetProperty("position", out var position)) obj.transform.localPosition = position.Deserialize<Vector3>(fields);
            if (node.TryGetProperty("components", out var components))
            {
                foreach (var entry in components.EnumerateObject())
                {
                    var type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(entry.Name)).First(t => t != null);
                    var component = obj.AddComponent(type);
                    foreach (var value in entry.Value.EnumerateObject())
                    {
                        var field = Host.SerializedField(type, value.Name);
                        field.SetValue(component, value.Value.Deserialize(field.FieldType, fields));
                    }
                }
            }
            if (node.TryGetProperty("children", out var children))
            {
                foreach (var child in children.EnumerateObject()) Build(child.Name, child.Value, obj.transform);
            }
            return obj;
        }
    }
}
