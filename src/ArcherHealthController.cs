/*
 * Tracks health from a start of 100 and subtracts the damage that each archer attack reports. The
 * result is mirrored into the health display and broadcast to listeners such as the death check.
 */
using UnityEngine;

public class ArcherHealthController : StructuredBehaviour
{

    private float ArchersHealth = 100;
    [SerializeField] private ArcherHealthComponent healhComponent;
    public override void CollectComponent()
    {
        base.CollectComponent();
         healhComponent = GetComponent<ArcherHealthComponent>();
    }

    public override void AddListners()
    {
        base.AddListners();
        MainArcher.OnArcherAttacked += HandleOnAracherAttack;
    }

    public override void RemoveListners()
    {
        base.RemoveListners();
        MainArcher.OnArcherAttacked -= HandleOnAracherAttack;
    }

    private void HandleOnAracherAttack(float damage) 
    {
        // Health is not clamped: a 60-point hit at 40 leaves -20, which ArcherController's health
        // <= 0 check treats as death.
        ArchersHealth -= damage;
        healhComponent.ArchersHealth = this.ArchersHealth;
        DispatchOnArcherHealthChanged(this.ArchersHealth);
    }

    public delegate void ArcherHealthChanged(float health);
    public static event ArcherHealthChanged OnArcherHealthChanged;

    private void DispatchOnArcherHealthChanged(float health)
    {
        OnArcherHealthChanged?.Invoke(health);
    }
}
