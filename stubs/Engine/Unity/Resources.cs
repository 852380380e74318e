// Stand-in for the game engine's Resources: loads from the Resources folder beside the client
// assembly. A prefab is a text file naming its root's component types, one a line.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            var folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            var file = Directory.Exists(folder)
                ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*").FirstOrDefault()
                : null;
            if (file == null)
                return null;

            if (typeof(T) == typeof(GameObject))
            {
                var prefab = new GameObject(Path.GetFileName(path), false);
                foreach (var line in File.ReadAllLines(file).Where(l => l.Trim().Length > 0))
                    prefab.AddComponent(FindType(line.Trim()));
                return prefab as T;
            }
            if (typeof(T) == typeof(TextAsset))
                return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) } as T;

            // Art has no stand-in: a blank placeholder of the type asked for.
            var placeholder = (T) Activator.CreateInstance(typeof(T));
            placeholder.name = Path.GetFileName(path);
            return placeholder;
        }

        private static Type FindType(string name)
        {
            return AppDomain.CurrentDomain.GetAssemblies()
                .Select(a => a.GetType(name))
                .First(t => t != null);
        }
    }
}
