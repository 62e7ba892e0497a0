/*
 * Checks DimmerTutorial's fade on a copy instantiated from a prefab that has a mesh, two
 * opaque-black dim colours and two transparent ones. The tests step 0.02 s frames, count the
 * DimmerEnabled and DimmerDisabled events and read the alphas of the mesh's vertex colours.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class DimmerTests : EngineTest
	{
		static DimmerTutorial MakeDimmer(float animationTime)
		{
			GameObject prefab = Engine.CreatePrefab("Dimmer");
			prefab.AddComponent<MeshFilter>().sharedMesh = new Mesh();
			prefab.AddComponent<MeshRenderer>();
			DimmerTutorial d = prefab.AddComponent<DimmerTutorial>();
			d.animationTime = animationTime;
			d.colorsDimm = new[] { new Color(0f, 0f, 0f, 1f), new Color(0f, 0f, 0f, 1f) };
			d.colorsTransparent = new[] { new Color(0f, 0f, 0f, 0f), new Color(0f, 0f, 0f, 0f) };
			// The tests run the instantiated copy, not the prefab.
			return Object.Instantiate(d);
		}

		[Fact]
		public void DimmerFadesInOverItsTimeThenOutAndHides()
		{
			DimmerTutorial dimmer = MakeDimmer(0.5f);
			int enabled = 0, disabled = 0;
			dimmer.DimmerEnabled += d => enabled++;
			dimmer.DimmerDisabled += d => disabled++;
			Mesh mesh = dimmer.GetComponent<MeshFilter>().mesh;

			// Ten frames are 0.2 s of the 0.5 s fade-in, so the alpha is expected partway and no
			// event has fired yet.
			Frames(10, 0.02f);
			Assert.Equal(0, enabled);
			Assert.InRange(mesh.colors[0].a, 0.1f, 0.9f);
			// Thirty more frames make 0.8 s, past 0.5 s, so the fade-in is done and DimmerEnabled
			// has fired once.
			Frames(30, 0.02f);
			Assert.Equal(1, enabled);
			Assert.Equal(1f, mesh.colors[1].a);
			Assert.True(dimmer.GetComponent<Renderer>().enabled);

			dimmer.DisableDimm();
			Frames(40, 0.02f);
			Assert.Equal(1, disabled);
			Assert.Equal(0f, mesh.colors[0].a);
			Assert.False(dimmer.GetComponent<Renderer>().enabled);
		}

		[Fact]
		public void ReversingAFadeRaisesOnlyTheLatest()
		{
			DimmerTutorial dimmer = MakeDimmer(0.5f);
			int enabled = 0, disabled = 0;
			dimmer.DimmerEnabled += d => enabled++;
			dimmer.DimmerDisabled += d => disabled++;
			// The fade is reversed at 0.1 s, before the fade-in ends. Sixty frames (1.2 s) later
			// only the fade-out's event is expected.
			Frames(5, 0.02f);
			dimmer.DisableDimm();
			Frames(60, 0.02f);
			Assert.Equal(0, enabled);
			Assert.Equal(1, disabled);
		}
	}
}
