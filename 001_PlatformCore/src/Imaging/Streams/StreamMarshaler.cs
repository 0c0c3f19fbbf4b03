/*
 * Lets interop signatures pass streams across the COM boundary in both directions. Incoming native
 * IStream pointers become ComStream objects, and outgoing managed Stream objects are wrapped in
 * ManagedIStream and handed out as IStream pointers. The runtime gets the marshaler through
 * GetInstance, and every call shares the one instance cached there.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Platform.Core.Imaging.Streams
{
    /// <summary>
    /// Converts an unmanaged Component Object Model (COM) <see cref="IStream"/> to a managed
    /// <see cref="ComStream"/>.
    /// </summary>

    public class StreamMarshaler : ICustomMarshaler
    {
        private static StreamMarshaler marshaler;

        /// <summary>
        /// Converts an unmanaged COM IStream to a managed ComStream.
        /// </summary>
        /// <param name="pNativeData"></param>
        /// <returns></returns>
        public object MarshalNativeToManaged(IntPtr pNativeData)
        {
            //Test for a null pointer so the marshaler passes null values.
            if (pNativeData == IntPtr.Zero)
                return null;

            // Gets a runtime callable wrapper for the IUnknown pointer; the type test below then
            // checks whether the COM object answers to IStream.
            Object Unknown = Marshal.GetObjectForIUnknown(pNativeData);
            if (!(Unknown is IStream))
                throw new ArgumentException("The object must implement IStream.");
          
           return new ComStream((IStream)Unknown);
        }

        /// <summary>
        /// Returns a Object RCW of type IStream 
        /// </summary>
        /// <param name="ManagedObj"></param>
        /// <returns></returns>
        public IntPtr MarshalManagedToNative(object ManagedObj)
        {
			
            //Test for a null pointer so the marshaler passes null values.
            if (ManagedObj == null)
                return IntPtr.Zero;

			if(!(ManagedObj is System.IO.Stream))
				throw new MarshalDirectiveException("This custom marshaler must be used on Stream or a derived type.");

			// Any Stream subclass is accepted, and the wrapper is the object exposed to COM.
			ManagedIStream managedIStream = new ManagedIStream((System.IO.Stream) ManagedObj);
			// The returned native IStream pointer carries a reference added by
			// GetComInterfaceForObject.
			return Marshal.GetComInterfaceForObject(managedIStream, typeof(IStream));
        }
        /// <summary>
        /// Releases the COM pointer (actually, that should be handled by the
        /// .NET Runtime so by releasing the COM pointer we could cause crashes + should
        /// not try to do so)
        /// </summary>
        /// <param name="pNativeData"></param>
        public void CleanUpNativeData(IntPtr pNativeData)
        {

            // Drops one reference on whatever non-null pointer the runtime passes in.
            if (pNativeData != IntPtr.Zero)
                Marshal.Release(pNativeData);
        }

        /// <summary>
        /// No cleanup required. 
        /// </summary>
        /// <param name="ManagedObj"></param>
        public void CleanUpManagedData(Object ManagedObj)
        {

        }

        /// <summary>
        /// -1 tells the runtime there is no fixed native size, since this marshaler deals only in
        /// interface pointers.
        /// </summary>
        public int GetNativeDataSize()
        {
            // Not needed.
            return -1;
        }
        /// <summary>
        /// Creates an instance of the StreamMarshaler. 
        /// </summary>
        /// <param name="cookie"></param>
        /// <returns></returns>
        public static ICustomMarshaler GetInstance(string cookie)
        {
            // The cookie is ignored; the first call creates the instance and every later call
            // returns that same one.
            if (marshaler == null)
                marshaler = new StreamMarshaler();

            return marshaler;
        }
    }
}
