/*
 * Holds one achievement definition with a title, content text, a description ID and three arrays
 * of icon names, max counts and experience values. Each array starts with three slots. The getters
 * hand out the same array objects, so callers can edit their elements in place or swap in arrays
 * of another length.
 */
using UnityEngine;

public class AchDataCD
{
    private int _ID;
    private string _Title;
    private string _Content;
    private int _DesID;
    private string[] _Icon = new string[3];
    private int[] _MaxTimes = new int[3];
    private int[] _Exp = new int[3];

    public int ID
    {
        get {return _ID;}
        set {_ID = value;}
    }
    public string Title
    {
        get {return _Title;}
        set {_Title = value;}
    }
    public string[] Icon
    {
        get {return _Icon;}
        set {_Icon = value;}
    }
    public int[] MaxTimes
    {
        get {return _MaxTimes;}
        set { _MaxTimes = value;}
    }
    public string Content
    {
        get { return _Content; }
        set { _Content = value; }
    }
    public int[] Exp
    {
        get { return _Exp; }
        set { _Exp = value; }
    }

    public int DesID
    {
        get { return _DesID; }
        set { _DesID = value; }
    }
}
