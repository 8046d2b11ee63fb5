// Stand-in for WMI (System.Management) off Windows, where no WMI host runs. It answers the two
// classes that frmOSMem asks for from this machine's /proc/meminfo and /sys/devices/system/memory,
// read on every call; only the members that frmOSMem calls.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace System.Management
{
	class ManagementClass
	{
		private readonly string _className;

		public ManagementClass(string path)
		{
			_className = path;
		}

		public IEnumerable<ManagementObject> GetInstances()
		{
			switch (_className)
			{
				case "Win32_ComputerSystem":
					// the RAM the OS can use, which /proc/meminfo gives in kB
					string[] memTotal = File.ReadLines("/proc/meminfo").First(line => line.StartsWith("MemTotal:"))
						.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
					return new ManagementObject[] { new ManagementObject("TotalPhysicalMemory", UInt64.Parse(memTotal[1]) * 1024) };
				case "Win32_PhysicalMemory":
					// one instance per online memory block, so their capacities add up to the installed RAM
					const string memory = "/sys/devices/system/memory/";
					UInt64 blockSize = Convert.ToUInt64(File.ReadAllText(memory + "block_size_bytes").Trim(), 16);
					return Directory.GetDirectories(memory, "memory*")
						.Where(block => File.ReadAllText(Path.Combine(block, "online")).Trim() == "1")
						.Select(block => new ManagementObject("Capacity", blockSize)).ToList();
				default:
					throw new ArgumentException("Not found: " + _className);
			}
		}
	}

	class ManagementObject
	{
		public readonly Dictionary<string, PropertyData> Properties = new Dictionary<string, PropertyData>();

		public ManagementObject(string name, object value)
		{
			Properties[name] = new PropertyData { Value = value };
		}
	}

	class PropertyData
	{
		public object Value;
	}
}
