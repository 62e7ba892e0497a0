namespace Garage
{
	/// <summary>
	/// The garage's settings. Nothing in the game chooses a vehicle in it, so CurrentVehicleType
	/// stays VehicleType.none.
	/// </summary>
	public class GarageConfigDataManager
	{
		public class GarageConfig
		{
			public VehicleType CurrentVehicleType = VehicleType.none;
		}

		static GarageConfigDataManager instance;

		public GarageConfig Config = new GarageConfig();

		public static GarageConfigDataManager Instance
		{
			get
			{
				if (instance == null)
					instance = new GarageConfigDataManager();
				return instance;
			}
		}
	}
}
