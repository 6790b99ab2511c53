/*
 * Runs a hero's normal attack in battle: onEnter faces the current target, counts the attack and
 * starts an attack animation, and handleAnimationEvent reacts to events fired by that animation to
 * spawn effects, deal damage and end the attack. Events starting "attack" and "attack2" take
 * separate branches, and both "over" events notify the battle controller and push ATTACK_WAIT.
 * onEnter must run first, since it caches battleHeroCtrl and increments attackTimes, which the
 * "over" branches read.
 */
using UnityEngine;
using FennoDex.Action;
using FennoDex.Util;
using com.game.module.battle;
using FennoDex.Application;
using FennoDex.Cache;
using com.model.bean.game.spec;

public class BattleHeroAttackState: HeroState {
	private BattleHeroController battleHeroCtrl;
	/// <summary>
	/// Playback speed is animRate divided by a per-table fix: 2.0 / 1.5 ≈ 1.33 for meleeAnim and
	/// 2.0 / 2.0 = 1.0 for longRangeAnim.
	/// </summary>
	private float animRate = 2.0f;
	private float meleeRateFix = 1.5f;
	private float rangedRateFix=2.0f;
	
	public BattleHeroAttackState() {
		this.name = "ATTACK";		
	}

	private static string[] meleeAnim;
	private static string[] longRangeAnim;
	
