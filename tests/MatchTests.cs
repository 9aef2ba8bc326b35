/*
 * Drives whole matches through Play: each test starts a fresh game with Play.Match, feeds host
 * commands (wait, touch, drag, release, tap, enter, collide) and checks printed sound lines, show
 * lines of active objects and fields of scene components found with Play.Find. Do returns only
 * what was printed since the last Take, so each sound assertion sees just its own commands'
 * output. Pitched and Thrown cover the two 1P sides: Pitched waits for the computer's pitch, while
 * Thrown waits for the PitcherButton and throws with Play.Pitch. Tests share static state such as
 * PlayerPrefs and Scene_Main.nowAttackPlayer, and the assembly attribute in Play turns off
 * parallel runs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MatchTests
{
	/// <summary>
	/// Each row gives the mode, the field, the camera background's expected green channel, whether
	/// the player's side bats first, and the camera's starting height and depth: (3, -62) when the
	/// 1P player bats, z -37 when fielding, (21.5, -46.5) in 2P.
	/// </summary>
	[Theory]
	[InlineData("first", "Blue", 0.28235295f, true, 3f, -62f)]
	[InlineData("last", "Black", 0.20392157f, false, 3f, -37f)]
	[InlineData("2P", "Green", 0.47843137f, true, 21.5f, -46.5f)]
	public void TheMatchStartsWithTheSideTheCameraTheFieldTheMusicAndTheBall(string mode, string field, float green, bool playerBats, float y, float z)
	{
		Play p = Play.Match(mode, field);
		// Started holds what the 1.1 s wait after the last menu tap printed, so the main theme
		// must begin within that wait.
		Assert.Contains("[sound] BB_MAIN", p.Started);
		string start = p.Do("wait 3");
		Assert.Contains("[sound] BB_PLAYBALL", start);
		Assert.Equal(playerBats, Scene_Main.nowAttackPlayer);
		Camera camera = Play.Find<Scene_Main>().m3DCamera;
		Assert.Equal(new Vector3(0f, y, z), camera.transform.localPosition);
		// Colour channels are floats, so only three decimal places are compared.
		Assert.Equal(green, camera.backgroundColor.g, 3);
		Assert.NotNull(p.Line("ball"));
	}

	[Fact]
	public void ThePlayersPitchGoesStraightOrCurvesByWhereTheTouchBeganAndAShortDragCancels()
	{
		Play p = Play.Match("last");
		p.Until("PitcherButton");
		MainObjectMyPuck ball = Play.Ball;
		// Pitch(0, 20) drags only 20 pixels in two steps; no pitch sound follows and the
		// PitcherButton stays up.
		Assert.DoesNotContain("BB_PITCH", p.Pitch(0f, 20f));
		Assert.NotNull(p.Line("PitcherButton"));

		// The full 250-pixel drag throws toward the batter, with z speed between -3.5 and -2.5.
		Assert.Contains("[sound] BB_PITCH", p.Pitch(0f, 250f));
		Vector3 straight = ball.rigid.velocity;
		Assert.InRange(straight.z, -3.5f, -2.5f);
		p.Do("wait 0.5");
		// Half a second later the x/z ratio is unchanged to three places, so the straight pitch
		// keeps its line.
		Assert.Equal(straight.x / straight.z, ball.rigid.velocity.x / ball.rigid.velocity.z, 3);

		// Ending the pitch at the catcher brings the PitcherButton back for the next throw.
		p.Do("enter StrikeZone", "enter Catch");
		p.Until("PitcherButton");
		// A touch that starts at (475, 714) turns the curve effect on before release; the
		// completed drag then bends the ball, raising its x speed by more than 1 in 0.5 s.
		p.Do("touch 475 714", "drag 475 600");
		Assert.True(Play.Find<MainPitcherManager>().CurveEffect.activeSelf);
		Assert.Contains("[sound] BB_PITCH", p.Do("drag 475 464", "release"));
		float sideways = ball.rigid.velocity.x;
		p.Do("wait 0.5");
		Assert.True(ball.rigid.velocity.x > sideways + 1f);

		// In 2P the pitching side throws with the same drag.
		p = Play.Match("2P");
		p.Until("PitcherButton");
		Assert.Contains("[sound] BB_PITCH", p.Pitch());
		Assert.True(Play.Ball.rigid.velocity.z < 0f);
	}

	[Fact]
	public void TheComputerPitchesThreeSecondsAfterTheBallIsReady()
	{
		Play p = Play.Match("first");
		MainPitcherManager pitcher = Play.Find<MainPitcherManager>();
		// Polls in 0.05 s steps, up to 5 s, for mEnemyPitchFlg; the pitch must then fall after 2.9
		// s and by 3.1 s.
		for (int i = 0; i < 100 && !pitcher.mEnemyPitchFlg; i++) { p.Do("wait 0.05"); }
		Assert.DoesNotContain("BB_PITCH", p.Do("wait 2.9"));
		Assert.Contains("[sound] BB_PITCH", p.Do("wait 0.2"));
		Assert.True(Play.Ball.rigid.velocity.z < 0f);
	}

	[Fact]
	public void ATouchInTheBattersHalfSwingsAndABatContactHandsPlayToTheFlippers()
	{
		Play p = Play.Match("first");
		BatterManager batters = Play.Find<BatterManager>();
		// Six seconds cover the start and the computer's pitch; (375, 300) lies in the batter's
		// half of the screen.
		p.Do("wait 6");
		Assert.Contains("[sound] BB_BAT_SWING", p.Do("touch 375 300"));
		Assert.True(batters.mSwingFlg);
		// After bat contact the out hole and the ball's foul collider turn on, and both flipper
		// buttons appear.
		Assert.Contains("[sound] BB_BAT_HIT", p.Do("collide bat", "release"));
		Assert.True(batters.mBatHitFlg && batters.OutHoleCollider.activeSelf && Play.Ball.FoulCollider.activeSelf);
		Assert.NotNull(p.Line("FlipperLeftButton"));
		Assert.NotNull(p.Line("FlipperRightButton"));
	}

	[Fact]
	public void TheComputerBatterSwingsWhenTheBallEntersItsZone()
	{
		// In "last" the computer bats: entering BatterAI swings for it, and no flipper buttons are
		// shown to the player.
		Play p = Play.Match("last");
		p.Until("PitcherButton");
		p.Pitch();
		Assert.Contains("[sound] BB_BAT_SWING", p.Do("enter BatterAI"));
		Assert.Contains("[sound] BB_BAT_HIT", p.Do("collide bat"));
		Assert.Null(p.Line("FlipperLeftButton"));
	}

	// 1P batting: the computer's next pitch, then the contacts.
	static string Pitched(Play p, params string[] contacts)
	{
		// NextPitch waits up to 20 s for BB_PITCH, so the contacts act on a ball in flight; only
		// the contacts' output is returned.
		p.NextPitch();
		return p.Do(contacts);
	}

	[Fact]
	public void StrikesBallsFoulsAndOutsAreCountedWithTheirLamps()
	{
		Play p = Play.Match("first");
		MainObjectMyPuck ball = Play.Ball;
		// Strike, ball, then a swing with no bat contact that is caught, leaving 2 strikes and 1
		// ball.
		Assert.Contains("[sound] BB_STRIKE", Pitched(p, "enter StrikeZone", "enter Catch"));
		Assert.Contains("[sound] BB_BALL", Pitched(p, "enter BallZone", "enter Catch"));
		Pitched(p, "enter BallZone", "touch 375 300", "release", "enter Catch");
		Assert.Equal(2, ball.mBallCount.StrikeCount);
		Assert.Equal(1, ball.mBallCount.BallCount);
		Assert.NotNull(p.Line("StrikeLamp2"));
		Assert.NotNull(p.Line("BallLamp1"));

		// A foul at two strikes leaves the strike count at 2.
		Assert.Contains("[sound] BB_FOUL", Pitched(p, "touch 375 300", "collide bat", "release", "enter FoulZone"));
		Assert.Equal(2, ball.mBallCount.StrikeCount);
		// The third strike plus 2.5 s records an out; OutLamp1 lights and the strike lamps clear.
		Pitched(p, "enter StrikeZone", "enter Catch", "wait 2.5");
		Assert.Equal(1, ball.mBallCount.OutCount);
		Assert.NotNull(p.Line("OutLamp1"));
		Assert.Null(p.Line("StrikeLamp1"));

		// A fair ball that drops into OutHole is the second out.
		Pitched(p, "touch 375 300", "collide bat", "release", "enter NotFoul", "enter OutHole");
		Assert.Equal(2, ball.mBallCount.OutCount);
		Assert.NotNull(p.Line("OutLamp2"));

		// Four balls put the batter on first after 2.5 s and reset the ball count to 0.
		for (int i = 0; i < 4; i++) { Pitched(p, "enter BallZone", "enter Catch"); }
		p.Do("wait 2.5");
		Assert.True(ball.mBaseCount.ONEBASEFLG);
		Assert.NotNull(p.Line("Base1"));
		Assert.Equal(0, ball.mBallCount.BallCount);
	}

	/// <summary>
	/// A swing that meets the ball and lands fair; Hit appends the hole the ball falls into.
	/// </summary>
	const string HIT = "touch 375 300|collide bat|release|enter NotFoul";

	static string Hit(Play p, string hole)
	{
		return Pitched(p, (HIT + "|enter " + hole).Split('|'));
	}

	[Fact]
	public void HitsMoveTheBatterAndRunnersAndRunsScoreWithTheBigScore()
	{
		Play p = Play.Match("first");
		MainObjectMyPuck ball = Play.Ball;
		// A single puts a runner on first; the double then leaves runners on second and third with
		// first empty.
		Hit(p, "OneBaseHit");
		p.Do("wait 2.5");
		Assert.NotNull(p.Line("Base1"));
		Hit(p, "TwoBaseHit");
		p.Do("wait 3.5");
		Assert.Equal(new[] { false, true, true }, new[] { ball.mBaseCount.ONEBASEFLG, ball.mBaseCount.TWOBASEFLG, ball.mBaseCount.THREEBASEFLG });
		Assert.Null(p.Line("Base1"));
		// The home run brings three runners home: BigScore1 first shows 1, and three seconds later
		// the score reaches 3 and is saved as InningScore11.
		Assert.Contains("[sound] BB_HOMERUN", Hit(p, "HomeRun"));
		string runs = p.Do("wait 3.5");
		Assert.Contains("[sound] BB_SCORE", runs);
		Assert.StartsWith("BigScore1 number 1 ", p.Line("BigScore1"));
		p.Do("wait 3");
		Assert.Equal(3, ball.Player1Score);
		Assert.Equal(3, PlayerPrefs.GetInt("InningScore11"));
		Assert.StartsWith("Player1Score number 3 ", p.Line("Player1Score"));
		Assert.Null(p.Line("Base3"));
		// A triple on empty bases leaves only third occupied.
		Hit(p, "ThreeBaseHit");
		p.Do("wait 5");
		Assert.NotNull(p.Line("Base3"));
		Assert.Null(p.Line("Base1"));
	}

	// 1P fielding: the player's next pitch, then the contacts.
	static string Thrown(Play p, params string[] contacts)
	{
		// Waits up to 15 s for the PitcherButton before the player throws.
		p.Until("PitcherButton", 15f);
		p.Pitch();
		return p.Do(contacts);
	}

	[Fact]
	public void AOneInningGameChangesSidesWithTheBoardAndEndsWithTheResult()
	{
		Play p = Play.Match("first");
		// One run, then nine strikes make three outs; after 6.5 s the sides change and the board
		// shows inning 1 with the Ura line in place of Omote.
		Hit(p, "HomeRun");
		for (int i = 0; i < 9; i++) { Pitched(p, "enter StrikeZone", "enter Catch"); }
		p.Do("wait 6.5");
		Assert.False(Scene_Main.nowAttackPlayer);
		Assert.StartsWith("Inning1Player1 number 1 ", p.Line("Inning1Player1"));
		Assert.StartsWith("Inning1Player2 number 1 ", p.Line("Inning1Player2"));
		Assert.NotNull(p.Line("Ura"));
		Assert.Null(p.Line("Omote"));

		// Nine strikes from the player's pitches end the inning, and the 1-0 lead gives the win
		// sounds and ClearText.
		for (int i = 0; i < 9; i++) { Thrown(p, "enter StrikeZone", "enter Catch"); }
		string end = p.Do("wait 8");
		Assert.Contains("[sound] BB_GAMESET", end);
		Assert.Contains("[sound] BB_RESULT_WIN", end);
		Assert.NotNull(p.Line("ClearText"));
		Assert.Null(p.Line("FailedText"));
	}

	[Fact]
	public void HoldingAFlipperButtonRaisesTheFlippersByThePlayHandAndTheComputerWorksItsOwn()
	{
		Play p = Play.Match("first");
		FlipperManager flippers = Play.Find<FlipperManager>();
		// After a fair hit, holding (150, 150) for 0.6 s raises both flippers to their up stops,
		// and 0.3 s after release both are down.
		Pitched(p, HIT.Split('|'));
		p.Do("touch 150 150", "wait 0.6");
		Assert.True(flippers.mFlipperLeft.upStopFlg && flippers.mFlipperRight.upStopFlg);
		p.Do("release", "wait 0.3");
		Assert.True(flippers.mFlipperLeft.downStopFlg && flippers.mFlipperRight.downStopFlg);
		// The second finger holds the button as well as the first.
		p.Do("touch2 150 150", "wait 0.6");
		Assert.True(flippers.mFlipperLeft.upStopFlg && flippers.mFlipperRight.upStopFlg);
		p.Do("release2", "wait 0.3");
		// With PlayHand set to 0 mid-match, the same touch raises only the left flipper.
		PlayerPrefs.SetInt("PlayHand", 0);
		p.Do("touch 150 150", "wait 0.6");
		Assert.True(flippers.mFlipperLeft.upStopFlg && flippers.mFlipperRight.downStopFlg);

		p = Play.Match("last");
		flippers = Play.Find<FlipperManager>();
		// On the computer's fielding side, a batted ball entering FlipperManager makes it raise a
		// flipper within 1.5 s.
		Thrown(p, "enter BatterAI", "collide bat", "enter FlipperManager");
		bool raised = false;
		for (int i = 0; i < 30 && !raised; i++)
		{
			p.Do("wait 0.05");
			raised = flippers.mFlipperLeft.upStopFlg || flippers.mFlipperRight.upStopFlg;
		}
		Assert.True(raised);
	}

	[Fact]
	public void TheDefendersBarsMoveByTouchAndByTheComputer()
	{
		Play p = Play.Match("last");
		// The fielding player's touch at (200, 300) moves the home-run bar left of 2.65 and lifts
		// the right bar above -5.7.
		Thrown(p, "enter BatterAI", "collide bat", "touch 200 300", "wait 0.3");
		HomeRunBar homeRunBar = Play.Find<HomeRunBar>();
		UpDownBar upDown = Play.Find<UpDownBar>();
		Assert.True(homeRunBar.moveFlg);
		Assert.True(homeRunBar.HomerunBar.transform.localPosition.x < 2.65f);
		Assert.True(upDown.RightParent.transform.localPosition.y > -5.7f);

		p = Play.Match("first");
		upDown = Play.Find<UpDownBar>();
		Pitched(p, HIT.Split('|'));
		p.Do("collide ObjBumper");
		// In "first" the computer fields, and a bumper hit marks the home-run bar as touched.
		Assert.True(Play.Find<HomeRunBar>().touchFlg);
		// The computer raises a bar once after its delay: a bar on its way up is never set back.
		float[] last = { upDown.RightParent.transform.localPosition.y, upDown.LeftParent.transform.localPosition.y };
		// Sixty 0.02 s steps, 1.2 s in all, in which no bar below 0 may drop.
		for (int i = 0; i < 60; i++)
		{
			p.Do("wait 0.02");
			float[] now = { upDown.RightParent.transform.localPosition.y, upDown.LeftParent.transform.localPosition.y };
			Assert.False((now[0] < last[0] && last[0] < 0f) || (now[1] < last[1] && last[1] < 0f));
			last = now;
		}
		Assert.True(upDown.LeftTouch || upDown.RightTouch);
		// The left bar's hit sounds at once; the right bar's only sounds after the ball enters
		// OutHole.
		Assert.Contains("[sound] BB_CRYSTAL_HIT", p.Do("collide UpDownLeft"));
		Assert.DoesNotContain("BB_CRYSTAL_HIT", p.Do("collide UpDownRight"));
		Assert.Contains("[sound] BB_CRYSTAL_HIT", p.Do("enter OutHole", "collide UpDownRight"));
	}

	[Fact]
	public void FieldPiecesKnockBreakTurnRuleFairAndStopTheBall()
	{
		Play p = Play.Match("first");
		Rigidbody ball = Play.Ball.rigid;
		ChangeHole holes = Play.Find<ChangeHole>();
		Pitched(p, "collide ObjBumper");
		// The bumper sets the ball's speed to about 44-45.
		Assert.InRange(ball.velocity.magnitude, 44f, 45f);
		// One crystal hit cracks it, two more break it, and exactly one CrystalWhole line remains.
		p.Do("collide Crystal");
		Assert.NotNull(p.Line("CrystalCracked"));
		Assert.Contains("[sound] BB_CRYSTAL_BREAK", p.Do("collide Crystal", "collide Crystal"));
		Assert.Equal(1, p.Show().Count(l => l.StartsWith("CrystalWhole")));
		// The slowdown zone brings the ball almost to rest.
		p.Do("enter MainSlowdownCheck");
		Assert.True(ball.velocity.magnitude < 0.5f);
		p.Do("enter StrikeZone", "enter Catch");
		// The shown holes and base-hit marks are captured, and after 2.1 s they must differ.
		string open = string.Join(" ", p.Show().Where(l => l.Contains("Hole") || l.Contains("BaseHit")));
		p.Do("wait 2.1");
		Assert.NotEqual(open, string.Join(" ", p.Show().Where(l => l.Contains("Hole") || l.Contains("BaseHit"))));

		Pitched(p, HIT.Split('|'));
		// A fair hit sets NotFoulCheck, turns the foul collider off and shows FairText; the
		// HomeRun hole then cuts the speed below 2%.
		Assert.True(Play.Ball.NotFoulCheck);
		Assert.False(Play.Ball.FoulCollider.activeSelf);
		Assert.NotNull(p.Line("FairText"));
		float speed = ball.velocity.magnitude;
		p.Do("enter HomeRun");
		Assert.True(ball.velocity.magnitude < speed * 0.02f);
	}

	[Fact]
	public void TheCameraZoomsBetweenPresetsAndTheButtonSwapsTheBatterViews()
	{
		Play p = Play.Match("first");
		Camera camera = Play.Find<Scene_Main>().m3DCamera;
		bool between = false;
		// Polls up to 5 s to catch the camera between presets, then checks that it settles at the
		// batting preset.
		for (int i = 0; i < 100 && !between; i++)
		{
			p.Do("wait 0.05");
			between = camera.transform.localPosition.y > 3.5f && camera.transform.localPosition.y < 21.5f;
		}
		Assert.True(between);
		p.Do("wait 1");
		Assert.Equal(new Vector3(0f, 3f, -62f), camera.transform.localPosition);
		Assert.Equal(65f, camera.fieldOfView);
		// Each tap toggles between the batting view (field of view 65) and the high view at (0,
		// 22, -46.7) with field of view 90.
		p.Do("tap clickChangeCamera");
		Assert.Equal(new Vector3(0f, 22f, -46.7f), camera.transform.localPosition);
		Assert.Equal(90f, camera.fieldOfView);
		p.Do("tap clickChangeCamera");
		Assert.Equal(65f, camera.fieldOfView);
	}
}
