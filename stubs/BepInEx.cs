// Stand-in for the BepInEx 6 mod loader: attributes, log source, plugin base.
using System;

namespace BepInEx
{
    public class BepInPlugin(string guid, string name, string version) : Attribute;
    public class BepInDependency(string guid, BepInDependency.DependencyFlags flags) : Attribute
    {
        public enum DependencyFlags { HardDependency = 1, SoftDependency = 2 }
        public string DependencyGUID => guid;
    }
}

namespace BepInEx.Logging
{
    public static class Logger { public static ManualLogSource CreateLogSource(string name) => new(name); }
    /// <summary>
    /// Prints to the console here; BepInEx routes it to registered log listeners.
    /// </summary>
    public class ManualLogSource(string name) { public void LogMessage(object data) => Console.WriteLine($"[{name}] {data}"); }
}

namespace BepInEx.Unity.IL2CPP { public abstract class BasePlugin { public abstract void Load(); } }
