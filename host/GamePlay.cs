// The battle: the GamePlay scene and the prefabs it loads, as Unity's scene and prefab files would
// hold them.
using Spine.Unity;
using UnityEngine;
using static Build;

/// <summary>
/// Builds the GamePlay scene and registers the builders for the prefabs it loads by Resources key.
/// </summary>
static class GamePlay
{
	// Enemy numbers by id: hp, physical and magic attack, defences, speed; ranged ones shoot.
	static readonly int[] ranged = { 2, 5, 8, 11, 14, 16, 20 };

	public static void Register()
	{
		Engine.scenes["GamePlay"] = Scene;
		// Fifty stages times three ways gives 150 keys, such as "MapGamePlay/Normal-12-2", all
		// bound to the same Map builder.
		for (int stage = 0; stage < 50; stage++)
			for (int way = 0; way < 3; way++)
				Resources.builders["MapGamePlay/Normal-" + stage + "-" + way] = Map;
		for (int id = 0; id <= 22; id++)
		{
			// A C# for loop reuses a single variable across iterations, so without this copy every
			// lambda would read the final value, 23.
			int n = id;
			Resources.builders["Enemy/" + n] = () => Enemy(n);
			// Every enemy skeleton key builds one skin and no animations.
			Resources.builders["SkeletonEnemy/" + n] = () => Skeleton(1);
		}
		// The next-stage trigger is tagged "Next", with a 1 by 3 box, and is built at the scene
		// root.
		Resources.builders["Trap/NextStage"] = () => Trigger("NextStage", "Next", new Vector2(1, 3));
		Resources.builders["SystemPause"] = Pause;
		Resources.builders["SystemWin"] = Win;
		Resources.builders["SystemLose"] = Lose;
		Resources.builders["TutoGamePlay"] = Tutorial;
		Resources.builders["PetAttack"] = PetAttack;
		Resources.builders["Trap/WarningTrap"] = () => { var g = Obj("WarningTrap"); g.AddComponent<WarningTrap>(); return g; };
		// Keys are 1-based and types 0-based: "Trap/Trap1" builds Trap(0).
		for (int t = 0; t < 5; t++)
		{
			int n = t;
			Resources.builders["Trap/Trap" + (n + 1)] = () => Trap(n);
		}
	}

	public static SkeletonDataAsset Hero()
	{
		return Skeleton(12, "attackOne:0.5:attack@0.2,chuyen@0.3,chuyen1@0.45", "attackTwo:0.5:attack@0.2,chuyen@0.3,chuyen1@0.45",
			"attackThree:0.5:attack@0.2", "skillShow:0.8:attack@0.4", "jumpDownAttack:0.5:attack@0.2", "jumpOne:0.5", "jumpTwo:0.5");
	}

	static void Scene()
	{
		// The Player is built first because every camera's CameraFollow is given it.
		var ui = Obj("UIGamePlay", null, "UIGamePlay");
		var c = ui.AddComponent<UIGamePlayController>();
		var player = Player(c);
		c._Player = player.transform;
		// Four cameras are made at the scene root, not under ui. Camera i follows the player with
		// CameraFollow.type i.
		c.tk2Camera = Many(4, i =>
		{
			var cam = Add<Camera>("Camera" + i).gameObject.AddComponent<tk2dCamera>();
			var follow = cam.gameObject.AddComponent<CameraFollow>();
			follow.Player = player.gameObject;
			follow.type = i;
			return cam;
		});
		c.cameraAnchor = Many(4, i => Obj("CameraAnchor" + i, ui.transform));
		c.AudioClipClip = new[] { new AudioClip { name = "Normal" }, new AudioClip { name = "Boss" } };
		c.Pause = Button("Pause", ui.transform, ui, "OnclickPause").gameObject;
		c.spriteZoom = Button("Zoom", ui.transform, ui, "OnclickZoom").GetComponent<tk2dSprite>();
		c._cloud = Asset("Cloud", g => g.AddComponent<tk2dSprite>());
		// The target is set after creation because the object does not exist until Button makes
		// it; UseSkill then goes to the SkillMapController on that same object.
		var skillMap = Button<SkillMapController>("SkillMap", ui.transform, null, "UseSkill");
		skillMap.GetComponent<tk2dUIItem>().sendMessageTarget = skillMap.gameObject;
		skillMap._UIGamePlay = c;
		Fill(skillMap);
		Obj("XJ", ui.transform).AddComponent<XJController>().transform.localPosition = new Vector3(0, 0.2f, 0);
		// Fill runs last, so it only creates the fields of c that are still empty.
		Fill(c);
	}

