using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
	/// <summary>Every test starts from a new engine.</summary>
	public abstract class EngineTest : IDisposable
	{
		protected EngineTest()
		{
			Engine.Reset();
		}

		public void Dispose()
		{
			Engine.Reset();
		}

		protected static void Frames(int count, float deltaTime = 0.02f)
		{
			for (int i = 0; i < count; i++) Engine.Step(deltaTime);
		}
	}
}
