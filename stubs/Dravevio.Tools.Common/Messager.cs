// Stand-in for the maker's Dravevio.Tools.Common library, which no package registry serves:
// a message is handed to every handler subscribed to its type.
using System;
using System.Collections.Generic;

namespace Dravevio.Tools.Common.Messaging
{
    public class Messager
    {
        private readonly Dictionary<Type, List<Delegate>> handlers = new Dictionary<Type, List<Delegate>>();

        public static Messager Instance { get; } = new Messager();

        public void Subscribe<T>(Action<T> handler)
        {
            lock (handlers)
            {
                if (!handlers.TryGetValue(typeof(T), out var list))
                {
                    handlers[typeof(T)] = list = new List<Delegate>();
                }

                list.Add(handler);
            }
        }

        public void Publish<T>(T message)
        {
            Delegate[] subscribed;
            lock (handlers)
            {
                subscribed = handlers.TryGetValue(typeof(T), out var list) ? list.ToArray() : new Delegate[0];
            }

            foreach (Action<T> handler in subscribed)
            {
                handler(message);
            }
        }
    }
}
