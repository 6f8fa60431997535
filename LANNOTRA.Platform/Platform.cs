using System;
using System.Reflection;
using System.IO;
using System.Runtime.InteropServices;

namespace LANNOTRA
{
	public enum OSType
	{
		PC = 0,
		CE5 = 1,
		CE6 = 2,
		XPE = 3,
	}

	public static class Platform
	{
		#region Private field

		/// <summary>
		/// Fixed at compile time, so GetPlatForm always reports PC whatever system the code
		/// actually runs on.
		/// </summary>
		const int OSID = (int)OSType.PC; //獲取OS的id
		const String lib = "PC_PlatFormBase.dll";

		#endregion

		#region Extern Functions for Base.dll libarary

		/// <summary>
		/// Every native call loads this library by name on first use; if the file cannot be found,
		/// that call throws DllNotFoundException.
		/// </summary>
		[DllImport(lib, SetLastError = false)]
		static extern int QueryCounter(ref Int64 count);

		[DllImport(lib, SetLastError = false)]
		static extern int QueryFrequency(ref Int64 frequency);

		[DllImport(lib, SetLastError = false)]
		static extern void ChangeSlot(Byte slot);

		//Slot count in this platform
		[DllImport(lib, SetLastError = false)]
		static extern int GetMCUSlotCount();

		#endregion

		public static string GetVersion()
		{
			// Reports the version of the assembly holding this class, not of the calling
			// program.
			return Assembly.GetExecutingAssembly().GetName().Version.ToString();
		}

		//獲取程序目錄
		public static string GetAppPath()
		{
			return Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
		}

		public static int GetPlatForm()
		{
			return OSID;
		}

		#region Slot Controll function

		/// <summary>
		/// Change the slot for cpu module
		/// </summary>
		/// <param name="slot">slot ID</param>
		public static void ChangeToSlot(Byte slot)
		{
			ChangeSlot(slot);
		}

		/// <summary>
		/// Get the slot count for Cpu module
		/// </summary>
		public static int GetSlotCount()
		{
			return GetMCUSlotCount();
		}

		#endregion

		#region Highspeed Counter function

		/// <summary>
		/// Get current value of highspeed counter
		/// </summary>
		/// <param name="count">counter value</param>
		public static int QueryPerformanceCounter(ref Int64 count)
		{
			return QueryCounter(ref count);
		}

		/// <summary>
		/// Get counter frequency
		/// </summary>
		/// <param name="frequency">counter frequency</param>
		public static int QueryPerformanceFrequency(ref Int64 frequency)
		{
			return QueryFrequency(ref frequency);
		}

		#endregion
	}
}
