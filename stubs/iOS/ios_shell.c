/* Stand-in for the iOS shell that NativeBridge's [DllImport("__Internal")] functions reach on a phone:
   each call answers through the callback it is given (object name, method name), as UnitySendMessage does.
   There is no store here, so a payment always answers unpaid. */

typedef void (*send_message_fn)(const char *objectname, const char *funcname, const char *message);

static send_message_fn send_message;

/* The host hands in its UnitySendMessage before any call. */
void ios_shell_set_send_message(send_message_fn fn)
{
	send_message = fn;
}

static void answer(const char *objectname, const char *funcname, const char *message)
{
	if (send_message)
		send_message(objectname, funcname, message);
}

void _Init(const char *objectname, const char *funcname)
{
	answer(objectname, funcname, "done");
}

void _Login(const char *objectname, const char *funcname)
{
	answer(objectname, funcname, "done");
}

void _Pay(const char *objectname, const char *funcname, const char *code, const char *name, const char *price)
{
	(void)code; (void)name; (void)price;
	answer(objectname, funcname, "unpaid");
}
