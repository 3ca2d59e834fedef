/// <summary>
/// Config row for a gem-shop entry, loaded as a list by ConfigData. There it is found by ID or by
/// Code, and each lookup returns the first match or null, so IDs and Codes should be unique. Price
/// and PriceStr are both plain strings that this class neither parses nor checks. Count and
/// ObjectID are ints.
/// </summary>
public class ShopGemsItemCD  
{
    private int _ID;
    private int _Count;
    private string _Title;
    private int _ObjectID;
    private string _Icon;
    private string _PriceStr;
    private string _Code;
    private string _Name;
    private string _Price;
    public int ID
    {
        get { return _ID; }
        set { _ID = value; }
    }
    public string Title
    {
        get { return _Title; }
        set { _Title = value; }
    }
    public int Count
    {
        get { return _Count; }
        set { _Count = value; }
    }
    public int ObjectID
    {
        get { return _ObjectID; }
        set { _ObjectID = value; }
    }
    public string Icon
    {
        get { return _Icon; }
        set { _Icon = value; }
    }
    public string PriceStr
    {
        get { return _PriceStr; }
        set { _PriceStr = value; }
    }
    public string Code
    {
        get { return _Code; }
        set { _Code = value; }
    }
    public string Name
    {
        get { return _Name; }
        set { _Name = value; }
    }
    public string Price
    {
        get { return _Price; }
        set { _Price = value; }
    }
}
