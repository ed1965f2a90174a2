using UnityEngine;
using RootMotion.Dynamics;
using RootMotion.FinalIK;
// Inside GroundScene the name Build means the method GroundScene.Build, so the helpers are reached by this alias.
using B = Build;

// The ground scene's game world, wired field by field as the Inspector would. The dive runs along +x in the
// x-y plane: the spots climb back up a stepped cliff at x <= 0, the water's surface is y = 0, the landing
// area lies between the ledges at x = 2.5 .. 12.5, and the camera looks along +z.
public static partial class GroundScene
{
	// Spot heights above the water (Pos0..Pos3 are jumped from; Pos4 is the top anchor the camera's height
	// blend reads for the highest spot) and their x, each a step further back.
	static readonly float[] spotY = { 20f, 24f, 28f, 32f, 36f };
	static readonly float[] spotX = { 0f, -1.5f, -3f, -4.5f, -6f };

	public static void Build ()
	{
		BuildWorld ();
		BuildUI ();
	}

	static void BuildWorld ()
	{
		GameObject root = B.Go ("Ground");

		Camera ();
		Audio ();

		GameControll game = B.Add<GameControll> ("GameControll");
		game.gameObject.AddComponent<GameControllEditor> ();
		game.gameObject.AddComponent<DataControll> ();
		B.Add<JumpJudger> ("JumpJudger");
		Tricks ();
		Players ();

		Spots (root.transform);
		Water (root.transform);
		Edges ();
		Grounds (root.transform);
		Coins ();
		Floats (root.transform);
	}

	static GameObject At (string name, Transform parent, Vector3 localPos)
	{
		GameObject go = B.Go (name, parent);
		go.transform.localPosition = localPos;
		return go;
	}

	static void Box (GameObject go, Vector3 center, Vector3 size, bool trigger = false)
	{
		BoxCollider box = go.AddComponent<BoxCollider> ();
		box.center = center;
		box.size = size;
		box.isTrigger = trigger;
	}

	static ParticleSystem Effect (string name)
	{
		return GameObject.CreatePrefab (name).AddComponent<ParticleSystem> ();
	}

	static void Camera ()
	{
		GameObject cam = B.Go ("Main Camera");
		cam.tag = "MainCamera";
		CameraFollow follow = cam.AddComponent<CameraFollow> ();
		cam.AddComponent<CameDepth> ();
		// Datas[k] frames a diver at spot k's height; following blends Datas[spot + 1] toward Datas[0] by height.
		GameObject poses = B.Go ("CameraPoses");
		for (int k = 0; k < spotY.Length; k++) {
			CameraData d = B.Add<CameraData> ("CameraPose " + k, poses.transform);
			d.pos = new Vector3 (4f, spotY [k] * 0.5f + 1f, -22f - spotY [k]);
			d.ratotion = new Vector3 (5f, 0f, 0f);
			d.feildOfView = 60f;
			follow.Datas.Add (d);
		}
		cam.transform.position = follow.Datas [2].pos;
		cam.transform.eulerAngles = follow.Datas [2].ratotion;
	}

	static void Audio ()
	{
		AudioManager audio = B.Add<AudioManager> ("AudioManager");
		audio.Bgm = B.Add<BGMPlayer> ("BGMPlayer", audio.transform);
		audio.Bgm.clips.AddRange (B.Blanks<AudioClip> ("Bgm clips", 2));
		audio.soundFX = B.Add<SoundFxPlayer> ("SoundFxPlayer", audio.transform);
		audio.soundFX.clips.AddRange (B.Blanks<AudioClip> ("soundFX clips", 25));
		audio.announcer = B.Add<AnnouncePlayer> ("AnnouncePlayer", audio.transform);
		audio.announcer.clips.AddRange (B.Blanks<AudioClip> ("announcer clips", 12));
		audio.announcer.newAnnouceClips.AddRange (B.Blanks<AudioClip> ("newAnnouceClips", 8));
	}

