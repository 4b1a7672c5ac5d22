/*
 * Exposes a read-only access key and secret key pair.
 */
namespace Telerik.TestStudio.BaseUI.UI.NewsFeed {
    public interface INewsFeedConnectorCredentials {
        string AccessKey { get; }
        string SecretKey { get; }
    }
}
