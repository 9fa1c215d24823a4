using System;
using System.Reflection;

namespace Tests.Facades
{
    /// <summary>
    /// An interface whose every call goes to one handler, given the method and its arguments.
    /// </summary>
    public class Fake<T> : DispatchProxy where T : class
    {
        private Func<MethodInfo, object[], object> _handler;

        protected override object Invoke(MethodInfo method, object[] args) => _handler(method, args);

        public static T Of(Func<MethodInfo, object[], object> handler)
        {
            var proxy = Create<T, Fake<T>>();
            ((Fake<T>)(object)proxy)._handler = handler;
            return proxy;
        }
    }
}
