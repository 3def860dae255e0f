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

	// Click reaches only what a scene's buttons call, with objects the scene holds; a locked lesson's
	// item, pressed, opens its unlock box.
	[Fact]
	public void aHandlerNoButtonCallsIsRefusedAndALockedLessonOpensItsUnlockBox() {
		Game.start();
		Assert.Throws<ArgumentException>(() => Game.run("click HomeInit.processGold 10"));
		Assert.Throws<ArgumentException>(() => Game.run("click closeClick madeUpBox"));
		Assert.Equal("9", Game.pref("purchasegold"));
		Game.run("click MenuLessonScene");
		Game.run("frames 5");
		Assert.Throws<ArgumentException>(() => Game.run("click buttonClick " + Game.unit1));
		Game.run("press " + Game.unit1);
		Game.run("frames 5");
		Assert.Equal("MenuLessonScene", Game.scene);
		Assert.Equal("Poptopbuy", Game.find("purchasebox").GetComponent<UnityEngine.Animation>().clip.name);
	}
}
