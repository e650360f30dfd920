using UnityEngine;

public class Swordable : InteractableObject
{
    public bool enableInteraction;

    public override void Interact(ToolType toolType, float toolPower, EpicColor toolColor, Stickman stickman)
    {
        if (!enableInteraction || toolType != ToolType.Sword)
        {
            return;
        }
        Enemy enemy = GetComponent<Enemy>();
        if (!enemy)
        {
            enemy = transform.parent.GetComponent<Enemy>();
        }
        Vector3 away = enemy.transform.position - stickman.transform.position;
        away.y = 0f;
        enemy.Hurt(toolPower, DamageSource.Sword, new KnockBack { force = away.normalized });
    }
}
