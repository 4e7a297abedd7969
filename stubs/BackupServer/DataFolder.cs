// Stand-in for the backup server of the ServerCluster (another program; the real one is reached over a
// client channel). This replacement runs in the program's process, wired in App.config, and keeps its
// records in one data folder.
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace PELDEBEX.ServerCluster.Personal.Backup.Server
{
    /// <summary>
    /// The folder where the server keeps its records, one file a kind of record. A path that is not
    /// rooted is taken from the current directory, which the program sets to its own folder.
    /// </summary>
    public class DataFolder
    {
        private readonly string _path;

        public DataFolder(string path)
        {
            _path = Path.GetFullPath(path);
            Directory.CreateDirectory(_path);
        }

        public T Load<T>(string name, Func<T> empty)
        {
            lock (this)
            {
                var file = Path.Combine(_path, name);
                if (!File.Exists(file))
                {
                    return empty();
                }
                using (var stream = File.OpenRead(file))
                {
                    return (T)new BinaryFormatter().Deserialize(stream);
                }
            }
        }

        public void Save<T>(string name, T value)
        {
            lock (this)
            {
                using (var stream = File.Create(Path.Combine(_path, name)))
                {
                    new BinaryFormatter().Serialize(stream, value);
                }
            }
        }
    }
}
