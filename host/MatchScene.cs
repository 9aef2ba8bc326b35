/*
 * Builds the match screen in code and registers it under "Scene_Main" through RegisterMatch, which
 * also keeps the hidden bat and flipper layers from meeting the ball. BuildMatch makes one root
 * with Scene_Main on it, then the field triggers, the ball, bumpers, crystals, holes, batters with
 * their bats, flippers, the on-screen counters, the result screens, the inning boards and the
 * pause menu. It also sets the fields that link the components to each other, such as puck and
 * pitcher pointing at one another. The helpers above it (Placed, Trigger, Solid, Pivot, StopAt)
 * place field pieces in 3D, while Build places screen pieces in pixels. Bats and flippers get
 * PivotContacts with their stop triggers, so a turn in the physics step becomes trigger contacts.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The match screen prefab "Scene_Main". The field runs along z: home plate near z -57, the
/// pitcher at z -40, the outfield beyond. Triggers are named after what the scripts test (Catch,
/// NotSwing, BumperUp...) or after their tag (StrikeZone, OneBaseHit...), so that enter NAME and
/// collide NAME reach them. Screen pieces (buttons, lamps, numbers) are in pixels.
/// </summary>
static partial class Scenes
{
	/// <summary>
	/// Layers that RegisterMatch cuts off from the ball's layer. Flippers are built on
	/// LAYER_FLIPPER_NONE. Bats are built on layer 21, not on LAYER_BAT_NONE.
	/// </summary>
	const int LAYER_BAT_NONE = 28;
	const int LAYER_FLIPPER_NONE = 30;

	/// <summary>
	/// Physics.IgnoreLayerCollision is a setting of the whole physics, not of one object, so these
	/// rules hold for every match that BuildMatch builds afterwards.
	/// </summary>
	public static void RegisterMatch()
	{
		// Hidden bats and flippers never meet the ball.
		Physics.IgnoreLayerCollision(LAYER_BAT_NONE, Define.LAYER_MY_PACK);
		Physics.IgnoreLayerCollision(LAYER_FLIPPER_NONE, Define.LAYER_MY_PACK);
		Engine.RegisterPrefab("Scene_Main", BuildMatch);
	}

	// A field piece at a place on the field (in 3D), with its tag.
	static GameObject Placed(string name, GameObject parent, Vector3 at, string tag, bool active = true)
	{
		GameObject go = Build.Obj(name, parent, active: active);
		// Build.Obj only takes x and y, so the full 3D place is set afterwards; the z set here is
		// what puts a piece along the field.
		go.transform.localPosition = at;
		go.tag = tag;
		return go;
	}

	/// <summary>
	/// The tag defaults to "Untagged". The active flag goes straight to Build.Obj, so a trigger
	/// built with active false cannot be reached by enter, exit or collide until something turns it
	/// on, because GameHost.Contact only picks objects that are activeInHierarchy.
	/// </summary>
	static T Trigger<T>(string name, GameObject parent, Vector3 at, string tag = "Untagged", bool active = true) where T : Collider
	{
		T collider = Placed(name, parent, at, tag, active).Add<T>();
		// As a trigger, the collider takes part in TriggerEnter and TriggerExit contacts rather
		// than in solid collisions.
		collider.isTrigger = true;
		return collider;
	}

	/// <summary>
	/// A solid piece: its SphereCollider is not a trigger, and its MeshRenderer means that show
	/// lists it by name alone, since GameHost.Describe prints just the name of an object that has
	/// an enabled MeshRenderer and nothing else to show.
	/// </summary>
	static GameObject Solid(string name, GameObject parent, Vector3 at, string tag = "Untagged")
	{
		GameObject go = Placed(name, parent, at, tag);
		go.Add<SphereCollider>();
		go.Add<MeshRenderer>();
		return go;
	}

	// An effect that shows for a while and goes (EffectTemplate destroys it).
	static GameObject Effect(string name, string sprite = null, float life = 2f)
	{
		// The object is made through Engine.BuildAsset from a factory instead of being put in the
		// scene here. With no sprite it is a bare object; otherwise it is a tk2d sprite showing
		// the named sprite. For example, Effect("StrikeEffect", "Strike") gives an object
		// StrikeEffect showing sprite Strike, lasting 2 s unless life says otherwise.
		return Engine.BuildAsset(() =>
		{
			GameObject go = sprite == null ? Build.Obj(name) : Build.Sprite(name, null, sprite: sprite);
			go.Add<EffectTemplate>().DestroyTime = life;
			return go;
		});
	}

	/// <summary>
	/// A bare ParticleSystem on its own child object, with nothing set on it.
	/// </summary>
	static ParticleSystem Particles(string name, GameObject parent)
	{
		return Build.Obj(name, parent).Add<ParticleSystem>();
	}

	static NumberSpriteManager Number(string name, GameObject parent, float x, float y)
	{
		return Build.Obj(name, parent, x, y).Add<NumberSpriteManager>();
	}

	/// <summary>
	/// Numbers named from 1 and spaced 60 px apart. For example, Numbers("Inning3Player", board, 4,
	/// 0f) gives Inning3Player1 to Inning3Player4 at x 0, 60, 120 and 180.
	/// </summary>
	static NumberSpriteManager[] Numbers(string name, GameObject parent, int count, float y)
	{
		NumberSpriteManager[] numbers = new NumberSpriteManager[count];
		for (int i = 0; i < count; i++) { numbers[i] = Number(name + (i + 1), parent, 60f * i, y); }
		return numbers;
	}

	// Lamps that start off.
	static GameObject[] Lamps(string name, GameObject parent, int count, float y)
	{
		GameObject[] lamps = new GameObject[count];
		// Every lamp shows the sprite with the base name, but its object carries an index. For
		// example, Lamps("BallLamp", countObj, 3, 40f) gives BallLamp1 to BallLamp3 at x 0, 40 and
		// 80, each inactive and showing sprite BallLamp, so show prints them with "[BallLamp]".
		for (int i = 0; i < count; i++) { lamps[i] = Build.Sprite(name + (i + 1), parent, 40f * i, y, name, false); }
		return lamps;
	}

	// A piece that turns on its pivot, with its arm along local +z and a trigger at each angle.
	static GameObject Pivot(string name, GameObject parent, Vector3 at, string tag, int layer, float mass)
	{
		GameObject go = Placed(name, parent, at, tag);
		// The layer decides whether the ball can meet the piece; for flippers, RegisterMatch has
		// already cut the layer off from the ball.
		go.layer = layer;
		go.Add<BoxCollider>();
		go.Add<MeshRenderer>();
		Rigidbody body = go.Add<Rigidbody>();
		body.mass = mass;
		// The body is left non-kinematic so that the physics step turns it. Rigidbody.Turned then
		// reports the rotation from before the turn to PivotContacts, which fires the stop
		// triggers that were crossed.
		body.isKinematic = false;
		return go;
	}

	static Collider StopAt(string name, GameObject parent, Vector3 pivot, float yaw, string tag = "Untagged")
	{
		// The trigger is placed 2 units from the pivot at yaw degrees, counted from +z toward +x.
		// This is the same angle that PivotContacts measures with Atan2(d.x, d.z). For example,
		// yaw 100 gives an offset of about (1.97, 0, -0.35). The trigger shares the piece's
		// parent, so both positions are measured the same way.
		Vector3 at = pivot + new Vector3(Mathf.Sin(yaw * Mathf.Deg2Rad), 0f, Mathf.Cos(yaw * Mathf.Deg2Rad)) * 2f;
		return Trigger<BoxCollider>(name, parent, at, tag);
	}

	static GameObject BuildMatch()
	{
		// The root carries the prefab's own name.
		GameObject root = Build.Obj("Scene_Main");
		Scene_Main main = root.Add<Scene_Main>();
		main.CameraSwitchTime = 1f;

		GameObject cameraObj = Build.Obj("3DCamera", root);
		main.m3DCamera = cameraObj.Add<Camera>();
		main.m3DCameraBackGround = cameraObj.Add<Skybox>();

		// Field pieces ----------------------------------------------------------------------
		GameObject field = Build.Obj("Field", root);
		// TextEffectAnchor sits at pixel (375, 800). The ball's EffectAnchor is set to this same
		// anchor further down.
		EffectController effects = Build.Obj("EffectController", root).Add<EffectController>();
		effects.TextEffectAnchor = Build.Obj("TextEffectAnchor", effects.gameObject, 375f, 800f);
		effects.FieldEffectAnchor = Build.Obj("FieldEffectAnchor", effects.gameObject);

		Main3DObjectManger objects = Build.Obj("Main3DObjectManger", root).Add<Main3DObjectManger>();
		main.mMain3DObjectManger = objects;
		objects.m3DCamera = main.m3DCamera;
		// Three materials for the bases, and four base renderers in the order home, first, second,
		// third.
		objects.BaseBallMaterial = new[] { new Material("BaseGreen"), new Material("BaseBlue"), new Material("BaseBlack") };
		List<MeshRenderer> bases = new List<MeshRenderer>();
		foreach (string b in new[] { "HomeBase", "FirstBase", "SecondBase", "ThirdBase" }) { bases.Add(Build.Obj(b, field).Add<MeshRenderer>()); }
		objects.BaseObject = bases.ToArray();

		GameObject pitcherObj = Build.Obj("MainPitcherManager", root);
		MainPitcherManager pitcher = pitcherObj.Add<MainPitcherManager>();
		pitcher.mPitchCurve = pitcherObj.Add<PitchCurve>();
		pitcher.m3DCamera = main.m3DCamera;
		// The mound sits between the ball's start at z -40 and home plate near z -57.
		GameObject mound = Placed("Mound", pitcherObj, new Vector3(0f, 0f, -48.5f), "Untagged");
		pitcher.PitcherModel = Build.Obj("PitcherModel", mound);
		pitcher.ShotEffect = Effect("ShotEffect");
		pitcher.ShotEffectAnchor = Build.Obj("ShotEffectAnchor", pitcherObj);
		// These effect objects start off.
		pitcher.ShootEffect = Build.Obj("ShootEffect", pitcherObj, active: false);
		pitcher.StraightEffect = Build.Obj("StraightEffect", pitcherObj, active: false);
		pitcher.CurveEffect = Build.Obj("CurveEffect", pitcherObj, active: false);
		GameObject shooter = Build.Obj("Shooter", pitcherObj);
		pitcher.mshooterScript = shooter.Add<shooterScript>();
		pitcher.mshooterScript.part03 = Build.Obj("part03", shooter);
		pitcher.BumperObject = Build.Obj("Bumper", pitcherObj);
		pitcher.mGuideLine = Build.Obj("GuideLine", pitcherObj).Add<LineRenderer>();
		pitcher.mGuideLineRefraction = Build.Obj("GuideLineRefraction", pitcherObj).Add<LineRenderer>();
		pitcher.mEffectController = effects;

		// The ball
		GameObject ballObj = Placed("MyPuck", pitcherObj, new Vector3(0f, 0.5f, -40f), Define.TAG_MY_PACK);
		// Putting the ball on LAYER_MY_PACK is what lets the IgnoreLayerCollision rules apply. Its
		// tag is how GameHost finds the ball for enter, exit, collide and show.
		ballObj.layer = Define.LAYER_MY_PACK;
		MainObjectMyPuck puck = ballObj.Add<MainObjectMyPuck>();
		puck.rigid = ballObj.Add<Rigidbody>();
		// The table's rolling friction: a ball left alone comes to rest.
		puck.rigid.drag = 0.5f;
		puck.mCollider = ballObj.Add<SphereCollider>();
		// GameHost.Show prints "ball at" only while this renderer is enabled.
		puck.renderer = ballObj.Add<MeshRenderer>();
		puck.mCrashEffect = Effect("CrashEffect");
		puck.mCrashWaveEffect = Particles("CrashWaveEffect", ballObj);
		puck.mContactEffect = Particles("ContactEffect", ballObj);
		puck.mDeathEffect = Particles("DeathEffect", ballObj);
		puck.mApperEffect = Particles("ApperEffect", ballObj);
		puck.mApperEffect2 = Effect("ApperEffect2");
		puck.mAfterEffect = Particles("AfterEffect", ballObj);
		puck.BallHitEffect = Build.Obj("BallHitEffect", ballObj, active: false);
		puck.EffectAnchor = effects.TextEffectAnchor;
		puck.mEffectController = effects;
		puck.StrikeEffect = Effect("StrikeEffect", "Strike");
		puck.BallEffect = Effect("BallEffect", "Ball");
		puck.OutEffect = Effect("OutEffect", "Out");
		puck.HitEffect = Effect("HitEffect", "Hit");
		puck.TwoBaseEffect = Effect("TwoBaseEffect", "TwoBaseHit");
		puck.ThreeBaseEffect = Effect("ThreeBaseEffect", "ThreeBaseHit");
		puck.ChangeEffect = Effect("ChangeEffect", "Change");
		puck.GameSetEffect = Effect("GameSetEffect", "GameSet");
		puck.HomeRunTextEffect = Effect("HomeRunTextEffect", "HomeRun");
		puck.BatterOutEffect = Effect("BatterOutEffect", "BatterOut");
		puck.FoulEffect = Effect("FoulEffect", "Foul");
		puck.FourBallEffect = Effect("FourBallEffect", "FourBall");
		puck.mPitcherManager = pitcher;
		pitcher.mMyPuck = puck;

		// Catch sits just behind home plate and starts inactive, so "enter Catch" reports no touch
		// until it is turned on.
		puck.CatchCollider = Trigger<SphereCollider>("Catch", field, new Vector3(0f, 0.5f, -58f), active: false).gameObject;
		GameObject foul = Trigger<BoxCollider>("FoulZone", field, new Vector3(8f, 0.5f, -50f), Define.TAG_FOULZONE, false).gameObject;
		foul.Add<FoulZone>();
		puck.FoulCollider = foul;
		// StrikeZone sits between two triggers both named BallZone at x -3 and x 3. For "enter
		// BallZone", Contact uses the first of them that the ball can touch.
		Trigger<BoxCollider>("StrikeZone", field, new Vector3(0f, 0.5f, -55f), Define.TAG_STRIKE_ZONE);
		Trigger<BoxCollider>("BallZone", field, new Vector3(-3f, 0.5f, -55f), Define.TAG_BALL_ZONE).gameObject.Add<BallZone>();
		Trigger<BoxCollider>("BallZone", field, new Vector3(3f, 0.5f, -55f), Define.TAG_BALL_ZONE).gameObject.Add<BallZone>();
		// NotSwing at z -53 lies between the strike zone at -55 and the bat reaction zone at -50.
		Trigger<BoxCollider>("NotSwing", field, new Vector3(0f, 0.5f, -53f));
		Trigger<BoxCollider>("BumperUp", field, new Vector3(0f, 0.5f, -36f));
		Trigger<BoxCollider>("BumperDown", field, new Vector3(0f, 0.5f, -30f));
		// Reset lies beyond HomeRun, at z 10 against 0, so a ball going deep reaches HomeRun
		// first.
		Trigger<BoxCollider>("Reset", field, new Vector3(0f, 0.5f, 10f), Define.TAG_RESET);
		Trigger<BoxCollider>("MainSlowdownCheck", field, new Vector3(0f, 0.5f, -5f)).gameObject.Add<MainSlowdownCheck>();
		HomeRunScript homeRun = Trigger<BoxCollider>("HomeRun", field, new Vector3(0f, 0.5f, 0f), Define.TAG_HOMERUN).gameObject.Add<HomeRunScript>();
		homeRun.HomeRunParticle = Effect("HomeRunParticle");

		// Bumpers and crystals
		foreach (string name in new[] { "ObjBumper", "banpa_hexagon" })
		{
			// Two bumpers with different names and scripts: ObjBumper at x -4 and banpa_hexagon at
			// x 4, both tagged as bumpers at z -20.
			GameObject bumperObj = Solid(name, field, new Vector3(name == "ObjBumper" ? -4f : 4f, 0.5f, -20f), Define.TAG_BUMPER);
			MainObjectBumper bumper = bumperObj.Add<MainObjectBumper>();
			bumper.mMesh = Build.Obj("Mesh", bumperObj);
			bumper.mMesh.Add<MeshRenderer>();
			bumper.BumperHitEffect = Effect("BumperHitEffect");
			bumper.mEffectController = effects;
		}
		// Both crystals are named Crystal, at x -6 and x 6. Each one starts whole, with its
		// cracked sprite inactive.
		List<MainObjectBigBreak> crystals = new List<MainObjectBigBreak>();
		foreach (float x in new[] { -6f, 6f })
		{
			GameObject crystalObj = Placed("Crystal", field, new Vector3(x, 0.5f, -15f), "Untagged");
			MainObjectBigBreak crystal = crystalObj.Add<MainObjectBigBreak>();
			crystal.mCollider = crystalObj.Add<MeshCollider>();
			crystal.mObject = new[] { Build.Sprite("CrystalWhole", crystalObj), Build.Sprite("CrystalCracked", crystalObj, active: false) };
			crystal.mBreakEffect = Particles("BreakEffect", crystalObj);
			crystal.mBreakEffect2 = Effect("CrystalBreakEffect");
			crystal.puck = puck;
			crystal.mEffectController = effects;
			crystals.Add(crystal);
		}
		puck.Crystal = crystals.ToArray();
		// GuardCrystal is a solid that show lists by name.
		Solid("GuardCrystal", field, new Vector3(0f, 0.5f, -12f)).Add<GuardCrystal>();

		// The holes: fixed ones, and the change holes that turn every 2 s.
		GameObject holesObj = Placed("ChangeHole", field, new Vector3(0f, 0.5f, -25f), "Untagged");
		// The parent of all holes is itself a trigger box, at z -25.
		holesObj.Add<BoxCollider>().isTrigger = true;
		ChangeHole holes = holesObj.Add<ChangeHole>();
		holes.mPitcherManager = pitcher;
		holes.ParentAncher = holesObj;
		// These are empty arrays, not null.
		holes.BaseTex = new GameObject[0];
		holes.LeftNeon = holes.RightNeon = new GameObject[0];
		// Fixed holes have all three of their holes active. A change hole starts with only its
		// first, OutHole, active. For example, Holes(holesObj, holes, -5f, -10f, true, ...) gives
		// OutHole at local (-5, 0, -10), active, with OneBaseHit at x -4 and TwoBaseHit at x -3,
		// both inactive.
		holes.LeftHole = Holes(holesObj, holes, -8f, -20f, false, "OneBaseHit", "TwoBaseHit", "ThreeBaseHit");
		holes.RightHole = Holes(holesObj, holes, 8f, -20f, false, "OneBaseHit", "TwoBaseHit", "ThreeBaseHit");
		holes.LeftChangeHole = Holes(holesObj, holes, -5f, -10f, true, "OutHole", "OneBaseHit", "TwoBaseHit");
		holes.RightChangeHole = Holes(holesObj, holes, 5f, -10f, true, "OutHole", "OneBaseHit", "TwoBaseHit");
		holes.LeftChangeHole_EASY = Holes(holesObj, holes, -5f, -5f, true, "OutHole", "OneBaseHit", "TwoBaseHit");
		holes.RightChangeHole_EASY = Holes(holesObj, holes, 5f, -5f, true, "OutHole", "OneBaseHit", "TwoBaseHit");
		holes.LeftTopChangeHole = Holes(holesObj, holes, -3f, 0f, true, "OutHole", "OneBaseHit", "TwoBaseHit");
		holes.RightTopChangeHole = Holes(holesObj, holes, 3f, 0f, true, "OutHole", "OneBaseHit", "TwoBaseHit");

		// Batters, bats, flippers ------------------------------------------------------------
		GameObject battersObj = Build.Obj("BatterManager", root);
		// The batter manager is the hub for the ball, pitcher, flippers, out hole and result.
		BatterManager batters = battersObj.Add<BatterManager>();
		batters.Puck = puck;
		batters.mEffectController = effects;
		batters.BatSpawnEffect = Effect("BatSpawnEffect");
		batters.BatHitEffect = Effect("BatHitEffect");
		puck.mBatterManager = batters;
		pitcher.mBatterManager = batters;
		// The out hole opens when a bat hits the ball and counts once the ball is ruled fair.
		GameObject outHole = Trigger<BoxCollider>("OutHole", field, new Vector3(0f, 0.5f, -45f), Define.TAG_OUT_HOLE).gameObject;
		batters.OutHoleCollider = outHole;
		// The sign of power picks the swing side. The right box at x 2 has power -170, so its
		// swing trigger is at yaw -100 and its stop at -160. The left box at x -2 has power 170,
		// which gives +100 and +160.
		batters.batterBoxRight = Box("BatterBoxRight", battersObj, batters, 2f, -170);
		batters.batterBoxLeft = Box("BatterBoxLeft", battersObj, batters, -2f, 170);
		// The AI's enemy collider is the capsule that Trigger adds on the same object.
		BatterAI ai = Trigger<CapsuleCollider>("BatterAI", battersObj, new Vector3(0f, 0.5f, -52f)).gameObject.Add<BatterAI>();
		ai.mBatterManager = batters;
		ai.EnemySphereCollider = ai.GetComponent<CapsuleCollider>();
		batters.mBatterAI = ai;
		Trigger<BoxCollider>("BatterReactionZone", battersObj, new Vector3(0f, 0.5f, -50f)).gameObject.Add<BatterReactionZone>().mBatterManager = batters;

		// The flipper manager is placed at z -50 and carries a trigger box of its own.
		GameObject flippersObj = Placed("FlipperManager", root, new Vector3(0f, 0.5f, -50f), "Untagged");
		BoxCollider flipperZone = flippersObj.Add<BoxCollider>();
		flipperZone.isTrigger = true;
		FlipperManager flippers = flippersObj.Add<FlipperManager>();
		flippers.mBatterManager = batters;
		// The left flipper rests at -30 and rises to 30; the right one mirrors it with down 30, up
		// -30 and negative power.
		flippers.mFlipperLeft = Flipper("FlipperLeft", flippersObj, flippers, -3f, 10, -30f, 30f);
		flippers.mFlipperRight = Flipper("FlipperRight", flippersObj, flippers, 3f, -10, 30f, -30f);
		// These screen buttons carry no tk2dButton, so "tap" cannot find them and only touch X Y
		// reaches them. They start inactive.
		flippers.mFlipperLeftButton = ScreenButton("FlipperLeftButton", root, 150f, 150f);
		flippers.mFlipperRightButton = ScreenButton("FlipperRightButton", root, 600f, 150f);
		batters.mFlipperManager = flippers;

		// NotFoul sits at the same z as BumperDown, -30.
		GameObject notFoulObj = Trigger<BoxCollider>("NotFoul", field, new Vector3(0f, 0.5f, -30f)).gameObject;
		NotFoul notFoul = notFoulObj.Add<NotFoul>();
		notFoul.OutText = Build.Sprite("OutText", root, 375f, 900f, active: false);
		notFoul.Text = Build.Sprite("FairText", root, 375f, 850f, active: false);
		// NotFoul gets the same out-hole collider that the batter manager holds.
		notFoul.OutHoleCollider = outHole.GetComponent<Collider>();
		notFoul.puck = puck;
		notFoul.mBatterManager = batters;

		// The defender's bars
		GameObject homeRunBarObj = Build.Obj("HomeRunBar", field);
		homeRunBarObj.Add<SphereCollider>();
		HomeRunBar homeRunBar = homeRunBarObj.Add<HomeRunBar>();
		homeRunBar.HomerunBar = Build.Obj("HomerunBar", homeRunBarObj);
		homeRunBar.m3Dcamera = main.m3DCamera;
		homeRunBar.speed = 10f;
		pitcher.HomerunBar = homeRunBarObj;
		puck.mHomerunBar = homeRunBar;

		// The up-down bars hang under the field, next to the home-run bar they are linked to.
		GameObject upDownObj = Build.Obj("UpDownBar", field);
		UpDownBar upDown = upDownObj.Add<UpDownBar>();
		// The bars' contacts reach UpDownBar through this body, as in Unity.
		upDownObj.Add<Rigidbody>().isKinematic = true;
		upDown.RightParent = Build.Obj("UpDownRight", upDownObj);
		upDown.LeftParent = Build.Obj("UpDownLeft", upDownObj);
		// The two colliders sit on the child objects, while the Rigidbody sits on this parent.
		upDown.mCollider = new[] { upDown.RightParent.Add<SphereCollider>(), upDown.LeftParent.Add<SphereCollider>() };
		upDown.RightCrystal = new[] { Build.Sprite("UpDownCrystal", upDown.RightParent), Build.Sprite("UpDownCrystalCracked", upDown.RightParent, active: false) };
		upDown.LeftCrystal = new[] { Build.Sprite("UpDownCrystal", upDown.LeftParent), Build.Sprite("UpDownCrystalCracked", upDown.LeftParent, active: false) };
		upDown.Effect = Lamps("UpDownEffect", upDownObj, 4, 0f);
		upDown.mHomeRunBar = homeRunBar;
		upDown.puck = puck;
		upDown.speed = 10f;
		homeRunBar.upDownBar = upDown;
		puck.mUpDownBar = upDown;

		// The screen ------------------------------------------------------------------------
		GameObject screen = Build.Obj("Screen", root);
		// Screen counters in pixels: the inning at the top left, and the two scores at the top
		// right, 80 px apart.
		puck.InningNumSprite = Number("InningNum", screen, 80f, 1250f);
		puck.Player1ScoreSprite = Number("Player1Score", screen, 600f, 1250f);
		puck.Player2ScoreSprite = Number("Player2Score", screen, 680f, 1250f);
		puck.Base1Sprite = Build.Sprite("Base1", screen, 120f, 1150f, active: false);
		puck.Base2Sprite = Build.Sprite("Base2", screen, 80f, 1190f, active: false);
		puck.Base3Sprite = Build.Sprite("Base3", screen, 40f, 1150f, active: false);

		// The ball count panel has 3 ball lamps, 2 strike lamps and 2 out lamps in rows at y 40, 0
		// and -40, all starting off.
		GameObject countObj = Build.Obj("BallCount", screen, 200f, 1250f);
		BallCountManager count = countObj.Add<BallCountManager>();
		count.BallCountBase = Build.Sprite("BallCountBase", countObj).GetComponent<tk2dSprite>();
		count.mBallCount = Lamps("BallLamp", countObj, 3, 40f);
		count.mStrikeCount = Lamps("StrikeLamp", countObj, 2, 0f);
		count.mOutCount = Lamps("OutLamp", countObj, 2, -40f);
		count.CountEffect = Effect("CountEffect", life: 0.5f);
		count.puck = puck;
		puck.mBallCountManager = count;
		pitcher.mBallCountManager = count;

		// Both menu buttons are named ClickMenuButton and send that message to root. The second
		// starts inactive, so "tap ClickMenuButton" reaches the first until that changes.
		puck.menuButtonOne = Build.Button("ClickMenuButton", root, screen, 700f, 1300f).gameObject;
		puck.menuButtonTwo = Build.Button("ClickMenuButton", root, screen, 700f, 667f).gameObject;
		puck.menuButtonTwo.SetActive(false);
		main.mPauseBtn = puck.menuButtonOne.GetComponent<tk2dButtonController>();
		// This button sends clickChangeCamera to root; no field keeps it.
		Build.Button("clickChangeCamera", root, screen, 50f, 667f);

		// The arrows and pitcher button start hidden.
		pitcher.mPuckArrow = Build.Sprite("PuckArrow", screen, active: false).Add<tk2dSpriteController>();
		pitcher.ArrowLeft = Build.Sprite("ArrowLeft", screen, active: false).Add<tk2dSpriteController>();
		pitcher.ArrowRight = Build.Sprite("ArrowRight", screen, active: false).Add<tk2dSpriteController>();
		pitcher.PitcherButton = Build.Sprite("PitcherButton", screen, 375f, 600f, active: false);

		main.mStartDirection = Build.Obj("GameStart", screen).Add<GameStart>();
		main.mStartDirection.StartEffect = Effect("StartEffect", "PlayBall");
		main.mStartDirection.mStartText = new tk2dSpriteController[0];

		GameObject bigScoreObj = Build.Obj("BigScoreUp", screen, 375f, 667f);
		BigScoreUp bigScore = bigScoreObj.Add<BigScoreUp>();
		bigScore.ScoreSet = Build.Obj("ScoreSet", bigScoreObj);
		bigScore.P1num = Number("BigScore1", bigScore.ScoreSet, -100f, 0f);
		bigScore.P2num = Number("BigScore2", bigScore.ScoreSet, 100f, 0f);
		bigScore.Effect = Effect("BigScoreEffect");
		bigScore.puck = puck;
		puck.BigScore = bigScore;

		NeonController neon = Build.Obj("NeonController", field).Add<NeonController>();
		neon.NeonArrow = Lamps("NeonArrow", neon.gameObject, 2, 0f);
		neon.NeonBar = Lamps("NeonBar", neon.gameObject, 2, 0f);
		neon.NeonSideBar = Lamps("NeonSideBar", neon.gameObject, 2, 0f);
		neon.NeonBall = Lamps("NeonBall", neon.gameObject, 2, 0f);
		neon.NeonUp = Lamps("NeonUp", neon.gameObject, 2, 0f);
		neon.NeonHomerun = Lamps("NeonHomerun", neon.gameObject, 2, 0f);
		neon.NeonSet = new[] { NeonLights("NeonSet1", neon.gameObject, 3), NeonLights("NeonSet2", neon.gameObject, 3) };
		neon.NeonBase = new[] { NeonLights("NeonHomeToFirst", neon.gameObject, 1), NeonLights("NeonFirstToSecond", neon.gameObject, 1),
			NeonLights("NeonSecondToThird", neon.gameObject, 1), NeonLights("NeonThirdToHome", neon.gameObject, 1) };
		neon.Neon1B = Lamps("Neon1B", neon.gameObject, 4, 0f);
		neon.Neon2B = Lamps("Neon2B", neon.gameObject, 4, 0f);
		neon.Neon3B = Lamps("Neon3B", neon.gameObject, 4, 0f);
		neon.NeonHome = Lamps("NeonHome", neon.gameObject, 4, 0f);
		neon.NeonChange = new SpriteRenderer[0];
		neon.BBNEON = neon.BPNEON = new Sprite[0];
		neon.BB_Pos = neon.BP_Pos = new Vector3[0];
		puck.mNeonController = neon;
		pitcher.mNeonController = neon;

		// The inning board, the pause menu, the result ------------------------------------------
		GameObject result = Build.Obj("Result", screen, 375f, 667f, active: false);
		// One result object, inactive at first, shared by Scene_Main and the batter manager.
		main.Result = result;
		batters.Result = result;
		// The clear and failed screens each start inactive inside Result, and their buttons send
		// messages to their own screen object.
		ResultClearManager clear = Build.Obj("ResultClear", result, active: false).Add<ResultClearManager>();
		clear.mClearBack = Build.Sprite("ClearBack", clear.gameObject);
		clear.mClearText = Build.Sprite("ClearText", clear.gameObject, 0f, 200f, "Win");
		// With a scale of zero, the clear text starts invisible.
		clear.mClearText.transform.localScale = Vector3.zero;
		clear.mClearTextApperEffect = Particles("ClearTextApperEffect", clear.gameObject);
		clear.mClearTextEffect = Particles("ClearTextEffect", clear.gameObject);
		clear.mRankSprite = new tk2dSprite[0];
		clear.mRankEffect = new ParticleSystem[0];
		clear.mStarMoveAnchor = new GameObject[0];
		// These button names also appear on the other result screen and in the pause menu. Tap
		// picks the first active one, so only the screen that shows can be reached.
		Build.Button("ClickSteseleButton", clear.gameObject, clear.gameObject, -150f, -300f);
		Build.Button("ClickRetryButton", clear.gameObject, clear.gameObject, 150f, -300f);
		ResultFailedManager failed = Build.Obj("ResultFailed", result, active: false).Add<ResultFailedManager>();
		failed.mMoveObj = Build.Sprite("FailedText", failed.gameObject, 0f, 200f, "Lose");
		failed.mMoveAnchor = Build.Obj("FailedMoveAnchor", failed.gameObject, 0f, 700f).transform;
		Build.Button("ClickSteseleButton", failed.gameObject, failed.gameObject, -150f, -300f);
		Build.Button("ClickRetryButton", failed.gameObject, failed.gameObject, 150f, -300f);
		// The endless mode's clear screen: nothing in the match leads to it.
		ResultEndlessClearManager endless = Build.Obj("ResultEndlessClear", result, active: false).Add<ResultEndlessClearManager>();
		// Built like the clear screen, but it shows a stage number and offers title and next
		// buttons.
		endless.mClearBack = Build.Sprite("EndlessClearBack", endless.gameObject);
		endless.mClearText = Build.Sprite("EndlessClearText", endless.gameObject, 0f, 200f);
		endless.mClearTextApperEffect = Particles("ClearTextApperEffect", endless.gameObject);
		endless.mClearTextEffect = Particles("ClearTextEffect", endless.gameObject);
		endless.mStageNum = new[] { Number("EndlessStageNum", endless.gameObject, 0f, 0f) };
		Build.Button("ClickTitleButton", endless.gameObject, endless.gameObject, -150f, -300f);
		Build.Button("ClickNextButton", endless.gameObject, endless.gameObject, 150f, -300f);

		// Boards for 1, 3 and 5 innings, written straight into the manager's fields through out
		// parameters. Each board starts hidden inside an InningSet that is itself inactive.
		GameObject inningObj = Build.Obj("InningManager", screen, 375f, 1000f);
		InningManager innings = inningObj.Add<InningManager>();
		innings.InningSet = Build.Obj("InningSet", inningObj, active: false);
		innings.Inning1 = Board("Inning1", innings.InningSet, 1, out innings.PlayerScore1, out innings.EnemyScore1);
		innings.Inning3 = Board("Inning3", innings.InningSet, 3, out innings.PlayerScore3, out innings.EnemyScore3);
		innings.Inning5 = Board("Inning5", innings.InningSet, 5, out innings.PlayerScore5, out innings.EnemyScore5);
		innings.Omote = Build.Sprite("Omote", inningObj, -200f, 0f).GetComponent<tk2dSprite>();
		innings.Ura = Build.Sprite("Ura", inningObj, -200f, 0f, active: false).GetComponent<tk2dSprite>();
		innings.puck = puck;
		batters.Inning = innings.InningSet;
		puck.InningManager = innings;

		// The result manager sits on the same object as the inning manager, and its Sayonara lamps
		// sit on the screen at y 900.
		ResultManager resultManager = inningObj.Add<ResultManager>();
		resultManager.Sayonara = Lamps("Sayonara", screen, 3, 900f);
		SetPrivate(resultManager, "mPuck", puck);
		SetPrivate(resultManager, "mResult", result);
		SetPrivate(resultManager, "mClear", clear);
		SetPrivate(resultManager, "mFailed", failed);
		innings.Result = resultManager;

		innings.Pause = BuildPause(root, screen, puck);
		main.mMenuObject = innings.Pause.gameObject;
		return root;
	}

	static GameObject[] Holes(GameObject parent, ChangeHole changeHole, float x, float z, bool firstOnly, params string[] tags)
	{
		GameObject[] holes = new GameObject[tags.Length];
		for (int i = 0; i < tags.Length; i++)
		{
			// Each hole is tagged and named after its tag, and placed one unit further along x
			// than the one before, at y 0. Every hole has a MeshRenderer, so show lists it, and a
			// HoleEffect that points back to the change-hole script.
			holes[i] = Trigger<BoxCollider>(tags[i], parent, new Vector3(x + i, 0f, z), tags[i], !firstOnly || i == 0).gameObject;
			holes[i].Add<MeshRenderer>();
			HoleEffect effect = holes[i].Add<HoleEffect>();
			effect._Particle = Particles("HoleParticle", holes[i]);
			effect.HoleEff = Effect("HoleEff");
			effect.changeHole = changeHole;
		}
		return holes;
	}

	static BatterBox Box(string name, GameObject parent, BatterManager batters, float x, int power)
	{
		// The box stands at home plate, z -57, and the bat turns on the box's own place.
		GameObject boxObj = Placed(name, parent, new Vector3(x, 0.5f, -57f), "Untagged");
		BatterBox box = boxObj.Add<BatterBox>();
		Vector3 pivot = boxObj.transform.localPosition;
		float side = power > 0 ? 1f : -1f;
		// The bat is a child of the batter manager, not of the box, and shares its parent with the
		// stop triggers that PivotContacts measures against. Both bats are named "bat".
		GameObject batObj = Pivot("bat", parent, pivot, Define.TAG_BAT, 21, 20f);
		Bat bat = batObj.Add<Bat>();
		bat.mBatterManager = batters;
		bat.BAT_POWER = power;
		bat.rigid = batObj.GetComponent<Rigidbody>();
		bat.mesh = batObj.GetComponent<MeshRenderer>();
		// The bat leaves the ball at the swing trigger and stops at the swingstop trigger.
		Collider swing = StopAt("swing", parent, pivot, 100f * side, Define.TAG_SWING);
		Collider stop = StopAt("swingstop", parent, pivot, 160f * side, Define.TAG_SWINGSTOP);
		bat.batSwing = swing.gameObject;
		bat.batStop = stop.gameObject;
		// PivotContacts checks only these two triggers on each turn.
		batObj.Add<PivotContacts>().mTriggers = new[] { swing, stop };
		box.bat = bat;
		return box;
	}

	static Flipper Flipper(string name, GameObject parent, FlipperManager manager, float x, int power, float down, float up)
	{
		// The pivot is at local y 0 under the flipper manager, which is itself at y 0.5, z -50.
		Vector3 pivot = new Vector3(x, 0f, 0f);
		GameObject flipperObj = Pivot(name, parent, pivot, "Untagged", LAYER_FLIPPER_NONE, 1f);
		// The flipper starts at its down angle. For the left flipper, that gives eulerAngles.y
		// 330.
		flipperObj.transform.localRotation = Quaternion.AngleAxis(down, Vector3.up);
		Flipper flipper = flipperObj.Add<Flipper>();
		flipper.mFlipperManager = manager;
		flipper.FLIPPER_POWER = power;
		flipper.defaultDownY = down;
		flipper.defaultUpY = up;
		flipper.rigid = flipperObj.GetComponent<Rigidbody>();
		flipper.mesh = flipperObj.GetComponent<MeshRenderer>();
		// TOP sits at the up angle and UNDER at the down angle. Turning the left flipper from 330
		// to 30 gives a turn of 60, and TOP lies at 60 from the start, so it is crossed. UNDER
		// lies at 0 and is not crossed, because PivotContacts needs more than 0.5 degrees.
		flipperObj.Add<PivotContacts>().mTriggers = new[] { StopAt("bar_stop_TOP", parent, pivot, up), StopAt("bar_stop_UNDER", parent, pivot, down) };
		return flipper;
	}

	static GameObject ScreenButton(string name, GameObject parent, float x, float y)
	{
		GameObject go = Build.Sprite(name, parent, x, y, active: false);
		// The collider is 300 by 300, three times the size of a Build.Button, for a thumb.
		go.Add<BoxCollider>().size = new Vector3(300f, 300f, 1f);
		return go;
	}

	static Neon NeonLights(string name, GameObject parent, int count)
	{
		GameObject go = Build.Obj(name, parent);
		Neon neon = go.Add<Neon>();
		// The lamps are named name + "Lamp" + index, and each gets a time of 0.3.
		neon.mNeonObj = Lamps(name + "Lamp", go, count, 0f);
		neon.mTime = new float[count];
		for (int i = 0; i < count; i++) { neon.mTime[i] = 0.3f; }
		neon.RunnerEffect = Effect("RunnerEffect", life: 1f);
		return neon;
	}

	// An inning board: one cell a inning and the total, for each side.
	static GameObject Board(string name, GameObject parent, int innings, out NumberSpriteManager[] player, out NumberSpriteManager[] enemy)
	{
		GameObject board = Build.Obj(name, parent, active: false);
		// Each side gets innings + 1 cells, the last being the total. For example,
		// Board("Inning3", ..., 3, ...) gives Inning3Player1 to Inning3Player4 at y 0 and
		// Inning3Enemy1 to Inning3Enemy4 at y -60.
		player = Numbers(name + "Player", board, innings + 1, 0f);
		enemy = Numbers(name + "Enemy", board, innings + 1, -60f);
		return board;
	}

	static PauseMenuManager BuildPause(GameObject root, GameObject screen, MainObjectMyPuck puck)
	{
		// Above the batter's half of the screen, so that a tap on the menu swings no bat.
		GameObject menuObj = Build.Obj("PauseMenu", screen, 375f, 800f, active: false);
		// The menu's buttons all send their messages to the menu object, which carries
		// PauseMenuManager.
		PauseMenuManager menu = menuObj.Add<PauseMenuManager>();
		menu.puck = puck;
		Build.Button("ClickResumeButton", menuObj, menuObj, 0f, 350f);
		Build.Button("ClickRetryButton", menuObj, menuObj, 0f, 270f);
		Build.Button("ClickSteseleButton", menuObj, menuObj, 0f, 190f);
		Build.Button("ClickTitleButton", menuObj, menuObj, 0f, 110f);
		Build.Button("ClickHelpButton", menuObj, menuObj, -200f, 0f);
		// The sound button shows sprite VolumeON under the name ClickSoundButton, so show prints
		// "[VolumeON]" for it.
		menu.mSoundButton = Build.Button("ClickSoundButton", menuObj, menuObj, 0f, 0f, "VolumeON");
		// The hand and voice buttons each hold two sprites, one of them inactive; these are the
		// sprites the menu keeps.
		GameObject hand = Build.Button("ClickHandButton", menuObj, menuObj, 200f, 0f).gameObject;
		menu.katate = Build.Sprite("katate", hand);
		menu.ryoute = Build.Sprite("ryoute", hand, active: false);
		GameObject voice = Build.Button("ClickVoiceButton", menuObj, menuObj, 200f, -100f).gameObject;
		menu.VoiceOn = Build.Sprite("VoiceOn", voice);
		menu.VoiceOff = Build.Sprite("VoiceOff", voice, active: false);
		menu.DasekiLeft = Build.Sprite("DasekiLeft", menuObj, active: false);
		menu.DasekiRight = Build.Sprite("DasekiRight", menuObj, active: false);
		menu.InningSet = Build.Obj("PauseInningSet", menuObj, 0f, 450f);
		menu.Inning1 = Board("PauseInning1", menu.InningSet, 1, out menu.PlayerScore1, out menu.EnemyScore1);
		menu.Inning3 = Board("PauseInning3", menu.InningSet, 3, out menu.PlayerScore3, out menu.EnemyScore3);
		menu.Inning5 = Board("PauseInning5", menu.InningSet, 5, out menu.PlayerScore5, out menu.EnemyScore5);
		menu.Neon1 = Build.Sprite("PauseBase1", menuObj, -150f, 300f, active: false);
		menu.Neon2 = Build.Sprite("PauseBase2", menuObj, -190f, 340f, active: false);
		menu.Neon3 = Build.Sprite("PauseBase3", menuObj, -230f, 300f, active: false);
		return menu;
	}
}
