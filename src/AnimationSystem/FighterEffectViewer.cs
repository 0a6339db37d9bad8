/*
 * Turns fighter animation events into particle effects placed on the fighter's skeleton. DoAction
 * is the entry point: it picks entries from the shared EffectsManager.gameFXData table by action,
 * direction, attacker and opponent, and then hands off to CheckComboKickEffect for the
 * per-character combo glows. Every chosen entry goes through the PlayEffect coroutine, which
 * waits, finds a bone under mainBone with FindeInChild, spawns, scales and rotates the prefab, and
 * passes it to WaitAndHideFX for a timed shutdown. RandomBlood and its helpers choose the blood
 * variants, and PlayBloodOnGround passes the root bone to EffectsManager after a delay. mainBone
 * must be assigned and gameFXData filled before the first event arrives.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.VelteRel.Games.TribalFight;
namespace AnimationSystem{
	/// <summary>
	/// As a MonoBehaviour, this component runs every delay and fade as one of its own coroutines.
	/// Deactivating or destroying its GameObject stops any pending PlayEffect waits and
	/// WaitAndHideFX timers along with it.
	/// </summary>
	public class FighterEffectViewer : MonoBehaviour {
		/// <summary>
		/// Inspector-filled list that in this class is read only by GetEffect. Every effect
		/// DoAction, CheckComboKickEffect and the blood helpers play is looked up in
		/// EffectsManager.gameFXData instead, so editing this list does not change what those
		/// methods spawn.
		/// </summary>
		public List<Effect> Effects;
		/// <summary>
		/// Root of every search in FindeInChild. Each effect positioned by bone name, and the
		/// "Bip001" lookup in PlayBloodOnGround, is resolved beneath this transform, so the bone
		/// names stored in the effect data must exist under it.
		/// </summary>
		public Transform mainBone;
		/// <summary>
		/// Entry point for one animation event. The order is: combo-end claw, then the target
		/// effect, then the per-move switch, then the combo glow pass. Most of it assumes
		/// EffectsManager.gameFXData already holds every EffectType used, and a missing key throws
		/// at the lookup.
		/// </summary>
		public void DoAction(AnimationActionType actionType,DirectionType direction,CharacterType character, CharacterType opponent,string aname="", bool isComboEnd=false){
			// The combo-end claw runs before the EffectsManager.IsInit check, so it reads
			// gameFXData even when the manager reports it is not initialised.
			if(isComboEnd){
				// None is only a starting value. Both branches below overwrite it before the
				// lookup, so gameFXData is never indexed with EffectType.None here.
				EffectType et = EffectType.None;
				// Only Left selects the TargetL variant. Right, and any other DirectionType value,
				// falls to TargetR.
				if(direction == DirectionType.Left){
                    et = EffectType.Vampire_ClawL_TargetL; 
				}else{
                    et = EffectType.Vampire_ClawL_TargetR;
				}
   
				// CharacterType.None is passed, so if this effect were a Jerk, the non-Vampire
				// offset would be used.
				StartCoroutine(PlayEffect(EffectsManager.gameFXData[et],direction, new Vector3(.4f,.4f,.4f), CharacterType.None));
			}
			
			// GetTargerEffect returns null for every action type, so this branch does not play
			// anything.
			mdl_EffectData tEffect = GetTargerEffect(opponent,actionType);
			// PlayEffect reads effectData.efx_Preff as its first step, so this null check is what
			// keeps a missing target entry from reaching that dereference.
			if(tEffect != null){
				// No size and no character are passed, so the effect would get the default scale
				// that PlayEffect chooses from its name list.
				StartCoroutine(PlayEffect(tEffect, direction));
			}
			// All per-move effects and CheckComboKickEffect are skipped until the manager reports
			// it is initialised.
			if(EffectsManager.IsInit){
				// Every case launches its coroutines and then breaks, and none falls through to
				// the next. An action with no case here skips straight to CheckComboKickEffect,
				// which can still play a combo effect for it.
				switch (actionType)
				{
				case AnimationActionType.Inju:{
					// The smoke is doubled to a scale of 2. The jerk is mirrored: attacking from
					// the left plays JerkR, and from the right plays JerkL.
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.MoveSmoke],direction, new Vector3(2f,2f,2f)));
					// Only Left selects JerkR. Right and any other direction value play JerkL.
					if(direction == DirectionType.Left){
						// The attacker's character is passed so that PlayEffect can choose the
						// Vampire offset for the jerk.
						StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.JerkR],direction, new Vector3(.7f,.7f,.7f), character));
					}else{
						StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.JerkL],direction, new Vector3(.7f,.7f,.7f), character));
					}
					// Inju plays no blood, and after this break the action still reaches
					// CheckComboKickEffect, where Inju is neither remapped nor tested, so the
					// smoke and jerk are its only effects.
					break;
				}

				// Blocked plays exactly the same effects as Inju, at the same sizes: the doubled
				// smoke and the mirrored jerk at 0.7 scale with the attacker's type. Keeping the
				// two cases matched means editing both.
				case AnimationActionType.Blocked:{
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.MoveSmoke],direction, new Vector3(2f,2f,2f)));
					if(direction == DirectionType.Left){
						StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.JerkR],direction, new Vector3(.7f,.7f,.7f), character));
					}else{
						StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.JerkL],direction, new Vector3(.7f,.7f,.7f), character));
					}
					break;
				}

				// HeadHit is the action that sends RandomBlood into its fall-down branch. It
				// therefore plays the down-hit pair and delayed ground blood, and only then the
				// doubled smoke, without checking the opponent.
				case AnimationActionType.HeadHit:{

					RandomBlood(direction,actionType);
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.MoveSmoke],direction, new Vector3(2f,2f,2f)));
					break;
				}
				
				case AnimationActionType.ChestHit:{
					// A "FallDown" animation returns from the whole method, which also skips
					// CheckComboKickEffect for this call.
					if(aname == "FallDown"){
						return;
					}
					// Every opponent listed here gets the same blood. Opponents not in the list,
					// such as Dragon or Lizard, get none.
					if(opponent == CharacterType.Snake || opponent == CharacterType.Doberman){
						// The chain only decides whether blood plays at all. The opponent's type
						// is not passed to RandomBlood, so which blood variant plays is chosen
						// there at random and does not depend on which of these opponents was hit.
						RandomBlood(direction, actionType);
					}else if(opponent == CharacterType.Kangaroo){
						RandomBlood(direction, actionType);
					}else if(opponent == CharacterType.Panda){
						RandomBlood(direction, actionType);
					}else if(opponent == CharacterType.Rino){
						RandomBlood(direction, actionType);
					}else if(opponent == CharacterType.Wolf){
						RandomBlood(direction, actionType);
					}else if(opponent == CharacterType.Monkey){
						RandomBlood(direction, actionType);
					}else if(opponent == CharacterType.Eagle){
						RandomBlood(direction, actionType);
					}else if(opponent == CharacterType.Bat){
						RandomBlood(direction, actionType);
					}else if(opponent == CharacterType.Rabbit){
						RandomBlood(direction, actionType);	
					}
					// When the opponent matched none of the tests, this break is reached with no
					// effect played, and the call still continues to CheckComboKickEffect.
					break;
				}
				// FootHit and RightFootHit repeat ChestHit's rules exactly: a "FallDown" animation
				// name returns before any blood or combo glow, and only the listed opponents
				// bleed. The three cases are separate, so a change to one does not reach the other
				// two.
				case AnimationActionType.FootHit:{
						if(aname == "FallDown"){
							// The return leaves DoAction entirely. Coroutines already started
							// earlier in this call, such as the combo-end claw, keep running,
							// because returning here does not stop them.
							return;
						}
						
						if(opponent == CharacterType.Snake || opponent == CharacterType.Doberman){
							RandomBlood(direction, actionType);
						}else if(opponent == CharacterType.Kangaroo){
							RandomBlood(direction, actionType);
						}else if(opponent == CharacterType.Panda){
							RandomBlood(direction, actionType);
						}else if(opponent == CharacterType.Rino){
							RandomBlood(direction, actionType);
						}else if(opponent == CharacterType.Wolf){
							RandomBlood(direction, actionType);
						}else if(opponent == CharacterType.Monkey){
							RandomBlood(direction, actionType);
						}else if(opponent == CharacterType.Eagle){
							RandomBlood(direction, actionType);
						}else if(opponent == CharacterType.Bat){
							RandomBlood(direction, actionType);
						}else if(opponent == CharacterType.Rabbit){
							RandomBlood(direction, actionType);	
						}
					break;
				}
					
				// The "FallDown" check compares the exact aname string, so any other name,
				// including the empty default, goes on to the opponent chain below.
				case AnimationActionType.RightFootHit:{
					if(aname == "FallDown"){
						return;
					}
						
						if(opponent == CharacterType.Snake || opponent == CharacterType.Doberman){
							RandomBlood(direction, actionType);
						}else if(opponent == CharacterType.Kangaroo){
							RandomBlood(direction, actionType);
						}else if(opponent == CharacterType.Panda){
							RandomBlood(direction, actionType);
						}else if(opponent == CharacterType.Rino){
							RandomBlood(direction, actionType);
						}else if(opponent == CharacterType.Wolf){
							RandomBlood(direction, actionType);
						}else if(opponent == CharacterType.Monkey){
							RandomBlood(direction, actionType);
						}else if(opponent == CharacterType.Eagle){
							RandomBlood(direction, actionType);
						}else if(opponent == CharacterType.Bat){
							RandomBlood(direction, actionType);
						}else if(opponent == CharacterType.Rabbit){
							RandomBlood(direction, actionType);	
						}
						break;
					}
						
				// Blood plays for every opponent here. The extra kick-hit effect is added only
				// when the opponent is Rino, and it is launched after the blood coroutines.
				case AnimationActionType.kick1:{
					RandomBlood(direction, actionType);
					if(opponent == CharacterType.Rino){
						StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.BullStrongKickHit],direction));
					}
					break;
				}

				case AnimationActionType.punch4:{
					// Camera blood goes to whichever fighter is the opponent, and only when that
					// fighter is not blocking and IsBeside() holds. The player check is used when
					// the opponent is not the enemy fighter's type.
					if(GameController.I.GetEnemyFighter.CharacterType == opponent){
						// Both checks read the fighter's live block state and position when the
						// event fires. A fighter that blocks or moves away a moment later still
						// got, or missed, the camera blood based on this instant.
						if(!GameController.I.GetEnemyFighter.isBlockOn && GameController.I.GetEnemyFighter.IsBeside()){
							// In both branches the camera blood call receives the opponent's type.
							// Only which fighter's block flag and IsBeside result are tested
							// changes between the branches.
							EffectsManager.PlayerBloodOnCamera(opponent);
						}
					}else{
						if(!GameController.I.GetMyFighter.isBlockOn && GameController.I.GetMyFighter.IsBeside()){
							EffectsManager.PlayerBloodOnCamera(opponent);
						}
					}
					// After the camera check, the attacker picks the hit effect. Attackers not
					// listed, such as Rino or Wolf, add nothing here, although
					// CheckComboKickEffect still remaps punch4 to a combo number for most
					// characters and can play an effect from that.
					if(character == CharacterType.Snake || character == CharacterType.Doberman){
						StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.TigrStrongKick],direction));
					}else if(character == CharacterType.Kangaroo){
						StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.PandaStrongKick],direction));
					}else if(character == CharacterType.Panda){
						StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.PanteraStrongKick],direction));
					}else if(character == CharacterType.Bat){
						// Only the Bat branch passes an explicit 0.4 scale. The other three
						// effects use PlayEffect's default, which depends on whether their name is
						// in its size list.
						StartCoroutine(  PlayEffect(EffectsManager.gameFXData[EffectType.Vampir_Air_Sine2],direction,new Vector3(.4f,.4f,.4f)));  
					}  
					
					break;
				}

				// The swing hits play nothing here. They are remapped to combo glows in
				// CheckComboKickEffect, which runs after this switch.
				case AnimationActionType.leftSwingHit:{

					// An empty case still breaks normally. Without a case the action would reach
					// CheckComboKickEffect in the same way, so this case only marks the action as
					// handled.
					break;
				}

				case AnimationActionType.rightSwingHit:{
					
					break;
				}
					
				// Blood plays first for every opponent. Snake and Doberman opponents add a
				// two-part hit, Kangaroo a single hit, and any other opponent gets only the blood.
				case AnimationActionType.SideKick_lb:{
					RandomBlood(direction, actionType);
					if(opponent == CharacterType.Snake || opponent == CharacterType.Doberman){
						StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.TigrSuperKickHit],direction));
						StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.TigrSuperKickHit2],direction));
					}else if(opponent == CharacterType.Kangaroo){
						StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.PandaSuperKickHit],direction));
					}
					break;
				}

				// Unlike most hit cases, Downkick_b plays no blood at all. Only Panda and Rino
				// opponents get an effect, and Panda's is the two-part super-kick hit.
				case AnimationActionType.Downkick_b:{
					if(opponent == CharacterType.Panda){
						StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.PanteraSuperKickHit],direction));
						StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.PanteraSuperKickHit2],direction));
					}else if(opponent == CharacterType.Rino){
						StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.BullSuperKickHit],direction));
					}
					break;
				}
				
				// Effects here are chosen by the attacker, not the opponent. CheckComboKickEffect
				// runs afterwards, but MixCombo3 is neither remapped nor tested there, so these
				// are the only effects this action plays.
				case AnimationActionType.MixCombo3:{
					if(character == CharacterType.Snake || character == CharacterType.Doberman){
						StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.TigerGlowComboFingerL],direction));
						StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.TigerGlowComboFingerR],direction));
					}else if(character == CharacterType.Panda){
						StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.PanteraStrongKick],direction));
					}else if(character == CharacterType.Kangaroo){
						StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.PandaComboHandL],direction));
						StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.PandaComboHandR],direction));
					}else if(character == CharacterType.Rino){
						StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.BullGlowComboFingerL],direction));
						StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.BullGlowComboFingerR],direction));
					}
					break;
				}
				// GetTargerEffect also names BigCombo3 in one of its tests but returns null, so
				// this case is the only source of effects for it: random blood for any opponent
				// plus the super-kick hit against Rino.
				case AnimationActionType.BigCombo3:{
					RandomBlood(direction, actionType);
					if(opponent == CharacterType.Rino){
						StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.BullSuperKickHit],direction));
					}
					break;
				}
				// The Rino branch here looks up the BillGlowComboFinger keys, while MixCombo3
				// looks up the BullGlowComboFinger keys, so gameFXData must hold both pairs for
				// these two actions to play.
				case AnimationActionType.ComboOneMax:{
					if(character == CharacterType.Snake || character == CharacterType.Doberman){
						StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.TigerGlowComboFingerL],direction));
						StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.TigerGlowComboFingerR],direction));
					}else if(character == CharacterType.Panda){
						StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.PanteraStrongKick],direction));
					}else if(character == CharacterType.Kangaroo){
						StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.PandaComboHandL],direction));
						StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.PandaComboHandR],direction));
					}else if(character == CharacterType.Rino){
						StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.BillGlowComboFingerL],direction));
						StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.BillGlowComboFingerR],direction));
					}
					break;
				}
				
				// This case and CButtonCombo2CHit1 below have the same body: random blood for any
				// opponent and the super-kick hit only when the opponent is Rino.
				case AnimationActionType.CButtonKick:{
					RandomBlood(direction, actionType);
					if(opponent == CharacterType.Rino){
						StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.BullSuperKickHit],direction));
					}
					break;
				}
				
				case AnimationActionType.CButtonCombo2CHit1:{
					RandomBlood(direction, actionType);
					if(opponent == CharacterType.Rino){
						StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.BullSuperKickHit],direction));
					}
					break;
				}
					
				// No blood plays here. Kangaroo and any other attacker not listed get no effect
				// from this case, and ComboOneMixRb is not remapped or tested in
				// CheckComboKickEffect either.
				case AnimationActionType.ComboOneMixRb:{
					if(character == CharacterType.Snake || character == CharacterType.Doberman){
						StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.TigrStrongKick],direction));
					}else if(character == CharacterType.Panda){
						StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.PanteraSuperKickHit],direction));
						StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.PanteraSuperKickHit2],direction));
					}else if(character == CharacterType.Rino){
						StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.BullStrongKick],direction));
					}
					break;
				}
	 
					
				// VAMPIR
				case AnimationActionType.VampireBloodAttack:{
					// VampireBloodAttack bleeds the opponent every time. Whether the extra hit
					// effect plays depends on the attacker being Bat, not on who is hit.
					RandomBlood(direction, actionType);
					if(character == CharacterType.Bat){
						StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.PandaSuperKickHit],direction));
					}
					break;
				}
				case AnimationActionType.VampireFly1:{
					// Only a Bat attacker plays the claw. The character argument is left at its
					// default here, the same None the combo-end claw passes explicitly, and the
					// claw is not a Jerk, so that argument is not read.
					if(character == CharacterType.Bat){
						EffectType et = EffectType.None;
						if(direction == DirectionType.Left){
							et = EffectType.Vampire_ClawL_TargetL;
						}else{
							et = EffectType.Vampire_ClawL_TargetR;
						}
		    
						StartCoroutine(PlayEffect(EffectsManager.gameFXData[et],direction, new Vector3(.4f,.4f,.4f)));
					}
					break;
				}
				
				// kick3 plays only the random blood, for any attacker and opponent, with no
				// character-specific effect.
				case AnimationActionType.kick3:{
					RandomBlood(direction, actionType);
					break;
				}
	
				// Starts
				case AnimationActionType.kick2:{
					// Each character's start-up effect for this move is chosen by the attacker.
					// Characters not listed play nothing.
					if(character == CharacterType.Snake){
						StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Tiger_Initiator_L],direction));
						StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Tiger_Initiator_R],direction));
					}else if(character == CharacterType.Panda){
						StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Pantera_Initiator],direction));
					}else if(character == CharacterType.Kangaroo){
						StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Panda_Initiator_L],direction));
						StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Panda_Initiator_R],direction));
					}else if(character == CharacterType.Rino){
						StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Bull_Initiator],direction));
					}else if(character == CharacterType.Monkey){
						// Monkey's start effect is shrunk to 0.4. The other start effects in this
						// case pass no size, so PlayEffect picks their scale from its name list.
						StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Monkey_FB_Start],direction,new Vector3(.4f,.4f,.4f)));
					}else if(character == CharacterType.Wolf){
						StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Wolf_Initiator],direction));
					}else if(character == CharacterType.Eagle){
						StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Kangoo_ElectricForearm],direction));
					}else if(character == CharacterType.Bat){
							// Bat's start is two effects at 0.4 scale: the left initiator and a
							// target variant picked by direction, Left giving the L variant and
							// any other direction the R variant.
							StartCoroutine(  PlayEffect(EffectsManager.gameFXData[EffectType.Vampir_Lighting_Initiator_L],direction,new Vector3(.4f,.4f,.4f)));  
							EffectType et = EffectType.None;
							if(direction == DirectionType.Left){
								et = EffectType.Vampir_Lighting_VampireTargetL; 
							}else{
								et = EffectType.Vampir_Lighting_VampireTargetR;
							} 
							StartCoroutine(  PlayEffect(EffectsManager.gameFXData[et],direction,new Vector3(.4f,.4f,.4f)));
						
					}else if(character == CharacterType.Dragon){
						StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_RedFireHorizon_Head],direction));
					}
					break;
				}
					
				case AnimationActionType.kick12:{
					// Blood plays for every opponent before the fireball check, so a kick12
					// against any other opponent still bleeds.
					RandomBlood(direction, actionType);
					if(opponent == CharacterType.Snake){
						// A zero size falls back to the default scale inside PlayEffect. The
						// attacker is passed on for the effect's offset.
						StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.TigerFireBall],direction,new Vector3(0f,0f,0f),character));
					}
					break;
				}
					
				// sekick5 and FireBall3 both play the frozen ball against Kangaroo, but only
				// sekick5 also bleeds, because the FireBall3 case makes no RandomBlood call.
				case AnimationActionType.sekick5:{
					RandomBlood(direction, actionType);
					if(opponent == CharacterType.Kangaroo){
						StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.PandaFrozenBall],direction,new Vector3(0f,0f,0f),character));
					}
					break;
				}
					
				// kick31, sekick1, kick6, kick26 and kick13 follow the same pattern as kick12:
				// random blood for every opponent, plus one target effect when the opponent is the
				// matching character.
				case AnimationActionType.kick31:{
					RandomBlood(direction, actionType);
					if(opponent == CharacterType.Panda){
						StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.PantherLighting],direction));
					}
					break;
				}
					
				case AnimationActionType.sekick1:{
					RandomBlood(direction, actionType);
					if(opponent == CharacterType.Rino){
						StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.BullStoneFall],direction));
					}
					break;
				}
					
				// Monkey's target effect is passed an explicit 0.4 scale, the same value it would
				// get from a zero size only if its name were in PlayEffect's size list.
				case AnimationActionType.kick6:{
					RandomBlood(direction, actionType);
					if(opponent == CharacterType.Monkey){
						StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Monkey_FB_End],direction,new Vector3(.4f,.4f,.4f)));
					}
					break;
				}
					
				case AnimationActionType.kick26:{
					RandomBlood(direction, actionType);
					if(opponent == CharacterType.Eagle){
						StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Kengoo_ElectricGlove],direction));
					}
					break;
				}
					
				case AnimationActionType.kick13:{
					RandomBlood(direction, actionType);
					if(opponent == CharacterType.Wolf){
						StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Wolf_Target],direction));
					}
					break;
				}
					
				// Each FireBall case plays just the matching-opponent effect and calls no blood.
				// The blood for these actions would have to come from the kick cases above, which
				// share the same target effects.
				case AnimationActionType.FireBall1:{
					// Trace: a FireBall1 event with a Snake opponent plays TigerFireBall with a
					// zero size and the attacker's type, so its scale comes from PlayEffect's name
					// check; any other opponent plays nothing here.
					if(opponent == CharacterType.Snake){
						StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.TigerFireBall],direction,new Vector3(0f,0f,0f),character));
					} 
					break;
				}

				case AnimationActionType.FireBall3:{
					if(opponent == CharacterType.Kangaroo){
						StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.PandaFrozenBall],direction,new Vector3(0f,0f,0f),character));
					}
					break;
				}

				case AnimationActionType.FireBall2:{
					if(opponent == CharacterType.Panda){
						StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.PantherLighting],direction));
					}
					break;
				}

				case AnimationActionType.FireBall4:{
					if(opponent == CharacterType.Rino){
						StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.BullStoneFall],direction));
					}
					break;
				}

				case AnimationActionType.FireBall5:{
					if(opponent == CharacterType.Monkey){
						StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Monkey_FB_End],direction,new Vector3(.4f,.4f,.4f)));
					}
					break;
				}

				case AnimationActionType.FireBall6:{
					if(opponent == CharacterType.Eagle){
						StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Kengoo_ElectricGlove],direction));
					}
					break;
				}

				case AnimationActionType.FireBall7:{
					if(opponent == CharacterType.Wolf){
						StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Wolf_Target],direction));
					}
					break;
				}
				//Max Combo Start
				case AnimationActionType.MaxCombo1:{
					// MaxCombo1 uses the same start-up table as kick2, except that Bat has no
					// branch here and a Bat attacker plays nothing for this action.
					if(character == CharacterType.Snake){
						StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Tiger_Initiator_L],direction));
						StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Tiger_Initiator_R],direction));
					}else if(character == CharacterType.Panda){
						StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Pantera_Initiator],direction));
					}else if(character == CharacterType.Kangaroo){
						StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Panda_Initiator_L],direction));
						StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Panda_Initiator_R],direction));
					}else if(character == CharacterType.Rino){
						StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Bull_Initiator],direction));
					}else if(character == CharacterType.Monkey){
						StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Monkey_FB_Start],direction,new Vector3(.4f,.4f,.4f)));
					}else if(character == CharacterType.Wolf){
						StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Wolf_Initiator],direction));
					}else if(character == CharacterType.Eagle){
						StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Kangoo_ElectricForearm],direction));
					}else if(character == CharacterType.Dragon){
						StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_RedFireHorizon_Head],direction));
					}
					break;
				}
					
				// MaxCombo2 through MaxCombo8 each play one target effect only when the opponent
				// is the matching character. Other opponents get nothing, and none of these cases
				// calls RandomBlood.
				case AnimationActionType.MaxCombo2:{
					if(opponent == CharacterType.Snake){
						// A zero size with the attacker's type follows the same pattern as the
						// fireball calls, so the scale is picked by name inside PlayEffect.
						StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Tiger_Fire_TargetMax],direction,new Vector3(0f,0f,0f),character));
					}
					break;
				}
					
				case AnimationActionType.MaxCombo4:{
					if(opponent == CharacterType.Kangaroo){
						StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Panda_Icicle_TargetMax],direction,new Vector3(0f,0f,0f),character));
					}
					break;
				}
					
				// The numbering does not follow the order of the opponents: MaxCombo3 is the Panda
				// case and MaxCombo4 the Kangaroo case.
				case AnimationActionType.MaxCombo3:{
					if(opponent == CharacterType.Panda){
						StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Panther_LightingMax_Target],direction));
					}
					break;
				}
					
				case AnimationActionType.MaxCombo5:{
					if(opponent == CharacterType.Rino){
						StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Bull_Horseshoe_TargetMax],direction));
					}
					break;
				}
					
				case AnimationActionType.MaxCombo6:{
					if(opponent == CharacterType.Monkey){
						// The Monkey target is the only MaxCombo effect here given an explicit
						// scale, 0.4; the others use PlayEffect's default.
						StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Monkey_TargetTwirlMax],direction,new Vector3(.4f,.4f,.4f)));
					}
					break;
				}
					
				case AnimationActionType.MaxCombo7:{
					if(opponent == CharacterType.Eagle){
						StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Kangoo_ElectricGloveMax_Target],direction));
					}
					break;
				}
					
				case AnimationActionType.MaxCombo8:{
					if(opponent == CharacterType.Wolf){
						StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Wolf_TargetSmokeMax],direction));
					}
					break;
				}
					
// Max Combo End
			}
				
				
			// This runs for every action that reaches the end of the switch. Only the "FallDown"
			// returns above skip it.
			CheckComboKickEffect(actionType,  opponent,  character,  direction);
					
			}			
		}
		/// <summary>
		/// Plays the per-character glow for combo steps. Reverse combos are first folded onto their
		/// forward numbers, and then the four basic attacks are remapped to a combo number for each
		/// character. For example, for Snake, punch2 maps to TigrCombo4 and plays TigrCombo4.
		/// </summary>
		private void CheckComboKickEffect(AnimationActionType actionType, CharacterType opponent, CharacterType character, DirectionType direction){
			// After folding, TigrReversCombo5 behaves exactly like TigrCombo5 for every character.
			// Reverse combos beyond 11 are not folded.
			if(isReversCombo(actionType)){
				// Trace: TigrReversCombo7 becomes TigrCombo7, so a Panda attacker then plays
				// PanteraSuperKickHit, exactly as for a forward TigrCombo7.
				actionType = GetReversCombo(actionType);
			}
			// Each character branch first remaps the four basic attacks to a combo number and then
			// tests the result. Characters with no branch, such as Doberman or Rabbit, get no
			// combo effect from this method at all.
			if(character == CharacterType.Snake){
				// The remap only changes this method's local copy of actionType. DoAction's value
				// is not affected, and nothing after this method in the call reads it.
				if(actionType == AnimationActionType.punch2){
					actionType = AnimationActionType.TigrCombo4; 
				}else if(actionType == AnimationActionType.punch4){
					actionType = AnimationActionType.TigrCombo3; 
				}else if(actionType == AnimationActionType.leftSwingHit ){
					actionType = AnimationActionType.TigrCombo2;
				}else if(actionType == AnimationActionType.rightSwingHit){
					actionType = AnimationActionType.TigrCombo2;
				}
				// Combos 2, 3, 5, 6, 7 and 8 all play the same finger-glow pair; only Combo4 plays
				// its own effect. Snake has no test for Combo9 and above, so those play nothing
				// for it.
				if(actionType == AnimationActionType.TigrCombo2){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.TigerGlowComboFingerL],direction));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.TigerGlowComboFingerR],direction));
				}else if(actionType == AnimationActionType.TigrCombo3){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.TigerGlowComboFingerL],direction));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.TigerGlowComboFingerR],direction));
				}else if(actionType == AnimationActionType.TigrCombo4){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.TigrCombo4],direction));
				}else if(actionType == AnimationActionType.TigrCombo5){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.TigerGlowComboFingerL],direction));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.TigerGlowComboFingerR],direction));
				}else if(actionType == AnimationActionType.TigrCombo6){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.TigerGlowComboFingerL],direction));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.TigerGlowComboFingerR],direction));
				}else if(actionType == AnimationActionType.TigrCombo7){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.TigerGlowComboFingerL],direction));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.TigerGlowComboFingerR],direction));
				}else if(actionType == AnimationActionType.TigrCombo8){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.TigerGlowComboFingerL],direction));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.TigerGlowComboFingerR],direction));
				}
			}else if(character == CharacterType.Panda){
				// Panda's remap differs from the shared one: punch2 goes to Combo5, which plays
				// the two-part super-kick hit, and leftSwingHit goes to Combo7, which plays the
				// same single hit as Combo2.
				if(actionType == AnimationActionType.punch2){
					actionType = AnimationActionType.TigrCombo5; 
				}else if(actionType == AnimationActionType.punch4){
					actionType = AnimationActionType.TigrCombo3; 
				}else if(actionType == AnimationActionType.leftSwingHit ){
					actionType = AnimationActionType.TigrCombo7;
				}else if(actionType == AnimationActionType.rightSwingHit){
					actionType = AnimationActionType.TigrCombo2;
				}
				// Panda handles combos 2 to 10. Combos 8 and 10 add the combo-4 effect to the hit,
				// and Combo3 plays the left and right kick pair.
				if(actionType == AnimationActionType.TigrCombo2 ){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.PanteraSuperKickHit],direction));
				}else if(actionType == AnimationActionType.TigrCombo3){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.PanteragKickR],direction));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.PanteragKickL],direction));
				}else if(actionType == AnimationActionType.TigrCombo4){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.PanteraSuperKickHit],direction));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.PanteraSuperKickHit2],direction));
				}else if(actionType == AnimationActionType.TigrCombo5){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.PanteraSuperKickHit],direction));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.PanteraSuperKickHit2],direction));
				}else if(actionType == AnimationActionType.TigrCombo6){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.PanteraSuperKickHit],direction));
				}else if(actionType == AnimationActionType.TigrCombo7){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.PanteraSuperKickHit],direction));
				}else if(actionType == AnimationActionType.TigrCombo8){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.PanteraSuperKickHit],direction));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.PanteraCombo4],direction));
				}else if(actionType == AnimationActionType.TigrCombo9){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.PanteraSuperKickHit],direction));
				}else if(actionType == AnimationActionType.TigrCombo10){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.PanteraSuperKickHit],direction));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.PanteraCombo4],direction));
				}
			}else if(character == CharacterType.Kangaroo){
				// Kangaroo covers combos 2 to 8. All of them play the hand pair except Combo3, so
				// punch4, which maps to Combo3, is the one basic attack that plays the combo-4
				// effect instead.
				if(actionType == AnimationActionType.punch2){
					actionType = AnimationActionType.TigrCombo4; 
				}else if(actionType == AnimationActionType.punch4){
					actionType = AnimationActionType.TigrCombo3; 
				}else if(actionType == AnimationActionType.leftSwingHit ){
					actionType = AnimationActionType.TigrCombo2;
				}else if(actionType == AnimationActionType.rightSwingHit){
					actionType = AnimationActionType.TigrCombo2;
				}
				if(actionType == AnimationActionType.TigrCombo2){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.PandaComboHandL],direction));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.PandaComboHandR],direction));
				}else if(actionType == AnimationActionType.TigrCombo4){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.PandaComboHandL],direction));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.PandaComboHandR],direction));
				}else if(actionType == AnimationActionType.TigrCombo3){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.PandaCombo4],direction));
				}else if(actionType == AnimationActionType.TigrCombo5){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.PandaComboHandL],direction));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.PandaComboHandR],direction));
				}else if(actionType == AnimationActionType.TigrCombo6){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.PandaComboHandL],direction));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.PandaComboHandR],direction));
				}else if(actionType == AnimationActionType.TigrCombo7){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.PandaComboHandL],direction));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.PandaComboHandR],direction));
				}else if(actionType == AnimationActionType.TigrCombo8){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.PandaComboHandL],direction));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.PandaComboHandR],direction));
				}
			}else if(character == CharacterType.Rino){
				// Rino's combos use both the Bill and the Bull glow keys, so gameFXData must hold
				// both sets for all of Rino's combo effects to play.
				if(actionType == AnimationActionType.punch2){
					actionType = AnimationActionType.TigrCombo4; 
				}else if(actionType == AnimationActionType.punch4){
					actionType = AnimationActionType.TigrCombo3; 
				}else if(actionType == AnimationActionType.leftSwingHit ){
					actionType = AnimationActionType.TigrCombo2;
				}else if(actionType == AnimationActionType.rightSwingHit){
					actionType = AnimationActionType.TigrCombo2;
				}
				// Trace: punch2 maps to Combo4 and plays only BullGlowComboFingerR, while either
				// swing hit maps to Combo2 and plays BillGlowComboFingerR. Combo8 is the largest
				// set, three effects at once.
				if(actionType == AnimationActionType.TigrCombo2){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.BillGlowComboFingerR],direction));
				}else if(actionType == AnimationActionType.TigrCombo5){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.BullCombo4],direction));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.BillGlowComboFingerR],direction));
				}else if(actionType == AnimationActionType.TigrCombo3){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.BillGlowComboFingerL],direction));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.BillGlowComboFingerR],direction));
				}else if(actionType == AnimationActionType.TigrCombo4){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.BullGlowComboFingerR],direction));
				}else if(actionType == AnimationActionType.TigrCombo6){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.BullCombo4],direction));
				}else if(actionType == AnimationActionType.TigrCombo7){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.BillGlowComboFingerR],direction));
				}else if(actionType == AnimationActionType.TigrCombo8){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.BullGlowComboFingerL],direction));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.BullGlowComboFingerR],direction));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.BullCombo4],direction));
				}else if(actionType == AnimationActionType.TigrCombo9){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.BillGlowComboFingerL],direction));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.BillGlowComboFingerR],direction));
				}
			}else if(character == CharacterType.Monkey){
				// Every Monkey combo from 3 to 11 plays the right and left kick pair. Combo2,
				// which both swing hits map to, plays only the right kick.
				if(actionType == AnimationActionType.punch2){
					actionType = AnimationActionType.TigrCombo4; 
				}else if(actionType == AnimationActionType.punch4){
					actionType = AnimationActionType.TigrCombo3; 
				}else if(actionType == AnimationActionType.leftSwingHit ){
					actionType = AnimationActionType.TigrCombo2;
				}else if(actionType == AnimationActionType.rightSwingHit){
					actionType = AnimationActionType.TigrCombo2;
				}
				if(actionType == AnimationActionType.TigrCombo2){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Monkey_Kick_R],direction));
				}else if(actionType == AnimationActionType.TigrCombo4){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Monkey_Kick_R],direction));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Monkey_Kick_L],direction));
				}else if(actionType == AnimationActionType.TigrCombo3){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Monkey_Kick_R],direction));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Monkey_Kick_L],direction));
				}else if(actionType == AnimationActionType.TigrCombo5){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Monkey_Kick_R],direction));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Monkey_Kick_L],direction));
				}else if(actionType == AnimationActionType.TigrCombo6){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Monkey_Kick_R],direction));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Monkey_Kick_L],direction));
				}else if(actionType == AnimationActionType.TigrCombo7){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Monkey_Kick_R],direction));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Monkey_Kick_L],direction));
				}else if(actionType == AnimationActionType.TigrCombo8){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Monkey_Kick_R],direction));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Monkey_Kick_L],direction));
				}else if(actionType == AnimationActionType.TigrCombo9){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Monkey_Kick_R],direction));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Monkey_Kick_L],direction));
				}else if(actionType == AnimationActionType.TigrCombo10){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Monkey_Kick_R],direction));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Monkey_Kick_L],direction));
				}else if(actionType == AnimationActionType.TigrCombo11){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Monkey_Kick_R],direction));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Monkey_Kick_L],direction));
				}
			}else if(character == CharacterType.Eagle){
				// Eagle alternates single punch effects across its combos. Combo4, which punch2
				// maps to, adds a body effect, and Combos 8 and 9 play both punches.
				if(actionType == AnimationActionType.punch2){
					actionType = AnimationActionType.TigrCombo4; 
				}else if(actionType == AnimationActionType.punch4){
					actionType = AnimationActionType.TigrCombo3; 
				}else if(actionType == AnimationActionType.leftSwingHit ){
					actionType = AnimationActionType.TigrCombo2;
				}else if(actionType == AnimationActionType.rightSwingHit){
					actionType = AnimationActionType.TigrCombo2;
				}
				if(actionType == AnimationActionType.TigrCombo2){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Kengoo_Punch_L],direction));
				}else if(actionType == AnimationActionType.TigrCombo3){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Kengoo_Punch_L],direction));
				}else if(actionType == AnimationActionType.TigrCombo4){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Kengoo_Punch_R],direction));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Kengoo_Body_Effect],direction));
				}else if(actionType == AnimationActionType.TigrCombo5){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Kengoo_Punch_L],direction));
				}else if(actionType == AnimationActionType.TigrCombo6){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Kengoo_Punch_R],direction));
				}else if(actionType == AnimationActionType.TigrCombo7){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Kengoo_Punch_R],direction));
				}else if(actionType == AnimationActionType.TigrCombo8){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Kengoo_Punch_R],direction));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Kengoo_Punch_L],direction));
				}else if(actionType == AnimationActionType.TigrCombo9){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Kengoo_Punch_R],direction));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Kengoo_Punch_L],direction));
				}else if(actionType == AnimationActionType.TigrCombo10){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Kengoo_Punch_R],direction));
				}else if(actionType == AnimationActionType.TigrCombo11){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Kengoo_Punch_R],direction));
				}
			}else if(character == CharacterType.Wolf){
				if(actionType == AnimationActionType.punch2){
					actionType = AnimationActionType.TigrCombo4; 
				}else if(actionType == AnimationActionType.punch4){
					actionType = AnimationActionType.TigrCombo3; 
				}else if(actionType == AnimationActionType.leftSwingHit ){
					actionType = AnimationActionType.TigrCombo2;
				}else if(actionType == AnimationActionType.rightSwingHit){
					actionType = AnimationActionType.TigrCombo2;
				}
				// Every Wolf effect is forced to 0.4 scale. This first chain covers combos 2 to 5:
				// forearm effects for 2 and 3, calf effects for 4 and 5.
				if(actionType == AnimationActionType.TigrCombo2){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Wolf_Forearm_L],direction,new Vector3(.4f,.4f,.4f)));
				}else if(actionType == AnimationActionType.TigrCombo3){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Wolf_Forearm_R],direction,new Vector3(.4f,.4f,.4f)));
				}else if(actionType == AnimationActionType.TigrCombo4){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Wolf_Calf_L],direction,new Vector3(.4f,.4f,.4f)));
				}else if(actionType == AnimationActionType.TigrCombo5){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Wolf_Calf_R],direction,new Vector3(.4f,.4f,.4f)));
				}
				// This is a new if chain rather than an else-if, but the two chains test different
				// combo numbers, so at most one of them matches.
				if(actionType == AnimationActionType.TigrCombo6){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Wolf_Calf_L],direction,new Vector3(.4f,.4f,.4f)));
				}else if(actionType == AnimationActionType.TigrCombo7){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Wolf_Calf_R],direction,new Vector3(.4f,.4f,.4f)));
				}else if(actionType == AnimationActionType.TigrCombo8){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Wolf_Calf_L],direction,new Vector3(.4f,.4f,.4f)));
				}else if(actionType == AnimationActionType.TigrCombo9){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Wolf_Calf_R],direction,new Vector3(.4f,.4f,.4f)));
				}else if(actionType == AnimationActionType.TigrCombo10){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Wolf_Calf_L],direction,new Vector3(.4f,.4f,.4f)));
				}else if(actionType == AnimationActionType.TigrCombo11){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Wolf_Calf_R],direction,new Vector3(.4f,.4f,.4f)));
				}else if(actionType == AnimationActionType.TigrCombo12){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Wolf_Calf_L],direction,new Vector3(.4f,.4f,.4f)));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Wolf_Spine],direction,new Vector3(.4f,.4f,.4f)));
				}else if(actionType == AnimationActionType.TigrCombo13){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Wolf_Calf_R],direction,new Vector3(.4f,.4f,.4f)));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Wolf_Spine],direction,new Vector3(.4f,.4f,.4f)));
				}else if(actionType == AnimationActionType.TigrCombo14){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Wolf_Calf_L],direction,new Vector3(.4f,.4f,.4f)));
				}else if(actionType == AnimationActionType.TigrCombo15){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Wolf_Calf_R],direction,new Vector3(.4f,.4f,.4f)));
				}else if(actionType == AnimationActionType.TigrCombo16){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Wolf_Calf_L],direction,new Vector3(.4f,.4f,.4f)));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Wolf_Spine],direction,new Vector3(.4f,.4f,.4f)));
				}else if(actionType == AnimationActionType.TigrCombo17){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Wolf_Calf_R],direction,new Vector3(.4f,.4f,.4f)));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Wolf_Spine],direction,new Vector3(.4f,.4f,.4f)));
				}
			}else if(character == CharacterType.Bat){
				// Bat's remap sends the four basic attacks to four different combos, 6 to 9, so
				// each gives a distinct effect, unlike the shared mapping that sends both swing
				// hits to Combo2.
				if(actionType == AnimationActionType.punch2){
					actionType = AnimationActionType.TigrCombo6; 
				}else if(actionType == AnimationActionType.punch4){
					actionType = AnimationActionType.TigrCombo7; 
				}else if(actionType == AnimationActionType.leftSwingHit ){
					actionType = AnimationActionType.TigrCombo8;
				}else if(actionType == AnimationActionType.rightSwingHit){
					actionType = AnimationActionType.TigrCombo9;
				}
				// Combo6, which punch2 maps to, is the only Bat combo played at 0.6 scale; all the
				// other Bat effects use 0.4.
				if(actionType == AnimationActionType.TigrCombo6){
					StartCoroutine(  PlayEffect(EffectsManager.gameFXData[EffectType.Vampir_Blood_Initiator_Head],direction,new Vector3(.6f,.6f,.6f)));
					EffectType et = EffectType.None;
					// Every two-part Bat effect picks its target variant the same way: Left gives
					// the L variant, and any other direction gives the R variant.
					if(direction == DirectionType.Left){
						et = EffectType.Vampir_Blood_VampireTargetL; 
					}else{
						et = EffectType.Vampir_Blood_VampireTargetR;
					}
					StartCoroutine(  PlayEffect(EffectsManager.gameFXData[et],direction,new Vector3(.6f,.6f,.6f)));
				}else if(actionType == AnimationActionType.TigrCombo7){
					StartCoroutine(  PlayEffect(EffectsManager.gameFXData[EffectType.Vampir_BatTop_Initiator_Head],direction,new Vector3(.4f,.4f,.4f)));
					EffectType et = EffectType.None;
					if(direction == DirectionType.Left){
						et = EffectType.Vampir_BatTop_VampireTargetL; 
					}else{
						et = EffectType.Vampir_BatTop_VampireTargetR;
					}
					StartCoroutine(  PlayEffect(EffectsManager.gameFXData[et],direction,new Vector3(.4f,.4f,.4f)));
				}else if(actionType == AnimationActionType.TigrCombo8){
					// Combo8, which leftSwingHit maps to, plays the same claw at the same 0.4
					// scale as the combo-end claw at the top of DoAction.
					EffectType et = EffectType.None;
					if(direction == DirectionType.Left){
						et = EffectType.Vampire_ClawL_TargetL; 
					}else{
						et = EffectType.Vampire_ClawL_TargetR;
					}
	 
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[et],direction, new Vector3(.4f,.4f,.4f)));
				}else if(actionType == AnimationActionType.TigrCombo9){
					// Combo9 uses the left initiator and Combo10 the right one; both add the same
					// direction-picked target.
					StartCoroutine(  PlayEffect(EffectsManager.gameFXData[EffectType.Vampir_Lighting_Initiator_L],direction,new Vector3(.4f,.4f,.4f)));  
					EffectType et = EffectType.None;
					if(direction == DirectionType.Left){
							et = EffectType.Vampir_Lighting_VampireTargetL;
					}else{
							et = EffectType.Vampir_Lighting_VampireTargetR;
					} 
					StartCoroutine(  PlayEffect(EffectsManager.gameFXData[et],direction,new Vector3(.4f,.4f,.4f)));
				}else if(actionType == AnimationActionType.TigrCombo10){
					StartCoroutine(  PlayEffect(EffectsManager.gameFXData[EffectType.Vampir_Lighting_Initiator_R],direction,new Vector3(.4f,.4f,.4f)));
					EffectType et = EffectType.None;
					if(direction == DirectionType.Left){
						et = EffectType.Vampir_Lighting_VampireTargetL;
					}else{
						et = EffectType.Vampir_Lighting_VampireTargetR;
					}
					StartCoroutine(  PlayEffect(EffectsManager.gameFXData[et],direction,new Vector3(.4f,.4f,.4f)));
				}else if(actionType == AnimationActionType.TigrCombo11){
					StartCoroutine(  PlayEffect(EffectsManager.gameFXData[EffectType.Vampir_Blood_Initiator_Head],direction,new Vector3(.4f,.4f,.4f)));
					EffectType et = EffectType.None;
					if(direction == DirectionType.Left){
						et = EffectType.Vampir_Blood_VampireTargetL;
					}else{
						et = EffectType.Vampir_Blood_VampireTargetR;
					}
					StartCoroutine(  PlayEffect(EffectsManager.gameFXData[et],direction,new Vector3(.4f,.4f,.4f)));
				}else if(actionType == AnimationActionType.TigrCombo12){
					StartCoroutine(  PlayEffect(EffectsManager.gameFXData[EffectType.Vampir_Air_Sine2],direction,new Vector3(.4f,.4f,.4f)));
				}else if(actionType == AnimationActionType.TigrCombo13){
					// Combo13 plays a single head effect chosen by direction, with no separate
					// initiator.
					EffectType et = EffectType.None;
					if(direction == DirectionType.Left){
							et = EffectType.Vampir_BatShot_HeadL; 
					}else{
							et = EffectType.Vampir_BatShot_HeadR; 
					}

					StartCoroutine(  PlayEffect(EffectsManager.gameFXData[et],direction,new Vector3(.4f,.4f,.4f)));
				}
			}else if(character == CharacterType.Dragon){
				if(actionType == AnimationActionType.punch2){
					actionType = AnimationActionType.TigrCombo4; 
				}else if(actionType == AnimationActionType.punch4){
					actionType = AnimationActionType.TigrCombo3; 
				}else if(actionType == AnimationActionType.leftSwingHit ){
					actionType = AnimationActionType.TigrCombo2;
				}else if(actionType == AnimationActionType.rightSwingHit){
					actionType = AnimationActionType.TigrCombo2;
				}
				// Combos 2 to 7 play the red finger pair; 8 to 11 use blue effects, 12 to 15
				// green, and 16 to 19 red again, while 20 plays a blue diagonal fire. Every Dragon
				// effect is at 0.4 scale.
				if(actionType == AnimationActionType.TigrCombo2){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_RedHand_Finger2_L],direction,new Vector3(.4f,.4f,.4f)));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_RedHand_Finger2_R],direction,new Vector3(.4f,.4f,.4f)));
				}if(actionType == AnimationActionType.TigrCombo3){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_RedHand_Finger2_L],direction,new Vector3(.4f,.4f,.4f)));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_RedHand_Finger2_R],direction,new Vector3(.4f,.4f,.4f)));
				}if(actionType == AnimationActionType.TigrCombo4){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_RedHand_Finger2_L],direction,new Vector3(.4f,.4f,.4f)));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_RedHand_Finger2_R],direction,new Vector3(.4f,.4f,.4f)));
				}if(actionType == AnimationActionType.TigrCombo5){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_RedHand_Finger2_L],direction,new Vector3(.4f,.4f,.4f)));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_RedHand_Finger2_R],direction,new Vector3(.4f,.4f,.4f)));
				}if(actionType == AnimationActionType.TigrCombo6){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_RedHand_Finger2_L],direction,new Vector3(.4f,.4f,.4f)));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_RedHand_Finger2_R],direction,new Vector3(.4f,.4f,.4f)));
				}if(actionType == AnimationActionType.TigrCombo7){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_RedHand_Finger2_L],direction,new Vector3(.4f,.4f,.4f)));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_RedHand_Finger2_R],direction,new Vector3(.4f,.4f,.4f)));
				}if(actionType == AnimationActionType.TigrCombo8){
					// Combo8 launches six effects at once, the largest single set in the Dragon
					// branch.
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_BlueFireHorizon_Head],direction,new Vector3(.4f,.4f,.4f)));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_BlueHand_Finger2_L],direction,new Vector3(.4f,.4f,.4f)));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_BlueHand_Finger2_R],direction,new Vector3(.4f,.4f,.4f)));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_BlueHorns_Head],direction,new Vector3(.4f,.4f,.4f)));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_BlueWings_L],direction,new Vector3(.4f,.4f,.4f)));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_BlueWings_R],direction,new Vector3(.4f,.4f,.4f)));
				}else if(actionType == AnimationActionType.TigrCombo9){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_BlueHand_Finger2_L],direction,new Vector3(.4f,.4f,.4f)));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_BlueHand_Finger2_R],direction,new Vector3(.4f,.4f,.4f)));
				}else if(actionType == AnimationActionType.TigrCombo10){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_BlueHand_Finger2_L],direction,new Vector3(.4f,.4f,.4f)));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_BlueHand_Finger2_R],direction,new Vector3(.4f,.4f,.4f)));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_BlueHorns_Head],direction,new Vector3(.4f,.4f,.4f)));
				}else if(actionType == AnimationActionType.TigrCombo11){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_BlueHand_Finger2_L],direction,new Vector3(.4f,.4f,.4f)));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_BlueHand_Finger2_R],direction,new Vector3(.4f,.4f,.4f)));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_BlueHorns_Head],direction,new Vector3(.4f,.4f,.4f)));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_BlueWings_L],direction,new Vector3(.4f,.4f,.4f)));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_BlueWings_R],direction,new Vector3(.4f,.4f,.4f)));
				}if(actionType == AnimationActionType.TigrCombo12){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_GreenFireHorizon_Head],direction,new Vector3(.4f,.4f,.4f)));
				}else if(actionType == AnimationActionType.TigrCombo13){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_GreenHand_Finger2_L],direction,new Vector3(.4f,.4f,.4f)));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_GreenHand_Finger2_R],direction,new Vector3(.4f,.4f,.4f)));
				}else if(actionType == AnimationActionType.TigrCombo14){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_GreenHand_Finger2_L],direction,new Vector3(.4f,.4f,.4f)));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_GreenHand_Finger2_R],direction,new Vector3(.4f,.4f,.4f)));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_GreenHorns_Head],direction,new Vector3(.4f,.4f,.4f)));
				}else if(actionType == AnimationActionType.TigrCombo15){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_GreenHand_Finger2_L],direction,new Vector3(.4f,.4f,.4f)));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_GreenHand_Finger2_R],direction,new Vector3(.4f,.4f,.4f)));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_GreenHorns_Head],direction,new Vector3(.4f,.4f,.4f)));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_GreenWings_L],direction,new Vector3(.4f,.4f,.4f)));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_GreenWings_R],direction,new Vector3(.4f,.4f,.4f)));
				}if(actionType == AnimationActionType.TigrCombo16){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_RedFireHorizon_Head],direction,new Vector3(.4f,.4f,.4f)));
				}else if(actionType == AnimationActionType.TigrCombo17){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_RedHand_Finger2_L],direction,new Vector3(.4f,.4f,.4f)));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_RedHand_Finger2_R],direction,new Vector3(.4f,.4f,.4f)));
				}else if(actionType == AnimationActionType.TigrCombo18){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_RedHand_Finger2_L],direction,new Vector3(.4f,.4f,.4f)));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_RedHand_Finger2_R],direction,new Vector3(.4f,.4f,.4f)));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_RedHorns_Head],direction,new Vector3(.4f,.4f,.4f)));
				}else if(actionType == AnimationActionType.TigrCombo19){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_RedHand_Finger2_L],direction,new Vector3(.4f,.4f,.4f)));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_RedHand_Finger2_R],direction,new Vector3(.4f,.4f,.4f)));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_RedHorns_Head],direction,new Vector3(.4f,.4f,.4f)));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_RedWings_L],direction,new Vector3(.4f,.4f,.4f)));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_RedWings_R],direction,new Vector3(.4f,.4f,.4f)));
				}else if(actionType == AnimationActionType.TigrCombo20){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_BlueFireDiag_Head],direction,new Vector3(.4f,.4f,.4f)));
				}
			}else if(character == CharacterType.Lizard){
				// Lizard reuses the Dragon effect keys but only the green set, for every combo
				// from 2 to 20, so its combos differ from Dragon's only in colour where the
				// structure matches.
				if(actionType == AnimationActionType.punch2){
					actionType = AnimationActionType.TigrCombo4; 
				}else if(actionType == AnimationActionType.punch4){
					actionType = AnimationActionType.TigrCombo3; 
				}else if(actionType == AnimationActionType.leftSwingHit ){
					actionType = AnimationActionType.TigrCombo2;
				}else if(actionType == AnimationActionType.rightSwingHit){
					actionType = AnimationActionType.TigrCombo2;
				}
				if(actionType == AnimationActionType.TigrCombo2){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_GreenHand_Finger2_L],direction,new Vector3(.4f,.4f,.4f)));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_GreenHand_Finger2_R],direction,new Vector3(.4f,.4f,.4f)));
				}if(actionType == AnimationActionType.TigrCombo3){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_GreenHand_Finger2_L],direction,new Vector3(.4f,.4f,.4f)));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_GreenHand_Finger2_R],direction,new Vector3(.4f,.4f,.4f)));
				}if(actionType == AnimationActionType.TigrCombo4){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_GreenHand_Finger2_L],direction,new Vector3(.4f,.4f,.4f)));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_GreenHand_Finger2_R],direction,new Vector3(.4f,.4f,.4f)));
				}if(actionType == AnimationActionType.TigrCombo5){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_GreenHand_Finger2_L],direction,new Vector3(.4f,.4f,.4f)));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_GreenHand_Finger2_R],direction,new Vector3(.4f,.4f,.4f)));
				}if(actionType == AnimationActionType.TigrCombo6){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_GreenHand_Finger2_L],direction,new Vector3(.4f,.4f,.4f)));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_GreenHand_Finger2_R],direction,new Vector3(.4f,.4f,.4f)));
				}if(actionType == AnimationActionType.TigrCombo7){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_GreenHand_Finger2_L],direction,new Vector3(.4f,.4f,.4f)));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_GreenHand_Finger2_R],direction,new Vector3(.4f,.4f,.4f)));
				}if(actionType == AnimationActionType.TigrCombo8){
					// Combo8 launches the full green set of six effects, the same set Dragon's
					// Combo15 and Lizard's Combo11 build from its parts.
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_GreenFireHorizon_Head],direction,new Vector3(.4f,.4f,.4f)));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_GreenHand_Finger2_L],direction,new Vector3(.4f,.4f,.4f)));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_GreenHand_Finger2_R],direction,new Vector3(.4f,.4f,.4f)));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_GreenHorns_Head],direction,new Vector3(.4f,.4f,.4f)));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_GreenWings_L],direction,new Vector3(.4f,.4f,.4f)));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_GreenWings_R],direction,new Vector3(.4f,.4f,.4f)));
				}else if(actionType == AnimationActionType.TigrCombo9){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_GreenHand_Finger2_L],direction,new Vector3(.4f,.4f,.4f)));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_GreenHand_Finger2_R],direction,new Vector3(.4f,.4f,.4f)));
				}else if(actionType == AnimationActionType.TigrCombo10){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_GreenHand_Finger2_L],direction,new Vector3(.4f,.4f,.4f)));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_GreenHand_Finger2_R],direction,new Vector3(.4f,.4f,.4f)));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_GreenHorns_Head],direction,new Vector3(.4f,.4f,.4f)));
				}else if(actionType == AnimationActionType.TigrCombo11){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_GreenHand_Finger2_L],direction,new Vector3(.4f,.4f,.4f)));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_GreenHand_Finger2_R],direction,new Vector3(.4f,.4f,.4f)));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_GreenHorns_Head],direction,new Vector3(.4f,.4f,.4f)));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_GreenWings_L],direction,new Vector3(.4f,.4f,.4f)));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_GreenWings_R],direction,new Vector3(.4f,.4f,.4f)));
				}if(actionType == AnimationActionType.TigrCombo12){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_GreenFireHorizon_Head],direction,new Vector3(.4f,.4f,.4f)));
				}else if(actionType == AnimationActionType.TigrCombo13){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_GreenHand_Finger2_L],direction,new Vector3(.4f,.4f,.4f)));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_GreenHand_Finger2_R],direction,new Vector3(.4f,.4f,.4f)));
				}else if(actionType == AnimationActionType.TigrCombo14){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_GreenHand_Finger2_L],direction,new Vector3(.4f,.4f,.4f)));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_GreenHand_Finger2_R],direction,new Vector3(.4f,.4f,.4f)));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_GreenHorns_Head],direction,new Vector3(.4f,.4f,.4f)));
				}else if(actionType == AnimationActionType.TigrCombo15){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_GreenHand_Finger2_L],direction,new Vector3(.4f,.4f,.4f)));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_GreenHand_Finger2_R],direction,new Vector3(.4f,.4f,.4f)));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_GreenHorns_Head],direction,new Vector3(.4f,.4f,.4f)));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_GreenWings_L],direction,new Vector3(.4f,.4f,.4f)));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_GreenWings_R],direction,new Vector3(.4f,.4f,.4f)));
				}if(actionType == AnimationActionType.TigrCombo16){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_GreenFireHorizon_Head],direction,new Vector3(.4f,.4f,.4f)));
				}else if(actionType == AnimationActionType.TigrCombo17){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_GreenHand_Finger2_L],direction,new Vector3(.4f,.4f,.4f)));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_GreenHand_Finger2_R],direction,new Vector3(.4f,.4f,.4f)));
				}else if(actionType == AnimationActionType.TigrCombo18){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_GreenHand_Finger2_L],direction,new Vector3(.4f,.4f,.4f)));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_GreenHand_Finger2_R],direction,new Vector3(.4f,.4f,.4f)));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_GreenHorns_Head],direction,new Vector3(.4f,.4f,.4f)));
				}else if(actionType == AnimationActionType.TigrCombo19){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_GreenHand_Finger2_L],direction,new Vector3(.4f,.4f,.4f)));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_GreenHand_Finger2_R],direction,new Vector3(.4f,.4f,.4f)));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_GreenHorns_Head],direction,new Vector3(.4f,.4f,.4f)));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_GreenWings_L],direction,new Vector3(.4f,.4f,.4f)));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_GreenWings_R],direction,new Vector3(.4f,.4f,.4f)));
				}else if(actionType == AnimationActionType.TigrCombo20){
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Dragon_GreenFireDiag_Head],direction,new Vector3(.4f,.4f,.4f)));
				}
			}
		}
		/// <summary>
		/// Plays the Vampire lightning pair after a fixed 2 s delay.
		/// </summary>
		private IEnumerator TestCombo9(DirectionType direction){
			// The wait happens inside this coroutine, so a caller returns at once; the table
			// entries are read only after the 2 s have passed.
			yield return new WaitForSeconds(2f);
			
			// This is the same pair Bat's Combo10 plays: the right initiator plus a target variant
			// picked by direction, both at 0.4.
			StartCoroutine(  PlayEffect(EffectsManager.gameFXData[EffectType.Vampir_Lighting_Initiator_R],direction,new Vector3(.4f,.4f,.4f)));
			EffectType et = EffectType.None;
			if(direction == DirectionType.Left){
				et = EffectType.Vampir_Lighting_VampireTargetL;
			}else{
				et = EffectType.Vampir_Lighting_VampireTargetR;
			}
			StartCoroutine(  PlayEffect(EffectsManager.gameFXData[et],direction,new Vector3(.4f,.4f,.4f)));
		}
		
		/// <summary>
		/// True only for reverse combos 2 through 11. Anything else is left unchanged by
		/// CheckComboKickEffect.
		/// </summary>
		private bool isReversCombo(AnimationActionType aat){
			// Trace: TigrReversCombo12 fails every test and returns false, so it reaches the
			// character branches unchanged, where no branch tests for it and nothing plays.
			if(aat == AnimationActionType.TigrReversCombo2 || 
			   aat == AnimationActionType.TigrReversCombo3 || 
			  aat == AnimationActionType.TigrReversCombo4 || 
			  aat == AnimationActionType.TigrReversCombo5 || 
			  aat == AnimationActionType.TigrReversCombo6 || 
			  aat == AnimationActionType.TigrReversCombo7 || 
			  aat == AnimationActionType.TigrReversCombo8 || 
			  aat == AnimationActionType.TigrReversCombo9 || 
			  aat == AnimationActionType.TigrReversCombo10 ||		
			  aat == AnimationActionType.TigrReversCombo11
			  ){
				return true;
			}
			return false;
		}

		/// <summary>
		/// Maps a reverse combo to its forward combo with the same number. Any other value is
		/// returned unchanged, so calling this without isReversCombo first gives the same result.
		/// </summary>
		private AnimationActionType GetReversCombo(AnimationActionType aat){
			// Each reverse combo maps to the forward combo with the same number, so the number
			// itself carries over unchanged.
			if(aat == AnimationActionType.TigrReversCombo2){ 
				return AnimationActionType.TigrCombo2;
			}else if(aat == AnimationActionType.TigrReversCombo3){
				return AnimationActionType.TigrCombo3;
			}else if(aat == AnimationActionType.TigrReversCombo4){
				return AnimationActionType.TigrCombo4;
			}else if(aat == AnimationActionType.TigrReversCombo5){
				return AnimationActionType.TigrCombo5;
			}else if(aat == AnimationActionType.TigrReversCombo6){
				return AnimationActionType.TigrCombo6;
			}else if(aat == AnimationActionType.TigrReversCombo7){
				return AnimationActionType.TigrCombo7;
			}
			else if(aat == AnimationActionType.TigrReversCombo8){
				return AnimationActionType.TigrCombo8;
			}
			else if(aat == AnimationActionType.TigrReversCombo9){
				return AnimationActionType.TigrCombo9;
			}
			else if(aat == AnimationActionType.TigrReversCombo10){
				return AnimationActionType.TigrCombo10;
			}
			else if(aat == AnimationActionType.TigrReversCombo11){
				return AnimationActionType.TigrCombo11;
			}
			else{
				// Returning the input unchanged is what lets CheckComboKickEffect pass any
				// non-reverse value through the character branches as it came in.
				return aat;
			}
		}
		
		/// <summary>
		/// Each condition requires actionType to equal several different values at once, so none
		/// can hold and the method always returns null. When a branch is reached, it writes the
		/// bone name into the shared gameFXData entry, which changes it for every later user.
		/// </summary>
		private mdl_EffectData GetTargerEffect(CharacterType opponent, AnimationActionType actionType){
			// The lookup runs before any test, so DoAction needs the TigrTarget entry present in
			// gameFXData on every call, whatever the action, even though the method then returns
			// null.
			mdl_EffectData md = EffectsManager.gameFXData[EffectType.TigrTarget];
			if(actionType == AnimationActionType.BigCombo3 && actionType == AnimationActionType.BigCombo2 && actionType == AnimationActionType.BigCombo1 && actionType == AnimationActionType.BigCombo3){
				md.efx_BoneName = "Bip001 HeadNub";
				return md;
			}
			if(actionType == AnimationActionType.CButtonKick && actionType == AnimationActionType.CButtonCombo2 && actionType == AnimationActionType.CButtonCombo1  && actionType == AnimationActionType.CButtonKick){
				md.efx_BoneName = "Bip001 HeadNub";
				return md;
			}
			if(actionType == AnimationActionType.CButtonCombo2CHit1 && actionType == AnimationActionType.VampireBloodAttack && actionType == AnimationActionType.CButtonCombo3 && actionType == AnimationActionType.CButtonCombo2CHit1){
				md.efx_BoneName = "Bip001 Spine";
				return md;
			}
			// This null is what DoAction tests before deciding whether to start the target effect.
			return null;
		}
		#region public methods
		
		/// <summary>
		/// Coroutine that spawns one effect after efx_Delay seconds, places it, scales it, orients
		/// it and schedules its fade. Nothing is spawned when efx_Preff is null. A sizeE of zero,
		/// which is the default, means "use the per-effect default scale" rather than a real zero
		/// scale.
		/// </summary>
		public IEnumerator PlayEffect(mdl_EffectData effectData, DirectionType direction, Vector3 sizeE=new Vector3(), CharacterType characterType=CharacterType.None)
		{
			// When the prefab is null the coroutine skips everything and only yields once at the
			// end, so a missing prefab is silently ignored.
			if(effectData.efx_Preff!=null)
			{
                
				// The delay runs before the bone lookup, so the position is read from the skeleton
				// as it is after the wait, not at the moment of the call.
				yield return new WaitForSeconds(effectData.efx_Delay);
				
				// The effect stays null until Instantiate creates it in one of the placement
				// branches.
				GameObject effect = null;
				// to_point is filled by FindeInChild through ref and stays null when the name is
				// not found.
				Transform to_point = null;
				// v3 starts at Vector3.zero, which is also the fallback spawn point when the bone
				// lookup below fails.
				Vector3 v3 = Vector3.zero;
				// Non-bone effects are spawned at a world position and are not made to follow a
				// bone. Bone effects are parented to the bone and move with it.
				if(effectData.efx_InBone==false)
				{
					// If the bone is not found, v3 stays Vector3.zero and the effect spawns at the
					// world origin without the offset.
					if(FindeInChild(effectData.efx_BoneName,ref to_point))
					{
						// The bone's world position is read here, after the efx_Delay wait, so it
						// reflects the pose at spawn time.
						v3 = to_point.position;
						// The offset is added in world axes, not in the bone's local axes. For
						// example, a bone at (1,2,0) with offset (0,0.5,0) gives (1,2.5,0)
						// whatever the bone's rotation.
						v3.x += effectData.efx_Offset.x;
						// Each axis is added separately; a zero offset leaves the effect exactly
						// on the bone's world position.
						v3.y += effectData.efx_Offset.y;
						v3.z += effectData.efx_Offset.z;
					}
	
					// Blood is dropped entirely when its spawn point is below y = -5. Because a
					// missing bone leaves v3 at zero, that case still passes this check.
					if(effectData.efx_Name == "Blood" || effectData.efx_Name == "BloodBody"){ 
                        // Trace: a Blood effect whose bone sits at y = -6 ends the coroutine here,
                        // so no effect is created and no fade is scheduled; at y = -5 exactly it
                        // still spawns.
                        if (v3.y < -5f)
							yield break;
					}
					// Instantiate is given v3 directly. The position is set again after parenting
					// so the effect keeps the world spot it was placed at.
					effect =  Instantiate(effectData.efx_Preff,v3,Quaternion.identity) as GameObject;
					// Renaming drops the "(Clone)" suffix Unity adds, so the spawned object
					// carries efx_Name in the hierarchy.
					effect.name = effectData.efx_Name;
					if(effect)
					{
						// These named effects stay unparented so they do not move or turn with the
						// fighter. All other non-bone effects become children of this component's
						// object.
						if(effectData.efx_Name != "Icicle_Target" && effectData.efx_Name != "Tiger_Fire_Target2" && effectData.efx_Name != "ScrollL" && effectData.efx_Name != "ScrollR")
							effect.transform.parent = transform;
						effect.transform.position = v3;
					}
				}
				else if(FindeInChild(effectData.efx_BoneName,ref to_point))
				{
				
					// A bone effect with an unknown bone name is never created, and the effect
					// then stays null.
					effect = Instantiate(effectData.efx_Preff,to_point.position,Quaternion.identity) as GameObject;
					// The bone branch applies no efx_Offset; the only displacement from the bone
					// is the fixed Jerk offset below.
					effect.name = effectData.efx_Name;
					// Assigning parent this way keeps the world position, so the localPosition
					// lines below are what actually place the effect relative to the bone.
					effect.transform.parent = to_point;
					
					// Jerk effects sit one unit off the bone: along local Z for most fighters, and
					// along local Y for the Vampire. The characterType argument only matters here.
					if(effectData.efx_Name == "JerkL" || effectData.efx_Name == "JerkR" ){
						if(characterType != CharacterType.Bat){
						// Trace: a non-Bat JerkL ends up one unit along the bone's local Z, in the
						// bone's space, so the bone's rotation and scale apply to that offset.
						effect.transform.localPosition = new Vector3(0,0,1f);
						}else {
						effect.transform.localPosition = new Vector3(0,1f,0);
						}
					}else{
					// Every other bone effect sits exactly on the bone's origin.
					effect.transform.localPosition = new Vector3(0,0,0);
					}
				}
			
				// Scale and rotation are applied after parenting, so localScale and
				// localEulerAngles are relative to the bone or to this object. An unparented
				// effect uses world values.
				if(effect!=null)
				{   
					// Effects in this list default to 0.4 scale and all others default to 1. An
					// explicit sizeE overrides both defaults.
					if(effectData.efx_Name == "BloodBody" || effectData.efx_Name == "BloodFoot" 
					   || effectData.efx_Name == "Bull_StoneFall" || effectData.efx_Name == "Monkey_FruitFall_Target"
					   || effectData.efx_Name == "Kangoo_ElectricGlove_Target"|| effectData.efx_Name == "Panda_Icicle_TargetMax"
					   || effectData.efx_Name == "Bull_Horseshoe_TargetMax" || effectData.efx_Name == "Panther_LightingMax_Target"
					   || effectData.efx_Name == "Wolf_TargetSmokeMax"|| effectData.efx_Name == "Kangoo_ElectricGloveMax_Target"
					   || effectData.efx_Name == "JerkL"|| effectData.efx_Name == "JerkR"
					   || effectData.efx_Name == "ScrollL" || effectData.efx_Name == "ScrollR"){
						// Passing new Vector3(0,0,0), as the fireball calls do, is treated the
						// same as passing no size and picks the default.
						if(sizeE == Vector3.zero)
						effect.transform.localScale = new Vector3(.4f,.4f,.4f);
						else
						effect.transform.localScale = sizeE;
					}else{
						// Trace: a sizeE of (2,2,2), as the Inju smoke passes, sets scale 2 in
						// either branch; a zero sizeE gives 1 here and 0.4 in the branch above.
						if(sizeE == Vector3.zero)
						effect.transform.localScale = new Vector3(1f,1f,1f);
						else
						effect.transform.localScale = sizeE;
					}
					
					// The rotation depends only on the effect name. The direction argument is
					// passed along, but GetDirection never reads it.
					effect.transform.localEulerAngles = GetDirection(direction,effectData.efx_Name);
					
					
					// Every spawned effect gets the same fixed
					// lifetime from WaitAndHideFX.
					StartCoroutine(WaitAndHideFX(effect));
				}

			}
			
			// The extra yield means the coroutine always takes at least one frame, even when
			// nothing was spawned.
			yield return null;
		}
		
		/// <summary>
		/// The fixed lifetime is 1 s of emission, then 4 s for the live particles to die out, then
		/// destruction at 5 s after spawn. Particles that live longer than 4 s are cut off.
		/// </summary>
		private IEnumerator WaitAndHideFX(GameObject effect){
			// Emission runs for 1 s after spawn, whatever the effect's own duration settings.
			yield return new WaitForSeconds(1f);
			// Stopping emission instead of destroying at once lets particles already in flight
			// finish naturally.
			HideEmmeter(effect);
			// This 4 s wait gives particles already emitted time to fade before the object goes.
			yield return new WaitForSeconds(4f);
			// Destroy removes the effect with all its children. For a bone-parented effect only
			// the effect goes, not the bone it hangs from.
			Destroy(effect);
		}
		
		/// <summary>
		/// This walks the whole hierarchy recursively, so nested particle systems at any depth stop
		/// emitting as well, not just the root.
		/// </summary>
		private void HideEmmeter(GameObject effect){
			
			// Objects without a ParticleSystem are skipped, but their children are still searched
			// below.
			ParticleSystem ps= effect.GetComponent<ParticleSystem>();
            if(ps!=null)
			{
				// Turning off emission stops new particles but leaves live ones playing out their
				// lifetime.
				ps.enableEmission = false;
			}
			
			if(effect.transform.childCount>0)
			{
				// Each child is visited once, and the recursion goes as deep as the hierarchy
				// does.
				for(int i=0; i<effect.transform.childCount; i++)
				{
					HideEmmeter(effect.transform.GetChild(i).gameObject);
				}
				
			}
		}
		
		/// <summary>
		/// Returns local Euler angles keyed by effect name. Names not listed here get no rotation.
		/// The first match wins, so a name should appear in only one check.
		/// </summary>
		public Vector3 GetDirection(DirectionType d,string name){
			
			// These two names are turned -90 degrees on X, and Icicle_Target below is turned +90
			// degrees on X.
			if(name == "Panther_Lighting_Target" || name == "Tiger_Fire_Target2"){
				// Effects are spawned with Quaternion.identity, so these angles are the whole
				// orientation, relative to the parent when there is one.
				return new Vector3(-90, 0, 0);
			}
			if(name == "Icicle_Target"){
				return new Vector3(90, 0, 0);
			}
			// A 90 degree turn about Y is shared by the two ground effects here and by the blood
			// group further down.
			if(name == "MoveSmokeDown" || name == "Blood_HitGround"){
				return new Vector3(0, 90, 0);
			}
			if(name == "Panda_Icicle_TargetMax"){
				// Panda_Icicle_TargetMax is the only name here that combines two axes.
				return new Vector3(90, 90, 0);
			}
			// The Jerk and falling effects map to zero rotation explicitly. This gives the same
			// result as the fallback but keeps them out of the later groups.
			if(name == "JerkL"){
				return new Vector3(0, 0, 0);
			}
			if(name == "JerkR"){
				return new Vector3(0, 0, 0);
			}
			if(name == "Bull_StoneFall" || name == "Monkey_FruitFall_Target"){
				return new Vector3(0, 0, 0);
			}
			if(name == "Blood" || name == "Blood_HitDown" || name == "Blood_HitTrail" || name == "Blood_HitDownTrail" || 
			   name == "Tiger_Fire_TargetMax" ||
			   name == "Vampir_BatTop_VampireTargetR" || name == "Vampir_BatTop_VampireTargetL"
			  ){
				// This group shares the same 90 degree Y turn as the ground effects above;
				// Tiger_Fire_TargetMax and the BatTop targets are rotated the same way as blood.
				return new Vector3(0, 90, 0);
			}
			// Any name not matched above gets zero rotation, including every effect spawned by
			// name from gameFXData that is not listed here.
			return Vector3.zero;
		}
		
		/// <summary>
		/// Searches the hierarchy under mainBone, mainBone included, for the first Transform whose
		/// name matches exactly. This needs mainBone to be assigned. It returns false and leaves
		/// to_point unchanged when nothing matches.
		/// </summary>
		public bool FindeInChild(string child_name,ref Transform to_point)
		{
			// GetComponentsInChildren allocates a new array on every lookup, and PlayEffect may
			// call it twice per effect.
			Transform[] children = mainBone.GetComponentsInChildren<Transform>();
			// The array lists mainBone and its descendants in hierarchy order, so when two bones
			// share a name the first in that order wins. Inactive bones are not returned by this
			// call, so an effect aimed at an inactive bone is treated as not found.
			foreach (var child in children) {
				if(child.gameObject.name == child_name)
				{
					// to_point is written only on a match, so a caller's previous value survives a
					// failed search.
					to_point = child;
					return true;
				}
			}
			return false;
		}
		
		/// <summary>
		/// Spawns a directional scroll effect. Any direction other than Left or Right plays
		/// nothing.
		/// </summary>
		public void PlayScrollFX(DirectionType direction)
		{
			// The direction is also passed on to PlayEffect, but GetDirection does not read it, so
			// only the chosen table entry differs between the two sides.
			if(direction == DirectionType.Left)
	        {
				StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Scroll_Left],direction));
			}
			else if(direction == DirectionType.Right)
			{
				StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Scroll_Right],direction));
			}
		}
		
		#endregion
		
		#region private methods
		
		/// <summary>
		/// Linear search of the inspector list. It returns the first entry with a matching type, or
		/// null when none matches.
		/// </summary>
		private Effect GetEffect(EffectType effectType)
		{
			// With duplicate EffectType entries, only the first in list order is ever returned.
			return Effects.Find(c=>c.EffectType == effectType);
		}
		
		/// <summary>
		/// Picks the blood variant for a hit. Ordinary hits get one of two random pairs, FireBall
		/// actions get delayed ground blood, and HeadHit gets the fall-down set.
		/// </summary>
		private void RandomBlood(DirectionType direction, AnimationActionType actionType)
		{
			// Fireball detection works on the enum name, so renaming an AnimationActionType member
			// changes which branch runs. Any member whose name contains "FireBall" counts.
			string attackType = actionType.ToString();
			// Trace: kick1 is not HeadHit and its name lacks "FireBall", so it takes the random
			// branch; HeadHit skips that branch and, lacking "FireBall", falls through to the
			// fall-down set.
			if(actionType != AnimationActionType.HeadHit && !attackType.Contains(("FireBall")))
			{
				// The integer Random.Range excludes the upper bound, so rand is 0 or 1 with equal
				// chance, and the default case never runs.
				int rand = UnityEngine.Random.Range(0,2);
				// Each case starts its pair in the same call, so both parts begin together and any
				// stagger comes from their efx_Delay values.
				switch (rand) {
				case 0:
					// Both pairs pass no size, so PlayEffect's name list decides their scale.
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Blood],direction));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Blood_HitTrail],direction));
					break;
				case 1:
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Blood_HitDown],direction));
					StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Blood_HitDownTrail],direction));
					break;
				default:
					break;
				}
			}
			else
				if(attackType.Contains(("FireBall")))
				{
					// Only the ground blood plays for FireBall actions; the 1 s wait is passed in,
					// and no direction is needed for it.
					StartCoroutine(PlayBloodOnGround(1));
				}
				else
			{
				// Only HeadHit reaches this branch, because every other non-FireBall action is
				// handled by the first branch.
				RandomFallDownBlood(direction, actionType);
			} 
		}
		
		/// <summary>
		/// Always plays the down-hit pair plus ground blood. The actionType parameter is not used.
		/// </summary>
		private void RandomFallDownBlood(DirectionType direction, AnimationActionType actionType)
		{
			// The down-hit pair starts at once, while the ground blood follows after its 1 s wait.
			StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Blood_HitDown],direction));
			StartCoroutine(PlayEffect(EffectsManager.gameFXData[EffectType.Blood_HitDownTrail],direction));
			StartCoroutine(PlayBloodOnGround(1));
		}
		/// <summary>
		/// Waits wTime seconds and then hands the root "Bip001" bone to EffectsManager. Nothing
		/// happens when that bone is missing.
		/// </summary>
		private IEnumerator PlayBloodOnGround(float wTime) //playing blood after FB
		{
			// The bone is looked up after the wait, so the position handed over is where the root
			// bone is at that moment.
			yield return new WaitForSeconds(wTime);
			Transform to_point = null;
			// The search is for the exact name "Bip001" under mainBone, using the same lookup as
			// PlayEffect.
			if(FindeInChild("Bip001", ref to_point)){
				EffectsManager.PlayBloodOnGround(to_point);
			}
		}
		#endregion
	}
}
