using System;
using System.Collections.Generic;

namespace Platform.Core.Collections
{
    /// <summary>
    /// An object that a pool lends out; it tells the pool through Disposing when it is free again.
    /// </summary>
    public interface IObjectPoolObject
    {
        string Name { get; }

        event EventHandler<ObjectPoolEventArgs> Disposing;
    }

    /// <summary>
    /// Names the pooled object that was given back.
    /// </summary>
    public class ObjectPoolEventArgs : EventArgs
    {
        #region Members
        private readonly int m_intObjectID;
        private readonly string m_strObjectName;
        #endregion

        #region Constructor
        public ObjectPoolEventArgs(int objectID, string objectName)
        {
            m_intObjectID = objectID;
            m_strObjectName = objectName;
        }
        #endregion

        #region Properties
        public int ObjectID
        {
            get { return m_intObjectID; }
        }

        public string ObjectName
        {
            get { return m_strObjectName; }
        }
        #endregion
    }

    /// <summary>
    /// A fixed set of objects lent out one at a time (the first free one) and taken back when
    /// the object raises Disposing.
    /// </summary>
    public class ObjectPool<T> : Singleton<ObjectPool<T>> where T : class, IObjectPoolObject
    {
        #region Members
        private readonly List<T> m_lstFreeObjects = new List<T>();
        #endregion

        #region Events
        /// <summary>
        /// Raised when a lent object has come back to the pool.
        /// </summary>
        public event EventHandler<ObjectPoolEventArgs> ObjectPoolObjectReleased;
        #endregion

        #region Constructor
        private ObjectPool()
        {
        }
        #endregion

        #region Methods
        /// <summary>
        /// Puts the objects into the pool, all of them free.
        /// </summary>
        public void InitializePool(List<T> objects)
        {
            foreach (T objItem in objects)
            {
                if (m_lstFreeObjects.Contains(objItem))
                    continue;
                m_lstFreeObjects.Add(objItem);
                objItem.Disposing += PoolObject_Disposing;
            }
        }

        /// <summary>
        /// Lends out the first free object, or null when all are lent out.
        /// </summary>
        public T GetObjectFromPool()
        {
            if (m_lstFreeObjects.Count == 0)
                return null;
            T objItem = m_lstFreeObjects[0];
            m_lstFreeObjects.RemoveAt(0);
            return objItem;
        }

        private void PoolObject_Disposing(object sender, ObjectPoolEventArgs e)
        {
            T objItem = (T)sender;
            if (m_lstFreeObjects.Contains(objItem))
                return;
            m_lstFreeObjects.Add(objItem);
            if (ObjectPoolObjectReleased != null)
                ObjectPoolObjectReleased(this, e);
        }
        #endregion
    }
}
