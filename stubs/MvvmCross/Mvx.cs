// Replacement of MvvmCross's IoC container (MvvmCross isn't served here): singletons, types and
// constructor injection, written from what the Lansaria code calls.
using System.Reflection;
using MvvmCross.IoC;

namespace MvvmCross
{
    public static class Mvx
    {
        public static IMvxIoCProvider IoCProvider { get; set; } = new MvxIoCProvider();
    }
}

namespace MvvmCross.IoC
{
    public interface IMvxIoCProvider
    {
        void RegisterSingleton<TInterface>(TInterface theObject) where TInterface : class;
        void RegisterType<TFrom, TTo>() where TFrom : class where TTo : class, TFrom;
        T Resolve<T>() where T : class;
        object IoCConstruct(Type type);
    }

    public class MvxIoCProvider : IMvxIoCProvider
    {
        private readonly Dictionary<Type, Func<object>> _resolvers = new();

        public void RegisterSingleton<TInterface>(TInterface theObject) where TInterface : class
        {
            lock (_resolvers)
                _resolvers[typeof(TInterface)] = () => theObject;
        }

        public void RegisterType<TFrom, TTo>() where TFrom : class where TTo : class, TFrom
        {
            lock (_resolvers)
                _resolvers[typeof(TFrom)] = () => IoCConstruct(typeof(TTo));
        }

        public T Resolve<T>() where T : class => (T)Resolve(typeof(T));

        /// <summary>
        /// An unregistered type fails here with InvalidOperationException, where MvvmCross throws
        /// its own MvxIoCResolveException.
        /// </summary>
        private object Resolve(Type type)
        {
            Func<object> resolver;
            lock (_resolvers)
                if (!_resolvers.TryGetValue(type, out resolver))
                    throw new InvalidOperationException($"Nothing is registered for {type.FullName}.");

            return resolver();
        }

        /// <summary>
        /// Builds the type with its widest public constructor, each parameter resolved from the
        /// container.
        /// </summary>
        public object IoCConstruct(Type type)
        {
            ConstructorInfo constructor = type.GetConstructors().OrderByDescending(x => x.GetParameters().Length).First();
            return constructor.Invoke(constructor.GetParameters().Select(x => Resolve(x.ParameterType)).ToArray());
        }
    }
}