	static PlayerController Player(UIGamePlayController ui)
	{
		var g = Obj("Player", null, "Player");
		var p = g.AddComponent<PlayerController>();
		p.rigi = g.AddComponent<Rigidbody2D>();
		// The hero's body, from the feet up to the head sensor (TriggerPlatform 0, 1.12 up).
		var box = g.AddComponent<BoxCollider2D>();
		// The body is 0.8 by 1.2 and centred 0.5 up, so it spans y from -0.1 to 1.1 about the
		// player's origin.
		box.size = new Vector2(0.8f, 1.2f);
		box.offset = new Vector2(0, 0.5f);
		g.AddComponent<SkeletonGhost>();
		// Two 0.2 by 0.1 trigger sensors are made, of type 0 and 1, and both point at the same
		// body box.
		for (int t = 0; t < 2; t++)
		{
			var sensor = Add<TriggerPlatform>("TriggerPlatform" + t, g.transform);
			sensor.type = t;
			sensor.BoxPlayer = box;
			var sc = sensor.gameObject.AddComponent<BoxCollider2D>();
			sc.isTrigger = true;
			sc.size = new Vector2(0.2f, 0.1f);
		}
		// The two entries are separate Hero() assets, and the skeleton starts on the first.
		p.skedata = new[] { Hero(), Hero() };
		var skeleton = Add<SkeletonAnimation>("Skeleton", g.transform);
		skeleton.skeletonDataAsset = p.skedata[0];
		p.skeletonAnimationHead = skeleton;
		p.equip = skeleton.gameObject.AddComponent<EquipmentController>();
		p.equip.slot = Many(19, i => "slot" + i);
		p._UIGamePlay = ui;
		var hud = Obj("HUD", g.transform).transform;
		// All four skill buttons send OnclickSkill to the player; the IndexController index (0-3)
		// says which one. The array keeps only each button's sprite.
		p.spriteIConSkill = Many(4, i =>
		{
			var b = Button("Skill" + i, hud, g, "OnclickSkill");
			b.gameObject.AddComponent<IndexController>().index = i;
			return b.GetComponent<tk2dSprite>();
		});
		// These four clipped sprites are parallel to the skill icons by index.
		p.clipCoolDown = Many(4, i => Add<tk2dClippedSprite>("CoolDown" + i, hud));
		p.BGBoy = Button("BGBoy", hud, g, "OnclickChangePlayer").gameObject;
		p.BGGirl = Button("BGGirl", hud, g, "OnclickChangePlayer").gameObject;
		Button("BuffHealth", hud, g, "OnclickBuffHealth");
		Button("BuffMana", hud, g, "OnclickBuffMana");
		Button("Jump", hud, g, "OnclickJump");
		// Attack has a BoxCollider but no tk2dUIItem, so GameHost.Buttons counts it through its
		// collider, and Tap reaches it by EasyTouch.TouchDown.
		var attack = Obj("Attack", hud);
		attack.AddComponent<BoxCollider>();
		attack.AddComponent<BtnAttackController>().Player = p;
		p.JoytickAN = Obj("JoytickAN", hud);
		p.JoytickAN.AddComponent<UnityEngine.UI.Image>();
		p.combo = Add<ComBoController>("Combo", hud);
		p.combo.textMeshCombo = Add<tk2dTextMesh>("ComboText", p.combo.transform);
		// The combo counter starts hidden.
		p.combo.gameObject.SetActive(false);
		p.bloodNormal = Blood("BloodNormal");
		p.tmC = Blood("CoinText");
		// Bullet makes a plain projectile. Blast makes an animated area whose collider is on from
		// the start only for type 7.
		p.bulletGirl = Bullet("BulletGirl", 0);
		p.bulletSkill1Girl = Bullet("BulletSkill1Girl", 6);
		p.bulletSkill2Girl = Blast("BulletSkill2Girl", 7, null);
		p.bulletSkill3Girl = Bullet("BulletSkill3Girl", 1);
		p.bulletSkill4Girl = Blast("BulletSkill4Girl", 7, null);
		p.bulletSkill1Boy = Blast("BulletSkill1Boy", 0, "EffSkill1Boy");
		p.bulletSkill2Boy = Blast("BulletSkill2Boy", 6, null);
		p.bulletSkill3Boy = Blast("BulletSkill3Boy", 9, "EffSkill3Boy");
		p.bulletSkill4Boy = Bullet("BulletSkill4Boy", 4);
		Fill(p);
		// posDojump is not assigned above, so it must be Fill's blank child. This line has to
		// follow Fill, and it lifts that child 4 units above the player.
		p.posDojump.localPosition = new Vector3(0, 4, 0);
		// The pet is built at the scene root and linked both ways: ui.PetS holds its transform and
		// player.Pets holds the controller.
		ui.PetS = Pet(p).transform;
		return p;
	}

