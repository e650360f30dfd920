using System.Collections.Generic;
using UnityEngine;

public enum CreatureAction { None, Patroling, Chasing, Wandering, Fleeing, Hit, Dying, Dead, Hiding, Appearing, Frozen, Attack1, Attack2, Attack3 }

public enum CreatureAttitude { Hostile, Frightened }

public enum DamageSource { Generic, Sword, InkDestroy, Rat }

public enum Facing { Left, Right }

public class Enemy : MonoBehaviour
{
    public CreatureAction currentAction;
    public CreatureAttitude attidude;
    public Animator animator;
    public Vector3 targetPosition;
    public PlayerTrigger attackTrigger;
    public PlayerTrigger damageTrigger;
    public PlayerTrigger sightTrigger;
    public float health = 3f;
    public float maxHealth = 3f;
    public float hitAnimThreshold;
    public float damage;
    public DamageSource damageSource;
    public float aegisTime;
    public float sightedMod = 1f;
    public bool sightBlocked;
    public float knockBackMultiplier = 1f;
    public float attackDuration;
    public float damageOnTime;
    public bool checkLiquids;
    public string defaultStateName = "Idle";
    public bool hasFrozenAnimation;
    public float thawTime;
    public Vector3 iceCubeOffset;
    public Vector3 iceCubeScale = Vector3.one;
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
    protected Color _defaultColor = Color.white;
    protected Color _damageColor = Color.red;
    protected GameObject _iceCube;
    protected bool _shouldThaw;
    protected float _thawCounter;
    protected AudioSource _audioSource;

    protected float _flashDuration = 0.2f;
    protected float _hitDuration = 0.5f;
    protected float _deathDuration = 1f;
    protected float _hitCounter;
    protected float _deathCounter;
    protected float _damageSinceHitAnim;
    protected CreatureAction _actionBeforeHit;
    protected Vector3 _dryPosition;

    protected virtual void Awake()
    {
        collider = GetComponent<Collider>();
        rigidbody = GetComponent<Rigidbody>();
        if (!animator)
        {
            animator = GetComponentInChildren<Animator>();
        }
        _audioSource = GetComponent<AudioSource>();
        if (!_audioSource)
        {
            _audioSource = gameObject.AddComponent<AudioSource>();
        }
        _swordable = GetComponent<Swordable>();
        _renderers = new List<Renderer>(GetComponentsInChildren<Renderer>());
    }

    protected virtual void Start()
    {
        if (sightTrigger)
        {
            _sightRadius = (sightTrigger.collider as SphereCollider).radius;
        }
        _dryPosition = transform.position;
    }

    protected virtual void Update()
    {
        if (_aegisCounter > 0)
        {
            _aegisCounter -= Time.deltaTime;
        }

        if (_damageFlashCounter > 0 && currentAction != CreatureAction.Dying)
        {
            _damageFlashCounter -= Time.deltaTime;
            if (_damageFlashCounter <= 0)
            {
                SetColor(_defaultColor);
            }
        }

        if (currentAction == CreatureAction.Hit)
        {
            _hitCounter -= Time.deltaTime;
            if (_hitCounter <= 0)
            {
                currentAction = _actionBeforeHit;
            }
        }

        if (currentAction == CreatureAction.Frozen)
        {
            if (_shouldThaw)
            {
                _thawCounter -= Time.deltaTime;
                if (_thawCounter <= 0)
                {
                    _shouldThaw = false;
                    OnThaw();
                }
            }
        }
        else if (currentAction == CreatureAction.Dying)
        {
            _deathCounter -= Time.deltaTime;
            if (_deathCounter <= 0)
            {
                DeathComplete();
            }
        }
        else if (currentAction != CreatureAction.Dead)
        {
            if (damageTrigger && damageTrigger.playerIsPresent)
            {
                HitPlayer();
            }
            UpdateAlive();
        }
    }

    protected virtual void UpdateAlive()
    {
        if (checkLiquids && Liquids.instance && !Liquids.instance.CheckCollision(this))
        {
            _dryPosition = transform.position;
        }

        if (sightTrigger && sightTrigger.playerIsPresent && !sightBlocked)
        {
            _vectorToTarget = Player.instance.transform.position - transform.position;
            UpdatePlayerInSight();
        }
        else
        {
            UpdateNoPlayerInSight();
        }
    }