	// Eight tricks, cheapest first (ItermData.Trick_Price): four front and four back, each spinning harder.
	static readonly bool[] trickFront = { true, true, false, true, false, true, false, false };

	static void Tricks ()
	{
		TrickManger tricks = B.Add<TrickManger> ("TrickManger");
		for (int i = 0; i < 8; i++) {
			TrickData t = B.Add<TrickData> ("Trick " + i, tricks.transform);
			t.frontOrBack = trickFront [i];
			t.squatIndex = i % 2;
			t.jumpIndex = i % 3;
			t.tuckIndex = 1 + i % 4; // 1-based: the shop previews unLockPreviewSprites [tuckIndex - 1]
			t.jumpTime = 0.3f;
			t.TightenMin = 0.2f + 0.05f * i;
			t.goldP = 15 + 5 * i;
			t.rotateEffect = 1.5f + 0.1f * i;
			t.actMaxAngularVelocity = 7f + 0.5f * i;
		}
	}

	static void Players ()
	{
		PlayerControll pc = B.Add<PlayerControll> ("PlayerControll");
		// jumpSkill, rotateSkill, rotateUpSkill of Leonard, Cara, Jerry.
		float[,] skills = { { 10f, 41f, 3f }, { 10.5f, 44f, 3.5f }, { 11f, 47f, 4f } };
		string[] names = { "Leonard", "Cara", "Jerry" };
		for (int i = 0; i < 3; i++)
			pc.players_Prefab.Add (Diver (i, names [i], skills [i, 0], skills [i, 1], skills [i, 2]));
	}

	static GameObject Diver (int id, string name, float jumpSkill, float rotateSkill, float rotateUpSkill)
	{
		GameObject d = GameObject.CreatePrefab ("Diver " + name);
		d.layer = LayerMask.NameToLayer ("Player");

		PlayerProperty prop = d.AddComponent<PlayerProperty> ();
		prop.playerId = id;
		prop.jumpSkill = jumpSkill;
		prop.rotateSkill = rotateSkill;
		prop.rotateUpSkill = rotateUpSkill;

		Rigidbody body = d.AddComponent<Rigidbody> ();
		body.useGravity = false;
		// Feet at the root, body 1.8 high; on the Player layer, splashing the water.
		Box (d, new Vector3 (0f, 0.9f, 0f), new Vector3 (0.5f, 1.8f, 0.5f));
		d.AddComponent<WaterEffectTrigger> ();

		Animator anim = d.AddComponent<Animator> ();
		Controller (anim);
		FullBodyBipedIK ik = d.AddComponent<FullBodyBipedIK> ();

		Transform center = At ("CenterOfBody", d.transform, new Vector3 (0f, 0.9f, 0f)).transform;
		At ("JudgePart", d.transform, new Vector3 (0f, 1.2f, 0f)).AddComponent<JudgePart> ();
		// The aim's pivot turns about the dive plane's normal (world z for the front pose, -z for the back one);
		// jumpDirection.up is the leap's direction.
		GameObject aim = At ("JumpAim", d.transform, Vector3.zero);
		aim.transform.localRotation = Quaternion.Euler (0f, -90f, 0f);
		GameObject pivot = At ("JumpPivot", aim.transform, new Vector3 (0f, 0.9f, 0f));
		Transform jumpDir = At ("JumpDirection", pivot.transform, Vector3.zero).transform;
		jumpDir.gameObject.SetActive (false);

		PuppetMaster puppet = Puppet (d.transform);

		BasePlayerContext ctx = d.AddComponent<BasePlayerContext> ();
		OnPrepareState prepare = d.AddComponent<OnPrepareState> ();
		prepare.bipedIk = ik;
		prepare.jumpDirection = jumpDir;
		prepare.puppetMaster = puppet;
		OnGroundState onGround = d.AddComponent<OnGroundState> ();
		onGround.jumpDirection = jumpDir;
		onGround.bipedIK = ik;
		OnSkyState onSky = d.AddComponent<OnSkyState> ();
		onSky.centerOfBody = center;
		OnWaterState onWater = d.AddComponent<OnWaterState> ();
		// No test collider or buoyancy: the scripted settle in the water (RestPlayer), not physics floating.
		BuoyancyForce buoyancy = d.AddComponent<BuoyancyForce> ();
		buoyancy.enabled = false;
		onWater.myBuoyancyForce = buoyancy;
		OnHitState onHit = d.AddComponent<OnHitState> ();
		foreach (BaseState s in new BaseState[] { prepare, onGround, onSky, onWater, onHit })
			s.enabled = false;

		ctx.startState = prepare;
		ctx.currentState = prepare;
		ctx.myAnimator = anim;
		ctx.Rigidbody = body;
		ctx.puppetMaster = puppet;
		ctx.bipedIK = ik;
		ctx.centerOfBody = center;
		return d;
	}

