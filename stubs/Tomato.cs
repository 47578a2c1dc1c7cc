// Stand-in for the designer's Tomato library: modules that the host starts, and its exceptions.
using System;

namespace Tomato.Modularity
{
    public interface IModule
    {
        void Initialize(object parameter);
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ModuleAttribute : Attribute
    {
        public string ModuleName { get; set; }
        public bool OnDemand { get; set; }
    }
}

namespace Tomato.Exceptions
{
    public class NotFoundComponentException : Exception
    {
        public NotFoundComponentException(string message) : base(message)
        {
        }
    }
}
