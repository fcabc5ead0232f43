/*
 * Checks that native memory is released. Disposing top-level geometry must clear every nested
 * object too, and finalizers must free circles that were never disposed, as measured through
 * glibc's mallinfo2.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using AtlasManaged;
using Xunit;

namespace AtlasManaged.Tests
{
	public unsafe class ReleaseTests
	{
		[Fact]
		public void DisposeFreesEachObjectAndItsMembers()
		{
			List<ManagedGeometry> geometry = Documents.Sample();
			geometry.Add(new ManagedText("A", System.Drawing.FontFamily.GenericSansSerif, 1, 1, 0, 0, 0, false));
			List<ManagedGeometry> all = geometry.Concat(geometry.SelectMany(g => g.GetSubGeometry())).ToList();
			// The path's first member is added on its own, so a member reached through Members is
			// checked as well.
			all.Add(((ManagedPath)geometry[4]).Members[0]);

			foreach (ManagedGeometry item in geometry)
			{
				item.Dispose();
			}

			Assert.All(all, item => Assert.True(item.GetGeometry() == null, item.GetACDName()));
			Assert.Throws<ApplicationException>(() => geometry[2].GetGeomID());
		}

		[StructLayout(LayoutKind.Sequential)]
		private struct MallocInfo
		{
			/// <summary>
			/// The field order and count must match the C struct that mallinfo2 returns by value.
			/// </summary>
			public UIntPtr Arena, OrdinaryBlocks, SmallBlocks, MappedBlocks, MappedBytes, MaxUsed, FreedFastBytes, InUseBytes, FreeBytes, KeepCost;
		}

		[DllImport("libc", EntryPoint = "mallinfo2")]
		private static extern MallocInfo MallocStatistics();

		/// <summary>
		/// Not inlined, so no circle stays reachable from the test's frame when it collects.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void MakeAndDrop(int count)
		{
			for (int i = 0; i < count; i++)
			{
				new ManagedCircle(i, i, 1);
			}
		}

		[Fact]
		public void FinalizerFreesWhatWasNotDisposed()
		{
			const int count = 20000;
			long before = (long)MallocStatistics().InUseBytes.ToUInt64();

			MakeAndDrop(count);
			GC.Collect();
			GC.WaitForPendingFinalizers();

			long kept = (long)MallocStatistics().InUseBytes.ToUInt64() - before;
			// The bound is 20000 × 176 / 4 = 880000 bytes still in use after collection.
			Assert.True(kept < count * 176 / 4, string.Format("{0} bytes still in use", kept));
		}
	}
}