	// The controller asset's part: states, parameters, and the bool that leads into each state.
	static void Controller (Animator anim)
	{
		anim.AddState (StaticValue.StateName_Idle, "", 1f);
		anim.AddState (StaticValue.StateName_Squat, "", 0.5f);
		anim.AddState (StaticValue.StateName_Jump, "", 0.3f);
		anim.AddState (StaticValue.StateName_IdleOnSky, "", 1f);
		anim.AddState (StaticValue.StateNmae_PickeUp, "Tuck", 0.5f, StaticValue.ParameterName_PickUpSpeed);
		anim.AddState (StaticValue.StateName_IdleInSea, "", 1f);
		foreach (string b in new[] { StaticValue.ParameterName_Idle2Squat, StaticValue.ParameterName_Squat2Jump, StaticValue.ParameterName_All2PickUP, StaticValue.ParameterName_PickUp2PickOff, StaticValue.ParameterName_All2Sea })
			anim.AddParameter (b, AnimatorControllerParameterType.Bool);
		foreach (string i in new[] { StaticValue.ParameterName_SquatAct, StaticValue.ParameterName_JumpAct, StaticValue.ParameterName_TuckAct })
			anim.AddParameter (i, AnimatorControllerParameterType.Int);
		anim.AddParameter (StaticValue.ParameterName_PickUpSpeed, AnimatorControllerParameterType.Float);
		anim.AddBoolTransition (StaticValue.ParameterName_Idle2Squat, StaticValue.StateName_Squat);
		anim.AddBoolTransition (StaticValue.ParameterName_Squat2Jump, StaticValue.StateName_Jump);
		anim.AddBoolTransition (StaticValue.ParameterName_All2PickUP, StaticValue.StateNmae_PickeUp);
		anim.AddBoolTransition (StaticValue.ParameterName_PickUp2PickOff, StaticValue.StateName_IdleOnSky);
		anim.AddBoolTransition (StaticValue.ParameterName_All2Sea, StaticValue.StateName_IdleInSea);
	}

	// Seven muscles: ragdoll bones (joints) under the PuppetMaster, each following an animated bone (target).
	static PuppetMaster Puppet (Transform diver)
	{
		string[] bones = { "Pelvis", "Spine", "Head", "UpperArm L", "UpperArm R", "Thigh L", "Thigh R" };
		Vector3[] at = { new Vector3 (0, 1f, 0), new Vector3 (0, 1.3f, 0), new Vector3 (0, 1.65f, 0), new Vector3 (0, 1.4f, 0.2f), new Vector3 (0, 1.4f, -0.2f), new Vector3 (0, 0.7f, 0.1f), new Vector3 (0, 0.7f, -0.1f) };
		GameObject skeleton = At ("Skeleton", diver, Vector3.zero);
		PuppetMaster puppet = At ("PuppetMaster", diver, Vector3.zero).AddComponent<PuppetMaster> ();
		puppet.muscles = new Muscle[bones.Length];
		for (int i = 0; i < bones.Length; i++) {
			Muscle m = new Muscle ();
			m.target = At (bones [i], skeleton.transform, at [i]).transform;
			m.joint = At (bones [i], puppet.transform, at [i]).AddComponent<ConfigurableJoint> ();
			m.props.pinWeight = 1f;
			puppet.muscles [i] = m;
		}
		return puppet;
	}

