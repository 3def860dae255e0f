// The start (host/): HomeScene first, typed commands reach the scenes' handlers.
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
}
