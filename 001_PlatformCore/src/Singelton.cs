/*
 * Caches instances of T keyed by the argument list used to build them, so wrappers created with
 * equal arguments share one object. Each wrapper holds a KeyHolder made from its initialization
 * parameters. Instance looks that key up in a dictionary that a subclass supplies and, on a miss,
 * builds T through Activator.CreateInstance with those parameters. ThreadStaticSingelton keeps a
 * separate dictionary for each thread, while StaticSingelton shares one dictionary across threads
 * for each T. NaivSingelton stands apart and holds a single parameterless-built T for each closed
 * type.
 */
using System;
using System.Collections.Generic;


namespace Platform.Core
{
    public abstract class Singelton<T>
    {
        /// <summary>
        /// Starts as a null-parameter key, so wrappers built without parameters, including through
        /// the initialObject constructor, all map to the same dictionary slot.
        /// </summary>
        KeyHolder key = new KeyHolder(null);
        object[] m_initializationParameters;


        protected abstract Dictionary<KeyHolder, T> StoredInstances { get;}

        public Singelton()
        {

        }

        public Singelton(T initialObject)
        {
            // Overwrites whatever is cached under the null-parameter key in this dictionary, so
            // later parameterless wrappers return this object.
            StoredInstances[key] = initialObject;
        }


        public Singelton(params  object[] initializationParameters)
        {
            this.InitializationParameters = initializationParameters;
        }

        public T Instance
        {
            get
            {
                // Locking the dictionary makes the check and the create one step, so two readers
                // of a shared StaticSingelton dictionary cannot both build T for the same key.
                lock (StoredInstances)
                {
                    if (!StoredInstances.ContainsKey(key))
                        StoredInstances[key] = CreateNewInstance();
                    return StoredInstances[key];
                }
            }
        }

      

        public static implicit operator T(Singelton<T> value)
        {
            return value.Instance;

        }

        protected object[] InitializationParameters
        {
            get { return m_initializationParameters; }
            set
            {
                m_initializationParameters = value;
                // Rebuilding the key means a later Instance read looks up, or creates, the object
                // for the new parameters rather than the old ones.
                key = new KeyHolder(value);
            }
        }

        private T CreateNewInstance()
        {

            // A null parameter array selects T's parameterless constructor; otherwise the
            // constructor whose signature fits the arguments is chosen.
            return (T)Activator.CreateInstance(typeof(T), InitializationParameters);
        }


        protected class KeyHolder
        {

            readonly object[] parameters;

            internal KeyHolder(object[] parameters)
            {
                this.parameters = parameters;
            }
            public override bool Equals(object obj)
            {
                if (obj == null && parameters == null)
                    return true;
                else if (obj == null)
                    return false;
                else if (!(obj is KeyHolder))
                    return false;

                object[] otherParameters = ((KeyHolder)obj).parameters;

                // Null arrays equal only each other. Otherwise keys match when the lengths agree
                // and each pair of elements is equal by object.Equals, so {1, "a"} matches a
                // separate {1, "a"}.
                if (parameters == null || otherParameters == null)
                    return parameters == otherParameters;

                if (otherParameters.Length != parameters.Length)
                    return false;

                for (int i = 0; i < parameters.Length; i++)
                {
                    if (!object.Equals(parameters[i], otherParameters[i]))
                        return false;
                }

                return true;
            }

            public override int GetHashCode()
            {
                // XOR of the element hashes ignores order and null elements, so equal keys always
                // hash alike; for ints, {3, 5} gives 3 ^ 5 = 6.
                int result = 0;

                if (parameters == null)
                    return result;

                foreach (object parameter in parameters)
                {
                    if (parameter != null)
                        result = result ^ parameter.GetHashCode();
                }

                return result;
            }


        }


    }

    public class ThreadStaticSingelton<T> : Singelton<T>
         where T : class
    {

        public ThreadStaticSingelton(T initialObject) : base(initialObject) { }
        public ThreadStaticSingelton(params object[] initializationParameters) :base(initializationParameters) { }

        [ThreadStatic()]
        static Dictionary<KeyHolder, T> m_storedInstances;

        protected override Dictionary<KeyHolder, T> StoredInstances
        {
            get
            {
                // The thread-static field starts null on every thread, so each thread creates its
                // own dictionary on first use and never sees another thread's instances.
                if (m_storedInstances == null)
                    m_storedInstances = new Dictionary<KeyHolder, T>();
                return m_storedInstances;
            }
        }

    }




    public class StaticSingelton<T> : Singelton<T>
        where T : class
    {
        public StaticSingelton(T initialObject) : base(initialObject) { }
        public StaticSingelton(params object[] initializationParameters) : base(initializationParameters) { }


        static readonly Dictionary<KeyHolder, T> m_storedInstance=new Dictionary<KeyHolder, T> ();
        protected override Dictionary<KeyHolder, T> StoredInstances
        {
            get { return m_storedInstance; }
        }

    }



    public class NaivSingelton<T>
    where T : class, new()
    {
        /// <summary>
        /// Static per closed type T, so every NaivSingelton&lt;T&gt; wrapper returns the same
        /// object once it has been created.
        /// </summary>
        private static T _instance;

        public T Instance
        {
            get
            {

                if (_instance == null)
                    _instance = new T();
                return _instance;
            }
        }

        public static implicit operator T(NaivSingelton<T> value)
        {
            return value.Instance;

        }
    }


}
