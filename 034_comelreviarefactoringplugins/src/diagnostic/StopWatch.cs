using System;
using com.elrevia.refactoring.diagnostic;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.lang;
using java.text;

namespace com.elrevia.refactoring.plugins.diagnostic
{
	
	/// <summary>
	/// Measures elapsed time across repeated intervals in two ways: thread CPU time from Diagnostic
	/// and wall-clock milliseconds. start records both stamps in the last* fields, and stop turns
	/// those fields into the interval's elapsed values and adds them to the running totals. So
	/// calls must alternate start, stop. The totals can be read as raw longs or as grouped,
	/// right-aligned strings, or traced through report.
	/// </summary>
	public class StopWatch
	{
		
		private readonly FieldPosition gridingPos = new FieldPosition(0);
		/// <summary>
		/// Running total of CPU time across all completed intervals; the reports call it "clear"
		/// time.
		/// </summary>
		private long cpuTime;
		private long grossTime;
		/// <summary>
		/// Holds the start stamp between start and stop, and the last interval's elapsed value
		/// after stop.
		/// </summary>
		private long lastCpuTime;
		private long lastGrossTime;
		
		public StopWatch(bool start)
		{
			cpuTime = 0;
			grossTime = 0;
			lastCpuTime = 0;
			lastGrossTime = 0;
			if (start)
				this.start();
		}
		
		/// <summary> Start measurement
		/// </summary>
		public virtual void  start(bool clear)
		{
			if (clear)
				this.clear();
            start();
        }

        public virtual void start()
        {
            lastCpuTime = Diagnostic.getCurrentThreadCpuTime();
            lastGrossTime = java.lang.System.currentTimeMillis();
        }

        public virtual void stop(bool report, System.String prefix)
        {
            stop();
            if (report)
                this.report(prefix);
        }

        public virtual void stop()
        {
            // Relies on start having stored the start stamp; the field is then overwritten with
            // the elapsed interval.
            lastGrossTime = java.lang.System.currentTimeMillis() - lastGrossTime;
            lastCpuTime = Diagnostic.getCurrentThreadCpuTime() - lastCpuTime;
            cpuTime += lastCpuTime;
            grossTime += lastGrossTime;
        }

        /// <summary>
        /// Resets only the totals; the last-interval values are kept.
        /// </summary>
        public virtual void clear()
        {
            cpuTime = 0;
            grossTime = 0;
        }

        public virtual long getTimeClear()
        {
            return cpuTime;
        }

        public virtual System.String getTimeClearAsString()
        {
            StopWatch enclosingInstance = this;
            return enclosingInstance.timeToString(cpuTime);
        }

        public virtual long getTimeGross()
        {
            return grossTime;
        }

        public virtual System.String getTimeGrossAsString()
        {
            StopWatch enclosingInstance = this;
            return enclosingInstance.timeToString(grossTime);
        }

        public virtual long getLastTimeClear()
        {
            return lastCpuTime;
        }

        public virtual long getLastTimeGross()
        {
            return lastGrossTime;
        }

        public override System.String ToString()
        {
            return new java.lang.StringBuffer().append("gross time ").append(grossTime).append(" ").append("clear time ").append(cpuTime).ToString();
        }

        public virtual void report(System.String prefix)
        {
            StopWatch enclosingInstance = this;
            System.Text.StringBuilder buf = new System.Text.StringBuilder();
            if (prefix != null)
            {
                buf.Append(prefix);
                buf.Append(' ');
            }
            buf.Append("time gross: ");
            buf.Append(enclosingInstance.timeToString(grossTime));
            buf.Append(" clear: ");
            buf.Append(enclosingInstance.timeToString(cpuTime));
            Diagnostic.trace(buf.ToString());
        }

        private System.String timeToString(long time)
        {
            // Formats with grouping separators and left-pads with spaces to 16 characters. For
            // example, 1234567 becomes "1,234,567" (with a comma separator) preceded by 7 spaces,
            // so reported columns line up.
            java.text.DecimalFormat df = new java.text.DecimalFormat("###,###");
            java.lang.StringBuffer sb = new java.lang.StringBuffer();
            df.format(time, sb, gridingPos);
            while (sb.length() < 16)
            {
                sb.insert(0, ' ');
            }
            return sb.ToString();
        }

        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(4227077)]
        public virtual System.Object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
	}
}
