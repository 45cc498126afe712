/*
 * Runs the enemy side of a turn-based battle. It listens for battle-phase events, picks a skill
 * each enemy turn from the current stage's monster data, and applies damage, reflection, buffs and
 * effects when the attack animation reaches its damage frame. Init must run first, because it
 * fills the skill buckets and the stats that every handler reads. Most handlers end by scheduling
 * TurnState after BattleRhythm seconds, which moves the fight manager to its next state. Once a
 * game-over event sets gameOver, TurnState stops that scheduling.
 */
using UnityEngine;
using ZendaRa;
using System.Collections;
using System.Collections.Generic;
using ZendaRa.StrategyGameKit;

public class EnemyDog : Dog
{
	/// <summary>
	/// Skill id picked for the current turn. OnEnemy_Attack sets it back to "-1" after using it.
	/// </summary>
	private string skill;
	/// <summary>
	/// Copy of the chosen skill that survives the reset of skill, so the damage-frame handler still
	/// knows what was cast.
	/// </summary>
	private string skill_thisRound;
	/// <summary>
	/// Buff id taken from the chosen skill's data; "-1" means no buff is applied.
	/// </summary>
	private string buffId = "-1";
	/// <summary>
	/// 0 puts the buff on this enemy and 1 on the player dog; any other value adds none.
	/// </summary>
	private int buffTarget;

	/// <summary>
	/// Holds every Attack, Assist or Recover skill of the monster, and is the fallback pool when a
	/// preferred bucket is empty.
	/// </summary>
	private List<string> alternativeSkill;
	private List<string> attackSkillList;
	private List<string> assistSkillList;
	private List<string> recoverSkillList;

	/// <summary>
	/// Combined buckets let one preference code name two kinds of skill; each skill is added to
	/// both unions its type belongs to.
	/// </summary>
	private List<string> attackAndAssistSkillList;
	private List<string> attackAndRecoverSkillList;
	private List<string> assistAndRecoverSkillList;

	/// <summary>
	/// The listeners added here mirror the removals in OnDisable, so a new phase handler needs an
	/// entry in both methods.
	/// </summary>
	public override void OnEnable()
	{
		base.OnEnable ();
		XJEventManager.Instance.AddListener ("Enemy_DealForeBuff", OnEnemy_DealForeBuff);
		XJEventManager.Instance.AddListener ("Enemy_ChooseAttack", OnEnemy_ChooseAttack);
		XJEventManager.Instance.AddListener ("Enemy_Attack", OnEnemy_Attack);
		XJEventManager.Instance.AddListener ("Enemy_DealPostBuff", OnEnemy_DealPostBuff);
		XJEventManager.Instance.AddListener ("Wait", OnWait);
		XJEventManager.Instance.AddListener ("GAME_WIN", OnGameOver);
		XJEventManager.Instance.AddListener ("GAME_FAIL", OnGameOver);
		AttackDamageFrameEvent += OnAttackDamageFrameEvent;
	}

	public override void OnDisable()
	{
		base.OnDisable ();
		XJEventManager.Instance.RemoveListener ("Enemy_DealForeBuff", OnEnemy_DealForeBuff);
		XJEventManager.Instance.RemoveListener ("Enemy_ChooseAttack", OnEnemy_ChooseAttack);
		XJEventManager.Instance.RemoveListener ("Enemy_Attack", OnEnemy_Attack);
		XJEventManager.Instance.RemoveListener ("Enemy_DealPostBuff", OnEnemy_DealPostBuff);
		XJEventManager.Instance.RemoveListener ("Wait", OnWait);
		XJEventManager.Instance.RemoveListener ("GAME_WIN", OnGameOver);
		XJEventManager.Instance.RemoveListener ("GAME_FAIL", OnGameOver);
		AttackDamageFrameEvent -= OnAttackDamageFrameEvent;
	}

