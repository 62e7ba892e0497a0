// Stand-in for the Unity engine's Time: advanced only by the host's Engine.Step.
namespace UnityEngine
{
	/// <summary>
	/// Advances only through BeginFrame and BeginFixedStep; unlike Unity, realtimeSinceStartup is
	/// the sum of the step deltas rather than wall-clock time, and smoothDeltaTime is not smoothed.
	/// </summary>
	public static class Time
	{
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
		static float scaledTime, unscaled, frameDelta, unscaledFrameDelta, levelLoadTime, fixedTime;
		static int frames;
		internal static bool inFixedStep;

		public static float time { get { return inFixedStep ? fixedTime : scaledTime; } }
		public static float deltaTime { get { return inFixedStep ? fixedDeltaTime : frameDelta; } }
		public static float smoothDeltaTime { get { return frameDelta; } }
		public static float unscaledTime { get { return unscaled; } }
		public static float unscaledDeltaTime { get { return unscaledFrameDelta; } }
		public static float realtimeSinceStartup { get { return unscaled; } }
		public static float timeSinceLevelLoad { get { return scaledTime - levelLoadTime; } }
		public static int frameCount { get { return frames; } }

		internal static void BeginFrame(float delta)
		{
			frames++;
			unscaledFrameDelta = delta;
			unscaled += delta;
			frameDelta = delta * timeScale;
			scaledTime += frameDelta;
		}

		internal static void BeginFixedStep()
		{
			inFixedStep = true;
			fixedTime += fixedDeltaTime;
		}

		internal static void LevelLoaded()
		{
			levelLoadTime = scaledTime;
		}

		internal static void ResetAll()
		{
			timeScale = 1f;
			fixedDeltaTime = 0.02f;
			scaledTime = unscaled = frameDelta = unscaledFrameDelta = levelLoadTime = fixedTime = 0f;
			frames = 0;
			inFixedStep = false;
		}
	}
}
