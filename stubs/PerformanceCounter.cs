// Stand-in for Windows' performance counters (System.Diagnostics.PerformanceCounter and
// PerformanceCounterCategory) off Windows, where Mono has no "Memory" category and no private
// working set. It gives the "Memory" and "Process" counters that OS Memory Usage reads from this
// machine's /proc, read again at every NextValue; only the members that the program calls.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace System.Diagnostics
{
	class PerformanceCounter : IDisposable
	{
		// each Memory counter as the sum of /proc/meminfo fields
		private static readonly Dictionary<string, string[]> MemoryCounters = new Dictionary<string, string[]>
		{
			{ "Available Bytes", new string[] { "MemAvailable" } },
			{ "Pool Nonpaged Bytes", new string[] { "SUnreclaim" } },
			{ "Pool Paged Resident Bytes", new string[] { "SReclaimable" } },
			{ "System Driver Resident Bytes", new string[] { "VmallocUsed" } },
			{ "System Code Resident Bytes", new string[] { "KernelStack", "PageTables" } },
			{ "System Cache Resident Bytes", new string[] { "Buffers" } },
			{ "Modified Page List Bytes", new string[] { "Dirty", "Writeback" } },
			{ "Standby Cache Core Bytes", new string[] { "Active(file)" } },
			{ "Standby Cache Normal Priority Bytes", new string[] { "Inactive(file)" } },
			{ "Standby Cache Reserve Bytes", new string[] { "SwapCached" } },
			{ "Free & Zero Page List Bytes", new string[] { "MemFree" } }
		};
		// each Process counter as a field of /proc/PID/status
		private static readonly Dictionary<string, string> ProcessCounters = new Dictionary<string, string>
		{
			{ "Working Set", "VmRSS" },
			{ "Working Set - Private", "RssAnon" }
		};

		private readonly string _category;
		private readonly string _instance;
		private readonly string[] _fields;
		private readonly int _pid;

		public PerformanceCounter(string categoryName, string counterName, string instanceName, bool readOnly)
		{
			_category = categoryName;
			_instance = instanceName;
			if (categoryName == "Memory" && instanceName == "" && MemoryCounters.TryGetValue(counterName, out _fields))
				return;
			string field;
			if (categoryName == "Process" && ProcessCounters.TryGetValue(counterName, out field))
			{
				_fields = new string[] { field };
				// the names that GetInstanceNames gave last
				if (instanceName == "_Total" || PerformanceCounterCategory.Listed.TryGetValue(instanceName, out _pid))
					return;
			}
			throw new InvalidOperationException("No counter \\" + categoryName + "(" + instanceName + ")\\" + counterName);
		}

		public PerformanceCounter(string categoryName, string counterName, bool readOnly)
			: this(categoryName, counterName, "", readOnly)
		{ }

		public PerformanceCounter(string categoryName, string counterName, string instanceName)
			: this(categoryName, counterName, instanceName, true)
		{ }

		// holds no handle between reads, so there is nothing to release
		public void Dispose()
		{
		}

		public float NextValue()
		{
			if (_category == "Memory")
				return ReadBytes("/proc/meminfo");
			if (_instance == "_Total")
			{
				long total = 0;
				foreach (int pid in PerformanceCounterCategory.Pids())
				{
					try
					{ total += ReadBytes("/proc/" + pid + "/status"); }
					//gone since it was listed
					catch (IOException)
					{ }
				}
				return total;
			}
			try
			{ return ReadBytes("/proc/" + _pid + "/status"); }
			catch (IOException)
			{ throw new InvalidOperationException("Process " + _instance + " has exited"); }
		}

		// sums this counter's "Name: N kB" lines, 0 where they are absent (kernel threads)
		private long ReadBytes(string path)
		{
			long kilobytes = 0;
			foreach (string line in File.ReadAllLines(path))
			{
				int colon = line.IndexOf(':');
				if (colon > 0 && _fields.Contains(line.Substring(0, colon)))
					kilobytes += long.Parse(line.Substring(colon + 1).Trim().Split(' ')[0]);
			}
			return kilobytes * 1024;
		}
	}

	class PerformanceCounterCategory
	{
		private readonly string _categoryName;
		// what GetInstanceNames listed last, so that the counters made from its names need no new scan of /proc
		internal static Dictionary<string, int> Listed = new Dictionary<string, int>();

		public PerformanceCounterCategory(string categoryName)
		{
			_categoryName = categoryName;
		}

		public string[] GetInstanceNames()
		{
			if (_categoryName == "Process")
			{
				Listed = Processes();
				return Listed.Keys.Concat(new string[] { "_Total" }).ToArray();
			}
			throw new InvalidOperationException("No category " + _categoryName);
		}

		// running processes by instance name: the process name, then #1, #2 ... on later duplicates
		private static Dictionary<string, int> Processes()
		{
			var processes = new Dictionary<string, int>();
			foreach (int pid in Pids())
			{
				string name;
				try
				{ name = File.ReadAllText("/proc/" + pid + "/comm").TrimEnd('\n'); }
				//gone since it was listed
				catch (IOException)
				{ continue; }
				string instance = name;
				for (int n = 1; processes.ContainsKey(instance); n++)
					instance = name + "#" + n;
				processes.Add(instance, pid);
			}
			return processes;
		}

		// the running processes' ids, lowest first
		internal static IEnumerable<int> Pids()
		{
			return Directory.GetDirectories("/proc").Select(Path.GetFileName).Where(name => name.All(char.IsDigit)).Select(int.Parse).OrderBy(pid => pid);
		}
	}
}
