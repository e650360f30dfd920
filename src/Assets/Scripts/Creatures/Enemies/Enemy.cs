using System;
using System.Collections.Generic;
using UnityEngine;

public enum CreatureAction { None, Patroling, Chasing, Wandering, Fleeing, Hit, Dying, Dead, Hiding, Appearing, Frozen, Attack1, Attack2, Attack3 }

public enum CreatureAttitude { Hostile, Frightened }

public enum DamageSource { Generic, Sword, InkDestroy, Rat }

public enum Facing { Left, Right }

public class Enemy : MonoBehaviour
{
    // fields
    public CreatureAction currentAction;
    public CreatureAttitude attidude;
    public Animator animator;
    public Vector3 targetPosition;
    public PlayerTrigger attackTrigger;
    public PlayerTrigger damageTrigger;
    public PlayerTrigger sightTrigger;
    public float health;
    public float maxHealth;
    public float hitAnimThreshold;
    public float damage;
    public DamageSource damageSource;
    public float aegisTime;
    public float sightedMod;
    public bool sightBlocked;
    public float knockBackMultiplier;
    public float attackDuration;
    public float damageOnTime;
    public bool checkLiquids;
    public string defaultStateName;
    public bool hasFrozenAnimation;
    public float thawTime;
    public Vector3 iceCubeOffset;
    public Vector3 iceCubeScale;
    public new Collider collider;
    public new Rigidbody rigidbody;

    protected Vector3 _vectorToTarget;
    protected float _attackTimer;
    protected float _chooseBuffer;
    protected bool _playerSighted;
    protected float _sightRadius;
    protected float _aegisCounter;
    protected Swordable _swordable;
    protected float _damageFlashCounter;
    protected List<Renderer> _renderers;
    protected bool _redFlash;
    protected Color _defaultColor;
    protected Color _damageColor;
    protected GameObject _iceCube;
    protected bool _shouldThaw;
    protected float _thawCounter;
    protected AudioSource _audioSource;

    // overridable methods
    protected virtual void Awake() => throw null;
    protected virtual void Start() => throw null;
    protected virtual void Update() => throw null;
    protected virtual void UpdateAlive() => throw null;
    protected virtual void PlayHitAnim() => throw null;
    protected virtual void OnThaw() => throw null;
    public virtual void PlayerJustSighted() => throw null;
    public virtual void PlayerJustOutOfSight() => throw null;
    public virtual void UpdatePlayerInSight() => throw null;
    public virtual void UpdateNoPlayerInSight() => throw null;
    public virtual void UpdateAttack() => throw null;
    public virtual void OnAttack() => throw null;
    public virtual void HitPlayer() => throw null;
    public virtual bool Hurt(float amount = 1f, DamageSource damageSource = DamageSource.Generic, KnockBack knockBack = null) => throw null;
    public virtual bool Die() => throw null;
    public virtual void DeathComplete() => throw null;
    public virtual void OnIced() => throw null;
    public virtual void OnWater() => throw null;
}
