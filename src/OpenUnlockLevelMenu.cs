/*
 * On press, runs the base handling, then opens the unlock menu with level index plus two.
 */
using ParkingGame.Gameplay;



public class OpenUnlockLevelMenu : ButtonCommand
{
    public bool autoLoadLevel = true;

    protected override void HandlePressed(Button button)
    {
        base.HandlePressed(button);

        UnlockLevel.Instance.OpenMenu(GameManager.Instance.LevelIndex + 2 ,autoLoadLevel);
    }
}
