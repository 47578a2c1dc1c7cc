// Stand-in for the designer's Common library: the control catalog, its thumbnails, and the host's
// dependency injection (the Autofac container built from [Register] attributes, then the [Module]s started).
using System;
using System.Linq;
using System.Reflection;
using Autofac;
using Tomato.Modularity;
using UnityEngine;

namespace Common
{
    public interface IControlInfo
    {
        string ControlName { get; }
        Texture2D ThumbnailTexture { get; }
        string Type { get; }
        string Tooltip { get; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ControlCatalogAttribute : Attribute
    {
        public enum CatalogType
        {
            UIControl
        }

        public enum ControlType
        {
            Group
        }

        public CatalogType Type { get; set; }
        public ControlType controlType { get; set; }
    }

    public static class ResourceLoader
    {
        // No art ships: a thumbnail is a blank placeholder named after its control type.
        public static Texture2D GetThumbnail(string type)
        {
            return new Texture2D { name = type };
        }
    }

    public static class DependencyInjection
    {
        public static IContainer Container { get; private set; }

        // The host's start: registers each [Register] class of the assemblies under its key,
        // then initializes each [Module] that is not OnDemand.
        public static void Load(params Assembly[] assemblies)
        {
            var builder = new ContainerBuilder();
            var types = assemblies.SelectMany(assembly => assembly.GetTypes()).ToList();
            foreach (var type in types)
                foreach (var register in type.GetCustomAttributes<RegisterAttribute>(false))
                    builder.RegisterType(type).Keyed(register.Key, register.Service);
            Container = builder.Build();

            foreach (var type in types)
            {
                var module = type.GetCustomAttribute<ModuleAttribute>(false);
                if (module != null && !module.OnDemand)
                    ((IModule)Activator.CreateInstance(type)).Initialize(null);
            }
        }
    }
}
