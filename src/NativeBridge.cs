/*
 * Forwards init, login and payment requests to native functions, passing each string argument
 * unchanged; every call carries an object name and function name, and payment also carries code,
 * name and price.
 */
using System.Runtime.InteropServices;

public class NativeBridge {
	
	/// <summary>
	/// "__Internal" makes these externs bind to symbols linked into the app's own executable, not
	/// to a separately loaded library.
	/// </summary>
	[DllImport ("__Internal")]
	private static extern void _Init (string objectname, string funcname);
	
	public static void Init(string objectname, string funcname)
	{
		_Init (objectname, funcname);
	}
	
	[DllImport ("__Internal")]
	private static extern void _Login (string objectname, string funcname);
	
	public static void Login(string objectname, string funcname)
	{
		_Login (objectname, funcname);
	}
	
	[DllImport ("__Internal")]
	private static extern void _Pay (string objectname, string funcname, string code, string name, string price);
	
	/// <summary>
	/// Price travels as a string, so its formatting is left to the caller.
	/// </summary>
	public static void Pay(string objectname, string funcname, string code, string name, string price)
	{
		_Pay (objectname, funcname, code, name, price);
	}
}
