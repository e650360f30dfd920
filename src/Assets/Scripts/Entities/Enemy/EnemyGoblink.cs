/*
 * Runs a shielded goblin-type enemy that can sleep, wakes nearby sleepers through "goblink"
 * messages, and charges while its shield holds. Once enough damage breaks the shield, it turns to
 * flee unless it is marked never frightened. Shield breaks and wake-ups are flagged by hit
 * handling and carried out later in UpdateAlive. UpdateAlive also pauses for the alert animation
 * and a short wake delay.
 */
using System;
using UnityEngine;

public class EnemyGoblink : EnemyMoving {

	[Header("Goblink")]
	public bool sleeping = false;
	public int idleActions = 0;
	public float idleTime = 0.5f;
	
	public GameObject shield;
	
	[Tooltip("The time the goblink's alert animation takes")]
	public float alertTime;

	public bool wakeTrigger;
	
	private bool _hasShield = true;
	private float _wakeTime = 0.25f;

	private float _facing;
	
	private float _alertCounter;
	
	private bool _needShieldBreak;
	private float _wakeCounter;
	
	private bool _hasSightedPlayer = false;
	
	public bool neverFrightened;

	protected override void Start() {
		base.Start();
		aegisTime = 0.75f;
		speed = 2f;
		damage = 3f;
		health = 12f;
		sleeping = false;
		if(sleeping) {
			animator.SetBool("Sleeping", true);
			if(UnityEngine.Random.value > 0.5f) {
				animator.Play("Sleep", 0, UnityEngine.Random.Range(0f, 0.5f));
			}
			else {
				animator.Play("Sleep2", 0, UnityEngine.Random.Range(0f, 0.5f));
			}
			rigidbody.isKinematic = true;
		}
		// The subscription is removed in OnDestroy.
		Messenger.instance.Subscribe("goblink", OnGoblinkMessage);
	}

	public override void PlayerJustOutOfSight() {
		base.PlayerJustOutOfSight();
		speed = _originalSpeed;
		animator.SetBool("Charge", false);
		animator.SetBool("Retreat", false);
	}
	
	public override void PlayerJustSighted() {
		base.PlayerJustSighted();
		// Sighting sets speed to 2.5 times _originalSpeed. Losing sight restores it.
		speed = _originalSpeed * 2.5f;
		animator.SetTrigger("Alert");
		_alertCounter = alertTime;
		_hasSightedPlayer = true;
		sightBlocked = false;
		
		if(attidude == CreatureAttitude.Frightened) {
			currentAction = CreatureAction.Fleeing; // Flee standard delay
			animator.SetBool("Retreat", true);
		}
	}
	
	protected override void UpdateAlive() {
		
		if(wakeTrigger && _aegisCounter < (aegisTime * 0.9f)) { //Allow some tolerance so player doesn't just stand immune in front of a sleeping one.
			wakeTrigger = false;
			Wake();
		}

		// For 0.25 s after waking, all behaviour is paused.
		if(_wakeCounter > 0f) {
			_wakeCounter -= Time.deltaTime;
			return;
		}

		if(sleeping) {
			return;
		}

		// The break is deferred until the hit reaction ends, so the shield doesn't vanish
		// mid-knockback.
		if(currentAction != CreatureAction.Hit && _needShieldBreak) {
			_needShieldBreak = false;
			_hasShield = false;
			if(shield) {
				shield.GetComponent<Renderer>().enabled = false;
			}
			if(neverFrightened) {
				animator.SetBool("Shield", false);
				animator.SetBool("Charge", true);
				animator.SetBool("Retreat", false);
				currentAction = CreatureAction.Chasing;
				attidude = CreatureAttitude.Hostile;
			}
			else {
				animator.SetBool("Shield", false);
				animator.SetBool("Charge", false);
				animator.SetBool("Retreat", true);
				currentAction = CreatureAction.Fleeing; // Flee standard delay
				attidude = CreatureAttitude.Frightened;
			}
			// Once broken, the sight radius returns to its base size, and the shorter
			// invulnerability window makes a shieldless goblink easier to hit repeatedly.
			sightedMod = 1f;
			(sightTrigger.collider as SphereCollider).radius = _sightRadius;
			aegisTime = 0.35f;
		}
		
		if(_alertCounter > 0f) {
			_alertCounter -= Time.deltaTime;
			// Behaviour stays paused until the alert animation ends. It then charges if shielded
			// and retreats otherwise.
			if(_alertCounter > 0f) {
				return;
			}
			if(_hasShield) {
				animator.SetBool("Charge", true);
				animator.SetBool("Retreat", false);
			}
			else {
				animator.SetBool("Charge", false);
				animator.SetBool("Retreat", true);
			}
		}

		if(!_hasSightedPlayer) {
			float sightDiff = Mathf.Abs(Player.instance.transform.position.y - transform.position.y);
			// Until the first sighting, the player is invisible to it if the height difference
			// exceeds 75% of their combined half-heights. For example, half-heights of 1 and 1
			// give a 1.5-unit threshold.
			float sightThreshold = (collider.bounds.extents.y + Player.instance.collider.bounds.extents.y) * 0.75f;
			sightBlocked = sightDiff > sightThreshold;
		}

		base.UpdateAlive();
	}
	
