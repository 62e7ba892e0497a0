public enum ControllerAnalogs {
    /// <summary>
    /// Axes run 0 to 5; the two triggers take 4 and 5.
    /// </summary>
    LEFTX = 0, // X-axis of left stick (leftx)
    LEFTY, // Y-axis of left stick (lefty)
    RIGHTX, // X-axis of right stick (rightx)
    RIGHTY, // Y-axis of right stick (righty)
    LEFTTRIGGER, // Left trigger (lefttrigger)
    RIGHTTRIGGER, // Right trigger (righttrigger)
}
