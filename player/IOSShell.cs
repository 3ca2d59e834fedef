// Points NativeBridge's "__Internal" functions at the iOS shell stand-in (stubs/iOS) and lets its answers reach objects as UnitySendMessage does.
using System;
using System.IO;
using System.Runtime.InteropServices;
using UnityEngine;

public static unsafe class IOSShell
{
	static IntPtr _Library;

	public static void Attach()
	{
		// Repeated calls return here, so the library is loaded and the resolver is set only once
		// per run.
		if (_Library != IntPtr.Zero) return;
		_Library = NativeLibrary.Load(Path.Combine(AppContext.BaseDirectory, "libios_shell.so"));
		// Returning zero for any other library name leaves that import to the default lookup.
		NativeLibrary.SetDllImportResolver(typeof(NativeBridge).Assembly, (name, assembly, path) => name == "__Internal" ? _Library : IntPtr.Zero);
		var setSendMessage = (delegate* unmanaged<delegate* unmanaged<byte*, byte*, byte*, void>, void>)NativeLibrary.GetExport(_Library, "ios_shell_set_send_message");
		// Hands the shell a pointer to SendMessage; UnmanagedCallersOnly is what lets its address
		// be taken as an unmanaged function pointer.
		setSendMessage(&SendMessage);
	}

	[UnmanagedCallersOnly]
	static void SendMessage(byte* objectname, byte* funcname, byte* message)
	{
		Host.SendMessageLater(Marshal.PtrToStringUTF8((IntPtr)objectname), Marshal.PtrToStringUTF8((IntPtr)funcname), Marshal.PtrToStringUTF8((IntPtr)message));
	}
}
