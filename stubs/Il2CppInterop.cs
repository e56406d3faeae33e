// Stand-in for Il2CppInterop and IL2CPP's Action, holding .NET handlers.
namespace Il2CppInterop.Runtime.Injection { }

namespace Il2CppSystem
{
    public class Action(System.Action handler)
    {
        readonly System.Action handler = handler;
        public static implicit operator Action(System.Action handler) => new(handler);
        public static Action operator +(Action first, Action second) => new(first?.handler + second.handler);
        public void Invoke() => handler();
    }
}
