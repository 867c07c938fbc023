// Stand-in for WebActivatorEx, which no registry here serves: runs the methods that its attributes name
// before the site starts and when it stops.
using System;
using System.Linq;
using System.Reflection;

[assembly: System.Web.PreApplicationStartMethod(typeof(WebActivatorEx.ActivationManager), "Run")]

namespace WebActivatorEx
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public class PreApplicationStartMethodAttribute : Attribute
    {
        public PreApplicationStartMethodAttribute(Type type, string methodName)
        {
            this.Method = type.GetMethod(methodName);
        }

        public MethodInfo Method { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public class ApplicationShutdownMethodAttribute : PreApplicationStartMethodAttribute
    {
        public ApplicationShutdownMethodAttribute(Type type, string methodName) : base(type, methodName)
        {
        }
    }

    public static class ActivationManager
    {
        public static void Run()
        {
            // This reads only this assembly's attributes, whereas WebActivatorEx scans the
            // assemblies in the site's bin folder.
            var attributes = typeof(ActivationManager).Assembly.GetCustomAttributes<PreApplicationStartMethodAttribute>().ToList();
            foreach (var a in attributes.Where(a => !(a is ApplicationShutdownMethodAttribute)))
                a.Method.Invoke(null, null);
            AppDomain.CurrentDomain.DomainUnload += (s, e) =>
            {
                foreach (var a in attributes.OfType<ApplicationShutdownMethodAttribute>())
                    a.Method.Invoke(null, null);
            };
        }
    }
}
