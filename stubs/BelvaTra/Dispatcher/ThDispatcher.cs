// Stand-in for the maker's message dispatcher: a module posts a message object, and the receivers
// registered for its type get it on the UI thread.
using System;
using System.Collections.Generic;

namespace BelvaTra.Dispatcher
{
    public class ThDispatcher
    {
        public static ThDispatcher Current { get; } = new ThDispatcher();

        private readonly Dictionary<Type, List<Action<object>>> _receivers = new Dictionary<Type, List<Action<object>>>();

        public void Register<T>(Action<T> receiver)
        {
            lock (_receivers)
            {
                if (!_receivers.TryGetValue(typeof(T), out var list))
                {
                    _receivers[typeof(T)] = list = new List<Action<object>>();
                }
                list.Add(msg => receiver((T)msg));
            }
        }

        public void PostMessage(object msg)
        {
            List<Action<object>> receivers;
            lock (_receivers)
            {
                if (!_receivers.TryGetValue(msg.GetType(), out receivers))
                {
                    return;
                }
                receivers = new List<Action<object>>(receivers);
            }
            DispatcherHelper.InvokeOnUIAsync(() => receivers.ForEach(r => r(msg)));
        }
    }
}
