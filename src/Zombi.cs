/*
 * Drives one zombi along a PathCreator path through PathFollower, with its speed creeping up frame
 * by frame. When the follower reports the end of the path, the zombi starts repeating attacks,
 * each raising OnAttack. Arrow hits come in through Impact from ZombiBodyPart colliders, reduce
 * health and pick a hit, injured or death reaction. Hit stops in StopZombi and game pauses in
 * PauseOnPath both zero the path speed; they share stopMoving and keep separate saved speeds.
 * CollectComponent must run before AddListners, which subscribes on the pathFollower that
 * CollectComponent assigns.
 */
using DG.Tweening;
using PathCreation.Examples;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Zombi : StructuredBehaviour
{
    [SerializeField]
    Animator zombiAnimator; // used to control the animation state of zombi

    [SerializeField]
    ZombiType zombiType;

    PathFollower pathFollower;

    public static event Attack OnAttack;
    public delegate void Attack(ZombiType zombiType);

    /// <summary>
    /// Raised once per zombi, because ZombiDiying returns early once Died is set.
    /// </summary>
    public static event ZombiGotKilled OnZombiGotKilled;
    public delegate void ZombiGotKilled(ZombiType zombiType);

    const float delay = 0f;

    [SerializeField]
    Texture[] textureVerients;
    [SerializeField]
    Material material;

    [SerializeField]
    protected int ZombiesHealth; // is used to check the health of zombies remaining

    int maxSpeed = 3;

    bool stopMoving = false;

    /// <summary>
    /// Cached so ChangeSpeed reuses one object; with delay 0 each wait resumes on the next frame.
    /// </summary>
    WaitForSeconds wait = new WaitForSeconds(delay);

    [SerializeField] ZombiBodyPart[] zombiBodyParts;

    private bool _died = false;
    public bool Died
    {
        get
        {
            return _died;
        }
        set
        {
            SetDied(value);
        }
    }

    public override void CollectComponent()
    {
        base.CollectComponent();

        zombiAnimator = GetComponent<Animator>();
        pathFollower = GetComponent<PathFollower>();
        // The path comes from a parent, so the zombi has to sit under a PathCreator object.
        pathFollower.pathCreator = GetComponentInParent<PathCreation.PathCreator>();
        zombiBodyParts = GetComponentsInChildren<ZombiBodyPart>();

        AssignTexture();
    }

    public override void Begin()
    {
        base.Begin();

        StartCoroutine("ChangeSpeed");
    }

    public override void OnDestroy()
    {
        base.OnDestroy();

        StopCoroutine("ChangeSpeed");
    }

    public override void AddListners()
    {
        base.AddListners();
        pathFollower.OnReachesOnEndOfPath += HandleOnReachesOnEndOfPath;
        InputSettings.OnEscapeButtonDown += HandleOnEscapeButtonDown;
        PauseButton.OnPauseGame += HandleOnPauseGame;
        No.OnNoButtonPressed += HandleOnNoButtonPressed;
    }

    public override void RemoveListners()
    {
        base.RemoveListners();
        pathFollower.OnReachesOnEndOfPath -= HandleOnReachesOnEndOfPath;
        InputSettings.OnEscapeButtonDown -= HandleOnEscapeButtonDown;
        PauseButton.OnPauseGame -= HandleOnPauseGame;
        No.OnNoButtonPressed -= HandleOnNoButtonPressed;
    }

    public void IdleAnimation()
    {
        // Animator states are played by enum member name, so the Animations names must match the
        // state names.
        zombiAnimator.Play(Animations.idle.ToString());
    }

    public void WalkAnimation()
    {
        zombiAnimator.Play(Animations.walk.ToString());
    }

    public void RunningAnimation()
    {
        zombiAnimator.Play(Animations.running02.ToString());
    }

    public void AttackAnimation()
    {
        zombiAnimator.Play(Animations.attack.ToString());
    }

    public void AgonizingAnimation()
    {
        zombiAnimator.Play(Animations.agonizing.ToString());
    }

    public void GotHitAnimation()
    {
        zombiAnimator.Play(Animations.hit.ToString());
    }

    public void DeathAnimation()
    {
        zombiAnimator.Play(Animations.death.ToString());
    }

    public void PauseAnimation(bool escapeBt)
    {
        // Disabling the Animator freezes the current pose instead of resetting it.
        zombiAnimator.enabled = !escapeBt;
    }

    /// <summary>
    /// Example: 100 health, a General arrow (20) on an organ worth 10 leaves 70, a hit; a second
    /// leaves 40, a hit; a third leaves 10, injured.
    /// </summary>
    public void Impact(Killable killable, int organDamage)
    {
        int health = ImpactOnZombiOfArrow(killable, organDamage);

        if (health <= 0)
        {
            ZombiDiying();
        }
        else if (health <= 30)
        {
            ZombiInjured();
        }
        else
        {
            ZombiGotHit();
        }
    }

    /// <summary>
    /// Same as Impact but after a 0.3 second delay.
    /// </summary>
    IEnumerator Imp(Killable killable, int organDamage)
    {
        yield return new WaitForSeconds(.3f);

        int health = ImpactOnZombiOfArrow(killable, organDamage);

        if (health <= 0)
        {
            ZombiDiying();
        }
        else if (health <= 30)
        {
            ZombiInjured();
        }
        else
        {
            ZombiGotHit();
        }

    }

    /// <summary>
    /// The loop condition never changes, so it runs until stopped by name; at 60 fps it adds about
    /// 0.003 speed per second.
    /// </summary>
    IEnumerator ChangeSpeed()
    {
        for (int i = 0; i <= 0;)
        {
            yield return wait;
            pathFollower.speed += 0.00005f;
        }
    }

    private void AssignTexture()
    {
        if (textureVerients.Length > 0)
        {
            // The integer Random.Range excludes its upper bound, so any index in the array can be
            // chosen. An empty array leaves the material as it is.
            var texture = textureVerients[UnityEngine.Random.Range(0, textureVerients.Length)];
            material.SetTexture("_AlbedoTexture", texture);
        }
    }

    private void Attacking()
    {
        // No attack lands while the game is paused.
        if (stopMoving) return;
        DispatchOnAttack(zombiType);
    }

    private void ZombiGotHit()
    {
        GotHitAnimation();
        StartCoroutine(StopZombi());
    }

    private void SetDied(bool value)
    {
        _died = value;
    }
    private void HandleOnReachesOnEndOfPath()
    {
        AttackAnimation();
        // The first attack comes after 1.5 seconds and then one every 4 seconds, until ZombiDiying
        // cancels it; pauses skip ticks without ending the repeat.
        InvokeRepeating("Attacking", 1.5f, 4f);
    }

    private void HandleOnEscapeButtonDown(bool state)
    {
        PauseAnimation(state);
        PauseOnPath(state);
    }

    private void HandleOnPauseGame(GamePlayingState state)
    {
        if (state == GamePlayingState.Paused)
        {
            PauseAnimation(true);
            PauseOnPath(true);
        }
        else
        {
            PauseAnimation(false);
            PauseOnPath(false);
        }
    }

    private void HandleOnNoButtonPressed(GamePlayingState gameState)
    {
        // Only Resumed lifts the pause; any other state leaves it in place.
        if (gameState.Equals(GamePlayingState.Resumed))
        {
            PauseAnimation(false);
            PauseOnPath(false);
        }
    }

    protected void ZombiDiying()
    {
        // A zombi already dying is not killed again.
        if (Died) return;
        // Attacks are cancelled before anything else, so no attack fires after death.
        CancelInvoke("Attacking");
        DispatchOnZombiGotKilled(zombiType);
        DeathAnimation();
        Died = true;
        // Removing the follower halts movement at once, and the object lives 5 more seconds so the
        // death animation can play.
        Destroy(pathFollower);
        Destroy(gameObject, 5f);
    }

    protected void ZombiInjured()
    {
        AgonizingAnimation();
        StartCoroutine(StopZombi());
    }

    IEnumerator StopZombi()
    {
        // Keeps the speed from before the stop so the zombi resumes at the same pace after 5
        // seconds; a zombi already stopped keeps the stop that saved its speed.
        float previousSpeed = pathFollower.speed;
        if (previousSpeed == 0) yield break;
        StopCoroutine("ChangeSpeed");
        pathFollower.speed = 0;
        yield return new WaitForSeconds(5);
        while (stopMoving) yield return null;
        // Restarts the speed ramp that was stopped above.
        StartCoroutine("ChangeSpeed");
        pathFollower.speed = previousSpeed;
    }

    /// <summary>
    /// Holds the speed from before a pause; it is kept apart from the stop coroutine's own saved
    /// value. A pause during a stop saves 0, and the stop gives the speed back after the resume.
    /// </summary>
    private float previousSpeed;
    private void PauseOnPath(bool paused)
    {
        if (paused)
        {
            // A second pause (Escape over the pause window) keeps the speed the first one saved.
            if (!stopMoving)
                previousSpeed = pathFollower.speed;
            StopCoroutine("ChangeSpeed");
            pathFollower.speed = 0;
        }
        else if (stopMoving && previousSpeed > 0)
        {
            StartCoroutine("ChangeSpeed");
            pathFollower.speed = previousSpeed;
        }
        stopMoving = paused;
    }

    private int ImpactOnZombiOfArrow(Killable arrow, int organDamage)
    {
        // Damage by arrow type: General 20, Moderate 40, EleCurrent and Smoke 70, Blast and Fire
        // 80. Any other type with ExplodeOnImpact takes 80; otherwise only organ damage counts.
        if (arrow.arrowType == ConfigType.General)
        {
            ZombiesHealth -= 20;
        }
        else if (arrow.arrowType == ConfigType.Moderate)
        {
            ZombiesHealth -= 40;
        }
        else if (arrow.arrowType == ConfigType.EleCurrent)
        {
            ZombiesHealth -= 70;
        }
        else if (arrow.arrowType == ConfigType.Smoke)
        {
            ZombiesHealth -= 70;
        }
        else if (arrow.arrowType == ConfigType.Blast)
        {
            ZombiesHealth -= 80;
        }
        else if (arrow.arrowType == ConfigType.Fire)
        {
            ZombiesHealth -= 80;
        }
        else if (arrow.effectType == EffectType.ExplodeOnImpact)
        {
            ZombiesHealth -= 80;
        }
        // organDamage is the ZombiOrgans value that ZombiBodyPart casts to int. Health is not
        // clamped and can go below zero, which Impact treats as death.
        ZombiesHealth -= organDamage;

        return ZombiesHealth;
    }
    private void DispatchOnAttack(ZombiType zombieType)
    {
        OnAttack?.Invoke(zombieType);
    }
    private void DispatchOnZombiGotKilled(ZombiType zombieType)
    {
        OnZombiGotKilled?.Invoke(zombieType);
    }
}