	static PetsController Pet(PlayerController player)
	{
		var pet = Add<PetsController>("Pet");
		pet.Player = player;
		pet.anim = pet.gameObject.AddComponent<tk2dSpriteAnimator>();
		var box = pet.gameObject.AddComponent<BoxCollider2D>();
		box.isTrigger = true;
		box.size = new Vector2(0.5f, 0.5f);
		player.Pets = pet;
		return pet;
	}

	// A hero's bullet (BulletController of that type) with its impact effect.
	static GameObject Bullet(string name, int type)
	{
		// The bullet has a trigger collider and a Rigidbody2D with zero gravity scale, so gravity
		// does not pull it down. Its impact effect is an empty prefab.
		return Asset(name, b =>
		{
			b.AddComponent<tk2dSprite>();
			b.AddComponent<BoxCollider2D>().isTrigger = true;
			b.AddComponent<Rigidbody2D>().gravityScale = 0;
			var bc = b.AddComponent<BulletController>();
			bc.type = type;
			bc.EffectbulletHero = Asset("EffectBulletHero", e => { });
		});
	}

	// A skill blast (CompleteAnim of that type): a tk2d clip that raises its event, or for type 6
	// a Spine animation raising "attack", either enabling the blast's collider; it goes when done.
	static GameObject Blast(string name, int type, string clip)
	{
		return Asset(name, b =>
		{
			var c = b.AddComponent<CompleteAnim>();
			c.type = type;
			var box = b.AddComponent<BoxCollider2D>();
			box.isTrigger = true;
			box.size = new Vector2(1.5f, 1.5f);
			// For type 6 and the tk2d types other than 7, the collider starts off.
			box.enabled = type == 7;
			if (type == 6)
			{
				c.skeleAnim = b.AddComponent<SkeletonAnimation>();
				// Zero skins and one 0.6 s "skill" animation whose attack event fires at 0.2; it
				// is started at once.
				c.skeleAnim.skeletonDataAsset = Skeleton(0, "skill:0.6:attack@0.2");
				c.skeleAnim.startingAnimation = "skill";
				return;
			}
			c.anim = b.AddComponent<tk2dSpriteAnimator>();
			// The clip takes the given name or, failing that, the blast's own name. It is 0.6 long
			// and has event frame 3 only when a clip name was given. For example, BulletSkill1Boy
			// plays "EffSkill1Boy" with an event, while BulletSkill2Girl plays "BulletSkill2Girl"
			// with none.
			c.anim.defaultClip = clip ?? name;
			c.anim.clips = new[] { new tk2dSpriteAnimationClip { name = c.anim.defaultClip, length = 0.6f, eventFrames = clip == null ? new int[0] : new[] { 3 } } };
		});
	}

	static Object PetAttack()
	{
		var g = Obj("PetAttack");
		var s = g.AddComponent<SkeletonAnimation>();
		// This skeleton has no skins and three animations; only attack (0.5 s) raises an event, at
		// 0.25.
		s.skeletonDataAsset = Skeleton(0, "attack:0.5:attack@0.25", "run:0.5", "idle:1");
		g.AddComponent<PetAtttackController>();
		return g;
	}

	// Trap1 runs at the player; the others strike with their animation's "attack" and are gone.
	static Object Trap(int type)
	{
		var g = Obj("Trap" + (type + 1));
		var t = g.AddComponent<TrapController>();
		t.typeTrap = type;
		t.skeletonTrap = g.AddComponent<SkeletonAnimation>();
		t.skeletonTrap.skeletonDataAsset = Skeleton(0, "attack:1:attack@0.5");
		var box = g.AddComponent<BoxCollider2D>();
		box.isTrigger = true;
		box.size = new Vector2(1, 1);
		box.offset = new Vector2(0, 0.5f);
		// Trap1 gets a Rigidbody2D with no gravity. The others start their 1 s attack animation,
		// whose event is at 0.5, with the collider off.
		if (type == 0) g.AddComponent<Rigidbody2D>().gravityScale = 0;
		else
		{
			t.skeletonTrap.startingAnimation = "attack";
			box.enabled = false;
		}
		return g;
	}

