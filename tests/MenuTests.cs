using UnityEngine;
using Xunit;

public class MenuTests : SahneTesti
{
	[Fact]
	public void M1_AcilisBirSaniyeSonraSahne1Yukler()
	{
		SahneKur.Acilis();
		Host.Run(0.9f);
		Assert.Equal(-1, Host.LoadedScene);
		Host.Run(0.2f);
		Assert.Equal(1, Host.LoadedScene);
	}
}
