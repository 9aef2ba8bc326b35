using UnityEngine;
using Xunit;

/// <summary>The rules the match rests on: forced runners, runs, the end of the game.</summary>
public class RuleTests
{
	// A 1P match with the player batting: the computer's pitch, the contacts, then the given
	// runners (1 first, 2 second, 4 third).
	static Play Bases(int bases, params string[] contacts)
	{
		Play p = Play.Match("first");
		p.NextPitch();
		p.Do(contacts);
		MainObjectMyPuck ball = Play.Ball;
		ball.mBaseCount.ONEBASEFLG = (bases & 1) != 0;
		ball.mBaseCount.TWOBASEFLG = (bases & 2) != 0;
		ball.mBaseCount.THREEBASEFLG = (bases & 4) != 0;
		return p;
	}

	static int Runners(MainObjectMyPuck ball)
	{
		return (ball.mBaseCount.ONEBASEFLG ? 1 : 0) + (ball.mBaseCount.TWOBASEFLG ? 2 : 0) + (ball.mBaseCount.THREEBASEFLG ? 4 : 0);
	}

	[Theory]
	[InlineData(0, 1, 0)]
	[InlineData(1, 3, 0)]
	[InlineData(2, 3, 0)]
	[InlineData(3, 7, 0)]
	[InlineData(4, 5, 0)]
	[InlineData(5, 7, 0)]
	[InlineData(6, 7, 0)]
	[InlineData(7, 7, 1)]
	public void AWalkMovesOnlyTheForcedRunners(int before, int after, int runs)
	{
		Play p = Bases(before, "enter BallZone");
		MainObjectMyPuck ball = Play.Ball;
		ball.mBallCount.BallCount = 3;
		p.Do("enter Catch", "wait 3.5");
		Assert.Equal(after, Runners(ball));
		Assert.Equal(runs, ball.Player1Score);
	}

	[Theory]
	[InlineData(5, "OneBaseHit", 3, 1)]
	[InlineData(7, "TwoBaseHit", 6, 2)]
	[InlineData(7, "HomeRun", 0, 4)]
	public void AHitMovesEveryRunnerAsManyBasesAndRunnersCrossingHomeScore(int before, string hole, int after, int runs)
	{
		Play p = Bases(before, "touch 375 300", "collide bat", "release", "enter NotFoul");
		MainObjectMyPuck ball = Play.Ball;
		p.Do("enter " + hole, "wait 7");
		Assert.Equal(after, Runners(ball));
		Assert.Equal(runs, ball.Player1Score);
		Assert.Equal(runs, PlayerPrefs.GetInt("InningScore11"));
	}

	[Fact]
	public void TheSideBattingSecondGoingAheadInTheLastInningEndsTheGameAtOnce()
	{
		Play p = Bases(4, "touch 375 300", "collide bat", "release", "enter NotFoul");
		Scene_Main.nowAttackPlayer = false;
		p.Do("enter OneBaseHit", "wait 3.5");
		Assert.Equal(1, Play.Ball.Player2Score);
		Assert.NotNull(p.Line("Sayonara1"));
		string end = p.Do("wait 6");
		Assert.Contains("[sound] BB_GAMESET", end);
		Assert.Contains("[sound] BB_RESULT_LOSE", end);
		Assert.NotNull(p.Line("FailedText"));
	}

	// A 1P match of the given innings, the player batting first and behind by a run: three outs
	// end the top of the 1st; what the next 14 s printed.
	static string ThreeOutsBehind(int innings)
	{
		Play p = Play.Match("first", "Green", innings);
		p.NextPitch();
		p.Do("enter StrikeZone", "enter Catch");
		MainObjectMyPuck ball = Play.Ball;
		ball.Player2Score = 1;
		ball.OutCountUP();
		ball.OutCountUP();
		ball.OutCountUP();
		return p.Do("wait 14");
	}

	[Fact]
	public void TheFirstSideEndingAnInningBehindEndsTheGameOnlyInTheLastInningWithoutTheOtherHalf()
	{
		string said = ThreeOutsBehind(3);
		Assert.Contains("[sound] BB_CHANGE", said);
		Assert.DoesNotContain("BB_RESULT", said);
		Assert.False(Scene_Main.nowAttackPlayer);

		said = ThreeOutsBehind(1);
		Assert.Contains("[sound] BB_GAMESET", said);
		Assert.Contains("[sound] BB_RESULT_LOSE", said);
		Assert.True(Scene_Main.nowAttackPlayer);
		Assert.Equal(-1, PlayerPrefs.GetInt("InningScore21"));
	}
}
