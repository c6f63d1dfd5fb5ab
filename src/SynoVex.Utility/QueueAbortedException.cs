/*
 * Exception type with no data of its own, offering the usual constructor set, including the
 * serialization constructor that [Serializable] needs for deserialization.
 */
namespace SynoVex.Utility
{
	using System;
	using System.Runtime.Serialization;

	[Serializable]
	public class QueueAbortedException : Exception
	{
		public QueueAbortedException() {}

		public QueueAbortedException(String message) : base(message) {}

		public QueueAbortedException(String message, Exception inner) : base(message, inner) {}

		protected QueueAbortedException(
			SerializationInfo info, StreamingContext context) : base(info, context) {}
	}
}
