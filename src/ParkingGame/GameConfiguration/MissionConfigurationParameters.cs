/*
 * Holds the string keys that name mission settings: type, description, distance and reward.
 */
namespace ParkingGame.GameConfiguration
{
    public static class MissionConfigurationParameters
    {
        public static readonly string MissionType = "missionType";
        public static readonly string Description = "description";
        public static readonly string Distance = "distance";
        public static readonly string Reward = "reward";
    }
}
