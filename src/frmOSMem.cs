/*
 * Builds a live breakdown of physical memory from WMI totals and performance counters, shows it as
 * a counter table, a stacked colour bar, a per-application bar and a scrolling history, and can
 * list per-process working sets. The constructor reads installed and total RAM, then wires up a
 * tree of raw and derived counters for one of three OS paths and fills one table row per visible
 * counter. Each timer tick updates every counter, rewrites the table, rebuilds the application
 * list on the Vista-or-later path, pushes one row into the graphHistory ring buffer and repaints
 * the panels. Every paint handler reads only the newest ring buffer rows, so UpdateGraph must run
 * before the panels refresh.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Management;

namespace OS_Memory_Usage
{
	public partial class frmOSMem : Form
	{
		/// <summary>
		/// Counters in table order; the same array drives both the row creation in the constructor
		/// and the per-tick updates.
		/// </summary>
		private PerfDataInfo[] PerfCounters = null;
		private PerfDataInfoManual PerfInstalledRAM = null;
		private PerfDataInfoManual PerfTotalRAM = null;
		private PerfDataInfoManual PerfHardwareReserved = null;
		private PerfDataInfo PerfKernel = null;
		private PerfDataInfo PerfFileCache = null;
		private PerfDataInfo PerfApplications = null;
		private PerfDataInfo PerfShared = null;
		private PerfDataInfo PerfModified = null;
		private PerfDataInfo PerfStandby = null;

		/// <summary>
		/// graphColours, graphLabels and graphShortLabels are parallel arrays indexed by the band
		/// numbers in graphIndexes, from hardware reserved (0) to free (7).
		/// </summary>
		Pen graphBorder = new Pen(Color.FromArgb(131, 131, 131));
		Brush[] graphColours = new Brush[] {
			new SolidBrush(Color.FromArgb(204, 204, 204)),
			new SolidBrush(Color.FromArgb(255, 85, 85)),
			new SolidBrush(Color.FromArgb(255, 255, 85)),
			new SolidBrush(Color.FromArgb(136, 187, 0)),
			new SolidBrush(Color.FromArgb(187, 238, 187)),
			new SolidBrush(Color.FromArgb(255, 153, 0)),
			new SolidBrush(Color.FromArgb(85, 136, 221)),
			new SolidBrush(Color.FromArgb(204, 221, 255))
		};
		string[] graphLabels = new string[] {
			"Hardware Reserved",
			"In Use (Kernel)",
			"In Use (File Cache)",
			"In Use (Applications)",
			"In Use (Shared)",
			"Modified",
			"Standby",
			"Free"
		};
		string[] graphShortLabels = new string[] { "HW", "Kernel", "Cache", "Apps", "Shared", "Modified", "Standby", "Free" };
		int[] graphIndexes = new int[] { 0, 1, 2, 3, 4, 5, 6, 7 };

		const int graphHistorySize = 1024;
		/// <summary>
		/// Ring buffer of 1024 samples; each row holds 9 cumulative boundaries in the 0..1 range,
		/// so band i spans columns i to i+1.
		/// </summary>
		double[,] graphHistory = new double[graphHistorySize, 9];
		int graphHistoryIndex = 0;
		int graphHistoryCount = 0;

		static string[] ByteSuffixes = new string[] { "B", "KB", "MB", "GB" };

		List<ApplicationData> Applications = null;

		public frmOSMem()
		{
			InitializeComponent();

			var osver = Environment.OSVersion.Version;
			var vista = new Version(6, 0); // Windows Vista and Server 2008
			var seven = new Version(6, 1); // Windows 7 and Server 2008R2

			// Installed RAM sums every memory module's capacity, while total RAM is the figure the
			// OS reports; their difference becomes hardware reserved.
			PerfInstalledRAM = new PerfDataInfoManual("Installed RAM");
			PerfTotalRAM = new PerfDataInfoManual("Total RAM");
			PerfHardwareReserved = new PerfDataInfoManual("Hardware Reserved");
			try
			{
				ManagementClass mclass = new ManagementClass("Win32_PhysicalMemory");
				foreach (ManagementObject mobject in mclass.GetInstances())
				{
					// A WMI failure shows the exception and leaves the value as it was, so the
					// form still opens.
					PerfInstalledRAM.Value += (UInt64)mobject.Properties["Capacity"].Value;
				}
			}
			catch (Exception exc)
			{
				MessageBox.Show(exc.ToString());
			}

			try
			{
				ManagementClass mclass = new ManagementClass("Win32_ComputerSystem");
				foreach (ManagementObject mobject in mclass.GetInstances())
				{
					// Assigns rather than adds, so if several instances were returned the last one
					// would win.
					PerfTotalRAM.Value = (UInt64)mobject.Properties["TotalPhysicalMemory"].Value;
				}
			}
			catch (Exception exc)
			{
				MessageBox.Show(exc.ToString());
			}

			// Clamping installed up to total keeps hardware reserved at zero instead of negative,
			// e.g. modules summing to 7.5 GiB against 7.8 GiB total give 0 reserved.
			if (PerfInstalledRAM.Value < PerfTotalRAM.Value)
				PerfInstalledRAM.Value = PerfTotalRAM.Value;

			PerfHardwareReserved.Value = PerfInstalledRAM.Value - PerfTotalRAM.Value;

			var counterUsed = new PerfDataInfo(0, "Used");
			var counterKernel = PerfKernel = new PerfDataInfo(1, "Kernel");
			var counterKernelNonpaged = new PerfDataInfo(2, @"\Memory\Pool Nonpaged Bytes");
			var counterKernelPagedResident = new PerfDataInfo(2, @"\Memory\Pool Paged Resident Bytes");
			var counterKernelDriverResident = new PerfDataInfo(2, @"\Memory\System Driver Resident Bytes");
			var counterKernelCodeResident = new PerfDataInfo(2, @"\Memory\System Code Resident Bytes");
			var counterFileCache = PerfFileCache = new PerfDataInfo(1, @"\Memory\System Cache Resident Bytes");
			var counterApplications = PerfApplications = new PerfDataInfo(1, "Applications");
			var counterFree = new PerfDataInfo(0, @"\Memory\Available Bytes");

			// Three paths follow: below 6.0 uses derived legacy counters, 6.0 and 6.1-or-later
			// share the standby and modified counters and differ only in TaskManager labels.
			if (osver < vista)
			{
				PerfShared = new PerfDataInfoManual("Shared");
				PerfModified = new PerfDataInfo(1, @"Modified");
				var counterStandby = PerfStandby = new PerfDataInfo(1, @"Standby (shared and modified)");
				var counterStandbyFree = new PerfDataInfo(1, "Free (nonshared standby and zero)");
				var counterSystemCache = new PerfDataInfoNative("SystemCache", PerformanceInformationField.SystemCache);

				// Used = Total RAM - Available
				counterUsed.AddAddition(PerfTotalRAM);
				counterUsed.AddSubtraction(counterFree);

				// Kernel = Kernel Nonpaged + Kernel Paged + Kernel Driver + Kernel Code
				counterKernel.AddAddition(counterKernelNonpaged, counterKernelPagedResident, counterKernelDriverResident, counterKernelCodeResident);

				// Applications = Used - (Kernel + File Cache)
				counterApplications.AddAddition(counterUsed); // Working sets (~= used)
				counterApplications.AddSubtraction(counterKernel, counterFileCache); // Discounting system usage

				// Standby = System Cache Size - Kernel Paged Resident - Kernel Driver Resident - Kernel Code Resident - File Cache
				counterStandby.AddAddition(counterSystemCache);
				counterStandby.AddSubtraction(counterKernelPagedResident);
				counterStandby.AddSubtraction(counterKernelDriverResident);
				counterStandby.AddSubtraction(counterKernelCodeResident);
				counterStandby.AddSubtraction(counterFileCache);

				// Free = Available - Standby
				counterStandbyFree.AddAddition(counterFree);
				counterStandbyFree.AddSubtraction(counterStandby);

				counterKernelNonpaged.TaskManager = "Nonpaged";
				counterKernelPagedResident.TaskManager = "Paged*/S.Cache";
				counterKernelDriverResident.TaskManager = "System Cache";
				counterKernelCodeResident.TaskManager = "System Cache";
				counterFileCache.TaskManager = "System Cache";
				counterFree.TaskManager = "Available";
				counterStandby.TaskManager = "System Cache";

				// Hide "Size of the system cache in the system working set"
				counterSystemCache.TaskManager = "(hidden)";

				// This list omits PerfHardwareReserved, so on this path hardware reserved appears
				// only in the bar graph.
				PerfCounters = new PerfDataInfo[]
				{
					counterUsed,
					counterKernel,
					counterKernelNonpaged,
					counterKernelPagedResident,
					counterKernelDriverResident,
					counterKernelCodeResident,
					counterFileCache,
					counterApplications,
					counterFree,
					counterStandby,
					counterStandbyFree,
					counterSystemCache,
				};
			}
			else
			{
				// Replaces the derived Applications counter created above with the process total
				// private working set, so on this path it is read directly.
				counterApplications = PerfApplications = new PerfDataInfo(1, @"\Process(_Total)\Working Set - Private");
				var counterShared = PerfShared = new PerfDataInfo(1, "Shared Process Working Set");
				var counterModified = PerfModified = new PerfDataInfo(1, @"\Memory\Modified Page List Bytes");
				var counterStandby = PerfStandby = new PerfDataInfo(1, @"Standby");
				var counterCachedCore = new PerfDataInfo(2, @"\Memory\Standby Cache Core Bytes");
				var counterCachedNormal = new PerfDataInfo(2, @"\Memory\Standby Cache Normal Priority Bytes");
				var counterCachedReserve = new PerfDataInfo(2, @"\Memory\Standby Cache Reserve Bytes");
				var counterFreeZero = new PerfDataInfo(1, @"\Memory\Free & Zero Page List Bytes");

				// Used = Total RAM - Available
				counterUsed.AddAddition(PerfTotalRAM);
				counterUsed.AddSubtraction(counterFree);

				// Kernel = Nonpaged + Driver* + Code* + Paged*
				counterKernel.AddAddition(counterKernelNonpaged, counterKernelPagedResident, counterKernelDriverResident, counterKernelCodeResident);

				// Shared = Used - (Kernel + File Cache + Applications + Modified)
				counterShared.AddAddition(counterUsed);
				counterShared.AddSubtraction(counterKernel, counterFileCache, counterApplications, counterModified);

				// Standby = Core + Normal Priority + Reserve
				counterStandby.AddAddition(counterCachedCore, counterCachedNormal, counterCachedReserve);

				counterUsed.TaskManager = "Memory Usage";
				counterKernelNonpaged.TaskManager = "Nonpaged";
				counterKernelPagedResident.TaskManager = "Paged*";
				counterModified.TaskManager = "Cached";
				counterStandby.TaskManager = "Cached";
				counterFreeZero.TaskManager = "Free";

				if (osver < seven)
				{
					counterKernel.TaskManager = "Cached";
				}
				else
				{
					counterFree.TaskManager = "Available";
				}
				PerfCounters = new PerfDataInfo[]
				{
					PerfHardwareReserved,
					counterUsed,
					counterKernel,
					counterKernelNonpaged,
					counterKernelPagedResident,
					counterKernelDriverResident,
					counterKernelCodeResident,
					counterFileCache,
					counterApplications,
					counterShared,
					counterModified,
					counterFree,
					counterStandby,
					counterCachedCore,
					counterCachedNormal,
					counterCachedReserve,
					counterFreeZero
				};

				// Initialize Applications
				Applications = new List<ApplicationData>();
				// Only this path creates Applications, which turns on the per-process list, the
				// zoom bar segments and this menu item.
				mnuShowIndividualApps.Visible = true;
			}

			foreach (var counter in PerfCounters)
			{
				// Rows are keyed by Title, and the tick handler looks them up by Title, so titles
				// must be unique within PerfCounters; "(hidden)" counters are still updated for
				// their dependants but get no row.
				if (counter != null && counter.TaskManager != "(hidden)")
				{
					var oldval = counter.Value;
					counter.Update();
					ListViewItem item = lstCounters.Items.Add(counter.Title, counter.Title, 0);
					item.SubItems.Add(counter.TaskManager);
					item.SubItems.Add("");
					item.SubItems.Add("");
				}
			}
			// Runs one update immediately so values appear without waiting for the first 60-second
			// timer interval.
			timUpdate_Tick(null, null);
		}

		private void timUpdate_Tick(object sender, EventArgs e)
		{
			// All counters update before any are displayed, so derived values in the second loop
			// see current inputs.
			foreach (var counter in PerfCounters)
			{
				if (counter != null)
				{
					counter.Update();
				}
			}
			foreach (var counter in PerfCounters)
			{
				if (counter != null && counter.TaskManager != "(hidden)")
				{
					// Values of -1 and -2 are shown as error markers instead of being formatted as
					// bytes.
					if (counter.Value == -1)
					{
						lstCounters.Items[counter.Title].SubItems[2].Text = "e(read)";
					}
					else if (counter.Value == -2)
					{
						lstCounters.Items[counter.Title].SubItems[2].Text = "e(init)";
					}
					else
					{
						lstCounters.Items[counter.Title].SubItems[2].Text = FormatBytes(counter.Value);
					}
					// Changes under 0.5 MiB (524,288 bytes) leave the Change column blank, since
					// FormatBytes would round them to 0MB; e.g. 100 MiB to 101 MiB shows "+1MB".
					if (Math.Abs(counter.LastValue - counter.Value) < 0.5 * 1024 * 1024)
					{
						lstCounters.Items[counter.Title].SubItems[3].Text = "";
					}
					else
					{
						lstCounters.Items[counter.Title].SubItems[3].Text =
							(counter.LastValue < counter.Value ? "+" : "-") +
							FormatBytes(Math.Abs(counter.LastValue - counter.Value));
					}
				}
			}
			if (Applications != null)
			{
				List<ApplicationData> apps = new List<ApplicationData>();
				var processes = new System.Diagnostics.PerformanceCounterCategory("Process");
				// Counters are created per process on each tick; an instance that can't be read,
				// such as a process that exited after GetInstanceNames, throws
				// InvalidOperationException and is skipped.
				foreach (string app in processes.GetInstanceNames())
				{
					if (app == "_Total")
						continue;
					try
					{
						using (var p1 = new System.Diagnostics.PerformanceCounter("Process", "Working Set", app))
						using (var p2 = new System.Diagnostics.PerformanceCounter("Process", "Working Set - Private", app))
						{
							var val1 = (UInt32)p1.NextValue();
							var val2 = (UInt32)p2.NextValue();
							apps.Add(new ApplicationData
							{
								Name = app,
								WorkingSet = val1,
								WorkingSetPrivate = val2,
								WorkingSetSharable = val1 - val2
							});
						}
					}
					catch (InvalidOperationException)
					{
					}
				}
				// The long cast gives a descending sort by private bytes, so the largest consumers
				// come first in both the list and the zoom bar.
				Applications = new List<ApplicationData>(apps.OrderBy(a => -(long)a.WorkingSetPrivate));
				lstApplications.Items.Clear();
				foreach (var app in Applications)
				{
					var item = lstApplications.Items.Add(app.Name);
					item.SubItems.Add(FormatBytes(app.WorkingSetSharable));
					item.SubItems.Add(FormatBytes(app.WorkingSetPrivate));
				}
			}
			// Records the new sample before the refreshes, because every panel paints from
			// graphHistory.
			UpdateGraph();
			panBar.Refresh();
			panBarZoom.Refresh();
			panHistory.Refresh();
		}

		private void UpdateGraph()
		{
			// Running sums of the bands divided by installed RAM; e.g. with 8 GiB installed, 0.25
			// GiB reserved and 0.75 GiB kernel, entries 1 and 2 are 0.03125 and 0.125, and free
			// runs from entry 7 to 1.
			double[] values = new double[]
			{
			0,
			PerfHardwareReserved.Value / PerfInstalledRAM.Value,
			(PerfHardwareReserved.Value + PerfKernel.Value) / PerfInstalledRAM.Value,
			(PerfHardwareReserved.Value + PerfKernel.Value + PerfFileCache.Value) / PerfInstalledRAM.Value,
			(PerfHardwareReserved.Value + PerfKernel.Value + PerfFileCache.Value + PerfApplications.Value) / PerfInstalledRAM.Value,
			(PerfHardwareReserved.Value + PerfKernel.Value + PerfFileCache.Value + PerfApplications.Value + PerfShared.Value) / PerfInstalledRAM.Value,
			(PerfHardwareReserved.Value + PerfKernel.Value + PerfFileCache.Value + PerfApplications.Value + PerfShared.Value + PerfModified.Value) / PerfInstalledRAM.Value,
			(PerfHardwareReserved.Value + PerfKernel.Value + PerfFileCache.Value + PerfApplications.Value + PerfShared.Value + PerfModified.Value + PerfStandby.Value) / PerfInstalledRAM.Value,
			1
			};

			// The count stops at 1024, while the index is advanced before writing, so
			// graphHistoryIndex always names the newest row (the first sample lands in row 1).
			if (graphHistoryCount <= graphHistory.GetUpperBound(0))
				graphHistoryCount++;
			graphHistoryIndex++;
			if (graphHistoryIndex > graphHistory.GetUpperBound(0))
				graphHistoryIndex = 0;
			for (int i = 0; i < values.Length; i++)
				graphHistory[graphHistoryIndex, i] = values[i];
		}

		private void mnuSpeed_Click(object sender, EventArgs e)
		{
			ToolStripMenuItem[] speedMenuItems = { mnuSpeedSeconds, mnuSpeed5Seconds, mnuSpeed15Seconds, mnuSpeedMinutes, mnuSpeed15Minutes, mnuSpeedHours, mnuSpeed6Hours };

			// Makes the speed items behave like radio buttons: only the clicked one stays checked.
			foreach (var speedMenuItem in speedMenuItems)
				speedMenuItem.Checked = speedMenuItem == sender;

			// Each speed item's Tag holds its interval in milliseconds as a string, e.g. "5000"
			// gives a five-second tick.
			timUpdate.Interval = int.Parse((string)((ToolStripMenuItem)sender).Tag);
		}

		private void UpdateUI()
		{
			// The three views share one set of bounds; history takes precedence, then the
			// application list, and the counter table shows only when neither is checked.
			panHistory.Visible = mnuShowHistory.Checked;
			lstApplications.Visible = !mnuShowHistory.Checked && mnuShowIndividualApps.Checked;
			lstCounters.Visible = !mnuShowHistory.Checked && !mnuShowIndividualApps.Checked;
		}

		private void mnuShowHistory_Click(object sender, EventArgs e)
		{
			mnuShowHistory.Checked = !mnuShowHistory.Checked;
			UpdateUI();
		}

		private void mnuShowIndividualApps_Click(object sender, EventArgs e)
		{
			mnuShowIndividualApps.Checked = !mnuShowIndividualApps.Checked;
			UpdateUI();
		}
 
		/// <summary>
		/// Clicking the bar toggles the same history flag as the menu item, keeping the menu check
		/// mark in step.
		/// </summary>
		private void panBar_Click(object sender, EventArgs e)
		{
			mnuShowHistory.Checked = !mnuShowHistory.Checked;
			UpdateUI();
		}

		private void frmOSMem_Resize(object sender, EventArgs e)
		{
			panBar.Refresh();
			panBarZoom.Refresh();
			panLabels.Refresh();
			panHistory.Refresh();
		}

		private void panBar_Paint(object sender, PaintEventArgs e)
		{
			// Two pixels are taken off for the border, and bands start at x = 1; e.g. width 528
			// puts a 0.125 boundary at x = 67.
			int width = panBar.ClientRectangle.Width - 2;
			int height = panBar.ClientRectangle.Height - 2;
			e.Graphics.DrawRectangle(graphBorder, 0, 0, width + 1, height + 1);
			foreach (var bar in graphIndexes)
			{
				var a = (int)(graphHistory[graphHistoryIndex, bar] * width);
				e.Graphics.FillRectangle(graphColours[bar], 1 + a, 1, (int)(graphHistory[graphHistoryIndex, bar + 1] * width) - a, height);
			}
		}

		/// <summary>
		/// Uses panBar's client size, which matches this panel's size in the designer, so the zoom
		/// bar lines up with the main bar.
		/// </summary>
		private void panBarZoom_Paint(object sender, PaintEventArgs e)
		{
			int width = panBar.ClientRectangle.Width - 2;
			int height = panBar.ClientRectangle.Height - 2;
			SizeF size = e.Graphics.MeasureString("X", panBarZoom.Font);
			SolidBrush brush = new SolidBrush(panBarZoom.ForeColor);
			e.Graphics.DrawRectangle(graphBorder, 0, 0, width + 1, height + 1);
			// The whole bar is first filled in the applications colour, so on the path without an
			// application list it stays one solid band.
			e.Graphics.FillRectangle(graphColours[3], 1, 1, width, height);
			if (Applications != null)
			{
				double offset = 0;
				var tp = (int)(offset * width);
				foreach (var app in Applications)
				{
					// Each process takes its share of total private bytes; e.g. 512 MiB of 2 GiB
					// advances the offset by 0.25 of the width.
					offset += app.WorkingSetPrivate / PerfApplications.Value;
					var fp = tp;
					tp = (int)(offset * width);
					// Names are drawn only for segments at least one pixel wide, though a divider
					// line is drawn for every process.
					if (tp > fp)
					{
						e.Graphics.DrawString(app.Name, panBarZoom.Font, brush, new RectangleF(fp, 0, tp - fp, size.Height));
					}
					e.Graphics.DrawLine(graphBorder, tp, 1, tp, height);
				}
			}
			brush.Dispose();
		}

		private void panBarHistory_Paint(object sender, PaintEventArgs e)
		{
			int width = panHistory.ClientRectangle.Width - 2;
			int height = panHistory.ClientRectangle.Height - 2;
			e.Graphics.DrawRectangle(graphBorder, 0, 0, width + 1, height + 1);
			// One pixel row per sample, newest at the top, limited by both the sample count and
			// the panel height.
			int max = Math.Min(graphHistoryCount, height);
			for (int y = 0; y < max; y++)
			{
				// Walks backwards through the ring with wrap-around; e.g. index 2 and y = 5 give
				// (2 - 5 + 1024) % 1024 = 1021.
				var index = (graphHistoryIndex - y + graphHistory.GetUpperBound(0) + 1) % (graphHistory.GetUpperBound(0) + 1);
				foreach (var bar in graphIndexes)
				{
					var x = (int)(graphHistory[index, bar] * width);
					e.Graphics.FillRectangle(graphColours[bar], 1 + x, 1 + y, (int)(graphHistory[index, bar + 1] * width) - x, 1);
				}
			}
		}

		private void panLabels_Paint(object sender, PaintEventArgs e)
		{
			int width = panLabels.ClientRectangle.Width - 1;
			SizeF size = e.Graphics.MeasureString("X", panLabels.Font);

			// Fits the legend strip to one text line plus a pixel and moves the three view
			// controls by the same amount, so they stay flush below it; e.g. a designed height of
			// 23 and a height of 16 needed give adj = 7, and the views move up and grow by 7. The
			// check stops the resize repeating once heights match.
			if (panLabels.Height != (int)(size.Height + 1))
			{
				var adj = panLabels.Height - (int)(size.Height + 1);
				panLabels.Height -= adj;
				panHistory.Top -= adj;
				panHistory.Height += adj;
				lstCounters.Top -= adj;
				lstCounters.Height += adj;
				lstApplications.Top -= adj;
				lstApplications.Height += adj;
			}

			SolidBrush brush = new SolidBrush(panLabels.ForeColor);
			foreach (var bar in graphIndexes)
			{
				// Each of the 8 entries gets width/8 pixels: a square swatch one text line high,
				// then the label after a one-pixel gap.
				Rectangle rect1 = new Rectangle(bar * width / graphIndexes.Length, 0, (int)size.Height, (int)size.Height);
				Rectangle rect2 = new Rectangle((int)(size.Height + 1 + bar * width / graphIndexes.Length), 0, (int)(width / graphIndexes.Length - size.Height - 1), (int)size.Height);
				e.Graphics.FillRectangle(graphColours[bar], rect1);
				e.Graphics.DrawRectangle(graphBorder, rect1);
				// Falls back to the short label when the full label is wider than its slot.
				if (e.Graphics.MeasureString(graphLabels[bar], panLabels.Font).Width > rect2.Width)
					e.Graphics.DrawString(graphShortLabels[bar], panLabels.Font, brush, rect2);
				else
					e.Graphics.DrawString(graphLabels[bar], panLabels.Font, brush, rect2);
			}
			brush.Dispose();
		}

		private string FormatBytesScaled(double bytes)
		{
			int suffix = 0;
			// Divides by 1024 until under 1024 or at GB, the largest suffix; e.g. 1536 gives
			// 1.50KB and 123,456,789 gives 118MB.
			while (bytes >= 1024 && suffix + 1 < ByteSuffixes.Length)
			{
				suffix++;
				bytes /= 1024;
			}
			// Fewer decimals as the number grows keep about three significant digits.
			if (bytes >= 100)
				return bytes.ToString("#,##0") + ByteSuffixes[suffix];
			if (bytes >= 10)
				return bytes.ToString("#,##0.0") + ByteSuffixes[suffix];
			return bytes.ToString("#,##0.00") + ByteSuffixes[suffix];
		}

		private string FormatBytes(double bytes)
		{
			// Versions below 6.0 show whole kilobytes and later ones whole megabytes, e.g.
			// 3,000,000 bytes becomes "3MB".
			if (Environment.OSVersion.Version < new Version(6, 0))
			{
				var kbytes = bytes / 1024.0;
				return kbytes.ToString("#,##0") + "KB";
			}
			else
			{
				var mbytes = bytes / 1024.0 / 1024.0;
				return mbytes.ToString("#,##0") + "MB";
			}
		}
	}
}
