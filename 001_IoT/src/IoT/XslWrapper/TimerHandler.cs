/*
 * Wraps a System.Timers.Timer and re-raises its Elapsed event with this wrapper as the sender.
 * Each instance carries a time-based id for its log lines, and a Data string that handlers can
 * read.
 */
using System;
using System.Linq;
using System.Threading;
using System.Timers;

namespace IoT.XslWrapper
{
    public class TimerHandler
    {
        private System.Timers.Timer timer;
        private String id;

        public TimerHandler(int interval)
        {
            // The id is the time of day down to ten-thousandths of a second, so two handlers
            // created in the same tick get the same id.
            id = DateTime.Now.ToString("HHmmssffff");
            timer = new System.Timers.Timer(interval);
            timer.Elapsed += new ElapsedEventHandler(timer_Elapsed);
            Console.WriteLine("TimerHandler - Created with interval " + interval + " and id: " + id);
        }

        public void Dispose()
        {
            this.timer.Dispose();
        }

        // Retrigger event when triggered from the inner timer
        void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            Console.WriteLine("TimerHandler - Elapsed, invoking Elapsed. Id: " + id);
            // Passing this as sender lets handlers read Id and Data. It runs on a thread-pool
            // thread, not the caller's.
            Elapsed(this, e);
        }

        public bool Enabled
        {
            // Setting true starts the inner timer, and it keeps firing every interval because
            // AutoReset is left at its default of true.
            set { this.timer.Enabled = value; }
            get { return this.timer.Enabled; }
        }

        public String Id
        {
            get { return this.id; }
        }

        public event ElapsedEventHandler Elapsed;

        private String data;
        public String Data
        {
            set {this.data = value; }
            get { return this.data; }
        }
    }
}
