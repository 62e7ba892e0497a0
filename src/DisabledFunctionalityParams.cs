using System.Text.Json;
using System.Text.Json.Serialization;
using Performance;

/// <summary>
/// How a functionality is set up on slower devices: parameters per performance class and per
/// device. Remote config gives it as JSON, e.g.
/// {"classParams":[{"performanceClass":"Slow","parameters":{"quality":"Fastest"}}],
///  "deviceParams":[{"deviceIdentifier":"Undefined","parameters":{"quality":"Simple"}}]}
/// </summary>
public class DisabledFunctionalityParams
{
	public PerformanceFunctionality functionalityType;
	public DisabledClassParam[] classParams;
	public DisabledDeviceParam[] deviceParams;

	/// <summary>
	/// True when a class list is given, even an empty one.
	/// </summary>
	public bool ClassDefined
	{
		get { return classParams != null; }
	}

	static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true, Converters = { new JsonStringEnumConverter() } };

	/// <summary>
	/// The parameters the JSON text gives; null when the text is empty or not such JSON.
	/// </summary>
	public static DisabledFunctionalityParams ParseFromString(string text)
	{
		if (string.IsNullOrEmpty(text))
		{
			return null;
		}

		try
		{
			return JsonSerializer.Deserialize<DisabledFunctionalityParams>(text, options);
		}
		catch (JsonException)
		{
			return null;
		}
	}
}
