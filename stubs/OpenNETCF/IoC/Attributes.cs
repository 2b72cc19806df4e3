// Stand-in for OpenNETCF.IoC's injection and event attributes, written from the callers in this tree.
using System;

namespace OpenNETCF.IoC
{
    public enum ThreadOption
    {
        Caller,
        UserInterface
    }

    [AttributeUsage(AttributeTargets.Constructor)]
    public class InjectionConstructorAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Property)]
    public class ServiceDependencyAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Event)]
    public class EventPublicationAttribute : Attribute
    {
        public EventPublicationAttribute(string eventName) { EventName = eventName; }
        public string EventName { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class EventSubscriptionAttribute : Attribute
    {
        public EventSubscriptionAttribute(string eventName) { EventName = eventName; }
        public EventSubscriptionAttribute(string eventName, ThreadOption threadOption) { EventName = eventName; ThreadOption = threadOption; }
        public string EventName { get; private set; }
        public ThreadOption ThreadOption { get; set; }
    }
}
