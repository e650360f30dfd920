using UnityEngine;

// The start: does Unity's part for one small level. The player walks up to the rat and strikes it with
// its sword whenever idle; the rat chases and bites. One line a second, until one dies or 30 s pass.
public static class Program
{
    public static void Main()
    {
        Level.Build();
        Player player = Level.CreateStickman<Player>("Player", new Vector3(0f, 4.25f, 0f));
        player.Equip(Level.CreateSword(1f, 0.5f));
        EnemyRat rat = Level.CreateRat(new Vector3(40f, 1f, 10f));
        Swordable swordable = rat.GetComponent<Swordable>();

        for (int frame = 1; frame <= 30 * 60; frame++)
        {
            if (player.currentAction == StickmanAction.Idle && rat.currentAction != CreatureAction.Dying)
            {
                player.SetInteractTarget(swordable);
                player.WalkToPoint(rat.transform.position);
            }
            EngineLoop.Step(1f / 60f);
            bool over = player.isDead || rat.currentAction == CreatureAction.Dying;
            if (frame % 60 == 0 || over)
            {
                Vector3 p = player.transform.position;
                System.Console.WriteLine($"{frame / 60f,5:0.0}s  player ({p.x:0.0}, {p.z:0.0}) {player.currentAction,-9} health {player.health:0.0}  |  rat {rat.currentAction,-8} health {rat.health:0.0}");
            }
            if (over)
            {
                System.Console.WriteLine(player.isDead ? "The rat wins." : "The player wins.");
                return;
            }
        }
        System.Console.WriteLine("30 seconds passed.");
    }
}
