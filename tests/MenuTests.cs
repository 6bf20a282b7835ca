using UnityEngine;
using Xunit;

public class MenuTests {

	[Fact]
	public void LaunchShowsLogoThenMainMenuWithFirstLaunchCoins() {
		Game.Start();
		Game.Run("wait 5", "tap 640 360");
		Assert.NotNull(GameObject.Find("LogoScreenCanvas"));
		Assert.Null(GameObject.Find("MainMenuCanvas"));
		Assert.Equal(1, PlayerPrefs.GetInt("SoundIsOn"));
		Assert.Equal(5, PlayerPrefs.GetInt("TotalMissiles"));
		Assert.Equal(0, PlayerPrefs.GetInt("TerraFirmaUnlocked"));
		Game.Run("wait 7", "tap 640 360");
		Assert.NotNull(GameObject.Find("MainMenuCanvas"));
		Assert.Null(GameObject.Find("LogoScreenCanvas"));
		Assert.Equal("100", Game.Text("TotalCoins"));
		Assert.Equal("0", Game.Text("TotalMedals"));
		Assert.Equal(GameController.States.MainMenu, GameController.GetState());
	}
}
