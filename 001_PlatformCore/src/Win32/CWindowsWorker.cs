/*
 * Keeps one CWindowWorker per window handle and moves all of them in a single deferred Win32
 * window-position batch.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Platform.Core.Win32
{
	public class CWindowsWorker
	{
		[DllImport("user32.dll")]
		static extern IntPtr BeginDeferWindowPos( int nNumWindows );

		[DllImport("user32.dll")]
		static extern bool EndDeferWindowPos( IntPtr hWinPosInfo ) ;

		readonly Dictionary<IntPtr, CWindowWorker> dic;

		public CWindowsWorker()
		{
			dic = new Dictionary<IntPtr, CWindowWorker>();
		}

		/// <summary>
		/// The worker is created on first access and cached, so repeated lookups return the same
		/// instance.
		/// </summary>
		public CWindowWorker this[Windows window]
		{
			get
			{
				if( !dic.ContainsKey((IntPtr)window))
				{
					dic.Add( (IntPtr)window, new CWindowWorker(window));
				}
				return dic[(IntPtr)window];
			}
		}

		public bool RePosition()
		{
			// The batch is sized to the number of cached workers. Each worker's InsertReposition
			// receives the current handle and returns the next. A zero handle ends the batch early
			// with false, and EndDeferWindowPos is never called.
			var oInfo = BeginDeferWindowPos( dic.Keys.Count );

			foreach(var oKey in dic.Keys)
			{
				oInfo = dic[oKey].InsertReposition( oInfo );

				if( oInfo == IntPtr.Zero ) return false;
			}
			return EndDeferWindowPos( oInfo );
		}


	}
}