	static BattleHeroAttackState() {
		meleeAnim = new string[]{"attack", "attack-ciji", "attack-tiao"};
		longRangeAnim = new string[] {"attack2", "attack2-shuai", "attack2-tiao"};
	}
	
	
	public override void handleAnimationEvent(string eve) {
		// Events are split at the first hyphen, so "attack2-over" yields "attack2" and "over"; a
		// name without a hyphen makes IndexOf return -1 and Substring throw.
		int index = eve.IndexOf("-");

		string first = eve.Substring(0, index);

		string second = eve.Substring(index + 1);
				
		if (first.Equals("attack")) {
			if (second.Equals("effect")) {
				string id = "emit-phy";
				Transform trans = fsm.ctrl.avatorCtrl.getComponent(RoleController.AttackAnchorTable[id]).transform;

				GameObject effect = fsm.ctrl.avatorCtrl.loadCacheEffect(id);
				effect.initGameObject(trans, id);
				SkillEffectController effectCtrl = effect.GetComponent<SkillEffectController>();
				effectCtrl.play(fsm.ctrl.isRight);
				effectCtrl.cacheCtrl = fsm.ctrl.avatorCtrl;

				fsm.ctrl.playSound("phy-hit", false);
			} else if (second.Equals("continued")) {	
				bool block;
				// Damage and the block flag come from battleHurtFormula against the cached target
				// and go straight into its beHit.
				float damage = fsm.ctrl.battleHurtFormula(fsm.ctrl.curTargetCtrl, out block);
				fsm.ctrl.curTargetCtrl.beHit(fsm.ctrl, damage, block, AttackType.NORMAL_ATTACK);

				GameObject effect = fsm.ctrl.avatorCtrl.loadCacheEffect("beat-phy");
				RoleController targetCtrl = fsm.ctrl.curTargetCtrl;
				// The hit effect sits on the target's avatar but is loaded from, and tied through
				// cacheCtrl to, the attacker's avatar.
				Transform trans = targetCtrl.avatorCtrl.getComponent(RoleController.AttackAnchorTable["beat-phy"]).transform;
				effect.initGameObject(trans, "beat-phy");
				SkillEffectController effectCtrl = effect.GetComponent<SkillEffectController>();
				effectCtrl.cacheCtrl = fsm.ctrl.avatorCtrl;
				effectCtrl.play(false);

				fsm.ctrl.playSound("phy-beat", false);
				
			} else if (second.Equals("over")) {
				BattleController controller = fsm.ctrl.ctrlRoot;
				controller.heroAttack(fsm.ctrl as BattleHeroController);
				
				fsm.ctrl.pushState("ATTACK_WAIT", null, true);
				int count = fsm.ctrl.attackTimes;
				int targetCount = fsm.ctrl.spec.CycleActCount;
				// attackTimes already includes this attack, so with CycleActCount 3 the third,
				// sixth and ninth attacks set isCycleSkillReady; a count of 0 skips the check and
				// the modulo, and heroes on the wall never get the flag.
				if(targetCount!=0 && count % targetCount == 0 && !battleHeroCtrl.isOnWall){
					battleHeroCtrl.isCycleSkillReady = true;
				}
			}
		} else if (first.Equals("attack2")) {
			if (second.Equals("effect")) {
				// Job 2 emits an effect named "emit-" plus giftType; any other job reaching this
				// branch uses "emit-rec".
				if(fsm.ctrl.spec.Job==2){
					string id = "emit-"+fsm.ctrl.giftType;
					Transform trans = fsm.ctrl.avatorCtrl.getComponent(RoleController.AttackAnchorTable[id]).transform;
					GameObject effect = fsm.ctrl.avatorCtrl.loadCacheEffect(id);
					effect.initGameObject(trans, id);
					SkillEffectController effectCtrl = effect.GetComponent<SkillEffectController>();
					effectCtrl.cacheCtrl = fsm.ctrl.avatorCtrl;
					effectCtrl.play(fsm.ctrl.isRight);
					
				}
				else{
					string id = "emit-rec";
					Transform trans = fsm.ctrl.avatorCtrl.getComponent(RoleController.AttackAnchorTable[id]).transform;
					GameObject effect = fsm.ctrl.avatorCtrl.loadCacheEffect(id);
					effect.initGameObject(trans, id);
					SkillEffectController effectCtrl = effect.GetComponent<SkillEffectController>();
					effectCtrl.cacheCtrl = fsm.ctrl.avatorCtrl;
					effectCtrl.play(fsm.ctrl.isRight);
				}


				fsm.ctrl.playSound(fsm.ctrl.giftType+"-hit", false);

				// Anger drops only when nonzero; normalExpand 10, percentNormalExpand 0.2 and
				// fixedNormalExpand 2 subtract 10 × 1.2 + 2 = 14.
				if (fsm.ctrl.getBattleProperty(BattleProperty.ANGRY) != 0) {
					fsm.ctrl.modifyBattleProperty(BattleProperty.ANGRY, -1 * (fsm.ctrl.normalExpand * (1 + fsm.ctrl.percentNormalExpand) + fsm.ctrl.fixedNormalExpand), false);
				}
			}else if(second.Equals("process")){
				RoleController targetCtrl = fsm.ctrl.curTargetCtrl;
				// For Job 2 a projectile starts at the attacker's "ae-4" anchor and flies straight
				// toward the target's "ae-2" anchor; it is parented under CacheManager.CacheAnchor
				// and only placed at the anchor once.
				if(fsm.ctrl.spec.Job==2 && targetCtrl.avatorCtrl!=null){
					Transform trans=fsm.ctrl.avatorCtrl.getComponent("ae-4").transform;
					GameObject projectile = fsm.ctrl.avatorCtrl.loadCacheEffect("ball-"+fsm.ctrl.giftType);
					projectile.initGameObject(CacheManager.CacheAnchor, "ball-"+fsm.ctrl.giftType);
					projectile.transform.position=trans.position;

					SkillBallController agent = projectile.GetComponent<SkillBallController>();
					agent.targetCtrl = targetCtrl;
					agent.origCtrl = fsm.ctrl;
					agent.cacheCtrl = fsm.ctrl.avatorCtrl;
					agent.initLinearWithObject(targetCtrl.avatorCtrl.getComponent("ae-2"));
					
					agent.play(false);
				}
			}
			else if (second.Equals("continued")) {
				// Job 3 takes the controller's current enemy or team target according to isEnemy,
				// stores it as curTargetCtrl, and stops if that target has no avatar.
				if(fsm.ctrl.spec.Job==3){
					BattleController controller = fsm.ctrl.ctrlRoot;
					RoleController targetCtrl =null ;
					if(battleHeroCtrl.isEnemy){
							targetCtrl=controller.curEnemyTarget;
					}else{
							targetCtrl=controller.curTeamTarget;
					}
					fsm.ctrl.curTargetCtrl=targetCtrl;
					if(targetCtrl.avatorCtrl==null)
						return;
					bool recBlock;
					float recDamage = fsm.ctrl.battleHurtFormula(targetCtrl, out recBlock);
					// In arena PvP the damage is scaled by 1 plus the "constant-5" value; a value
					// of 0.5 turns 100 damage into 150.
					if(controller.battleType==BattleType.BT_PVP_ARENA){
						IConstant c=FennoDexApplication.getSpecItem<IConstant>("constant-5");
						recDamage*=1+c.Value;
					}
					targetCtrl.beHit(fsm.ctrl, recDamage, recBlock, AttackType.NORMAL_ATTACK);

					Transform trans = targetCtrl.avatorCtrl.getComponent(RoleController.AttackAnchorTable["beat-rec"]).transform;
					GameObject effect = fsm.ctrl.avatorCtrl.loadCacheEffect("beat-rec");
					effect.initGameObject(trans, "beat-rec");
					SkillEffectController effectCtrl = effect.GetComponent<SkillEffectController>();
					effectCtrl.cacheCtrl = fsm.ctrl.avatorCtrl;
					effectCtrl.play(false);
					fsm.ctrl.playSound(fsm.ctrl.giftType+"-beat", false);				
				}
			} else if (second.Equals("over")) {
				
				BattleController controller = fsm.ctrl.ctrlRoot;
				controller.heroAttack(fsm.ctrl as BattleHeroController);
				
				fsm.ctrl.pushState("ATTACK_WAIT", null, true);
				int count = fsm.ctrl.attackTimes;
				int targetCount = fsm.ctrl.spec.CycleActCount;
					if(targetCount!=0 && count % targetCount == 0 && !battleHeroCtrl.isOnWall){
					
						battleHeroCtrl.isCycleSkillReady = true;
				}
			}
		}
	}
	

