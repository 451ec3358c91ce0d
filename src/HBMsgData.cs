/// <summary>
/// Field-only data holders with no behaviour. HBConfig is the type the shown code passes around: it
/// feeds the reward window, and HBDropProxy carries it until the drop is clicked.
/// </summary>
public class HBConfig
{
    public string configId;
    /// <summary>
    /// ShowHBInterAD rejects configs whose value is zero or less.
    /// </summary>
    public int value;
    public int videovalue;
    public int sourceId;
    public int type;
    public int rid;
    public bool closeable;
    public float doublevalue;
}

public class HBChange
{
    public int addAmount;
    public int userAmount;
}

public class HBGetResult
{
    public int code;
    public string configId;
    public string msg;
    public int reward;
}

public class HBWithDrawResult
{
    public int code;
    public string msg;
    public bool refresh;
}

public class HBWithDrawConfig
{
    public int id;
    public float balance;
    public int type;
    public int residue;
    public int daysUp;
}

/// <summary>
/// data is kept as a single string, and nothing here parses it.
/// </summary>
public class HBWithDrawRecord
{
    public int code;
    public string msg;
    public string data;
}

/// <summary>
/// The configs are held as one string, not as a list of HBWithDrawConfig.
/// </summary>
public class NewHBWithDrawConfig
{
    public string withdrawConfigs;
}

public class HBWithDrawRecordData
{
    public int id;
    public string date;
    public float amount;
    public int status;
    public string msg;
    public string info;
}

public class WXBindInfo
{
    public int code;
    public string msg;
}

public class ToastMsg
{
    public string msg;
}
