/*
 * Factory methods that each build a new StorageManagerSqliteImplementation and return it as a
 * local or remote storage interface. Which storage is used depends on the constructor argument.
 */
namespace IoT
{
    public class DeviceStorageManager
    {
        static ILocalStorageManager instance;

        private static ILocalStorageManager GetDeviceStorageManager()
        {
            // Each call replaces the shared static field with a fresh instance before returning
            // it.
            instance = new StorageManagerSqliteImplementation();
            return instance;
        }

        public static ILocalStorageManager GetDeviceStorageManager(string deviceId)
        {
            return new StorageManagerSqliteImplementation(deviceId);
        }

        public static IRemoteStorageManager GetRemoteStorageManager()
        {
            // Passes the fixed id "GlobalStorageManager", so every remote manager gets the same
            // storage id.
            return new StorageManagerSqliteImplementation("GlobalStorageManager");
        }
    }
}
