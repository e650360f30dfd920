/*
 * Runs a stationary frog enemy that watches for the player, warns, then shoots its tongue at where
 * the player stood and pulls it back. UpdateAlive drives one phase per frame, checked in order:
 * attacking, then tongue-retract delay, then warning, then idle, else start a warning. These flags
 * and timers are shared by the timer methods and cleared together by OnIced. Freezing stops
 * everything, and after thawing the frog stays paused for two more seconds.
 */
using System;
using UnityEngine;
using System.Collections;

public class EnemyFrog : Enemy {

	public AnchoredLineRenderer tongue;

	private Renderer _tongueRenderer;

	public GameObject tongueTarget;

	private Renderer _tongueTargetRenderer;

	public GameObject tongueBackMesh;

	private Renderer _tongueBackRenderer;

	public Transform tongueTargetPivot;

	public Transform tongueBackPivot;

	public AudioClip attackRetract;

	public AudioClip slap;

	public GameObject lilyPad;

	public GameObject sprites;

	private Vector3 _attackPoint;

	private Vector3 _playerPosition;

	private Vector3 _tongueStartPosition;

	private Vector3 _attackDirection;

	private float _facingAngle;

	private float _tongueStartDistance;

	private float _playerDistance;

	private float _agroRange;

	private float _timerAttacking;

	private float _timerWarning;

	private float _timerIdle;

	private float _timeForIdle;

	private float _timerDelay;

	private bool _isAttacking;

	private bool _inAttackArc;

	private bool _validTarget;

	private bool _isTongueExtended;

	private bool _isWarning;

	private bool _isSpriteFlipped;

	private bool _isTongueFlipped;

	private bool _toggleIdleAnimation;

	private bool _isAttackPoint;

	private bool _thawing;

	private float _speedTongueExtend = 25f;

	private float _speedTongueRetract = 50f;

	private float _timeForAttacking = 0.65f;

	private float _timeForWarning = 1.25f;

	private float _timeForDelay = 1f;

	protected override void Awake() {
		// The lily pad is moved under the frog's parent before base setup, so it becomes a sibling
		// and no longer follows the frog's transform.
		if(lilyPad) {
			lilyPad.transform.parent = transform.parent;
		}
		base.Awake();
	}

	protected override void Start() {
		base.Start();
		hasFrozenAnimation = true;
		_agroRange = 15f;
		_timeForIdle = UnityEngine.Random.Range(9f, 12f);
		// This world position is where the tongue tip rests. Retraction and freezing return the
		// tip here, and it is recorded only once.
		_tongueStartPosition = tongueTarget.transform.position;
		_tongueRenderer = tongue.GetComponent<Renderer>();
		_tongueTargetRenderer = tongueTarget.GetComponent<Renderer>();
		_tongueBackRenderer = tongueBackMesh.GetComponent<Renderer>();
		_tongueRenderer.enabled = false;
		_tongueTargetRenderer.enabled = false;
		_tongueBackRenderer.enabled = false;
	}

	protected override void UpdateAlive() {
		// Hit, frozen and the two-second post-thaw window all pause the frog's logic entirely.
		if(currentAction == CreatureAction.Hit || currentAction == CreatureAction.Frozen || _thawing) {
			return;
		}
		_playerPosition = Player.instance.transform.position;
		_playerDistance = Vector3.Distance(transform.position, _playerPosition);
		_tongueStartDistance = Vector3.Distance(tongueTarget.transform.position, _tongueStartPosition);
		if(_facingAngle < 0) {
			_facingAngle = -_facingAngle;
		}
		_facingAngle = Mathf.Atan2(transform.position.z - Player.instance.transform.position.z, transform.position.x - Player.instance.transform.position.x) * Mathf.Rad2Deg;

		// A player in range on the lower-z side is always in the arc. Beyond the 15-unit range the
		// flag keeps its previous value until an attack ends and clears it.
		if(_playerDistance <= _agroRange && Player.instance.transform.position.z < transform.position.z) {
			_inAttackArc = true;
		}
		else if(_playerDistance <= _agroRange && Player.instance.transform.position.z >= transform.position.z) {
			// The angle runs from player to frog, so a player on the higher-z side gives an angle
			// between 0 and -180. The -120 to -60 band is a 60° cone where the player is nearly
			// straight along +z, and that cone is excluded.
			if(_facingAngle >= -120f && _facingAngle <= -60f) {
				_inAttackArc = false;
			}
			else {
				_inAttackArc = (_facingAngle < 67.5f || _facingAngle > 112.5f) ? true : false;
			}
		}

		if(_isAttacking) {
			UpdateAttackingTimer();
		} else if (_isTongueExtended) {
			UpdateDelayTimer();
		}
		else if (_isWarning) {
			UpdateWarningTimer();
		} else if (!_inAttackArc) {
			UpdateIdleTimer();
		} else {
			// The frog turns to face the player only when the sprite's flip state doesn't match
			// which side of it the player is on.
			if ((_isSpriteFlipped && (_playerPosition.x < transform.position.x)) || (!_isSpriteFlipped && (_playerPosition.x > transform.position.x))) {
				CalibrateFacing();
			}
			_isWarning = true;
			animator.SetBool("Warning", true);
		}
	}

