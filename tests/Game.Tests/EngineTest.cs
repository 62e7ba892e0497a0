/*
 * Gives every test a freshly reset static Engine. Logged exceptions are collected and fail the
 * test at Dispose unless allowExceptions is set. Parallel runs are off because the engine's state
 * is shared.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
	/// <summary>Every test starts from a new engine; an exception a message threw fails the test.</summary>
	public abstract class EngineTest : IDisposable
	{
		protected readonly List<string> errors = new List<string>();
		protected bool allowExceptions;

		protected EngineTest()
		{
			Engine.Reset();
			Engine.Logged += (type, message) => { if (type == LogType.Exception) errors.Add(message); };
		}

		public void Dispose()
		{
			// The list is copied before Reset, so the check sees only exceptions logged during the
			// test.
			List<string> seen = new List<string>(errors);
			Engine.Reset();
			if (!allowExceptions) Assert.Empty(seen);
		}

		protected static void Frames(int count, float deltaTime = 0.02f)
		{
			for (int i = 0; i < count; i++) Engine.Step(deltaTime);
		}
	}
}
