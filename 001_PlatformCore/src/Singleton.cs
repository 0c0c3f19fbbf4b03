/*
 * Creates one instance per derived type T on first request and returns that same object on every
 * later call. The static constructor rejects any T with a public constructor. The protected
 * constructor rejects any object whose type is not T. T's non-public constructor is found through
 * the binding flags and invoked under a lock on typeof(T).
 */
using System;
using System.Reflection;

namespace Platform.Core {
	public abstract class Singleton<T> where T : Singleton<T> {
		private const BindingFlags m_bindFlags = BindingFlags.Instance |
								BindingFlags.Public | BindingFlags.NonPublic;
		private const string NO_PUBLIC_CONSTRUCTOR =
				@"Singleton cannot be implemented in a class with a public and " +
					"parameterless constructor. Change it to a private constructor.";
		private const string CONSTRUCTION_ERROR =
				@"The Singleton couldn't be constructed.";
		private const string BAD_ARGUMENTS =
				@"The argument list provided does not match any available " +
					"constructor.";
		private const string BAD_TYPEOF_T =
				@"The generic argument should be the same Type as the " +
					"Singleton<T> implementing class.";

		static Singleton() {
			if (typeof(T).GetConstructors().Length > 0)
				throw new Exception(NO_PUBLIC_CONSTRUCTOR);
		}

		protected Singleton() {
			if (typeof(T) != GetType())
				throw new Exception(BAD_TYPEOF_T);
		}

		private static T m_Tinstance;

		/// <summary>
		/// Argument types come from each element's GetType, so a null element throws
		/// NullReferenceException; once the instance exists, the arguments are ignored.
		/// </summary>
		public static T Instance(params object[] args)
		{
			lock (typeof(T))
			{
				if (m_Tinstance == null)
				{
					Type[] argTypes;

					if (args == null || args.Length < 1)
						argTypes = Type.EmptyTypes;
					else
					{
						argTypes = new Type[args.Length];

						for (int i = 0; i < args.Length; i++)
						{
							argTypes[i] = args[i].GetType();
						}
					}
					ConstructorInfo construct = typeof(T).GetConstructor(m_bindFlags,
												null, argTypes, null);

					if (construct == null)
						throw new ArgumentException( BAD_ARGUMENTS, "args" );
					
					try
					{
					    // Construction failures are rethrown wrapped, so the cause is only in
					    // InnerException.
					    m_Tinstance = (T) construct.Invoke( args );
					}
					catch (Exception exc)
					{
					    throw new Exception( CONSTRUCTION_ERROR, exc );
					}
				}
			}
			return m_Tinstance;
		}
		
		public static T Instance()
		{
			lock (typeof(T))
			{
				if (m_Tinstance == null)
				{
					Type[] argTypes = Type.EmptyTypes;

					ConstructorInfo construct = typeof(T).GetConstructor( m_bindFlags, null, argTypes, null );

					if (construct == null)
						throw new ArgumentException( BAD_ARGUMENTS, "args" );
					
					try
					{
						m_Tinstance = (T) construct.Invoke(new Object[0]);
					}
					catch(Exception exc)
					{
						throw new Exception( CONSTRUCTION_ERROR, exc );
					}
				}
			}
			return m_Tinstance;
		}
	}
}
