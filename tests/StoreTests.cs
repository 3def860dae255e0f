// Music on/off, diamonds and the balloon, the store (Alipay, IAP, rewarded ad, remove ads).
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using Xunit;

public class StoreTests {
	static int gold() { return Game.gold(); }

	/// <summary>
	/// The store as a player opens it: its button on the China channel; elsewhere that button does
	/// nothing, and StartScene's mode chooser opens it when a mode costs more diamonds than there are.
	/// </summary>
	static void openStore() {
		// Only this channel value takes the direct store button; every other value goes through
		// StartScene.
		if (Game.pref("qudaoban") == "guo_nei_ban") {
			Game.go("showStore");
			return;
		}
		Game.buyUnit1();
		Game.run("press " + Game.unit1);
		Game.frames(5);
		Game.go("modeOrPurchaseButton");
		// The 20 frames let the chooser's outcome settle; the assert fails if the mode could be
		// paid for.
		Game.go("wordModeClick", "5", 20);
		Assert.True(Game.find("Store").activeSelf);
	}

	static void deliver(string id) {
		EkStoreController.storeController.ProcessPurchase(new PurchaseEventArgs(new Product(new ProductDefinition(id, ProductType.NonConsumable), new ProductMetadata(id + " title"))));
	}

	[Fact]
	public void musicButtonTurnsTheMusicOffAndOn() {
		Game.start();
		// Counts menu plays so far; turning the music off must add none, and turning it on must
		// replay it exactly once.
		int plays = AudioSource.played.Count(c => c == "menuClip");
		AudioSource music = EkMusicController.Music.GetComponent<AudioSource>();
		Assert.True(music.isPlaying);
		Game.click("musicButton");
		Assert.Equal("2", Game.pref("appmusic"));
		Assert.False(music.isPlaying);
		Assert.Equal(plays, AudioSource.played.Count(c => c == "menuClip"));
		Game.click("musicButton");
		Assert.Equal("1", Game.pref("appmusic"));
		Assert.True(music.isPlaying);
		Assert.Equal(plays + 1, AudioSource.played.Count(c => c == "menuClip"));
	}

	[Fact]
	public void balloonPays20OrShowsAnAd() {
		Game.start();
		bool paid = false;
		// The balloon's outcome varies, so it is pressed up to 100 times until one press pays;
		// every miss must leave the diamonds as they were and show exactly one interstitial.
		for (int i = 0; i < 100 && !paid; i++) {
			int before = gold(), coins = AudioSource.played.Count(c => c == "coinClip"), ads = EkGoogleAD.shown.Count;
			Game.run("press balloon(Clone)");
			Game.frames(1);
			paid = gold() == before + 20;
			if (paid) {
				Assert.Equal(coins + 1, AudioSource.played.Count(c => c == "coinClip"));
				Assert.Equal(gold().ToString(), Game.text("goldText"));
			} else {
				Assert.Equal(before, gold());
				Assert.Equal("showOneInterstitial", EkGoogleAD.shown.Skip(ads).Single());
			}
		}
		Assert.True(paid);
	}

	[Fact]
	public void balloonShowsNoAdOnceAdsAreRemoved() {
		Game.start("removead", "yes");
		int ads = EkGoogleAD.shown.Count;
		// With removead set, twenty presses add no ad.
		for (int i = 0; i < 20; i++) Game.run("press balloon(Clone)");
		Assert.Equal(ads, EkGoogleAD.shown.Count);
	}

	[Fact]
	public void chinaChannelPackReachesAlipayUnpaid() {
		Game.start();
		int before = gold();
		Game.go("showStore");
		Assert.True(Game.find("Store").activeSelf);
		Game.run("press diamond_4");
		Game.run("press accept");
		Game.frames(10);
		// The last Java call opens the Alipay activity with the pack's label and price; payment
		// does not succeed here, so the failure notice shows and the diamonds stay as they were.
		Assert.Equal("com.belnonor.zhifubao.Ekzhifubao.showAlipayActivity(YOUR_ALIPAY_APP_ID,YOUR_ALIPAY_PRIVATE_KEY,1200个宝石,12)", AndroidJavaClass.calls.Last());
		Assert.Equal("支付失败，请稍后再试。", Game.find("network(Clone)").transform.GetChild(0).GetComponent<UnityEngine.UI.Text>().text);
		Assert.Equal(before, gold());
	}

	[Fact]
	public void otherChannelPackGoesThroughIapUnpaidAndADeliveryPays() {
		Game.start("qudaoban", "apple");
		Game.go("showStore");
		// Off the China channel this button leaves the store closed.
		Assert.False(Game.find("Store").activeSelf);
		openStore();
		int before = gold();
		Game.run("press diamond_4");
		// The IAP pack is only requested; diamonds arrive on delivery, 1220 for this product.
		Assert.Equal("language499", UnityPurchasing.purchases.Last());
		Assert.Equal(before, gold());
		deliver("language499");
		Game.frames(1);
		Assert.Equal(before + 1220, gold());
		Assert.Equal((before + 1220).ToString(), Game.text("goldText"));
	}

	[Fact]
	public void restoredBookUnlocksItsOwnLessons() {
		Game.start();
		Game.click("restoreAllPurchase");
		// The current book is changed before delivery, and the unlocked lessons still follow the
		// product id.
		EkPrefix.currentBook = "99";
		deliver("xiaoxue_elementaryrjpepthreeek31");
		Assert.Equal(",E57000,E57001,E57002", Game.pref("purchaseLevel"));
		Assert.Equal("xiaoxue_elementaryrjpepthreeek31 title", EkPrefix.restoreAllBook);
	}

	[Fact]
	public void rewardedAdPays2Or4UntilAdsAreRemoved() {
		Game.start();
		int before = gold();
		Game.click("adButton");
		Game.frames(1);
		// A watched ad pays either 2 or 4.
		Assert.Contains(gold() - before, new[] { 2, 4 });
		Assert.Equal(gold().ToString(), Game.text("goldText"));
		// Delivering the remove-ads product sets removead, after which neither the ad button nor
		// the leaderboard button shows an ad or pays.
		deliver("languagead");
		Assert.Equal("yes", Game.pref("removead"));
		int shown = Advertisement.shown.Count, after = gold();
		Game.click("adButton");
		Game.click("leaderboardButton");
		Assert.Equal(shown, Advertisement.shown.Count);
		Assert.Equal(after, gold());
	}

	[Theory]
	[InlineData("guo_nei_ban", "press diamond_4")]
	[InlineData("apple", "press diamond_4")]
	[InlineData("apple", "click adButton")]
	public void offlinePressShowsTheNetworkNoticeAndSpendsNothing(string channel, string command) {
		Game.start("qudaoban", channel);
		Game.frames(20);
		if (command.StartsWith("press")) openStore();
		// From here on the network reads as unreachable.
		Environment.SetEnvironmentVariable("UNITY_REACHABILITY", "none");
		int before = gold(), calls = AndroidJavaClass.calls.Count, buys = UnityPurchasing.purchases.Count, ads = Advertisement.shown.Count;
		Game.run(command);
		// The China channel asks for confirmation first, so accept is pressed whenever it is
		// shown.
		if (Game.find("accept") != null) Game.run("press accept");
		Game.frames(10);
		Assert.NotNull(Game.find("network(Clone)"));
		Assert.Equal(before, gold());
		// Offline, no Java call, IAP purchase or ad is started.
		Assert.Equal(new[] { calls, buys, ads }, new[] { AndroidJavaClass.calls.Count, UnityPurchasing.purchases.Count, Advertisement.shown.Count });
	}
}
