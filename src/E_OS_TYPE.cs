/// <summary>
/// OS types; OST_LEOPARD is the only value, numbered zero.
/// </summary>
public enum E_OS_TYPE
{
	OST_LEOPARD
}
