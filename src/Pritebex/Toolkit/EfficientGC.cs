/*
 * Forces a full garbage collection, waits for finalizers, then collects again so objects freed by
 * finalization are reclaimed too.
 */
using System;

namespace Pritebex.Toolkit
{
	public static class EfficientGC
	{
		// Http://stackoverflow.com/questions/475846/how-do-i-force-the-garbage-collector-to-run-with-reference-the-code-catching-exc
		public static void Collect()
		{
			GC.Collect();
			GC.WaitForPendingFinalizers();

			// Collects all generations of memory.
			GC.Collect();
		}
	}
}