	public override void Init (TeamType teamType, CharacterData characterData)
	{
		base.Init (teamType, characterData);
		MaxBlood = 0;
		AttackValue = 0;
		DefenceValue = 0;
		DodgeValue = 0.0f;
		// Registers this object as the shared enemy reference that the damage-frame code reads
		// back through DataInterface.
		DataInterface.Instance.EnemyDog = this;

		// Skills and stats come from the monster named by the current stage, while skin parts are
		// read from characterData.monsterData.
		MonsterData monsterData = GameData.Instance.monsterDataDictionary [GameData.Instance.stageDataDictionary [DataInterface.Instance.CurrentStageId].MonsterID];//当前stageid对应的怪

		alternativeSkill = new List<string>();
		attackSkillList = new List<string>();
		assistSkillList = new List<string>();
		recoverSkillList = new List<string>();

		attackAndAssistSkillList = new List<string>();
		attackAndRecoverSkillList = new List<string>();
		assistAndRecoverSkillList = new List<string>();

		// SkillList always starts with "1000", the id OnEnemy_ChooseAttack falls back to. The
		// monster's own skills follow, with "-1" entries skipped.
		SkillList.Clear();
		SkillList.Add("1000");
		string[] parts = characterData.monsterData.part;
		for (int j = 0; j < monsterData.skills.Length; j++)
		{
			if (! monsterData.skills [j].Equals ("-1")) {
				string skillID = monsterData.skills[j];
				if (!skillID.Equals("-1")) {
					SkillList.Add(skillID);
					// An Attack skill lands in attackSkillList, attackAndAssistSkillList,
					// attackAndRecoverSkillList and alternativeSkill. A type outside these three
					// cases reaches SkillList only, so GetSkillIdBySkillType never returns it.
					switch (GameData.Instance.attackDataDictionary[skillID].type)
					{
					case SkillType.Attack:
						attackSkillList.Add(skillID);
						attackAndAssistSkillList.Add(skillID);
						attackAndRecoverSkillList.Add(skillID);
						alternativeSkill.Add(skillID);
						break;
					case SkillType.Assist:
						assistSkillList.Add(skillID);
						attackAndAssistSkillList.Add(skillID);
						assistAndRecoverSkillList.Add(skillID);
						alternativeSkill.Add(skillID);
						break;
					case SkillType.Recover:
						recoverSkillList.Add(skillID);
						attackAndRecoverSkillList.Add(skillID);
						assistAndRecoverSkillList.Add(skillID);
						alternativeSkill.Add(skillID);
						break;
					}
				}
			}
		}

		MaxBlood = (int)monsterData.HP;
		DefenceValue = (int)monsterData.DEF;
		DodgeValue = (int)monsterData.DOG;
		AttackValue = (int)monsterData.ATK;

		blood = MaxBlood;
		// Defence is capped at the global entry "5", the same ceiling the damage formula applies
		// to the player's defence.
		DefenceValue =(int) Mathf.Clamp (DefenceValue, float.MinValue, GameData.Instance.globalDataDictionary["5"].value);
		CharacterUIController.Reset ();
		buffId = "-1";
		DogSkin.ClearSkin ();
		DogSkin.SetSkin (parts,true);
		SwitchDirection (-1);
	}

	private void OnEnemy_DealForeBuff(object sender, System.EventArgs e)
	{
		// The fore-buff phase needs no enemy action here; it only waits BattleRhythm seconds and
		// then advances.
		Invoke ("TurnState", DataInterface.Instance.BattleRhythm);
	}

