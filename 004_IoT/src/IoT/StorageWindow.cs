using System;
using System.Linq;

namespace IoT
{
    /// <summary>
    /// Unit can be x time where x is: year, month day, Hour , Minute, Second, TimeOfDay, DayOfWeek
    /// also x-y where x = type and y = size-  e.g. Hour-20 for the last 20 hours.
    /// ( TImeOfDay is how to compare readings across days e.g. compare Temp between 17:00 and 17:05 daily
    /// accross the last month--set Type to TimeOfDay-3600 give me the last 60 minutes worth of hourlydata from
    /// from the lst 30 days
    /// </summary>
    public class StorageWindow
    {
        #region Private Fields
        private WindowTypeEnum type;
        private long window;
        #endregion Private Fields

        #region Public Instance Properties


        public WindowTypeEnum Type
        {
            get { return type; }
            set { type = value; }
        }

        /// <summary>
        /// Window holds the size that pairs with Type, as in the x-y form above. Nothing here
        /// checks its range against Type.
        /// </summary>
        public long Window
        {
            get { return window; }
            set { window = value; }
        }
        #endregion Public Instance Properties

    }
}
