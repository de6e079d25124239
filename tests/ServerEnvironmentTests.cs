/*
 * Loads the centerManager profile and checks run type 1's web and download URLs, server address
 * and port; a run type the profile lacks gives an empty web URL. m_iRunType is static, so it is
 * restored afterwards.
 */
using Xunit;

// Server environment, URLs and test account from Resources/Profiles/centerManager.
public class ServerEnvironmentTests
{
	[Fact]
	public void EnvironmentAndUrlsComeFromTheProfile()
	{
		Assert.True(CenterServerManage.LoadFile());
		Assert.Equal(1, CenterServerManage.m_iRunType);
		Assert.Equal("http://127.0.0.1:8080/", CenterServerManage.GetWebUrl());
		Assert.Equal("http://127.0.0.1:8080/files/", CenterServerManage.GetDownLoadImageUrl());
		Assert.Equal("127.0.0.1", CenterServerManage.m_s_strServerIP);
		Assert.Equal(8081, CenterServerManage.m_s_iPort);
	}

	[Fact]
	public void RunTypeOutsideTheProfileHasNoUrls()
	{
		CenterServerManage.LoadFile();
		int runType = CenterServerManage.m_iRunType;
		CenterServerManage.m_iRunType = 2;
		try
		{
			Assert.Equal(string.Empty, CenterServerManage.GetWebUrl());
		}
		finally
		{
			CenterServerManage.m_iRunType = runType;
		}
	}
}
