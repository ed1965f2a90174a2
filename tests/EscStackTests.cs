/*
 * Checks that Escape runs only the newest delegate on ESCControll's stack and drops it, and that
 * removeDelegate drops a delegate without running it.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// ESCControll: Escape runs and drops the newest delegate of BaseDelegatesEmpty's stack.
public class EscStackTests
{
	[Fact]
	public void EscapeRunsTheNewestOnceAndAnEmptyStackDoesNothing ()
	{
		Engine.Reset ();
		var ran = new List<string> ();
		BaseDelegatesEmpty dels = ESCControll.instance.dels;
		dels.addDelegate (() => ran.Add ("a"));
		dels.addDelegate (() => ran.Add ("b"));
		// addAtSecondLast puts c under b, so the stack reads a, c, b. Four presses run b, c, a,
		// and the fourth press finds the stack empty.
		dels.addAtSecondLast (() => ran.Add ("c"));
		for (int i = 0; i < 4; i++) {
			Input.PressKey (KeyCode.Escape);
			Engine.Frame ();
		}
		Engine.Frame ();
		Assert.Equal (new[] { "b", "c", "a" }, ran);
	}

	[Fact]
	public void RemoveDelegateDropsTheNewestWithoutRunningIt ()
	{
		Engine.Reset ();
		var ran = new List<string> ();
		BaseDelegatesEmpty dels = ESCControll.instance.dels;
		dels.addDelegate (() => ran.Add ("a"));
		dels.addDelegate (() => ran.Add ("b"));
		dels.removeDelegate ();
		Input.PressKey (KeyCode.Escape);
		Engine.Frame ();
		Assert.Equal (new[] { "a" }, ran);
	}
}
