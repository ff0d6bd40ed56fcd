/*
 * Keeps key-value pairs in a Hashtable for lookup and also threads every entry onto a doubly
 * linked list headed by a sentinel node, so the entries can be walked. New keys are linked right
 * after the sentinel, so iteration yields the newest key first. Re-adding an existing key only
 * replaces its value in place. Remove unlinks a node but keeps its own next pointer and flags it
 * deleted, so a HashIterator standing on that node can still move on.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace Valvobex.geom.hash
{
    /// <summary>
    /// Hash作为中继，其核心作用是对Hashtable的“遍历”方法。
    /// hash只有remove操作是惰性删除，因此在actionscript中可以在遍历过程中调用remove操作。
    /// </summary>
    public class Hash
    {
        /// <summary>
        /// Sentinel head with null key and value. Iteration never returns it, and its next is the
        /// most recently added live entry.
        /// </summary>
        private KeyValueVO<object, object> _first;
        private Hashtable _dict;

        /// <summary>
        /// 构造Hash对象
        /// </summary>
        public Hash()
        {
            init();
        }

        private void init()
        {
            _first = new KeyValueVO<object, object>(null, null);
            _dict = new Hashtable();
        }

        /// <summary>
        /// key-value对个数
        /// </summary>
        public int Count { get { return _dict.Count; } }

        /// <summary>
        /// 清除所有元素
        /// </summary>
        public void Clear()
        {
            _dict.Clear();
            _first.next = null;
        }

        /// <summary>
        /// 增加key-value对
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void Add(object key, object value)
        {
            // Hashtable returns null for a missing key, so result is null exactly when the key is
            // new; a null key throws inside the Hashtable.
            KeyValueVO<object, object> result = _dict[key] as KeyValueVO<object, object>;
            if (result == null)
            {
                result = new KeyValueVO<object, object>(key, value);
                _dict.Add(key, result);
                if (_first.next == null)
                    _first.next = result;
                else
                {
                    // Insertion at the head: after adding A and then B, the list is sentinel, B,
                    // A.
                    _first.next.prev = result;
                    result.next = _first.next;
                    _first.next = result;
                }
                result.prev = _first;
            }
            else
                result.value = value;
        }

        /// <summary>
        /// 移除一个key-value对
        /// </summary>
        /// <param name="key">移除key</param>
        public void Remove(object key)
        {
            KeyValueVO<object, object> result = _dict[key] as KeyValueVO<object, object>;
            if (result != null)
            {
                _dict.Remove(key);
                // Clearing the node and setting isDelete lets an iterator still holding it skip
                // it, while its kept next pointer lets that iterator continue.
                result.key = null;
                result.value = null;
                result.isDelete = true;
                result.prev.next = result.next;
                if (result.next != null)
                    result.next.prev = result.prev;
            }
        }

        /// <summary>
        /// 获取Hash类所提供了遍历方法，调用一次MoveNext可以找到下一个节点，
        /// 遍历过程中可以调用Remove方法。
        /// 
        /// 实例： Hash hs = new Hash();
        ///        IIterator iter = hs.Iterator;
        ///        while (iter.MoveNext())
        ///        {
        ///            int key = (int)iter.Key;
        ///            int value = (int)iter.Value;
        ///            ......
        ///        }
        /// </summary>
        public IIterator Iterator
        {
            // Each call starts a fresh iterator at the sentinel, so the first MoveNext lands on
            // the newest entry.
            get { return new HashIterator(_first); }
        }

        /// <summary>
        /// 是否包含某个key
        /// </summary>
        /// <param name="key">key</param>
        /// <returns></returns>
        public bool Contains(object key)
        {
            return _dict.Contains(key);
        }

        /// <summary>
        /// 是否包含某个key
        /// </summary>
        /// <param name="key">key</param>
        /// <returns></returns>
        public bool ContainsKey(object key)
        {
            // Gives the same answer as Contains for a Hashtable.
            return _dict.ContainsKey(key);
        }

        /// <summary>
        /// 索引器get一个value；索引器set等于Add函数
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public object this[object key]
        {
            get 
            {
                // A missing key and a key stored with a null value both yield null here.
                KeyValueVO<object, object> result = _dict[key] as KeyValueVO<object, object>;
                if (result != null)
                {
                    return result.value;
                }
                return null;
            }
            set
            {
                Add(key, value);
            }
        }

        class HashIterator : IIterator
        {
            KeyValueVO<object, object> _node;
            public HashIterator(KeyValueVO<object, object> node)
            {
                _node = node;
            }

            public override bool MoveNext()
            {
                // Nodes flagged deleted are skipped, so entries removed during iteration are not
                // returned.
                while (_node.next != null)
                {
                    _node = _node.next;
                    if (!_node.isDelete)
                    {
                        Key = _node.key;
                        Value = _node.value;
                        return true;
                    }
                }
                // Key and Value are reset so no stale pair remains after MoveNext returns false.
                Key = null;
                Value = null;
                return false;
            }
        }
    }
}