	private void OnEnemy_ChooseAttack(object sender, System.EventArgs e)
	{
		// The chance of using a real skill grows as health drops, because Random.value must exceed
		// the health ratio. At full health no real skill is chosen. At blood 30 of 100 the chance
		// is about 0.7, and since 0.3 lies between 0.2 and 0.6, preferRate2 and skillPrefer2
		// decide the bucket.
		if (Random.value > (float)blood / MaxBlood) {
			if (alternativeSkill.Count > 0) {
				if ((float)blood / MaxBlood > 0.6f) {
					if (Random.value < CharacterData.monsterData.preferRate1) {
						skill =  GetSkillIdBySkillType ((int)CharacterData.monsterData.skillPrefer1);
					} else {
						// Failing the preference roll picks from every usable skill (code 7).
						skill = GetSkillIdBySkillType (7);
					}
				} else if ((float)blood / MaxBlood > 0.2f) {
					if (Random.value < CharacterData.monsterData.preferRate2) {
						skill =  GetSkillIdBySkillType ((int)CharacterData.monsterData.skillPrefer2);
					} else {
						skill = GetSkillIdBySkillType (7);
					}
				} else {
					if (Random.value < CharacterData.monsterData.preferRate3) {
						skill =  GetSkillIdBySkillType ((int)CharacterData.monsterData.skillPrefer3);
					} else {
						skill = GetSkillIdBySkillType (7);
					}
				}
			} else {
				skill = "1000";
			}
		} else {
			skill = "1000";
		}

		// The buff data is read from the chosen skill now, so the damage frame applies the buff
		// that belongs to this turn's skill.
		buffId = GameData.Instance.attackDataDictionary [skill].Buff;
		buffTarget = GameData.Instance.attackDataDictionary [skill].BuffTarget;

		Invoke ("TurnState", DataInterface.Instance.BattleRhythm);
		// skill_thisRound is kept because OnEnemy_Attack resets skill to "-1" before the damage
		// frame fires.
		skill_thisRound = skill;
	}

	/// <summary>
	/// Maps a preference code to a bucket: 1 attack, 2 assist, 3 attack or assist, 4 recover, 5
	/// attack or recover, 6 assist or recover, 7 any. An empty bucket falls back to
	/// alternativeSkill, and unknown codes return "1000". The only caller reaches it with
	/// alternativeSkill non-empty.
	/// </summary>
	private string GetSkillIdBySkillType(int skillType){
		if (skillType == 1) {
			if (attackSkillList.Count != 0) {
				return attackSkillList [Random.Range (0, attackSkillList.Count)];
			} else {
				return alternativeSkill [Random.Range (0, alternativeSkill.Count)];
			}
		} else if (skillType == 2) {
			if (assistSkillList.Count != 0) {
				return assistSkillList [Random.Range (0, assistSkillList.Count)];
			} else {
				return alternativeSkill [Random.Range (0, alternativeSkill.Count)];
			}
		} else if (skillType == 3) {
			if (attackAndAssistSkillList.Count != 0) {
				return attackAndAssistSkillList [Random.Range (0, attackAndAssistSkillList.Count)];
			} else {
				return alternativeSkill [Random.Range (0, alternativeSkill.Count)];
			}
		} else if (skillType == 4) {
			if (recoverSkillList.Count != 0) {
				return recoverSkillList [Random.Range (0, recoverSkillList.Count)];
			} else {
				return alternativeSkill [Random.Range (0, alternativeSkill.Count)];
			}
		} else if (skillType == 5) {
			if (attackAndRecoverSkillList.Count != 0) {
				return attackAndRecoverSkillList [Random.Range (0, attackAndRecoverSkillList.Count)];
			} else {
				return alternativeSkill [Random.Range (0, alternativeSkill.Count)];
			}
		} else if (skillType == 6) {
			if (assistAndRecoverSkillList.Count != 0) {
				return assistAndRecoverSkillList [Random.Range (0, assistAndRecoverSkillList.Count)];
			} else {
				return alternativeSkill [Random.Range (0, alternativeSkill.Count)];
			}
		} else if (skillType == 7) {
			if (alternativeSkill.Count != 0) {
				return alternativeSkill [Random.Range (0, alternativeSkill.Count)];
			} else {
				return alternativeSkill [Random.Range (0, alternativeSkill.Count)];
			}
		} else {
			return "1000";
		}
	}

