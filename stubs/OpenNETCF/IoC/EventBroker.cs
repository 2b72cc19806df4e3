// Stand-in for OpenNETCF.IoC's event broker, written from the callers in this tree.
// [EventPublication(topic)] events of every object the container creates or is given get one handler that
// calls, at the time the event is raised, every [EventSubscription(topic)] method of every such object
// (so objects added later are reached too). A subscriber's return value goes back to the publisher.
// Objects cleared out of the container neither receive nor publish through the broker any more.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;

namespace OpenNETCF.IoC
{
    static class EventBroker
    {
        static readonly Dictionary<string, List<Subscription>> s_topics = new Dictionary<string, List<Subscription>>();
        static readonly ConditionalWeakTable<object, object> s_wired = new ConditionalWeakTable<object, object>();

        internal static void Wire(object o)
        {
            if (o == null) return;
            lock (s_wired)
            {
                object x;
                if (s_wired.TryGetValue(o, out x)) return;
                s_wired.Add(o, null);
            }
            var seen = new HashSet<Tuple<string, MethodInfo>>();
            for (var t = o.GetType(); t != null; t = t.BaseType)
            {
                foreach (var e in t.GetEvents(ObjectFactory.Declared))
                    foreach (EventPublicationAttribute a in e.GetCustomAttributes(typeof(EventPublicationAttribute), false))
                        e.GetAddMethod(true).Invoke(o, new object[] { Dispatcher(a.EventName, e.EventHandlerType, o) });

                foreach (var m in t.GetMethods(ObjectFactory.Declared))
                    foreach (EventSubscriptionAttribute a in m.GetCustomAttributes(typeof(EventSubscriptionAttribute), false))
                        if (seen.Add(Tuple.Create(a.EventName, m.GetBaseDefinition())))
                            lock (s_topics) Subscribers(a.EventName).Add(new Subscription { Target = o, Method = m, Option = a.ThreadOption });
            }
        }

        internal static void Unwire(IEnumerable<object> objects)
        {
            var gone = new HashSet<object>(objects.Where(o => o != null));
            lock (s_wired) foreach (var o in gone) s_wired.Remove(o);
            lock (s_topics) foreach (var list in s_topics.Values) list.RemoveAll(s => gone.Contains(s.Target));
        }

        static List<Subscription> Subscribers(string topic)
        {
            List<Subscription> list;
            if (!s_topics.TryGetValue(topic, out list)) s_topics[topic] = list = new List<Subscription>();
            return list;
        }

        // A delegate of the event's own type that hands its arguments to Fire(topic, publisher, args).
        static Delegate Dispatcher(string topic, Type handlerType, object publisher)
        {
            var invoke = handlerType.GetMethod("Invoke");
            var ps = invoke.GetParameters().Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
            Expression body = Expression.Call(typeof(EventBroker).GetMethod("Fire", BindingFlags.Static | BindingFlags.NonPublic),
                Expression.Constant(topic), Expression.Constant(publisher), Expression.NewArrayInit(typeof(object), ps.Select(p => Expression.Convert(p, typeof(object)))));
            if (invoke.ReturnType != typeof(void)) body = Expression.Convert(body, invoke.ReturnType);
            return Expression.Lambda(handlerType, body, ps).Compile();
        }

        static object Fire(string topic, object publisher, object[] args)
        {
            object x;
            lock (s_wired) if (!s_wired.TryGetValue(publisher, out x)) return null;
            Subscription[] subs;
            lock (s_topics) subs = Subscribers(topic).ToArray();
            object result = null;
            foreach (var s in subs) result = s.Call(args);
            return result;
        }

        class Subscription
        {
            public object Target;
            public MethodInfo Method;
            public ThreadOption Option;

            public object Call(object[] args)
            {
                var a = new object[Method.GetParameters().Length];
                Array.Copy(args, a, Math.Min(a.Length, args.Length));
                Func<object> call = () =>
                {
                    try { return Method.Invoke(Target, a); }
                    catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
                };
                if (Option == ThreadOption.UserInterface)
                {
                    // the subscriber itself if it is a live control, else the first open form
                    var c = Target as Control;
                    if (c == null || !c.IsHandleCreated) c = Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null;
                    if (c != null && c.IsHandleCreated && c.InvokeRequired) return c.Invoke(call);
                }
                return call();
            }
        }
    }
}