	public void UpdateWarningTimer() {
		_timerWarning += Time.deltaTime;
		if(_timerWarning >= _timeForWarning) {
			// The target is locked once per attack cycle. The flag is cleared only when the
			// retract delay ends or the frog is frozen.
			if(!_isAttackPoint) {
				if(_inAttackArc) {
					_validTarget = true;
					_isAttackPoint = true;
					_attackDirection = (_playerPosition - tongueTarget.transform.position).normalized;
					// The aim point is 25 units along the direction from the tongue tip to the
					// player's position when the warning ends, not where the player moves to
					// later.
					_attackPoint = tongueTarget.transform.position + (_attackDirection * _speedTongueExtend);
				} else {
					_validTarget = false;
				}
			}
			_timerWarning = 0.0f;
			_isWarning = false;
			animator.SetBool("Warning", false);
			if(_validTarget) {
				_tongueRenderer.enabled = true;
				_tongueTargetRenderer.enabled = true;
				_tongueBackRenderer.enabled = true;
				// Both flags are set together. While attacking, its timer runs first, and once
				// attacking ends the same frames fall through to the retract delay.
				_isAttacking = true;
				animator.SetTrigger("Attack");
				_isTongueExtended = true;
				animator.SetBool("Tongue", true);
			}
		}
	}

	public void UpdateAttackingTimer() {
		_timerAttacking += Time.deltaTime;
		if(_validTarget) {
			tongueTargetPivot.LookAt(_attackPoint);
			tongueBackPivot.LookAt(_attackPoint); // LookAt function needed for accurate positioning
			// At 25 units per second over the 0.65 s attack, the tip travels about 16.25 units.
			tongueTarget.transform.position += (_attackDirection * _speedTongueExtend) * Time.deltaTime;
		}
		if(_timerAttacking >= _timeForAttacking) {
			_timerAttacking = 0.0f;
			_isAttacking = false;
			_inAttackArc = false;
			_audioSource.PlayOneShot(attackRetract);
		}
	}

	public void UpdateDelayTimer() {
		_timerDelay += Time.deltaTime;
		if(_tongueStartDistance >= 0.25f) {
			// Retracting at 50 units per second, a 16.25-unit tongue is back in about 0.33 s. The
			// 1 s delay therefore always outlasts the retraction, and the renderers are hidden
			// within 0.25 units of rest.
			tongueTarget.transform.position = Vector3.MoveTowards(tongueTarget.transform.position, _tongueStartPosition, _speedTongueRetract * Time.deltaTime);
		}
		else {
			_tongueRenderer.enabled = false;
			_tongueTargetRenderer.enabled = false;
			_tongueBackRenderer.enabled = false;
		}
		if(_timerDelay >= _timeForDelay) {
			_timerDelay = 0.0f;
			_isAttackPoint = false;
			_isTongueExtended = false;
			animator.SetBool("Tongue", false);
		}
	}

	public void UpdateIdleTimer() {
		_timerIdle += Time.deltaTime;
		// Each elapsed interval picks a fresh 9–12 s wait and alternates between the IdleA and
		// IdleB triggers.
		if(_timerIdle >= _timeForIdle) {
			_timeForIdle = UnityEngine.Random.Range(9f, 12f);
			if(!_toggleIdleAnimation) {
				animator.SetTrigger("IdleA");
			}
			else {
				animator.SetTrigger("IdleB");
			}
			_timerIdle = 0.0f;
			_toggleIdleAnimation = !_toggleIdleAnimation;
		}
	}

	public void CalibrateFacing() { // Flip facing of object
		sprites.transform.localScale = new Vector3(-sprites.transform.localScale.x, sprites.transform.localScale.y, sprites.transform.localScale.z);
		// The flag is read back from the sign of the x scale, so it stays true to the actual scale
		// after each flip.
		_isSpriteFlipped = sprites.transform.localScale.x < 0f ? true : false;
	}

	public override void OnIced() {
		if(currentAction == CreatureAction.Dying || currentAction == CreatureAction.Dead) {
		}
		else {
			animator.SetBool("Ice", true);
			// A thaw countdown is armed only when thawTime is positive.
			if (thawTime > 0f) {
				_shouldThaw = true;
				_thawCounter = thawTime;
			}
			// The Freeze trigger or animator shutdown happens only on the first freeze, so icing
			// an already frozen frog doesn't restart it.
			if (currentAction != CreatureAction.Frozen) {
				if (hasFrozenAnimation) {
					animator.SetTrigger("Freeze");
				} else {
					animator.enabled = false;
				}
			}
			currentAction = CreatureAction.Frozen;
			animator.SetBool("Attacking", false);
			// Every phase flag and timer is reset, so after thawing the frog starts again from
			// idle or a fresh warning.
			_validTarget = false;
			_isAttacking = false;
			_isWarning = false;
			_isAttackPoint = false;
			_isTongueExtended = false;
			_timerDelay = 0.0f;
			_timerIdle = 0.0f;
			_timerAttacking = 0.0f;
			_timerWarning = 0.0f;
			animator.SetBool("Tongue", false);
			tongueTarget.transform.position = _tongueStartPosition; // Lazy fix for retracting tongue if frozen
			_tongueRenderer.enabled = false;
			_tongueTargetRenderer.enabled = false;
			_tongueBackRenderer.enabled = false;
		}
	}

	protected override void OnThaw() {
		currentAction = CreatureAction.None;
		animator.SetBool("Ice", false);
		_thawing = true;
		// The coroutine keeps _thawing set for 2 s, and UpdateAlive stays paused during that time.
		StartCoroutine(WaitForThaw());
	}

	private IEnumerator WaitForThaw() {
		yield return new WaitForSeconds(2.0f);
		_thawing = false;
		yield break;
	}

	public override void HitPlayer() {
		_audioSource.PlayOneShot(slap);
		base.HitPlayer();
	}

}
