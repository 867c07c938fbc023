// Stand-in for Ninject, Ninject.Web.Common and Ninject.MVC5, which no registry here serves:
// a small kernel that builds bound types through their constructors, and makes itself MVC's dependency resolver.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace Ninject
{
    public interface IKernel : IDisposable
    {
        BindingTo<T> Bind<T>();
        object TryGet(Type type);
    }

    public class BindingTo<T>
    {
        private readonly Dictionary<Type, Func<IKernel, object>> bindings;

        public BindingTo(Dictionary<Type, Func<IKernel, object>> bindings)
        {
            this.bindings = bindings;
        }

        public void To<TImplementation>() where TImplementation : T
        {
            this.bindings[typeof(T)] = k => k.TryGet(typeof(TImplementation));
        }

        public void ToMethod(Func<IKernel, T> method)
        {
            this.bindings[typeof(T)] = k => method(k);
        }
    }

    public class StandardKernel : IKernel
    {
        private readonly Dictionary<Type, Func<IKernel, object>> bindings = new Dictionary<Type, Func<IKernel, object>>();

        public BindingTo<T> Bind<T>()
        {
            return new BindingTo<T>(this.bindings);
        }

        /// <summary>Builds a bound type, or an unbound class whose constructor's parameters can all be built; else null.</summary>
        public object TryGet(Type type)
        {
            Func<IKernel, object> binding;
            if (this.bindings.TryGetValue(type, out binding))
                return binding(this);
            if (type.IsAbstract || type.IsInterface)
                return null;
            foreach (var constructor in type.GetConstructors().OrderByDescending(c => c.GetParameters().Length))
            {
                var arguments = constructor.GetParameters().Select(p => this.TryGet(p.ParameterType)).ToArray();
                if (arguments.All(a => a != null))
                    return constructor.Invoke(arguments);
            }
            return null;
        }

        public void Dispose()
        {
            this.bindings.Clear();
        }
    }
}

namespace Ninject.Web.Common
{
    public class Bootstrapper
    {
        private static IKernel kernel;

        public IKernel Kernel
        {
            get { return kernel; }
        }

        public void Initialize(Func<IKernel> createKernel)
        {
            kernel = createKernel();
            DependencyResolver.SetResolver(t => kernel.TryGet(t), t => new[] { kernel.TryGet(t) }.Where(o => o != null));
        }

        public void ShutDown()
        {
            kernel.Dispose();
        }
    }

    /// <summary>Ninject's request-scope module; this kernel keeps no request scope, so it has nothing to release.</summary>
    public class OnePerRequestHttpModule : IHttpModule
    {
        public virtual void Init(HttpApplication application)
        {
        }

        public void Dispose()
        {
        }
    }

    /// <summary>Starts the IHttpModule that the kernel binds.</summary>
    public class NinjectHttpModule : OnePerRequestHttpModule
    {
        public override void Init(HttpApplication application)
        {
            var module = (IHttpModule)new Bootstrapper().Kernel.TryGet(typeof(IHttpModule));
            if (module != null)
                module.Init(application);
        }
    }

    public class HttpApplicationInitializationHttpModule : OnePerRequestHttpModule
    {
    }
}
