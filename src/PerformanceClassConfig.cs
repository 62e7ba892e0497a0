using System.Text.Json;
using System.Text.Json.Serialization;
using Performance;

/// <summary>
/// Remote redefinition of the devices' performance classes, given as JSON, e.g.
/// {"performanceClassDefinition":[{"performanceClass":"Slow","deviceTypes":["Undefined"]}]}
/// </summary>
public class PerformanceClassConfig
{
	public class PerformanceClassDefinition
	{
		public DevicePerformanceClass performanceClass;
		public string[] deviceTypes;
	}

	public PerformanceClassDefinition[] performanceClassDefinition;

	static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true, Converters = { new JsonStringEnumConverter() } };

	/// <summary>
	/// The configuration the JSON text gives; null when the text is empty or not such JSON.
	/// </summary>
	public static PerformanceClassConfig ParseFromString(string text)
	{
		if (string.IsNullOrEmpty(text))
		{
			return null;
		}

		try
		{
			return JsonSerializer.Deserialize<PerformanceClassConfig>(text, options);
		}
		catch (JsonException)
		{
			return null;
		}
	}
}