	public void Wake() {
		if(sleeping) {
			_wakeCounter = _wakeTime;
			sleeping = false;
			rigidbody.isKinematic = false;
			animator.SetBool("Sleeping", false);
			(sightTrigger.collider as SphereCollider).radius = _sightRadius * sightedMod;
			// Other sleeping goblinks within 16 units wake on this message and publish their own,
			// so a wake can chain outward.
			Messenger.instance.Publish("goblink", new Message(this, "wakedistance"));
		}
	}
	
	public override void UpdatePlayerInSight() {
		if(attidude == CreatureAttitude.Frightened) {
			if(currentAction == CreatureAction.Fleeing && _attackTimer <= 0f) {
				// While fleeing, the vector is reversed so it points from the player toward the
				// goblink.
				_vectorToTarget = transform.position - Player.instance.transform.position;
			}
			else {
				if(currentAction == CreatureAction.None) {
					currentAction = CreatureAction.Chasing;
					animator.SetBool("Retreat", false);
					animator.SetBool("Charge", true);
				}
			}
		}
		base.UpdatePlayerInSight();
	}
	
	public override void OnWater() {
		base.OnWater();
		if(attidude == CreatureAttitude.Frightened) {
			currentAction = CreatureAction.None;
			animator.SetBool("Retreat", false);
		}
	}
	
	protected override void PlayHitAnim() {
		// With a maximum health of 12, the shield breaks on a hit that leaves health below 7.8.
		if(health < (maxHealth * 0.65f) && _hasShield && !sleeping) {
			knockBackMultiplier = 0.25f;
			animator.SetTrigger("ShieldBreak");
			_needShieldBreak = true;
		}
		base.PlayHitAnim();
		if(sleeping) {
			wakeTrigger = true;
		}
	}
	
	public override bool Hurt(float amount = 1f, DamageSource damageSource = DamageSource.Generic, KnockBack knockBack = null) {
		if(damageSource == DamageSource.InkDestroy) {
			// For example, an ink-destroy hit of 4 becomes 12.
			amount *= 3f;
		}
		return base.Hurt(amount, damageSource, knockBack);
	}
	
	public override void UpdateFacing() {
		// _facing eases between -1 and 1 at one unit per second, weighting layer 1 for the left
		// and layer 2 for the right. Inside the ±0.333 dead zone it eases back to zero, snapping
		// once within 0.1.
		Vector3 toPlayer = _vectorToTarget.normalized;
		if(toPlayer.x > 0.333) {
			if(_facing < 1f) {
				_facing += Time.deltaTime;
				if(_facing > 1f) {
					_facing = 1f;
				}
				animator.SetLayerWeight(1, 0f);
				animator.SetLayerWeight(2, _facing);
			}
		} else if(toPlayer.x < -0.333) {
			if(_facing > -1f) {
				_facing -= Time.deltaTime;
				if(_facing < -1f) {
					_facing = -1f;
				}
				animator.SetLayerWeight(1, Mathf.Abs(_facing));
				animator.SetLayerWeight(2, 0f);
			}
		} else if(_facing != 0f) {
			if(Mathf.Abs(_facing) < 0.1f) {
				_facing = 0f;
			}
			if(_facing > 0f) {
				_facing -= Time.deltaTime;
				animator.SetLayerWeight(1, 0f);
				animator.SetLayerWeight(2, _facing);
			} else {
				_facing += Time.deltaTime;
				animator.SetLayerWeight(1, Mathf.Abs(_facing));
				animator.SetLayerWeight(2, 0f);
			}
		}
	}
	
	private void OnGoblinkMessage(Message message) {
		if(sleeping) {
			if(message.message == "wakedistance") {
				MonoBehaviour other = message.sender as MonoBehaviour;
				if(other && Vector3.Distance(transform.position, other.transform.position) < 16f) {
					Wake();
				}
			}
			else if(message.message == "wake") {
				Wake();
			}
		}
	}
	
	public override bool Die() {
		animator.SetBool("Dead", true);
		return base.Die();
	}
	
	private void OnDestroy() {
		if(Messenger.instance) {
			// Other goblinks are told this one is gone before it stops listening.
			Messenger.instance.Publish("goblink", new Message(this, "destroyed"));
			if(Messenger.instance) {
				Messenger.instance.Unsubscribe("goblink", OnGoblinkMessage);
			}
		}
	}
}
