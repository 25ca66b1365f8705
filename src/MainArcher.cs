/*
 * Assembles the playable archer and drives its actions. CommitProperies spawns the archer model
 * under this object, parents the main camera to it and mounts the configured bow. Arrow choices
 * arrive through GameArrowButton events; LoadArrow then spawns the chosen arrow on the bow and
 * ShootArrow releases it, each raising a static event for other systems. Zombie attacks are turned
 * into damage and broadcast, and on death the camera moves to the archer's head.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class MainArcher : StructuredBehaviour
{
    [SerializeField] private BowComponent _configuredBow;
    [SerializeField] private List<ArrowComponent> _configuredArrows = new List<ArrowComponent>();
    [SerializeField] private ArcherComponent ArcherDownloaded;
    [SerializeField] private Camera MainCamera;
    [SerializeField] private ArrowComponent Arrow;
    [SerializeField] private ArrowComponent PreviousArrow;
    public BowComponent ConfiguredBow { get { return _configuredBow; } set { SetConfiguredBow(value); } }
    public List<ArrowComponent> ConfiguredArrows { get { return _configuredArrows; } set { SetConfiguredArrows(value); } }

    private BowComponent _bow;
    private ArrowComponent _arrow;
    [SerializeField] bool bow1or2;
    [SerializeField] float archerViewSpeed;
    private AssetLoader assetLoader;
    private ArcherComponent _archer;
    private bool loadingState;
    public ArcherComponent Archer { get { return _archer; } }

    public override void CollectComponent()
    {
        base.CollectComponent();
        MainCamera = Camera.main;
    }

    public override void CommitProperies()
    {
        _archer = Instantiate(ArcherDownloaded, this.transform, false);
        // From here on the camera follows the archer, until ArcherDied moves it to the head.
        Camera.main.transform.parent = _archer.transform;
        _bow = Instantiate(_configuredBow, _archer.BowParent.transform);
        // Forces a unit local scale, so the bow's size follows only its parent's scale.
        _bow.transform.localScale = Vector3.one;
    }

    private void SetConfiguredArrows(List<ArrowComponent> arrows)
    {
        if (arrows != _configuredArrows)
        {
            _configuredArrows = arrows;
        }
    }

    private void SetConfiguredBow(BowComponent bow)
    {
        if (bow != _configuredBow)
        {
            _configuredBow = bow;
        }
    }

    #region Dispatchers
    public delegate void Idel();
    public static event Idel OnIdel;
    private void DispatchOnIdel()
    {
        OnIdel?.Invoke();
    }

    public delegate void ArrowShoot(AssetData data);
    public static event ArrowShoot OnArrowShoot;
    private void DispatchOnArrowShoot(AssetData data)
    {
        OnArrowShoot?.Invoke(data);
    }

    public delegate void ArrowLoad(AssetData data);
    public static event ArrowLoad OnArrowLoad;
    private void DispatchOnArrowLoad(AssetData data)
    {
        OnArrowLoad?.Invoke(data);
    }

    public delegate void ArrowSwitch(ArrowComponent arrow);
    public static event ArrowSwitch OnArrowSwitch;
    private void DispatchOnArrowSwitch(ArrowComponent arrow)
    {
        OnArrowSwitch?.Invoke(arrow);
    }

    public delegate void ArcherAttacked(float damage);
    public static event ArcherAttacked OnArcherAttacked;
    private void DiaptchOnArcherAttacked(float damage)
    {
        OnArcherAttacked?.Invoke(damage);
    }

    public delegate void ArcherGotKilled();
    public static event ArcherGotKilled OnArcherGotKilled;
    private void DispatchOnArcherGotKilled()
    {
        OnArcherGotKilled?.Invoke();
    }
    #endregion


    #region Listners
    public override void AddListners()
    {
        base.AddListners();
        GameArrowButton.OnSpecifyArrow += HandleOnSpecifyArrow;
        GameArrowButton.OnArrowBagEmpty += HandleOnArrowBagEmpty;
    }

    public override void RemoveListners()
    {
        base.RemoveListners();
        GameArrowButton.OnSpecifyArrow -= HandleOnSpecifyArrow;
        GameArrowButton.OnArrowBagEmpty -= HandleOnArrowBagEmpty;
    }

    private void HandleOnSpecifyArrow(AssetData data)
    {
        // First throws InvalidOperationException when no configured arrow has a matching name.
        Arrow = _configuredArrows.First(Item => Item.arrowData.Name == data.Name);
    }

    private void HandleOnArrowBagEmpty(AssetData data)
    {
        Arrow = null;
        // The loop does not stop at a match, so the last arrow in the list with an installed count
        // above zero wins. If no arrow has any left, Arrow stays null and listeners receive null.
        foreach (var arrow in _configuredArrows)
        {
            if (arrow.arrowData.InstalledCount > 0)
            {
                Arrow = arrow;
            }
        }
        DispatchOnArrowSwitch(Arrow);
    }
    #endregion

    public bool IdelState()
    {
        // Clears the loading flag, raises OnIdel, then always returns false.
        loadingState = false;
        DispatchOnIdel();
        return loadingState;
    }

    public bool LoadArrow()
    {
        bool result = false;
        if (!result)
        {
            // With no arrow selected nothing spawns and false is returned, which lets the
            // controller retry.
            if (Arrow)
            {
                _arrow = Instantiate(Arrow, _bow.ArrowParent.transform);
                _arrow.transform.localScale = Vector3.one;
                _archer.LoadAnimation(_bow); // will Animation
                _bow.LoadingBowAnimation(); // Bow load animation
                // Listeners receive the arrow's data on load, and PreviousArrow keeps a reference
                // after _arrow is later replaced.
                DispatchOnArrowLoad(_arrow.arrowData);
                PreviousArrow = _arrow;
                result = true;
            }
        }
        else
        {
            result = false;
        }
        return result;
    }

    /// <summary>
    /// Needs an earlier successful LoadArrow, since it acts on _arrow.
    /// </summary>
    public void ShootArrow()
    {
        // Reparenting to the archer's parent, which is this object, detaches the arrow from the
        // bow so it moves on its own after release.
        _arrow.transform.SetParent(_archer.transform.parent);
        _archer.ShootAnimation();
        _arrow.ShootArrow();
        _bow.LoosingBowAnimation();
        SetArrowView(_arrow);
        DispatchOnArrowShoot(_arrow.arrowData);
    }

    /// <summary>
    /// An arrow loaded on the old bow moves onto the new one, so ShootArrow can still fire it.
    /// </summary>
    public void SwitchBow(bool val)
    {
        // The old mount is captured before destruction so that an arrow still loaded on it can be
        // recognised and moved.
        Transform loadedOn = _bow.ArrowParent.transform;
        Destroy(_bow.gameObject);
        _bow = Instantiate(_configuredBow, _archer.BowParent.transform);
        _bow.transform.localScale = Vector3.one;
        // ShootArrow has already reparented any shot arrow, so only an arrow still on the bow
        // moves here. Passing false keeps its local offset on the new mount.
        if (_arrow && _arrow.transform.parent == loadedOn)
            _arrow.transform.SetParent(_bow.ArrowParent.transform, false);
    }

    private void SetArrowView(ArrowComponent arrowComponent)
    {
        arrowComponent.ArrowCam.SetArrowView();
    }

    IEnumerator LoadingArrow(bool state)
    {
        yield return new WaitForSeconds(.5f);

        loadingState = true;

        yield return state;

    }

    #region ArcherAnimations

    public void ArcherAttacke(ZombiType zombiType)
    {
        // General hits deal 30 damage and PowerFull hits 60; any other type deals 0, but the hit
        // animation and the event still fire.
        float damage = 0;
        if (zombiType == ZombiType.General)
        {
            damage = 30;
        }
        else if (zombiType == ZombiType.PowerFull)
        {
            damage = 60;
        }
        _archer.HittingAnimation();
        DiaptchOnArcherAttacked(damage);

    }
    public void ArcherDied()
    {
        _archer.DiyingAnimation();
        // Parenting the camera to the head lets the view follow the death animation.
        Camera.main.transform.parent = _archer.ArcherHeaad.transform;
        DispatchOnArcherGotKilled();
    }

    #endregion
    #region AimTargetRotation
    public void ArcherView(Quaternion rotation)
    {
        // Time.time * 2 passes 1 after half a second of play and Lerp clamps it, so the archer's
        // rotation is in effect set outright. The camera takes the exact rotation.
        _archer.transform.rotation = Quaternion.Lerp(_archer.transform.rotation, rotation, Time.time * 2);
        Camera.main.transform.rotation = rotation;
    }

    public void ArcherBowView(Quaternion rotation)
    {
        // Interpolates from the world rotation, writes the result as the local rotation, and uses
        // the same clamped factor as ArcherView.
        _archer.transform.localRotation = Quaternion.Lerp(_archer.transform.rotation, rotation, Time.time * 2);
    }
    #endregion


}
