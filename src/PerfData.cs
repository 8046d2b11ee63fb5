using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Management;
using System.Runtime.InteropServices;


namespace OS_Memory_Usage
{
	//for use in PerfDataInfoNative
	enum PerformanceInformationField
	{
		SystemCache
	}

	class PerfDataInfo
	{
		protected string _title;
		protected string _taskManager;
		protected PerformanceCounter _counter;
		protected double _value;
		protected double _lastValue;
		protected List<PerfDataInfo> _additions = new List<PerfDataInfo>();
		protected List<PerfDataInfo> _subtractions = new List<PerfDataInfo>();

		public PerfDataInfo(uint indent, string titleOrCounter)
		{
			_title = titleOrCounter;
			_taskManager = "";
			//left pad (using indents)
			for(uint i = 0; i < indent; i++)
				_title = "    " + _title;
			//set all default values
			_counter = null;
			_value = 0;
			// -1 marks no previous reading yet; Update copies _value over it, so after the first
			// Update LastValue is 0 or -2.
			_lastValue = -1;
			//see if we need to create a pc
			if(titleOrCounter.StartsWith(@"\"))
			{
				try
				{
					_counter = MakeCounter(titleOrCounter);
				}
				//never mind, didn't find a pc with that name
				catch(Exception)
				{
					// -2 marks a counter that could not be created; with no counter, Update never
					// changes it.
					_value = -2;
				}
			}
			Update();
		}

		private PerformanceCounter MakeCounter(string input)
		{
			// A counter path like \Category(Instance)\Counter splits on backslash into an empty
			// first part, the category, and the counter, so exactly three parts are required.
			string[] splitData = input.Split(new char[] { '\\' });
			if(splitData.Length != 3)
			{ return null; }
			string[] instanceSplit = splitData[1].Split(new char[] { '(' });
			//with category instance to get the better counters
			if(instanceSplit.Length > 1)
			{
				// Drops the trailing ')' from the instance name.
				return new PerformanceCounter(instanceSplit[0], splitData[2], instanceSplit[1].Substring(0, instanceSplit[1].Length - 1), true);
			}
			//else this is a category
			return new PerformanceCounter(splitData[1], splitData[2], true);
		}

		public virtual void Update()
		{
			//store the last value for potential use
			_lastValue = _value;

			if(_counter != null)
			{
				try
				{ _value = _counter.NextValue(); }
				catch(Exception)
				{ _value = -1; }
			}
		}

		//pulls the full string title
		public string Title
		{
			get
			{
				return _title;
			}
		}

		//pulls the process memory title if known
		public string TaskManager
		{
			get
			{
				return _taskManager;
			}
			set
			{
				_taskManager = value;
			}
		}
		public void AddAddition(params PerfDataInfo[] pdis)
		{
			foreach(PerfDataInfo pdi in pdis)
				_additions.Add(pdi);
		}
		public void AddSubtraction(params PerfDataInfo[] pdis)
		{
			foreach(PerfDataInfo pdi in pdis)
				_subtractions.Add(pdi);
		}
		public double Value
		{
			get
			{
				//if we have additions or subtractions, we are the sum of those others!
				if(_additions.Count + _subtractions.Count > 0)
				{
					_value = 0;
					foreach(PerfDataInfo add in _additions)
						_value += add.Value;
					foreach(PerfDataInfo sub in _subtractions)
						_value -= sub.Value;
					return _value;
				}
				return _value;
			}
		}
		public double LastValue
		{
			get
			{
				return _lastValue;
			}
		}
	}

	class PerfDataInfoManual : PerfDataInfo
	{
		public PerfDataInfoManual(string titleOrCounter)
			: base(0, titleOrCounter)
		{ }
		public PerfDataInfoManual(uint indent, string titleOrCounter)
			: base(indent, titleOrCounter)
		{ }
		/// <summary>
		/// Manual readings change only through the Value setter.
		/// </summary>
		public override void Update()
		{
			//see, this doesn't update itself at all!
			//just store the last value for potential use
			_lastValue = _value;
		}
		/// <summary>
		/// Hides the base Value, so reads through a PerfDataInfo reference use the base getter and
		/// any additions or subtractions.
		/// </summary>
		public new double Value
		{
			get
			{
				return _value;
			}
			set
			{
				_value = value;
			}
		}
	}
	class PerfDataInfoNative : PerfDataInfo
	{
		//to save time (and me some headaches)
		protected PerformanceInformationField Field;

		[DllImport("psapi.dll", EntryPoint = "GetPerformanceInfo", SetLastError = true)]
		static extern bool GetPerformanceInfo([In, Out] ref PERFORMANCE_INFORMATION pPerformanceInformation, [In] uint cb);

		public PerfDataInfoNative(string title, PerformanceInformationField field)
			: base(0, title)
		{
			Field = field;
		}

		public override void Update()
		{
			_lastValue = _value;
			PERFORMANCE_INFORMATION perf = new PERFORMANCE_INFORMATION
			{
				cb = (uint)Marshal.SizeOf(typeof(PERFORMANCE_INFORMATION))
			};
			if(GetPerformanceInfo(ref perf, perf.cb))
			{
				switch(Field)
				{
					case PerformanceInformationField.SystemCache:
						// GetPerformanceInfo reports SystemCache in pages, so multiplying by
						// PageSize gives bytes; ToInt64 keeps the product 64-bit.
						_value = perf.SystemCache.ToInt64() * perf.PageSize.ToInt64();
						break;
				}
			}
		}
	}

	//filled in by psapi's GetPerformanceInfo; the SIZE_T fields are pointer sized
	[StructLayout(LayoutKind.Sequential)]
	struct PERFORMANCE_INFORMATION
	{
		public uint cb;
		public IntPtr CommitTotal;
		public IntPtr CommitLimit;
		public IntPtr CommitPeak;
		public IntPtr PhysicalTotal;
		public IntPtr PhysicalAvailable;
		public IntPtr SystemCache;
		public IntPtr KernelTotal;
		public IntPtr KernelPaged;
		public IntPtr KernelNonpaged;
		public IntPtr PageSize;
		public uint HandleCount;
		public uint ProcessCount;
		public uint ThreadCount;
	}

	struct ApplicationData
	{
		public string Name;
		public uint WorkingSet;
		public uint WorkingSetSharable;
		public uint WorkingSetPrivate;
	}
}
