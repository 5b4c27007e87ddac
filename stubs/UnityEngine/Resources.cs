// Stand-in for Unity's engine (part: Resources), so the game's scripts run without Unity.
using System;
using System.Collections.Generic;
using System.IO;
using LitJson;

namespace UnityEngine
{
    // A ScriptableObject comes from Resources/<path>.json beside the program, read with LitJson (null
    // when there is no such file); anything else is a blank asset of that name. Each path loads once
    // until Host.Reset, so every reader sees the same instance.
    public static class Resources
    {
        internal static readonly Dictionary<(string, Type), Object> cache = new Dictionary<(string, Type), Object>();

        public static T Load<T>(string path) where T : Object
        {
            if (cache.TryGetValue((path, typeof(T)), out var o)) return (T)o;
            if (typeof(ScriptableObject).IsAssignableFrom(typeof(T)))
            {
                string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
                if (!File.Exists(file)) return null;
                o = JsonMapper.ToObject<T>(File.ReadAllText(file));
            }
            else o = (Object)Activator.CreateInstance(typeof(T), true);
            o.name = Path.GetFileName(path);
            return (T)(cache[(path, typeof(T))] = o);
        }
    }
}
