/*
 * Builds frmOSMem as Program does, reaches its private fields and methods by reflection, and
 * checks its counter list, bar history, menus and timer against what this machine reports. Field
 * and Perf read private state, Tick runs one update at once, Menu finds a bar context-menu item by
 * its text, and Megabytes parses the "N MB" texts that the lists show. The last two tests check
 * PerfDataInfo alone: how a derived counter adds and subtracts, and the -2 value of a counter that
 * cannot be made.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace OS_Memory_Usage.Tests
{
	// Each test builds the form as Program does; they share one class so that they run one at a time.
	public class FormTests
	{
		private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

		/// <summary>
		/// GetField returns null for an unknown name, so a misspelt field fails here with a
		/// NullReferenceException.
		/// </summary>
		private static object Field(frmOSMem form, string name)
		{
			return typeof(frmOSMem).GetField(name, Private).GetValue(form);
		}

		private static PerfDataInfo Perf(frmOSMem form, string name)
		{
			return (PerfDataInfo)Field(form, name);
		}

		/// <summary>
		/// Calls the timer handler directly with a null sender and null args, so one update runs
		/// without waiting for the timer.
		/// </summary>
		private static void Tick(frmOSMem form)
		{
			typeof(frmOSMem).GetMethod("timUpdate_Tick", Private).Invoke(form, new object[] { null, null });
		}

		private static ListView Counters(frmOSMem form)
		{
			return (ListView)form.Controls["lstCounters"];
		}

		private static ToolStripMenuItem Menu(frmOSMem form, string text)
		{
			// Single throws unless exactly one item has this text, and Cast throws if the menu
			// holds any item that is not a ToolStripMenuItem.
			return form.Controls["panBar"].ContextMenuStrip.Items.Cast<ToolStripMenuItem>().Single(item => item.Text == text);
		}

		private static double Megabytes(string text)
		{
			Assert.EndsWith("MB", text);
			// AllowThousands, in the current culture, accepts "1,234MB" as 1234 but rejects a sign
			// or decimal point, so callers strip a leading "+" first.
			return double.Parse(text.Substring(0, text.Length - 2), NumberStyles.AllowThousands);
		}

		[Fact]
		public void StartListsEachCounterWithItsTaskManagerNameAndMegabytes()
		{
			using (var form = new frmOSMem())
			{
				var rows = Counters(form).Items;
				Assert.Equal(17, rows.Count);
				Assert.Equal("Memory Usage", rows["Used"].SubItems[1].Text);
				Assert.Equal("Available", rows[@"\Memory\Available Bytes"].SubItems[1].Text);
				foreach (ListViewItem row in rows)
					Assert.EndsWith("MB", row.SubItems[2].Text);
				double totalRAM = Perf(form, "PerfTotalRAM").Value / 1024 / 1024;
				double used = Megabytes(rows["Used"].SubItems[2].Text);
				// Used plus Available must match the total RAM to within 1 MB either way.
				Assert.InRange(used + Megabytes(rows[@"\Memory\Available Bytes"].SubItems[2].Text), totalRAM - 1, totalRAM + 1);
			}
		}

		[Fact]
		public void BarBoundariesAddEachBandOverInstalledRAM()
		{
			using (var form = new frmOSMem())
			{
				var history = (double[,])Field(form, "graphHistory");
				int newest = (int)Field(form, "graphHistoryIndex");
				double installed = Perf(form, "PerfInstalledRAM").Value;
				// Each history row holds cumulative boundaries as fractions of installed RAM:
				// column 0 is 0, column 1 is the hardware-reserved share, columns 2 to 7 each add
				// one band, and column 8 ends at 1.
				Assert.Equal(0, history[newest, 0]);
				Assert.Equal(Perf(form, "PerfHardwareReserved").Value / installed, history[newest, 1], 1e-9);
				string[] bands = { "PerfKernel", "PerfFileCache", "PerfApplications", "PerfShared", "PerfModified", "PerfStandby" };
				for (int i = 0; i < bands.Length; i++)
					Assert.Equal(Perf(form, bands[i]).Value / installed, history[newest, i + 2] - history[newest, i + 1], 1e-9);
				Assert.Equal(1, history[newest, 8]);
			}
		}

		[Fact]
		public void HistoryKeepsItsSizeAndWrapsToTheOldestRow()
		{
			using (var form = new frmOSMem())
			{
				var updateGraph = typeof(frmOSMem).GetMethod("UpdateGraph", Private);
				int newest = (int)Field(form, "graphHistoryIndex");
				// 1024 calls go once round the history, so the newest index is back at its start
				// and the count stays at 1024.
				for (int i = 0; i < 1024; i++)
					updateGraph.Invoke(form, null);
				Assert.Equal(1024, (int)Field(form, "graphHistoryCount"));
				Assert.Equal(newest, (int)Field(form, "graphHistoryIndex"));
			}
		}

		[Fact]
		public void ChangeIsBlankUnderHalfAMegabyteAndSignedAbove()
		{
			using (var form = new frmOSMem())
			{
				// Writes one byte every 4096 bytes so that the 256 MB are actually used before the
				// tick, and KeepAlive below keeps the array from being collected first.
				var buffer = new byte[256 * 1024 * 1024];
				for (int i = 0; i < buffer.Length; i += 4096)
					buffer[i] = 1;
				Tick(form);
				var rows = Counters(form).Items;
				// A change under half a megabyte shows as empty text.
				Assert.Equal("", rows["Hardware Reserved"].SubItems[3].Text);
				string change = rows[@"    \Process(_Total)\Working Set - Private"].SubItems[3].Text;
				Assert.StartsWith("+", change);
				// At least 200 of the 256 MB must show as growth once the sign is stripped.
				Assert.InRange(Megabytes(change.Substring(1)), 200, double.MaxValue);
				GC.KeepAlive(buffer);
			}
		}

		[Fact]
		public void IndividualApplicationsReplaceTheCountersLargestFirst()
		{
			using (var form = new frmOSMem())
			{
				// Visible reads false for controls on a form that is not shown, so the form must
				// be shown first.
				form.Show();
				var showApps = Menu(form, "Show Individual Applications");
				Assert.True(showApps.Available);
				showApps.PerformClick();
				var apps = (ListView)form.Controls["lstApplications"];
				Assert.True(apps.Visible);
				Assert.False(Counters(form).Visible);
				var rows = apps.Items.Cast<ListViewItem>().ToList();
				var privateBytes = rows.Select(row => Megabytes(row.SubItems[2].Text)).ToList();
				// The applications must already be sorted by private bytes, largest first.
				Assert.Equal(privateBytes.OrderByDescending(bytes => bytes), privateBytes);
				string self = File.ReadAllText("/proc/self/comm").Trim();
				// The test process must be listed, either under its own name or with a "#n" suffix
				// when another process shares that name.
				Assert.Contains(rows, row => row.Text == self || row.Text.StartsWith(self + "#"));
			}
		}

		[Fact]
		public void HistoryFromTheMenuHidesTheListsAndTheBarBringsThemBack()
		{
			using (var form = new frmOSMem())
			{
				form.Show();
				var history = form.Controls["panHistory"];
				Menu(form, "Show History").PerformClick();
				Assert.True(history.Visible);
				Assert.False(Counters(form).Visible);
				Assert.False(form.Controls["lstApplications"].Visible);
				// OnClick is protected, so reflection invokes it in place of a real click on the
				// bar.
				typeof(Control).GetMethod("OnClick", Private).Invoke(form.Controls["panBar"], new object[] { EventArgs.Empty });
				Assert.False(history.Visible);
				Assert.True(Counters(form).Visible);
			}
		}

		[Fact]
		public void EverySecondIsCheckedAloneAndSetsTheTimer()
		{
			using (var form = new frmOSMem())
			{
				var speeds = Menu(form, "Update Speed").DropDownItems.Cast<ToolStripMenuItem>().ToList();
				var everySecond = speeds.Single(item => item.Text == "Every second");
				everySecond.PerformClick();
				Assert.Equal(new[] { everySecond }, speeds.Where(item => item.Checked));
				// The timer interval is in milliseconds.
				Assert.Equal(1000, ((Timer)Field(form, "timUpdate")).Interval);
			}
		}

		[Fact]
		public void DerivedCounterIsItsAdditionsLessItsSubtractions()
		{
			var derived = new PerfDataInfo(0, "derived");
			derived.AddAddition(new PerfDataInfoManual("a") { Value = 5 }, new PerfDataInfoManual("b") { Value = 7 });
			derived.AddSubtraction(new PerfDataInfoManual("c") { Value = 3 });
			// 5 + 7 - 3 = 9.
			Assert.Equal(9, derived.Value);
		}

		[Fact]
		public void CounterThatCannotBeMadeReadsMinusTwoAndShowsInitError()
		{
			var missing = new PerfDataInfo(1, @"\Memory\No Such Bytes");
			// The Memory category has no such counter, so Value reads -2.
			Assert.Equal(-2, missing.Value);
			using (var form = new frmOSMem())
			{
				((PerfDataInfo[])Field(form, "PerfCounters"))[0] = missing;
				// Adds a row keyed by the counter's title with three empty cells, giving the tick
				// a place to write its error text.
				var row = Counters(form).Items.Add(missing.Title, missing.Title, 0);
				row.SubItems.AddRange(new[] { "", "", "" });
				Tick(form);
				Assert.Equal("e(init)", row.SubItems[2].Text);
			}
		}
	}
}
