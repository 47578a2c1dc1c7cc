// Stand-in for the designer's addition to the Autofac namespace: the [Register(service, key)] attribute
// that the host reads to build its container (see Common.DependencyInjection). Autofac itself is the real package.
using System;

namespace Autofac
{
    [AttributeUsage(AttributeTargets.Class)]
    public class RegisterAttribute : Attribute
    {
        public RegisterAttribute(Type service, object key)
        {
            Service = service;
            Key = key;
        }

        public Type Service { get; }
        public object Key { get; }
    }
}
