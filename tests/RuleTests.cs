/*
 * Checks the game's rules by driving scenes through Play and then reading screen text, saved
 * preferences and GameManager's static fields. Each test starts with Play.Open, which clears saved
 * settings and the level number, so no test depends on another. The tests run one at a time
 * because they share this static state.
 */
using UnityEngine;
using Xunit;

// The rules, branches and error paths that the game rests on.
public class RuleTests
{
	// From the green signal to the level complete dialog, at this accuracy.
	static void Complete(int level, int accuracy)
	{
		Play.Drive(level);
		// Set after Drive and before the stations, so the finish is scored at this value rather
		// than at whatever the run has given so far.
		GameManager.accuracy = accuracy;
		Play.Finish();
	}

	[Fact]
	public void StarsAndXPByAccuracyAndSavedStarsOnlyRise()
	{
		Play.Open();
		// Worked values: accuracy 80 gives three stars and 1000 XP, 60 gives two stars and adds
		// 500 (1500), and 59 gives one star and adds 250 (1750).
		Complete(0, 80);
		Assert.Contains("levelStars [stars3]", Play.Show());
		Assert.Equal(1000, Play.Pref("TOTAL_XP"));
		Play.Do("click homeBtn");
		Complete(0, 60);
		string two = Play.Show();
		Assert.Contains("levelStars [stars2]", two);
		Assert.Contains("star2", two);
		Assert.DoesNotContain("star3", two);
		Assert.Equal(1500, Play.Pref("TOTAL_XP"));
		Play.Do("click homeBtn");
		Complete(0, 59);
		Assert.Contains("levelStars [stars1]", Play.Show());
		Assert.Equal(1750, Play.Pref("TOTAL_XP"));
		// Even after the later runs scored fewer stars, level 0 keeps its best of three.
		Assert.Equal(3, GameManager.getStarCalculate(0));
	}

	[Fact]
	public void NextLevelUnlocksOnlyWithStarsAndFromTheHighestOpenLevel()
	{
		// With one star on level 0, finishing level 1 leaves the unlock at 1. Finishing level 0
		// while level 2 is open does not raise it. Three stars on level 0 let level 1 open level
		// 2.
		Play.Open(("UnlockedLevel", 1), ("LVL_0_STAR", 1));
		Complete(1, 100);
		Assert.Equal(1, GameManager.getLevelUnlocked());

		Play.Open(("UnlockedLevel", 2), ("LVL_0_STAR", 3));
		Complete(0, 100);
		Assert.Equal(2, GameManager.getLevelUnlocked());

		Play.Open(("UnlockedLevel", 1), ("LVL_0_STAR", 3));
		Complete(1, 100);
		Assert.Equal(2, GameManager.getLevelUnlocked());
	}

	[Fact]
	public void AccuracyFloorAndWarningsKeepOtherMessages()
	{
		Play.Open();
		Play.Drive();
		Play.Do("enter MinSpeed", "wait 6.9", "enter Signal_Ahead", "wait 0.2");
		Assert.Contains("message: Signal Ahead", Play.Show());
		Assert.Contains("accuracy: 86", Play.Show());
		// The two 7-point drops took accuracy from 100 to 86. Twelve more drops give 86 - 84 = 2,
		// and the next drop would give -5, so the expected 0 shows the floor.
		Play.Do("wait 60");
		Assert.Contains("accuracy: 2", Play.Show());
		Play.Do("wait 5");
		Assert.Contains("accuracy: 0", Play.Show());
	}

	[Fact]
	public void APenaltyAfterAStationIsStillSeven()
	{
		Play.Open();
		Play.Drive();
		// The station's wait adds no penalty, but deductions of seven continue afterwards.
		Play.Do("enter MinSpeed", "wait 1", "enter Station", "wait 10.5");
		Assert.Contains("accuracy: 100", Play.Show());
		Play.Do("wait 3");
		Assert.Contains("accuracy: 93", Play.Show());
		Play.Do("wait 5");
		Assert.Contains("accuracy: 86", Play.Show());
	}

	[Fact]
	public void TurnsOnlyInOrderAndEachWindowOnce()
	{
		Play.Open();
		Play.Drive();
		// Taking the second turn before the first has no effect.
		Play.Do("enter SecondRight_Ahead", "click RBtn");
		Assert.False(GameManager.isSecondRightTurn);
		Play.Do("enter FirstRight_Ahead", "click RBtn");
		Assert.True(GameManager.isFirstRightTurn);
		Assert.False(GameManager.isSecondRightTurn);
		Play.Do("click RBtn", "click RBtn");
		Assert.True(GameManager.isSecondRightTurn);
		Assert.False(GameManager.isThridRightTurn);
		// Reaching the turn without its ahead window locks the button.
		Play.Do("enter ThirdRight");
		Assert.Contains("RBtn locked", Play.Show());
		Play.Do("enter ThirdRight_Ahead", "click RBtn");
		Assert.True(GameManager.isThridRightTurn);
	}

	[Fact]
	public void BrakeStepsAndStopsAtTen()
	{
		Play.Open(("TRAIN_0_BRAKE", 12));
		Play.Drive();
		Play.Do("slide speedSlider 3", "wait 16", "press brake");
		Assert.Equal(48, GameManager.speed);
		Assert.Contains("speedSlider = 2\n", Play.Show());
		Play.Do("release brake", "slide speedSlider 1", "wait 14", "press brake", "wait 1");
		// Holding the brake takes the speed down to 10 and no lower.
		Assert.Equal(10, GameManager.speed);
		Assert.Contains("speedSlider = 1\n", Play.Show());
	}

	[Fact]
	public void XPClaimNeverGoesBelowZero()
	{
		Play.Open(("TOTAL_XP", 150));
		Play.Do("click levelsBtn", "click lock3", "click xpBtn");
		// XP is lowered after the offer opens, so the claim sees 40 and must leave it unchanged.
		PlayerPrefs.SetInt("TOTAL_XP", 40);
		Play.Do("click claimBtn", "wait 1");
		Assert.Equal(40, Play.Pref("TOTAL_XP"));
		Assert.Contains("scene: HomeScene", Play.Show());
		Assert.DoesNotContain("offerText", Play.Show());
	}

	[Theory]
	[InlineData(3, 0f)]
	[InlineData(5, -700f)]
	[InlineData(6, -1264f)]
	public void LevelPanelPageByLevel(int level, float page)
	{
		Play.Open();
		PlayerPrefs.SetInt("NEXT_LVL_CLICK", 1);
		GameManager.levelNo = level;
		// Reopened after setting levelNo, because Play.Open resets it to 0.
		Commands.Open();
		Play.Do("wait 2");
		RectTransform panel = Play.Obj("levels").GetComponent<RectTransform>();
		// The panel width stays 1264. For level 6, offsetMax is 0 and offsetMin is about -1264.
		Assert.Equal(1264f + page, panel.offsetMax.x);
		Assert.Equal(page, panel.offsetMin.x, 10f);
		Assert.Contains("selected" + level, Play.Show());
	}
}
