using System;
using System.Collections.Generic;
using UnityEngine;

public enum GameAchievement { BeatFirstBoss }

public class AchievementService : MonoBehaviour
{
    public static AchievementService instance;
    public void EarnAchievement(GameAchievement achievement, bool b) => throw null;
}
