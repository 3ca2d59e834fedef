/*
 * Boots the game with the iOS shell attached, pays through the native bridge, and checks a tenth
 * of a second later that gems are unchanged and no pay-result dialog exists.
 */
using Xunit;

/// <summary>Job 40: the iOS native bridge reaches the iOS shell stand-in.</summary>
public class NativeBridgeTests : GameTest
{
	[Fact]
	public void PayThroughTheIOSShellAnswersUnpaidAndCreditsNothing()
	{
		Boot();
		IOSShell.Attach();
		int gems = Save.GetSpecialPropDataWithID(10000).Count;
		NativeBridge.Init("Platform", "PayResult");
		NativeBridge.Pay("Platform", "PayResult", "gems_60", "60 gems", "6");
		Run(0.1f);
		Assert.Equal(gems, Save.GetSpecialPropDataWithID(10000).Count);
		Assert.Null(UnityEngine.GameObject.Find("DialogCanvas/PayResult(Clone)"));
	}
}
