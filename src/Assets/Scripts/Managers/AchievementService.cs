using System.Collections.Generic;
using UnityEngine;

public enum GameAchievement { BeatFirstBoss }

public class AchievementService : MonoBehaviour
{
    public static AchievementService instance;
    public List<GameAchievement> earned = new List<GameAchievement>();

    private void Awake()
    {
        instance = this;
    }

    public void EarnAchievement(GameAchievement achievement, bool b)
    {
        if (!earned.Contains(achievement))
        {
            earned.Add(achievement);
        }
    }
}