	static void Spots (Transform root)
	{
		PosManager pm = B.Add<PosManager> ("PosManager", root);
		for (int i = 0; i < spotY.Length; i++) {
			GameObject p = At ("Pos" + i, pm.transform, new Vector3 (spotX [i], spotY [i], 0f));
			At ("FLFoot", p.transform, new Vector3 (0f, 0f, 0.12f));
			At ("FRFoot", p.transform, new Vector3 (0f, 0f, -0.12f));
			At ("BLFoot", p.transform, new Vector3 (0f, 0f, -0.12f));
			At ("BRFoot", p.transform, new Vector3 (0f, 0f, 0.12f));
		}
		// Each spot's aim: 5 degrees back from the sway for front leaps; back leaps lose the 30 degree default.
		for (int i = 0; i < 4; i++) {
			JumpPosData aim = pm.transform.GetChild (i).gameObject.AddComponent<JumpPosData> ();
			aim.jumpDir_Front = 5f;
			aim.jumpDir_Back = -35f;
		}

		// Editor helper: a new spot with its front and back feet, made at PlayPos (after the spots) and added here.
		CreatPos creat = pm.gameObject.AddComponent<CreatPos> ();
		creat.playPos = At ("PlayPos", pm.transform, new Vector3 (-7.5f, 40f, 0f)).transform;
		creat.pos = GameObject.CreatePrefab ("Pos");
		creat.lFoot = At ("LFoot", creat.playPos, new Vector3 (0f, 0f, 0.12f));
		creat.rFoot = At ("RFoot", creat.playPos, new Vector3 (0f, 0f, -0.12f));
	}

	static void Water (Transform root)
	{
		WaterCollision water = B.Add<WaterCollision> ("Water", root);
		// The surface is the object's height; the trigger box lies under it.
		Box (water.gameObject, new Vector3 (0f, -5f, 0f), new Vector3 (200f, 10f, 40f), true);
		water.gameObject.AddComponent<FluidVolume> ();
		water.count = 3;
		water.interval = 1;
		water.particle = Effect ("Splash");
	}

	// A floating body that slows down when hit (ItermCollision).
	static GameObject Body (string name, Transform parent, Vector3 pos, Vector3 size, float mass)
	{
		GameObject go = At (name, parent, pos);
		go.AddComponent<Rigidbody> ().mass = mass;
		Box (go, Vector3.zero, size);
		go.AddComponent<ItermCollision> ();
		return go;
	}

	// Floats half under, damped.
	static Transform Floater (string name, Transform parent, Vector3 pos, Vector3 size)
	{
		BuoyancyForce b = Body (name, parent, pos, size, 2f).AddComponent<BuoyancyForce> ();
		b.DragScalar = 2f;
		b.AngularDragScalar = 2f;
		return b.transform;
	}

