/// <summary>
/// Three operation kinds, Query, Enable and Disable, numbered 0 to 2.
/// </summary>
public enum OperationEnum
{
	Query,
	Enable,
	Disable
}
