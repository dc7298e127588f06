/*
 * Builds an HTTP client that logs into a web service as it is created, then uses that logged-in
 * client to fetch a chat URL and to sign out when disposed. Create posts the account and password;
 * if the server answers with a dongle check code, it encrypts the key and token the server sent
 * through Dongle and posts the login again with the result as a hex string. The client returned by
 * Create is kept in a field and shared by CreateChatUrlAsync and SignOut. Dispose signs out before
 * it disposes that client, so every request must come before Dispose.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using Core.ClientService.Client;

namespace ChatUrlClient
{
    /// <summary>
    /// 登录验证数据
    /// </summary>
    public class LoginViewModel
    {
        /// <summary>
        /// 账号
        /// </summary>
        public string Account { get; set; }

        /// <summary>
        /// 密码
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// 加密密文
        /// </summary>
        public string DongleEncrypted { get; set; }

        /// <summary>
        /// 是否pc登录
        /// </summary>
        public bool IsPCLogin { get; set; }
    }
    public class WebAppClient : IAppService, IDisposable
    {
        private readonly HttpClient httpClient;
        private bool disposedValue;
        /// <summary>
        /// Only CreatUrl uses this prefix; the sign-in and sign-out paths are written out in full.
        /// </summary>
        private readonly string prefix = "api/App/";
        /// <summary>
        /// The login runs synchronously here, so a failed login throws from the constructor and no
        /// instance is returned.
        /// </summary>
        public WebAppClient(string baseAddress, string account, string pwd)
        {
            httpClient = Create(baseAddress, account, pwd);
        }
        private static HttpClient Create(string baseAddress, string account, string pwd)
        {
            HttpClient httpClient = null;

            // The callback accepts a server certificate only when sslPolicyErrors is None, so any
            // chain or name error fails the request.
            httpClient = HttpClientFactory.Create(new HttpClientHandler()
            {
                // 自定义验证，返回true表示验证通过
                ServerCertificateCustomValidationCallback = (
                                        HttpRequestMessage sender,
                                        X509Certificate2 cert,
                                        X509Chain chain,
                                        System.Net.Security.SslPolicyErrors sslPolicyErrors) => { return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None; }
            });
            httpClient.BaseAddress = new Uri(baseAddress);

            try
            {
                //pc端发起的登录请求，如果服务器本机未授权，则会返回自定义的错误码，加密信息，提示用户或由客户端自动授权
                var response = httpClient.PostAsJsonAsync("api/App/SignInAsync", new LoginViewModel() { Account = account, Password = pwd, IsPCLogin = true }).Result;
                var dto = response.Content.ReadAsAsync<ResultDataDto<SystemUserLoginResult>>().Result;
                // The second login is sent only when the key CheckDongle maps to exactly "10001";
                // in every other case the first response is the one checked below.
                if (dto.ErrorDictionary.ContainsKey("CheckDongle") && dto.ErrorDictionary["CheckDongle"] == "10001")
                {
                    var bEncry = Dongle.EncryptionData(dto.Data.DongleInfo.UserDonglePWD, dto.Data.DongleInfo.Token);
                    // This retry leaves IsPCLogin at false and adds the encrypted bytes as
                    // uppercase hex.
                    response = httpClient.PostAsJsonAsync("api/App/SignInAsync", new LoginViewModel() { Account = account, Password = pwd, DongleEncrypted = ByteToHexStr(bEncry) }).Result;
                }
                // Only the final response is checked; a non-success status throws
                // HttpRequestException, which becomes an AuthenticationException below.
                response.EnsureSuccessStatusCode();

            }
            catch (AggregateException e)
            {
                throw new InvalidOperationException(e.InnerException.Message);
            }
            catch (HttpRequestException e)
            {
                throw new AuthenticationException(e.Message);
            }
            catch (Exception e)
            {
                throw e;
            }
            return httpClient;
        }
        /// <summary>
        /// Writes each byte as two uppercase hex digits, for example {0x0A, 0xFF} gives "0AFF"; a
        /// null or empty array gives "".
        /// </summary>
        private static string ByteToHexStr(byte[] bytes)
        {
            string returnStr = "";
            if (bytes != null)
            {
                for (int i = 0; i < bytes.Length; i++)
                {
                    returnStr += bytes[i].ToString("X2");
                }
            }
            return returnStr;
        }
        /// <summary>
        /// Example: "CreateChatUrlAsync" gives "api/App/CreateChatUrlAsync", which is resolved
        /// against the client's BaseAddress.
        /// </summary>
        private string CreatUrl(string apiNam)
        {
            return this.prefix + apiNam;
        }
        /// <summary>
        /// A non-success status throws HttpRequestException; otherwise the response body is
        /// deserialized as a string.
        /// </summary>
        public async Task<string> CreateChatUrlAsync()
        {
            var respose = await httpClient.GetAsync(CreatUrl("CreateChatUrlAsync"));
            respose.EnsureSuccessStatusCode();
            return await respose.Content.ReadAsAsync<string>();
        }

        /// <summary>
        /// Waits about 1000 ms at most and swallows cancellation and every other exception, so
        /// Dispose always goes on to dispose the client.
        /// </summary>
        private void SignOut()
        {
            try
            {
                //网络请求有超时的情况，可以加一个取消的token
                using (CancellationTokenSource source = new CancellationTokenSource())
                {
                    source.CancelAfter(1000);//设置超时时间，
                    this.httpClient.GetAsync("api/App/SignOutAsync", source.Token).Wait(source.Token);
                }
            }
            catch
            {

            }
        }
        #region IDisposable

        /// <summary>
        /// disposedValue makes repeated calls do nothing; sign-out runs before the client is
        /// disposed because it sends its request through that client.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    SignOut();
                    httpClient.Dispose();
                }
                disposedValue = true;
            }
        }
        public void Dispose()
        {
            Dispose(disposing: true);
        }


        #endregion
    }
    /// <summary>
    /// 返回数据
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class ResultDataDto<T>
    {
        /// <summary>
        /// 错误详细
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> ErrorDictionary { get; set; }
        /// <summary>
        /// 错误信息
        /// </summary>
        public string ErrorMessage { get; set; }
        /// <summary>
        /// 数据
        /// </summary>
        public T Data { get; set; }
    }

    /// <summary>
    /// 用户登录反馈
    /// </summary>
    public class SystemUserLoginResult
    {
        /// <summary>
        /// 用户Id
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// 用户账号
        /// </summary>
        public string Account { get; set; }

        /// <summary>
        /// Dongle设备信息
        /// </summary>
        public DongleInfoDto DongleInfo { get; set; }
    }

    /// <summary>
    /// Dongle设备信息
    /// </summary>
    public class DongleInfoDto
    {
        /// <summary>
        /// 使用的加密方式
        /// </summary>
        public Core.Model.DongleType EncryptionType { get; set; }

        /// <summary>
        /// 谷歌浏览器插件下载地址
        /// </summary>
        public string ChromeDownLoad { get; set; }
        /// <summary>
        /// IE浏览器插件下载地址
        /// </summary>
        public string IEDownLoad { get; set; }

        /// <summary>
        /// 用户Key密钥(因为传输到web时，是需要对数字签名进行base64编码，因此此字符串在web端都是Base64编码过后的密钥)
        /// </summary>
        public string UserDonglePWD { get; set; }

        /// <summary>
        /// 由服务端生成的令牌(因为传输到web时，是需要对数字签名进行base64编码，因此此字符串在web端都是Base64编码过后的密钥)
        /// </summary>
        public string Token { get; set; }
    }
}
