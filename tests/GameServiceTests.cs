/*
 * Checks the game service against a fresh scene. Scores and achievements are heard through the
 * service's finished events, which arrive a frame later. SignIn waits six seconds at 30 frames a
 * second. The tests check that achievements follow the save counters, the saved pots, the bought
 * items and the mailbox position, and that the saved key LCP_E01 stops a second report after a
 * reload.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class GameServiceTests : SceneTest
{
	const int SignIn = 6 * 30;
	readonly List<string> reported = new List<string>();

	void Hear(string id)
	{
		reported.Add(id);
	}

	public GameServiceTests()
	{
		GameCenterManager.reportScoreFinishedEvent += Hear;
		GameCenterManager.reportAchievementFinishedEvent += Hear;
	}

	/// <summary>
	/// The events are static, so the handlers must be removed, or later tests would add to this
	/// instance's list.
	/// </summary>
	public override void Dispose()
	{
		GameCenterManager.reportScoreFinishedEvent -= Hear;
		GameCenterManager.reportAchievementFinishedEvent -= Hear;
		base.Dispose();
	}

	[Fact]
	public void AScoreSubmittedBeforeSignInIsReportedAfterIt()
	{
		GameCenterObject.instance.SubmitHighscore("highscore", 120);
		Run(1);
		Assert.False(GameCenterObject.instance.isGCReady());
		Assert.Empty(reported);
		Run(SignIn);
		Assert.True(GameCenterObject.instance.isGCReady());
		Assert.Equal(new[] { "highscore" }, reported);
	}

	[Fact]
	public void AchievementsThatHoldAreReportedAtSignInOnce()
	{
		SaveGame.TotalDzbaneksNo = 3;
		Run(SignIn);
		Assert.Equal(new[] { "LCP_E01" }, reported);
		Assert.Equal(1, PlayerPrefs.GetInt("LCP_E01", 0));

		Load();
		Run(SignIn);
		Assert.Single(reported);
	}

	[Fact]
	public void TheDemoReportsNoAchievement()
	{
		SaveGame.instance.Demo = true;
		SaveGame.TotalDzbaneksNo = 100;
		Run(SignIn);
		Assert.Empty(reported);
	}

	[Fact]
	public void AchievementRulesReadTheCollectionTheMailboxAndTheBoughtItems()
	{
		PlayerPrefs.SetInt("Dzbanek3", 1);
		foreach (Materialy item in Inventory.instance.Kategorie[2].Lista)
			PlayerPrefs.SetInt("ItemKupiony" + item.id, 1);
		PlayerPrefs.SetInt("ItemKupiony" + Inventory.instance.Kategorie[3].Lista[0].id, 1);
		// With three mails this sets MaxMail to 1, one short of the last index; the increment
		// further down takes it to 2.
		SaveGame.MaxMail = Inventory.instance.mailbox.Mails.Length - 2;
		Run(SignIn);
		Assert.Equal(new[] { "LCP_E04", "LCP_E02" }, reported);

		for (int i = 0; i < SaveGame.instance.MaxDzbaneksNo; i++)
			PlayerPrefs.SetInt("Dzbanek" + i, 1);
		SaveGame.MaxMail++;
		Load();
		Run(SignIn);
		Assert.Equal(new[] { "LCP_E04", "LCP_E02", "LCP_S01", "LCP_H05" }, reported);
	}
}
