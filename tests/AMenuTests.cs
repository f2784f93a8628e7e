using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class AMenuTests
{
	static readonly GameObject go = new GameObject("AMenu");
	/// <summary>
	/// AddComponent sets the component's gameObject, so menu.name reads "AMenu".
	/// </summary>
	static readonly AMenu menu = go.AddComponent<AMenu>();

	static string Run(Action action)
	{
		var output = new StringWriter();
		var console = Console.Out;
		Console.SetOut(output);
		// The finally puts the real console back even if the action throws, so later output is not
		// lost in a discarded writer.
		try { action(); } finally { Console.SetOut(console); }
		// Trim drops the trailing newline from WriteLine, so expected strings need no line ending.
		return output.ToString().Trim();
	}

	/// <summary>
	/// The stub engine passes value only to methods that take a parameter.
	/// </summary>
	static string Send(string method, string value = null) { return Run(() => go.SendMessage(method, value)); }

	[Fact]
	public void CreateInstanceMakesOneMenuAndAsksForTheBannerOnce()
	{
		var (instance, adsCtr) = (AMenu.mInstance, AMenu.ads_ctr);
		try
		{
			AMenu.mInstance = null;
			// The StickUtil stub parses this variable; if it is unset or not a number, getAdsCtr
			// returns 0.
			Environment.SetEnvironmentVariable("STICK_ADS_CTR", "4");
			string output = Run(AMenu.CreateInstance);
			AMenu first = AMenu.mInstance;
			// A second CreateInstance must keep the first menu and must not ask for the banner
			// again.
			output += Run(AMenu.CreateInstance);
			Assert.Equal("AMenu", first.name);
			Assert.Same(first, AMenu.mInstance);
			Assert.Equal(4, AMenu.ads_ctr);
			Assert.Single(Regex.Matches(output, "StickUtil: postShowBanner"));

			(AMenu.mInstance, Application.isPlaying) = (null, false);
			AMenu.debugRaycast = true;
			Assert.True(AMenu.debugRaycast);
			Assert.Null(AMenu.mInstance);
		}
		finally
		{
			(AMenu.mInstance, AMenu.ads_ctr, AMenu.mRayDebug) = (instance, adsCtr, false);
			// Clearing the variable lets later tests read 0.
			Environment.SetEnvironmentVariable("STICK_ADS_CTR", null);
		}
	}

	[Fact]
	public void UpdateMakesTheUpdatingMenuTheInstance()
	{
		AMenu instance = AMenu.mInstance;
		AMenu.mInstance = null;
		Send("Update");
		Assert.Same(menu, AMenu.mInstance);
		AMenu.mInstance = instance;
	}

	[Theory]
	[InlineData("showInterAd", null, "StickUtil: postShowRateAd")]
	[InlineData("showInterAdWithLog", "why", "why\nStickUtil: postShowRateAd")]
	[InlineData("showOpenOptionAd", null, "StickUtil: postShowInter")]
	[InlineData("gameLogin", null, "StickUtil: postLogin")]
	[InlineData("showDialogFreeGem", null, "StickUtil: postShowMsgDialogByType 1")]
	[InlineData("showDialogBuyGem", "gem_1", "StickUtil: postShowBuyDialog")]
	[InlineData("gameExitPressed", null, "StickUtil: onGameExit")]
	public void RequestsGoToThePlugin(string method, string value, string output)
	{
		Assert.Equal(output, Send(method, value));
	}

	[Theory]
	[InlineData(5, "StickUtil: postBuy com.iap.moneyads")]
	[InlineData(4, "StickUtil: postBuy com.iap.moneyfree")]
	[InlineData(2, "")]
	[InlineData(3, "")]
	public void RewardSuccessBuysByRewardType(int rewardType, string output)
	{
		// Types 5 and 4 each buy a product, 2 and 3 print nothing, and 0 is restored afterwards.
		AMenu.current_reward_type = rewardType;
		Assert.Equal(output, Send("onRewardSuccess"));
		AMenu.current_reward_type = 0;
	}

	[Fact]
	public void RewardFailedClearsDoNotHidePanel()
	{
		AMenu.donotHidePanelOnYes = true;
		Send("onRewardFailed");
		Assert.False(AMenu.donotHidePanelOnYes);
	}

	[Theory]
	[InlineData("onBuySuccess", "gem_1", "当前产品 : gem_1")]
	[InlineData("LogString", "hello", "hello")]
	[InlineData("Start", null, "base.name AMenu")]
	public void MessagesAreLogged(string method, string value, string output)
	{
		Assert.Equal(output, Send(method, value));
	}

	[Theory]
	[InlineData(0, 0, 0)]
	[InlineData(1, 0, 0)]
	[InlineData(1048044, 0, 0)]
	[InlineData(2, 300, 500)]
	[InlineData(5, 1500, 1700)]
	public void RateRollWinsByAdsCtr(int adsCtr, int minWins, int maxWins)
	{
		int saved = AMenu.ads_ctr, wins = 0;
		AMenu.ads_ctr = adsCtr;
		// Out of 2000 rolls, the ranges centre on 400 wins (a fifth) for ads_ctr 2 and 1600 (four
		// fifths) for 5.
		Run(() => { for (int i = 0; i < 2000; i++) if (menu.getRateResult()) wins++; });
		AMenu.ads_ctr = saved;
		Assert.InRange(wins, minWins, maxWins);
	}

	[Fact]
	public void GameExitEndsPlay()
	{
		// The stub's Application.Quit is what sets isPlaying to false.
		Application.isPlaying = true;
		Send("gameExit");
		Assert.False(Application.isPlaying);
	}
}
