/*
 * Runs a player who fights as one of two characters, a boy and a girl, and switches to the other
 * when the first one dies. Start reads each character's stats from GameManager into paired
 * Boy/Girl fields and copies the boy's into the active fields. Input handlers only set flags such
 * as Run, isAttack, isJump and isSkill. Update reads those flags each frame to choose movement,
 * jumps and Spine animations. Spine events and animation completions then spawn bullets or sword
 * hits and reset the flags through CheckFinish. Incoming damage goes through get_HitEnemy: the
 * first death swaps characters and the second ends the game, while the HUD bars are clipped
 * sprites whose x offset goes from 0 (full) to -1 (empty).
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using Spine;
using Spine.Unity;
using System;

public class PlayerController : MonoBehaviour
{
	/// <summary>
	/// Skill button icons, one per skill slot, indexed like the mana cost arrays, the cooldown
	/// arrays and clipCoolDown; the loops index this array by clipCoolDown.Length, so it must be at
	/// least that long.
	/// </summary>
	public tk2dSprite[] spriteIConSkill;
	public tk2dTextMesh textMeshHealth, textMeshhealthMax, textMeshMana, textMeshManaMax, levelBoy, levelGirl;
	/// <summary>
	/// One cooldown overlay per skill slot; its length drives the loops in SetSpriteSkillWithMana
	/// and SetClipCoolDown, which also index four-element arrays.
	/// </summary>
	public tk2dClippedSprite[] clipCoolDown;
	/// <summary>
	/// For these bars the ClipRect x offset encodes the fill: 0 shows a full bar and -1 an empty
	/// one, computed as -1 + value / max (for example, 600 of 1200 health gives -0.5).
	/// </summary>
	public tk2dClippedSprite clipExp, clipHealth, clipMana, clipTransform;
	/// <summary>
	/// countJump counts jump presses since the last landing; numberAttack is the boy's combo step,
	/// advanced by the "chuyen" Spine event; countskill counts repeats or bounces of
	/// jumpDownAttack; indexSkill is the slot of the last cast skill; countDead counts deaths and
	/// reaching 2 loses the stage.
	/// </summary>
	int countJump, numberAttack, damagePlayer, countskill, indexSkill, countDead;

	/// <summary>
	/// Run is -1 for idle, 0 for moving left and 1 for moving right. The Boy/Girl pairs keep each
	/// character's own stats, and the unsuffixed defPhy, atkPhy and similar fields are the active
	/// character's copies, swapped in OnclickChangePlayer. hesoH, hesoMana and hesoD are 1 or 2
	/// depending on support items, crrS is the stage and mapIndex is crrS / 10.
	/// </summary>
	int Run = -1, damageBoy, atkPhyBoy, atkMagicBoy, defPhyBoy, defMagicBoy, dodgeBoy, damageGirl, atkPhyGirl, atkMagicGirl, defPhyGirl, defMagicGirl, dodgeGirl, defPhy, defMagic, atkPhy, atkMagic, dodge, hesoH, hesoMana, hesoD, mapIndex, crrS;

	/// <summary>
	/// Mana cost of each of the girl's four skill slots.
	/// </summary>
	int[] manaSkillGirl = new int[] { 180, 800, 1500, 3000 };
	/// <summary>
	/// Mana cost of the in-air attack: 10% of each character's starting maximum mana, computed once
	/// in SetDataBoyGirl.
	/// </summary>
	int manaUseSkillJumpB, manaUseSkillJumpG;
	int[] manaSkillBoy = new int[] { 150, 500, 800, 800 };
	/// <summary>
	/// Points added to the health or mana potion pool per pickup, indexed by mapIndex; with six
	/// entries, pickups need crrS below 60.
	/// </summary>
	int[] bonusMH = new int[] { 300, 600, 1500, 2000, 3000, 3000 };

	/// <summary>
	/// chuyen opens the next combo step; isNga marks a knockdown that blocks input and damage;
	/// isSkill22 is the girl's in-air attack; isSkill33 is the boy's jump-down attack; isHurtH
	/// limits the hurt sound to once per second; isShield blocks all damage during a character
	/// swap; isUP allows only one ForceUP until the next landing.
	/// </summary>
	bool isAttack, isAttacking, isDeathAll, isDeath, chuyen, isJump, isJump2, isJumping, isNga, isMove, isSkill, isSkill22, isSkill33, isHurt, isHurtH, isShield, isGhost, isUP;
	public bool isright = true;
	/// <summary>
	/// Update performs a jump only while this is true. OnclickAttack clears it, and the attack
	/// handling in Update sets it again once an attack animation has been chosen.
	/// </summary>
	bool isComplete = true;
	bool isBoy = true;

	float distance;
	/// <summary>
	/// Cooldown in seconds per skill slot; casting sets numbercoolDownB/G to these values and
	/// SetClipCoolDown counts them down every frame for both characters.
	/// </summary>
	float[] maxcoolDownG = new float[] { 2f, 10f, 15f, 20f };
	float[] maxcoolDownB = new float[] { 5f, 10f, 15f, 20f };
	float[] numbercoolDownG = new float[4], numbercoolDownB = new float[4];
	/// <summary>
	/// expTransform is the active character's transform gauge, which triggers ghost mode at 200;
	/// expTransformBoy/Girl keep each character's gauge across swaps.
	/// </summary>
	float distanceFly, healthBoy, healthGirl, healthMaxBoy, healthMaxGirl, manaBoy, manaGirl, mana, manaMaxBoy, manaMaxGirl, critBoy,critGirl, health, expTransform, expTransformGirl, expTransformBoy, currentHealthMaxPlayer, currentManaMaxPlayer;
	/// <summary>
	/// Per-slot factors for skill levelling: slot i levels up after maxLevelSkill[i] × current
	/// level uses, in SetUplevelSkill.
	/// </summary>
	int[] maxLevelSkillBoy = new int[] { 10, 20, 25, 30, 35, 40 };
	int[] maxLevelSkillGirl = new int[] { 45, 15, 45, 25, 30, 35 };
	/// <summary>
	/// Icon sprite names for the four skill buttons, by slot.
	/// </summary>
	string[] skillBoy = new string[] { "ui_skillScene_imgUI_skillIcon01", "ui_skillScene_imgUI_skillIcon03", "ui_skillScene_imgUI_skillIcon04", "ui_skillScene_imgUI_skillIcon05" };
	string[] skillGirl = new string[] { "ui_skillScene_imgUI_skillIcon11", "ui_skillScene_imgUI_skillIcon13", "ui_skillScene_imgUI_skillIcon14", "ui_skillScene_imgUI_skillIcon15" };
	/// <summary>
	/// Horizontal offsets of the nine strikes of the boy's second skill, subtracted instead of
	/// added when he faces left.
	/// </summary>
	float[] posXSkill2Boy = new float[] { 1.4f, 2.4f, 3.4f, 4.4f, 5.4f, 2.4f, 4.4f, 1.4f, 2.4f };
	/// <summary>
	/// Offsets from the cast position of the seven strikes of the boy's first skill.
	/// </summary>
	Vector3[] posSkill1Boy = new Vector3[] { new Vector3(0f, 0.5f), new Vector3(-2f, 0.5f), new Vector3(1.3f, 2f), new Vector3(-1.5f, 0), new Vector3(-1.5f, 2.2f), new Vector3(0f, 2.3f), new Vector3(1.5f, 0) };
	/// <summary>
	/// Offsets of the eight projectiles of the boy's fourth skill; even indexes fly right and odd
	/// indexes fly left.
	/// </summary>
	Vector3[] posSkill4Boy = new Vector3[] { new Vector3(1.5f, 1.4f), new Vector3(-1.5f, 1.5f), new Vector3(-1.8f, 3.2f), new Vector3(1.8f, 3.2f), new Vector3(-2.5f, 4.8f), new Vector3(2.5f, 4.8f), new Vector3(-3.5f, 6f), new Vector3(3.5f, 6) };
	float distanceCanAttackAll;
	/// <summary>
	/// Skeleton data per character; CompleteJumpOut uses index 0 for the boy and 1 for the girl.
	/// </summary>
	public Spine.Unity.SkeletonDataAsset[] skedata;


	public Spine.Unity.SkeletonAnimation skeletonAnimationHead;

	/// <summary>
	/// hitFollowPlatform is the platform found below each frame for the shadow; hit2D is the short
	/// cast that confirms a landing.
	/// </summary>
	RaycastHit2D hit2D, hitFollowPlatform;
	Transform attack;
	public UIGamePlayController _UIGamePlay;
	public PetsController Pets;
	public EquipmentController equip;
	public Rigidbody2D rigi;
	public GameObject bulletGirl, bulletSkill1Girl, bulletSkill2Girl, bulletSkill3Girl, bulletSkill4Girl, bulletSkill1Boy, bulletSkill2Boy, bulletSkill3Boy, bulletSkill4Boy;
	public GameObject BGMO, Shadow, BGGirl, BGBoy, BGMoGirl, BGMoBoy, BGHealthAndMana;
	public GameObject EffChange, bloodNormal;
	/// <summary>
	/// secondObject is the platform last landed on, and starts as the player itself; firstObject is
	/// the platform below this frame. When they differ the shadow is hidden.
	/// </summary>
	GameObject secondObject, firstObject;
	public GameObject EffByAttack, EffJump;
	public GameObject Joytick, Thumb, JoytickAN, iconHp, iconDmg, iconMana, tmC;
	GameObject bullet;
	/// <summary>
	/// Counts the girl's normal shots; every fifth one adds two extra bullets once her slot-0 skill
	/// is unlocked.
	/// </summary>
	int countS;
	/// <summary>
	/// Position snapshot taken at cast time, so skill coroutines place strikes where the cast began
	/// even if the player moves; the swap also uses it to jump back in.
	/// </summary>
	Vector3 posPlayer;
	public Transform posDojump;

	/// <summary>
	/// Single status-effect visual shared by Poison, Sock, Ice and Skull: a new one is created only
	/// when none exists, and End destroys it.
	/// </summary>
	GameObject eff;
	bool isPoison, isNotRotate;
	int countPoison;
	GameObject _effTroi;
	bool isTroi;

	/// <summary>
	/// Result of the most recent randomCrit call; every spawn site rolls just before reading it.
	/// </summary>
	bool havecrit;
	public ComBoController combo;
	/// <summary>
	/// Experience granted by each SetLevelBoyGirl call, derived from the stage in Start.
	/// </summary>
	int EXP;
	/// <summary>
	/// Pet on-hit effect code: 0 none, 1 shock, 2 ice, 3 poison, set in CheckPetSockIcePoison.
	/// </summary>
	int EffPetB, EffPetG;
	InfoPet pet;
	int typePB,typePG,isAutoB,isAutoG,levelIDB,levelIDG;
	/// <summary>
	/// Stats are loaded before the HUD text and icons are drawn, and OnPlayer hooks the Spine
	/// callbacks that the attack flow depends on. EXP example: stage 20 gives 10 + 20 × 26 = 530;
	/// stage 60 gives 10 + 60 × 15 = 910.
	/// </summary>
	void Start()
	{
		crrS = GameManager.stage;
		SetDataBoyGirl();
		OnPlayer();
		SetSpriteIconSkill();
		secondObject = this.gameObject;
		CheckPetSockIcePoison();
		CheckPet();
		SetClip();
		SetTextLevelBoyGirl();
		SetSpriteSkillWithMana();
		mapIndex = crrS / 10;
		if (crrS < 51)
		{
			EXP = 10 + crrS * 26;
		}
		else
		{
			EXP = 10 + crrS * 15;
		}
	}
	
	/// <summary>
	/// Spends at most one of each support item from GameManager. Each one doubles health, mana or
	/// both attack stats for both characters for the whole stage; defense, dodge and crit are never
	/// scaled. For example, HpBoy 1000 with a health item gives 2000, which also becomes his
	/// maximum.
	/// </summary>
	void SetDataBoyGirl()
	{
		hesoD = 1;
		hesoH = 1;
		hesoMana = 1;
		// The shared counter is decremented here, so the item is used up on entering the stage.
		if (GameManager.itemSupport[0] >= 1)
		{
			iconHp.SetActive(true);
			GameManager.itemSupport[0]--;
			hesoH = 2;
		}
		if (GameManager.itemSupport[1] >= 1)
		{
			iconDmg.SetActive(true);
			GameManager.itemSupport[1]--;
			hesoD = 2;
		}
		if (GameManager.itemSupport[2] >= 1)
		{
			iconMana.SetActive(true);
			GameManager.itemSupport[2]--;
			hesoMana = 2;
		}

		healthBoy = GameManager.HpBoy * hesoH;
		manaBoy = GameManager.ManaBoy * hesoMana;
		atkMagicBoy = GameManager.AtkMGBoy * hesoD;
		atkPhyBoy = GameManager.AtkPhyBoy * hesoD;
		defMagicBoy = GameManager.DefMGBoy;
		defPhyBoy = GameManager.DefPhyBoy;
		dodgeBoy = GameManager.DodgeBoy;
		critBoy = GameManager.CritBoy;
		healthMaxBoy = healthBoy;
		manaMaxBoy = manaBoy;
		// Integer truncation: a maximum of 955 mana gives a jump-attack cost of 95.
		manaUseSkillJumpB = (int)(manaMaxBoy * 10 / 100);

		healthGirl = GameManager.HpGirl * hesoH;
		manaGirl = GameManager.ManaGirl * hesoMana;
		atkMagicGirl = GameManager.AtkMGGirl * hesoD;
		atkPhyGirl = GameManager.AtkPhyGirl * hesoD;
		defMagicGirl = GameManager.DefMGGirl;
		defPhyGirl = GameManager.DefPhyGirl;
		dodgeGirl = GameManager.DodgeGirl;
		critGirl = GameManager.CritGirl;
		healthMaxGirl = healthGirl;
		manaMaxGirl = manaGirl;
		manaUseSkillJumpG = (int)(manaMaxGirl * 10 / 100);

		//khi moi vao game hien tai la boy
		health = healthBoy;
		// The current maxima start equal to the starting values, because both were just set from
		// the same numbers.
		currentHealthMaxPlayer = health;
		mana = manaBoy;
		currentManaMaxPlayer = mana;
		defPhy = defPhyBoy;
		defMagic = defMagicBoy;
		atkMagic = atkMagicBoy;
		atkPhy = atkPhyBoy;
		dodge = dodgeBoy;
	}
	/// <summary>
	/// tk2d text meshes only rebuild after Commit, so each assignment is followed by one.
	/// </summary>
	void SetTextLevelBoyGirl()
	{
		levelBoy.text = GameManager.lvBoy.ToString();
		levelBoy.Commit();
		levelGirl.text = GameManager.lvGirl.ToString();
		levelGirl.Commit();
	}
	/// <summary>
	/// Called every frame from Update. The values are floats, so any fractional health or mana is
	/// shown as it is.
	/// </summary>
	void SettextHpAndMana()
	{
		textMeshHealth.text = health.ToString();
		textMeshHealth.Commit();
		textMeshhealthMax.text = "/" + currentHealthMaxPlayer.ToString();
		textMeshhealthMax.Commit();
		textMeshMana.text = mana.ToString();
		textMeshMana.Commit();
		textMeshManaMax.text = "/" + currentManaMaxPlayer.ToString();
		textMeshManaMax.Commit();
	}
	/// <summary>
	/// Per frame, the HUD and cooldowns are refreshed and the shadow is placed first. After that,
	/// unless the game is lost, the flags set by the input handlers are turned into velocity and
	/// animation.
	/// </summary>
	void Update()
	{
		SettextHpAndMana();
		SetClipCoolDown();
		// Box 0.7 wide cast up to 8 units down from just above the feet, against the Platform
		// layer only.
		hitFollowPlatform = Physics2D.BoxCast(transform.position + new Vector3(0, 0.1f, 0), new Vector2(0.7f, 0.1f), 0f, Vector2.down, 8f, 1 << LayerMask.NameToLayer("Platform"));
		if (hitFollowPlatform.collider != null)
		{
			firstObject = hitFollowPlatform.collider.gameObject;
			// The shadow stays hidden once the player is over a different platform than the one
			// last landed on; OnCollisionEnter2D shows it again.
			if (firstObject.GetInstanceID() != secondObject.GetInstanceID())
			{
				Shadow.SetActive(false);
			}
			if (Shadow.activeSelf)
			{
				Shadow.transform.position = new Vector3(transform.position.x, hitFollowPlatform.collider.transform.position.y, 0);
				distanceFly = Mathf.Abs(transform.position.y - hitFollowPlatform.collider.transform.position.y);
				// The shadow shrinks by a quarter per unit of height: 2 units up gives scale 0.5,
				// and 4 units gives 0.
				Shadow.transform.localScale = new Vector3(1 - (distanceFly / 4), 1 - (distanceFly / 4), 0);
			}
		}
		
		if (!isDeathAll)
		{
			// Falling faster than 0.5 marks the player airborne even without a jump, for example
			// after walking off a ledge. This blocks running and idle animations until a landing
			// clears isJump2.
			if (rigi.velocity.y < -0.5f)
			{
				isJump2 = true;
				if (!isAttack && !isHurt && !isDeath && isNga == false)
				{
					SetAnim("land", true);
				}
			}
			// Keeps the player inside x -5 to 10.5 every frame.
			transform.position = new Vector3(Mathf.Clamp(transform.position.x, -5f, 10.5f), transform.position.y, 0);
			// Runs at speed 4 and keeps vertical velocity. Skills, hurt, death and knockdown block
			// movement; during an attack only the boy's jump-down attack (isSkill33) may steer,
			// and it keeps its own animation.
			if (Run == 1 && !isSkill22 && !isSkill && !isHurt && !isDeath && isNga == false)
			{
				skeletonAnimationHead.skeleton.flipX = false;
				if (!isAttack || isSkill33)
				{
					rigi.velocity = new Vector2(4f, rigi.velocity.y);
					if (!isJump2 && !isJump)
					{
						if(!isSkill33)SetAnim("running", true);
					}
				}
			}
			else if (Run == 0 && !isSkill22 && !isSkill && !isHurt && !isDeath && isNga == false)
			{
				skeletonAnimationHead.skeleton.flipX = true;
				if (!isAttack || isSkill33)
				{
					rigi.velocity = new Vector2(-4f, rigi.velocity.y);
					if (!isJump2 && !isJump)
					{
						if(!isSkill33)SetAnim("running", true);
					}
				}
			}
			else if(Run==-1 && !isAttack && !isJump && !isJump2 && !isSkill && !isSkill22 && !isHurt && !isDeath && isNga == false)
			{
				SetAnim("waiting", true);
				rigi.velocity = new Vector2(0, rigi.velocity.y);
			}
			
			if (isAttack && !isSkill && !isAttacking && !isHurt && !isDeath && isNga==false)
			{
				if (isright)
				{
					skeletonAnimationHead.skeleton.flipX = false;
				}
				else
				{
					skeletonAnimationHead.skeleton.flipX = true;
				}
				// Boy combo: a press plays attackOne. Its "chuyen" event sets numberAttack to 1
				// and chuyen to true, so another press (isComplete false again) plays attackTwo,
				// and likewise attackThree, which also lunges through Move.
				if (isBoy)
				{
					if (numberAttack == 0 && !chuyen)
					{
						if (!isJump)
						{
							SetAnim("attackOne", false);
						}
						else if(isJump)
						{
							// In the air the first attack press becomes the jump-down attack if
							// mana allows. It is ended by EndJumpAttack after 2 seconds or earlier
							// after three bounces; without enough mana it falls back to attackOne.
							if (mana >= manaUseSkillJumpB && !isSkill33)
							{
								AudioController.Instance.SoundBoyAtk2();
								mana -= manaUseSkillJumpB;
								manaBoy -= manaUseSkillJumpB;
								SetSpriteSkillWithMana();
								// Moves the bar by cost / max, and the float maximum keeps the
								// division fractional: 120 of 1200 shifts it by 0.1.
								clipMana.ClipRect = new Rect(clipMana.ClipRect.x - manaUseSkillJumpB / currentManaMaxPlayer, 0f, 1f, 1f);
								isSkill33 = true;
								Invoke("EndJumpAttack", 2f);
								SetAnim("jumpDownAttack", false);
							}
							else if(mana < manaUseSkillJumpB && !isSkill33)
							{
								SetAnim("attackOne", false);
							}
						}
						
						isComplete = true;
					}
					else if (numberAttack == 1 && chuyen && !isComplete)
					{
						SetAnim("attackTwo", false);
						isComplete = true;
					}
					else if (numberAttack == 2 && chuyen && !isComplete)
					{
						SetAnim("attackThree", false);
						Move();
						isComplete = true;
					}
					else if (!isComplete)
					{
						SetAnim("attackOne", false);
					}
				}
				else
				{
					// The girl has no combo; on the ground every press plays attackOne.
					if (!isJump)
					{
						SetAnim("attackOne", false);
					}
					else if(isJump)
					{
						// The girl's air attack freezes her in place (zero velocity, gravity 0)
						// and fires ShowBullet. AnimationComplete replays the animation and
						// restores gravity once the repeats are done.
						if (mana >= manaUseSkillJumpG && !isSkill22)
						{
							AudioController.Instance.SoundGirlAtk2();
							mana -= manaUseSkillJumpG;
							manaGirl -= manaUseSkillJumpG;
							SetSpriteSkillWithMana();
							clipMana.ClipRect = new Rect(clipMana.ClipRect.x - manaUseSkillJumpG / currentManaMaxPlayer, 0f, 1f, 1f);
							isSkill22 = true;
							rigi.velocity = Vector2.zero;
							rigi.gravityScale = 0;
							// Starting the animation and the bullets only when it is not already
							// playing keeps this block from firing bullets again on later frames.
							if (skeletonAnimationHead.AnimationName != "jumpDownAttack")
							{
								skeletonAnimationHead.state.SetAnimation(0, "jumpDownAttack", false);
								fallbullet();
							}
						}
						else if(mana < manaUseSkillJumpG && !isSkill22)
						{
							SetAnim("attackOne", false);
						}
					}
				}
			}
			// First press: upward force 400. Second press: vertical velocity is zeroed first, so
			// the 500 boost is the same whether rising or falling. Presses beyond two add nothing.
			// Clearing isComplete stops the same jump from firing again next frame, because isJump
			// stays true until landing.
			if (isJump && !isSkill && !isAttack && isComplete && !isHurt && !isDeath && isNga == false)
			{
				if (countJump == 1)
				{
					if (isBoy)
					{
						AudioController.Instance.SoundBoyJump1();
					}
					else
					{
						AudioController.Instance.SoundGirlJump1();
					}
					
					SetAnim("jumpOne", false);
					Instantiate(EffJump, transform.position, Quaternion.identity);
					rigi.AddForce(Vector2.up * 400);
				}
				else if (countJump == 2)
				{
					if (isBoy)
					{
						AudioController.Instance.SoundBoyJump2();
					}
					else
					{
						AudioController.Instance.SoundGirlJump2();
					}
					rigi.velocity = new Vector2(rigi.velocity.x, 0);
					SetAnim("jumpTwo", false);
					Instantiate(EffJump, transform.position, Quaternion.identity);
					rigi.AddForce(Vector2.up * 500);
				}
				isComplete = false;
			}
			// skillShow only plays the cast animation; its "attack" event in ActiveSkill launches
			// the chosen skill.
			if (isSkill && !isAttack && !isJump && !isHurt && !isDeath && isNga == false)
			{
				SetAnim("skillShow", false);
			}
			// The ghost trail component is on only during ghost mode and while alive.
			if (isGhost && !isDeath)
			{
				GetComponent<SkeletonGhost>().enabled = true;
			}
			else
			{
				GetComponent<SkeletonGhost>().enabled = false;
			}
		}
	}
	/// <summary>
	/// One diagonal push for attackThree, at most once per attack chain; CheckFinish clears isMove.
	/// </summary>
	void Move()
	{
		if (!isMove)
		{
			if (isright)
			{
				rigi.AddForce(new Vector2(0.9f, 1) * 100);
			}
			else
			{
				rigi.AddForce(new Vector2(-0.9f, 1) * 100);
			}
			isMove = true;
		}
	}

	/// <summary>
	/// Shows each skill icon at full opacity when mana covers its cost and at half opacity
	/// otherwise. VIP players also get an automatic mana potion check here, so it runs after every
	/// mana change that calls this method.
	/// </summary>
	void SetSpriteSkillWithMana()
	{
		for (int i = 0; i < clipCoolDown.Length; i++)
		{
			if (isBoy)
			{
				if (mana >= manaSkillBoy[i])
				{
					spriteIConSkill[i].color = new Color(1f, 1f, 1f, 1f);
				}
				else
				{
					spriteIConSkill[i].color = new Color(1f, 1f, 1f, 0.5f);
				}
			}
			else
			{
				if (mana >= manaSkillGirl[i])
				{
					spriteIConSkill[i].color = new Color(1f, 1f, 1f, 1f);
				}
				else
				{
					spriteIConSkill[i].color = new Color(1f, 1f, 1f, 0.5f);
				}
			}
		}
		if (GameManager.isVIP)
		{
			CheckRecoverMana();
		}
	}

	/// <summary>
	/// Restarts only when the name differs, so Update can call this every frame without resetting
	/// the animation. Replaying the same animation therefore needs a direct state.SetAnimation
	/// call, as AnimationComplete does.
	/// </summary>
	void SetAnim(string nameAnim, bool loop)
	{
		if (skeletonAnimationHead.AnimationName != nameAnim)
			skeletonAnimationHead.state.SetAnimation(0, nameAnim, loop);
	}
	/// <summary>
	/// Sets the facing and Run from the stick's x sign; x equal to 0 counts as right. Direction
	/// changes are ignored during ground skills and the girl's air attack, and during other attacks
	/// except the boy's jump-down attack. The skeleton is not flipped while knocked down or
	/// stunned.
	/// </summary>
	public void OnMoveJoy(Vector2 _vec)
	{
		if (_vec.x < 0)
		{
			if (!isAttack || isSkill33)
			{
				if (!isSkill && !isSkill22)
				{
					Run = 0;
					isright = false;
					if (!isNga && !isNotRotate)
					{
						skeletonAnimationHead.skeleton.flipX = true;
					}
				}
			}
		}
		else if (_vec.x >= 0)
		{
			if (!isAttack || isSkill33)
			{
				if (!isSkill && !isSkill22)
				{
					Run = 1;
					isright = true;
					if (!isNga && !isNotRotate)
					{
						skeletonAnimationHead.skeleton.flipX = false;
					}
				}
			}
		}
		Joytick.SetActive(true);
		Thumb.SetActive(true);
		// Atan2(x, y) measures the angle from straight up; the thumb is rotated back by the same
		// angle.
		float degree = Mathf.Atan2(_vec.x, _vec.y) * Mathf.Rad2Deg;
		Joytick.transform.rotation = Quaternion.Euler(new Vector3(0, 0, degree));
		JoytickAN.GetComponent<UnityEngine.UI.Image>().color = new Color(1f, 1f, 1f, 0f);
		Thumb.transform.rotation = Quaternion.Euler(new Vector3(0, 0, -degree));
		Pets.ChangeIsMove();
	}
	void fallbullet()
	{
		StartCoroutine(ShowBullet());
	}
	/// <summary>
	/// Adds to the transform gauge, and get_HitEnemy adds 2 on every hit, dodged or not. Below 200
	/// the bar grows by amount / 200 (2 points gives 0.01). Reaching 200 starts ghost mode for 10
	/// seconds: a pet from the UI, animation speed 1.8 and the last outfit.
	/// </summary>
	public void countGhost(int amount)
	{
		expTransform += amount;
		if (!isBoy)
		{
			expTransformGirl += amount;
		}
		else
		{
			expTransformBoy += amount;
		}
		if (expTransform < 200)
		{
			clipTransform.ClipRect = new Rect(clipTransform.ClipRect.x + (amount / 200f), 0f, 1f, 1f);
		}
		else
		{
			clipTransform.ClipRect = new Rect(0f, 0f, 1f, 1f);
		}

		// The !isGhost check keeps ghost mode from starting again while it is active; the gauge
		// may keep rising until EndGhost resets it.
		if (expTransform >= 200 && !isGhost)
		{
			isGhost = true;
			Instantiate(EffChange, transform.position, Quaternion.identity);
			_UIGamePlay.InstancePet(atkPhy, atkMagic);
			skeletonAnimationHead.timeScale = 1.8f;
			if (!isBoy)
			{
				equip.ChangeLastClothesGirl();
			}
			else
			{
				equip.ChangeLastClothesBoy();
			}
			StartCoroutine(EndGhost());
		}
	}
	/// <summary>
	/// Resets the gauge of whichever character is active when the 10 seconds end, restores normal
	/// clothes and clears isGhost.
	/// </summary>
	IEnumerator EndGhost()
	{
		yield return new WaitForSeconds(10f);
		Instantiate(EffChange, transform.position, Quaternion.identity);
		expTransform = 0;
		if (!isBoy)
		{
			expTransformGirl = 0;
		}
		else
		{
			expTransformBoy = 0;
		}
		// -1 empties the transform bar.
		clipTransform.ClipRect = new Rect(-1f, 0f, 1f, 1f);
		skeletonAnimationHead.timeScale = 1.5f;
		if (!isBoy)
		{
			equip.ChangeClothesGirl();
		}
		else
		{
			equip.ChangeClothesBoy();
		}
		isGhost = false;
	}
	/// <summary>
	/// Fires seven pairs of girl bullets, 0.2 seconds apart, spreading 0.25 units further each side
	/// per pair at height 2.1. It then clears countJump so she can jump again.
	/// </summary>
	IEnumerator ShowBullet()
	{
		for (int i = 0; i < 7; i++)
		{
			GameObject blR = Instantiate(bulletGirl);
			blR.transform.position = transform.position + new Vector3(0.25f * i, 2.1f, 0);
			// Across this class, isright 0 on a bullet means it travels right and 1 means it
			// travels left.
			blR.GetComponent<BulletController>().isright = 0;
			blR.GetComponent<BulletController>().type = 4;
			blR.GetComponent<BulletController>().atkMagic = atkMagic;
			blR.GetComponent<BulletController>().atkPhy = atkPhy;
			blR.GetComponent<BulletController>().EffPet = EffPetG;
			GameObject blL = Instantiate(bulletGirl);
			blL.transform.position = transform.position + new Vector3(-0.25f * i, 2.1f, 0);
			blL.GetComponent<BulletController>().isright = 1;
			blL.GetComponent<BulletController>().type = 4;
			blL.GetComponent<BulletController>().atkMagic = atkMagic;
			blL.GetComponent<BulletController>().atkPhy = atkPhy;
			blL.GetComponent<BulletController>().EffPet = EffPetG;
			yield return new WaitForSeconds(0.2f);
		}
		countJump = 0;
	}
	/// <summary>
	/// Stops running and hides the on-screen joystick; Update then switches to idle.
	/// </summary>
	public void OnStopPlayer()
	{
		Run = -1;
		Joytick.SetActive(false);
		Thumb.SetActive(false);
	}
	/// <summary>
	/// Queues an attack for Update; ignored while knocked down.
	/// </summary>
	public void OnclickAttack()
	{
		if (isNga == false)
		{
			isAttack = true;
			isComplete = false;
		}
	}
	/// <summary>
	/// Each press increments countJump; Update acts only when it is 1 or 2.
	/// </summary>
	public void OnclickJump()
	{
		if (!isSkill && !isHurt && isNga == false)
		{
			countJump += 1;
			isComplete = true;
			isJump = true;
		}
	}
	/// <summary>
	/// The slot comes from the button's IndexController. Cooldown is not checked here, because
	/// SetClipCoolDown disables the button collider while a cooldown runs. A successful cast spends
	/// mana, starts the cooldown and counts one use toward the GameManager skill slot that the
	/// button maps to (button 0 to slot 1, buttons 1 to 3 to slots 3 to 5); slot 0 is advanced
	/// elsewhere.
	/// </summary>
	public void OnclickSkill(tk2dUIItem uiitem)
	{
		if (!isAttack && !isSkill && !isJump && !isHurt && isNga == false)
		{
			indexSkill = uiitem.gameObject.GetComponent<IndexController>().index;
			if (isBoy)
			{
				if (mana >= manaSkillBoy[indexSkill])
				{
					AudioController.Instance.SoundBoyShowSkill();
					isSkill = true;
					mana -= manaSkillBoy[indexSkill];
					manaBoy -= manaSkillBoy[indexSkill];
					numbercoolDownB[indexSkill] = maxcoolDownB[indexSkill];
					clipMana.ClipRect = new Rect(clipMana.ClipRect.x - manaSkillBoy[indexSkill] / currentManaMaxPlayer, 0f, 1f, 1f);
					switch (indexSkill)
					{
						case 0:
							GameManager.expLevelSkillBoy[1]++;
							break;
						case 1:
							GameManager.expLevelSkillBoy[3]++;
							break;
						case 2:
							GameManager.expLevelSkillBoy[4]++;
							break;
						case 3:
							GameManager.expLevelSkillBoy[5]++;
							break;
					}

					SetUplevelSkill();
				}
			}
			else
			{
				if (mana >= manaSkillGirl[indexSkill])
				{
					AudioController.Instance.SoundGirlShowSkill();
					isSkill = true;
					mana -= manaSkillGirl[indexSkill];
					manaGirl -= manaSkillGirl[indexSkill];
					numbercoolDownG[indexSkill] = maxcoolDownG[indexSkill];
					clipMana.ClipRect = new Rect(clipMana.ClipRect.x - manaSkillGirl[indexSkill] / currentManaMaxPlayer, 0f, 1f, 1f);
					switch (indexSkill)
					{
						case 0:
							GameManager.expLevelSkillGirl[1]++;
							break;
						case 1:
							GameManager.expLevelSkillGirl[3]++;
							break;
						case 2:
							GameManager.expLevelSkillGirl[4]++;
							break;
						case 3:
							GameManager.expLevelSkillGirl[5]++;
							break;
					}
					SetUplevelSkill();
				}
			}
			// Icons are refreshed even when the cast failed for lack of mana.
			SetSpriteSkillWithMana();
		}
	}
	/// <summary>
	/// Checks all six slots of both characters. A slot levels up when it is unlocked (level above
	/// 0), its uses reach factor × level and its level is below 20. For example, boy slot 3 at
	/// level 2 needs 30 × 2 = 60 uses. Only one level is gained per call, and the uses reset to 0.
	/// </summary>
	public void SetUplevelSkill()
	{
		for (int i = 0; i < 6; i++)
		{
			if (GameManager.levelSkillBoy[i] > 0 && GameManager.expLevelSkillBoy[i] >= (maxLevelSkillBoy[i] * GameManager.levelSkillBoy[i]) && GameManager.levelSkillBoy[i] < 20)
			{
				GameManager.levelSkillBoy[i]++;
				GameManager.expLevelSkillBoy[i] = 0;
			}
			if (GameManager.levelSkillGirl[i] > 0 && GameManager.expLevelSkillGirl[i] >= (maxLevelSkillGirl[i] * GameManager.levelSkillGirl[i]) && GameManager.levelSkillGirl[i] < 20)
			{
				GameManager.levelSkillGirl[i]++;
				GameManager.expLevelSkillGirl[i] = 0;
			}
		}
	}
	/// <summary>
	/// Uses the health potion pool only while alive; the mana counterpart has no death check.
	/// </summary>
	void OnclickBuffHealth()
	{
		if (GameManager.totalbottleHealth > 0)
		{
			if (!isDeath && !isDeathAll)
			{
				BuffHealth();
			}
		}
	}
	void OnclickBuffMana()
	{
		if (GameManager.totalbottleMana > 0)
		{
			BuffMana();
			SetSpriteSkillWithMana();
		}
	}
	/// <summary>
	/// Finishing most animations resets the attack state through CheckFinish, and the checks rely
	/// on state.ToString() matching the current animation name. The girl's jumpDownAttack replays
	/// until countskill reaches 4, five plays in all, and then gravity is restored. The boy's
	/// replays until three platform bounces have been counted in OnCollisionEnter2D; at that point
	/// it ends early and the 2-second fallback is cancelled.
	/// </summary>
	void AnimationComplete(Spine.AnimationState state, int trackIndex, int count)
	{
		if (state.ToString() != "jumpOne" && state.ToString() != "jumpTwo" && state.ToString() != "jumpDownAttack")
		{
			CheckFinish();
		}
		else
		{
			if (state.ToString() == "jumpDownAttack")
			{
				if (!isBoy)
				{
					if (countskill < 4)
					{
						countskill++;
						skeletonAnimationHead.state.SetAnimation(0, "jumpDownAttack", false);
					}
					else
					{
						rigi.gravityScale = 2;
						countJump = 0;
						CheckFinish();
					}
				}
				else
				{
					if (countskill < 3)
					{
						skeletonAnimationHead.state.SetAnimation(0, "jumpDownAttack", false);
					}
					else
					{
						EndJumpAttack();
						CancelInvoke("EndJumpAttack");
					}
				}
			}
			else
			{
				// After the second jump the falling loop takes over; finishing jumpOne needs no
				// action.
				if(state.ToString()=="jumpTwo")
				SetAnim("land", true);
			}
		}
	}
	/// <summary>
	/// On touching a platform, the ground or a wall, the player records it and shows the shadow,
	/// then confirms with a 0.3-unit cast that a Platform-layer collider is underfoot. Landing on
	/// top (up to 0.2 below the platform's origin counts) parents the player to the platform so he
	/// rides it. It also clears the jump state and restores gravity 2, except during the boy's
	/// jump-down attack, where it bounces him and counts the bounce instead.
	/// </summary>
	private void OnCollisionEnter2D(Collision2D target)
	{
		if (target.gameObject.CompareTag("Platform") || target.gameObject.CompareTag("Ground") || target.gameObject.CompareTag("Left") || target.gameObject.CompareTag("Right"))
		{
			secondObject = target.gameObject;
			Shadow.SetActive(true);
			hit2D = Physics2D.BoxCast(transform.position + new Vector3(0, 0.1f, 0), new Vector2(0.8f, 0.1f), 0f, Vector2.down, 0.3f, 1 << LayerMask.NameToLayer("Platform"));
			if (hit2D.collider != null)
			{
				if (transform.position.y > target.transform.position.y - 0.2f)
				{
					if (!isSkill33)
					{
						transform.parent = target.transform;
						isJump = false;
						isJump2 = false;
						isComplete = true;
						countJump = 0;
						rigi.gravityScale = 2;
					}
					else
					{
						rigi.AddForce(Vector2.up * 250);
						countskill++;
					}
					// Landing allows ForceUP again.
					isUP = false;
				}
			}
		}
	}
	
	/// <summary>
	/// Pickups: each tag adds to its GameManager counter, usually plays a sound, removes the object
	/// from ListItemDrop and destroys it.
	/// </summary>
	private void OnTriggerEnter2D(Collider2D target)
	{
		if (target.gameObject.CompareTag("Gold"))
		{
			AudioController.Instance.SoundCoin();
			int money = target.gameObject.GetComponent<CoinDrop>().numberCoin;
			// Shows the coin amount as floating text using the same TextmeshBlood component as
			// damage numbers.
			GameObject blood = Instantiate(tmC, transform.position + new Vector3(UnityEngine.Random.Range(-0.5f, 0.5f), UnityEngine.Random.Range(0.4f, 0.8f), 0), Quaternion.identity);
			blood.GetComponent<TextmeshBlood>().Blood = money;
			GameManager.totalCoin += money;
			Destroy(target.gameObject);
		}
		else if (target.gameObject.CompareTag("Item"))
		{
			AudioController.Instance.SoundTakeItem();
			// The item goes into the inventory only once the tutorial is past stage 1, but it is
			// removed from the scene either way.
			if(GameManager.Tutorial>1)
				target.gameObject.GetComponent<ItemDrop>().AddItemToList();
			GameManager.ListItemDrop.Remove(target.gameObject);
			Destroy(target.gameObject);
		}
		else if (target.gameObject.CompareTag("JewelCraft"))
		{
			AudioController.Instance.SoundTakeItem();
			GameManager.JewelCraft[target.gameObject.GetComponent<JewelDrop>().type] += 1;
			GameManager.ListItemDrop.Remove(target.gameObject);
			Destroy(target.gameObject);
		}
		else if (target.gameObject.CompareTag("JewelUp"))
		{
			AudioController.Instance.SoundTakeItem();
			GameManager.numberJewelUP[target.gameObject.GetComponent<JewelDrop>().type]++;
			GameManager.ListItemDrop.Remove(target.gameObject);
			Destroy(target.gameObject);
		}
		else if (target.gameObject.CompareTag("JewelUpMax"))
		{
			AudioController.Instance.SoundTakeItem();
			GameManager.numberJewelUPMax[target.gameObject.GetComponent<JewelDrop>().type]++;
			GameManager.ListItemDrop.Remove(target.gameObject);
			Destroy(target.gameObject);
		}

		else if (target.gameObject.CompareTag("Hp"))
		{
			AudioController.Instance.SoundTakeItem();
			// Potion pickups add points to a shared pool, not direct healing. For example, stage
			// 25 gives mapIndex 2 and adds 1500.
			GameManager.totalbottleHealth += bonusMH[mapIndex];
			GameManager.ListItemDrop.Remove(target.gameObject);
			Destroy(target.gameObject);
		}
		else if (target.gameObject.CompareTag("Mana"))
		{
			AudioController.Instance.SoundTakeItem();
			GameManager.totalbottleMana += bonusMH[mapIndex];
			GameManager.ListItemDrop.Remove(target.gameObject);
			Destroy(target.gameObject);
		}
		else if (target.gameObject.CompareTag("Slender"))
		{
			AudioController.Instance.SoundTakeItem();
			GameManager.numberSlender += 1;
			GameManager.ListItemDrop.Remove(target.gameObject);
			Destroy(target.gameObject);
		}

		else if (target.gameObject.CompareTag("Candy"))
		{
			GameManager.numberCandy += 1;
			GameManager.ListItemDrop.Remove(target.gameObject);
			Destroy(target.gameObject);
		}
		else if (target.gameObject.CompareTag("Next"))
		{
			// Reaching the exit advances the stage through the UI and forgets all tracked drops.
			Destroy(target.gameObject);

			_UIGamePlay.NextWay();
			GameManager.ListItemDrop.Clear();
		}
		
		else if(target.gameObject.CompareTag("IJewel"))
		{
			GameManager.numberJewelIncrease[target.gameObject.GetComponent<JewelDrop>().type]++;
			GameManager.ListItemDrop.Remove(target.gameObject);
			Destroy(target.gameObject);
		}
	}
	/// <summary>
	/// Hooks the Spine callbacks. The Start handler resets the skeleton to its setup pose whenever
	/// an animation starts, so bones left by the previous animation do not carry over.
	/// </summary>
	void OnPlayer()
	{
		skeletonAnimationHead = GetComponentInChildren<SkeletonAnimation>();
		skeletonAnimationHead.state.Start += delegate (Spine.AnimationState state, int trackIndex) { skeletonAnimationHead.skeleton.SetToSetupPose(); };
		skeletonAnimationHead.state.Complete += AnimationComplete;
		skeletonAnimationHead.state.Event += ActiveSkill;
	}
	/// <summary>
	/// Unhooks the Complete and Event handlers; CompleteJumpOut calls this just before OnPlayer
	/// after swapping the skeleton.
	/// </summary>
	void DisPlayer()
	{
		skeletonAnimationHead.state.Start -= delegate (Spine.AnimationState state, int trackIndex) { skeletonAnimationHead.skeleton.SetToSetupPose(); };
		skeletonAnimationHead.state.Complete -= AnimationComplete;
		skeletonAnimationHead.state.Event -= ActiveSkill;
	}
	/// <summary>
	/// Handles Spine animation events. "chuyen" opens the next combo step and stops the player;
	/// "chuyen1" ends the chain when another press is pending; "attack" marks the hit frame. At
	/// that frame skillShow launches the chosen skill, the girl otherwise fires a normal shot, and
	/// the boy otherwise strikes with his sword: one side for the combo steps, all around for any
	/// other animation.
	/// </summary>
	void ActiveSkill(Spine.AnimationState state, int trackIndex, Spine.Event e)
	{
		if (e.ToString() == "chuyen")
		{
			numberAttack++;
			chuyen = true;
			GetComponent<Rigidbody2D>().velocity = Vector2.zero;
		}
		else if (e.ToString() == "chuyen1")
		{
			if (!isComplete)
			{
				CheckFinish();
			}
		}
		else
		{
			if (e.ToString() == "attack")
			{
				if (!isBoy)
				{
					if (state.ToString() == "skillShow")
					{
						posPlayer = transform.position;
						switch (indexSkill)
						{
							case 0:
								// Girl skill slot 0: one projectile with force 300 from 1 unit
								// ahead, whose magic is raised by 160 + 40 × level once unlocked
								// (level 3 adds 280).
								randomCrit();
								AudioController.Instance.SoundGirlSkill1();
								bullet = Instantiate(bulletSkill1Girl);
								bullet.GetComponent<BulletController>().isright = 0;
								bullet.GetComponent<BulletController>().isCrit = havecrit;
								bullet.GetComponent<BulletController>().atkMagic = atkMagic;
								if (GameManager.levelSkillGirl[1] > 0)
								{
									bullet.GetComponent<BulletController>().atkMagic = atkMagic+160+GameManager.levelSkillGirl[1]*40;
								}
								else
								{
									bullet.GetComponent<BulletController>().atkPhy = atkPhy;
								}
								bullet.GetComponent<BulletController>().EffPet = EffPetG;
								if (isright)
								{
									bullet.transform.position = transform.position + new Vector3(1f, 0.5f, 0);
									bullet.GetComponent<Rigidbody2D>().AddForce(Vector2.right * 300);
								}
								else
								{
									bullet.transform.position = transform.position + new Vector3(-1f, 0.5f, 0);
									bullet.transform.localScale = new Vector3(-1f, 1, 1);
									bullet.GetComponent<Rigidbody2D>().AddForce(-Vector2.right * 300);
								}
								
								break;
							case 1:
								StartCoroutine(ShowSkill2Girl(isright));
								break;
							case 2:
								StartCoroutine(ShowSkill3Girl());
								break;
							case 3:
								StartCoroutine(ShowSkill4Girl());
								break;
						}
					}
					else
					{
						randomCrit();
						CheckSoundAtkGirl();
						// Damage of the two extra bullets only: half magic plus 100 + 10 × level
						// when unlocked. For example, atkMagic 400 at level 2 gives 200 + 120 =
						// 320.
						int damageSkill;
						if (GameManager.levelSkillGirl[0] > 0)
						{
							damageSkill = atkMagic / 2 + 100 + GameManager.levelSkillGirl[0] * 10;
						}
						else
						{
							damageSkill = atkMagic / 2;
						}
						bullet = Instantiate(bulletGirl);
						bullet.GetComponent<BulletController>().isCrit = havecrit;
						bullet.GetComponent<BulletController>().atkMagic = atkMagic;
						bullet.GetComponent<BulletController>().atkPhy = atkPhy;
						bullet.GetComponent<BulletController>().EffPet = EffPetG;
						// Every fifth shot, with slot 0 unlocked, also spawns bullets of types 2
						// and 3 and counts one use toward slot 0.
						countS++;
						if (isright)
						{
							bullet.transform.position = transform.position + new Vector3(1, 0.5f, 0);
							bullet.GetComponent<BulletController>().isright = 0;
							if (GameManager.levelSkillGirl[0] > 0 && countS % 5 == 0)
							{
								for (int i = 0; i < 2; i++)
								{
									GameObject bullet1 = Instantiate(bulletGirl);
									bullet1.transform.position = transform.position + new Vector3(1, 0.5f, 0);
									bullet1.GetComponent<BulletController>().type = i + 2;
									bullet1.GetComponent<BulletController>().isright = 0;
									bullet1.GetComponent<BulletController>().atkMagic = damageSkill;
									bullet1.GetComponent<BulletController>().atkPhy = atkPhy;
									bullet1.GetComponent<BulletController>().EffPet = EffPetG;
								}
								GameManager.expLevelSkillGirl[0] += 1;
							}
						}
						else
						{
							CheckSoundAtkGirl();
							bullet.transform.position = transform.position + new Vector3(-1f, 0.5f, 0);
							bullet.transform.localScale = new Vector3(-1, 1, 1);
							bullet.GetComponent<BulletController>().isright = 1;
							if (GameManager.levelSkillGirl[0] > 0 && countS % 5 == 0)
							{
								for (int i = 0; i < 2; i++)
								{
									GameObject bullet1 = Instantiate(bulletGirl);
									bullet1.transform.position = transform.position + new Vector3(-1, 0.5f, 0);
									bullet1.GetComponent<BulletController>().type = i + 2;
									bullet1.GetComponent<BulletController>().isright = 1;
									bullet1.GetComponent<BulletController>().atkMagic = damageSkill;
									bullet1.GetComponent<BulletController>().atkPhy = atkPhy;
									bullet1.GetComponent<BulletController>().EffPet = EffPetG;
								}
								GameManager.expLevelSkillGirl[0] += 1;
							}
						}
						// Normal shots can level skill slot 0, so levels are checked after each
						// shot.
						SetUplevelSkill();
					}
				}
				else
				{
					if (state.ToString() == "skillShow")
					{
						posPlayer = transform.position;
						switch (indexSkill)
						{
							case 0:
								StartCoroutine(ShowSkill1Boy());
								break;
							case 1:
								StartCoroutine(ShowSkill2Boy(isright));
								break;
							case 2:
								StartCoroutine(ShowSkill3Boy());
								break;
							case 3:
								StartCoroutine(ShowSkill4Boy());
								break;
						}
					}
					else
					{
						if(state.ToString() == "attackThree")
						{
							AudioController.Instance.SoundBoyAtk3();
							_UIGamePlay.ShakeCamera();
							// attackThree also shakes the camera. All three combo steps reach 1.8
							// units in front at the same height; any other animation with an
							// attack event hits everything within 1.6.
							AttackSword(1.8f);
						}
						else if(state.ToString() == "attackTwo")
						{
							AudioController.Instance.SoundBoyAtk2();
							AttackSword(1.8f);
						}
						else if(state.ToString() == "attackOne")
						{
							AudioController.Instance.SoundBoyAtk1();
							AttackSword(1.8f);
						}
						else
						{
							AttackSwordAll(1.6f);
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// The stronger sound plays when countS is a multiple of 5 and slot 0 is unlocked; otherwise
	/// the normal one plays.
	/// </summary>
	void CheckSoundAtkGirl()
	{
		if (GameManager.levelSkillGirl[0] > 0)
		{
			if (countS % 5 == 0)
			{
				AudioController.Instance.SoundGirlAtk2();
			}
			else
			{
				AudioController.Instance.SoundGirlAtk1();
			}
		}
		else
		{
			AudioController.Instance.SoundGirlAtk1();
		}
	}
	/// <summary>
	/// Four strikes, 0.8 seconds apart and 2 units apart from the cast position, each with its own
	/// crit roll and magic raised by 500 + 100 × level. CancelInvoke comes before Invoke so an
	/// earlier skill's timer cannot hide the backdrop before this one's 3.2 seconds are up.
	/// </summary>
	IEnumerator ShowSkill2Girl(bool isr)
	{
		BGMO.SetActive(true);
		CancelInvoke("OpenAndCloseBG");
		Invoke("OpenAndCloseBG", 3.2f);
		for (int i = 0; i < 4; i++)
		{
			randomCrit();
			AudioController.Instance.SoundGirlSkill2();
			GameObject bullet = Instantiate(bulletSkill2Girl);
			bullet.GetComponent<CompleteAnim>().isCrit = havecrit;
			bullet.GetComponent<CompleteAnim>().isBoy = 1;
			if (GameManager.levelSkillGirl[3]>0)
			{
				bullet.GetComponent<CompleteAnim>().atkMagic = atkMagic+500+GameManager.levelSkillGirl[3]*100;
			}
			else
			{
				bullet.GetComponent<CompleteAnim>().atkMagic = atkMagic;
			}
			bullet.GetComponent<CompleteAnim>().atkPhy = atkPhy;
			if (isr)
			{
				bullet.transform.position = posPlayer + new Vector3(2 * i, 0, 0);
			}
			else
			{
				bullet.transform.position = posPlayer + new Vector3(-(2 * i), 0, 0);
				bullet.transform.localScale = new Vector3(-1, 1, 1);
			}
			yield return new WaitForSeconds(0.8f);
		}
	}
	/// <summary>
	/// Timer target that hides the skill backdrop.
	/// </summary>
	void OpenAndCloseBG()
	{
		BGMO.SetActive(false);
	}
	/// <summary>
	/// Four pairs of strikes 0.6 seconds apart, moving 0.6 units outward each side from the cast
	/// point. The magic damage (+550 + 150 × level) is computed once, while crit is rolled for each
	/// bullet.
	/// </summary>
	IEnumerator ShowSkill3Girl()
	{
		BGMO.SetActive(true);
		CancelInvoke("OpenAndCloseBG");
		Invoke("OpenAndCloseBG", 2.5f);
		int crratkMG;
		if (GameManager.levelSkillGirl[4] > 0)
		{
			crratkMG = atkMagic + 550 + GameManager.levelSkillGirl[4] * 150;
		}
		else
		{
			crratkMG = atkMagic;
		}
		for (int i = 0; i < 4; i++)
		{
			randomCrit();
			AudioController.Instance.SoundGirlSkill3();
			GameObject blR = Instantiate(bulletSkill3Girl);
			blR.transform.position = posPlayer + new Vector3(0.6f * i, 0, 0);
			blR.GetComponent<BulletController>().isright = 0;
			blR.GetComponent<BulletController>().isCrit = havecrit;
			blR.GetComponent<BulletController>().atkMagic = crratkMG;
			blR.GetComponent<BulletController>().atkPhy = atkPhy;
			
			randomCrit();
			AudioController.Instance.SoundGirlSkill3();
			GameObject blL = Instantiate(bulletSkill3Girl);
			blL.transform.position = posPlayer + new Vector3(-0.6f * i, 0, 0);
			blL.GetComponent<BulletController>().isright = 1;
			blL.GetComponent<BulletController>().isCrit = havecrit;
			blL.GetComponent<BulletController>().atkMagic = crratkMG;
			blL.GetComponent<BulletController>().atkPhy = atkPhy;
			yield return new WaitForSeconds(0.6f);
		}
	}
	/// <summary>
	/// Fifteen strikes 0.2 seconds apart, about 3 seconds in all. Each lands near a randomly chosen
	/// enemy, or at a random point in x -4 to 8, y -1 to 3 when no enemies are listed. Magic is
	/// raised by 1000 + 200 × level. The integer Random.Range excludes its upper bound, so the
	/// index stays valid.
	/// </summary>
	IEnumerator ShowSkill4Girl()
	{
		BGMO.SetActive(true);
		CancelInvoke("OpenAndCloseBG");
		Invoke("OpenAndCloseBG", 1.1f);
		for (int i = 0; i < 15; i++)
		{
			randomCrit();
			AudioController.Instance.SoundGirlSkill4();
			GameObject blR = Instantiate(bulletSkill4Girl);
			blR.GetComponent<CompleteAnim>().isCrit = havecrit;
			blR.GetComponent<CompleteAnim>().isBoy = 1;
			if (GameManager.levelSkillGirl[5]>0)
			{
				blR.GetComponent<CompleteAnim>().atkMagic = atkMagic+1000+200*GameManager.levelSkillGirl[5];
			}
			else
			{
				blR.GetComponent<CompleteAnim>().atkMagic = atkMagic;
			}
			blR.GetComponent<CompleteAnim>().atkPhy = atkPhy;
			blR.GetComponent<CompleteAnim>().EffPet = EffPetG;
			if (GameManager.Enemy.Count > 0)
			{
				int idE = UnityEngine.Random.Range(0, GameManager.Enemy.Count);
				blR.transform.position = GameManager.Enemy[idE].transform.position + new Vector3(UnityEngine.Random.Range(-0.4f, 1f), UnityEngine.Random.Range(-0.4f, 1f), 0);
			}
			else
			{
				blR.transform.position = new Vector3(UnityEngine.Random.Range(-4f, 8f), UnityEngine.Random.Range(-1f, 3f), 0);
			}
			yield return new WaitForSeconds(0.2f);
		}
	}
	/// <summary>
	/// Seven strikes 0.1 seconds apart at the fixed offsets around the cast point; physical attack
	/// is raised by 100 + 20 × level.
	/// </summary>
	IEnumerator ShowSkill1Boy()
	{
		BGMO.SetActive(true);
		CancelInvoke("OpenAndCloseBG");
		Invoke("OpenAndCloseBG", 1f);
		for (int i = 0; i < 7; i++)
		{
			randomCrit();
			AudioController.Instance.SoundBoySkill1();
			GameObject bullet = Instantiate(bulletSkill1Boy);
			bullet.GetComponent<CompleteAnim>().isCrit = havecrit;
			bullet.GetComponent<CompleteAnim>().isBoy = 0;
			bullet.GetComponent<CompleteAnim>().atkMagic = atkMagic;
			if (GameManager.levelSkillBoy[1] > 0)
			{
				bullet.GetComponent<CompleteAnim>().atkPhy = atkPhy+100+GameManager.levelSkillBoy[1]*20;
			}
			else
			{
				bullet.GetComponent<CompleteAnim>().atkPhy = atkPhy;
			}
			bullet.transform.position = posPlayer + posSkill1Boy[i];
			yield return new WaitForSeconds(0.1f);
		}
	}
	/// <summary>
	/// Nine strikes 0.2 seconds apart along the facing side at the cast height; physical attack is
	/// raised by 500 + 50 × level.
	/// </summary>
	IEnumerator ShowSkill2Boy(bool isr)
	{
		BGMO.SetActive(true);
		CancelInvoke("OpenAndCloseBG");
		Invoke("OpenAndCloseBG", 2f);
		for (int i = 0; i < 9; i++)
		{
			randomCrit();
			AudioController.Instance.SoundBoySkill2();
			GameObject bullet = Instantiate(bulletSkill2Boy);
			bullet.GetComponent<CompleteAnim>().isBoy = 0;
			bullet.GetComponent<CompleteAnim>().isCrit = havecrit;
			bullet.GetComponent<CompleteAnim>().atkMagic = atkMagic;
			if (GameManager.levelSkillBoy[3] > 0)
			{
				bullet.GetComponent<CompleteAnim>().atkPhy = atkPhy + 500 + GameManager.levelSkillBoy[3] * 50;
			}
			else
			{
				bullet.GetComponent<CompleteAnim>().atkPhy = atkPhy;
			}
			bullet.GetComponent<CompleteAnim>().EffPet = EffPetB;
			if (isr)
			{
				bullet.transform.position = new Vector3(posPlayer.x + posXSkill2Boy[i], posPlayer.y, 0);
			}
			else
			{
				bullet.transform.position = new Vector3(posPlayer.x - posXSkill2Boy[i], posPlayer.y, 0);
			}
			yield return new WaitForSeconds(0.2f);
		}
	}
	/// <summary>
	/// Eight rounds: a strike i units to the right, a 0.2-second wait, then one i + 1 units to the
	/// left, always at world height 3.5. The right side covers 0 to 7 and the left side 1 to 8, 16
	/// strikes in about 1.6 seconds. Physical attack is raised by 1000 + 100 × level, computed
	/// once.
	/// </summary>
	IEnumerator ShowSkill3Boy()
	{
		BGMO.SetActive(true);
		CancelInvoke("OpenAndCloseBG");
		Invoke("OpenAndCloseBG", 1.8f);
		int crratkPhy;
		if (GameManager.levelSkillBoy[4] > 0)
		{
			crratkPhy = atkPhy + 1000 + GameManager.levelSkillBoy[4] * 100;
		}
		else
		{
			crratkPhy = atkPhy;
		}
		for (int i = 0; i < 8; i++)
		{
			randomCrit();
			AudioController.Instance.SoundBoySkill3();
			GameObject blR = Instantiate(bulletSkill3Boy);
			blR.transform.position = new Vector3(posPlayer.x + i, 3.5f, 0);
			blR.GetComponent<CompleteAnim>().isBoy = 0;
			blR.GetComponent<CompleteAnim>().isCrit = havecrit;
			blR.GetComponent<CompleteAnim>().atkMagic = atkMagic;
			blR.GetComponent<CompleteAnim>().atkPhy = crratkPhy; 
			blR.GetComponent<CompleteAnim>().EffPet = EffPetB;
			yield return new WaitForSeconds(0.2f);

			randomCrit();
			AudioController.Instance.SoundBoySkill3();
			GameObject blL = Instantiate(bulletSkill3Boy);
			blL.transform.position = new Vector3(posPlayer.x - (i + 1), 3.5f, 0);
			blL.GetComponent<CompleteAnim>().isBoy = 0;
			blL.GetComponent<CompleteAnim>().isCrit = havecrit;
			blL.GetComponent<CompleteAnim>().atkMagic = atkMagic;
			blL.GetComponent<CompleteAnim>().atkPhy = crratkPhy;
			blL.GetComponent<CompleteAnim>().EffPet = EffPetB;
		}
	}
	/// <summary>
	/// Eight projectiles 0.15 seconds apart, alternating direction, at the fixed offsets; physical
	/// attack is raised by 1500 + 150 × level.
	/// </summary>
	IEnumerator ShowSkill4Boy()
	{
		BGMO.SetActive(true);
		CancelInvoke("OpenAndCloseBG");
		Invoke("OpenAndCloseBG", 1.5f);
		for (int i = 0; i < 8; i++)
		{
			randomCrit();
			AudioController.Instance.SoundBoySkill4();
			GameObject blR = Instantiate(bulletSkill4Boy);
			blR.GetComponent<BulletController>().isCrit = havecrit;
			blR.GetComponent<BulletController>().atkMagic = atkMagic;
			if (GameManager.levelSkillBoy[5] > 0)
			{
				blR.GetComponent<BulletController>().atkPhy = atkPhy+1500+GameManager.levelSkillBoy[5]*150;
			}
			else
			{
				blR.GetComponent<BulletController>().atkPhy = atkPhy;
			}
			blR.GetComponent<BulletController>().EffPet = EffPetB;
			blR.transform.position = posPlayer + posSkill4Boy[i];
			if (i % 2 == 0)
			{
				blR.GetComponent<BulletController>().isright = 0;
			}
			else
			{
				blR.GetComponent<BulletController>().isright = 1;
			}
			yield return new WaitForSeconds(0.15f);
		}
	}
	/// <summary>
	/// All incoming damage enters here. Nothing is applied while dead or shielded, but the VIP
	/// potion and death checks below still run. Dodge is rolled out of 1000, so dodge 50 means a 5%
	/// miss chance, and a dodged hit still fills the transform gauge.
	/// </summary>
	public void get_HitEnemy(int damage,int typeEne)
	{
		if (!isDeathAll && !isDeath && !isShield)
		{
			int roll = UnityEngine.Random.Range(0, 1000);
			countGhost(2);
			if (roll < dodge)
			{
				damage = 0;
				Instantiate(Resources.Load("Miss"), transform.position + new Vector3(UnityEngine.Random.Range(-0.2f, 0.2f), UnityEngine.Random.Range(1.5f, 2.5f), 0), Quaternion.identity);
			}
			else
			{
				// Type 24 (poison ticks from Poisonrun) is taken as passed, and type 25 deals 10%
				// of current health. Types 0 and 2 are reduced by physical defense (the girl's
				// full value, the boy's 60%); all other types by magic defense (the girl's 40%,
				// the boy's full value). Example: the boy with defPhy 155 against 300 damage,
				// integer math 155 × 6 / 10 = 93, takes 207.
				if (typeEne != 25 && typeEne != 24)
				{
					if (typeEne == 0 || typeEne == 2)
					{
						if (!isBoy)
						{
							damage -= defPhy;
						}
						else
						{
							damage -= defPhy * 6/10;
						}
					}
					else
					{
						if (!isBoy)
						{
							damage -= (defMagic * 4/10);
						}
						else
						{
							damage -= defMagic;
						}
					}
					// Reduced damage never falls below a stage-based floor: 20 before stage 10, 50
					// before 30, 100 after. For example, 5 damage at stage 15 becomes 50.
					if (damage < 10)
					{
						if (crrS < 10)
						{
							damage = 20;
						}
						else if (crrS < 30)
						{
							damage = 50;
						}
						else
						{
							damage = 100;
						}
					}
				}
				//dot dmg
				else
				{
					if (typeEne == 25)
					{
						damage = (int)(health / 10);
					}
				}

				// Knocked-down players take no damage; the hit is still rolled and counted above.
				if (!isNga)
				{
					health -= damage;
					if (!isBoy)
					{
						if (!isHurtH)
						{
							AudioController.Instance.SoundGirlHurt();
							isHurtH = true;
							StartCoroutine(EndHurt());
						}
						healthGirl -= damage;
					}
					else
					{
						if (!isHurtH)
						{
							AudioController.Instance.SoundBoyHurt();
							isHurtH = true;
							StartCoroutine(EndHurt());
						}
						healthBoy -= damage;
					}
					// Rolls 97 to 99 out of 0 to 99, a 3% chance, knock the player down for 2
					// seconds. This never happens while casting or from poison ticks.
					if (!isSkill22 && !isSkill33 && !isSkill && typeEne!=24)
					{
						int fallRoll = UnityEngine.Random.Range(0, 100);
						if (fallRoll > 96 && !isNga)
						{
							isNga = true;
							SetAnim("fallDown", false);
							Invoke("EndFallDown", 2f);
						}
					}
					// The health bar moves by damage / max: 200 of 2000 shifts it by 0.1.
					clipHealth.ClipRect = new Rect(clipHealth.ClipRect.x - damage / currentHealthMaxPlayer, 0f, 1f, 1f);
					Instantiate(EffByAttack, transform.position + new Vector3(UnityEngine.Random.Range(-0.3f, 0.3f), UnityEngine.Random.Range(0.4f, 0.8f), 0), Quaternion.Euler(0, 0, UnityEngine.Random.Range(0, 180)));
					if (damage > 0)
					{
						GameObject blood = Instantiate(bloodNormal, transform.position + new Vector3(UnityEngine.Random.Range(-0.2f, 0.2f), UnityEngine.Random.Range(1.5f, 2.5f), 0), Quaternion.identity);
						blood.GetComponent<TextmeshBlood>().Blood = damage;
					}
				}
			}
		}
		// VIP players automatically drink from the health pool once below percentRecover percent
		// of maximum.
		if (GameManager.isVIP && health < (currentHealthMaxPlayer * GameManager.percentRecover / 100))
		{
			if (GameManager.totalbottleHealth > 0)
			{
				BuffHealth();
			}
		}
		// The first time health reaches 0, the blocking states are cleared before
		// OnclickChangePlayer is called, because its guard would otherwise refuse the swap. The
		// dead character's marker is shown and the partner takes over; countDead reaching 2 on a
		// later death loses the stage.
		if (health <= 0)
		{
			if (countDead == 0)
			{
				isDeath = true;
				isGhost = false;
				isPoison = false;
				isHurt = false;
				isJump = false;
				isSkill = false;
				health = 0;
				if (isBoy)
				{
					BGMoBoy.SetActive(true);
				}
				else
				{
					BGMoGirl.SetActive(true);
				}
				OnclickChangePlayer();
			}
			countDead += 1;
			if (countDead == 2)
			{
				isDeathAll = true;
				health = 0;
				SetAnim("fallDown", false);
				_UIGamePlay.Lose();
			}
			// Drops any pending stand-up timer; AfterChange clears the knockdown after a swap.
			CancelInvoke("EndFallDown");
		}
	}
	/// <summary>
	/// VIP only: tops up mana from the pool when below percentRecover percent of maximum.
	/// </summary>
	void CheckRecoverMana()
	{
		if (mana < (currentManaMaxPlayer * GameManager.percentRecover / 100))
		{
			if (GameManager.totalbottleMana > 0)
			{
				BuffMana();
			}
		}
	}
	void EndFallDown()
	{
		isNga = false;
	}
	/// <summary>
	/// Ends the boy's jump-down attack, either from the 2-second timer or after the third bounce:
	/// restores gravity and stops horizontal motion.
	/// </summary>
	void EndJumpAttack()
	{
		countJump = 0;
		rigi.gravityScale = 2;
		SetAnim("land", true);
		rigi.velocity = new Vector2(0, rigi.velocity.y);
		CheckFinish();
	}
	/// <summary>
	/// One external upward push of 250, refused while knocked down, jumping or casting; it is
	/// allowed again after the next landing.
	/// </summary>
	public void ForceUP()
	{
		if (!isUP && isNga==false && !isSkill && !isJump && !isSkill22 && !isSkill33)
		{
			rigi.AddForce(Vector2.up * 250);
			isUP = true;
		}
	}
	/// <summary>
	/// Clears the hurt-sound limit one second after it was set; not the same as the EndHurt(float)
	/// overload, which schedules End.
	/// </summary>
	IEnumerator EndHurt()
	{
		yield return new WaitForSeconds(1f);
		isHurtH = false;
	}
	

	/// <summary>
	/// Resets every attack, skill and jump-action flag when an action finishes. countJump is left
	/// alone, so double-jump counting only resets on landing or at the end of air attacks.
	/// </summary>
	void CheckFinish()
	{
		isAttack = false;
		isAttacking = false;
		numberAttack = 0;
		isComplete = true;
		chuyen = false;
		isJump = false;
		isSkill = false;
		isSkill22 = false;
		isMove = false;
		isSkill33 = false;
		countskill = 0;
	}
	/// <summary>
	/// Swaps the active character; the shown code calls it from the death path. The swap itself
	/// only runs while countDead is 0. It shields the player, hides the HUD, loads the partner's
	/// stored stats and bars and tweens the portraits. It then jumps the player out to posDojump in
	/// 0.75 seconds with gravity off, and CompleteJumpOut continues the sequence.
	/// </summary>
	void OnclickChangePlayer()
	{
		if (!isSkill && !isJump && !isHurt && !isGhost && !isPoison)
		{
			transform.parent = null;
			posPlayer = transform.position;
			if (countDead == 0)
			{
				isShield = true;
				BGHealthAndMana.SetActive(false);
				// Portrait colliders stay off during the swap so the HUD cannot be used
				// mid-sequence; ShowBGHealthMana re-enables them.
				BGBoy.GetComponent<BoxCollider>().enabled = false;
				BGGirl.GetComponent<BoxCollider>().enabled = false;
				if (!isBoy)
				{
					isBoy = true;
					health = healthBoy;
					mana = manaBoy;
					defPhy = defPhyBoy;
					defMagic = defMagicBoy;
					atkMagic = atkMagicBoy;
					atkPhy = atkPhyBoy;
					dodge = dodgeBoy;
					expTransform = expTransformBoy;
					currentHealthMaxPlayer = healthMaxBoy;
					currentManaMaxPlayer = manaMaxBoy;
					// Bars are rebuilt from the stored values, not shifted, because the previous
					// character's offsets no longer apply.
					clipHealth.ClipRect = new Rect(-1 + health / currentHealthMaxPlayer, 0f, 1f, 1f);
					clipMana.ClipRect = new Rect(-1 + mana / currentManaMaxPlayer, 0f, 1f, 1f);
					clipTransform.ClipRect = new Rect(-1 + expTransform / 200, 0f, 1f, 1f);
					BGBoy.transform.DOLocalMoveX(0.7f, 1f).SetEase(Ease.Linear);
					BGBoy.transform.DOScale(1f, 1f).SetEase(Ease.Linear);
					BGGirl.transform.DOLocalMoveX(3.6f, 1f).SetEase(Ease.Linear);
					BGGirl.transform.DOScale(0.7f, 1f).SetEase(Ease.Linear);
				}
				else
				{
					isBoy = false;
					health = healthGirl;
					mana = manaGirl;
					defPhy = defPhyGirl;
					defMagic = defMagicGirl;
					atkMagic = atkMagicGirl;
					atkPhy = atkPhyGirl;
					dodge = dodgeGirl;
					expTransform = expTransformGirl;
					currentHealthMaxPlayer = healthMaxGirl;
					currentManaMaxPlayer = manaMaxGirl;
					clipHealth.ClipRect = new Rect(-1 + health / currentHealthMaxPlayer, 0f, 1f, 1f);
					clipMana.ClipRect = new Rect(-1 + mana / currentManaMaxPlayer, 0f, 1f, 1f);
					clipTransform.ClipRect = new Rect(-1 + expTransform / 200, 0f, 1f, 1f);
					BGGirl.transform.DOLocalMoveX(0.7f, 1f).SetEase(Ease.Linear);
					BGGirl.transform.DOScale(1f, 1f).SetEase(Ease.Linear);
					BGBoy.transform.DOLocalMoveX(3.6f, 1f).SetEase(Ease.Linear);
					BGBoy.transform.DOScale(0.7f, 1f).SetEase(Ease.Linear);
				}
				_UIGamePlay.LockCamera();
				for (int i = 0; i < 4; i++)
				{
					spriteIConSkill[i].gameObject.transform.DOLocalMoveX(0.55f, 0.25f).SetEase(Ease.Linear);
				}
				transform.DOJump(posDojump.position, 2, 1, 0.75f).SetEase(Ease.Linear).OnComplete(CompleteJumpOut);
				rigi.gravityScale = 0;
			}
			SetSpriteSkillWithMana();
		}
	}

	void ShowBGHealthMana()
	{
		BGBoy.GetComponent<BoxCollider>().enabled = true;
		BGGirl.GetComponent<BoxCollider>().enabled = true;
	}
	/// <summary>
	/// Loads the new character's skeleton data and rebuilds the skeleton. The Spine callbacks are
	/// then hooked again and the clothes and pet are applied. Gravity comes back as the player
	/// jumps back in at his old x and height 3, and CompleteJumpOn finishes the swap.
	/// </summary>
	void CompleteJumpOut()
	{
		if (!isBoy)
		{
			skeletonAnimationHead.skeletonDataAsset = skedata[1];
		}
		else
		{
			skeletonAnimationHead.skeletonDataAsset = skedata[0];
		}
		skeletonAnimationHead.skeletonDataAsset.Reset();
		skeletonAnimationHead.Initialize(true);
		DisPlayer();
		OnPlayer();
		if (!isBoy)
		{
			equip.ChangeClothesGirl();
		}
		else
		{
			equip.ChangeClothesBoy();
		}
		rigi.gravityScale = 2;
		transform.DOJump(new Vector3(posPlayer.x, 3, 0), 2, 1, 0.75f).SetEase(Ease.Linear).OnComplete(CompleteJumpOn);
		CheckPet();
	}
	/// <summary>
	/// Restores the HUD and skill icons and clears isDeath. Colliders come back after the icon
	/// slide, and AfterChange drops the shield 2 seconds later, which gives a short period without
	/// damage.
	/// </summary>
	void CompleteJumpOn()
	{
		BGHealthAndMana.SetActive(true);
		SetSpriteIconSkill();
		isDeath = false;
		for (int i = 0; i < 4; i++)
		{
			spriteIConSkill[i].gameObject.transform.DOLocalMoveX(-0.45f, 0.25f).SetEase(Ease.Linear).OnComplete(ShowBGHealthMana);
		}
		Invoke("AfterChange", 2f);
		_UIGamePlay.FinishShake();
	}
	/// <summary>
	/// Slot 6 of each character's equipment holds the pet, with -1 meaning none; the pet object is
	/// shown or hidden for the active character.
	/// </summary>
	void CheckPet()
	{
		if (isBoy)
		{
			if (GameManager.indexItemBoy[6] != -1)
			{
				Pets.gameObject.SetActive(true);
				Pets.ChangeAnim(typePB, levelIDB);
				Pets.isAuto = isAutoB;
			}
			else
			{
				Pets.gameObject.SetActive(false);
			}
		}
		else
		{
			if (GameManager.indexItemGirl[6] != -1)
			{
				Pets.gameObject.SetActive(true);
				Pets.ChangeAnim(typePG, levelIDG);
				Pets.isAuto = isAutoG;
			}
			else
			{
				Pets.gameObject.SetActive(false);
			}
		}
	}
	/// <summary>
	/// Clears the shield and the movement locks left over from the death and swap sequence.
	/// </summary>
	void AfterChange()
	{
		isShield = false;
		isNga = false;
		isNotRotate = false;
		isHurt = false;
	}
	/// <summary>
	/// Shows only unlocked skill buttons. Button 0 follows skill slot 1 and buttons 1 to 3 follow
	/// slots 3 to 5, the same mapping OnclickSkill uses when counting uses.
	/// </summary>
	void SetSpriteIconSkill()
	{
		for (int i = 0; i < 4; i++)
		{
			if (!isBoy)
			{
				if (i == 0)
				{
					if (GameManager.levelSkillGirl[1] == 0)
					{
						spriteIConSkill[0].gameObject.SetActive(false);
					}
					else
					{
						spriteIConSkill[0].gameObject.SetActive(true);
						spriteIConSkill[0].SetSprite(skillGirl[0]);
					}
				}
				else
				{
					if (GameManager.levelSkillGirl[i + 2] == 0)
					{
						spriteIConSkill[i].gameObject.SetActive(false);
					}
					else
					{
						spriteIConSkill[i].gameObject.SetActive(true);
						spriteIConSkill[i].SetSprite(skillGirl[i]);
					}
				}
			}
			else
			{
				if (i == 0)
				{
					if (GameManager.levelSkillBoy[1] == 0)
					{
						spriteIConSkill[0].gameObject.SetActive(false);
					}
					else
					{
						spriteIConSkill[0].gameObject.SetActive(true);
						spriteIConSkill[0].SetSprite(skillBoy[i]);
					}
				}
				else
				{
					if (GameManager.levelSkillBoy[i + 2] == 0)
					{
						spriteIConSkill[i].gameObject.SetActive(false);
					}
					else
					{
						spriteIConSkill[i].gameObject.SetActive(true);
						spriteIConSkill[i].SetSprite(skillBoy[i]);
					}
				}
			}
		}
	}
	/// <summary>
	/// Hits listed enemies within range on the side the player faces and at nearly the same height
	/// (within 0.1). An enemy at exactly the same x counts for either side. Destroyed entries are
	/// skipped, and one crit roll applies to every enemy hit by this swing.
	/// </summary>
	void AttackSword(float distanceatk)
	{
		randomCrit();
		for (int i = 0; i < GameManager.Enemy.Count; i++)
		{
			if (GameManager.Enemy[i])
			{
				distance = Vector3.Distance(transform.position, GameManager.Enemy[i].transform.position);
				if (distance < distanceatk)
				{
					if (GameManager.Enemy[i].transform.position.x >= transform.position.x)
					{
						if (Mathf.Abs(transform.position.y - GameManager.Enemy[i].transform.position.y) <= 0.1f && isright)
						{
							CheckEffPetWhenAttackB(GameManager.Enemy[i]);
							GameManager.Enemy[i].GetComponent<EnemyController>().gethit_damage(atkPhy, atkMagic, 0, 0, havecrit);
						}
					}
				}

				if (distance < distanceatk)
				{
					if (GameManager.Enemy[i].transform.position.x <= transform.position.x)
					{
						if (Mathf.Abs(transform.position.y - GameManager.Enemy[i].transform.position.y) <= 0.1f && !isright)
						{
							CheckEffPetWhenAttackB(GameManager.Enemy[i]);
							GameManager.Enemy[i].GetComponent<EnemyController>().gethit_damage(atkPhy, atkMagic, 0, 0, havecrit);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Hits every enemy within range regardless of side or height. Destroyed entries are removed,
	/// and i is stepped back so the entry that shifts into that index is not skipped.
	/// </summary>
	void AttackSwordAll(float distanceatk)
	{
		randomCrit();
		for (int i = 0; i < GameManager.Enemy.Count; i++)
		{
			if (GameManager.Enemy[i] == null)
			{
				GameManager.Enemy.Remove(GameManager.Enemy[i]);
				i--;
			}
			else
			{
				distance = Vector3.Distance(transform.position, GameManager.Enemy[i].transform.position);
				if (distance < distanceatk)
				{
					CheckEffPetWhenAttackB(GameManager.Enemy[i]);
					GameManager.Enemy[i].GetComponent<EnemyController>().gethit_damage(atkPhy, atkMagic, 0, 0, havecrit);
				}
				else if (distance < distanceatk)
				{
					CheckEffPetWhenAttackB(GameManager.Enemy[i]);
					GameManager.Enemy[i].GetComponent<EnemyController>().gethit_damage(atkPhy, atkMagic, 0, 0, havecrit);
				}
			}
		}
	}

	/// <summary>
	/// Chance out of 100 is the boy's slot-6 value plus 15 (10 gives 25%), then the pet's shock,
	/// ice or poison is applied to the enemy.
	/// </summary>
	void CheckEffPetWhenAttackB(GameObject ene)
	{
		int rndEff = UnityEngine.Random.Range(0, 100);
		if (rndEff < GameManager.wearBoy[6] + 15)
		{
			switch (EffPetB)
			{
				case 1:
					ene.GetComponent<EnemyController>().Sock();
					break;
				case 2:
					ene.GetComponent<EnemyController>().Ice();
					break;
				case 3:
					ene.GetComponent<EnemyController>().Poison();
					break;
			}
		}
	}

	/// <summary>
	/// Heals from the shared potion pool. If the pool covers the missing health it fills the bar
	/// and keeps the rest; otherwise it empties the pool. Example with max 2000 and health 1500: a
	/// pool of 300 heals 300 and leaves 0, and a pool of 800 heals 500 and leaves 300. Boy heals
	/// also count toward his slot-0 skill.
	/// </summary>
	public void BuffHealth()
	{
		if (currentHealthMaxPlayer - health > GameManager.totalbottleHealth)
		{
			float tmpHealth = GameManager.totalbottleHealth;
			health += tmpHealth;
			GameManager.totalbottleHealth = 0;
			if (isBoy)
			{
				healthBoy += tmpHealth;
				SetLevelSkill1Boy((int)tmpHealth);
			}
			else
			{
				healthGirl += tmpHealth;
			}
			clipHealth.ClipRect = new Rect(clipHealth.ClipRect.x + tmpHealth / currentHealthMaxPlayer, 0f, 1f, 1f);
			GameObject Eff = (GameObject)Instantiate(Resources.Load("EffBuffHP"), transform.position, Quaternion.identity);
			Eff.transform.parent = transform;
		}
		else
		{
			float check = currentHealthMaxPlayer - health;
			// Missing health is truncated to int when taken from the pool.
			GameManager.totalbottleHealth -= (int)check;
			health += check;
			if (isBoy)
			{
				healthBoy += check;
				SetLevelSkill1Boy((int)check);
			}
			else
			{
				healthGirl += check;
			}
			clipHealth.ClipRect = new Rect(0f, 0f, 1f, 1f);
			GameObject Eff = (GameObject)Instantiate(Resources.Load("EffBuffHP"), transform.position, Quaternion.identity);
			Eff.transform.parent = transform;
		}
	}
	/// <summary>
	/// One use is counted for each boy heal of at least 1000 while slot 0 is unlocked; levelling
	/// needs 20 × level uses (60 at level 3) and stops at level 20.
	/// </summary>
	void SetLevelSkill1Boy(int hp)
	{
		if (GameManager.levelSkillBoy[0] > 0 && hp >= 1000)
		{
			GameManager.expLevelSkillBoy[0]++;
			if (GameManager.expLevelSkillBoy[0] >= (20 * GameManager.levelSkillBoy[0]) && GameManager.levelSkillBoy[0] < 20)
			{
				GameManager.levelSkillBoy[0]++;
				GameManager.expLevelSkillBoy[0] = 0;
			}
		}
	}
	/// <summary>
	/// Same pool logic as BuffHealth, for mana and without skill experience.
	/// </summary>
	public void BuffMana()
	{
		if (currentManaMaxPlayer - mana > GameManager.totalbottleMana)
		{
			float tmpMana = GameManager.totalbottleMana;
			GameManager.totalbottleMana = 0;
			mana += tmpMana;
			if (isBoy)
			{
				manaBoy += tmpMana;
			}
			else
			{
				manaGirl += tmpMana;
			}
			clipMana.ClipRect = new Rect(clipMana.ClipRect.x + tmpMana / currentManaMaxPlayer, 0f, 1f, 1f);
		}
		else
		{
			float check = currentManaMaxPlayer - mana;
			GameManager.totalbottleMana -= (int)check;
			mana += check;
			if (isBoy)
			{
				manaBoy += check;
			}
			else
			{
				manaGirl += check;
			}
			clipMana.ClipRect = new Rect(0f, 0f, 1f, 1f);
		}
	}

	/// <summary>
	/// Poison: adds an effect and a green tint, a knock-up unless in an air attack, and, if not
	/// already poisoned, six damage ticks. End clears the visuals and hurt state after 6 seconds.
	/// </summary>
	public void Poison()
	{
		if (eff == null)
		{
			eff = Instantiate(Resources.Load("Effect/EffPoison")) as GameObject;
			eff.transform.parent = transform;
			eff.transform.localPosition = new Vector3(0, 1.5f, 0);
		}
		if (!isSkill22 && !isSkill33)
		{
			rigi.AddForce(Vector2.up * 300);
		}
		skeletonAnimationHead.skeleton.r = 0;
		skeletonAnimationHead.skeleton.g = 0.8f;
		skeletonAnimationHead.skeleton.b = 0;
		if (isPoison == false)
		{
			Poisonrun();
			isPoison = true;
		}
		if (!isSkill22 && !isSkill33)
		{
			SetAnim("byAttack", false);
		}
		EndHurt(6f);
	}
	/// <summary>
	/// The first tick is immediate and the rest follow every 0.5 seconds, six in all. Each deals 2%
	/// of maximum health (max 2000 gives 40) as type 24, which skips defense and knockdown.
	/// </summary>
	void Poisonrun()
	{
		countPoison += 1;
		int dmgDot = (int)(currentHealthMaxPlayer * 2.0f / 100);
		get_HitEnemy(dmgDot, 24);
		if (countPoison < 6)
		{
			Invoke("Poisonrun", 0.5f);
		}
		else
		{
			countPoison = 0;
			isPoison = false;
			CancelInvoke("Poisonrun");
		}
	}
	/// <summary>
	/// Shock: a 3-second stun. isHurt blocks movement and jumps and isNotRotate blocks turning;
	/// both are ignored during air attacks.
	/// </summary>
	public void Sock()
	{
		if (!isSkill22 && !isSkill33)
		{
			isHurt = true;
			isNotRotate = true;
			if (eff == null)
			{
				eff = Instantiate(Resources.Load("Effect/EffSock")) as GameObject;
				eff.transform.parent = transform;
				eff.transform.localPosition = new Vector3(0, 1.5f, 0);
			}
			rigi.AddForce(Vector2.up * 300);
			SetAnim("byAttack", false);
			EndHurt(3f);
		}
	}
	/// <summary>
	/// Ice: the same as shock but lasts 5 seconds.
	/// </summary>
	public void Ice()
	{
		if (!isSkill22 && !isSkill33)
		{
			isHurt = true;
			isNotRotate = true;
			if (eff == null)
			{
				eff = Instantiate(Resources.Load("Effect/EffIce")) as GameObject;
				eff.transform.parent = transform;
				eff.transform.localPosition = new Vector3(0, 0.6f, 0);
			}
			rigi.AddForce(Vector2.up * 300);
			SetAnim("byAttack", false);
			EndHurt(5f);
		}
	}

	/// <summary>
	/// Rolls 76 to 99, a 24% chance, bind the player for 3 seconds with its own effect object,
	/// separate from the shared one, ended by EndTroi.
	/// </summary>
	public void CheckTroi()
	{
		if (!isSkill22 && !isSkill33)
		{
			int roll = UnityEngine.Random.Range(0, 100);
			if (roll > 75 && !isTroi && !isNga)
			{
				isTroi = true;
				isHurt = true;
				_effTroi = Instantiate(Resources.Load("Effect/EffTroi")) as GameObject;
				_effTroi.transform.parent = transform;
				_effTroi.transform.localPosition = Vector3.zero;
				SetAnim("byAttack", false);
				StartCoroutine(EndTroi());
			}
		}
	}
	IEnumerator EndTroi()
	{
		yield return new WaitForSeconds(3f);
		if (_effTroi != null)
		{
			Destroy(_effTroi);
		}
		isTroi = false;
		isHurt = false;
	}
	
	/// <summary>
	/// Skull stun for 2.5 seconds; unlike the others it sets isHurt even during air attacks.
	/// </summary>
	public void Skull()
	{
		isHurt = true;
		if (eff == null)
		{
			eff = Instantiate(Resources.Load("Effect/Effskullcap")) as GameObject;
			eff.transform.parent = transform;
			eff.transform.localPosition = new Vector3(0, 1.7f, 0);
		}
		if (!isSkill22 && !isSkill33)
		{
			rigi.AddForce(Vector2.up * 300);
			SetAnim("byAttack", false);
		}
		EndHurt(2.5f);
	}
	/// <summary>
	/// Cancels any pending End first, so the most recent status effect's duration replaces the
	/// earlier one.
	/// </summary>
	void EndHurt(float time)
	{
		CancelInvoke("End");
		Invoke("End", time);
	}
	/// <summary>
	/// Ends any status effect: clears the locks, destroys the shared effect, restores the normal
	/// tint and returns to idle.
	/// </summary>
	void End()
	{
		isHurt = false;
		isNotRotate = false;
		if (eff != null)
		{
			Destroy(eff);
		}
		skeletonAnimationHead.skeleton.r = 1;
		skeletonAnimationHead.skeleton.g = 1;
		skeletonAnimationHead.skeleton.b = 1;
		SetAnim("waiting", true);
	}

	/// <summary>
	/// Crit is rolled out of 1000 with the active character's value, so 150 means 15%.
	/// </summary>
	void randomCrit()
	{
		int roll = UnityEngine.Random.Range(0, 1000);
		if (isBoy)
		{
			if(roll < critBoy)
			{
				havecrit = true;
			}
			else
			{
				havecrit = false;
			}
		}
		else
		{
			if (roll < critGirl)
			{
				havecrit = true;
			}
			else
			{
				havecrit = false;
			}
		}
	}
	/// <summary>
	/// Spawns two bullets of types 2 and 3 where an enemy died, travelling the way the girl faces.
	/// Magic is raised by 350 + 35 × level once skill slot 2 is unlocked.
	/// </summary>
	public void AfterEnemyDieWithGirl(Vector3 posEnemyDie)
	{
		for (int i = 0; i < 2; i++)
		{
			GameObject bullet = Instantiate(bulletGirl);
			bullet.GetComponent<tk2dSprite>().SetSprite("actor_imgBullet0");
			bullet.transform.position = posEnemyDie;
			bullet.GetComponent<BulletController>().type = i + 2;
			if (GameManager.levelSkillGirl[2] > 0)
			{
				bullet.GetComponent<BulletController>().atkMagic = atkMagic+350+GameManager.levelSkillGirl[2]*35;
			}
			else
			{
				bullet.GetComponent<BulletController>().atkMagic = atkMagic;
			}
			bullet.GetComponent<BulletController>().atkPhy = atkPhy;
			if (isright)
			{
				bullet.GetComponent<BulletController>().isright = 0;
			}
			else
			{
				bullet.GetComponent<BulletController>().isright = 1;
			}
		}
		SetUplevelSkill();
	}
	/// <summary>
	/// Heals a percentage of the damage dealt: 500 damage with a bonus of 10 gives 50. Health is
	/// capped at maximum and only applies when below it, then copied into the active character's
	/// stored health.
	/// </summary>
	public void LifeSteal(float dame)
	{
		int percentHeal;
		if (isBoy)
		{
			percentHeal = (int)(dame * GameManager.BonusLifestealBoy / 100);
		}
		else
		{
			percentHeal = (int)(dame * GameManager.BonusLifestealGirl / 100);
		}

		if (health < currentHealthMaxPlayer)
		{
			health = health + percentHeal;
			if (health > currentHealthMaxPlayer)
			{
				health = currentHealthMaxPlayer;
				clipHealth.ClipRect = new Rect(0f, 0f, 1f, 1f);
			}
			else
			{
				clipHealth.ClipRect = new Rect(clipHealth.ClipRect.x + percentHeal / currentHealthMaxPlayer, 0f, 1f, 1f);
			}
			if (isBoy)
			{
				healthBoy = health;
			}
			else
			{
				healthGirl = health;
			}
		}
	}
	/// <summary>
	/// Experience and level are shared: both characters level together. maxExp is indexed by level
	/// - 1, at most one level is gained per call, and the excess carries over. Example: Exp 900
	/// with maxExp 1000 and EXP 530 gives 1430, so the level rises and Exp becomes 430.
	/// </summary>
	public void SetLevelBoyGirl()
	{
		if (GameManager.lvBoy < 100)
		{
			GameManager.Exp += EXP;
			if (GameManager.Exp >= GameManager.maxExp[GameManager.lvBoy - 1])
			{
				GameManager.Exp -= GameManager.maxExp[GameManager.lvBoy - 1];
				GameManager.lvBoy += 1;
				GameManager.lvGirl += 1;
				levelUP();
				clipExp.ClipRect = new Rect(-1f + (float)GameManager.Exp / GameManager.maxExp[GameManager.lvBoy - 1], 0f, 1f, 1f);
				SetTextLevelBoyGirl();
			}
			else
			clipExp.ClipRect = new Rect(clipExp.ClipRect.x + (float)EXP / GameManager.maxExp[GameManager.lvBoy - 1], 0f, 1f, 1f);
		}
		else
		{
			clipExp.ClipRect = new Rect(0f, 0f, 1f, 1f);
		}
	}
	/// <summary>
	/// Sets the experience bar from the saved progress; at level 100 it is shown full.
	/// </summary>
	private void SetClip()
	{
		if (GameManager.lvBoy < 100)
			clipExp.ClipRect = new Rect(-1f + (float)GameManager.Exp / GameManager.maxExp[GameManager.lvBoy - 1], 0f, 1f, 1f);
		else
			clipExp.ClipRect = new Rect(0f, 0f, 1f, 1f);
	}
	/// <summary>
	/// Counts down both characters' cooldowns, while the active character's drive the overlays. The
	/// y offset is -1 + remaining / max, so 5 of 10 seconds gives -0.5. The button collider stays
	/// off until the timer runs out, which is what keeps a skill on cooldown.
	/// </summary>
	private void SetClipCoolDown()
	{
		for (int i = 0; i < clipCoolDown.Length; i++)
		{
			numbercoolDownB[i] -= Time.deltaTime;
			numbercoolDownG[i] -= Time.deltaTime;
			if (isBoy)
			{
				if (numbercoolDownB[i] > 0)
				{
					clipCoolDown[i].gameObject.SetActive(true);
					spriteIConSkill[i].gameObject.GetComponent<BoxCollider>().enabled = false;
					clipCoolDown[i].ClipRect = new Rect(0f, -1f + numbercoolDownB[i] / maxcoolDownB[i], 1f, 1f);
				}
				else
				{
					numbercoolDownB[i] = 0;
					spriteIConSkill[i].gameObject.GetComponent<BoxCollider>().enabled = true;
					clipCoolDown[i].gameObject.SetActive(false);
				}
			}
			else
			{
				if (numbercoolDownG[i] > 0)
				{
					clipCoolDown[i].gameObject.SetActive(true);
					spriteIConSkill[i].gameObject.GetComponent<BoxCollider>().enabled = false;
					clipCoolDown[i].ClipRect = new Rect(0f, -1f + numbercoolDownG[i] / maxcoolDownG[i], 1f, 1f);
				}
				else
				{
					numbercoolDownG[i] = 0;
					spriteIConSkill[i].gameObject.GetComponent<BoxCollider>().enabled = true;
					clipCoolDown[i].gameObject.SetActive(false);
				}
			}
		}
	}

	/// <summary>
	/// Shows the combo counter and raises it by one.
	/// </summary>
	public void InstanceCombo()
	{
		combo.gameObject.SetActive(true);
		combo.ComBoIncrease();
	}
	/// <summary>
	/// Raises both characters' maximum health by 120 and maximum mana by 15 (boy) or 36 (girl).
	/// Only the active character is refilled, and his health becomes the old current maximum plus
	/// 120. The inactive character's current values are left as they were.
	/// </summary>
	void levelUP()
	{
		AudioController.Instance.SoundLevelUp();
		GameObject EffLvUp = (GameObject)Instantiate(Resources.Load("EffOfLevelUp"), transform.position + new Vector3(0, 0.3f, 0), Quaternion.identity);
		EffLvUp.transform.parent = transform;
		health = currentHealthMaxPlayer + 120;
		healthMaxBoy += 120;
		healthMaxGirl += 120;
		manaMaxGirl += 36;
		manaMaxBoy += 15;
		if (isBoy)
		{
			mana = manaMaxBoy;
			healthBoy = health;
			manaBoy = mana;
		}
		else
		{

			mana = manaMaxGirl;
			healthGirl = health;
			manaGirl = mana;
		}
		currentManaMaxPlayer = mana;
		currentHealthMaxPlayer = health;
		clipHealth.ClipRect = new Rect(0f, 0f, 1f, 1f);
		clipMana.ClipRect = new Rect(0f, 0f, 1f, 1f);
		SetSpriteSkillWithMana();
	}

	/// <summary>
	/// Caches each character's equipped pet and maps pet type 2, 4 or 5 to effect code 1, 2 or 3;
	/// other types leave the code at 0.
	/// </summary>
	void CheckPetSockIcePoison()
	{
		if (GameManager.indexItemBoy[6] != -1)
		{
			pet = DataController.GetPetsByID(GameManager.indexItemBoy[6]);
			typePB = pet.typePet;
			isAutoB = pet.isAuto;
			levelIDB = pet.levelID;
			if (typePB == 2)
			{
				EffPetB = 1;
			}
			else
			if (typePB == 4)
			{
				EffPetB = 2;
			}
			else
			if (typePB == 5)
			{
				EffPetB = 3;
			}
		}
		if (GameManager.indexItemGirl[6] != -1)
		{
			pet = DataController.GetPetsByID(GameManager.indexItemGirl[6]);
			typePG = pet.typePet;
			isAutoG = pet.isAuto;
			levelIDG = pet.levelID;
			if (typePG == 2)
			{
				EffPetG = 1; //sock
			}
			else
			if (typePG == 4)
			{
				EffPetG = 2;//ice
			}
			else
			if (typePG == 5)
			{
				EffPetG = 3;//poison
			}
		}
	}
}
