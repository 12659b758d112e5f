/*
 * Creates storage managers in several ways: a fixed StorageManagerSqliteImplementation, local or
 * remote managers loaded by reflection from a named assembly, a local manager bound to a device
 * id, and an HTTP proxy for a remote endpoint. Reflection failures are printed to the console and
 * rethrown as ApplicationException wrapping the cause. Every call builds a new object, and nothing
 * is cached.
 */
using System;
using System.Reflection;
using System.Xml.Serialization;

namespace IoT
{
    public class StorageManagerFactory
    {

        public static IRemoteStorageManager GetStorageManager()
        {

            return new StorageManagerSqliteImplementation("GlobalStorageManager");
        }

        public static IRemoteStorageManager GetStorageManager(string assemblyName, string className)
        {
            try
            {
                Assembly a = Assembly.Load(assemblyName);

                // The type name is the assembly name, a dot, then the class name, so "Store" and
                // "Sql" give "Store.Sql". Assembly.CreateInstance returns null when no such type
                // exists, and casting null yields null without throwing.
                object o = a.CreateInstance(assemblyName + "." + className);

                return (IRemoteStorageManager)o;
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.Message);

                throw new ApplicationException("Storage Manager assembly failed to load. ", e);
            }
        }

        public static ILocalStorageManager GetLocalStorageManager(string assemblyName, string className)
        {
            try
            {
                Assembly a = Assembly.Load(assemblyName);

                object o = a.CreateInstance(assemblyName + "." + className);

                return (ILocalStorageManager)o;
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.Message);

                throw new ApplicationException("Local Storage Manager assembly failed to load. ", e);
            }
        }


        /// <summary>
        /// Return a device specific storage manager.
        /// </summary>
        /// <param name="assemblyName"></param>
        /// <param name="className"></param>
        /// <param name="deviceId"></param>
        /// <returns></returns>
        public static ILocalStorageManager GetDeviceStorageManager(string assemblyName, string className, string deviceId)
        {

            ILocalStorageManager sm;
            try
            {
                sm = GetLocalStorageManager(assemblyName, className);
                // A null from the load makes this call throw, and the catch wraps that error. An
                // ApplicationException from the load is wrapped a second time, and its message is
                // printed twice.
                sm.SetStorageId(deviceId);

            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.Message);

                throw new ApplicationException("GetDeviceStorageManager" + assemblyName + "," + className + "," + deviceId + " failed.", e);
            }

            return sm;
            
        }

        public static IRemoteStorageManager GetRemoteStorageManager(string endpoint)
        {
            // The proxy creates its channel in its own constructor, so each call sets up a fresh
            // channel.
            return new RemoteStorageManagerProxy(endpoint);
        }
    }
}
