/// <summary>
/// BundleResDownload 的回调: 下载结果, 开始下载, bundle 初始化结果
/// </summary>
public interface BundleResInterface
{
    void OnDownloadBdResult(BundleResDownload.ErrorCode_BundleRes code);
    void OnStartDownloadBd();
    void OnBundlesReady(BundleResDownload.ErrorCode_BundleRes code);
}
