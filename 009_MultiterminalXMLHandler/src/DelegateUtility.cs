/*
 * Converts a delegate to another delegate type with a compatible signature. Each entry of its
 * invocation list is rebuilt over the same target and method, so a multicast source comes back
 * combined and a null source gives null. Delegate.CreateDelegate throws when a method does not fit
 * the target type.
 */
using System;

namespace MultiterminalXMLHandler
{
    public static class DelegateUtility
    {
        public static T Cast<T>(Delegate source) where T : class
        {
            return Cast(source, typeof(T)) as T;
        }

        public static Delegate Cast(Delegate source, Type type)
        {
            if (source == null) return null;

            Delegate[] delegates = source.GetInvocationList();
            if (delegates.Length == 1)
                return Delegate.CreateDelegate(type,
                    delegates[0].Target, delegates[0].Method);

            Delegate[] delegatesDest = new Delegate[delegates.Length];
            for (int i = 0; i < delegates.Length; i++)
                delegatesDest[i] = Delegate.CreateDelegate(type,
                    delegates[i].Target, delegates[i].Method);
            return Delegate.Combine(delegatesDest);
        }
    }
}
