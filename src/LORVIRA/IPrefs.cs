/*
 * Key-value persistence contract that stores raw byte arrays under string keys.
 */
namespace LORVIRA
{
    public interface IPrefs
    {
        bool HasKey(string key);

        void DeleteKey(string key);

        byte[] Load(string key);

        void Save(string key, byte[] value);
    }
}
