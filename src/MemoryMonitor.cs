/*
 * Reads the current process's private memory size, in bytes, from Process.
 */
using System.Diagnostics;

internal class MemoryMonitor
{
	public static long GetPrivateMemory()
	{
		Process currentProcess = Process.GetCurrentProcess();
		return currentProcess.PrivateMemorySize64;
	}
}
