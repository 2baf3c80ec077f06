// Start-up, login, visitor login, register, find password, logout, back and menus, through the
// login scene of the host's scene table against the server stand-in.
using Xunit;

public class LoginTests
{
	[Fact]
	public void EmptyPhoneShowsTheTip ()
	{
		using Game g = new Game ();
		g.Do ("click UIParentLogin.loginDown");
		Assert.Equal ("请输入正确的手机号码", g.Label ("tipsGo/lblContent"));
	}
}
