// Stand-in for OpenNETCF.IoC's RootWorkItem container (services by type, items by id), written from the callers in this tree.
// Every object it creates or is given is injected ([InjectionConstructor], [ServiceDependency]) and wired to the EventBroker.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace OpenNETCF.IoC
{
    public static class RootWorkItem
    {
        static readonly ServiceCollection s_services = new ServiceCollection();
        static readonly ManagedObjectCollection<object> s_items = new ManagedObjectCollection<object>();

        public static ServiceCollection Services { get { return s_services; } }
        public static ManagedObjectCollection<object> Items { get { return s_items; } }
    }

    public class ServiceCollection
    {
        readonly Dictionary<Type, object> m_services = new Dictionary<Type, object>();

        public void Add(Type registerAs, object serviceInstance)
        {
            lock (m_services) m_services[registerAs] = serviceInstance;
            ObjectFactory.Inject(serviceInstance);
            EventBroker.Wire(serviceInstance);
        }

        public void Add<TService>(object serviceInstance) { Add(typeof(TService), serviceInstance); }

        public object AddNew(Type serviceType) { return AddNew(serviceType, serviceType); }

        public TService AddNew<TService>() { return (TService)AddNew(typeof(TService)); }

        public TService AddNew<TService, TRegisterAs>() where TService : TRegisterAs
        {
            return (TService)AddNew(typeof(TService), typeof(TRegisterAs));
        }

        object AddNew(Type type, Type registerAs)
        {
            object o = ObjectFactory.Create(type);
            Add(registerAs, o);
            return o;
        }

        public object Get(Type serviceType)
        {
            object o;
            lock (m_services) m_services.TryGetValue(serviceType, out o);
            return o;
        }

        public TService Get<TService>() { return (TService)Get(typeof(TService)); }

        public bool Contains(Type registrationType)
        {
            lock (m_services) return m_services.ContainsKey(registrationType);
        }

        public void Clear()
        {
            object[] gone;
            lock (m_services) { gone = m_services.Values.ToArray(); m_services.Clear(); }
            EventBroker.Unwire(gone);
        }
    }

    public class ManagedObjectCollection<TItem>
    {
        readonly Dictionary<string, TItem> m_items = new Dictionary<string, TItem>();

        public void Add(TItem item, string id)
        {
            lock (m_items) m_items[id] = item;
            ObjectFactory.Inject(item);
            EventBroker.Wire(item);
        }

        public TTypeToBuild AddNew<TTypeToBuild>() where TTypeToBuild : TItem { return AddNew<TTypeToBuild>(Guid.NewGuid().ToString()); }

        public TTypeToBuild AddNew<TTypeToBuild>(string id) where TTypeToBuild : TItem
        {
            var o = (TTypeToBuild)ObjectFactory.Create(typeof(TTypeToBuild));
            Add(o, id);
            return o;
        }

        public TItem Get(string id)
        {
            TItem o;
            lock (m_items) m_items.TryGetValue(id, out o);
            return o;
        }

        public TTypeToGet Get<TTypeToGet>(string id) { return (TTypeToGet)(object)Get(id); }

        public void Clear()
        {
            object[] gone;
            lock (m_items) { gone = m_items.Values.Cast<object>().ToArray(); m_items.Clear(); }
            EventBroker.Unwire(gone);
        }
    }

    static class ObjectFactory
    {
        internal const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        // The [InjectionConstructor], else the parameterless one; its parameters and the [ServiceDependency]
        // properties take the registered services of their types (null when none is registered).
        internal static object Create(Type type)
        {
            var ctors = type.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            var ctor = ctors.FirstOrDefault(c => c.IsDefined(typeof(InjectionConstructorAttribute), false))
                ?? ctors.FirstOrDefault(c => c.GetParameters().Length == 0) ?? ctors[0];
            try
            {
                object o = ctor.Invoke(ctor.GetParameters().Select(p => RootWorkItem.Services.Get(p.ParameterType)).ToArray());
                Inject(o);
                return o;
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        // [ServiceDependency] properties still null take the registered services (also for objects given to Add)
        internal static void Inject(object o)
        {
            for (var t = o.GetType(); t != null; t = t.BaseType)
            {
                foreach (var p in t.GetProperties(Declared))
                {
                    object service;
                    if (p.IsDefined(typeof(ServiceDependencyAttribute), false) && p.GetSetMethod(true) != null
                        && (p.GetGetMethod(true) == null || p.GetValue(o, null) == null)
                        && (service = RootWorkItem.Services.Get(p.PropertyType)) != null)
                        p.SetValue(o, service, null);
                }
            }
        }
    }
}
