// The start (host/): HomeScene first, typed commands reach the scenes' handlers.
using System;
using Xunit;

public class StartTests {
	[Fact]
	public void homeSceneThenClickMenuLessonSceneShowsTheDefaultBooksLessons() {
		Game.start();
		Assert.StartsWith("Scene HomeScene", Game.show());
		Game.run("click MenuLessonScene");
		Game.run("frames 5");
		string screen = Game.show();
		Assert.StartsWith("Scene MenuLessonScene", screen);
		foreach (string unit in new[] { "Unit 1", "Unit 2", "Unit 3" }) Assert.Contains(unit, screen);
	}

	// Click reaches only what a scene's buttons call, with objects the scene holds, and a box's
	// handlers only while it is open: a locked lesson's item opens its unlock box, which buys it once.
	[Fact]
	public void aHandlerNoButtonCallsIsRefusedAndALockedLessonsUnlockBoxBuysItOnce() {
		Game.start();
		Assert.Throws<ArgumentException>(() => Game.run("click HomeInit.processGold 10"));
		Assert.Throws<ArgumentException>(() => Game.run("click closeClick madeUpBox"));
		Assert.Equal("9", Game.pref("purchasegold"));
		Game.run("click lawButtonClick");
		Game.run("click MenuLessonScene");
		Game.run("frames 5");
		Assert.Throws<ArgumentException>(() => Game.run("click buttonClick " + Game.unit1));
		Assert.Throws<ArgumentException>(() => Game.run("click unlockCurrentLesson"));
		Assert.Equal("59", Game.pref("purchasegold"));
		Game.run("press " + Game.unit1);
		Game.run("frames 5");
		Assert.Equal("MenuLessonScene", Game.scene);
		Assert.Equal("Poptopbuy", Game.find("purchasebox").GetComponent<UnityEngine.Animation>().clip.name);
		Assert.Contains("  purchasebox (open)\n", Game.show());
		Game.run("click unlockCurrentLesson");
		Game.run("frames 10");
		Assert.DoesNotContain("purchasebox", Game.show());
		Assert.Throws<ArgumentException>(() => Game.run("click unlockCurrentLesson"));
		Assert.Equal("0", Game.pref("purchasegold"));
		Assert.Equal(",E57000", Game.pref("purchaseLevel"));
	}
}
