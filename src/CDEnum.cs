/// <summary>
/// Category names that CDebug.Logx writes in brackets before each message.
/// </summary>
public enum CDEnum
{
	MAP,
}
