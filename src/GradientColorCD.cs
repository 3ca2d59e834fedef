/// <summary>
/// Key-named pair of Top and Bottom color strings read from config.
/// ConfigData.GetGradientColorWithKey finds one by Key or falls back to fixed strings.
/// </summary>
public class GradientColorCD
{
    private string _key;
    /// <summary>
    /// 上颜色
    /// </summary>
	private string _Top;
    /// <summary>
    /// 下颜色
    /// </summary>
    private string _Bottom;
    public string Key
    {
        get { return _key; }
        set { _key = value; }
    }
	public string Top
	{
		get { return _Top; }
		set { _Top = value; }
	}
	public string Bottom
	{
		get { return _Bottom; }
		set { _Bottom = value; }
	}
}
