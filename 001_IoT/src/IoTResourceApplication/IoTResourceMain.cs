/*
 * Program entry point that runs on a single-threaded apartment thread; Main ignores its arguments
 * and returns at once.
 */
using System;
using System.Linq.Expressions;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;

namespace IoTResourceApplication
{
    class IoTResourceMain
    {
        [STAThread]
        static void Main(string[] args)
        {
        }
    }
}
