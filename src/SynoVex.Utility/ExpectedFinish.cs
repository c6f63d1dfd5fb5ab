/*
 * Projects when a counted job will finish and writes that time, with the fraction done, to a
 * TextWriter (Console.Out by default). The projection is linear: it measures the time from the
 * first count it sees to the current count and scales that to the whole total. If an interval is
 * given, WriteEstimate writes nothing and returns false until the next due time. The overloads
 * that take a total store it in TotalCount before estimating.
 */
namespace SynoVex.Utility
{
	using System;
	using System.Globalization;
	using System.IO;


	public class ExpectedFinish
	{
		/// <summary>
		/// A total of -1 means unknown, so estimates stay empty until a positive TotalCount is set.
		/// </summary>
		public ExpectedFinish(string prefix = null, TimeSpan? interval = null) : this(-1L, prefix, interval)
		{}

		public ExpectedFinish(long totalCount, string prefix = null, TimeSpan? interval = null)
		{
			this.TextWriter = Console.Out;
			this.Init(totalCount);
			this.Prefix = prefix;
			if (interval.HasValue)
			{
				this.m_Interval = interval.Value;
				this.m_Next = DateTime.Now.Add(this.m_Interval);
			}
			}

		public TextWriter TextWriter { get; set; }
		public long TotalCount { get; set; }
		public string Prefix { get; set; }

		public bool WriteLineEstimate(long doneCount, string prefix = null)
		{
			bool result = this.WriteEstimate(doneCount, prefix);
			if (result)
			{
				this.TextWriter.WriteLine();
			}
			return result;
		}

		public bool WriteEstimate(long doneCount, string prefix = null)
		{
			// Throttling: each successful write moves the due time one interval past now.
			if (m_Next.HasValue)
			{
				if (m_Next > DateTime.Now)
				{
					return false;
				}
				this.m_Next = DateTime.Now.Add(this.m_Interval);
			}
			this.TextWriter.Write(prefix ?? this.Prefix);
			this.TextWriter.Write(this.GetEstimate(doneCount));
			return true;
		}

		public bool WriteLineEstimate(long doneCount, long totalCount, string prefix = null)
		{
			bool result = this.WriteEstimate(doneCount, totalCount, prefix);
			if (result)
			{
				this.TextWriter.WriteLine();
			}
			return result;
		}

		public bool WriteEstimate(long doneCount, long totalCount, string prefix = null)
		{
			this.TotalCount = totalCount;
			return this.WriteEstimate(doneCount, prefix);
		}

		public void WriteLineDone(string prefix = null)
		{
			this.WriteDone(prefix ?? this.Prefix);
			this.TextWriter.WriteLine();
		}

		public void WriteDone(string prefix = null)
		{
			this.TextWriter.Write(prefix ?? this.Prefix);
			this.TextWriter.Write(this.GetDone());
		}

		public Tuple<DateTime?, double> GetEstimateAndFraction(long doneCount, long totalCount)
		{
			this.TotalCount = totalCount;
			return this.GetEstimateAndFraction(doneCount);
		}

		public Tuple<DateTime?, double> GetEstimateAndFraction(long doneCount)
		{
			// With no positive total there is nothing to scale to, and the start point is cleared
			// so measuring begins afresh.
			if (this.TotalCount <= 0)
			{
				this.Init(-1);
				return null;
			}

			double fraction = ((double)doneCount / this.TotalCount);
			// The first call, or a count lower than the last one, restarts measuring from this
			// count and time.
			if (m_StartCount == -1 || doneCount < m_PreviousCount)
			{
				this.m_StartCount = this.m_PreviousCount = doneCount;
				this.m_StartTime = DateTime.Now;
			}

			// No time can be projected until the count has moved past the start, or once it
			// exceeds the total.
			if (doneCount == this.m_StartCount || doneCount > TotalCount)
			{
				return new Tuple<DateTime?, double>(null, fraction);
			}
			this.m_PreviousCount = doneCount;

			doneCount -= m_StartCount;
			long totalCount = TotalCount - this.m_StartCount;

			var diff = DateTime.Now - m_StartTime.Value;
			// Worked example: start at count 100 at 10:00, total 1100, count 300 at 10:10, giving
			// 10 min * 1000 / 200 = 50 min. That span is added to the start time, so the projected
			// finish is 10:50.
			long ticksRemaining = (long)(((double)diff.Ticks) * totalCount / doneCount);
			return new Tuple<DateTime?, double>(this.m_StartTime.Value.AddTicks(ticksRemaining), fraction);
		}

		public string GetEstimate(long doneCount, long totalCount)
		{
			this.TotalCount = totalCount;
			return this.GetEstimate(doneCount);
		}

		public string GetEstimate(long doneCount)
		{
			var result = this.GetEstimateAndFraction(doneCount);
			if (result == null)
			{
				return NoEstimate;
			}
			
			if (!result.Item1.HasValue)
			{
				// The percentage is still shown when there is no projected time.
				return CountError + " (" + result.Item2.ToString("P02", CultureInfo.InvariantCulture) + ")";
			}

			return FormatEstimate(result.Item1.Value, result.Item2);
		}

		public string GetDone()
		{
			return FormatEstimate(DateTime.Now, 1.0);
		}
		
		static string FormatEstimate(DateTime endTime, double fraction)
		{
			// Uses the invariant culture: abbreviated weekday, 24-hour time, and the fraction as a
			// percentage with two decimals.
			return string.Format(CultureInfo.InvariantCulture, "{0:ddd HH:mm} ({1:P02})", endTime, fraction);
		}

		void Init(long totalCount)
		{
			this.m_StartTime = null;
			this.m_StartCount = -1;
			this.m_PreviousCount = -1;
			this.TotalCount = totalCount;
		}

		const string NoEstimate = "";
		const string CountError = "???";
		DateTime? m_StartTime = null;
		long m_StartCount = -1;
		long m_PreviousCount = -1;
		readonly TimeSpan m_Interval;
		DateTime? m_Next = null;
	}
}
