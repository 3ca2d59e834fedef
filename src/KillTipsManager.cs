using System.Collections.Generic;

/// <summary>
/// Queue of kill messages waiting for the kill feed, oldest first.
/// </summary>
public class KillTipsManager
{
    private static KillTipsManager _Instance;
    private List<KillMessage> _KillMessages = new List<KillMessage>();

    public static KillTipsManager Instance
    {
        get
        {
            if (_Instance == null) _Instance = new KillTipsManager();
            return _Instance;
        }
    }

    public void addKillMessage(int continuityKill, string killerName, string victimName)
    {
        KillMessage msg = new KillMessage();
        msg.KillValue = continuityKill;
        msg.WinName = killerName;
        msg.DieName = victimName;
        _KillMessages.Add(msg);
    }

    /// <summary>
    /// Returns null when no message is waiting.
    /// </summary>
    public KillMessage GetFirstKillMessage()
    {
        return _KillMessages.Count > 0 ? _KillMessages[0] : null;
    }

    public void RemoveKillMessage(KillMessage msg)
    {
        _KillMessages.Remove(msg);
    }
}
