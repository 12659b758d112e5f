/*
 * Looks up XML prefixes by namespace URI and namespaces by prefix, and registers new pairs. One
 * namespace can have several prefixes.
 */
namespace StorageManager
{
    public interface INamespacePrefixManagement
    {
        string[] LookupPrefix(string ns);
        bool AddPrefix(string prefix, string ns);
        string LookupNamespace(string prefix);

    }
}
