/// <summary>
/// Start and Stop each call Module1.CCDMonSrv_initClient, then send a START or STOP request with
/// empty content. Command does nothing.
/// </summary>
public class ClienOperation
{
	public ClienOperation()
	{
	}

	public virtual void Start()
	{
		Module1.CCDMonSrv_initClient();
		UtilFuncs.OperateCcdbyService(CCDMonSrv.REQTYPE.START, string.Empty);
	}

	public virtual void Stop()
	{
		Module1.CCDMonSrv_initClient();
		UtilFuncs.OperateCcdbyService(CCDMonSrv.REQTYPE.STOP, string.Empty);
	}

	public virtual void Command(int cmdId, string content)
	{
	}
}
