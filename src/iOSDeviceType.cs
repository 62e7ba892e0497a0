/// <summary>
/// The iOS device model, which identifies a device for the performance settings. Every other
/// platform is Not_iOS and is identified by DevicePerformance.DeviceIndentifier instead.
/// </summary>
public enum iOSDeviceType
{
	Not_iOS
}