	public static GameObject Blood(string name)
	{
		// The text mesh and TextmeshBlood sit together on the prefab's root.
		return Asset(name, b => b.AddComponent<TextmeshBlood>().textMeshBlood = b.AddComponent<tk2dTextMesh>());
	}

	static Object Map()
	{
		var g = Obj("Map");
		var map = g.AddComponent<MapGamePlay>();
		map.pointStart = Obj("pointStart", g.transform).transform;
		// The run starts at x -3 and ends at x 8, both 0.2 up.
		map.pointStart.localPosition = new Vector3(-3, 0.2f, 0);
		map.pointEnd = Obj("pointEnd", g.transform).transform;
		map.pointEnd.localPosition = new Vector3(8, 0.2f, 0);
		// The ground runs from x -5.5 over 16.5 units to x 11. Left covers -5 to -3, Right 8 to
		// 10, and Direction 2 to 4, tagged "Platform".
		map._Ground = Ledge<BoxCollider2D>("Ground", g, "Ground", -5.5f, 16.5f);
		map._Left = new[] { Ledge<EdgeCollider2D>("Left", g, "Left", -5, 2) };
		map._Right = new[] { Ledge<EdgeCollider2D>("Right", g, "Right", 8, 2) };
		map._Direction = new[] { Ledge<EdgeCollider2D>("Direction", g, "Platform", 2, 2) };
		// The moving platform is at (2, 4), the hammer at (5, 5) and Nhun at (-4, 5).
		Add<PlatformMove>("PlatformMove", g.transform).transform.localPosition = new Vector3(2, 4, 0);
		Add<HammerRotate>("Hammer", g.transform).transform.localPosition = new Vector3(5, 5, 0);
		Add<Nhun>("Nhun", g.transform).transform.localPosition = new Vector3(-4, 5, 0);
		return g;
	}

	// A stretch of ground from x, width wide, on the layer "Platform".
	static T Ledge<T>(string name, GameObject map, string tag, float x, float width) where T : Collider2D
	{
		var e = Obj(name, map.transform, tag);
		// The layer is always "Platform", whatever the tag.
		e.layer = LayerMask.NameToLayer("Platform");
		e.transform.localPosition = new Vector3(x, 0, 0);
		var c = e.AddComponent<T>();
		c.size = new Vector2(width, 0.2f);
		// Offsetting by half the width makes the 0.2-thick collider start at x and extend to the
		// right.
		c.offset = new Vector2(width / 2, 0);
		return c;
	}

	static Object Trigger(string name, string tag, Vector2 size)
	{
		var g = Obj(name, null, tag);
		var c = g.AddComponent<BoxCollider2D>();
		c.isTrigger = true;
		c.size = size;
		return g;
	}

