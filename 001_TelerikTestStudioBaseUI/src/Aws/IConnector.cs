using System.Threading.Tasks;

namespace Telerik.TestStudio.Aws
{
    /// <summary>
    /// Reads objects from a remote storage bucket; the caller hands in the implementation.
    /// </summary>
    public interface IConnector
    {
        /// <summary>
        /// Gives the object's text, or null when there is no such object.
        /// </summary>
        Task<string> GetObjectAsync(string key, string bucket);

        /// <summary>
        /// Saves the object to filePath.
        /// </summary>
        Task GetObjectAsync(string key, string bucket, string filePath);
    }
}
