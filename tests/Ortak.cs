// Shared by the tests: one at a time (the stand-in's scene is global), each from an empty scene.
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SahneTesti
{
	protected SahneTesti() => Host.Reset();
}
