/*
 * Tests the managed wrappers of nesting messages and problem definitions. They check that the
 * wrappers read what the native side added, and that a second Dispose is harmless and leaves the
 * native pointer null.
 */
using MercuryManaged;
using Xunit;

namespace AtlasManaged.Tests
{
	public unsafe class NestingTests
	{
		/// <summary>
		/// Builds a message as the engine (the host) does, through the stand-in's message functions.
		/// </summary>
		private static mercury.OutputMessage* NewMessage(int mercuryId)
		{
			return Module1.OutputMessageConstruct((mercury.OutputMessage*)Module1.@new(48), mercuryId);
		}

		[Fact]
		public void ResultMessageReadsWhatTheEngineAdded()
		{
			mercury.OutputMessage* native = NewMessage(7);
			Module1.OutputMessageAddSheet(native, 1, 3);
			Module1.OutputMessageAddSheet(native, 2, 2);
			Module1.OutputMessageAddItem(native, 10, 0.25, 2);
			Module1.OutputMessageAddItem(native, 11, 0.125, 1);
			OutputMessageNET message = new OutputMessageNET(native);
			OutputMessageNET second = new OutputMessageNET(NewMessage(8));

			Assert.Equal(2, message.GetNestCount());
			Assert.Equal(5, message.GetNestedSheetCount());
			// 0.625 is 0.25 × 2 + 0.125 × 1 from the two items, and the 5 sheets are 3 + 2.
			Assert.Equal(0.625, message.Evaluation);
			Assert.Equal(7, message.MercuryID);
			Assert.False(message.IsCNS);
			// Two separately built messages get different instance IDs.
			Assert.NotEqual(message.GetInstanceID(), second.GetInstanceID());
			message.Dispose();
			message.Dispose();
			Assert.True(message.GetMessage() == null);
		}

		[Fact]
		public void ProblemDefinitionOwnsItsNativeDefinition()
		{
			ProblemDefinitionNET problem = new ProblemDefinitionNET();
			Assert.True(problem.GetDefinition() != null);

			problem.SetCustomSort(true);
			problem.Dispose();
			problem.Dispose();

			Assert.True(problem.GetDefinition() == null);
		}
	}
}
