/*
 * Declares interop types for calling Win32 and COM from managed code: command values for GetWindow
 * and the shell's folder-filter and memory-allocator COM interfaces. Each COM interface is bound
 * by its IID and derives from IUnknown, so its methods must keep the exact order of the native
 * vtable. PreserveSig makes each method return the native HRESULT or value unchanged instead of
 * turning failures into exceptions.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Platform.Core.Win32
{
	public enum GetWindow_Cmd
	{
		GW_HWNDFIRST = 0,
		GW_HWNDLAST = 1,
		GW_HWNDNEXT = 2,
		GW_HWNDPREV = 3,
		GW_OWNER = 4,
		GW_CHILD = 5,
		/// <summary>
		/// It has no explicit value, so it takes the next one after GW_CHILD, which is 6.
		/// </summary>
		GW_ENABLEDPOPUP
	}

	/// <summary>
	/// IFolderFilter is declared for managed code to implement, and an implementation is handed to
	/// the shell through IFolderFilterSite.SetFilter.
	/// </summary>
	[ComImport, GuidAttribute("9CC22886-DC8E-11d2-B1D0-00C04F8EEB3E"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IFolderFilter
	{
		[MethodImplAttribute(MethodImplOptions.PreserveSig)]
		int ShouldShow([In, MarshalAs(UnmanagedType.Interface)]object psf, IntPtr pidlFolder, IntPtr pidlItem);
		[MethodImplAttribute(MethodImplOptions.PreserveSig)]
		int GetEnumFlags([In, MarshalAs(UnmanagedType.Interface)]object psf, IntPtr pidlFolder, IntPtr phwnd, out uint pgrfFlags);
	}

	[ComImport, Guid("C0A651F5-B48B-11d2-B5ED-006097C686F6"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IFolderFilterSite
	{
		[MethodImplAttribute(MethodImplOptions.PreserveSig)]
		int SetFilter([In, MarshalAs(UnmanagedType.Interface)]object punk);
	}

	/// <summary>
	/// Only the methods after IUnknown's three are listed, because the runtime supplies
	/// QueryInterface, AddRef and Release for IUnknown-based interfaces; adding them here would
	/// shift every slot.
	/// </summary>
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("00000002-0000-0000-C000-000000000046")]
	public interface IMalloc
	{
		[MethodImplAttribute(MethodImplOptions.PreserveSig)]
		IntPtr Alloc([In]uint cb);
		[MethodImplAttribute(MethodImplOptions.PreserveSig)]
		IntPtr Realloc([In]IntPtr pv, [In]uint cb);
		[MethodImplAttribute(MethodImplOptions.PreserveSig)]
		void Free([In]IntPtr pv);
		[MethodImplAttribute(MethodImplOptions.PreserveSig)]
		uint GetSize([In]IntPtr pv);
		[MethodImplAttribute(MethodImplOptions.PreserveSig)]
		short DidAlloc(IntPtr pv);
		[MethodImplAttribute(MethodImplOptions.PreserveSig)]
		void HeapMinimize();
	}
}
