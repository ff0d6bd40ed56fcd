/*
 * Keeps a per-instance table from event-type strings to sets of listener delegates, and calls
 * those listeners synchronously when an event is dispatched. Registering finds or creates the Hash
 * for a type and stores the delegate as both its key and its value. Dispatching walks that Hash
 * through its IIterator and invokes each delegate with the given arguments, with
 * UEvent.currentTarget pointing at this dispatcher for the whole walk. Queries and removals look
 * up the same table and return false or do nothing when the type is absent. All four callback
 * arities share one table, so a type must be dispatched with the same delegate signature its
 * listeners were registered with.
 */
using System;
using System.Collections.Generic;
using Valvobex.geom.hash;
using System.Collections;

namespace Valvobex.events
{
    public class EventDispatcher
    {
        public delegate void Callback();
        public delegate void Callback<T>(T arg);
        public delegate void Callback<T1, T2>(T1 arg1, T2 arg2);
        public delegate void Callback<T1, T2, T3>(T1 arg1, T2 arg2, T3 arg3);

        /// <summary>
        /// The Hash for a type is created on the first registration and reused by later ones; the
        /// listener itself is the key, which is what hasEventListener and removeEventListener look
        /// up.
        /// </summary>
        public virtual void addEventListener(string type, Callback listener)
        {
            Hash hs;
            if (_dict.Contains(type))
                hs = _dict[type] as Hash;
            else
            {
                hs = new Hash();
                _dict.Add(type, hs);
            }
            hs.Add(listener, listener);
        }
        public virtual void addEventListener<T>(string type, Callback<T> listener)
        {
            Hash hs;
            if (_dict.Contains(type))
                hs = _dict[type] as Hash;
            else
            {
                hs = new Hash();
                _dict.Add(type, hs);
            }
            hs.Add(listener, listener);
        }
        public virtual void addEventListener<T1, T2>(string type, Callback<T1, T2> listener)
        {
            Hash hs;
            if (_dict.Contains(type))
                hs = _dict[type] as Hash;
            else
            {
                hs = new Hash();
                _dict.Add(type, hs);
            }
            hs.Add(listener, listener);
        }
        public virtual void addEventListener<T1, T2, T3>(string type, Callback<T1, T2, T3> listener)
        {
            Hash hs;
            if (_dict.Contains(type))
                hs = _dict[type] as Hash;
            else
            {
                hs = new Hash();
                _dict.Add(type, hs);
            }
            hs.Add(listener, listener);
        }

        public virtual void dispatchEvent(string type)
        {
            Hash hs = null;

            // A dispatch from inside a listener gives the outer one its target back when it ends.
            EventDispatcher outer = UEvent.currentTarget;
            UEvent.currentTarget = this;
            // The try/finally restores the previous target even when a listener throws; that
            // exception still leaves the dispatch, and any listeners not yet reached are skipped.
            try
            {
                // The Hashtable indexer gives null for an unregistered type, so dispatching an
                // event with no listeners does nothing; a null type makes Hashtable throw
                // ArgumentNullException.
                if ((hs = _dict[type] as Hash) != null)
                {
                    IIterator iter = hs.Iterator;
                    // The as cast gives null when a stored delegate has a different signature. For
                    // example, a Callback<int> registered under "hit" and dispatched through the
                    // no-argument overload would be invoked as null and throw. Each listener under
                    // a type must therefore match this overload's delegate type exactly.
                    while (iter.MoveNext())
                    {
                        (iter.Value as Callback)();
                    }
                }
            }
            finally
            {
                UEvent.currentTarget = outer;
            }
        }
        /// <summary>
        /// Same flow as the no-argument overload; the single argument is passed unchanged to every
        /// listener in iteration order.
        /// </summary>
        public virtual void dispatchEvent<T>(string type, T arg)
        {
            Hash hs = null;

            // A dispatch from inside a listener gives the outer one its target back when it ends.
            EventDispatcher outer = UEvent.currentTarget;
            UEvent.currentTarget = this;
            try
            {
                if ((hs = _dict[type] as Hash) != null)
                {
                    IIterator iter = hs.Iterator;
                    while (iter.MoveNext())
                    {
                        (iter.Value as Callback<T>)(arg);
                    }
                }
            }
            finally
            {
                UEvent.currentTarget = outer;
            }
        }
        /// <summary>
        /// Two-argument form of the same dispatch; both arguments reach every listener unchanged.
        /// </summary>
        public virtual void dispatchEvent<T1, T2>(string type, T1 arg1, T2 arg2)
        {
            Hash hs = null;

            // A dispatch from inside a listener gives the outer one its target back when it ends.
            EventDispatcher outer = UEvent.currentTarget;
            UEvent.currentTarget = this;
            try
            {
                if ((hs = _dict[type] as Hash) != null)
                {
                    IIterator iter = hs.Iterator;
                    while (iter.MoveNext())
                    {
                        (iter.Value as Callback<T1, T2>)(arg1, arg2);
                    }
                }
            }
            finally
            {
                UEvent.currentTarget = outer;
            }
        }
        /// <summary>
        /// Three-argument form; like the others, it casts every stored listener to this exact
        /// delegate type.
        /// </summary>
        public virtual void dispatchEvent<T1, T2, T3>(string type, T1 arg1, T2 arg2, T3 arg3)
        {
            Hash hs = null;

            // A dispatch from inside a listener gives the outer one its target back when it ends.
            EventDispatcher outer = UEvent.currentTarget;
            UEvent.currentTarget = this;
            try
            {
                if ((hs = _dict[type] as Hash) != null)
                {
                    IIterator iter = hs.Iterator;
                    while (iter.MoveNext())
                    {
                        (iter.Value as Callback<T1, T2, T3>)(arg1, arg2, arg3);
                    }
                }
            }
            finally
            {
                UEvent.currentTarget = outer;
            }
        }

