using System.Collections.Generic;
using UnityEngine;

// One small level, built in code as a Unity scene would hold it: the ground, the level-wide parts,
// the player with its drawing and a sword, and a rat. Each object is built inactive and then
// activated, so that Awake finds all its components, as when Unity loads a scene.
public static class Level
{
    public const int TerrainLayer = 8;  // LayerMaskConstants.Terrain is this layer's mask

    public static void Build()
    {
        EngineLoop.Clear();
        GameObject ground = CreateBox("Ground", new Vector3(0f, -1f, 0f), new Vector3(400f, 2f, 400f));
        ground.tag = "Terrain";
        ground.layer = TerrainLayer;

        new GameObject("MainCamera").AddComponent<MainCamera>();
        GameObject managers = new GameObject("Managers");
        managers.AddComponent<DLCManager>();
        managers.AddComponent<DrawingManager>();
        managers.AddComponent<Messenger>();
        managers.AddComponent<Liquids>();
        managers.AddComponent<MusicController>();
        managers.AddComponent<FXManager>();
        managers.AddComponent<CutsceneController>();
        managers.AddComponent<AchievementService>();
        managers.AddComponent<GameScreen>();
    }

    public static GameObject CreateBox(string name, Vector3 position, Vector3 size)
    {
        GameObject box = new GameObject(name);
        box.transform.position = position;
        box.AddComponent<BoxCollider>().size = size;
        return box;
    }

    public static T CreateStickman<T>(string name, Vector3 position) where T : Stickman
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        go.transform.position = position;
        go.AddComponent<CapsuleCollider>();
        go.AddComponent<Rigidbody>();
        go.AddComponent<PathfindingComponent>();
        T stickman = go.AddComponent<T>();
        go.SetActive(true);
        stickman.SetStickmanDrawing(CreateDrawing());
        stickman.SetColliderSize(Vector3.one);
        stickman.AdaptToStickman();
        return stickman;
    }

    public static StickmanDrawing CreateDrawing()
    {
        GameObject go = new GameObject("StickmanDrawing");
        go.SetActive(false);
        Animator animator = go.AddComponent<Animator>();
        animator.stateLength = 0.5f;
        foreach (string chop in new[] { "player_chop_right", "player_chop_left" })
        {
            animator.AddEvent(chop, 0.25f, "ActionTrigger");
            animator.AddEvent(chop, 0.45f, "ActionEndTrigger");
        }
        go.AddComponent<Renderer>();
        StickmanDistortion distortion = go.AddComponent<StickmanDistortion>();
        distortion.animator = animator;
        distortion.oHeight = distortion.leftHeight = 3f;
        StickmanDrawing drawing = go.AddComponent<StickmanDrawing>();
        drawing.distortion = distortion;
        drawing.leftHandWorld = CreatePoint(go, "LeftHand", new Vector3(-2f, 0f, 0f));
        drawing.rightHandWorld = CreatePoint(go, "RightHand", new Vector3(2f, 0f, 0f));
        drawing.leftFootWorld = CreatePoint(go, "LeftFoot", new Vector3(-1f, -3f, 0f));
        drawing.rightFootWorld = CreatePoint(go, "RightFoot", new Vector3(1f, -3f, 0f));
        drawing.leftFoot = new Vector2(-1f, -3f);
        drawing.rightFoot = new Vector2(1f, -3f);
        go.SetActive(true);
        return drawing;
    }

    public static Transform CreatePoint(GameObject parent, string name, Vector3 localPosition)
    {
        Transform point = new GameObject(name).transform;
        point.parent = parent.transform;
        point.localPosition = localPosition;
        return point;
    }

    public static ToolDrawing CreateSword(float power, float speed)
    {
        ToolDrawing sword = new GameObject("Sword").AddComponent<ToolDrawing>();
        sword.type = ToolType.Sword;
        sword.power = power;
        sword.speed = speed;
        return sword;
    }

    // An enemy with a body, an animator, a sight and an attack trigger, and a Swordable the player can reach.
    public static T CreateEnemy<T>(string name, Vector3 position, float sight, float attack) where T : Enemy
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        go.transform.position = position;
        go.AddComponent<BoxCollider>().size = new Vector3(3f, 2f, 3f);
        go.AddComponent<Rigidbody>();
        go.AddComponent<Animator>();
        go.AddComponent<Renderer>();
        Swordable swordable = go.AddComponent<Swordable>();
        swordable.supportedToolTypes = new List<ToolType> { ToolType.Sword };
        swordable.playerTrigger = CreateTrigger(go, "Reach", 6f);
        swordable.enableInteraction = true;
        T enemy = go.AddComponent<T>();
        enemy.sightTrigger = CreateTrigger(go, "Sight", sight);
        enemy.attackTrigger = CreateTrigger(go, "Attack", attack);
        go.SetActive(true);
        return enemy;
    }

    public static PlayerTrigger CreateTrigger(GameObject parent, string name, float radius)
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        go.transform.parent = parent.transform;
        go.transform.localPosition = Vector3.zero;
        SphereCollider sphere = go.AddComponent<SphereCollider>();
        sphere.radius = radius;
        sphere.isTrigger = true;
        PlayerTrigger trigger = go.AddComponent<PlayerTrigger>();
        go.SetActive(true);
        return trigger;
    }

    public static EnemyRat CreateRat(Vector3 position)
    {
        EnemyRat rat = CreateEnemy<EnemyRat>("Rat", position, 30f, 6f);
        rat.speed = 6f;
        rat.maxHealth = rat.health = 5f;
        rat.damage = 0.5f;
        rat.attackDuration = 1f;
        rat.damageOnTime = 0.3f;
        rat.aegisTime = 0.2f;
        return rat;
    }
}
