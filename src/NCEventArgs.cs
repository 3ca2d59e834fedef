/*
 * Event arguments carrying a single integer, passed as a Notification's param.
 */
using System;

public class NCEventArgs : EventArgs
{
    public int IntData;
}