	override public void onEnter() {
		fsm.ctrl.gameObject.GetComponent<ActionProcessor>().reset();
		battleHeroCtrl = fsm.ctrl as BattleHeroController;
		Vector3 pos1 = fsm.ctrl.transform.position;
		
		Vector3 pos2 = fsm.ctrl.curTargetCtrl.transform.position;
		
		// Facing changes only when the x positions differ; at equal x the hero keeps its current
		// facing.
		if (pos1.x < pos2.x) {
			fsm.ctrl.turnRight();
		} else if (pos1.x > pos2.x) {
			fsm.ctrl.turnLeft();
		}
		fsm.ctrl.attackTimes ++;

		if(fsm.ctrl.spec.Job == 1){
			// Every third attack (attackTimes 3, 6, 9) plays the table's alternate clip; the
			// others play its first clip.
			if (fsm.ctrl.attackTimes % 3 == 0) {
				fsm.ctrl.setBaseAnimation(meleeAnim[2], animRate/meleeRateFix);
			} else {
				fsm.ctrl.setBaseAnimation(meleeAnim[0], animRate/meleeRateFix);
			}
		}else if(fsm.ctrl.spec.Job == 2){
			if (fsm.ctrl.attackTimes % 3 == 0) {
				fsm.ctrl.setBaseAnimation(longRangeAnim[1], animRate/rangedRateFix);
			} else {
				fsm.ctrl.setBaseAnimation(longRangeAnim[0], animRate/rangedRateFix);
			}
		}else if(fsm.ctrl.spec.Job == 3){
			if(fsm.ctrl.fixedExtend[1]<=0){
				fsm.ctrl.setBaseAnimation(longRangeAnim[0], animRate/rangedRateFix);
			}else{
				fsm.ctrl.setBaseAnimation(longRangeAnim[0], animRate/rangedRateFix);
			}
		}

	}
	
	override public void run() {
	
	}
	
	override public void onExit() {
		if(fsm.ctrl.avatorCtrl!=null){

			// On leaving, the avatar's "A-MO-1" object is hidden if an avatar is still present.
			fsm.ctrl.avatorCtrl.getComponent("A-MO-1").SetActive(false);
		}
	}
}
