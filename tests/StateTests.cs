/*
 * A Probe subclass of StateBaseClass logs its Init and Resume hooks and its two state callbacks.
 * The tests then advance Engine.Step one frame at a time. This pins down the order of Init and
 * Resume, the interval before a state starts, how mStateTime counts from zero, the two pause
 * levels, and the pause a scene switch sets.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class StateTests
{
	/// <summary>A state machine that writes down what runs.</summary>
	class Probe : StateBaseClass
	{
		public readonly List<string> Log = new List<string>();

		public override void Init() { Log.Add("init"); }
		public override void Resume() { Log.Add("resume"); }

		/// <summary>
		/// The logs show First running once and Every running on each later frame, both starting
		/// after the interval.
		/// </summary>
		public void Begin(float interval)
		{
			mIntervalTime = interval;
			SetState(First, Every, false);
		}

		public bool Is(string state)
		{
			// Any name other than "First" or "Every", null included, checks that no state is set.
			return state == "First" ? CheckState(First) : state == "Every" ? CheckState(Every) : CheckState(null);
		}

		public void Stop() { SetState(); }

		void First() { Log.Add("first " + mStateTime); }
		void Every() { Log.Add("every " + mStateTime.ToString("0.000")); }
	}

	static Probe NewProbe()
	{
		// Waiting 0.5 s lets the opening fade end before the probe is added.
		Play.New().Do("wait 0.5");
		return new GameObject("Probe").AddComponent<Probe>();
	}

	[Fact]
	public void InitRunsOnceBeforeTheFirstResumeAndResumeOnEachEnable()
	{
		Probe probe = NewProbe();
		probe.gameObject.SetActive(false);
		probe.gameObject.SetActive(true);
		Assert.Equal(new[] { "init", "resume", "resume" }, probe.Log);
	}

	[Fact]
	public void NothingRunsDuringTheIntervalThenInitOnceThenUpdateEachFrameWithTimeFromZero()
	{
		Probe probe = NewProbe();
		probe.Log.Clear();
		// The 0.017 logged on the second Every shows a step of about 1/60 s. Six steps, about 0.1
		// s, pass in silence; on the seventh, First and then Every run at time 0.
		probe.Begin(0.09f);
		Engine.Step();
		Engine.Step();
		Engine.Step();
		Engine.Step();
		Engine.Step();
		Engine.Step();
		Assert.Empty(probe.Log);
		Engine.Step();
		Engine.Step();
		Assert.Equal(new[] { "first 0", "every 0.000", "every 0.017" }, probe.Log);
		Assert.True(probe.Is("First") && probe.Is("Every"));
		probe.Stop();
		Assert.True(probe.Is(null));
	}

	[Fact]
	public void TheWholePauseStopsStatesTheGamePauseDoesNot()
	{
		Probe probe = NewProbe();
		probe.Begin(0f);
		// With ALL set, GAME also reads as paused and no callback runs. Switching to GAME clears
		// ALL, and the state starts as if new, from First at 0.
		StateBaseClass.SetPauseFlg(StateBaseClass.PAUSE_LEVEL.ALL);
		Assert.True(StateBaseClass.CheckPauseFlg(StateBaseClass.PAUSE_LEVEL.GAME));
		probe.Log.Clear();
		Engine.Step();
		Assert.Empty(probe.Log);

		StateBaseClass.SetPauseFlg(StateBaseClass.PAUSE_LEVEL.GAME);
		Assert.False(StateBaseClass.CheckPauseFlg(StateBaseClass.PAUSE_LEVEL.ALL));
		Engine.Step();
		Assert.Equal(new[] { "first 0", "every 0.000" }, probe.Log);
	}

	[Fact]
	public void ASceneSwitchPausesTheGameDropsASecondRequestDuringTheFadeAndLiftsThePauseOnArrival()
	{
		Play p = Play.New();
		p.Do("wait 0.5");
		SceneManager scenes = SingletonCustom<SceneManager>.Instance;
		scenes.NextScene(SceneManager.SCENE_TYPE.RANKING);
		Assert.True(StateBaseClass.CheckPauseFlg(StateBaseClass.PAUSE_LEVEL.GAME));
		// The second request, made during the first fade, is dropped. At 0.6 s the scene is
		// RANKING and the game pause is already lifted, though the fade lasts until about 1.1 s.
		scenes.NextScene(SceneManager.SCENE_TYPE.STAGE_SELECT);
		p.Do("wait 0.6");
		Assert.True(scenes.CheckNowScene(SceneManager.SCENE_TYPE.RANKING));
		Assert.False(StateBaseClass.CheckPauseFlg(StateBaseClass.PAUSE_LEVEL.GAME));
		Assert.True(scenes.GetFadeFlg());
		p.Do("wait 0.5");
		Assert.False(scenes.GetFadeFlg());
		Assert.Contains("screen Scene_Ranking", p.Show());
	}
}
