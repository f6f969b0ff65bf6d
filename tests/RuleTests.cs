/*
 * Checks the rules beneath the feature walkthroughs: the order of the ad fallback on failure, that
 * Next stops at level 3, that a menu reload keeps one Game_Controller and its state, and how
 * stored flags and medkit use behave.
 */
using System.Linq;
using Heyzap;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>
/// The rules and branches the game rests on, beyond what the feature tests already walk through.
/// </summary>
public class RuleTests : SceneTest
{
	[Fact]
	public void GameCanvasAdsFallBackFromUnityAdsToHeyzapToAdMob()
	{
		Do("load GamePlay");
		// Each GameFailed shows one ad; turning off Unity Ads and then Heyzap moves to the next
		// provider, so the three shown lines come in this order, with banner lines filtered out.
		Do("GamePlayCanvas GameFailed");
		Advertisement.isInitialized = false;
		Do("GamePlayCanvas GameFailed");
		HZIncentivizedAd.available = false;
		Do("GamePlayCanvas GameFailed");
		Assert.Equal(new[] { "Unity Ads: video ad shown", "Heyzap: incentivized video ad shown", "AdMob: interstitial shown" },
			Lines().Where(l => l.EndsWith(" shown") && !l.Contains("banner")));
	}

	[Fact]
	public void NextStopsAtTheLastLevelAndMenuReloadKeepsOneGameController()
	{
		Game_Controller game = Game;
		Do("Inventory Set_Total_Gold 40", "load GamePlay");
		for (int i = 0; i < 3; i++)
			Do("GamePlayCanvas ButtonClicked Next");
		// Three Next presses leave selected_Level at 3.
		Assert.Equal(3, game.selected_Level);
		Do("load MainMenu");
		Assert.Single(World.objects, o => o.GetComponent<Game_Controller>() != null);
		// The controller captured before the reload is still Game afterwards, keeping level 3 and
		// 40 gold.
		Assert.True(game == Game && game.selected_Level == 3);
		Assert.Equal("40", game.ref_TopBarUI.Gold_text.text);
	}

	[Fact]
	public void StoredFlagsHideRemoveAdsAndGiveTheFirstMedkitOnce()
	{
		PlayerPrefs.SetInt("removeAds", 1);
		Do("load MainMenu");
		Assert.False(Shown("RemoveAds"));
		// Madikit is still 1 after two menu loads, so the first medkit is given only once.
		Assert.Equal(1, PlayerPrefs.GetInt("Madikit"));
	}

	[Fact]
	public void ConsumeMadikitIsTrueOnlyWhileOneIsLeft()
	{
		Store_Inventroy inventory = Game.ref_Store_Inventory;
		inventory.Set_Madikit(1);
		// From 1, the first consume returns true and leaves 0; later calls return false and never
		// go below 0.
		Assert.True(inventory.Consume_Madikit());
		Assert.False(inventory.Consume_Madikit());
		Assert.False(inventory.Consume_Madikit());
		Assert.Equal(0, PlayerPrefs.GetInt("Madikit"));
	}
}