	static void Edges ()
	{
		EdgeControll edge = B.Add<EdgeControll> ("EdgeControll");
		edge.leftEdge = Floater ("Ledge Left", edge.transform, new Vector3 (2.5f, 0f, 0f), new Vector3 (0.6f, 1f, 6f));
		edge.rightEdge = Floater ("Ledge Right", edge.transform, new Vector3 (12.5f, 0f, 0f), new Vector3 (0.6f, 1f, 6f));
		edge.startDis = 10f;
		edge.viewEdge = At ("ViewEdge", edge.transform, new Vector3 (0.8f, 0f, 0f)).transform;
		edge.centerObj = Floater ("CenterBuoy", edge.transform, new Vector3 (7.5f, 0f, 0f), new Vector3 (1.2f, 1.2f, 1.2f));
		edge.centerObj.gameObject.AddComponent<CenterItermCollision> ();

		// The landing area's highlight, with the camera pose the first-play help flies to.
		GameObject plane = At ("HighLightPlane", edge.transform, new Vector3 (7.5f, 0.1f, 0f));
		CameraData view = plane.AddComponent<CameraData> ();
		view.pos = new Vector3 (7.5f, 8f, -18f);
		view.ratotion = new Vector3 (25f, 0f, 0f);
		view.feildOfView = 50f;
		B.Go ("HighLightSprite", plane.transform).AddComponent<SpriteRenderer> ().sprite = B.Sprite ("HighLightPlane sprite");
		plane.SetActive (false);
		edge.hightLightPlane = plane;
	}

	// The cliff's steps: each spot stands on a block from under the water up to just below its feet.
	static void Grounds (Transform root)
	{
		ParticleSystem hit = Effect ("HitEffect");
		GameObject cliff = B.Go ("Cliff", root);
		for (int i = 0; i < 4; i++) {
			float left = spotX [i] - 0.9f, right = spotX [i] + 0.6f, top = spotY [i] - 0.05f, bottom = -5f;
			GameObject step = At ("Ground " + i, cliff.transform, new Vector3 ((left + right) / 2f, (top + bottom) / 2f, 0f));
			Box (step, Vector3.zero, new Vector3 (right - left, top - bottom, 6f));
			step.AddComponent<GrounCollison> ().hitEffect = hit;
		}
		// The rest of the cliff behind the steps.
		GameObject back = At ("Ground back", cliff.transform, new Vector3 (-12f, 5f, 0f));
		Box (back, Vector3.zero, new Vector3 (10f, 20f, 6f));
		back.AddComponent<GrounCollison> ().hitEffect = hit;
	}

	static void Coins ()
	{
		CoinControll coins = B.Add<CoinControll> ("CoinControll");
		coins.coinPrefab = GameObject.CreatePrefab ("Coin");
		Coin (coins.coinPrefab);
		// Gold levels' planes of coins along the flight of a usual leap (2.6 m/s out, 9.7 m/s up) from spots 1 and 2.
		for (int p = 0; p < 2; p++) {
			GameObject plane = At ("CoinPlane " + p, coins.transform, Vector3.zero);
			for (int i = 0; i < 6; i++) {
				float t = 0.6f + 0.4f * i;
				Coin (At ("Coin " + i, plane.transform, new Vector3 (spotX [p + 1] + 2.6f * t, spotY [p + 1] + 0.9f + 9.7f * t - 4.9f * t * t, 0f)));
			}
			plane.SetActive (false);
			coins.coinPlans.Add (plane);
		}
	}

	static void Coin (GameObject c)
	{
		Box (c, Vector3.zero, new Vector3 (0.8f, 0.8f, 2f), true);
		CoinCollision cc = c.AddComponent<CoinCollision> ();
		cc.WaveSpeed = 2f;
		cc.WaveHigh = 0.2f;
	}

	static void Floats (Transform root)
	{
		for (int i = 0; i < 2; i++) {
			GameObject item = Body ("FloatItem " + i, root, new Vector3 (14f + 3f * i, 0f, 3f), Vector3.one, 1f);
			item.AddComponent<MeshRenderer> ();
			FloatInWater f = item.AddComponent<FloatInWater> ();
			f.bottomObj = At ("Bottom", item.transform, new Vector3 (0f, -0.5f, 0f));
			f.floatCoefficient = 2f;
		}
		for (int i = 0; i < 2; i++) {
			TumblerEffect t = B.Add<TumblerEffect> ("Tumbler " + i, root);
			t.transform.position = new Vector3 (-2f + 12f * i, 10f + 4f * i, 8f);
			t.Zoffest = 15f;
			t.time = 1.5f;
		}
	}
}
