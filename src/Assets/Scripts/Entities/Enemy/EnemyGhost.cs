/*
 * Runs a ghost enemy that stays hidden until the player is sighted, then appears and chases and
 * lunges. A sighting makes it angry for a while, and while angry it acts as if the player were
 * still in sight. After a stretch without the player, it hides again.
 */
using System;
using UnityEngine;

public class EnemyGhost : EnemyMoving {

	public NPCMoodProximity moodController;
	public float lungeTime = 0.5f; //how long she goes while lunging - happens just before actual attack
	public float lungeSpeed = 10f; //how fast she goes while lunging
	public float angeredTime = 2.0f; //how long she stays angry with you after one sighting- probably not very long but don't want let go after one sighting
	public float idleTimeBeforeHide = 5.0f;
	public float appearWait = 3f;
	
	/// <summary>
	/// This counts down the Appear animation. The ghost becomes active only once it reaches zero.
	/// </summary>
	protected float _appearCounter;
	protected float _idleTime;
	protected bool  _hiding;
	private Vector3 _lungeVector = Vector3.zero;
	private float _angeredCounter;
	
	protected override void Start() {
		base.Start();
		_hiding = true;
		currentAction = CreatureAction.Hiding;
		if(!sightTrigger) {
			throw new Exception ("Ghosts must have a sight trigger set up!");
		}
	}

	protected override void Update() {
		if(_angeredCounter > 0f) {
			// Anger decays before the base update, so this frame's sight checks see the reduced
			// value.
			_angeredCounter -= Time.deltaTime;
		}
		base.Update();
	}

	protected override void UpdateAlive() {
		if(_appearCounter > 0f) {
			_appearCounter -= Time.deltaTime;
			// The mood controller is active only while the ghost is visible.
			if(_hiding && _appearCounter <= 0f) {
				_hiding = false;
				if(moodController) moodController.gameObject.SetActive(!_hiding);
				currentAction = CreatureAction.None;
			}
		}
		base.UpdateAlive();
	}
	
	public override void PlayerJustSighted() {
		if(sightedMod != 1f) {
			(sightTrigger.collider as SphereCollider).radius = _sightRadius * sightedMod;
		}
		if(MusicController.instance) {
			MusicController.instance.QueueMusic(MusicQueue.Combat);
		}
		animator.SetBool("PlayerSighted", true);
		// Entering from hiding, anger lasts appearWait plus angeredTime, which is 5 s with the
		// defaults, so it outlasts the appearance.
		if(currentAction == CreatureAction.Hiding && _hiding) {
			animator.SetTrigger("Appear");
			currentAction = CreatureAction.Appearing;
			_appearCounter = appearWait;
			_angeredCounter = _appearCounter + angeredTime;
		}
	}
	
	public override void PlayerJustOutOfSight() {
		base.PlayerJustOutOfSight();
		_idleTime = idleTimeBeforeHide;
		if(currentAction == CreatureAction.Chasing) {
			currentAction = CreatureAction.None;
		}
	}
	
	public override void UpdatePlayerInSight() {
		if(!_playerSighted) {
			_playerSighted = true;
			PlayerJustSighted();
		}
		if(!_hiding && currentAction != CreatureAction.Hit) {
			// After anger ends, a player standing still outside the attack trigger no longer draws
			// a chase.
			if(_angeredCounter > 0f || _attackTimer > 0f || Player.instance.moving || attackTrigger.playerIsPresent) {
				currentAction = CreatureAction.Chasing;
				UpdateAttack();
				// The ghost only steps toward its target when it is not mid-attack and the player
				// is outside the attack trigger.
				if(_attackTimer <= 0f && !attackTrigger.playerIsPresent) {
					MoveTowardTarget();
				}
			}
		}
	}
	
	public override void UpdateNoPlayerInSight() {
		if(_angeredCounter <= 0f) {
			base.UpdateNoPlayerInSight();
			// Once Hide has run, _idleTime is at or below zero, so the countdown stops until the
			// player is next lost from sight.
			if(!_hiding && _idleTime >= 0f) {
				_idleTime -= Time.deltaTime;
				if(_idleTime <= 0f) {
					Hide();
				}
			}
		} else {
			UpdatePlayerInSight();
		}
	}
	
	public override void UpdateAttack() {
		if(_attackTimer > 0f && _attackTimer <= (attackDuration - damageOnTime + lungeTime)) {
			// The lunge moves only horizontally, dropping the vector's y component.
			transform.position += new Vector3(_lungeVector.x, 0f, _lungeVector.z) * Time.deltaTime;
		}
		base.UpdateAttack();
	}
	
	public override void OnAttack() {
		base.OnAttack();
		// The lunge direction is fixed when the attack starts and does not track the player
		// afterward.
		_lungeVector = _vectorToTarget.normalized * lungeSpeed;
	}

	protected virtual void Hide() {
		// Hiding is ignored while the Appear animation is playing.
		if(currentAction != CreatureAction.Appearing) {
			_hiding = true;
			if(moodController) moodController.gameObject.SetActive(!_hiding);
			_appearCounter = 0f;
			if(UnityEngine.Random.Range(0f, 1f) < 0.1f) {
				animator.SetTrigger("Silly");
			}
			else {
				animator.SetTrigger("Hide");
			}
			currentAction = CreatureAction.Hiding;
		}
	}
	
	public override void OnIced() {
		if(_hiding) {
			// The ice cube is short when the ghost is hidden and tall when it has appeared. It is
			// resized before base freezing runs.
			iceCubeOffset.y = 0f;
			iceCubeScale.y = 2f;
		} else {
			iceCubeOffset.y = 5f;
			iceCubeScale.y = 6f;
		}
		if(_iceCube) {
			_iceCube.transform.localPosition = iceCubeOffset;
			_iceCube.transform.localScale = iceCubeScale;
		}
		base.OnIced();
	}
}
