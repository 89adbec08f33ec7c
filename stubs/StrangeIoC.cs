// Stand-in for StrangeIoC: [Inject] properties, signals bound to commands, and views bound to
// mediators, with only the members this project calls.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.context.impl;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

[AttributeUsage(AttributeTargets.Property)]
public class Inject : Attribute { }

namespace strange.extensions.command.impl
{
    public abstract class Command
    {
        public abstract void Execute();
    }
}

namespace strange.extensions.signal.impl
{
    public class BaseSignal
    {
        /// <summary>Runs the command bound to this signal, if any, before the listeners hear it.</summary>
        protected void RunCommand(object payload) => MVCSContext.firstContext?.RunCommand(this, payload);

        /// <summary>A listener already attached is not attached twice.</summary>
        protected static T AddUnique<T>(T listeners, T callback) where T : Delegate =>
            listeners != null && Array.IndexOf(listeners.GetInvocationList(), callback) >= 0 ? listeners : (T)Delegate.Combine(listeners, callback);
    }

    public class Signal : BaseSignal
    {
        Action listener;
        public void AddListener(Action callback) => listener = AddUnique(listener, callback);
        public void RemoveListener(Action callback) => listener -= callback;

        public void Dispatch()
        {
            RunCommand(null);
            listener?.Invoke();
        }
    }

    public class Signal<T> : BaseSignal
    {
        Action<T> listener;
        public void AddListener(Action<T> callback) => listener = AddUnique(listener, callback);
        public void RemoveListener(Action<T> callback) => listener -= callback;

        public void Dispatch(T payload)
        {
            RunCommand(payload);
            listener?.Invoke(payload);
        }
    }
}

namespace strange.extensions.mediation.impl
{
    public class View : MonoBehaviour
    {
        protected virtual void Awake() => MVCSContext.firstContext.Register(this);
    }

    public class Mediator : MonoBehaviour
    {
        public virtual void OnRegister() { }
        public virtual void OnRemove() { }
        void OnDestroy() => OnRemove();
    }
}

namespace strange.extensions.context.impl
{
    public class ContextView : MonoBehaviour
    {
        public MVCSContext context;
    }

    public class Binder
    {
        internal readonly Dictionary<Type, Type> map = new Dictionary<Type, Type>();
        public Binding Bind<T>() => new Binding(map, typeof(T));
    }

    public class Binding
    {
        readonly Dictionary<Type, Type> map;
        readonly Type key;
        internal Binding(Dictionary<Type, Type> map, Type key) { this.map = map; this.key = key; }
        public void To<T>() => map[key] = typeof(T);
        public void ToSingleton() => map[key] = key;
    }

    public class InjectionBinder : Binder
    {
        readonly Dictionary<Type, object> instances = new Dictionary<Type, object>();

        public T GetInstance<T>() => (T)GetInstance(typeof(T));

        /// <summary>The one instance of a type bound as a singleton, or of a signal.</summary>
        object GetInstance(Type type)
        {
            if (instances.TryGetValue(type, out object instance)) return instance;
            if (!map.ContainsKey(type) && !type.IsSubclassOf(typeof(BaseSignal))) throw new InvalidOperationException("nothing is bound to " + type.Name);
            return instances[type] = Activator.CreateInstance(type);
        }

        /// <summary>Fills each [Inject] property: with the payload where its type fits, else with the bound instance.</summary>
        internal void Inject(object target, object payload)
        {
            foreach (PropertyInfo p in target.GetType().GetProperties())
                if (p.IsDefined(typeof(Inject), true))
                    p.SetValue(target, p.PropertyType.IsInstanceOfType(payload) ? payload : GetInstance(p.PropertyType));
        }
    }

    public class MVCSContext
    {
        public static MVCSContext firstContext;
        public readonly InjectionBinder injectionBinder = new InjectionBinder();
        public readonly Binder commandBinder = new Binder();
        public readonly Binder mediationBinder = new Binder();

        public MVCSContext(MonoBehaviour view)
        {
            firstContext = this;
            mapBindings();
            Launch();
        }

        protected virtual void mapBindings() { }
        public virtual void Launch() { }

        internal void RunCommand(BaseSignal signal, object payload)
        {
            if (!commandBinder.map.TryGetValue(signal.GetType(), out Type type)) return;
            Command command = (Command)Activator.CreateInstance(type);
            injectionBinder.Inject(command, payload);
            command.Execute();
        }

        /// <summary>A view waking: it is injected, and its bound mediator is added, injected with it and registered.</summary>
        internal void Register(View view)
        {
            injectionBinder.Inject(view, null);
            if (!mediationBinder.map.TryGetValue(view.GetType(), out Type type)) return;
            Mediator mediator = (Mediator)view.gameObject.AddComponent(type);
            injectionBinder.Inject(mediator, view);
            mediator.OnRegister();
        }
    }
}
