/*
 * Fills each LevelButton from its level's score data (state, name, best score, stars, best time)
 * and renames its GameObject after the level. Raises a static event once base list initialization
 * finishes.
 */
using UnityEngine;
using ParkingGame;

public class LevelListManager : BaseLevelListManager<LevelButton> {
    public static event System.Action LevelListInitialized;

    protected override void InitList() {
        base.InitList();
        // Raised only after base.InitList returns, so subscribers run after the base
        // initialization.
        OnLevelListInitialized();
    }

    protected override GameObject CreateElement(string name, LevelButton button, ParkingGame.Scoring.LevelScoreData data) {
        button.State = data.LevelState;
        button.LevelName = name;
        button.Score = data.ScoreBest;
        button.StarCount = data.StarCount;
        button.gameObject.name = name;
        button.Time = data.TimeBest;
        return button.gameObject;
    }

    private void OnLevelListInitialized() {
        // A static event with no subscribers is null, so this check skips raising it when nobody
        // listens.
        if (LevelListInitialized != null) {
            LevelListInitialized();
        }
    }
}