        public virtual bool hasEventListener(string type)
        {
            Hash hs = _dict[type] as Hash;
            // Removing listeners leaves an emptied Hash in the table, so finding an entry alone
            // does not prove a listener exists; Count must also be above zero.
            return hs != null && hs.Count > 0;
        }
        public virtual bool hasEventListener(string type, Callback listener)
        {
            Hash hs;
            // Returns false both for an unknown type and for a listener that was never added under
            // this type.
            if ((hs = _dict[type] as Hash) != null)
                return hs.Contains(listener);
            return false;
        }
        public virtual bool hasEventListener<T>(string type, Callback<T> listener)
        {
            Hash hs;
            if ((hs = _dict[type] as Hash) != null)
                return hs.Contains(listener);
            return false;
        }
        public virtual bool hasEventListener<T1, T2>(string type, Callback<T1, T2> listener)
        {
            Hash hs;
            if ((hs = _dict[type] as Hash) != null)
                return hs.Contains(listener);
            return false;
        }
        public virtual bool hasEventListener<T1, T2, T3>(string type, Callback<T1, T2, T3> listener)
        {
            Hash hs;
            if ((hs = _dict[type] as Hash) != null)
                return hs.Contains(listener);
            return false;
        }

        public virtual void removeEventListener(string type, Callback listener)
        {
            Hash hs;
            // An unknown type is silently ignored. The type's Hash stays in the table even after
            // its last listener is removed.
            if ((hs = _dict[type] as Hash) != null)
                hs.Remove(listener);
        }
        public virtual void removeEventListener<T>(string type, Callback<T> listener)
        {
            Hash hs;
            if ((hs = _dict[type] as Hash) != null)
                hs.Remove(listener);
        }
        public virtual void removeEventListener<T1, T2>(string type, Callback<T1, T2> listener)
        {
            Hash hs;
            if ((hs = _dict[type] as Hash) != null)
                hs.Remove(listener);
        }
        public virtual void removeEventListener<T1, T2, T3>(string type, Callback<T1, T2, T3> listener)
        {
            Hash hs;
            if ((hs = _dict[type] as Hash) != null)
                hs.Remove(listener);
        }

        /// <summary>
        /// Empties every per-type Hash and then drops all types, so every hasEventListener call
        /// returns false until listeners are added again.
        /// </summary>
        public virtual void removeAllEventListener()
        {
            Hash hs;
            foreach (DictionaryEntry entry in _dict)
            {
                hs = entry.Value as Hash;
                if (hs != null)
                    hs.Clear();
            }
            _dict.Clear();
        }

        /// <summary>
        /// Maps each event-type string to the Hash of its listeners. The Hashtable holds object
        /// values, which is why each read uses an as Hash cast.
        /// </summary>
        private Hashtable _dict = new Hashtable();
    }
}