	/// <summary>
	/// Plays a random clip from the skill's Action list and shows a coloured, localized label for
	/// its type. The damage comes later in OnAttackDamageFrameEvent, and this handler schedules no
	/// TurnState.
	/// </summary>
	private void OnEnemy_Attack(object sender, System.EventArgs e)
	{
		string[] actions = GameData.Instance.attackDataDictionary[skill].Action;
		AnimationBridge.animator.Play(actions[Random.Range(0, actions.Length)]);
		switch (GameData.Instance.attackDataDictionary [skill].type) {
		case SkillType.Assist:
			FightViewTest.Instance.ShowFightText (LTLocalization.GetText("255"),90,new Color (1f, 0.8f, 0.5f),new Vector3 (Camera.main.pixelWidth * 0.25f,-Camera.main.pixelHeight/4,0),2,"112");
			break;
		case SkillType.Attack:
			FightViewTest.Instance.ShowFightText (LTLocalization.GetText("254"),90,new Color (0.6f, 0.8f, 1f),new Vector3 (Camera.main.pixelWidth * 0.25f,-Camera.main.pixelHeight/4,0),2,"112");
			break;
		case SkillType.Recover:
			FightViewTest.Instance.ShowFightText (LTLocalization.GetText("256"),90,new Color (0.3f, 1f, 0.5f),new Vector3 (Camera.main.pixelWidth * 0.25f,-Camera.main.pixelHeight/4,0),2,"112");
			break;
		}

		// The self effect and the sound each run in a coroutine, so their configured delays do not
		// hold up this handler.
		if (!GameData.Instance.attackDataDictionary [skill].selfEffectName.Equals("-1")) {
			StartCoroutine(PlayEffect (GameData.Instance.attackDataDictionary [skill]));
		}
		if (!GameData.Instance.attackDataDictionary [skill].Tone.Equals ("-1")) {
			StartCoroutine (PlayTone (GameData.Instance.attackDataDictionary [skill]));
		}
		// Clearing skill marks it as used; later handlers must read skill_thisRound instead.
		skill =  "-1";
	}

	IEnumerator PlayEffect(AttackData attackData){
		// Waits selfEffectDelay seconds, then spawns the effect at the enemy's position plus
		// selfEffectOffset.
		yield return Yielders.GetWaitForSeconds(attackData.selfEffectDelay);
		if (!attackData.selfEffectName.Equals("-1")) {
			ParticleManager.Instance.PlayEffect (attackData.selfEffectName, attackData.selfEffectOffset.ToVector3 () + transform.position);
		}
	}

	IEnumerator PlayTone(AttackData attackData){
		// Delays the sound by ToneDelay seconds before playing it.
		yield return Yielders.GetWaitForSeconds(attackData.ToneDelay);
		if (!attackData.Tone.Equals ("-1")) {
			AudioManager.Instance.PlayTone (attackData.Tone);
		}
	}

	private void OnEnemy_DealPostBuff(object sender, System.EventArgs e)
	{

		Invoke ("TurnState", DataInterface.Instance.BattleRhythm);
	}

	private void OnWait(object sender, System.EventArgs e)
	{
		// Wait only advances the battle on the enemy's turn.
		if(DataInterface.Instance.CurrentTurn == TeamType.Enemy)
			Invoke ("TurnState", DataInterface.Instance.BattleRhythm*1F);
	}

