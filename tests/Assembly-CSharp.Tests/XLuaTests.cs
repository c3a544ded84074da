using XLua;
using Xunit;

// The hot-fix engine: downloaded Lua run through xLua (the stand-in on KeraLua's Lua 5.4), and the
// hot-fix hooks that let a Lua function take a C# method's place.
public class XLuaTests
{
	[Fact]
	public void AHotFixedMethodReturnsWhatItsLuaFunctionReturns()
	{
		LuaEnv env = new LuaEnv();
		RES_TestPayment message = new RES_TestPayment();
		message.orderNo = 41;
		Assert.Equal(RES_TestPayment.nMsgID, message.GetID());
		try
		{
			env.DoString("xlua.hotfix(CS.RES_TestPayment, 'GetID', function(self) return self.orderNo + 1 end)");
			Assert.Equal(42, message.GetID());
		}
		finally
		{
			env.DoString("xlua.hotfix(CS.RES_TestPayment, 'GetID', nil)");
		}
		Assert.Equal(RES_TestPayment.nMsgID, message.GetID());
	}

	[Fact]
	public void AnErrorInLuaComesBackAsALuaException()
	{
		LuaEnv env = new LuaEnv();
		RES_TestPayment message = new RES_TestPayment();
		message.goodsID = "ruby_10";
		try
		{
			env.DoString("xlua.hotfix(CS.RES_TestPayment, 'GetID', function(self) error('no id for ' .. self.goodsID) end)");
			LuaException e = Assert.Throws<LuaException>(() => message.GetID());
			Assert.Contains("no id for ruby_10", e.Message);
		}
		finally
		{
			env.DoString("xlua.hotfix(CS.RES_TestPayment, 'GetID', nil)");
		}
	}
}
