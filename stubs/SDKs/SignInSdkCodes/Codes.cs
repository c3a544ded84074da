// Stand-in for the code enums of the platform sign-in SDK that src/LineSDKController.cs reads: ERROR_CODE,
// LOGIN_TYPE, OS_TYPE, LOG_LEVEL and RANKING_FACTOR, with the members it names. The numbers are this
// stand-in's own (error codes start at 1 so none reads as "no error"); no SDK sends them here.

public enum ERROR_CODE
{
	ERROR_CODE_PAIRING_FAILED = 1,
	ERROR_CODE_NEED_RELOGIN,
	ERROR_CODE_USIM_NOT_ALLOWED
}

public enum LOGIN_TYPE
{
	GUEST,
	LINE
}

public enum OS_TYPE
{
	V1 = 1
}

public enum LOG_LEVEL
{
	Warn
}

public enum RANKING_FACTOR
{
	TOTAL_CROWN
}