    protected virtual void PlayHitAnim()
    {
        animator.SetTrigger("Hit");
        if (currentAction != CreatureAction.Hit)
        {
            _actionBeforeHit = currentAction;
        }
        currentAction = CreatureAction.Hit;
        _hitCounter = _hitDuration;
    }

    protected virtual void OnThaw()
    {
        currentAction = CreatureAction.None;
        animator.enabled = true;
        _iceCube.SetActive(false);
    }

    public virtual void PlayerJustSighted()
    {
        if (sightedMod != 1f)
        {
            (sightTrigger.collider as SphereCollider).radius = _sightRadius * sightedMod;
        }
        if (MusicController.instance)
        {
            MusicController.instance.QueueMusic(MusicQueue.Combat);
        }
        animator.SetBool("PlayerSighted", true);
    }

    public virtual void PlayerJustOutOfSight()
    {
        (sightTrigger.collider as SphereCollider).radius = _sightRadius;
        animator.SetBool("PlayerSighted", false);
    }

    public virtual void UpdatePlayerInSight()
    {
        if (!_playerSighted)
        {
            _playerSighted = true;
            PlayerJustSighted();
        }
        UpdateAttack();
    }

    public virtual void UpdateNoPlayerInSight()
    {
        if (_playerSighted)
        {
            _playerSighted = false;
            PlayerJustOutOfSight();
        }
    }

    public virtual void UpdateAttack()
    {
        if (_attackTimer <= 0 && attackTrigger && attackTrigger.playerIsPresent)
        {
            _attackTimer = attackDuration;
            OnAttack();
        }

        if (_attackTimer > 0)
        {
            float hitAt = attackDuration - damageOnTime;
            bool hitDue = _attackTimer >= hitAt;
            _attackTimer -= Time.deltaTime;
            if (hitDue && _attackTimer < hitAt && attackTrigger.playerIsPresent)
            {
                HitPlayer();
            }
        }
    }

    public virtual void OnAttack()
    {
        animator.SetTrigger("Attack");
    }

    public virtual void HitPlayer()
    {
        Player.instance.Hurt(damage, damageSource);
    }

    public virtual bool Hurt(float amount = 1f, DamageSource damageSource = DamageSource.Generic, KnockBack knockBack = null)
    {
        if (currentAction == CreatureAction.Dying || currentAction == CreatureAction.Dead || _aegisCounter > 0)
        {
            return false;
        }

        health -= amount;
        _aegisCounter = aegisTime;
        _damageFlashCounter = _flashDuration;
        SetColor(_damageColor);

        if (knockBack != null)
        {
            transform.position += knockBack.force * knockBackMultiplier;
        }

        if (health <= 0)
        {
            Die();
        }
        else if (currentAction != CreatureAction.Frozen)
        {
            _damageSinceHitAnim += amount;
            if (_damageSinceHitAnim >= hitAnimThreshold)
            {
                _damageSinceHitAnim = 0;
                PlayHitAnim();
            }
        }
        return true;
    }

    public virtual bool Die()
    {
        if (currentAction == CreatureAction.Dying || currentAction == CreatureAction.Dead)
        {
            return false;
        }
        currentAction = CreatureAction.Dying;
        _deathCounter = _deathDuration;
        return true;
    }

    public virtual void DeathComplete()
    {
        currentAction = CreatureAction.Dead;
        Destroy(gameObject);
    }

    public virtual void OnIced()
    {
        if (currentAction == CreatureAction.Dying || currentAction == CreatureAction.Dead)
        {
            return;
        }

        if (thawTime > 0)
        {
            _shouldThaw = true;
            _thawCounter = thawTime;
        }
        if (currentAction != CreatureAction.Frozen)
        {
            if (hasFrozenAnimation)
            {
                animator.SetTrigger("Freeze");
            }
            else
            {
                animator.enabled = false;
            }
        }
        currentAction = CreatureAction.Frozen;

        if (!_iceCube)
        {
            _iceCube = Instantiate(Resources.Load("Prefabs/IceCube")) as GameObject;
            _iceCube.transform.parent = transform;
            _iceCube.transform.localPosition = iceCubeOffset;
            _iceCube.transform.localScale = iceCubeScale;
        }
        _iceCube.SetActive(true);
    }

    public virtual void OnWater()
    {
        transform.position = _dryPosition;
    }

    private void SetColor(Color color)
    {
        for (int i = 0; i < _renderers.Count; i++)
        {
            if (_renderers[i])
            {
                _renderers[i].material.color = color;
            }
        }
    }
}
