/*
 * Runs delayed, one-time evaluations for an IoT resource. TimedAction snapshots the inner XML of a
 * node, starts a TimerHandler and keeps it in a list guarded by lockObj. When a timer fires,
 * timer_Elapsed removes and disables it, passes the saved XML to TimerElapsed, which hands it to
 * the resource's EvaluateData, and then disposes it. TerminateHandlers empties the list so pending
 * evaluations do not run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.XPath;
using System.Timers;

namespace IoT.XslWrapper
{
    public class TimerExtension
    {
        private const int second = 1000;
        private const int minute = 60000;

        private List<TimerHandler> timerHandlerCollection;
        private readonly object lockObj = new object();
        private IoTResource m_iotresource = null;

        public TimerExtension(IoTResource iotresource)
        {
            m_iotresource = iotresource;
            timerHandlerCollection = new List<TimerHandler>();
        }

        public void TimedAction(string interval, string type, XPathNavigator thexpathNavigator)
        {
            // InnerXml is copied now, so later changes to the source document do not change what
            // gets evaluated.
            string data = thexpathNavigator.InnerXml;
            TimerHandler timerHandler = new TimerHandler(GetTimedInterval(interval, type));
            timerHandler.Data = data;
            timerHandler.Elapsed += new ElapsedEventHandler(timer_Elapsed);
            timerHandler.Enabled = true;

            lock (lockObj)
            {
                timerHandlerCollection.Add(timerHandler);
            }

            Console.WriteLine(m_iotresource.FriendlyName + " | TimerExtension - TimerHandler added to collection with id: " + timerHandler.Id);
        }

        public virtual void TimerElapsed(string data) //data for eval
        {
            Console.WriteLine(m_iotresource.FriendlyName + " | TimerExtension - TimerElapsed");
            m_iotresource.EvaluateData(data);
        }


        private void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            TimerHandler mytimerHandler;
            lock (lockObj)
            {
                if (timerHandlerCollection.Count > 0) 
                {
                    // A timer already removed by TerminateHandlers or by an earlier tick is not
                    // found, so its firing evaluates nothing.
                    mytimerHandler = timerHandlerCollection.Find(t => t == (TimerHandler)sender);
                    if (null != mytimerHandler)
                    {
                        Console.WriteLine(m_iotresource.FriendlyName + " | TimerExtension - Remove timerhandler from collection: " + mytimerHandler.Id);
                        timerHandlerCollection.Remove(mytimerHandler);
                        mytimerHandler.Enabled = false;
                        // Evaluation runs while lockObj is held, so other timers and TimedAction
                        // wait until EvaluateData returns; the lock is re-entrant, so EvaluateData
                        // may schedule new timers on the same thread.
                        TimerElapsed(mytimerHandler.Data);
                        mytimerHandler.Dispose();
                    }
                }
                Console.WriteLine(m_iotresource.FriendlyName + " | TimerExtension - Collection size: " + timerHandlerCollection.Count.ToString());
            }
        }

        public void TerminateHandlers()
        {
            TimerHandler mytimerHandler;
            lock (lockObj)
            {
                while (timerHandlerCollection.Count > 0) // force list to empty when stopping IoT resource
                {
                    mytimerHandler = timerHandlerCollection[0];
                    if (null != mytimerHandler)
                    {
                        // Disabling before Dispose stops further ticks, and a tick already under
                        // way finds the list without this handler and does nothing.
                        mytimerHandler.Enabled = false;
                        timerHandlerCollection.Remove(mytimerHandler);
                        mytimerHandler.Dispose();
                    }
                }
            }

        }

        private int GetTimedInterval(string interval, string type) 
        {
            // Intervals are whole units: ('5','second') gives 5000 ms, ('2','minute') gives 120000
            // ms, and any other type gives 60000 ms whatever the interval. Non-numeric text makes
            // int.Parse throw, and more than 35791 minutes exceeds the int range.
            if (type == "second") return int.Parse(interval) * second;
            else if (type == "minute") return int.Parse(interval) * minute;
            else return minute;
        }

    }
}