	static Object Enemy(int id)
	{
		var g = Obj("Enemy" + id, null, "Enemy");
		g.layer = LayerMask.NameToLayer("Enemy");
		var e = g.AddComponent<EnemyController>();
		e.id = id;
		e.isBoss = id >= 18;
		// For ids 0-14, tier = id. For 15-17, tier is 3, 8 or 13. For the bosses 18-22, tier is 2,
		// 5, 8, 11 or 14.
		int tier = id < 15 ? id : id < 18 ? (id - 15) * 5 + 3 : (id - 18) * 3 + 2;
		// Bosses multiply hp by 10 and ids 15-17 by 3. For example, id 16 has tier 8 and hp (300 +
		// 2800) × 3 = 9300, and id 20 has tier 8 and hp 31000.
		e.hp = (300 + tier * 350) * (e.isBoss ? 10 : id >= 15 ? 3 : 1);
		e.atkPhy = 60 + tier * 45;
		e.atkMagic = 20 + tier * 30;
		e.armorPhy = 5 + tier * 12;
		e.armorMagic = 5 + tier * 10;
		// Even ids get typeEne 0 and odd ids get 1.
		e.typeEne = id % 2 == 0 ? 0 : 1;
		e.numberCoin = 10 + tier * 8;
		// Ids in ranged get range 4 and the rest 1.2. Only range above 2 gives a bullet prefab, so
		// only ranged ids ever shoot.
		e.rangeAttack = System.Array.IndexOf(ranged, id) >= 0 ? 4f : 1.2f;
		if (e.rangeAttack > 2)
			e.bullet = Asset("EnemyBullet", b =>
			{
				var bc = b.AddComponent<BulletController>();
				// The enemy bullet is BulletController type 11 with a trigger collider.
				bc.type = 11;
				b.AddComponent<BoxCollider2D>().isTrigger = true;
			});
		e.blood = Blood("EnemyBlood");
		e.skeletonAnimation = g.AddComponent<SkeletonAnimation>();
		e.skeletonAnimation.skeletonDataAsset = Skeleton(1);
		g.AddComponent<BoxCollider2D>().size = new Vector2(0.8f, 0.4f);
		e.coinDrop = Asset("CoinDrop", c =>
		{
			c.tag = "Gold";
			c.layer = LayerMask.NameToLayer("Drop");
			c.AddComponent<CoinDrop>();
			c.AddComponent<BoxCollider2D>().size = new Vector2(0.3f, 0.3f);
			c.AddComponent<Rigidbody2D>();
		});
		e.itemDrop = Asset("ItemDrop", i =>
		{
			i.tag = "Item";
			// Drop returns the same object. The root has no sprite, so GetComponentInChildren
			// finds the spriteItem child's sprite.
			Drop(i).AddComponent<ItemDrop>().spriteItem = i.GetComponentInChildren<tk2dSprite>();
		});
		e.jewelDrop = Many(4, k => Asset("JewelDrop", j =>
		{
			// The tag and typeJewel share index k: 0 JewelUp, 1 JewelUpMax, 2 JewelCraft, 3
			// IJewel.
			j.tag = new[] { "JewelUp", "JewelUpMax", "JewelCraft", "IJewel" }[k];
			var jd = Drop(j).AddComponent<JewelDrop>();
			jd.typeJewel = k;
			jd.spriteJewel = j.GetComponentInChildren<tk2dSprite>();
		}));
		// These four pickups carry only AllDrop, and the tag (Hp, Mana, Slender or Candy) tells
		// them apart.
		e.pickupDrop = Many(4, k => Asset("Pickup", d => { d.tag = new[] { "Hp", "Mana", "Slender", "Candy" }[k]; Drop(d); }));
		return g;
	}

	// A dropped pickup (AllDrop): its sprite, its glow and a body that lands on the ground.
	static GameObject Drop(GameObject g)
	{
		g.layer = LayerMask.NameToLayer("Drop");
		var all = g.AddComponent<AllDrop>();
		all.spriteItem = Obj("spriteItem", g.transform);
		all.spriteItem.AddComponent<tk2dSprite>();
		all.Eff = Obj("Eff", g.transform);
		// The glow child starts hidden.
		all.Eff.SetActive(false);
		g.AddComponent<BoxCollider2D>().size = new Vector2(0.3f, 0.3f);
		g.AddComponent<Rigidbody2D>();
		return g;
	}

	static Object Pause()
	{
		var g = Obj("SystemPause");
		Fill(g.AddComponent<SystemPauseController>());
		// Substring(7) removes the leading "Onclick", so "OnclickContinue" becomes a button named
		// "Continue".
		foreach (var m in new[] { "OnclickContinue", "OnclickBackmap", "OnclickSound", "OnclickMusic" }) Button(m.Substring(7), g.transform, g, m);
		return g;
	}

	static Object Win()
	{
		var g = Obj("SystemWin");
		var w = g.AddComponent<SystemWinController>();
		w.BtnNext = Button("Next", g.transform, g, "OnclickNext").gameObject;
		w.btnRePlay = Button("Replay", g.transform, g, "OnclickReplay").gameObject;
		Button("BackMap", g.transform, g, "OnclickBackMap");
		return g;
	}

	static Object Lose()
	{
		var g = Obj("SystemLose");
		g.AddComponent<SystemLoseController>().btnreplay = Button("Replay", g.transform, g, "OnclickReplay").gameObject;
		Button("BackMap", g.transform, g, "OnclickBackMap");
		return g;
	}

	static Object Tutorial()
	{
		var g = Obj("TutoGamePlay");
		var t = g.AddComponent<TutorialGamePlay>();
		// The tutorial has three hint texts, Hint0 to Hint2.
		t.hints = Many(3, i => Add<tk2dTextMesh>("Hint" + i, g.transform).gameObject);
		Button("Next", g.transform, g, "OnclickNext");
		Button("Close", g.transform, g, "OnclickClose");
		return g;
	}
}