	/// <summary>
	/// Renderers and instance of the most recent hit effect, kept in fields between calls.
	/// </summary>
	Renderer[] render;
	GameObject effect;
	private void OnAttackDamageFrameEvent(object sender)
	{
		// The player's defence and dodge are capped at the global entries "5" and "6", and those
		// same caps are the denominators below.
		float defence = Mathf.Clamp (DataInterface.Instance.PlayerDog.DefenceValue, float.MinValue, GameData.Instance.globalDataDictionary["5"].value);
		float dodge = Mathf.Clamp (DataInterface.Instance.PlayerDog.DodgeValue, float.MinValue, GameData.Instance.globalDataDictionary["6"].value);

		// Runs only on the enemy's turn. A skill with target 0 hits the player; target 1 acts on
		// the enemy itself.
		if (DataInterface.Instance.CurrentTurn == TeamType.Enemy) {
			if (GameData.Instance.attackDataDictionary[skill_thisRound].target == 0) {
				// Hit roll: Random.value scaled to the dodge cap must beat the player's dodge.
				// With cap 100 and dodge 25 the hit chance is about 75%; otherwise MISS is shown.
				if (Random.value * GameData.Instance.globalDataDictionary["6"].value > dodge) {

					DataInterface.Instance.PlayerDog.AnimationBridge.animator.Play ("wounded");
					DataInterface.Instance.PlayerDog.OnHit (new HitEventArgs ());
					// Damage is attack, reduced by the defence ratio, times the skill multiplier.
					// Attack 50, defence 20, cap 100 and SkillDemage 1.5 give 50 * 0.8 * 1.5 = 60,
					// truncated to an int.
					int damage = (int)(AttackValue *((1F-defence/GameData.Instance.globalDataDictionary["5"].value))*GameData.Instance.attackDataDictionary[skill_thisRound].SkillDemage);
					OnAttackDamageEvent (damage);
					DataInterface.Instance.PlayerDog.SetBlood (DataInterface.Instance.PlayerDog.Blood - damage, true);
					float reflectRate = 0;
					// Reflection adds the value of buff "1008" once for each child with that name
					// in the player's buff list. Two such children at 0.2 reflect 0.4 of the
					// damage, so 60 damage sends 24 back to the enemy.
					for(int i=0;i<FightViewTest.Instance._1PBuffList.childCount;i++)
					{
						if(FightViewTest.Instance._1PBuffList.GetChild(i).name=="1008")
						{
							reflectRate += GameData.Instance.buffDataDictionary["1008"].value;
						}
					}
					if (reflectRate != 0)
					{
						DataInterface.Instance.EnemyDog.AnimationBridge.animator.Play("wounded");
					}
					int reflectDamage = (int)(damage * reflectRate);
					DataInterface.Instance.EnemyDog.SetBlood (DataInterface.Instance.EnemyDog.Blood - reflectDamage, true);

					// The enemy's death is checked first and the player's second, so one hit with
					// reflection can kill both.
					if (DataInterface.Instance.EnemyDog.Blood <= 0) {
						DataInterface.Instance.EnemyDog.AnimationBridge.animator.Play ("die0");
						DataInterface.Instance.EnemyDog.Kill(null);
					}
					if (DataInterface.Instance.PlayerDog.Blood <= 0) {
						DataInterface.Instance.PlayerDog.AnimationBridge.animator.Play ("die0");
						DataInterface.Instance.PlayerDog.Kill(null);
					} else {
						// The buff is applied only when the player survives the hit.
						if (!buffId.Equals ("-1")) {
							BuffInfo buffInfo = new BuffInfo (GameData.Instance.buffDataDictionary [buffId]);
							if (buffTarget == 0) {
								ZendaRa.StrategyGameKit.Buff buff = BuffSystem.Instance.AddBuff (buffInfo, this, this);
								Messenger.Broadcast<BaseCharacter, ZendaRa.StrategyGameKit.Buff> ("UI_AddBuff", this, buff);
							}
							if (buffTarget == 1) {
								ZendaRa.StrategyGameKit.Buff buff = BuffSystem.Instance.AddBuff (buffInfo, this, DataInterface.Instance.PlayerDog);
								Messenger.Broadcast<BaseCharacter, ZendaRa.StrategyGameKit.Buff> ("UI_AddBuff", DataInterface.Instance.PlayerDog, buff);
							}
						}
					}
					if (! GameData.Instance.attackDataDictionary[skill_thisRound].EffectName.Equals("-1")){
						effect = ParticleManager.Instance.PlayEffectWithRotation (GameData.Instance.attackDataDictionary[skill_thisRound].EffectName, 
							DataInterface.Instance.PlayerDog.PointController.GetPoint ("AimPoint", true).position, Quaternion.identity, null, 
							FacingDirection,false,GameData.Instance.attackDataDictionary[skill_thisRound].EffectTime);
						// Every renderer of the spawned effect is moved to the "Character_Up"
						// sorting layer, then the effect is shifted by the skill's EffectOffset in
						// x and y.
						render = effect.GetComponentsInChildren<Renderer>();
						for (int i=0;i< render.Length;i++){
							render[i].sortingLayerName = "Character_Up";
						}
						effect.transform.position =new Vector3 (effect.transform.position.x + GameData.Instance.attackDataDictionary[skill_thisRound].EffectOffset.x, 
							effect.transform.position.y + GameData.Instance.attackDataDictionary[skill_thisRound].EffectOffset.y,
							effect.transform.position.z);
					}
				}else{
					HUDTextPlus.CreateText(DataInterface.Instance.PlayerDog.PointController.GetPoint("BloodTextPoint", true)).Play("MISS",0,0,PreferenceSetting.Instance.HUDTextConfig.initTextSize);

				}
			}

			if (GameData.Instance.attackDataDictionary [skill_thisRound].target == 1) {
				// Self-targeted skills skip the dodge roll and defence. SetBlood receives the
				// enemy's blood minus AttackValue times SkillDemage, and the buff step has no
				// survival check.
				int damage = (int)(AttackValue * GameData.Instance.attackDataDictionary [skill_thisRound].SkillDemage);
				SetBlood (Blood - damage, true);

				if (!buffId.Equals ("-1")) {
					BuffInfo buffInfo = new BuffInfo (GameData.Instance.buffDataDictionary [buffId]);
					if (buffTarget == 0) {
						ZendaRa.StrategyGameKit.Buff buff = BuffSystem.Instance.AddBuff (buffInfo, this, this);
						Messenger.Broadcast<BaseCharacter, ZendaRa.StrategyGameKit.Buff> ("UI_AddBuff", this, buff);
					}
					if (buffTarget == 1) {
						ZendaRa.StrategyGameKit.Buff buff = BuffSystem.Instance.AddBuff (buffInfo, this, DataInterface.Instance.PlayerDog);
						Messenger.Broadcast<BaseCharacter, ZendaRa.StrategyGameKit.Buff> ("UI_AddBuff", DataInterface.Instance.PlayerDog,buff);
					}
				}
				if (! GameData.Instance.attackDataDictionary[skill_thisRound].EffectName.Equals("-1")){
					// Same effect handling as above, but placed at the enemy's own AimPoint.
					effect = ParticleManager.Instance.PlayEffectWithRotation (GameData.Instance.attackDataDictionary[skill_thisRound].EffectName, 
						PointController.GetPoint ("AimPoint", true).position, Quaternion.identity, null, FacingDirection,
						false,GameData.Instance.attackDataDictionary[skill_thisRound].EffectTime);
					render = effect.GetComponentsInChildren<Renderer>();
					for (int i=0;i< render.Length;i++){
						render[i].sortingLayerName = "Character_Up";
					}
					effect.transform.position =new Vector3 (effect.transform.position.x + GameData.Instance.attackDataDictionary[skill_thisRound].EffectOffset.x, effect.transform.position.y + GameData.Instance.attackDataDictionary[skill_thisRound].EffectOffset.y, effect.transform.position.z);
				}
			}

			// Scheduled after a hit, a miss or a self skill alike, as long as it is the enemy's
			// turn.
			Invoke("TurnState",DataInterface.Instance.BattleRhythm);
		}
	}

	/// <summary>
	/// 状态到下一个阶段
	/// </summary>
	private void TurnState()
	{
		// Once gameOver is set, pending TurnState calls are cancelled, so the battle state stops
		// advancing from this object.
		if(gameOver)
		{
			CancelInvoke("TurnState");
			return;
		}

		FightSceneManager.Instance.TurnToNextBattleState ();
	}

	private void OnGameOver(object sender, System.EventArgs e)
	{
		gameOver = true;
		// A surviving enemy plays its win animation every 2 seconds, starting after 1.5 seconds; a
		// defeated one has blood pinned to 0.
		if (blood > 0) {
			InvokeRepeating ("PlayWinAnim", 1.5f, 2f);
		} else {
			blood = 0;
		}
	}

	private void PlayWinAnim(){
		AnimationBridge.animator.Play ("win");
	}
}
