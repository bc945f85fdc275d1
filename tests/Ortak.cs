// Shared by the tests: one at a time (the stand-in's scene is global), each from an empty scene;
// an exception that a message logs (the stand-in prints it to stderr, as Unity's console) fails the test.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SahneTesti : IDisposable
{
	readonly TextWriter eski = Console.Error;
	readonly StringWriter hata = new StringWriter();

	protected SahneTesti()
	{
		Host.Reset();
		Console.SetError(hata);
	}

	public void Dispose()
	{
		Console.SetError(eski);
		Assert.True(hata.ToString() == "", hata.ToString());
	}
}
